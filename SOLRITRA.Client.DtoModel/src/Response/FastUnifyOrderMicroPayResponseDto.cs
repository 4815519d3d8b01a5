/*
 * Response for a quick unified micro-pay order, with only the base result fields.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class FastUnifyOrderMicroPayResponseDto : BaseResponseDto
    {
    }
}
