namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店等位及快捷吧台结算
    /// </summary>
    public class StoreCounterSettleRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }
    }
}
