/*
 * Response for a completed application update, with only the base result fields.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class AppUpdaterCompleteResponseDto:BaseResponseDto
    {
    }
}
