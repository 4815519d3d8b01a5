using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace Tools
{
    /// <summary>
    /// DataTable与Json互相转换
    /// </summary>
    public class DataTableToJson
    {
        /// <summary>
        /// dataTable转换成Json格式
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string DtToJson(DataTable dt)
        {
            // Every cell is written as a string, so column types are lost and DBNull becomes "".
            // Any failure, including a null table, returns "".
            try
            {
                JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
                jsSerializer.MaxJsonLength = int.MaxValue;
                ArrayList rows = new ArrayList();
                foreach (DataRow dr in dt.Rows)
                {
                    Dictionary<string, object> drow = new Dictionary<string, object>();
                    foreach (DataColumn dc in dt.Columns)
                    {
                        drow.Add(dc.ColumnName, dr[dc.ColumnName].ToString());
                    }
                    rows.Add(drow);
                }
                return jsSerializer.Serialize(rows);
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Json转换成DataTable
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static DataTable ToDataTable(string json)
        {
            DataTable dt = new DataTable();
            try
            {
                JavaScriptSerializer jss = new JavaScriptSerializer();
                // Raises the length limit so large payloads are not rejected by the default limit.
                jss.MaxJsonLength = int.MaxValue;
                ArrayList rows = jss.Deserialize<ArrayList>(json);
                if (rows.Count > 0)
                {
                    foreach (Dictionary<string, object> drow in rows)
                    {
                        // An empty object stops the read and returns the rows taken so far.
                        if (drow.Keys.Count() == 0)
                        {
                            return dt;
                        }
                        // Columns come from the first object only. Each column's type is the
                        // runtime type of that object's value, or object when the value is null. A
                        // later key missing from these columns, or a value that can't convert to
                        // the column type, throws. The catch then returns an empty table.
                        if (dt.Columns.Count == 0)
                        {
                            foreach (var key in drow.Keys)
                            {
                                dt.Columns.Add(key, drow[key] == null ? typeof(object) : drow[key].GetType());
                            }
                        }
                        var dr = dt.NewRow();
                        foreach (var key in drow.Keys)
                        {
                            dr[key] = drow[key] ?? DBNull.Value;
                        }
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception)
            {
                // On any failure, including null input, partial rows are dropped and an empty
                // table is returned, never null.
                dt = new DataTable();
            }
            return dt;
        }
    }
}
