/*
 * Asks the server to reprint a checkout ticket, to run the print plugin, and to print a business
 * summary. Each is a JSON POST through HttpUtil with the default timeout, and its reply is parsed
 * into the matching response type.
 */
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;

namespace SOLRITRA.Client.Wcf
{
    public class Printing
    {
        /// <summary>
        /// 重印帐单
        /// </summary>
        public StoreReprintCheckoutTicketResponse ReprintCheckoutTicket(StoreReprintCheckoutTicketRequest request)
        {
            return HttpUtil.PostRequest<StoreReprintCheckoutTicketResponse>(request);
        }

        /// <summary>
        /// 打印插件处理,获取左起的金额是数字，元，单位进行格式化的字符串
        /// </summary>
        public StorePluginResponse Plugin(StorePluginRequest request)
        {
            // The plugin's result comes back inside StorePluginResponse; nothing is formatted
            // locally.
            return HttpUtil.PostRequest<StorePluginResponse>(request);
        }

        /// <summary>
        /// 打印小票明细
        /// </summary>
        public StorePrintBusinessSummaryResponse PrintBusinessSummary(StorePrintBusinessSummaryRequest request)
        {
            return HttpUtil.PostRequest<StorePrintBusinessSummaryResponse>(request);
        }
    }
}
