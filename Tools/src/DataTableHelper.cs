using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Tools
{
    /// <summary>
    /// DataTable 帮助类
    /// </summary>
    public class DataTableHelper
    {
        /// <summary>
        /// DataTable的XML（DataTable.WriteXml，含架构）转为DataTable，空文本返回null
        /// </summary>
        public static DataTable XmlToDataTable(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(xml));
            return ds.Tables.Count == 0 ? null : ds.Tables[0];
        }

        /// <summary>
        /// DataTable转为实体列表
        /// </summary>
        public static List<T> DataTableToList<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                list.Add(DataRowToModel<T>(row));
            }
            return list;
        }

        /// <summary>
        /// DataRow转为实体，按列名对应属性名
        /// </summary>
        public static T DataRowToModel<T>(DataRow row) where T : new()
        {
            T model = new T();
            foreach (var property in typeof(T).GetProperties())
            {
                if (!property.CanWrite || !row.Table.Columns.Contains(property.Name) || row[property.Name] is DBNull)
                {
                    continue;
                }
                object value = row[property.Name];
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (type.IsEnum)
                {
                    value = Enum.Parse(type, value.ToString());
                }
                else
                {
                    value = Convert.ChangeType(value, type);
                }
                property.SetValue(model, value, null);
            }
            return model;
        }
    }
}
