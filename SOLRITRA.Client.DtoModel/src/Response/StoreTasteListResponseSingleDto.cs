namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 门店口味列表dto响应数据集强类型数据项dto对象
    /// </summary>
    public class StoreTasteListResponseSingleDto
    {
        /// <summary>
        /// 口味id
        /// </summary>
        public string TasteId { get; set; }

        /// <summary>
        /// 门店id
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 口味代码
        /// </summary>
        public string TasteCode { get; set; }
        
        /// <summary>
        /// 口味名称
        /// </summary>
        public string TasteName { get; set; }

        /// <summary>
        /// 加价金额
        /// </summary>
        public decimal PlusPrice { get; set; }

        /// <summary>
        /// 口味成本
        /// </summary>
        public decimal? CostPrice { get; set; }
    }
}
