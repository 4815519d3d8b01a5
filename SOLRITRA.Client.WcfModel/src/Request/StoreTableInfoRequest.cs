/*
 * Asks for one table's information by table code and staff code, with a flag that is false unless
 * set.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreTableInfoRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("table_code")]
        public string TableCode { get; set; }

        /// <summary>
        /// The staff code is sent with the table code under the staff_code key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// 是否返回最后一个账单信息，true时返回任何状态的账单
        /// </summary>
        [Newtonsoft.Json.JsonProperty("return_last_account_info")]
        public bool ReturnLastAccountInfo { get; set; }
    
        public override string GetApiName()
        {
            return "/store/table.svc/tableinfo";
        }
    }
}
