using SOLRITRA.Utils;
namespace SOLRITRA.Client.DtoModel.ViewModel
{
    /// <summary>
    /// Plain data with no change notification; Price is decimal so money sums stay exact.
    /// </summary>
    public class Flavor
    {
        public string FlavorId { get; set; }
        /// <summary>
        /// 做法名称
        /// </summary>
        public string FlavorName { get; set; }
        /// <summary>
        /// 做法价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 商品赋值的数据跟服务器一样，第几次
        /// </summary>
        public int PageIndex { get; set; }
    }
}
