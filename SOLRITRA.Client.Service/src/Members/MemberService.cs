/*
 * Wraps the member calls of a WCF client so callers deal only with DTO types. Each public method
 * follows the same three steps: it converts the incoming request DTO into the matching WCF request
 * with AutoMapperHelper.MapTo, calls the method of the same purpose on the shared Member instance,
 * then converts the WCF response back into a response DTO. Most methods build a throwaway
 * AutoMapper configuration for that last step, while the two pay-password methods use
 * AutoMapperHelper for it as well. The four statistics methods also stamp a fixed StatsType code
 * on the request before sending it. Apart from the one Member object, no state is kept between
 * calls.
 */
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Wcf;
using SOLRITRA.Client.WcfModel.Response.Members;
using AutoMapper;
using SOLRITRA.Client.WcfModel.Request.Members;

namespace SOLRITRA.Client.Service.Members
{
    /// <summary>
    /// The public methods are independent of each other, so they need no call order; each makes one
    /// remote call and returns its converted reply.
    /// </summary>
    public class MemberService
    {
        /// <summary>初始化实体连接</summary>
        Member api = new Member();

        /// <summary>
        /// Fetches one member's details: the mapped request goes to the service and the reply
        /// becomes a MemberResponseDto.
        /// </summary>
        public MemberResponseDto MemberInfo(MemberRequestDto request)
        {

            // The Member client is called with its own contract type, so the DTO is converted
            // first. No exception is caught here, so any failure of the remote call reaches the
            // caller unchanged.
            MemberResponse resp = api.MemberInfo(AutoMapperHelper.MapTo<WcfModel.Request.Members.MemberRequest>(request));
            // A new MapperConfiguration is built on every call and registers MemberSingle to
            // MemberSingleDto for the member record the response carries. The configuration is
            // dropped when the method returns.
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberSingle, MemberSingleDto>();
            });
            // CreateMapper builds a mapper from this per-call configuration, which then turns the
            // WCF response into the DTO handed back.
            return config.CreateMapper().Map<MemberResponseDto>(resp);
        }

        /// <summary>获取会员列表</summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MemberListResponseDto GetMemberList(MemberListRequestDto request)
        {
            // The list request goes to a client method with the same name as the single-member
            // lookup. Overload resolution on the WCF request type picks the variant that returns
            // MemberListResponse.
            MemberListResponse resp = api.MemberInfo(AutoMapperHelper.MapTo<WcfModel.Request.Members.MemberListRequest>(request));
            var config = new MapperConfiguration(ctx => {
                // Entries of the list response are mapped from MemberSingleExtend to
                // MemberSingleDtoExtend rather than through the plain MemberSingle map.
                ctx.CreateMap<MemberSingleExtend, MemberSingleDtoExtend>();
            });
            return config.CreateMapper().Map<MemberListResponseDto>(resp);
        }

        /// <summary>获取会员经验流水列表</summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MemberExpRecordListResponseDto GetMemberExpRecordList(MemberExpRecordListRequestDto request)
        {
            // Experience-record history follows the same steps: convert, call, convert back, with
            // MemberExpRecordSingle registered for the list entries.
            MemberExpRecordListResponse resp = api.GetMemberExpRecordList(AutoMapperHelper.MapTo<WcfModel.Request.Members.MemberExpRecordListRequest>(request));
            var config = new AutoMapper.MapperConfiguration(ctx => {
                ctx.CreateMap<MemberExpRecordSingle, MemberExpRecordSingleDto>();
            });
            return config.CreateMapper().Map<MemberExpRecordListResponseDto>(resp);
        }

        /// <summary>获取会员扣款流水列表</summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MemberDeductionsListResponseDto GetMemberDeductionsList(MemberDeductionsListRequestDto request)
        {
            // For deduction history, the per-call configuration registers MemberDeductionsSingle
            // for the entries before the response is mapped.
            MemberDeductionsListResponse resp = api.GetMemberDeductionsList(AutoMapperHelper.MapTo<WcfModel.Request.Members.MemberDeductionsListRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberDeductionsSingle, MemberDeductionsSingleDto>();
            });
            return config.CreateMapper().Map<MemberDeductionsListResponseDto>(resp);
        }
        /// <summary>获取会员经验流水来源</summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ExpRecordDetailListResponseDto GetExpRecordDetailList(ExpRecordDetailListRequestDto request)
        {
            // Fetches the sources of experience records through the same three steps, with the WCF
            // request type named by its full namespace path.
            ExpRecordDetailListResponse resp = api.GetExpRecordDetailList(AutoMapperHelper.MapTo<WcfModel.Request.Members.ExpRecordDetailListRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<WcfModel.Request.Members.ExpRecordDetailListRequest, ExpRecordDetailListRequestDto>();
            });
            return config.CreateMapper().Map<ExpRecordDetailListResponseDto>(resp);
        }
        /// <summary>获取会员充值流水列表</summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MemberRechangeRecordListResponseDto GetRechangeRecordList(MemberRechangeRecordListRequestDto request)
        {
            // For recharge history, RechangeRecordSingle entries are registered so the list
            // converts into RechangeRecordSingleDto items.
            MemberRechangeRecordListResponse resp = api.GetRechangeRecordList(AutoMapperHelper.MapTo<WcfModel.Request.Members.MemberRechangeRecordListRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<RechangeRecordSingle, RechangeRecordSingleDto>();
            });
            return config.CreateMapper().Map<MemberRechangeRecordListResponseDto>(resp);
        }

        /// <summary>获取会员积分流水列表</summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IntegralRecordListResponseDto GetIntegralRecordList(IntegralRecordListRequestDto request)
        {
            // Points history uses the same pattern, with IntegralRecordSingle registered for the
            // entries.
            IntegralRecordListResponse resp = api.GetIntegralRecordList(AutoMapperHelper.MapTo<WcfModel.Request.Members.IntegralRecordListRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<IntegralRecordSingle, IntegralRecordSingleDto>();
            });
            return config.CreateMapper().Map<IntegralRecordListResponseDto>(resp);
        }

        #region 会员等级信息
        /// <summary>
        /// 获取会员等级信息列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MemberGradeListResponseDto MemberGradeList(MemberGradeListRequestDto request)
        {
            // The grade list names its WCF request type without a namespace prefix; the using for
            // WcfModel.Request.Members resolves it.
            MemberGradeListResponse resp = api.MemberGradeList(AutoMapperHelper.MapTo<MemberGradeListRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberGradeSingle, MemberGradeSingleDto>();
            });
            return config.CreateMapper().Map<MemberGradeListResponseDto>(resp);
        }
        #endregion

        #region 修改会员信息
        /// <summary>
        /// 修改会员信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public EditMemberResponseDto EditMember(EditMemberRequestDto request)
        {
            // Sends a member edit. The service's reply, not the request, is converted and
            // returned, so the caller learns the outcome only from EditMemberResponseDto.
            EditMemberResponse resp = api.EditMember(AutoMapperHelper.MapTo<EditMemberRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<EditMemberRequest, EditMemberRequestDto>();
            });
            return config.CreateMapper().Map<EditMemberResponseDto>(resp);
        }
        #endregion

        #region 会员关户
        /// <summary>会员关户</summary>
        public DelMemberResponseDto DelMember(DelMemberRequestDto request)
        {
            // Closes a member account through the service and returns its converted reply; nothing
            // about the request is checked here before the call.
            DelMemberResponse resp = api.DelMember(AutoMapperHelper.MapTo<DelMemberRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<DelMemberRequest, DelMemberRequestDto>();
            });
            return config.CreateMapper().Map<DelMemberResponseDto>(resp);
        }
        #endregion

        #region 根据会员所属商家获取赠送规则列表
        /// <summary>根据会员所属商家获取赠送规则列表</summary>
        public MemberGiftRuleListResponseDto GetMemberGiftRuleList(MemberGiftRuleListRequestDto request)
        {
            // Fetches the gift rules for the member's merchant; each MemberGiftRuleSingle in the
            // reply becomes a MemberGiftRuleSingleDto.
            MemberGiftRuleListResponse resp = api.GetMemberGiftRuleList(AutoMapperHelper.MapTo<WcfModel.Request.Members.MemberGiftRuleListRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberGiftRuleSingle, MemberGiftRuleSingleDto>();
            });
            return config.CreateMapper().Map<MemberGiftRuleListResponseDto>(resp);
        }
        #endregion

        #region 会员充值
        /// <summary>会员充值</summary>
        public MemberRechargeResponseDto MemberRecharge(MemberRechargeRequestDto request)
        {
            // For a recharge, the configuration registers Info to InfoDto for the detail object in
            // the recharge response.
            MemberRechargeResponse resp = api.MemberRecharge(AutoMapperHelper.MapTo<MemberRechargeRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<Info, InfoDto>();
            });
            return config.CreateMapper().Map<MemberRechargeResponseDto>(resp);
        }
        #endregion

        #region 会员充值(线下条码,二维码,声波支付)
        /// <summary>
        /// 会员充值(线下条码,二维码,声波支付)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MemberRechargeMicroPayResponseDto MemberRechargeMicroPay(MemberRechargeMicroPayRequestDto request)
        {
            // Recharge by offline barcode, QR code or sound-wave payment works like the plain
            // recharge but has its own request and response types.
            MemberRechargeMicroPayResponse resp = api.MemberRechargeMicroPay(AutoMapperHelper.MapTo<MemberRechargeMicroPayRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberRechargeMicroPayRequest, MemberRechargeMicroPayRequestDto>();
            });
            return config.CreateMapper().Map<MemberRechargeMicroPayResponseDto>(resp);
        }
        #endregion

        #region 撤销充值
        /// <summary>
        /// 撤销充值
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public RevokeRechargeResponseDto RevokeRecharge(RevokeRechargeRequestDto request)
        {
            // Revokes a recharge with one remote call and no retry, so a failure reaches the
            // caller either as an exception or as whatever the response reports.
            RevokeRechargeResponse resp = api.RevokeRecharge(AutoMapperHelper.MapTo<RevokeRechargeRequest>(request));

            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<RevokeRechargeRequest, RevokeRechargeRequestDto>();
            });
            return config.CreateMapper().Map<RevokeRechargeResponseDto>(resp);
        }
        #endregion

        /// <summary>
        /// 会员充值查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MemberRechargeResultResponseDto GetMemberRechargeResult(MemberRechargeResultRequestDto request)
        {
            // Queries the result of a recharge and returns the service's converted reply.
            MemberRechargeResultResponse resp = api.GetMemberRechargeResult(AutoMapperHelper.MapTo<MemberRechargeResultRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberRechargeResultRequest, MemberRechargeResultRequestDto>();
            });
            return config.CreateMapper().Map<MemberRechargeResultResponseDto>(resp);
        }

        #region 获取会员档案统计数据
        /// <summary>获取会员档案统计数据</summary>
        public MemberArchivesStatsResponseDto GetMemberArchivesStats(MemberStatsRequestDto request)
        {
            // StatsType is written onto the caller's request before mapping. Whatever value the
            // caller supplied is ignored, and the mapped request for this call always carries 0.
            request.StatsType = 0; // 档案信息统计

            MemberArchivesStatsResponse resp = api.GetMemberArchivesStats(AutoMapperHelper.MapTo<MemberArchivesStatsRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberArchivesStatsRequest, MemberStatsRequestDto>();
            });
            return config.CreateMapper().Map<MemberArchivesStatsResponseDto>(resp);
        }
        #endregion

        #region 获取会员经验值时间段统计
        /// <summary>获取会员经验值时间段统计</summary>
        public MemberExpRecordStatsResponseDto GetMemberExpRecordStats(MemberStatsRequestDto request)
        {
            // All four statistics methods share one request DTO type, and each fixes its own code,
            // 2 here, so that one type can drive four different statistics calls.
            request.StatsType = 2; // 经验值统计
            MemberExpRecordStatsResponse resp = api.GetMemberExpRecordStats(AutoMapperHelper.MapTo<MemberExpRecordStatsRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberExpRecordSingle, MemberExpRecordSingleDto>();
            });
            return config.CreateMapper().Map<MemberExpRecordStatsResponseDto>(resp);
        }
        #endregion

        /// <summary>
        /// 获取会员余额统计
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MemberRechangeStatsResponseDto GetMemberRechangeStats(MemberStatsRequestDto request)
        {
            // Balance statistics use code 1. As in the other statistics methods, the code is
            // assigned before the conversion, so the value is present when the request is mapped.
            request.StatsType = 1;
            MemberRechangeStatsResponse resp = api.GetMemberRechangeStats(AutoMapperHelper.MapTo<MemberRechangeStatsRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberArchivesStatsRequest, MemberStatsRequestDto>();
            });
            return config.CreateMapper().Map<MemberRechangeStatsResponseDto>(resp);
        }


        /// <summary>
        /// 获取会员积分统计
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MemberIntegralStatsResponseDto GetMemberIntegralStats(MemberStatsRequestDto request)
        {
            // Points statistics use code 3. The four statistics methods in this class use the
            // codes 0, 1, 2 and 3, one each.
            request.StatsType = 3;
            MemberIntegralStatsResponse resp = api.GetMemberIntegralStats(AutoMapperHelper.MapTo<MemberIntegralStatsRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberArchivesStatsRequest, MemberStatsRequestDto>();
            });
            return config.CreateMapper().Map<MemberIntegralStatsResponseDto>(resp);
        }


        #region 会员消费扣款
        /// <summary>会员扣款-支持会员折扣</summary>
        public MemberCutPaymentResponseDto MemberCutPayment(MemberCutPaymentRequestDto request)
        {
            // Any discount is worked out by the service. This method only converts the request,
            // forwards it and converts the reply.
            MemberCutPaymentResponse resp = api.MemberCutPayment(AutoMapperHelper.MapTo<MemberCutPaymentRequest>(request));
            var config = new MapperConfiguration(ctx => {
                ctx.CreateMap<MemberCutPaymentRequest, MemberCutPaymentRequestDto>();
            });
            return config.CreateMapper().Map<MemberCutPaymentResponseDto>(resp);
        }
        #endregion


               #region 验证支付密码
        /// <summary>
        /// Checks a member's payment password with the service; the request DTO is converted and
        /// sent unchanged.
        /// </summary>
        public MemberCheckPayPasswordResponseDto MemberCheckPayPassword(MemberCheckPayPasswordRequestDto request)
        {
            MemberCheckPayPasswordResponse resp = api.MemberCheckPayPassword(AutoMapperHelper.MapTo<MemberCheckPayPasswordRequest>(request));
            // Unlike most methods here, this one converts the reply with AutoMapperHelper.MapTo
            // rather than a per-call MapperConfiguration.
            return AutoMapperHelper.MapTo<MemberCheckPayPasswordResponseDto>(resp);
        }
        #endregion

        #region 是否设置支付密码
        /// <summary>是否设置支付密码</summary>
        public MemberHasSetPayPassResponseDto HasSetPayPass(MemberHasSetPayPassRequestDto request)
        {
            // Asks whether the member has set a payment password; the request and the reply are
            // both converted with AutoMapperHelper.MapTo.
            MemberHasSetPayPassResponse resp = api.HasSetPayPass(AutoMapperHelper.MapTo<MemberHasSetPayPassRequest>(request));
            return AutoMapperHelper.MapTo<MemberHasSetPayPassResponseDto>(resp);
        }
        #endregion
    }
}
