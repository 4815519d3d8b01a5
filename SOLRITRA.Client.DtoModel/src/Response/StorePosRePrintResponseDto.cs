namespace SOLRITRA.Client.DtoModel.Response
{
   /// <summary>
   /// Reply to a reprint request.
   /// </summary>
   public class StorePosRePrintResponseDto:BaseResponseDto
    {
    }
}
