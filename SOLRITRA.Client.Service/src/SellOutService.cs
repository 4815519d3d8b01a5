using AutoMapper;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Wcf;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.Service
{
    /// <summary>
    /// Client for the remote sold-out service; every method is a straight map, call and map back.
    /// </summary>
    public class SellOutService
    {
        SellOut api = new SellOut();

        /// <summary>
        /// 获取某个餐桌的沽清信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreSellOutTableResponseDto SellOutTable(StoreSellOutTableRequestDto request)
        {
            var resp = api.SellOutTable(request.MapTo<WcfModel.Request.StoreSellOutTableRequest>());
            var resp2 = resp.MapTo<StoreSellOutTableResponseDto>();
            return resp2;
        }

        /// <summary>
        /// 撤销菜品沽单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreSellOutCancelResponseDto SellOutCancel(StoreSellOutCancelRequestDto request)
        {
            var resp = api.SellOutCancel(request.MapTo<WcfModel.Request.StoreSellOutCancelRequest>());
            var resp2 = resp.MapTo<StoreSellOutCancelResponseDto>();
            return resp2;
        }

        /// <summary>
        /// 编辑沽清菜品信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreSellOutUpdateResponseDto SellOutUpdate(StoreSellOutUpdateRequestDto request)
        {
            var resp = api.SellOutUpdate(request.MapTo<WcfModel.Request.StoreSellOutUpdateRequest>());
            var resp2 = resp.MapTo<StoreSellOutUpdateResponseDto>();
            return resp2;
        }

        /// <summary>
        /// 设置沽清
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreSellOutSettingResponseDto SellOutSetting(StoreSellOutSettingRequestDto request)
        {
            var resp = api.SellOutSetting(request.MapTo<WcfModel.Request.StoreSellOutSettingRequest>());
            var resp2 = resp.MapTo<StoreSellOutSettingResponseDto>();
            return resp2;
        }

        /// <summary>
        /// 解除沽清
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreSellOutUnSettingResponseDto SellOutUnSetting(StoreSellOutUnSettingRequestDto request)
        {
            var resp = api.SellOutUnSetting(request.MapTo<WcfModel.Request.StoreSellOutUnSettingRequest>());
            var resp2 = resp.MapTo<StoreSellOutUnSettingResponseDto>();
            return resp2;
        }
    }
}
