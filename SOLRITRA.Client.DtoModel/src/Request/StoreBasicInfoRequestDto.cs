namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 获取门店基础信息请求
    /// </summary>
    public class StoreBasicInfoRequestDto : BaseRequestDto
    {
    }
}
