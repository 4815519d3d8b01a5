/*
 * Merges one table into another by sending the old and new table codes and a staff code. Its
 * fields and keys match the transfer request exactly, and only the path differs.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    /// <summary>
    /// 合台请求
    /// </summary>
    public class StoreTableMergeRequest : BaseRequest
    {
        /// <summary>
        /// 原餐台号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("old_table_code")]
        public string OldTableCode { get; set; }
        /// <summary>
        /// 目标餐台号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("new_table_code")]
        public string NewTableCode { get; set; }
        /// <summary>
        /// 操作员号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// The merge path is the only thing that separates this request from
        /// StoreTableTransferRequest.
        /// </summary>
        public override string GetApiName()
        {
            return "/store/table.svc/tablemerge";
        }
    }
}
