using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    /// <summary>
    /// 结账验证会员密码
    /// </summary>
    public class MemberCheckPayPasswordResponse : BaseResponse
    {
        
    }
}
