/*
 * MemberSingleDto is a member card record; dates are kept as strings, while balance, points and
 * totals are numbers. MemberSingleDtoExtend adds store, grade, discount and meal-count fields,
 * plus text properties that read the base values on every get. Because of that, the text always
 * reflects the current field values and no copy is stored.
 */
using System;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberSingleDto
    {
        public String Id { get; set; }

        public String AccountNo { get; set; }

        public AccountType AccountType { get; set; }

        public String CardId { get; set; }

        public String CardNo { get; set; }

        public String PhoneNum { get; set; }

        public DefaultBoolean EntityCard { get; set; }

        public String LoginPass { get; set; }

        public String PayPass { get; set; }

        public String Name { get; set; }

        public String Spelling { get; set; }

        public Sex Sex { get; set; }

        public String Province { get; set; }

        public String City { get; set; }

        public String District { get; set; }

        public String Address { get; set; }

        public String OpenDate { get; set; }

        public String ValidateDate { get; set; }

        public RegSource RegSource { get; set; }

        public String RegStoreId { get; set; }

        public String WxOpenId { get; set; }

        public String AlipayUserId { get; set; }

        public decimal Balance { get; set; }

        public Int64 Integral { get; set; }

        public Int64 ExtIntegral { get; set; }

        public decimal TotalConsumption { get; set; }

        public decimal TotalRecharge { get; set; }

        public String BirthDate { get; set; }

        public String CreatorCode { get; set; }

        public String CreatorName { get; set; }

        public String CreatorStoreId { get; set; }

        public String CreatorMerchantNo { get; set; }

        public String CreateOn { get; set; }

        public String BaseId { get; set; }
        public CardStatus CardStatus { get; set; }
        public String GradeCode { get; set; }
        public String Note { get; set; }
        public CalendarType CalendarType { get; set; }

    }
    /// <summary>
    /// Member row for list display. The *Text members are views; their setters discard what is
    /// assigned, except DiscountRateText, whose setter parses the text back into DiscountRate.
    /// </summary>
    public class MemberSingleDtoExtend : MemberSingleDto
    { 
        public DateTime LastDate { get; set; }
        public string StoreName { get; set; }
        public decimal DiscountRate { get; set; }
        /// <summary>
        /// The getter turns DiscountRate into 折 text: 0.15 gives (1-0.15)*10 = 8.5, shown as 8.5折,
        /// and 0 gives 无折扣. The setter reverses this: it trims the trailing 折, parses 8.5, divides
        /// by 10 and subtracts from 1, giving 0.15 again. Null or 无折扣 resets the rate to 0, and
        /// text that does not parse makes Convert.ToDecimal throw a FormatException.
        /// </summary>
        public string DiscountRateText { get { return DiscountRate == 0 ? "无折扣" : Convert.ToDouble((1 - DiscountRate) * 10) + "折"; } set { DiscountRate = value == null || value == "无折扣" ? 0 : 1 - Convert.ToDecimal(value.TrimEnd('折')) / 10; } }
        public string GradeName { get; set; }
        public string OpenDateText { get { return OpenDate; } set { } }
        public int MealTimes { get; set; }
        /// <summary>
        /// Text comes from Tools.GetDesc.Description applied to Sex on each get; the setter ignores
        /// its value.
        /// </summary>
        public string sexText { get { return Tools.GetDesc.Description(Sex); } set { } }
        /// <summary>
        /// Only a null BirthDate shows 暂无; an empty string is not null and passes through
        /// unchanged.
        /// </summary>
        public string BirthDateText { get { return BirthDate == null ? "暂无" : BirthDate; } set { } }
        /// <summary>
        /// Shows 未绑定 only when WxOpenId is null, so an empty id counts as 已绑定. Unlike the other
        /// text views, this setter writes the assigned text straight into WxOpenId.
        /// </summary>
        public string IsWxOpenId { get { return WxOpenId == null ? "未绑定" : "已绑定"; } set { WxOpenId = value; } }
    }
}
