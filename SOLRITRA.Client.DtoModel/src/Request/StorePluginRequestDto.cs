namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店启用插件请求
    /// </summary>
    public class StorePluginRequestDto:BaseRequestDto
    {
    }
}
