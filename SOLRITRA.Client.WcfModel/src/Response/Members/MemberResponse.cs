/*
 * Reply shapes for a single member and for member list rows. MemberResponse wraps one MemberSingle
 * under data, and MemberSingleExtend adds grade, store and visit fields and serves as the row type
 * of MemberListResponse. Each property is bound to a snake_case JSON key, dates arrive as strings,
 * and the enum-typed fields depend on those enum definitions.
 */
using Newtonsoft.Json;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberResponse : BaseResponse
    {
        /// <summary>
        /// Null when the reply carries no data key, so callers should check it before reading
        /// member fields.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public MemberSingle Data { get; set; }
    }

    public class MemberSingle
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "account_no")]
        public string AccountNo { get; set; }

        [JsonProperty(PropertyName = "account_type")]
        public AccountType AccountType { get; set; }

        [JsonProperty(PropertyName = "card_id")]
        public string CardId { get; set; }

        [JsonProperty(PropertyName = "card_no")]
        public string CardNo { get; set; }

        [JsonProperty(PropertyName = "phone_num")]
        public string PhoneNum { get; set; }

        /// <summary>
        /// Uses DefaultBoolean rather than bool, so callers compare it against that enum's members,
        /// not true or false.
        /// </summary>
        [JsonProperty(PropertyName = "entity_card")]
        public DefaultBoolean EntityCard { get; set; }

        /// <summary>
        /// LoginPass and PayPass are held as plain strings like the other fields, and this type
        /// does nothing with them beyond binding the keys.
        /// </summary>
        [JsonProperty(PropertyName = "login_pass")]
        public string LoginPass { get; set; }

        [JsonProperty(PropertyName = "pay_pass")]
        public string PayPass { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "spelling")]
        public string Spelling { get; set; }

        [JsonProperty(PropertyName = "sex")]
        public Sex Sex { get; set; }

        [JsonProperty(PropertyName = "province")]
        public string Province { get; set; }

        [JsonProperty(PropertyName = "city")]
        public string City { get; set; }

        [JsonProperty(PropertyName = "district")]
        public string District { get; set; }

        [JsonProperty(PropertyName = "address")]
        public string Address { get; set; }

        /// <summary>
        /// OpenDate, ValidateDate and the other date fields stay strings, so no parsing or
        /// time-zone conversion happens here, and comparisons must parse them first.
        /// </summary>
        [JsonProperty(PropertyName = "open_date")]
        public string OpenDate { get; set; }

        [JsonProperty(PropertyName = "validate_date")]
        public string ValidateDate { get; set; }

        [JsonProperty(PropertyName = "reg_source")]
        public RegSource RegSource { get; set; }

        /// <summary>
        /// Bound to the key reg_rtore_id rather than reg_store_id, so this property is filled only
        /// when the reply uses that exact spelling.
        /// </summary>
        [JsonProperty(PropertyName = "reg_rtore_id")]
        public string RegStoreId { get; set; }

        [JsonProperty(PropertyName = "wx_open_id")]
        public string WxOpenId { get; set; }

        [JsonProperty(PropertyName = "alipay_user_id")]
        public string AlipayUserId { get; set; }

        /// <summary>
        /// Money values use decimal, which keeps the server's decimal places exactly.
        /// </summary>
        [JsonProperty(PropertyName = "balance")]
        public decimal Balance { get; set; }

        /// <summary>
        /// Integral and ExtIntegral are Int64, wider than the int counters on other member types,
        /// so large point totals fit.
        /// </summary>
        [JsonProperty(PropertyName = "integral")]
        public Int64 Integral { get; set; }

        [JsonProperty(PropertyName = "ext_integral")]
        public Int64 ExtIntegral { get; set; }

        [JsonProperty(PropertyName = "total_consumption")]
        public decimal TotalConsumption { get; set; }

        [JsonProperty(PropertyName = "total_recharge")]
        public decimal TotalRecharge { get; set; }

        [JsonProperty(PropertyName = "birth_date")]
        public string BirthDate { get; set; }

        [JsonProperty(PropertyName = "creator_code")]
        public string CreatorCode { get; set; }

        [JsonProperty(PropertyName = "creator_name")]
        public string CreatorName { get; set; }

        [JsonProperty(PropertyName = "creator_store_id")]
        public string CreatorStoreId { get; set; }

        [JsonProperty(PropertyName = "creator_merchant_no")]
        public string CreatorMerchantNo { get; set; }

        [JsonProperty(PropertyName = "create_on")]
        public string CreateOn { get; set; }

        [JsonProperty(PropertyName = "base_id")]
        public string BaseId { get; set; }

        /// <summary>
        /// Which CardStatus values count as usable is defined by that enum, not here.
        /// </summary>
        [JsonProperty(PropertyName = "card_status")]
        public CardStatus CardStatus { get; set; }

        [JsonProperty(PropertyName = "grade_code")]
        public string GradeCode { get; set; }

        [JsonProperty(PropertyName = "note")]
        public string Note { get; set; }

        /// <summary>
        /// Sits beside the string BirthDate; this type does not convert between calendars.
        /// </summary>
        [JsonProperty(PropertyName = "calendar_type")]
        public CalendarType CalendarType { get; set; }
    }

    /// <summary>
    /// Inherits every key of MemberSingle and adds five more, and Json.NET fills the base and
    /// derived properties from the same JSON object.
    /// </summary>
    public class MemberSingleExtend : MemberSingle
    {
        [JsonProperty(PropertyName = "meal_times")]
        public int MealTimes { get; set; }

        [JsonProperty(PropertyName = "reg_store_name")]
        public string RegStoreName { get; set; }

        [JsonProperty(PropertyName = "grade_name")]
        public string GradeName { get; set; }

        /// <summary>
        /// A decimal rate kept as sent; its scale is not normalised here.
        /// </summary>
        [JsonProperty(PropertyName = "discount_rate")]
        public decimal DiscountRate { get; set; }

        [JsonProperty(PropertyName = "last_date")]
        public string LastDate { get; set; }
    }
}
