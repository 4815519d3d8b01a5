/*
 * Stores key/value system settings in the SysParams table, each row identified by StoreId and
 * KeyCode. Single-row reads and writes each run through the shared SQLiteDbHelper on their own
 * connection. Save instead writes a whole list inside one transaction on the helper's shared
 * connection. InsertSql and Parameters are public static, so other code can build the same insert
 * text and parameters, for example for a batch.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using SOLRITRA.Client.Model;

namespace SOLRITRA.Client.Dao
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class SysParamsDao
    {
        /// <summary>
        /// A single helper serves this DAO, so Save's transaction uses this helper's shared
        /// connection and transaction fields.
        /// </summary>
        private SQLiteDbHelper db = new SQLiteDbHelper();
        /// <summary>
        /// 是否存在参数
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="keyCode"></param>
        public object Exists(string storeId, string keyCode)
        {
            string strSql = @"SELECT KeyCode FROM SysParams WHERE StoreId=@StoreId AND KeyCode=@KeyCode";
            // Returns the matching KeyCode, or null when no row has that store and key; callers
            // test the result for null.
            return db.ExecuteScalar(strSql, CommandType.Text,
                new SQLiteParameter("@StoreId", storeId),
                new SQLiteParameter("@KeyCode", keyCode));
        }

        #region 增加
        /// <summary>
        /// 增加系统参数
        /// </summary>
        /// <param name="model">系统参数</param>
        /// <returns></returns>
        public bool Add(SysParam model)
        {
            StringBuilder strSql = InsertSql();
            // True when a row was inserted; a constraint violation from SQLite surfaces as an
            // exception, not as false.
            return db.ExecuteNonQuery(strSql.ToString(), CommandType.Text, Parameters(model)) > 0;
        }
        /// <summary>
        /// 添加记录sql
        /// </summary>
        /// <returns></returns>
        public static StringBuilder InsertSql()
        {
            // The column and placeholder order matches the names Parameters creates, which is how
            // the two are bound together.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO SysParams(");
            strSql.Append("StoreId,");
            strSql.Append("KeyCode,");
            strSql.Append("KeyValue,");
            strSql.Append("Remark");
            strSql.Append(") VALUES (");
            strSql.Append("@StoreId,");
            strSql.Append("@KeyCode,");
            strSql.Append("@KeyValue,");
            strSql.Append("@Remark");
            strSql.Append(");");
            return strSql;
        }
        #endregion

        #region 保存系统参数
        /// <summary>
        /// 保存系统参数
        /// </summary>
        /// <param name="sysParams">系统参数</param>
        /// <returns></returns>
        public bool Save(List<SysParam> sysParams)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("REPLACE INTO SysParams(");
            strSql.Append("StoreId,");
            strSql.Append("KeyCode,");
            strSql.Append("KeyValue,");
            strSql.Append("Remark");
            strSql.Append(") VALUES (");
            strSql.Append("@StoreId,");
            strSql.Append("@KeyCode,");
            strSql.Append("@KeyValue,");
            strSql.Append("@Remark");
            strSql.Append(");");
            // The transaction has to be opened before the loop, because each ExecuteNonQueryTran
            // call runs on the helper's shared connection inside it.
            db.BeginTransaction();
            try
            {
                foreach (var sysParam in sysParams)
                {
                    // The SQL text is the same for every row and only the parameters change; each
                    // row is upserted by REPLACE.
                    db.ExecuteNonQueryTran(strSql.ToString(), CommandType.Text, Parameters(sysParam));
                }
                // Commit also closes the shared connection. An empty list still begins and commits
                // a transaction and returns true.
                db.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Undoes every row written so far, then wraps the original error as the inner
                // exception, so the caller sees either all rows saved or none.
                db.Rollback();
                throw new Exception("配置修改系统参数", e);
            }
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 编辑系统参数
        /// </summary>
        /// <param name="model">系统参数</param>
        /// <returns></returns>
        public bool Update(SysParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE SysParams SET ");
            strSql.Append("KeyValue=@KeyValue,");
            strSql.Append("Remark=@Remark");
            strSql.Append(" WHERE ");
            strSql.Append("StoreId=@StoreId AND KeyCode=@KeyCode");
            strSql.Append(";");
            // Only an existing row is changed: false means no row had that StoreId and KeyCode,
            // and no new row is inserted.
            return db.ExecuteNonQuery(strSql.ToString(), CommandType.Text, Parameters(model)) > 0;
        }
        #endregion

        #region 获取门店编号
        /// <summary>
        /// 获取门店编号
        /// </summary>
        /// <returns>门店编号</returns>
        public object GetStoreId()
        {
            // The store id is itself kept as a setting, in the row whose StoreId is '*' and whose
            // KeyCode is 'StoreId'. The result is the stored value, or null when that row is
            // missing.
            string strSql = "SELECT KeyValue FROM SysParams WHERE StoreId='*' AND KeyCode='StoreId'";
            return db.ExecuteScalar(strSql);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除系统参数
        /// </summary>
        /// <param name="storeId">门店编号</param>
        /// <param name="keyCode">键值代码</param>
        /// <returns></returns>
        public bool Delete(string storeId, string keyCode)
        {
            string strSql = "DELETE FROM SysParams WHERE StoreId=@StoreId AND KeyCode=@KeyCode";
            // True when at least one row was removed.
            return db.ExecuteNonQuery(strSql, CommandType.Text,
                new SQLiteParameter("@StoreId", storeId),
                new SQLiteParameter("@KeyCode", keyCode)) > 0;
        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询系统参数
        /// </summary>
        /// <param name="storeId">门店编号</param>
        /// <param name="keyCode">键值代码</param>
        /// <returns></returns>
        public DataSet Query(string storeId, string keyCode)
        {
            string strSql = "SELECT * FROM SysParams WHERE StoreId=@StoreId AND KeyCode=@KeyCode";
            return db.ExecuteDsQuery(strSql, CommandType.Text,
                new SQLiteParameter("@StoreId", storeId),
                new SQLiteParameter("@KeyCode", keyCode));
        }

        /// <summary>
        /// 查询系统参数
        /// </summary>
        /// <param name="storeId">门店编号</param>
        /// <param name="keys">键值代码</param>
        /// <returns></returns>
        public DataSet QueryArr(string storeId, params string[] keys)
        {
            // StoreId is bound first, and one numbered parameter is added for each key.
            List<SQLiteParameter> parameters = new List<SQLiteParameter> { new SQLiteParameter("@StoreId", storeId) };
            List<string> keyNames = new List<string>();
            for (int i = 0; i < keys.Length; i++)
            {
                keyNames.Add("@Key" + i);
                parameters.Add(new SQLiteParameter("@Key" + i, keys[i]));
            }
            // For keys "A" and "B", the text becomes "… KeyCode IN(@Key0,@Key1)" with @Key0 bound
            // to A and @Key1 bound to B, so every key is passed as a parameter, never as literal
            // SQL.
            string strSql = "SELECT * FROM SysParams WHERE StoreId=@StoreId AND KeyCode IN(" + string.Join(",", keyNames) + ")";
            return db.ExecuteDsQuery(strSql, CommandType.Text, parameters.ToArray());
        }

        /// <summary>
        /// 查询系统参数
        /// </summary>
        /// <param name="storeId">门店编号</param>
        /// <returns></returns>
        public DataSet Query(string storeId)
        {
            string strSql = "SELECT * FROM SysParams WHERE StoreId=@StoreId";
            // Returns only the rows stored under this exact StoreId; rows under '*' are included
            // only when '*' itself is passed.
            return db.ExecuteDsQuery(strSql, CommandType.Text, new SQLiteParameter("@StoreId", storeId));
        }
        #endregion

        #region Parameters
        /// <summary>
        /// 获取参数对象
        /// </summary>
        /// <returns>参数对象</returns>
        public static SQLiteParameter[] Parameters(SysParam model)
        {
            // Null KeyValue and Remark become DBNull so SQL NULL is stored, while StoreId and
            // KeyCode are bound as they are. The parameter names match the placeholders in
            // InsertSql, Save and Update.
            SQLiteParameter[] parameters =
                    {
                        new SQLiteParameter("@StoreId",DbType.String,32){IsNullable=false,Value=model.StoreId},
                        new SQLiteParameter("@KeyCode",DbType.String,256){IsNullable=false,Value=model.KeyCode},
                        new SQLiteParameter("@KeyValue",DbType.String,512){IsNullable=true,Value=model.KeyValue??(object)System.DBNull.Value},
                        new SQLiteParameter("@Remark",DbType.String,512){IsNullable=true,Value=model.Remark??(object)System.DBNull.Value},
                    };
            return parameters;
        }
        #endregion
    }
}
