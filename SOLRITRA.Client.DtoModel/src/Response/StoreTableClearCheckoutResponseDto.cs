/*
 * Adds a ResultCode string to the members inherited from BaseResponseDto.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreTableClearCheckoutResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 结账的返回码(银联通使用)
        /// </summary>
        public string ResultCode { get; set; }
    }
}
