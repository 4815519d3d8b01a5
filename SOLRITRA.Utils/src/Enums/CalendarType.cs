using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 日历：阴/阳历
    /// </summary>
    public enum CalendarType
    {
        /// <summary>
        /// 阳历
        /// </summary>
        [Description("阳历")]
        SolarCalendar = 0,

        /// <summary>
        /// 农历
        /// </summary>
        [Description("阴历")]
        LunarCalendar = 1
    }
}
