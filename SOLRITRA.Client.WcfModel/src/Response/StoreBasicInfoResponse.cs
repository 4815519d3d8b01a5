namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Client.WcfModel.Domain;
    using SOLRITRA.Utils;
    using SOLRITRA.Utils.Enums;
    using System.Collections.Generic;

    /// <summary>
    /// Store settings. The date and time fields are strings in the formats given below and are not
    /// parsed here.
    /// </summary>
    public class StoreBasicInfoResponse : BaseResponse
    {
        /// <summary>
        /// 门店名称
        /// </summary>
        [JsonProperty("store_name")]
        public string StoreName { get; set; }

        /// <summary>
        /// 门店状态（0正常 1停用）
        /// </summary>
        [JsonProperty("store_status")]
        public StoreStatus StoreStatus { get; set; }

        /// <summary>
        /// 门店经营模式
        /// </summary>
        [JsonProperty("business_model")]
        public BusinessModel BusinessModel { get; set; }

        /// <summary>
        /// 门店类型
        /// </summary>
        [JsonProperty("store_type")]
        public StoreType StoreType { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        [JsonProperty("member_type")]
        public MemberType MemberType { get; set; }

        /// <summary>
        /// 标识图片
        /// </summary>
        [JsonProperty("logo_url")]
        public string LogoUrl { get; set; }

        /// <summary>
        /// 是否进行日结
        /// </summary>
        [JsonProperty("have_day_settle")]
        public bool HaveDaySettle { get; set; }

        /// <summary>
        /// 营业日期
        /// 返回格式：0000-00-00
        /// </summary>
        [JsonProperty("business_date")]
        public string BusinessDate { get; set; }

        /// <summary>
        /// 系统转日时间
        /// 返回格式：00:00
        /// </summary>
        [JsonProperty("day_settle_time")]
        public string DaySettleTime { get; set; }

        /// <summary>
        /// SaaS服务地址
        /// 如 192.168.10.10:8000/SaaS
        /// </summary>
        [JsonProperty("saas_url")]
        public string SaaSUrl { get; set; }

        /// <summary>
        /// 附加参数
        /// 如支付宝优惠系统参数：支付宝卡券唤醒连接(projectLink)、支付宝手动核销管理页面连接(aliTransactionLink)
        ///      数据传入：原始单据ID orderId; 系统工号 ebillno; 工号验证码(clerkCode); 运营商标识 operatorIdentifier; 门店标识 shopIdentifier
        /// </summary>
        [JsonProperty("attach_params")]
        public List<KeyValueOptionExt<string, string, string>> AttachParams { get; set; }
    }
}
