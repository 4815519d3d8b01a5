namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 会员统计请求
    /// </summary>
    public class MemberStatsRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 检索关键字
        /// </summary>
        public string KeyWord { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string StatrTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 时间检索方式 （1-办卡时间 2-储值消费时间 3-办卡时间 4-冻结积分时间 5-消费积分时间）
        /// </summary>
        public int SearchType { get; set; }
        /// <summary>
        /// 统计单位 (1-显示全部 2-仅办卡 3-仅储值 4-仅积分消费 5-仅积分冻结)
        /// </summary>
        public int StatsType { get; set; }
        /// <summary>
        /// 储值卡统计-储值消费门店 (传入门店编码，如果全部，传空字符或不传值)
        /// </summary>
        public string store { get; set; }
        /// <summary>
        /// 是否显示已撤销
        /// </summary>
        public bool HasRevoke { get; set; }
    }
}
