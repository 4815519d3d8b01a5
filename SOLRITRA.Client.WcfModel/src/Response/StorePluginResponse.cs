/*
 * Declares no members; results come only through what BaseResponse holds.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Client.WcfModel.Response.Model;
    using SOLRITRA.Utils;
    using SOLRITRA.Utils.Enums;

    public class StorePluginResponse : BaseResponse
    {
    }
}
