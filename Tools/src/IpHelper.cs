/*
 * Looks up IPv4 addresses and geographic details for IP addresses. Ipv4Address resolves the
 * requesting client's address from the current HTTP request through DNS. IpDetail and IPQuery send
 * an address to web lookup services and map the JSON replies into a dictionary or an IpInfo.
 * JoinIPInfo turns an IpInfo into one display string. Lookup failures don't reach callers:
 * IpDetail falls back to empty values, while IPQuery tries a second service and returns null if
 * that also fails.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;

namespace Tools
{
    /// <summary>
    /// IP地址类
    /// </summary>
    public static class IpHelper
    {
        /// <summary>
        /// 获取本机ipv4地址
        /// </summary>
        /// <returns></returns>
        public static string Ipv4Address()
        {
            // Uses the forwarded-for value when the request has a Via header, and the socket's
            // remote address otherwise. The delegate is invoked again for the second lookup below,
            // so it reads the request each time.
            Func<string> dnsName = () =>
            {
                if (HttpContext.Current.Request.ServerVariables["HTTP_VIA"] != null)
                {
                    return HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"]; //通过代理获取
                }

                return HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];//通过附加头文件光如前面获取
            };

            string result = string.Empty;
            foreach (var ipaddress in Dns.GetHostAddresses(dnsName()).Where(ip => ip.AddressFamily.ToString() == "InterNetwork"))
            {
                result = ipaddress.ToString();
                break;
            }

            if (result != string.Empty)
            {
                return result;

            }

            // Reached only when the first pass found no IPv4 entry, for example for an IPv6 client
            // address. GetHostEntry resolves the same string to a host entry whose list may hold
            // IPv4 addresses; if it holds none, the empty string is returned.
            IPHostEntry hostInfo = Dns.GetHostEntry(dnsName());
            foreach (var ipaddress in hostInfo.AddressList.Where(ip => ip.AddressFamily.ToString() == "InterNetwork"))
            {
                result = ipaddress.ToString();
                break;
            }

            return result;



        }

        /// <summary>
        /// 获取IP详细信息
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static Dictionary<string, string> IpDetail(string ip)
        {
            var apikey = "YOUR_BAIDU_APIKEY";
            var url = "http://apis.baidu.com/apistore/iplookupservice/iplookup?ip=" + ip;
            string jsonStr = string.Empty;
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                // The IP travels as a query value, and the key is handed to WxRequest.Get in a
                // dictionary under the name apikey.
                jsonStr = WxRequest.Get(url, new Dictionary<string, string>() { { "apikey", apikey } });

                var resultMsg = JsonHelper.ToObject<ResultMsg>(jsonStr);
                // Success needs a zero error number and the message "success" in any letter case.
                // Anything else, including a null errMsg, ends in the catch below.
                if (resultMsg.errNum == 0 && resultMsg.errMsg.ToLower() == "success")
                {
                    result.Add("country", resultMsg.retData.country);
                    result.Add("province", resultMsg.retData.province);
                    result.Add("city", resultMsg.retData.city);
                    result.Add("district", resultMsg.retData.district);
                    result.Add("carrier", resultMsg.retData.carrier);
                    return result;
                }
                else
                {
                    throw new Exception("获取IP地址异常:errnum=" + resultMsg.errNum + ",errmsg=" + resultMsg.errMsg);
                }


            }
            catch (Exception ex)
            {
                // Any failure in the request, the parsing or the status check yields the same five
                // keys with empty strings. Callers can therefore index these keys without checking
                // whether they exist.
                result.Add("country", "");
                result.Add("province", "");
                result.Add("city", "");
                result.Add("district", "");
                result.Add("carrier", "");
                return result;
            }
        }

        /// <summary>
        /// 查询IP地址信息，数据来自淘宝：http://ip.taobao.com/instructions.php
        /// 如果查询失败还会访问新浪的接口
        /// </summary>
        /// <param name="ip">IP地址，为空查询本机IP</param>
        /// <returns></returns>
        public static IpInfo IPQuery(string ip)
        {
            string url = "http://ip.taobao.com/service/getIpInfo.php?ip=" + ip;
            string result = "";
            try
            {
                // The first service wraps its answer in a code and a nested data object. Data is
                // typed as object, so Newtonsoft.Json keeps it as a JSON token, and its ToString
                // text is parsed again into IpInfo at the return below.
                result = HttpHelper.Request(new HttpItem { RequestMethod = RequestMethod.GET, Url = url });
                IPQueryResult ipResult = NewJsonHelper.ToObject<IPQueryResult>(result);
                // A nonzero code, or missing or empty data, becomes an exception so that it takes
                // the same fallback path as a network or parse error.
                if (ipResult.Code != 0 || ipResult.Data == null || ipResult.Data.ToString() == "")
                {
                    throw new Exception("查询IP信息出错，请求URL：" + url + "，响应数据：" + result ?? "");
                }
                return NewJsonHelper.ToObject<IpInfo>(ipResult.Data.ToString());
            }
            catch (Exception ex)
            {
                //尝试新浪的接口，主要是本地的IP地址在淘宝接口里面查不到
                url = "http://int.dpool.sina.com.cn/iplookup/iplookup.php?format=json&ip=" + ip;
                // The fallback reply is read as a flat string dictionary. A missing key such as
                // isp throws KeyNotFoundException, which the inner catch turns into a null result.
                try
                {
                    result = HttpHelper.Request(new HttpItem { RequestMethod = RequestMethod.GET, Url = url });
                    Dictionary<string, string> ipResult = JsonHelper.ToObject<Dictionary<string, string>>(result);
                    IpInfo info = null;
                    // A ret of "1" marks success. Province maps to Region, and district is
                    // appended to city with a space only when present: city "A" with district "B"
                    // gives "A B", and with an empty district just "A". The ID fields stay null on
                    // this path, so JoinIPInfo's local check never matches these results.
                    if (ipResult["ret"] == "1")
                    {
                        info = new IpInfo
                        {
                            Country = ipResult["country"],
                            Region = ipResult["province"],
                            City = ipResult["city"] + (string.IsNullOrEmpty(ipResult["district"]) ? "" : " ") + ipResult["district"],
                            IP = ip,
                            ISP = ipResult["isp"]
                        };
                    }
                    else
                    {
                        LogHelper.Error("新浪接口获取IP地区信息失败" + result);
                    }
                    // Null here means the fallback service answered without success; the response
                    // text has already been logged.
                    return info;
                }
                catch (Exception ex1)
                {
                    LogHelper.Error("查询IP地址异常", ex1);
                }
                return null;
            }
        }
    }
    /// <summary>
    /// Outer wrapper of the first service's reply. Data stays untyped so that its nested object can
    /// be re-read as IpInfo.
    /// </summary>
    class IPQueryResult
    {
        /// <summary>
        /// 状态码
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        [JsonProperty("data")]
        public object Data { get; set; }
    }
    /// <summary>
    /// IP信息
    /// </summary>
    public class IpInfo
    {
        /// <summary>
        /// IP地址
        /// </summary>
        [JsonProperty("ip")]
        public string IP { get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        [JsonProperty("country")]
        public string Country { get; set; }

        /// <summary>
        /// 国家ID
        /// </summary>
        [JsonProperty("country_id")]
        public string CountryId { get; set; }

        /// <summary>
        /// 地区（忽略本地运营商如籍贯架设数据中心，被授权控制高于省级行政区的地理区域）
        /// </summary>
        [JsonProperty("area")]
        public string Area { get; set; }

        /// <summary>
        /// 地区ID
        /// </summary>
        [JsonProperty("area_id")]
        public string AreaId { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        [JsonProperty("region")]
        public string Region { get; set; }

        /// <summary>
        /// 省份ID
        /// </summary>
        [JsonProperty("region_id")]
        public string RegionId { get; set; }

        /// <summary>
        /// 市(包括区、县、市、自治州等)
        /// </summary>
        [JsonProperty("city")]
        public string City { get; set; }

        /// <summary>
        /// 市ID
        /// </summary>
        [JsonProperty("city_id")]
        public string CityId { get; set; }

        /// <summary>
        /// 运营商
        /// </summary>
        [JsonProperty("isp")]
        public string ISP { get; set; }

        /// <summary>
        /// 运营商ID
        /// </summary>
        [JsonProperty("isp_id")]
        public string ISPId { get; set; }

        /// <summary>
        /// 拼接IP信息
        /// </summary>
        /// <returns></returns>
        public string JoinIPInfo()
        {
            string result = "";
            // Any ID equal to "local", ignoring case, short-circuits to the fixed internal-network
            // label. The null-conditional calls make unset IDs fail the comparison instead of
            // throwing.
            if (CountryId?.ToLower() == "local" || AreaId?.ToLower() == "local" || RegionId?.ToLower() == "local" || CityId?.ToLower() == "local" || ISPId?.ToLower() == "local")
            {
                return "内网IP";
            }
            // Country and Region are joined with no separator, while City and ISP each get a
            // leading space only if text comes before them. Country "X", Region "Y", City "Z" and
            // ISP "W" give "XY Z W"; only City and ISP give "Z W"; nothing set gives an empty
            // string.
            if (!string.IsNullOrEmpty(Country)) result += Country;
            if (!string.IsNullOrEmpty(Region)) result += Region;
            if (!string.IsNullOrEmpty(City)) result += (string.IsNullOrEmpty(result) ? "" : " ") + City;
            if (!string.IsNullOrEmpty(ISP)) result += (string.IsNullOrEmpty(result) ? "" : " ") + ISP;
            return result;
        }
    }
}
