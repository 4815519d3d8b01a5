/*
 * Describes an update-check call that carries app, store and current-version fields. GetRequestUrl
 * builds its address by appending the checkupdater path to Session.SaaSApiUrl.
 */
using SOLRITRA.Utils;
namespace SOLRITRA.Client.WcfModel.Request
{
    public class AppCheckUpdaterRequest
    {
        public string AppId { get; set; }

        public string StoreId { get; set; }

        public string CurrentVersionId { get; set; }

        public string CurrentVersionNo { get; set; }

        public string GetApiName()
        {
            return "/sys.svc/checkupdater";
        }

        public string GetRequestUrl()
        {
            // Session.SaaSApiUrl is read on every call.
            return Session.SaaSApiUrl + GetApiName();
        }
    }
}
