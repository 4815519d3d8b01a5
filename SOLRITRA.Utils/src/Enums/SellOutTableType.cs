/*
 * Two members with implicit values: SellOut is 0 and SellNumGreaterZero is 1.
 */
namespace SOLRITRA.Utils.Enums
{
    public enum SellOutTableType
    {
        SellOut,

        /// <summary>
        /// 售出数量大于0的表
        /// </summary>
        SellNumGreaterZero
    }
}
