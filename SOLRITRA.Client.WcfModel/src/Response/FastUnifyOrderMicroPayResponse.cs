/*
 * Micro-pay reply carrying only the BaseResponse status, code and message.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class FastUnifyOrderMicroPayResponse : BaseResponse
    {
    }
}
