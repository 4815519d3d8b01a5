/*
 * The members take implicit values 0 to 3 in declaration order.
 */
namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 消费人类型
    /// </summary>
    public enum ExpType
    {
        Settle,
        CustomerCheckout,
        StaffCheckout,
        StaffWithdrawing
    }
}
