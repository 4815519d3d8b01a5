/*
 * Forwards printing requests to the Printing WCF proxy: reprinting a checkout ticket, starting the
 * POS plugin, and printing the business summary. Each method converts the request with MapTo,
 * calls the proxy method of the same name, and converts the reply back with MapTo. No extra
 * mapping rules are involved, and the only shared state is the proxy field.
 */
using AutoMapper;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Wcf;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.Service
{
    public class PrintingService
    {
        /// <summary>
        /// A single proxy instance is shared by all three methods.
        /// </summary>
        Printing api = new Printing();

        /// <summary>
        /// 重打结账单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StoreReprintCheckoutTicketResponseDto ReprintCheckoutTicket(StoreReprintCheckoutTicketRequestDto request)
        {
            var resp = api.ReprintCheckoutTicket(request.MapTo<WcfModel.Request.StoreReprintCheckoutTicketRequest>());
            return resp.MapTo<StoreReprintCheckoutTicketResponseDto>();
        }

        /// <summary>
        /// 启动pos常驻程序
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StorePluginResponseDto Plugin(StorePluginRequestDto request)
        {
            // The request is only converted and passed on; nothing on this side starts any
            // process.
            var resp = api.Plugin(request.MapTo<WcfModel.Request.StorePluginRequest>());
            return resp.MapTo<StorePluginResponseDto>();
        }

        /// <summary>
        /// 打印日结小票
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public StorePrintBusinessSummaryResponseDto PrintBusinessSummary(StorePrintBusinessSummaryRequestDto request)
        {
            // The reply is returned as converted, and its status is left for the caller to check.
            var resp = api.PrintBusinessSummary(request.MapTo<WcfModel.Request.StorePrintBusinessSummaryRequest>());
            return resp.MapTo<StorePrintBusinessSummaryResponseDto>();
        }
    }
}
