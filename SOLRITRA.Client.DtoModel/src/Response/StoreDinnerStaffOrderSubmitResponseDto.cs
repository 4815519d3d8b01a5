namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 餐饮员工点餐返回值
    /// </summary>
    public class StoreDinnerStaffOrderSubmitResponseDto : BaseResponseDto
    {
    }
}
