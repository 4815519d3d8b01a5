/*
 * Wraps a set of store-table operations as typed calls. Each public method passes its request
 * object unchanged to HttpUtil.PostRequest, names the matching response type as the generic
 * argument, and returns whatever that call yields. The class keeps no fields, so instances share
 * nothing and the code imposes no order between calls; any sequencing is left to the caller.
 */
using SOLRITRA.Client.WcfModel;
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;

namespace SOLRITRA.Client.Wcf
{
    /// <summary>
    /// Holds no state, so creating an instance per call or reusing one makes no difference to the
    /// results.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// These are lookups of house kinds, house tables and the fast default table; the request
        /// is not inspected or validated before it is sent.
        /// </summary>
        public StoreHouseKindsResponse GetHouseKinds(StoreHouseKindsRequest request)
            => HttpUtil.PostRequest<StoreHouseKindsResponse>(request);
        public StoreHouseTablesResponse GetHouseTables(StoreHouseTablesRequest request)
            => HttpUtil.PostRequest<StoreHouseTablesResponse>(request);
        public StoreFastDefaultTableResponse GetFastDefaultTable(StoreFastDefaultTableRequest request)
            => HttpUtil.PostRequest<StoreFastDefaultTableResponse>(request);

        /// <summary>
        /// These are table lifecycle calls; any result or exception comes straight from
        /// HttpUtil.PostRequest, with no handling in this class.
        /// </summary>
        public StoreTableStartResponse TableStart(StoreTableStartRequest request)
            => HttpUtil.PostRequest<StoreTableStartResponse>(request);
        public StoreTableCheckResponse TableCheck(StoreTableCheckRequest request)
            => HttpUtil.PostRequest<StoreTableCheckResponse>(request);
        public StoreTableInfoResponse TableInfo(StoreTableInfoRequest request)
            => HttpUtil.PostRequest<StoreTableInfoResponse>(request);
        public StoreTableBillLogsResponse BillLogs(StoreTableBillLogsRequest request)
            => HttpUtil.PostRequest<StoreTableBillLogsResponse>(request);
        public StoreTableClearResponse TableClear(StoreTableClearRequest request)
            => HttpUtil.PostRequest<StoreTableClearResponse>(request);
        public StoreTableClearAllResponse TableClearAll(StoreTableClearAllRequest request)
            => HttpUtil.PostRequest<StoreTableClearAllResponse>(request);
        public StoreTableContinueResponse TableContinue(StoreTableContinueRequest request)
            => HttpUtil.PostRequest<StoreTableContinueResponse>(request);

        /// <summary>
        /// Transfer, merge, bill info and bill edits follow the same one-line pattern, differing
        /// only in their request and response types.
        /// </summary>
        public StoreTableTransferResponse TableTransfer(StoreTableTransferRequest request)
            => HttpUtil.PostRequest<StoreTableTransferResponse>(request);
        public StoreTableMergeResponse TableMerge(StoreTableMergeRequest request)
            => HttpUtil.PostRequest<StoreTableMergeResponse>(request);
        public StoreTableBillInfoResponse TableBillInfo(StoreTableBillInfoRequest request)
            => HttpUtil.PostRequest<StoreTableBillInfoResponse>(request);
        public StoreModifyBillInfoResponse ModifyBillInfo(StoreModifyBillInfoRequest request)
            => HttpUtil.PostRequest<StoreModifyBillInfoResponse>(request);
        /// <summary>
        /// Counter settlement and clear-checkout are separate calls here; nothing in this class
        /// combines or chains them.
        /// </summary>
        public StoreCounterSettleResponse CounterSettle(StoreCounterSettleRequest request)
            => HttpUtil.PostRequest<StoreCounterSettleResponse>(request);
        public StoreTableClearCheckoutResponse TableClearCheckout(StoreTableClearCheckoutRequest request)
            => HttpUtil.PostRequest<StoreTableClearCheckoutResponse>(request);
    }
}
