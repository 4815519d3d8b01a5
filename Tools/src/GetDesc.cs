using System;
using System.ComponentModel;

namespace Tools
{
    /// <summary>
    /// 枚举描述
    /// </summary>
    public static class GetDesc
    {
        /// <summary>
        /// 取枚举值的Description，没有时返回枚举名
        /// </summary>
        public static string Description(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr == null ? value.ToString() : attr.Description;
        }

        /// <summary>
        /// 由枚举名或数值转为枚举
        /// </summary>
        public static T ToEnum<T>(this string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }
    }
}
