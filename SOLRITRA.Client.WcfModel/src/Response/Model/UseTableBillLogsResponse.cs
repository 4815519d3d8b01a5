using Newtonsoft.Json;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Response.Model
{
    /// <summary>
    /// 营业帐单日志
    /// </summary>
    public class UseTableBillLogsResponse 
    {
        /// <summary>
        /// Log entry id. Each log row belongs to one bill through BillNo and is read only, never
        /// sent back.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 营业点菜单单号
        /// </summary>
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// 日志来源
        /// </summary>
        [JsonProperty("log_type")]
        public BillLogType LogType { get; set; }

        /// <summary>
        /// 日志描述
        /// </summary>
        [JsonProperty("log_desc")]
        public string LogDesc { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        [JsonProperty("oper_type")]
        public BillLogOperType OperType { get; set; }

        /// <summary>
        /// 操作员编码
        /// </summary>
        [JsonProperty("oper_user_code")]
        public string OperUserCode { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        [JsonProperty("oper_user_name")]
        public string OperUserName { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        [JsonProperty("create_on")]
        public string CreateOn { get; set; }
    }
}
