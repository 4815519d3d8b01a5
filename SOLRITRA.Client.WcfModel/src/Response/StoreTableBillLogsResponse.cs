/*
 * Gives a table's code and name plus its bill log entries, read as a list of
 * UseTableBillLogsResponse under bill_logs.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Client.WcfModel.Domain;
    using SOLRITRA.Client.WcfModel.Response.Model;
    using SOLRITRA.Utils;
    using System.Collections.Generic;

    public class StoreTableBillLogsResponse : BaseResponse
    {
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        [JsonProperty("table_name")]
        public string TableName { get; set; }

        /// <summary>
        /// Null rather than empty when bill_logs is missing.
        /// </summary>
        [JsonProperty("bill_logs")]
        public List<UseTableBillLogsResponse> BillLogs { get; set; }
    }
}
