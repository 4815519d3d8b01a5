namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// 菜品单位响应dto对象
    /// </summary>
    public class DishUnitResponseDto
    {
        /// <summary>
        /// 菜品单位ID
        /// </summary>
        public string UnitId { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 单位代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string Title { get; set; }
    }
}
