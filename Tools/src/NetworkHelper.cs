/*
 * Reports the machine's first IPv4 address and whether Windows considers the machine connected.
 * GetLocaIP resolves the local host name and returns its first IPv4 entry, or an empty string when
 * there is none. IsConnectedInternet returns the result of the wininet InternetGetConnectedState
 * call and ignores the connection flags.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Tools
{
    public class NetworkHelper
    {

        [DllImport("wininet")]
        private static extern bool InternetGetConnectedState(out int connectionDescription, int reservedValue);


        /// <summary>
        /// 获取本机局域网IPv4地址
        /// </summary>
        /// <returns></returns>
        public static string GetLocaIP()
        {
            var AddressIP = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            if (AddressIP.Any(f => f.AddressFamily == AddressFamily.InterNetwork))
            {
                return AddressIP.Where(f => f.AddressFamily == AddressFamily.InterNetwork).First().ToString();
            }
            return "";
        }

        public static bool IsConnectedInternet()
        {
            int Description = 0;
            if (InternetGetConnectedState(out Description, 0))
            {
                return true;
            }
            return false;
        }

    }
}
