/*
 * Carries staff login details for a store and builds its own full URL. The class does not derive
 * from BaseRequest, so it has no override and gets no members from it. Flags in the request ask
 * for a token, a store status check and a permission pull, and all three are false unless set.
 */
using SOLRITRA.Utils;

namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreStaffValidateRequest
    {
        [Newtonsoft.Json.JsonProperty("store_id")]
        public string StoreId { get; set; }
        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }
        [Newtonsoft.Json.JsonProperty("password")]
        public string Password { get; set; }
        [Newtonsoft.Json.JsonProperty("ip")]
        public string IP { get; set; }
        [Newtonsoft.Json.JsonProperty("terminal_type")]
        public Utils.Enums.UserTerminal TerminalType { get; set; }
        [Newtonsoft.Json.JsonProperty("is_generate_token")]
        public bool IsGenerateToken { get; set; }
        [Newtonsoft.Json.JsonProperty("is_valid_store_status")]
        public bool IsValidStoreStatus { get; set; }
        [Newtonsoft.Json.JsonProperty("is_pull_permission")]
        public bool IsPullPermission { get; set; }

        public string GetApiName()
        {
            return "/store/common.svc/staffvalidate";
        }

        /// <summary>
        /// Joins Session.SaaSApiUrl, read at each call, with the path from GetApiName. The path
        /// already begins with '/', and the two strings are joined with no separator added or
        /// removed.
        /// </summary>
        public string GetRequestUrl()
        {
            return Session.SaaSApiUrl + GetApiName();
        }
    }
}
