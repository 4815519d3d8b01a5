namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店折扣列表请求
    /// </summary>
    public class StoreDiscountListRequestDto : BaseRequestDto
    {
    }
}
