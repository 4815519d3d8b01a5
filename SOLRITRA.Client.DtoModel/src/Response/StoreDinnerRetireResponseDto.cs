namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 餐饮退账的返回值
    /// </summary>
    public class StoreDinnerRetireResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 出错的明细代码
        /// </summary>
        public string ErrirDetailCode { get; set; }
    }
}
