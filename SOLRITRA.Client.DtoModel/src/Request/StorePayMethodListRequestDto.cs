using SOLRITRA.Utils;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店支付方式列表请求
    /// </summary>
    public class StorePayMethodListRequestDto :BaseRequestDto
    {
        /// <summary>
        /// 是否禁用
        /// </summary>
        public DefaultBoolean? Disabled { get; set; }
    }
}
