namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店口味列表请求
    /// </summary>
    public class StoreTasteListRequestDto : BaseRequestDto
    {
    }
}
