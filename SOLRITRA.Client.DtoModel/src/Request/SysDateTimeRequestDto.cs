namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 获取服务器时间请求
    /// </summary>
    public class SysDateTimeRequestDto
    {

    }
}
