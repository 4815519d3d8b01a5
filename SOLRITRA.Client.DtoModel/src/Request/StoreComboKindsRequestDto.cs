using SOLRITRA.Utils;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店套餐分类信息（带子项）
    /// </summary>
    public class StoreComboKindsRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 允许堂食
        /// </summary>
        public DefaultBoolean? AllowInsideSales { get; set; }

        /// <summary>
        /// 允许外卖自取
        /// </summary>
        public DefaultBoolean? AllowTakeOut { get; set; }

        /// <summary>
        /// 允许外卖与外送
        /// </summary>
        public DefaultBoolean? AllowOnlineSales { get; set; }
    }
}
