using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 新增或编辑会员请求
    /// </summary>
    public class EditMemberRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 会员Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 是否自动生成卡号
        /// </summary>
        public bool AutoGenerateCardNo { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string PhoneNum { get; set; }

        /// <summary>
        /// 是否实体卡
        /// </summary>
        public DefaultBoolean EntityCard { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        public string LoginPass { get; set; }

        /// <summary>
        /// 支付密码
        /// </summary>
        public string PayPass { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public Sex Sex { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string District { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string ValidateDate { get; set; }

        /// <summary>
        /// 公众号OpenId
        /// </summary>
        public string CommonWxOpenId { get; set; }

        /// <summary>
        /// 微信OpenId
        /// </summary>
        public string WxOpenId { get; set; }

        /// <summary>
        /// 支付宝用户Id
        /// </summary>
        public string AlipayUserId { get; set; }

        /// <summary>
        /// 出生日期
        /// </summary>
        public string BirthDate { get; set; }

        /// <summary>
        /// 创建人编码
        /// </summary>
        public string CreatorCode { get; set; }

        /// <summary>
        /// 创建人名称
        /// </summary>
        public string CreatorName { get; set; }

        /// <summary>
        /// 创建门店编码
        /// </summary>
        public string CreatorStoreId { get; set; }

        /// <summary>
        /// 创建商户号
        /// </summary>
        public string CreatorMerchantNo { get; set; }

        /// <summary>
        /// 会员等级编码
        /// </summary>
        public string GradeCode { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// 日历类型
        /// </summary>
        public CalendarType CalendarType { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        public string VerCode { get; set; }
    }
}
