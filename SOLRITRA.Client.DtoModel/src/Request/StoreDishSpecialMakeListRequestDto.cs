using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店菜特殊做法列表请求
    /// </summary>
    public class StoreDishSpecialMakeListRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishCode { get; set; }

        /// <summary>
        /// 项目类型
        /// </summary>
        public ItemType? ItemType { get; set; }

        /// <summary>
        /// 启用状态
        /// </summary>
        public DefaultBoolean? Status { get; set; }
    }
}
