/*
 * Update-completion reply that adds nothing beyond the BaseResponse status fields.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class AppUpdaterCompleteResponse : BaseResponse
    {
    }
}
