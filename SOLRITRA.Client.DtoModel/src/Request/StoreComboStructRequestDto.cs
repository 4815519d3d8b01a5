namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店套餐结构请求
    /// </summary>
    public class StoreComboStructRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 套餐编码
        /// </summary>
        public string ComboCode { get; set; }

        /// <summary>
        /// 明细编码
        /// </summary>
        public string DetailCode { get; set; }
    }
}
