/*
 * Response type declaring nothing of its own; it relies entirely on BaseResponse.
 */
namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberRechargeResultResponse : BaseResponse
    {
    }
}
