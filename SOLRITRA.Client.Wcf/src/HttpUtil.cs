/*
 * Central helper that turns a request object into a JSON POST and the reply into a typed result.
 * The domain classes call it so that each endpoint needs only one line. It is internal, so it is
 * visible only inside this assembly.
 */
using SOLRITRA.Client.WcfModel;
using Tools;

namespace SOLRITRA.Client.Wcf
{
    internal class HttpUtil
    {
        /// <summary>
        /// 发送Post请求
        /// </summary>
        public static T PostRequest<T>(BaseRequest request)
        {
            return PostRequest<T>(request, null);
        }

        /// <summary>
        /// 发送Post请求
        /// </summary>
        public static T PostRequest<T>(BaseRequest request, int? timeout)
        {
            var httpItem = new HttpItem
            {
                RequestMethod = RequestMethod.POST,
                Url = request.GetRequestUrl(),
                Content = NewJsonHelper.ToJson(request),
                ContentType = "application/json"
            };
            // Only a non-null timeout overrides HttpItem's own value. The one-argument overload
            // passes null, so it keeps that default.
            if (timeout != null)
            {
                httpItem.Timeout = (int)timeout;
            }
            string result = HttpHelper.Request(httpItem);
            return NewJsonHelper.ToObject<T>(result);
        }
    }
}
