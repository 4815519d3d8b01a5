/*
 * Reply shape of the lookup that IpHelper.IpDetail checks: errNum, errMsg and retData.
 */
using Newtonsoft.Json;

namespace Tools
{
    public class ResultMsg
    {
        public int errNum { get; set; }
        public string errMsg { get; set; }
        public RetData retData { get; set; }
    }
}
