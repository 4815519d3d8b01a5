namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店菜品特殊口味列表请求
    /// </summary>
    public class StoreDishSpecialFlavorListRequestDto: BaseRequestDto
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishCode { get; set; }
    }
}
