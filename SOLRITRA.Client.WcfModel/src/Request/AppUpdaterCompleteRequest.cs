/*
 * Holds the previous version id, the new version id and the store id for the updatercomplete call,
 * whose URL is Session.SaaSApiUrl followed by that path.
 */
using SOLRITRA.Utils;

namespace SOLRITRA.Client.WcfModel.Request
{
    public class AppUpdaterCompleteRequest
    {
        public string PreVersionId { get; set; }

        public string VersionId { get; set; }

        public string StoreId { get; set; }

        public string GetApiName()
        {
            return "/sys.svc/updatercomplete";
        }

        public string GetRequestUrl()
        {
            return Session.SaaSApiUrl + GetApiName();
        }
    }
}
