/*
 * Serializes objects to JSON and parses JSON back with JavaScriptSerializer, and hand-builds JSON
 * text from a DataTable. The serialize methods return a null reference for a null argument instead
 * of the text "null". The ToJsonString pair writes into a StringBuilder but yields the same text
 * as ToJson. IpHelper reads its lookup replies through ToObject.
 */
using System;
using System.Data;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.Text;

namespace Tools
{
    /// <summary>
    /// Json辅助的类
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 将对象序列化为JSON格式
        /// </summary>
        /// <param name="t">对象</param>
        /// <returns>json字符串</returns>
        public static string ToJson<T>(T t)
        {
            // object.Equals catches a null reference and a Nullable with no value; any other value
            // type is always serialized.
            if (object.Equals(t, null))
                return null;
            JavaScriptSerializer srializer = new JavaScriptSerializer();
            return srializer.Serialize(t);
        }
        public static string ToJson(object o)
        {
            if (object.Equals(o, null))
                return null;
            JavaScriptSerializer srializer = new JavaScriptSerializer();
            return srializer.Serialize(o);
        }
        public static string ToJsonString<T>(T t)
        {
            if (object.Equals(t, null))
                return null;
            JavaScriptSerializer srializer = new JavaScriptSerializer();
            StringBuilder jsonString = new StringBuilder();
            srializer.Serialize(t, jsonString);
            return jsonString.ToString();
        }
        public static string ToJsonString(object o)
        {
            if (object.Equals(o, null))
                return null;
            JavaScriptSerializer srializer = new JavaScriptSerializer();
            StringBuilder jsonString = new StringBuilder();
            srializer.Serialize(o, jsonString);
            return jsonString.ToString();
        }
        public static T ToObject<T>(string jsonStr)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return (T)serializer.Deserialize(jsonStr, typeof(T));
        }

        /// <summary>
        /// 将DataTable转为Json格式
        /// </summary>
        public static string DataTableToJson(DataTable dtTable, string tableName = "")
        {
            // A missing table, or one with no rows, gives an empty string rather than an empty
            // JSON array.
            if (dtTable == null || dtTable.Rows.Count <= 0)
            {
                return "";
            }
            StringBuilder strbJson = new StringBuilder();
            //取得键名称
            strbJson.AppendFormat(@"{{""{0}"":[", tableName == "" ? dtTable.TableName : tableName);
            int ColumnsCount = dtTable.Columns.Count;
            // The root key is tableName when given, else the table's own name. Every cell is
            // written as a quoted string of its formatted value, with commas only between items:
            // table T with columns Id and Name and one row (1, a) gives
            // {"T":[{"Id":"1","Name":"a"}]}.
            for (int row = 0; row < dtTable.Rows.Count; row++)
            {
                strbJson.Append("{");
                for (int col = 0; col < dtTable.Columns.Count; col++)
                {
                    strbJson.AppendFormat(@"""{0}"":""{1}""", dtTable.Columns[col].ColumnName, dtTable.Rows[row][col]);
                    if (col < dtTable.Columns.Count - 1)
                    {
                        strbJson.Append(",");
                    }
                }
                strbJson.Append("}");
                if (row < dtTable.Rows.Count - 1)
                {
                    strbJson.Append(",");
                }
            }
            strbJson.Append("]}");
            return strbJson.ToString();
        }

    }
}
