namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店桌台分区分类列表请求
    /// </summary>
    public class StoreHouseKindsRequestDto: BaseRequestDto
    {
    }
}
