using SOLRITRA.Utils;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店取消沽请求
    /// </summary>
    public class StoreSellOutUnSettingRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishCode { get; set; }

        /// <summary>
        /// 规格编码，如果是操作规格必填
        /// </summary>
        public string SpecCode { get; set; }

        /// <summary>
        /// 是否是规格 【规格编码无为false】
        /// </summary>
        public DefaultBoolean IsSpec { get; set; }
    }
}
