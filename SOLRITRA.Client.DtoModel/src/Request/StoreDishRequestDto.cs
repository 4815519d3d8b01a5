namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 菜品对象请求
    /// </summary>
    public class StoreDishRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 是否带规格
        /// </summary>
        public bool HasSpec { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishCode { get; set; }
    }
}
