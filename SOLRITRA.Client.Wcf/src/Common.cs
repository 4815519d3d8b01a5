/*
 * Wraps server calls for the server time, user queries and checks, staff checks, staff password
 * changes, update checks and the renewal URL. Unlike the other classes, it builds each HttpItem
 * inline instead of going through HttpUtil. GetDatetime sends a GET with no body. The rest POST
 * the request, serialized as JSON, to request.GetRequestUrl() and turn the response string back
 * into the typed response. No method sets a timeout or catches exceptions, so anything thrown by
 * HttpHelper or the JSON helpers reaches the caller.
 */
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;
using Tools;

namespace SOLRITRA.Client.Wcf
{
    public class Common
    {
        /// <summary>
        /// 获取中心服务器时间
        /// </summary>
        public SysDateTimeResponse GetDatetime()
        {
            // The request object only supplies the URL here; it is never serialized, because this
            // GET carries no body.
            SysDateTimeRequest request = new SysDateTimeRequest();
            HttpItem httpItem = new HttpItem
            {
                RequestMethod = RequestMethod.GET,
                Url = request.GetRequestUrl()
            };
            // HttpHelper.Request returns the body as a string, which is parsed without any status
            // check in this method.
            string result = HttpHelper.Request(httpItem);
            return NewJsonHelper.ToObject<SysDateTimeResponse>(result);
        }

        /// <summary>
        /// 查询激活的登录用户信息（查询结果用于终端配置功能）
        /// </summary>
        /// <param name="request">接口入参</param>
        public StoreQueryUserResponse QueryUser(StoreQueryUserRequest request)
        {
            // Same shape as HttpUtil.PostRequest without a timeout: a POST whose body comes from
            // NewJsonHelper, with content type application/json.
            HttpItem httpItem = new HttpItem
            {
                RequestMethod = RequestMethod.POST,
                Url = request.GetRequestUrl(),
                Content = NewJsonHelper.ToJson(request),
                ContentType = "application/json"
            };
            string result = HttpHelper.Request(httpItem);
            return NewJsonHelper.ToObject<StoreQueryUserResponse>(result);
        }


        /// <summary>
        /// 终端用户校验
        /// </summary>
        public StoreUserValidateResponse UserValidate(StoreUserValidateRequest request)
        {
            HttpItem httpItem = new HttpItem
            {
                RequestMethod = RequestMethod.POST,
                Url = request.GetRequestUrl(),
                Content = NewJsonHelper.ToJson(request),
                ContentType = "application/json"
            };
            string result = HttpHelper.Request(httpItem);
            return NewJsonHelper.ToObject<StoreUserValidateResponse>(result);
        }


        /// <summary>
        /// 员工验证
        /// </summary>
        public StoreStaffValidateResponse StaffValidate(StoreStaffValidateRequest request)
        {
            HttpItem httpItem = new HttpItem
            {
                RequestMethod = RequestMethod.POST,
                Url = request.GetRequestUrl(),
                Content = NewJsonHelper.ToJson(request),
                ContentType = "application/json"
            };
            string result = HttpHelper.Request(httpItem);
            return NewJsonHelper.ToObject<StoreStaffValidateResponse>(result);
        }

        /// <summary>
        /// 员工修改密码-接口
        /// </summary>
        public StoreStaffEditPsdResponse StaffEditPsd(StoreStaffEditPsdRequest request)
        {
            HttpItem httpItem = new HttpItem
            {
                RequestMethod = RequestMethod.POST,
                Url = request.GetRequestUrl(),
                Content = NewJsonHelper.ToJson(request),
                ContentType = "application/json"
            };
            string result = HttpHelper.Request(httpItem);
            return NewJsonHelper.ToObject<StoreStaffEditPsdResponse>(result);
        }

        /// <summary>
        /// 检测更新
        /// </summary>
        public AppCheckUpdaterResponse CheckUpdater(AppCheckUpdaterRequest request)
        {
            // Both the body and the reply go through JsonHelper rather than NewJsonHelper, so the
            // wire format follows JsonHelper's settings. Routing this call through HttpUtil would
            // switch it to NewJsonHelper.
            HttpItem httpItem = new HttpItem
            {
                RequestMethod = RequestMethod.POST,
                Url = request.GetRequestUrl(),
                Content = JsonHelper.ToJson(request),
                ContentType = "application/json"
            };
            string result = HttpHelper.Request(httpItem);
            return JsonHelper.ToObject<AppCheckUpdaterResponse>(result);
        }

        /// <summary>
        /// 更新完成
        /// </summary>
        public AppUpdaterCompleteResponse UpdaterComplete(AppUpdaterCompleteRequest request)
        {
            // Like CheckUpdater, this call uses JsonHelper instead of NewJsonHelper for both
            // serialization and parsing.
            HttpItem httpItem = new HttpItem
            {
                RequestMethod = RequestMethod.POST,
                Url = request.GetRequestUrl(),
                Content = JsonHelper.ToJson(request),
                ContentType = "application/json"
            };
            string result = HttpHelper.Request(httpItem);
            return JsonHelper.ToObject<AppUpdaterCompleteResponse>(result);
        }

        /// <summary>
        /// 云续费
        /// </summary>
        public StoreRenewalFeesUrlResponse RenewalFeesUrl(StoreRenewalFeesUrlRequest request)
        {
            // Returns to NewJsonHelper for both directions, matching the other POST methods in
            // this class.
            HttpItem httpItem = new HttpItem
            {
                RequestMethod = RequestMethod.POST,
                Url = request.GetRequestUrl(),
                Content = NewJsonHelper.ToJson(request),
                ContentType = "application/json"
            };
            string result = HttpHelper.Request(httpItem);
            return NewJsonHelper.ToObject<StoreRenewalFeesUrlResponse>(result);
        }
    }
}
