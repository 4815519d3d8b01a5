/*
 * Serializes and parses JSON with Newtonsoft.Json, with variants that leave out null or
 * default-valued members. The three public Ignore wrappers only choose which flags ToJsonIgnore
 * receives. ToJson<T> turns null into the text "null", while ToJson(object) returns a null
 * reference.
 */
using Newtonsoft.Json;
using System;
using System.Web.Script.Serialization;

namespace Tools
{
    /// <summary>
    /// Json辅助的类
    /// </summary>
    public static class NewJsonHelper
    {
        /// <summary>
        /// 将对象序列化为JSON格式
        /// </summary>
        /// <param name="t">对象</param>
        /// <returns>json字符串</returns>
        public static string ToJson<T>(T t)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(t);
        }
        public static string ToJson(object o)
        {
            if (object.Equals(o, null))
                return null;
            return Newtonsoft.Json.JsonConvert.SerializeObject(o);
        }

        public static string ToJsonIgnoreNull<T>(T t)
        {
            return ToJsonIgnore(t, true, false);
        }

        public static string ToJsonIgnoreDefault<T>(T t)
        {
            return ToJsonIgnore(t, false, true);
        }

        public static string ToJsonIgnoreNullAndDefalut<T>(T t)
        {
            return ToJsonIgnore(t, true, true);
        }

        /// <summary>
        /// IpHelper.IPQuery reads both the reply wrapper and its nested data through this method.
        /// </summary>
        public static T ToObject<T>(string jsonStr)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(jsonStr);
        }

        /// <summary>
        /// Ignoring defaults also drops nulls, zeros and false. For A = null and B = 0, ignoring
        /// nulls gives {"B":0}, while ignoring defaults gives {}.
        /// </summary>
        private static string ToJsonIgnore(object o, bool ignoreNull, bool ignoreDefault)
        {
            Newtonsoft.Json.JsonSerializerSettings jsetting = new Newtonsoft.Json.JsonSerializerSettings();
            if (ignoreNull)
            {
                jsetting.NullValueHandling = NullValueHandling.Ignore;
            }
            if (ignoreDefault)
            {
                jsetting.DefaultValueHandling = DefaultValueHandling.Ignore;
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(o, jsetting);
        }


    }
}
