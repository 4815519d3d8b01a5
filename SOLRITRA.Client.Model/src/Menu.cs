using SOLRITRA.Utils;

namespace SOLRITRA.Client.Model
{
    /// <summary>
    /// One order slot on the till, identified by table code and meal card number, holding its
    /// hung-bill flag and content as a string.
    /// </summary>
    public class Menu
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 业态模式
        /// </summary>
        public SOLRITRA.Utils.Enums.BusinessModel BusinessModel { get; set; }
        /// <summary>
        /// 桌号
        /// </summary>
        public string TableCode { get; set; }
        /// <summary>
        /// 屏幕上显示的桌名
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 就餐卡号（手牌）
        /// </summary>
        public string DinnerCardNo { get; set; }
        /// <summary>
        /// 是否已挂单
        /// </summary>
        public DefaultBoolean HasHangBill { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
    }
}
