/*
 * Sends a phone number, a numeric send type and an id to the verification-code service path. The
 * send type is a bare int, and it is 0 when unset.
 */
namespace SOLRITRA.Client.WcfModel.Request.SendVerCode
{
    public class VerCodeMemberRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("phone_num")]
        public string PhoneNum { get; set; }
        [Newtonsoft.Json.JsonProperty("send_type")]
        public int SendType { get; set; }
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        public override string GetApiName()
        {
            return "/SendVerCode/VerCode.svc/sendvercodemember";
        }
    }
}
