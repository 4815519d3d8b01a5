/*
 * Reports one table's code, name and HouseTableStatus, together with a BillInfoResponse read from
 * bill_info.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Client.WcfModel.Domain;
    using SOLRITRA.Client.WcfModel.Response.Model;
    using SOLRITRA.Utils;
    using SOLRITRA.Utils.Enums;

    public class StoreTableBillInfoResponse : BaseResponse
    {
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        [JsonProperty("table_name")]
        public string TableName { get; set; }

        [JsonProperty("table_status")]
        public HouseTableStatus TableStatus { get; set; }

        /// <summary>
        /// A nested object; it is null when bill_info is absent or null in the JSON, so check it
        /// before use.
        /// </summary>
        [JsonProperty("bill_info")]
        public BillInfoResponse BillInfo { get; set; }
    }
}
