/*
 * Manages sold-out marks: it lists tables with their sold-out dishes, updates a cancellation
 * reason or time, and sets or clears the sold-out setting. Every method is a one-line POST through
 * HttpUtil.PostRequest with the default timeout, and the reply is parsed into the matching
 * response type. The class holds no state, so it can be created per call or shared.
 */
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;

namespace SOLRITRA.Client.Wcf
{
    public class SellOut
    {
        /// <summary>
        /// 查询餐桌估清情况（返回所有餐桌及其中的估清菜品）
        /// </summary>
        public StoreSellOutTableResponse SellOutTable(StoreSellOutTableRequest request)
        {
            return HttpUtil.PostRequest<StoreSellOutTableResponse>(request);
        }

        /// <summary>
        /// 更新取消估原因
        /// </summary>
        public StoreSellOutCancelResponse SellOutCancel(StoreSellOutCancelRequest request)
        {
            return HttpUtil.PostRequest<StoreSellOutCancelResponse>(request);
        }

        /// <summary>
        /// 更新取消估时间
        /// </summary>
        public StoreSellOutUpdateResponse SellOutUpdate(StoreSellOutUpdateRequest request)
        {
            return HttpUtil.PostRequest<StoreSellOutUpdateResponse>(request);
        }

        /// <summary>
        /// 估清设置
        /// </summary>
        public StoreSellOutSettingResponse SellOutSetting(StoreSellOutSettingRequest request)
        {
            return HttpUtil.PostRequest<StoreSellOutSettingResponse>(request);
        }

        /// <summary>
        /// 取消估清设置
        /// </summary>
        public StoreSellOutUnSettingResponse SellOutUnSetting(StoreSellOutUnSettingRequest request)
        {
            // Clearing is its own call with its own request type, not a flag on SellOutSetting.
            return HttpUtil.PostRequest<StoreSellOutUnSettingResponse>(request);
        }
    }
}
