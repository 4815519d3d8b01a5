using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Text;
using System.Web;

namespace Tools
{
    public class HttpHelper
    {
        /// <summary>
        /// Sends one request described by item and returns the whole response body as text. The
        /// ServicePointManager settings below apply to the whole process, not just this request, so
        /// they affect every later request too.
        /// </summary>
        public static string Request(HttpItem item)
        {
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            Stream stream = null;
            StreamReader streamReader = null;
            try
            {
                // 设置最大连接数
                ServicePointManager.DefaultConnectionLimit = item.DefaultConnectionLimit;
                // 是否执行回调
                if (item.IsCallback)
                {
                    // 设置手动回调
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(RemoteCertificateValidate);
                }
                // 当发送带有“Expect：100-continue”头的HTTP请求后，如果返回100之外的状态码，Expect100Continue属性设置为false，请求方法（POST 或者 PUT）继续处理，不会终止。
                // 当发送带有“Expect：100-continue”头的HTTP请求后，如果返回状态码100且超时时间已经过去，Expect100Continue属性设置为 true，请求方法（POST 或者 PUT）继续处理，不会终止。
                // 当发送带有“Expect：100-continue”头的HTTP请求后，如果服务器不理睬这个头，那么默认行为不能正确可用。如果超时时间没过去，请求方法（POST 或者 PUT）继续等io，超时时间已经过去后，请求（POST 或者 PUT）方法终止。
                // 当 Expect100Continue属性设置为false，请求方法（POST 或者 PUT）会立即发送修改数据，不会等待服务器返回。
                // 当 Expect100Continue属性设置为true，使用100个连续的请求头发送一个HTTP请求。
                ServicePointManager.Expect100Continue = item.Expect100Continue;
                // 加密协议
                ServicePointManager.SecurityProtocol = item.SecurityProtocol;
                // WebRequest.Create picks the request type from the URL scheme. The as-cast gives
                // null for a non-HTTP URL, and the next line would then throw.
                httpWebRequest = WebRequest.Create(item.Url) as HttpWebRequest;
                // 是否应与 Internet 资源建立持久连接。
                httpWebRequest.KeepAlive = item.KeepAlive;
                // Http协议版本
                httpWebRequest.ProtocolVersion = item.ProtocolVersion;
                // 读取或设置发送请求所使用的代理
                httpWebRequest.Proxy = item.Proxy;
                // 请求的User-agent标头值 (用户浏览器信息)
                httpWebRequest.UserAgent = item.UserAgent;
                // 用于请求的内容类型 （资源类型）
                httpWebRequest.Accept = item.Accept;
                // 请求的Content-type标头值
                httpWebRequest.ContentType = item.ContentType;
                // 请求方法GET或者POST(Get/Post)
                httpWebRequest.Method = item.RequestMethod.ToString();
                // 获取或设置请求的超时值（毫秒）
                httpWebRequest.Timeout = item.Timeout;
                #region Header
                // The Referer is only set when one is given, so an empty value sends no Referer
                // header.
                if (!string.IsNullOrEmpty(item.Referer))
                {
                    httpWebRequest.Referer = item.Referer;
                }
                Dictionary<string, string> header = item.GetHeader();
                if (header != null)
                {
                    foreach (var name in header.Keys)
                    {
                        // Headers.Add throws for headers that HttpWebRequest sets through its own
                        // properties, such as User-Agent, Accept or Content-Type. Those must come
                        // through item's own fields instead.
                        httpWebRequest.Headers.Add(name, header[name]);
                    }
                }
                #endregion
                // 获取或设置与请求关联的证书集合。
                if (!String.IsNullOrEmpty(item.CertPath) && !String.IsNullOrEmpty(item.CertPassword))
                {
                    // The certificate file is read again on every call. It is attached only when
                    // both a path and a password are given.
                    X509Certificate2 cer = new X509Certificate2(item.CertPath, item.CertPassword);
                    httpWebRequest.ClientCertificates.Add(cer);
                }
                // 如果请求方式为POST
                if (item.RequestMethod == RequestMethod.POST)
                {
                    if (!string.IsNullOrEmpty(item.Content))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(item.Content);
                        // The request stream must be opened after all headers and properties are
                        // set, because they can no longer change once the body starts.
                        stream = httpWebRequest.GetRequestStream();
                        stream.Write(bytes, 0, bytes.Length);
                        stream.Flush();
                    }
                    else
                    {
                        // An empty POST still sends Content-Length: 0, so the server does not wait
                        // for a body.
                        httpWebRequest.ContentLength = 0;
                    }
                }
                // 从 Internet 资源返回数据。
                httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                // 返回前台数据（读取流）
                streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
                // The body is always decoded as UTF-8, whatever charset the response declares.
                return streamReader.ReadToEnd();
            }
            catch (HttpException)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // This runs on both a normal return and an exception, after ReadToEnd has already
                // copied the body into the string.
                Dispose(httpWebRequest, httpWebResponse, stream, streamReader);
            }
        }

        /// <summary>
        /// Url解码
        /// </summary>
        /// <param name="str">编码字符串</param>
        /// <returns>解码后字符串</returns>
        public static string UrlDecode(string str)
        {
            return HttpUtility.UrlDecode(str);
        }

        /// <summary>
        /// Url编码
        /// </summary>
        /// <param name="str">字符</param>
        /// <returns>编码后字符</returns>
        public static string UrlEncode(string str)
        {
            return HttpUtility.UrlEncode(str);
        }

        /// <summary>
        /// 文件不存在则进行下载，默认不进行覆盖
        /// </summary>
        /// <param name="url">资源地址</param>
        /// <param name="saveCatalog">保存目录</param>
        /// <param name="fileName">保存文件名</param>
        /// <param name="isRenewDown">默认不进行覆盖，true进行覆盖下载</param>
        public static void DownloadFile(string url,string saveCatalog,string fileName, bool isRenewDown = false)
        {
            if (!Directory.Exists(saveCatalog))
            {
                Directory.CreateDirectory(saveCatalog);
            }
            // The path is joined with "/". For example, "C:\data" and "a.txt" give
            // "C:\data/a.txt".
            var saveFile = saveCatalog + "/" + fileName;
            // An existing file is skipped unless isRenewDown is true.
            if (!File.Exists(saveFile) || isRenewDown)
            {
                var webClient = new WebClient();
                webClient.DownloadFile(url, saveFile);
                webClient.Dispose();
            }
        }

        /// <summary>
        /// 释放对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <param name="stream"></param>
        /// <param name="reader"></param>
        private static void Dispose(HttpWebRequest request, HttpWebResponse response, Stream stream, StreamReader reader)
        {
            // Closes the request body stream first, then aborts the request, then releases the
            // response and its reader. Each step is skipped when that object is null.
            if (stream != null)
            {
                stream.Close();
                stream.Dispose();
            }
            if (request != null)
            {
                request.Abort();
                request = null;
            }
            if (response != null)
            {
                response.Close();
                response = null;
            }
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
            }
        }

        /// <summary>
        /// 远程证书验证回调
        /// </summary>
        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            // 仅接受验证通过的证书
            return error == SslPolicyErrors.None;
        }
    }
}
