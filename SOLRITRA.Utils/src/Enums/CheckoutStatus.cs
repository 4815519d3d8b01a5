namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 结账状态
    /// </summary>
    public enum CheckoutStatus
    {
        /// <summary>
        /// CheckIn takes 1 implicitly. Inserting a member before it shifts its value.
        /// </summary>
        CheckOut = 0,
        CheckIn
    }
}
