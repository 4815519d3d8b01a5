/*
 * Like StoreDinnerRetireResponseDto, it reports an ErrirDetailCode, and it also gives an
 * ErrorPayName for the payment method involved.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreFastRetireResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 出错的明细代码
        /// </summary>
        public string ErrirDetailCode { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string ErrorPayName { get; set; }
    }
}
