/*
 * Wraps the sell-out operations of the SellOut WCF proxy: querying a table's sell-out state,
 * setting and clearing sell-out, editing items, and cancelling an entry. Every method converts the
 * request DTO with MapTo, calls the proxy method of the same name, and converts the reply with
 * MapTo. No custom mapping rules are used. The methods share only the proxy field, and none of
 * them requires another to be called first.
 */
using AutoMapper;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Wcf;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.Service
{
    public class SellOutService
    {
        /// <summary>
        /// Created with the service and reused for every sell-out call on the same instance.
        /// </summary>
        SellOut api = new SellOut();

        /// <summary>
        /// 获取某个餐桌的沽清信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreSellOutTableResponseDto SellOutTable(StoreSellOutTableRequestDto request)
        {
            // The query is scoped by what the request carries; nothing is filtered here.
            var resp = api.SellOutTable(request.MapTo<WcfModel.Request.StoreSellOutTableRequest>());
            return resp.MapTo<StoreSellOutTableResponseDto>();
        }

        /// <summary>
        /// 撤销菜品沽单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreSellOutCancelResponseDto SellOutCancel(StoreSellOutCancelRequestDto request)
        {
            // The cancellation is passed through unchanged, and the reply's status is left to the
            // caller.
            var resp = api.SellOutCancel(request.MapTo<WcfModel.Request.StoreSellOutCancelRequest>());
            return resp.MapTo<StoreSellOutCancelResponseDto>();
        }

        /// <summary>
        /// 编辑沽清菜品信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreSellOutUpdateResponseDto SellOutUpdate(StoreSellOutUpdateRequestDto request)
        {
            // Edited values go to the proxy exactly as converted, with no checks on this side.
            var resp = api.SellOutUpdate(request.MapTo<WcfModel.Request.StoreSellOutUpdateRequest>());
            return resp.MapTo<StoreSellOutUpdateResponseDto>();
        }

        /// <summary>
        /// 设置沽清
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreSellOutSettingResponseDto SellOutSetting(StoreSellOutSettingRequestDto request)
        {
            // Setting and clearing sell-out are separate remote operations, and this class does
            // not track which items are set.
            var resp = api.SellOutSetting(request.MapTo<WcfModel.Request.StoreSellOutSettingRequest>());
            return resp.MapTo<StoreSellOutSettingResponseDto>();
        }

        /// <summary>
        /// 解除沽清
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreSellOutUnSettingResponseDto SellOutUnSetting(StoreSellOutUnSettingRequestDto request)
        {
            var resp = api.SellOutUnSetting(request.MapTo<WcfModel.Request.StoreSellOutUnSettingRequest>());
            return resp.MapTo<StoreSellOutUnSettingResponseDto>();
        }
    }
}
