/*
 * Member-account calls: profiles and lists, grades, creating and deleting members, recharge rules,
 * recharges with their reversal and results, statistics and records, account deduction, and
 * pay-password checks. Each method is a one-line pass-through to HttpUtil.PostRequest, which POSTs
 * the request as JSON to its own URL and parses the reply into the named response type. Only the
 * payment-code recharge sets its own timeout, 180000; the rest use HttpItem's default. No method
 * catches exceptions, so transport or parse errors reach the caller.
 */
using SOLRITRA.Client.WcfModel.Request.Members;
using SOLRITRA.Client.WcfModel.Response.Members;
using Tools;

namespace SOLRITRA.Client.Wcf
{
    public class Member
    {

        /// <summary>
        /// 获取会员基础数据
        /// </summary>
        public MemberResponse MemberInfo(MemberRequest request)
        {
            // MemberInfo is overloaded. A MemberRequest yields a MemberResponse, while the
            // overload below takes a MemberListRequest and yields a MemberListResponse. The
            // compiler picks the overload by the argument's type.
            return HttpUtil.PostRequest<MemberResponse>(request);
        }

        /// <summary>
        /// 获取会员列表
        /// </summary>
        public MemberListResponse MemberInfo(MemberListRequest request)
        {
            // Passing a MemberListRequest selects this overload, even though the method name is
            // the same as above.
            return HttpUtil.PostRequest<MemberListResponse>(request);
        }

        /// <summary>
        /// 获取会员等级
        /// </summary>
        public MemberGradeListResponse MemberGradeList(MemberGradeListRequest request)
        {
            return HttpUtil.PostRequest<MemberGradeListResponse>(request);
        }

        /// <summary>
        /// 创建会员
        /// </summary>
        public EditMemberResponse EditMember(EditMemberRequest request)
        {
            return HttpUtil.PostRequest<EditMemberResponse>(request);
        }

        /// <summary>
        /// 删除会员
        /// </summary>
        public DelMemberResponse DelMember(DelMemberRequest request)
        {
            // Deletion goes through the same POST path as the read calls; nothing here asks for
            // confirmation before sending.
            return HttpUtil.PostRequest<DelMemberResponse>(request);
        }

        /// <summary>
        /// 获取商铺会员的充值赠送规则
        /// </summary>
        public MemberGiftRuleListResponse GetMemberGiftRuleList(MemberGiftRuleListRequest request)
        {
            return HttpUtil.PostRequest<MemberGiftRuleListResponse>(request);
        }

        /// <summary>
        /// 会员充值
        /// </summary>
        public MemberRechargeResponse MemberRecharge(MemberRechargeRequest request)
        {
            return HttpUtil.PostRequest<MemberRechargeResponse>(request);
        }

        /// <summary>
        /// 会员充值(微信或支付宝付款码)
        /// </summary>
        public MemberRechargeMicroPayResponse MemberRechargeMicroPay(MemberRechargeMicroPayRequest request)
        {
            // 3 * 60 * 1000 gives 180000, which is set as HttpItem.Timeout instead of leaving the
            // default. This is the only call in this class with its own timeout.
            return HttpUtil.PostRequest<MemberRechargeMicroPayResponse>(request, 3 * 60 * 1000);
        }

        /// <summary>
        /// 撤销充值
        /// </summary>
        public RevokeRechargeResponse RevokeRecharge(RevokeRechargeRequest request)
        {
            return HttpUtil.PostRequest<RevokeRechargeResponse>(request);
        }

        /// <summary>
        /// 获取充值结果
        /// </summary>
        public MemberRechargeResultResponse GetMemberRechargeResult(MemberRechargeResultRequest request)
        {
            return HttpUtil.PostRequest<MemberRechargeResultResponse>(request);
        }
        /// <summary>
        /// 获取会员档案统计数据
        /// </summary>
        public MemberArchivesStatsResponse GetMemberArchivesStats(MemberArchivesStatsRequest request)
        {
            return HttpUtil.PostRequest<MemberArchivesStatsResponse>(request);
        }

        /// <summary>
        /// 会员余额消费记录主管
        /// </summary>
        public MemberExpRecordListResponse GetMemberExpRecordList(MemberExpRecordListRequest request)
        {
            return HttpUtil.PostRequest<MemberExpRecordListResponse>(request);
        }

        /// <summary>
        /// 获取会员综合抵扣消费明细
        /// </summary>
        public MemberDeductionsListResponse GetMemberDeductionsList(MemberDeductionsListRequest request)
        {
            return HttpUtil.PostRequest<MemberDeductionsListResponse>(request);
        }

        /// <summary>
        /// 获取单据会员消费记录
        /// </summary>
        public ExpRecordDetailListResponse GetExpRecordDetailList(ExpRecordDetailListRequest request)
        {
            return HttpUtil.PostRequest<ExpRecordDetailListResponse>(request);
        }

        /// <summary>
        ///  会员充值纪录
        /// </summary>
        public MemberRechangeRecordListResponse GetRechangeRecordList(MemberRechangeRecordListRequest request)
        {
            return HttpUtil.PostRequest<MemberRechangeRecordListResponse>(request);
        }

        /// <summary>
        /// 会员积分记录
        /// </summary>
        public IntegralRecordListResponse GetIntegralRecordList(IntegralRecordListRequest request)
        {
            return HttpUtil.PostRequest<IntegralRecordListResponse>(request);
        }

        /// <summary>
        /// 获取会员余额使用统计
        /// </summary>
        public MemberExpRecordStatsResponse GetMemberExpRecordStats(MemberExpRecordStatsRequest request)
        {
            // This statistics call and the two after it differ only in their request and response
            // types.
            return HttpUtil.PostRequest<MemberExpRecordStatsResponse>(request);
        }

        /// <summary>
        /// 获取会员充值统计
        /// </summary>
        public MemberRechangeStatsResponse GetMemberRechangeStats(MemberRechangeStatsRequest request)
        {
            return HttpUtil.PostRequest<MemberRechangeStatsResponse>(request);
        }

        /// <summary>
        /// 获取会员积分统计
        /// </summary>
        public MemberIntegralStatsResponse GetMemberIntegralStats(MemberIntegralStatsRequest request)
        {
            return HttpUtil.PostRequest<MemberIntegralStatsResponse>(request);
        }

        /// <summary>
        /// 会员账户扣款
        /// </summary>
        public MemberCutPaymentResponse MemberCutPayment(MemberCutPaymentRequest request)
        {
            // Like every call here, this is a single POST with no retry in this code, so a failure
            // surfaces as an exception or as whatever the parsed response holds.
            return HttpUtil.PostRequest<MemberCutPaymentResponse>(request);
        }

        /// <summary>
        /// 校验会员支付密码
        /// </summary>
        public MemberCheckPayPasswordResponse MemberCheckPayPassword(MemberCheckPayPasswordRequest request)
        {
            // The password verdict comes from the server in MemberCheckPayPasswordResponse; no
            // check is made locally.
            return HttpUtil.PostRequest<MemberCheckPayPasswordResponse>(request);
        }

        /// <summary>
        /// 验证会员是否已设置支付密码
        /// </summary>
        public MemberHasSetPayPassResponse HasSetPayPass(MemberHasSetPayPassRequest request)
        {
            return HttpUtil.PostRequest<MemberHasSetPayPassResponse>(request);
        }
    }
}
