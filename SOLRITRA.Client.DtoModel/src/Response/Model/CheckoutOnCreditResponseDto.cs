namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// 结账往来单位数据响应传输实体
    /// </summary>
    public class CheckoutOnCreditResponseDto
    {
        /// <summary>
        /// 往来档案ID
        /// </summary>
        public string ArchivesId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string Contacts { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string ContactNumber { get; set; }

        /// <summary>
        /// 往来余额
        /// </summary>
        public decimal? OnCreditBalance { get; set; }

        /// <summary>
        /// 往来额度
        /// </summary>
        public decimal? OnCreditLimit { get; set; }
    }
}
