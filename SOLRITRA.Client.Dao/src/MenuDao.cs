/*
 * Keeps a local cache of menus in the Menus table. Save writes one Model.Menu as an
 * insert-or-overwrite, with its values bound through Parameters. The query methods select by
 * business model, table code or Id and return the rows as a DataSet, and the delete methods remove
 * one menu or the whole table. Every call goes through one shared SQLiteDbHelper, which opens and
 * closes its own connection for each statement.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.Dao
{
    /// <summary>
    /// 菜单本地缓存
    /// </summary>
    public class MenuDao
    {
        /// <summary>
        /// Only the helper's per-call methods are used here, so this instance never holds an open
        /// connection between calls.
        /// </summary>
        private SQLiteDbHelper db = new SQLiteDbHelper();
        #region 增加

        public int Save(Model.Menu model)
        {
            // REPLACE makes SQLite delete any row that would break a unique constraint and then
            // insert, so saving a menu again overwrites it instead of failing.
            StringBuilder strSql = new StringBuilder();
            // synchronous关闭
            // “这样的设置，数据库自身是不安全的，但提高了数据库的效率，尤其是有大量修改操作的时候”
            strSql.Append("PRAGMA synchronous = OFF;REPLACE INTO Menus(");
            strSql.Append("Id,");
            strSql.Append("BusinessModel,");
            strSql.Append("TableCode,");
            strSql.Append("TableName,");
            strSql.Append("DinnerCardNo,");
            strSql.Append("HasHangBill,");
            strSql.Append("Content");
            strSql.Append(") VALUES (");
            strSql.Append("@Id,");
            strSql.Append("@BusinessModel,");
            strSql.Append("@TableCode,");
            strSql.Append("@TableName,");
            strSql.Append("@DinnerCardNo,");
            strSql.Append("@HasHangBill,");
            strSql.Append("@Content");
            strSql.Append(");");
            return db.ExecuteNonQuery(strSql.ToString(), CommandType.Text, Parameters(model));
        }
        #endregion

        #region 查询
        /// <summary>
        /// 按经营模式查询菜单
        /// </summary>
        /// <param name="businessModel">经营模式</param>
        /// <returns></returns>
        public DataSet Query(BusinessModel businessModel)
        {
            // The enum is cast to its integer value and put straight into the text, so it needs no
            // quoting; for example, a value of 1 gives "WHERE BusinessModel=1".
            string strSql = "SELECT * FROM Menus WHERE BusinessModel=" + (int)businessModel;
            return db.ExecuteDsQuery(strSql, CommandType.Text);
        }
        /// <summary>
        /// 按桌号查询菜单
        /// </summary>
        /// <param name="tableCode">桌号</param>
        /// <returns></returns>
        public DataSet QueryByTableCode(string tableCode)
        {
            // Only rows stored with BusinessModel 0 are searched, so a menu saved under any other
            // business model is never found by table code.
            string strSql = "SELECT * FROM Menus WHERE BusinessModel=0 AND TableCode=@TableCode";
            SQLiteParameter[] parameters = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@TableCode",tableCode)
                    };
            return db.ExecuteDsQuery(strSql, CommandType.Text, parameters);
        }
        /// <summary>
        /// 按菜单编号查询菜单
        /// </summary>
        /// <param name="id">菜单编号</param>
        /// <returns></returns>
        public DataSet Query(string id)
        {
            // Returns every row whose Id equals the argument, which is an empty table in the
            // DataSet when nothing matches.
            string strSql = "SELECT * FROM Menus WHERE Id=@Id";
            SQLiteParameter[] parameters = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@Id",id)
                    };
            return db.ExecuteDsQuery(strSql, CommandType.Text, parameters);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Removes every row in the cache and returns how many rows were deleted, 0 if the
            // table was already empty.
            string strSql = "DELETE FROM Menus";
            return db.ExecuteNonQuery(strSql, CommandType.Text);
        }
        /// <summary>
        /// 按菜单编号删除菜单
        /// </summary>
        /// <param name="id">菜单编号</param>
        /// <returns></returns>
        public int Delete(string id)
        {
            string strSql = "DELETE FROM Menus WHERE Id=@Id";
            // Returns the number of rows removed, 0 when no menu has that Id.
            return db.ExecuteNonQuery(strSql, CommandType.Text, new SQLiteParameter("@Id", id));
        }
        #endregion

        #region 获取参数
        /// <summary>
        /// Null strings for TableCode, TableName, DinnerCardNo and Content are turned into DBNull,
        /// so SQL NULL is stored in those columns. Id, BusinessModel and HasHangBill are passed
        /// through as they are. The sizes 32 and 64 are set on the parameter objects only.
        /// </summary>
        private static SQLiteParameter[] Parameters(Model.Menu model)
        {
            SQLiteParameter[] parameters =
                    {
                        new SQLiteParameter("@Id",DbType.String,32){IsNullable=false,Value=model.Id},
                        new SQLiteParameter("@BusinessModel",DbType.Int16){IsNullable=false,Value=model.BusinessModel},
                        new SQLiteParameter("@TableCode",DbType.String,32){IsNullable=true,Value=model.TableCode??(object)System.DBNull.Value},
                        new SQLiteParameter("@TableName",DbType.String,64){IsNullable=true,Value=model.TableName??(object)System.DBNull.Value},
                        new SQLiteParameter("@DinnerCardNo",DbType.String,32){IsNullable=true,Value=model.DinnerCardNo??(object)System.DBNull.Value},
                        new SQLiteParameter("@HasHangBill",DbType.Int16){IsNullable=false,Value=model.HasHangBill},
                        new SQLiteParameter("@Content",DbType.String){IsNullable=true,Value=model.Content??(object)System.DBNull.Value}
                    };
            return parameters;
        }
        #endregion
    }
}
