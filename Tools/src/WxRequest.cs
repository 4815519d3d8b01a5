using System.Collections.Generic;

namespace Tools
{
    /// <summary>
    /// 带请求头的HTTP请求
    /// </summary>
    public class WxRequest
    {
        public static string Get(string url, Dictionary<string, string> headers)
        {
            var item = new HttpItem { RequestMethod = RequestMethod.GET, Url = url };
            // A null headers dictionary throws here, so pass an empty one when no headers are
            // needed.
            foreach (var header in headers)
            {
                item.AddHeader(header.Key, header.Value);
            }
            return HttpHelper.Request(item);
        }
    }
}
