/*
 * Fetches combo-meal kinds, swappable items and structure from the server. Each method hands its
 * typed request to HttpUtil.PostRequest, which posts it as JSON to the request's own URL and
 * parses the reply into the matching response type. The class holds no state.
 */
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;
using Tools;

namespace SOLRITRA.Client.Wcf
{
    public class Combo
    {
        /// <summary>
        /// 获取套餐种类信息
        /// </summary>
        public StoreComboKindsResponse GetComboKinds(StoreComboKindsRequest request)
        {
            // No timeout is passed, so HttpItem's default timeout applies.
            return HttpUtil.PostRequest<StoreComboKindsResponse>(request);
        }

        /// <summary>
        /// 获取套餐可换部分菜品信息
        /// </summary>
        public StoreComboItemResponse GetComboItems(StoreComboItemRequest request)
        {
            return HttpUtil.PostRequest<StoreComboItemResponse>(request);
        }

        /// <summary>
        /// 获取套餐结构信息
        /// </summary>
        public StoreComboStructResponse GetComboStruct(StoreComboStructRequest request)
        {
            return HttpUtil.PostRequest<StoreComboStructResponse>(request);
        }
    }
}
