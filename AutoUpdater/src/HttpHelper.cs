/*
 * Provides synchronous HTTP helpers built on HttpWebRequest and WebClient. Request copies an
 * HttpItem's settings onto process-wide ServicePointManager values and onto a new request, and
 * writes a UTF-8 body for POST. It returns the whole response decoded as UTF-8. Errors propagate
 * to the caller, while the finally block releases whatever request, response and streams exist.
 * DownloadFile saves a URL into a folder, creating the folder first, and skips a file that already
 * exists unless a re-download is requested.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Net.Security;
using System.Web.UI;

namespace AutoUpdater
{
    [Serializable]
    public class HttpException : Exception
    {
        public HttpException(string msg) : base(msg) { }
    }

    public class HttpHelper
    {
        public static string Request(HttpItem item)
        {
            // request
            HttpWebRequest request = null;
            // response
            HttpWebResponse response = null;
            // content
            Stream stream = null;
            StreamReader reader = null;
            try
            {
                // ServicePointManager properties are static, so these values apply to every later
                // request in the process, not just this one.
                ServicePointManager.DefaultConnectionLimit = item.DefaultConnectionLimit;
                if (item.IsCallback)
                {
                    // The callback is assigned to a static property and stays installed after
                    // Request returns.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(RemoteCertificateValidate);
                }

                ServicePointManager.Expect100Continue = item.Expect100Continue;
                ServicePointManager.SecurityProtocol = item.SecurityProtocol;
                // request
                request = WebRequest.Create(item.Url) as HttpWebRequest;
                request.KeepAlive = item.KeepAlive;
                request.ProtocolVersion = item.ProtocolVersion;
                request.Proxy = item.Proxy;
                request.UserAgent = item.UserAgent;
                request.Accept = item.Accept;
                request.ContentType = item.ContentType;
                request.Method = item.RequestMethod.ToString();
                request.Timeout = item.Timeout;

                if (!string.IsNullOrEmpty(item.Referer))
                {
                    request.Referer = item.Referer;
                }

                // GetHeader returns null, not an empty dictionary, when no header was added; hence
                // the null check.
                Dictionary<string, string> dicHeader = item.GetHeader();
                if (dicHeader != null)
                {
                    foreach (string key in dicHeader.Keys)
                    {
                        request.Headers.Add(key, dicHeader[key]);
                    }
                }

                // A client certificate is attached only when both the path and the password are
                // non-empty.
                if (!string.IsNullOrEmpty(item.CertPath) && !string.IsNullOrEmpty(item.CertPassword))
                {
                    //证书路径|密码
                    X509Certificate2 cer = new X509Certificate2(item.CertPath, item.CertPassword);
                    request.ClientCertificates.Add(cer);
                }

                //Post请求
                if (item.RequestMethod == RequestMethod.POST)
                {
                    // A null or empty body sends the POST with an explicit zero Content-Length
                    // instead of opening the request stream.
                    if (!string.IsNullOrEmpty(item.Content))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(item.Content);
                        stream = request.GetRequestStream();
                        stream.Write(data, 0, data.Length);
                        stream.Flush();
                    }
                    else
                    {
                        request.ContentLength = 0;
                    }
                }

                // For a 4xx or 5xx status, GetResponse throws WebException, so only success
                // responses reach the reader.
                response = request.GetResponse() as HttpWebResponse;
                reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                return reader.ReadToEnd();
            }
            catch (HttpException)
            {
                // Both catch blocks rethrow unchanged, so every failure reaches the caller after
                // the finally block has run the cleanup.
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Dispose(request, response, stream, reader);
            }
        }

        /// <summary>
        /// Saves url to saveCatalog/fileName. With isRenewDown false, an existing file is left
        /// alone. With true, the non-short-circuit | still downloads and overwrites it.
        /// WebClient.DownloadFile blocks until the transfer ends and throws WebException on
        /// failure.
        /// </summary>
        public static void DownloadFile(string url, string saveCatalog, string fileName, bool isRenewDown=false) {
            if (!System.IO.Directory.Exists(saveCatalog)) {
                System.IO.Directory.CreateDirectory(saveCatalog);
            }
            string savefileName = saveCatalog + "/" + fileName;
            if (!System.IO.File.Exists(savefileName) | isRenewDown)
            {
                WebClient client = new WebClient();
                client.DownloadFile(url, savefileName);
                client.Dispose();
            }
        }

        /// <summary>
        /// Releases what Request managed to create. Each argument may be null, depending on where
        /// Request failed. Assigning null to a parameter only clears this method's local copy.
        /// </summary>
        private static void Dispose(HttpWebRequest request, HttpWebResponse response, Stream stream, StreamReader reader)
        {
            if (stream != null)
            {
                stream.Close();
                // 释放 TCP 连接
                stream.Dispose();
            }

            if (request != null)
            {
                // 断开连接
                request.Abort();
                // 释放 TCP 连接
                request = null;
            }

            if (response != null)
            {
                // 关闭
                response.Close();
                // 释放 TCP 连接
                response = null;
            }

            if (reader != null)
            {
                reader.Close();

                reader.Dispose();
            }
        }


        /// <summary>
        /// 远程证书验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cert"></param>
        /// <param name="chain"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            // Accepts the server certificate only when standard validation reported no error,
            // which gives the same outcome as installing no callback.
            return error == SslPolicyErrors.None;
        }
    }
}
