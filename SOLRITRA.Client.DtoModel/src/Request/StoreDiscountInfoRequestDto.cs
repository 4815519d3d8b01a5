namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店账单折扣比例请求
    /// </summary>
    public class StoreDiscountInfoRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 折扣编码
        /// </summary>
        public string DiscountId { get; set; }

        /// <summary>
        /// 会员卡编码
        /// </summary>
        public string CardId { get; set; }

        /// <summary>
        /// 折扣比例
        /// </summary>
        public decimal Rate { get; set; }
    }
}
