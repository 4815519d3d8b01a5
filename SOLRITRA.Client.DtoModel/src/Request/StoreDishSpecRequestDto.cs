namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店菜品规格请求
    /// </summary>
    public class StoreDishSpecRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishCode { get; set; }

        /// <summary>
        /// 菜品规格编码
        /// </summary>
        public string SpecCode { get; set; }
    }
}
