/*
 * Carries the server time as text and converts it to a DateTime on request.
 */
using System;
using Tools;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class SysDateTimeResponseDto : BaseResponseDto
    {
        public string DateTime { get; set; }

        public DateTime ToDateTime()
        {
            // A null or empty string throws ArgumentNullException. Anything else, including
            // whitespace, goes to DateHelper.ParseExact with a millisecond-precision pattern.
            if (!string.IsNullOrEmpty(DateTime))
            {
                return DateHelper.ParseExact(DateTime, "yyyy-MM-dd HH:mm:ss.fff");
            }
            else
                throw new ArgumentNullException("系统时间不能为null");
        }
    }
}
