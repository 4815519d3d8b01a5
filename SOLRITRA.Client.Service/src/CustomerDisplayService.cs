using SOLRITRA.Client.Model;
using SOLRITRA.Utils;
using System.Linq;
using Tools;

namespace SOLRITRA.Client.Service
{
    public class CustomerDisplayService
    {
        static string PortName;
        static bool AllowDisplay;

        /// <summary>
        /// 清空顾客显示屏
        /// </summary>
        public static void ClearDisplay()
        {
            CustomerDisplay obj = GetInstance();
            if (obj != null)
            {
                obj.ClearDisplay();
            }
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="customerDisplayType">显示类型</param>
        /// <param name="amount">金额</param>
        public static void Display(CustomerDisplayType customerDisplayType, decimal amount)
        {
            CustomerDisplay obj = GetInstance();
            if (obj != null)
            {
                obj.DisplayCommand(customerDisplayType);
                obj.DisplayContent(amount);
            }
        }

        /// <summary>
        /// 获取CustomerDisplay对象实例
        /// </summary>
        /// <returns></returns>
        static CustomerDisplay GetInstance()
        {
            // Settings are re-read from SysParamService each time an instance is requested. A
            // changed port or switch therefore takes effect on the next display call.
            Init();
            if (AllowDisplay)
            {
                // A new CustomerDisplay is created for every clear or display call and is not kept
                // between calls.
                return new CustomerDisplay(PortName);
            }
            return null;
        }

        static void Init()
        {
            var storeId = SOLRITRA.Utils.Session.StoreId;
            SysParamService service = new SysParamService();
            var list = service.QueryArr(storeId, "CustomerDisplayOpen", "CustomerDisplayComPort");
            // If the switch key is missing, AllowDisplay and PortName keep whatever they held from
            // an earlier call, or their defaults on the first call.
            if (list != null && list.Any(x => x.KeyCode == "CustomerDisplayOpen"))
            {
                // An unparsable value makes TryParse set AllowDisplay to false, so the display
                // stays off.
                bool.TryParse(list.Where(x => x.KeyCode == "CustomerDisplayOpen").First().KeyValue, out AllowDisplay);
                if (AllowDisplay && list.Any(x => x.KeyCode == "CustomerDisplayComPort"))
                {
                    PortName = list.Where(x => x.KeyCode == "CustomerDisplayComPort").First().KeyValue;
                }
                else
                {//不存在端口，则屏蔽
                    AllowDisplay = false;
                }
            }
        }
    }
}
