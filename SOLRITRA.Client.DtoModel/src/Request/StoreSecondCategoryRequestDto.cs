namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店菜品小类分类列表请求
    /// </summary>
    public class StoreSecondCategoryRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 一级分类Id
        /// </summary>
        public string FirstId { get; set; }
    }
}
