using System.Data;

namespace SOLRITRA.Utils.Objects
{
    /// <summary>
    /// DataSet 扩展
    /// </summary>
    public static class DataSetExtensions
    {
        /// <summary>
        /// 第一张表不存在或没有行时为true
        /// </summary>
        public static bool DsIsNull(this DataSet ds)
        {
            return ds == null || ds.Tables.Count == 0 || ds.Tables[0] == null || ds.Tables[0].Rows.Count == 0;
        }
    }
}
