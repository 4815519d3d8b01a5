using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店桌台开台请求
    /// </summary>
    public class StoreTableStartRequestDto : BaseRequestDto
    {

        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 用餐人数
        /// </summary>
        public int ManNumber { get; set; }

        /// <summary>
        /// 客流身份类型
        /// </summary>
        public IdentityType IdentityType { get; set; }

        /// <summary>
        /// 客流身份编码
        /// </summary>
        public string IdentityCode { get; set; }

        /// <summary>
        /// 客流身份名称
        /// </summary>
        public string IdentityName { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public CustomerType CustomerType { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerCode { get; set; }
    }
}
