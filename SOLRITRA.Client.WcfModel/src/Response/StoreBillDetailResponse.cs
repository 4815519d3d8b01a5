/*
 * Reply for one store bill's detail: the bill info arrives as a raw string, while detail lines,
 * logs and account entries become typed lists.
 */
using Newtonsoft.Json;
using SOLRITRA.Client.WcfModel.Response.Model;
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreBillDetailResponse : BaseResponse
    {
        /// <summary>
        /// BillInfo is kept as text; callers parse it themselves.
        /// </summary>
        [JsonProperty("bill_info")]
        public String BillInfo { get; set; }

        [JsonProperty("bill_details")]
        public List<UseTableBillDetailResponse> BillDetails { get; set; }

        [JsonProperty("bill_logs")]
        public List<UseTableBillLogsResponse> BillLogs { get; set; }

        [JsonProperty("account_details")]
        public List<AccountDetailResponse> AccountDetails { get; set; }
    }
}
