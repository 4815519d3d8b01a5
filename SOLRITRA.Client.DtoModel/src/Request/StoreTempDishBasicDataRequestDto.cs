namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店临时点菜基础数据列表请求
    /// </summary>
    public class StoreTempDishBasicDataRequestDto : BaseRequestDto
    {
    }
}
