/*
 * Order calls for fast-food and banquet flows: unified ordering and payment-code ordering,
 * pay-result queries, cancellations, guest-count changes, kitchen printer listing and reprints,
 * and banquet pre-checkout and checkout. All go through HttpUtil.PostRequest. Three pass their own
 * timeout, as noted below, while the rest keep HttpItem's default. None catch exceptions, so any
 * thrown by HttpHelper or the JSON parser reach the caller.
 */
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;

namespace SOLRITRA.Client.Wcf
{
    public class OrderManager
    {
        /// <summary>
        /// 快餐统一下单
        /// 低于当前版本调用该方法
        /// </summary>
        public FastUnifyOrderResponse100 FastUnifyOrder100(FastUnifyOrderRequest100 request)
        {
            // The request and response types both carry the 100 suffix; keep them paired, since
            // the reply is parsed as FastUnifyOrderResponse100.
            return HttpUtil.PostRequest<FastUnifyOrderResponse100>(request);
        }

        /// <summary>
        /// 获取统一下单支付结果
        /// </summary>
        public UnifyOrderPayResultResponse GetUnifyOrderPayResult(UnifyOrderPayResultRequest request)
        {
            // Pay results are fetched with a request separate from the order call, and this code
            // has no loop, so any polling for a result is left to the caller.
            return HttpUtil.PostRequest<UnifyOrderPayResultResponse>(request);
        }

        /// <summary>
        /// 快餐退订
        /// </summary>
        public StoreFastRetireResponse FastRetire(StoreFastRetireRequest request)
        {
            return HttpUtil.PostRequest<StoreFastRetireResponse>(request);
        }

        /// <summary>
        /// 快餐微信或支付宝/银联付款码统一下单
        /// </summary>
        public FastUnifyOrderMicroPayResponse FastUnifyOrderMicroPay(FastUnifyOrderMicroPayRequest request)
        {
            // 3 * 60 * 1000 gives 180000, which is set as the HTTP timeout for this payment-code
            // order.
            return HttpUtil.PostRequest<FastUnifyOrderMicroPayResponse>(request, 3 * 60 * 1000);
        }

        /// <summary>
        /// 员工宴统一下单
        /// </summary>
        public StoreDinnerStaffOrderSubmitResponse DinnerStaffOrderSubmit(StoreDinnerStaffOrderSubmitRequest request)
        {
            return HttpUtil.PostRequest<StoreDinnerStaffOrderSubmitResponse>(request);
        }

        /// <summary>
        /// 宴会退订
        /// </summary>
        public StoreDinnerRetireResponse DinnerRetire(StoreDinnerRetireRequest request)
        {
            return HttpUtil.PostRequest<StoreDinnerRetireResponse>(request);
        }

        /// <summary>
        /// 宴会修改就餐人数
        /// </summary>
        public StoreDinnerChangeNumberResponse DinnerChangeNumber(StoreDinnerChangeNumberRequest request)
        {
            return HttpUtil.PostRequest<StoreDinnerChangeNumberResponse>(request);
        }

        /// <summary>
        /// 获取出品单位/后厨打印机
        /// </summary>
        public StoreQueryPrintDepartmentResponse GetPrintDepartments(StoreQueryPrintDepartmentRequest request)
        {
            return HttpUtil.PostRequest<StoreQueryPrintDepartmentResponse>(request);
        }

        /// <summary>
        /// 后厨重印
        /// </summary>
        public StorePosRePrintResponse PosRePrint(StorePosRePrintRequest request)
        {
            return HttpUtil.PostRequest<StorePosRePrintResponse>(request);
        }
        /// <summary>
        /// 宴会预结账
        /// </summary>
        public StoreDinnerPreCheckoutResponse DinnerPreCheckout(StoreDinnerPreCheckoutRequest request)
        {
            // 2 * 60 * 1000 gives 120000, a shorter explicit timeout than the 180000 used by
            // DinnerCheckout below.
            return HttpUtil.PostRequest<StoreDinnerPreCheckoutResponse>(request, 2 * 60 * 1000);
        }

        /// <summary>
        /// 宴会结账
        /// </summary>
        public StoreDinnerCheckoutResponse DinnerCheckout(StoreDinnerCheckoutRequest request)
        {
            // The timeout is 3 * 60 * 1000 = 180000, the same value used by
            // FastUnifyOrderMicroPay.
            return HttpUtil.PostRequest<StoreDinnerCheckoutResponse>(request, 3 * 60 * 1000);
        }

        /// <summary>
        /// 获取扫码支付结果
        /// </summary>
        public QrCodePayResultResponse GetQrCodePayResult(QrCodePayResultRequest request)
        {
            return HttpUtil.PostRequest<QrCodePayResultResponse>(request);
        }
    }
}
