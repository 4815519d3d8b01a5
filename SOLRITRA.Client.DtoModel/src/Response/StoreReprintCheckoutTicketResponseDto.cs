namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 门店自动打印结账单响应dto
    /// </summary>
    public class StoreReprintCheckoutTicketResponseDto:BaseResponseDto
    {
    }
}
