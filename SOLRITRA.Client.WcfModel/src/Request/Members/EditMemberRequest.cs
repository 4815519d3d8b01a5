/*
 * Carries a member's whole profile and is used both to create a member and to update one, with the
 * endpoint chosen from Id. Each property is written to JSON under the snake_case key in its
 * JsonProperty attribute, not under the C# name, so renaming a property leaves the wire key
 * unchanged. GetApiName holds the only logic here: a null or empty Id selects the register path,
 * and any other Id selects the edit path.
 */
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 编辑会员信息请求
    /// </summary>
    public class EditMemberRequest : BaseRequest
    {
        /// <summary>
        /// The value of Id decides the endpoint in GetApiName: leave it null or empty for a new
        /// member, or set it to update an existing one.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }
        /// <summary>
        /// 是否自动生成卡号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("auto_generate_card_no")]
        public bool AutoGenerateCardNo { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("card_no")]
        public string CardNo { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        [Newtonsoft.Json.JsonProperty("phone_num")]
        public string PhoneNum { get; set; }
        [Newtonsoft.Json.JsonProperty("entity_card")]
        public DefaultBoolean EntityCard { get; set; }
        [Newtonsoft.Json.JsonProperty("login_pass")]
        public string LoginPass { get; set; }
        [Newtonsoft.Json.JsonProperty("pay_pass")]
        public string PayPass { get; set; }
        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }
        [Newtonsoft.Json.JsonProperty("sex")]
        public Sex Sex { get; set; }
        [Newtonsoft.Json.JsonProperty("province")]
        public string Province { get; set; }
        [Newtonsoft.Json.JsonProperty("city")]
        public string City { get; set; }
        [Newtonsoft.Json.JsonProperty("district")]
        public string District { get; set; }
        [Newtonsoft.Json.JsonProperty("address")]
        public string Address { get; set; }
        /// <summary>
        /// Like BirthDate, this date is kept as a string and is sent exactly as set, with no
        /// parsing or format check in this class.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("validate_date")]
        public string ValidateDate { get; set; }
        /// <summary>
        /// 老的公众平台微信openId
        /// </summary>
        [Newtonsoft.Json.JsonProperty("common_wx_open_id")]
        public string CommonWxOpenId { get; set; }
        /// <summary>
        /// 服务窗微信的openId
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wx_wpen_id")]
        public string WxOpenId { get; set; }
        /// <summary>
        /// 支付宝userId
        /// </summary>
        [Newtonsoft.Json.JsonProperty("alipay_user_id")]
        public string AlipayUserId { get; set; }
        [Newtonsoft.Json.JsonProperty("birth_date")]
        public string BirthDate { get; set; }
        [Newtonsoft.Json.JsonProperty("creator_code")]
        public string CreatorCode { get; set; }
        [Newtonsoft.Json.JsonProperty("creator_name")]
        public string CreatorName { get; set; }
        [Newtonsoft.Json.JsonProperty("creator_store_id")]
        public string CreatorStoreId { get; set; }
        [Newtonsoft.Json.JsonProperty("creator_merchant_no")]
        public string CreatorMerchantNo { get; set; }
        [Newtonsoft.Json.JsonProperty("grade_code")]
        public string GradeCode { get; set; }
        [Newtonsoft.Json.JsonProperty("note")]
        public string Note { get; set; }
        [Newtonsoft.Json.JsonProperty("calendar_type")]
        public CalendarType CalendarType { get; set; }
        [Newtonsoft.Json.JsonProperty("ver_code")]
        public string VerCode { get; set; }
        /// <summary>
        /// Returns a relative service path that depends only on Id, so no other field,
        /// AutoGenerateCardNo and CardNo included, changes which endpoint is used.
        /// </summary>
        public override string GetApiName()
        {
            // Id is compared with == against null and "", not trimmed: Id = "" gives
            // registermember, while Id = " " (one space) counts as set and gives editmember.
            if (this.Id == null || this.Id == "")
                return "/members/member.svc/registermember";
            else
                return "/members/member.svc/editmember";
        }
    }
}
