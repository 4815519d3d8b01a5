using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    /// <summary>
    /// 会员扣款
    /// </summary>
    public class MemberCutPaymentResponse : BaseResponse
    {
       
    }
}
