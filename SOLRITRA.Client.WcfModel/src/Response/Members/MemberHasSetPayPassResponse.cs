/*
 * Response type that adds no members of its own to BaseResponse.
 */
namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberHasSetPayPassResponse : BaseResponse
    {
    }
}
