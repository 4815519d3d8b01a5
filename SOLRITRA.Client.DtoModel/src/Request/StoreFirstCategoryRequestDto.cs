namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店菜品大类分类列表请求
    /// </summary>
    public class StoreFirstCategoryRequestDto : BaseRequestDto
    {
    }
}
