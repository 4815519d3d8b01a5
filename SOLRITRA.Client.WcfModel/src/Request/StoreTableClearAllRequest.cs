/*
 * Sends only a staff code, and no table, to the path that clears all tables.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreTableClearAllRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        public override string GetApiName()
        {
            return "/store/table.svc/tableclearall";
        }
    }
}
