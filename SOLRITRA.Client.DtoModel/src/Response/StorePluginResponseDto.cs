namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 门店插件响应dto
    /// </summary>
    public class StorePluginResponseDto:BaseResponseDto
    {

    }
}
