/*
 * Common fields sent with client requests: the store identifier and access token.
 */
namespace SOLRITRA.Client.DtoModel
{
    public class BaseRequestDto
    {
        public string StoreId { get; set; }
        public string Token { get; set; }
    }
}
