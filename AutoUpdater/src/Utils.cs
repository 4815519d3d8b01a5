/*
 * Wraps JavaScriptSerializer: ToJson returns null for a null object, and ToObject<T> deserializes
 * a JSON string into T and throws on malformed JSON.
 */
using System;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace AutoUpdater
{
    public class Utils
    {
        public static string ToJson(object o)
        {
            if (object.Equals(o, null)) return null;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(o);
        }
        public static T ToObject<T>(string jsonStr)
        {
            JavaScriptSerializer jss = new JavaScriptSerializer();
            return (T)jss.Deserialize(jsonStr, typeof(T));
        }
    }
}
