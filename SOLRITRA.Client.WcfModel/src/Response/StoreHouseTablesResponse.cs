/*
 * Returns a store's tables as a list of StoreHouseTableResponseSingle under data, beside an
 * sms_stock integer. Each table entry carries its id, store, code and name, and is grouped by
 * house_dep_code and kinds_code. It also holds a HouseTableStatus, a man number, a total fee,
 * ticket and QR code strings, and DefaultBoolean flags for transfer and merge.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Utils;
    using SOLRITRA.Utils.Enums;
    using System.Collections.Generic;

    public class StoreHouseTablesResponse : BaseResponse
    {
        /// <summary>
        /// An int, so a response without sms_stock reads as 0.
        /// </summary>
        [JsonProperty("sms_stock")]
        public int SmsStock { get; set; }

        /// <summary>
        /// Null when the data key is absent, because the list has no initializer.
        /// </summary>
        [JsonProperty("data")]
        public List<StoreHouseTableResponseSingle> Data { get; set; }
    }

    public class StoreHouseTableResponseSingle
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        [JsonProperty("table_name")]
        public string TableName { get; set; }

        [JsonProperty("house_dep_code")]
        public string HouseDepCode { get; set; }

        [JsonProperty("kinds_code")]
        public string KindsCode { get; set; }

        [JsonProperty("man_number")]
        public int ManNumber { get; set; }

        /// <summary>
        /// HouseTableStatus is also the type of TableStatus in StoreTableBillInfoResponse and
        /// StoreTableInfoResponse, so status values compare directly across these responses.
        /// </summary>
        [JsonProperty("status")]
        public HouseTableStatus Status { get; set; }

        [JsonProperty("sort_number")]
        public int SortNumber { get; set; }

        [JsonProperty("create_on")]
        public string CreateOn { get; set; }

        [JsonProperty("remark")]
        public string Remark { get; set; }

        [JsonProperty("ticket")]
        public string Ticket { get; set; }

        [JsonProperty("qr_code_content")]
        public string QrCodeContent { get; set; }

        /// <summary>
        /// Non-nullable, so a table without total_fee reports 0, unlike the nullable TotalFee of
        /// StoreTableInfoResponse.
        /// </summary>
        [JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }

        [JsonProperty("is_transfer_table")]
        public DefaultBoolean IsTransferTable { get; set; }

        [JsonProperty("is_merge_table")]
        public DefaultBoolean IsMergeTable { get; set; }
    }
}
