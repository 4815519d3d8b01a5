/*
 * Reads store-level data from the server: basic info, taste preferences, payment methods, a
 * business summary, and discount types, either as a list or one at a time. Each method forwards
 * its request to HttpUtil.PostRequest, which posts it as JSON and parses the reply into the given
 * response type; no timeout is passed. The class keeps no fields, so one instance can serve any
 * number of calls.
 */
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;
using Tools;

namespace SOLRITRA.Client.Wcf
{
    public class StoreManager
    {
        /// <summary>
        /// 获取门店基本信息
        /// </summary>
        public StoreBasicInfoResponse GetStoreBasicInfo(StoreBasicInfoRequest request)
        {
            return HttpUtil.PostRequest<StoreBasicInfoResponse>(request);
        }

        /// <summary>
        /// 获取口味偏好
        /// </summary>
        public StoreTasteListResponse GetStoreTasteList(StoreTasteListRequest request)
        {
            return HttpUtil.PostRequest<StoreTasteListResponse>(request);
        }

        /// <summary>
        /// 获取门店支付方式
        /// </summary>
        public StorePayMethodListResponse GetPayMethodList(StorePayMethodListRequest request)
        {
            return HttpUtil.PostRequest<StorePayMethodListResponse>(request);
        }

        /// <summary>
        /// 获取门店营业统计概要
        /// </summary>
        public StoreBusinessSummaryResponse BusinessSummary(StoreBusinessSummaryRequest request)
        {
            return HttpUtil.PostRequest<StoreBusinessSummaryResponse>(request);
        }

        /// <summary>
        /// 获取优惠、减免类型列表
        /// </summary>
        public StoreDiscountListResponse GetDiscountList(StoreDiscountListRequest request)
        {
            // GetDiscountList returns the whole list, while GetDiscountInfo below fetches a single
            // entry; each is its own round trip.
            return HttpUtil.PostRequest<StoreDiscountListResponse>(request);
        }

        /// <summary>
        /// 获取单个优惠、减免类型信息
        /// </summary>
        public StoreDiscountInfoResponse GetDiscountInfo(StoreDiscountInfoRequest request)
        {
            return HttpUtil.PostRequest<StoreDiscountInfoResponse>(request);
        }
    }
}
