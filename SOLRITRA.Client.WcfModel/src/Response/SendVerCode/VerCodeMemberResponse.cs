/*
 * Adds no members, so only what BaseResponse declares is read.
 */
namespace SOLRITRA.Client.WcfModel.Response.SendVerCode
{
    using Newtonsoft.Json;

    public class VerCodeMemberResponse : BaseResponse
    {
    }
}
