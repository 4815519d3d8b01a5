using SOLRITRA.Client.Model;
using SOLRITRA.Utils;
using System.Collections.Generic;
using System.Linq;

namespace SOLRITRA.Client.Service
{
    public class DinnerCardNoService
    {
        private SysParamService Service = new SysParamService();
        /// <summary>
        /// 获取当前开台牌号
        /// </summary>
        /// <returns>为null则不需配置开台牌号</returns>
        public int? GetDinnerCardNoCurrent()
        {
            if (!Service.GetValue<bool>(Session.StoreId, "AutoDinnerCardNo"))
            {
                return null;
            }
            var result = Service.QueryArr(Session.StoreId, "AutoDinnerCardNoMin", "AutoDinnerCardNoMax", "AutoDinnerCardNoCurrent");
            // These are the defaults when a key is absent: the range 1 to 10000, with numbering
            // starting at 1. A present but unparsable min or max becomes 0 through TryParse.
            int dinnerCardNoMin = 1, dinnerCardNoMax = 10000, dinnerCardNoCurrent = 1;
            if (result.Any(x => x.KeyCode == "AutoDinnerCardNoMin"))
            {
                int.TryParse(result.Where(x => x.KeyCode == "AutoDinnerCardNoMin").First().KeyValue, out dinnerCardNoMin);
            }
            if (result.Any(x => x.KeyCode == "AutoDinnerCardNoMax"))
            {
                int.TryParse(result.Where(x => x.KeyCode == "AutoDinnerCardNoMax").First().KeyValue, out dinnerCardNoMax);
            }
            // The number after the stored current one is returned only if current lies in [min,
            // max). With min 1 and max 10000, a stored 5 gives 6, a stored 10000 wraps back to 1,
            // and a missing or unparsable value gives min.
            if (result.Any(x => x.KeyCode == "AutoDinnerCardNoCurrent") && int.TryParse(result.Where(x => x.KeyCode == "AutoDinnerCardNoCurrent").First().KeyValue, out dinnerCardNoCurrent))
            {
                if (dinnerCardNoCurrent >= dinnerCardNoMin && dinnerCardNoCurrent < dinnerCardNoMax)//在 最小与最大之间
                {
                    // The incremented number is not saved here. The caller must call
                    // UpdateDinnerCardNo, or the next call will hand out the same number again.
                    return ++dinnerCardNoCurrent;
                }
            }
            return dinnerCardNoMin;
        }
        /// <summary>
        /// 保存当前开台牌号
        /// </summary>
        public void UpdateDinnerCardNo(int newDinnerCardNo)
        {
            // Saving the value makes it the base for the next GetDinnerCardNoCurrent call.
            Service.Save(new SysParam(Session.StoreId, "AutoDinnerCardNoCurrent", newDinnerCardNo.ToString()));
        }
        /// <summary>
        /// 重置开台牌号
        /// </summary>
        public void ResetDinnerCardNo()
        {
            if (!Service.GetValue<bool>(Session.StoreId, "AutoDinnerCardNo"))
            {
                return;
            }
            // Both values are compared as raw strings, so they must be stored in the same format
            // or a reset happens every time.
            var BusinessDate = Service.GetValue<string>(Session.StoreId, "BusinessDate");
            var AutoDinnerCardNoReset = Service.GetValue<string>(Session.StoreId, "AutoDinnerCardNoReset");
            if (BusinessDate != AutoDinnerCardNoReset)//如果重置日和系统当前日不一样，则将开台牌号设置为最小开台牌号,且重置日修改
            {
                // Clearing current to null makes the next GetDinnerCardNoCurrent fail to parse it
                // and return the minimum. Storing the business date stops a second reset on the
                // same day.
                Service.Save(new List<SysParam>()
                {
                    new SysParam(Session.StoreId, "AutoDinnerCardNoCurrent", null),
                    new SysParam(Session.StoreId, "AutoDinnerCardNoReset", BusinessDate),
                });
            }
        }
    }
}
