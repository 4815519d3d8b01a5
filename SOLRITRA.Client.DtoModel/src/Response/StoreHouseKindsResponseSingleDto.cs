namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 门店台位类别响应强类型dto对象
    /// </summary>
    public class StoreHouseKindsResponseSingleDto
    {
        /// <summary>
        /// 类别id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 门店id
        /// </summary>
        public string StoreId { get; set; }
        /// <summary>
        /// 台位类别代码
        /// </summary>
        public string KindsCode { get; set; }
        /// <summary>
        /// 台位类别名称
        /// </summary>
        public string KindsName { get; set; }
        /// <summary>
        /// 区域代码
        /// </summary>
        public string HouseDepCode { get; set; }
    }
}
