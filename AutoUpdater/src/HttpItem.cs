/*
 * Holds the options for HttpHelper.Request. Each property maps to a setting on the request or on
 * ServicePointManager, and field initializers supply the defaults. The defaults are a
 * 200-connection limit, keep-alive, HTTP/1.1, form-urlencoded content, TLS 1.2, Expect:
 * 100-continue, the certificate callback switched on, an empty body and a 100000 ms timeout.
 * Headers are collected through AddHeader and read back through GetHeader.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace AutoUpdater
{
    /// <summary>
    /// Request uses ToString of a member as the HTTP verb, so each member name must be spelled
    /// exactly as the verb.
    /// </summary>
    public enum RequestMethod
    {
        POST,
        GET,
    }

    public class HttpItem
    {
        private Dictionary<string, string> DicHeaders { get; set; } = new Dictionary<string, string>();

        public string Url { get; set; }

        /// <summary>
        /// When not set, this holds POST, because POST is the enum's first member and so its
        /// default value.
        /// </summary>
        public RequestMethod RequestMethod { get; set; }

        public int DefaultConnectionLimit
        {
            get { return defaultConnectionLimit; }
            set { defaultConnectionLimit = value; }
        }
        private int defaultConnectionLimit = 200;

        public bool KeepAlive
        {
            get { return keepAlive; }
            set { keepAlive = value; }
        }
        private bool keepAlive = true;

        public Version ProtocolVersion
        {
            get { return protocolVersion; }
            set { protocolVersion = value; }
        }
        private Version protocolVersion = HttpVersion.Version11;

        public IWebProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        IWebProxy proxy = null;

        public string UserAgent { get; set; }

        public string Accept { get; set; }

        public string ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }
        private string contentType = "application/x-www-form-urlencoded";

        /// <summary>
        /// Value to assign to ContentType when the body is JSON.
        /// </summary>
        public const string ApplicationJson = "application/json";

        public bool IsCallback
        {
            get { return isCallback; }
            set { isCallback = value; }
        }
        private bool isCallback = true;


        public SecurityProtocolType SecurityProtocol
        {
            get { return securityProtocol; }
            set { securityProtocol = value; }
        }
        private SecurityProtocolType securityProtocol = SecurityProtocolType.Tls12;
        ///用于身份验证的证书的文件路径；私钥必须包含在证书文件中。
        public string CertPath
        {
            get { return certPath; }
            set { certPath = value; }
        }
        private string certPath = string.Empty;
        ///私钥文件访问的密码。
        public string CertPassword
        {
            get { return certPassword; }
            set { certPassword = value; }
        }
        private string certPassword = string.Empty;
        public bool Expect100Continue
        {
            get { return expect100Continue; }
            set { expect100Continue = value; }
        }
        private bool expect100Continue = true;
        public string Content
        {
            get { return content; }
            set { content = value; }
        }
        private string content = "";

        public string Referer
        {
            get { return referer; }
            set { referer = value; }
        }
        private string referer = null;

        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }
        /// <summary>
        /// In milliseconds, as HttpWebRequest.Timeout expects, so 100000 is 100 seconds.
        /// </summary>
        private int timeout = 100000;

        /// <summary>
        /// Returns this so calls can be chained. Adding a key that is already present throws
        /// ArgumentException from Dictionary.Add.
        /// </summary>
        public HttpItem AddHeader(string key, string value)
        {
            DicHeaders.Add(key, value);

            return this;
        }

        /// <summary>
        /// Returns null when no header was added. Otherwise it returns the live dictionary, so
        /// changes made by the caller change this item.
        /// </summary>
        public Dictionary<string, string> GetHeader()
        {
            if (DicHeaders.Count == 0)
            {
                return null;
            }
            return DicHeaders;
        }
    }
}
