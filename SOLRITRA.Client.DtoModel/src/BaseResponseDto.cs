/*
 * Common result fields returned in every response: a success flag, a code and a message.
 */
namespace SOLRITRA.Client.DtoModel
{
    public class BaseResponseDto
    {
        public bool Status { get; set; }
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
