namespace SOLRITRA.Client.DtoModel.Domain
{
    /// <summary>
    /// 补打方式
    /// </summary>
    public enum RePrintTypeDto
    {
        /// <summary>
        /// 小票外卖补打
        /// </summary>
        SmallTicket,

        /// <summary>
        /// 配送单打印
        /// </summary>
        DeliverTicket,

        /// <summary>
        /// POS厨打补打
        /// </summary>
        PosTicket
    }
}
