using SOLRITRA.Utils;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店套餐简单子项列表请求
    /// </summary>
    public class StoreComboItemRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 允许外卖与外送
        /// </summary>
        public DefaultBoolean? AllowOnlineSales { get; set; }

        /// <summary>
        /// 允许外卖自取
        /// </summary>
        public DefaultBoolean? AllowTakeOut { get; set; }

        /// <summary>
        /// 允许堂食
        /// </summary>
        public DefaultBoolean? AllowEatIn { get; set; }

        /// <summary>
        /// 所属套餐整单分类编码
        /// </summary>
        public string KindsCode { get; set; }

        /// <summary>
        /// 套餐编码
        /// </summary>
        public string ComboCode { get; set; }
    }
}
