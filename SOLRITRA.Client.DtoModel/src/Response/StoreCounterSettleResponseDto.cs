namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 柜台点餐餐结保存的返回值
    /// </summary>
    public class StoreCounterSettleResponseDto:BaseResponseDto
    {
    }
}
