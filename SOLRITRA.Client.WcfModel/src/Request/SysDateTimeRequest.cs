/*
 * Has no fields and only builds a URL for the system time service from Session.SaaSApiUrl plus a
 * fixed path, with no separator added.
 */
using SOLRITRA.Utils;

namespace SOLRITRA.Client.WcfModel.Request
{
    public class SysDateTimeRequest
    {
        public string GetApiName()
        {
            return "/sys.svc/getdatetime";
        }

        public string GetRequestUrl()
        {
            return Session.SaaSApiUrl + GetApiName();
        }
    }
}
