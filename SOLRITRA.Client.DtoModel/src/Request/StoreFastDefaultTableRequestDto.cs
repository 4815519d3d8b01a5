namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店快餐默认桌台请求
    /// </summary>
    public class StoreFastDefaultTableRequestDto : BaseRequestDto
    {
    }
}
