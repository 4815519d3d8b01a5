namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 餐饮换台的返回值
    /// </summary>
    public class StoreDinnerChangeNumberResponseDto: BaseResponseDto
    {

    }
}
