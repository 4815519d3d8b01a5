/*
 * Reflection and DataSet helpers. DsIsNull reports whether a DataSet lacks a usable first table.
 * Get and GetIgnore turn an object's public instance properties that have non-empty values into an
 * ArrayList of name=value strings, and GetIgnore also skips a fixed set of property names.
 */
using System;
using System.Linq;
using System.Data;

namespace Tools
{
    public  class ObjHelper
    {
        public static bool DsIsNull(DataSet ds)
        {
            // Only the first table is examined; rows in later tables don't count.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0] == null)
            {
                return true;
            }

            if (ds.Tables[0].Rows.Count == 0)
            {
                return true;
            }

            return false;
        }
    }
    public static class ObjNameValue
    {
        /// <summary>
        /// 获取实体所有属性(非空)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t">实体</param>
        /// <returns></returns>
        public static System.Collections.ArrayList Get<T>(T t, bool jsonPropertyAttribute = false)
        {
            // GetType uses the runtime type, so properties of a derived class are included; t must
            // not be null.
            System.Reflection.PropertyInfo[] properties = t.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            foreach (System.Reflection.PropertyInfo property in properties)
            {
                object obj = property.GetValue(t, null);

                // Null values and values whose ToString is empty are skipped: A = "x", B = null
                // and C = "" yield only "A=x".
                if (obj != null && obj.ToString() != "")
                {
                    // With jsonPropertyAttribute set, the JsonProperty name replaces the property
                    // name, so every property that has a value must carry that attribute.
                    if (!jsonPropertyAttribute)
                        arrayList.Add(property.Name + "=" + obj);
                    else
                        arrayList.Add(((Newtonsoft.Json.JsonPropertyAttribute)property.GetCustomAttributes(typeof(Newtonsoft.Json.JsonPropertyAttribute), false).FirstOrDefault()).PropertyName + "=" + obj);
                }
            }
            return arrayList;
        }

        /// <summary>
        /// 获取实体所有属性并忽略微信常用属性(非空)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t">实体</param>
        /// <returns></returns>
        public static System.Collections.ArrayList GetIgnore<T>(T t)
        {
            System.Reflection.PropertyInfo[] properties = t.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            foreach (System.Reflection.PropertyInfo property in properties)
            {
                // These four names are skipped even when they hold values.
                if (new string[] { "ErrCode", "ErrMsg", "dateNow", "dateEnd" }.Contains(property.Name))
                {
                    continue;
                }
                object obj = property.GetValue(t, null);

                if (obj != null && obj.ToString() != "")
                {
                    arrayList.Add(property.Name + "=" + obj);
                }
            }
            return arrayList;
        }
    }
}
