/*
 * Adds two plain strings, UnifyOrderId and AuthCode, to the fields inherited from BaseRequestDto.
 */
namespace SOLRITRA.Client.DtoModel.Request
{
    public class FastUnifyOrderMicroPayRequestDto : BaseRequestDto
    {
        public string UnifyOrderId
        {
            get;
            set;
        }

        public string AuthCode
        {
            get;
            set;
        }
    }
}
