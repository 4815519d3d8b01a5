/*
 * Opens a table by sending its code and the diner count, plus a discount identity and a customer
 * given as type, code and name. ManNumber is an int with no bound checked here, so it is 0 when
 * unset. The identity and customer types use enums from SOLRITRA.Utils.Enums.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    /// <summary>
    /// 开台请求
    /// </summary>
    public class StoreTableStartRequest : BaseRequest
    {
        /// <summary>
        /// 餐台号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("table_code")]
        public string TableCode { get; set; }
        /// <summary>
        /// 用餐人数
        /// </summary>
        [Newtonsoft.Json.JsonProperty("man_number")]
        public int ManNumber { get; set; }
        /// <summary>
        /// 优惠身份类型
        /// </summary>
        [Newtonsoft.Json.JsonProperty("identity_type")]
        public Utils.Enums.IdentityType IdentityType { get; set; }
        /// <summary>
        /// 优惠身份代码
        /// </summary>
        [Newtonsoft.Json.JsonProperty("identity_code")]
        public string IdentityCode { get; set; }
        /// <summary>
        /// 优惠身份名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("identity_name")]
        public string IdentityName { get; set; }
        /// <summary>
        /// 顾客类型
        /// </summary>
        [Newtonsoft.Json.JsonProperty("customer_type")]
        public Utils.Enums.CustomerType CustomerType { get; set; }
        /// <summary>
        /// 顾客代码
        /// </summary>
        [Newtonsoft.Json.JsonProperty("customer_code")]
        public string CustomerCode { get; set; }

        /// <summary>
        /// Returns the fixed table-start path, and none of the fields affect it.
        /// </summary>
        public override string GetApiName()
        {
            return "/store/table.svc/tablestart";
        }
    }
}
