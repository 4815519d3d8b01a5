namespace SOLRITRA.Client.WcfModel.Domain
{
    /// <summary>
    /// Explicit values keep the numeric codes stable if members are reordered or added.
    /// </summary>
    public enum RePrintType
    {
        /// <summary>
        /// 客单，小票补打
        /// </summary>
        SmallTicket = 0,

        /// <summary>
        /// 外卖小票补打，门店端
        /// </summary>
        DeliverTicket = 1,

        /// <summary>
        /// 外卖小票补打，Pos端
        /// </summary>
        PosTicket = 2
    }
}
