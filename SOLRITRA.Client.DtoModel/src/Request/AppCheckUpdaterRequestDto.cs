/*
 * Holds four string identifiers: the app, the store, and the current version's id and number.
 */
namespace SOLRITRA.Client.DtoModel.Request
{
    public class AppCheckUpdaterRequestDto
    {
        public string AppId { get; set; }
        public string StoreId { get; set; }
        public string CurrentVersionId { get; set; }
        public string CurrentVersionNo { get; set; }
    }
}
