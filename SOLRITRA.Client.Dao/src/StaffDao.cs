/*
 * Reads and writes operator records in the Staff table. Save writes a Staff model as an
 * insert-or-overwrite, with its four values bound through Parameters. The other methods fetch all
 * operators or one by code, or delete one by code. Each call goes through one SQLiteDbHelper that
 * opens a fresh connection per statement.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using SOLRITRA.Client.Model;

namespace SOLRITRA.Client.Dao
{
    /// <summary>
    /// 操作员表数据操作
    /// </summary>
    public class StaffDao
    {
        private SQLiteDbHelper db = new SQLiteDbHelper();
        #region 保存操作员
        /// <summary>
        /// 保存操作员
        /// </summary>
        /// <param name="model">操作员</param>
        /// <returns></returns>
        public int Save(Model.Staff model)
        {
            StringBuilder strSql = new StringBuilder();
            // REPLACE removes any existing row that clashes on a unique constraint before
            // inserting, so saving an operator that is already stored overwrites it.
            strSql.Append("REPLACE INTO Staff(");
            strSql.Append("Code,");
            strSql.Append("Password,");
            strSql.Append("PassLength,");
            strSql.Append("CreateOn");
            strSql.Append(") VALUES (");
            strSql.Append("@Code,");
            strSql.Append("@Password,");
            strSql.Append("@PassLength,");
            strSql.Append("@CreateOn");
            strSql.Append(");");
            // Returns the count ExecuteNonQuery reports for the REPLACE statement.
            return db.ExecuteNonQuery(strSql.ToString(), CommandType.Text, Parameters(model));
        }
        #endregion

        #region 查询门店操作员
        /// <summary>
        /// 查询门店操作员
        /// </summary>
        /// <returns></returns>
        public DataSet GetStaff()
        {
            string strSql = "SELECT * FROM Staff";
            // Returns every operator row, with no filter.
            return db.ExecuteDsQuery(strSql, CommandType.Text);
        }
        #endregion

        #region 按编使查询操作员
        /// <summary>
        /// 按编使查询操作员
        /// </summary>
        /// <param name="code">操作员编码</param>
        /// <returns></returns>
        public DataSet GetStaff(string code)
        {
            string strSql = "SELECT * FROM Staff WHERE Code=@Code";
            // The code is compared exactly through a bound parameter; when nothing matches, the
            // DataSet holds an empty table.
            return db.ExecuteDsQuery(strSql, CommandType.Text, new SQLiteParameter("@Code", code));
        }
        #endregion

        #region 按操作员编码删除操作员
        /// <summary>
        /// 按操作员编码删除操作员
        /// </summary>
        /// <param name="staffCode">操作员编码</param>
        /// <returns></returns>
        public int Delete(string staffCode)
        {
            string strSql = "DELETE FROM Staff WHERE Code=@Code";
            // Returns the number of rows removed, 0 when no operator has that code.
            return db.ExecuteNonQuery(strSql, CommandType.Text, new SQLiteParameter("@Code", staffCode));
        }
        #endregion

        #region Parameters
        /// <summary>
        /// 获取参数对象
        /// </summary>
        /// <returns>参数对象</returns>
        private static SQLiteParameter[] Parameters(Staff model)
        {
            // Unlike the nullable menu fields, none of these values is turned into DBNull; each
            // model value, including the DateTime in CreateOn, is bound as it is.
            SQLiteParameter[] parameters =
                    {
                        new SQLiteParameter("@Code",DbType.String,32){IsNullable=false,Value=model.Code},
                        new SQLiteParameter("@Password",DbType.String,100){IsNullable=false,Value=model.Password},
                        new SQLiteParameter("@PassLength",DbType.Int32){IsNullable=false,Value=model.PassLength},
                        new SQLiteParameter("@CreateOn",DbType.DateTime){IsNullable=false,Value=model.CreateOn}
                    };
            return parameters;
        }
        #endregion
    }
}
