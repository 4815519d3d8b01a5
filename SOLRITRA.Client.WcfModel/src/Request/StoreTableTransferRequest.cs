/*
 * Moves a table to another by sending the old and new table codes and a staff code. It has the
 * same shape as the merge request.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    /// <summary>
    /// 转台请求
    /// </summary>
    public class StoreTableTransferRequest : BaseRequest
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
        /// The transfer path is the only thing that separates this request from
        /// StoreTableMergeRequest.
        /// </summary>
        public override string GetApiName()
        {
            return "/store/table.svc/tabletransfer";
        }
    }
}
