/*
 * Fetches bill summaries, a single bill's detail, and totals grouped by staff and shift. Each is
 * one JSON POST through HttpUtil with the default timeout. HttpUtil needs no using directive here
 * because it lives in this same namespace.
 */
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;

namespace SOLRITRA.Client.Wcf
{
    public class OrderHistory
    {
        /// <summary>
        /// 获取账单概要（订单列表）
        /// </summary>
        public StoreBillSummaryResponse BillSummary(StoreBillSummaryRequest request)
        {
            return HttpUtil.PostRequest<StoreBillSummaryResponse>(request);
        }

        /// <summary>
        /// 获取账单详情
        /// </summary>
        public StoreBillDetailResponse BillDetail(StoreBillDetailRequest request)
        {
            return HttpUtil.PostRequest<StoreBillDetailResponse>(request);
        }

        /// <summary>
        /// 获取账单按员工、班次汇总数据
        /// </summary>
        public StoreBillSummaryByStaffResponse BillSummaryByStaff(StoreBillSummaryByStaffRequest request)
        {
            return HttpUtil.PostRequest<StoreBillSummaryByStaffResponse>(request);
        }
    }
}
