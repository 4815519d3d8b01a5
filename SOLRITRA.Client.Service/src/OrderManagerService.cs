/*
 * Forwards order operations to the OrderManager WCF proxy, covering batch ordering, payment and
 * pay-result queries, item refunds, quantity changes, pre-checkout and checkout, and kitchen
 * printing. Each method converts the request DTO with MapTo, calls the proxy method of the same
 * name, and converts the reply back with MapTo. GetPrintDepartments is the only method here that
 * builds its own AutoMapper configuration. The methods share only the proxy field, keep nothing
 * between calls, and do not check on this side whether they are called in any order.
 */
using AutoMapper;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Wcf;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.Service
{
    public class OrderManagerService
    {
        /// <summary>
        /// A single proxy instance serves all calls made through this service object.
        /// </summary>
        OrderManager api = new OrderManager();

        /// <summary>
        /// 一菜一单，费用录入管理，统一购物车下单(批量)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public FastUnifyOrderResponse100Dto FastUnifyOrder100(FastUnifyOrderRequest100Dto request)
        {
            // The whole batch is sent in one call, and the reply is converted as it comes back.
            var resp = api.FastUnifyOrder100(request.MapTo<WcfModel.Request.FastUnifyOrderRequest100>());
            return resp.MapTo<FastUnifyOrderResponse100Dto>();
        }

        /// <summary>
        /// 获取统一下单的支付结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UnifyOrderPayResultResponseDto GetUnifyOrderPayResult(UnifyOrderPayResultRequestDto request)
        {
            // Nothing waits or retries here; each call returns the result the proxy reports at
            // that moment.
            var resp = api.GetUnifyOrderPayResult(request.MapTo<WcfModel.Request.UnifyOrderPayResultRequest>());
            return resp.MapTo<UnifyOrderPayResultResponseDto>();
        }

        /// <summary>
        /// 商品点击退菜
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreFastRetireResponseDto FastRetire(StoreFastRetireRequestDto request)
        {
            // The reply is returned as converted, without any check of its status.
            var resp = api.FastRetire(request.MapTo<WcfModel.Request.StoreFastRetireRequest>());
            return resp.MapTo<StoreFastRetireResponseDto>();
        }

        /// <summary>
        /// 扫码并且支付
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public FastUnifyOrderMicroPayResponseDto FastUnifyOrderMicroPay(FastUnifyOrderMicroPayRequestDto request)
        {
            // Scanning and paying are done in a single proxy call, so this method has no separate
            // pay step.
            var resp = api.FastUnifyOrderMicroPay(request.MapTo<WcfModel.Request.FastUnifyOrderMicroPayRequest>());
            return resp.MapTo<FastUnifyOrderMicroPayResponseDto>();
        }

        /// <summary>
        /// 买单时，服务员点单（一菜一单模式）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreDinnerStaffOrderSubmitResponseDto DinnerStaffOrderSubmit(StoreDinnerStaffOrderSubmitRequestDto request)
        {
            // The request is passed on as converted; no validation happens on this side.
            var resp = api.DinnerStaffOrderSubmit(request.MapTo<WcfModel.Request.StoreDinnerStaffOrderSubmitRequest>());
            return resp.MapTo<StoreDinnerStaffOrderSubmitResponseDto>();
        }

        /// <summary>
        /// 买单时要把下单的菜退掉，并在预打结账小票中不打印出来
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreDinnerRetireResponseDto DinnerRetire(StoreDinnerRetireRequestDto request)
        {
            // Only the conversion and the remote call happen here; nothing on this side changes
            // the pre-checkout ticket.
            var resp = api.DinnerRetire(request.MapTo<WcfModel.Request.StoreDinnerRetireRequest>());
            return resp.MapTo<StoreDinnerRetireResponseDto>();
        }

        /// <summary>
        /// 餐桌点单，修改菜品数量
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreDinnerChangeNumberResponseDto DinnerChangeNumber(StoreDinnerChangeNumberRequestDto request)
        {
            // The new quantity travels in the request; this method adds no range checks.
            var resp = api.DinnerChangeNumber(request.MapTo<WcfModel.Request.StoreDinnerChangeNumberRequest>());
            return resp.MapTo<StoreDinnerChangeNumberResponseDto>();
        }

        /// <summary>
        /// 获取厨打部门
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreQueryPrintDepartmentResponseDto GetPrintDepartments(StoreQueryPrintDepartmentRequestDto request)
        {
            var resp = api.GetPrintDepartments(request.MapTo<WcfModel.Request.StoreQueryPrintDepartmentRequest>());
            // The remark-carrying pairs only map once their generic types are registered.
            var config = new MapperConfiguration(ctx =>
            {
                // The open generic map lets AutoMapper close it for whatever type arguments
                // appear. For example, KeyValueOptionExt<int,string,string> maps to
                // KeyValueOptionDtoExt<int,string,string>.
                ctx.CreateMap(typeof(WcfModel.Domain.KeyValueOptionExt<,,>), typeof(DtoModel.Domain.KeyValueOptionDtoExt<,,>));
                // Response members are matched by name and use the generic map above for their
                // option lists.
                ctx.CreateMap<WcfModel.Response.StoreQueryPrintDepartmentResponse, StoreQueryPrintDepartmentResponseDto>();
            });
            // The configuration and the mapper are built anew on every call.
            return config.CreateMapper().Map<StoreQueryPrintDepartmentResponseDto>(resp);
        }

        /// <summary>
        /// 补打厨单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StorePosRePrintResponseDto PosRePrint(StorePosRePrintRequestDto request)
        {
            // The reprint request goes straight to the proxy, and its reply is converted
            // unchanged.
            var resp = api.PosRePrint(request.MapTo<WcfModel.Request.StorePosRePrintRequest>());
            return resp.MapTo<StorePosRePrintResponseDto>();
        }

        /// <summary>
        /// 预打印结账小票
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreDinnerPreCheckoutResponseDto DinnerPreCheckout(StoreDinnerPreCheckoutRequestDto request)
        {
            // This method has the same shape as DinnerCheckout but calls the pre-checkout
            // operation instead.
            var resp = api.DinnerPreCheckout(request.MapTo<WcfModel.Request.StoreDinnerPreCheckoutRequest>());
            return resp.MapTo<StoreDinnerPreCheckoutResponseDto>();
        }

        /// <summary>
        /// 堂食模式——结账
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreDinnerCheckoutResponseDto DinnerCheckout(StoreDinnerCheckoutRequestDto request)
        {
            var resp = api.DinnerCheckout(request.MapTo<WcfModel.Request.StoreDinnerCheckoutRequest>());
            return resp.MapTo<StoreDinnerCheckoutResponseDto>();
        }

        /// <summary>
        /// 获取支付结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public QrCodePayResultResponseDto GetQrCodePayResult(QrCodePayResultRequestDto request)
        {
            // Each call asks once and returns the reply as converted.
            var resp = api.GetQrCodePayResult(request.MapTo<WcfModel.Request.QrCodePayResultRequest>());
            return resp.MapTo<QrCodePayResultResponseDto>();
        }
    }
}
