/*
 * Adds no members, so only what BaseResponse declares is read.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;

    public class StoreSellOutCancelResponse : BaseResponse
    {
    }
}
