namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 门店打印营业汇总响应dto
    /// </summary>
    public class StorePrintBusinessSummaryResponseDto:BaseResponseDto
    {
    }
}
