using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    /// <summary>
    /// 删除会员响应
    /// </summary>
    public class DelMemberResponse : BaseResponse
    {
       
    }
}
