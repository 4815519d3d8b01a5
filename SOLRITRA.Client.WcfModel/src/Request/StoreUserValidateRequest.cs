/*
 * Carries user login details, a login name or phone, a password, an IP and a terminal type, and
 * builds its own full URL. It does not derive from BaseRequest.
 */
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreUserValidateRequest
    {
        [Newtonsoft.Json.JsonProperty("login_name")]
        public string LoginName { get; set; }
        [Newtonsoft.Json.JsonProperty("phone")]
        public string Phone { get; set; }
        [Newtonsoft.Json.JsonProperty("password")]
        public string Password { get; set; }
        [Newtonsoft.Json.JsonProperty("ip")]
        public string IP { get; set; }
        [Newtonsoft.Json.JsonProperty("terminal_type")]
        public Utils.Enums.UserTerminal TerminalType { get; set; }

        public string GetApiName()
        {
            return "/store/common.svc/uservalidate";
        }

        /// <summary>
        /// Joins Session.SaaSApiUrl, read at each call, with the uservalidate path, adding no
        /// separator.
        /// </summary>
        public string GetRequestUrl()
        {
            return Session.SaaSApiUrl + GetApiName();
        }
    }
}
