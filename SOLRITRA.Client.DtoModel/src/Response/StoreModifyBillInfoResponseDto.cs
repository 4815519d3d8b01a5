namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    ///  门店修改账单信息响应dto
    /// </summary>
    public class StoreModifyBillInfoResponseDto:BaseResponseDto
    {
    }
}
