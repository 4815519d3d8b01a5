/*
 * Runs SQL against the local SQLite file in two ways. Most methods build a new connection from
 * connStr, open it, run one command and dispose it, so no state survives between calls. The
 * single-statement *Tran methods instead use the shared conn and tran fields: BeginTransaction
 * opens conn through OpenDb and starts tran, those methods attach their commands to it, and Commit
 * or Rollback ends it and closes the connection. The two batch ExecuteNonQueryTran overloads
 * manage their own private connection and transaction. ExecuteReader leaves its connection open
 * for the reader it returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Specialized;


namespace SOLRITRA.Client.Dao
{
    /// <summary>
    /// 本地SQLite 数据库操作
    /// </summary>
    class SQLiteDbHelper : DbHelper
    {
        #region 字段
        /// <summary>
        /// Shared connection used only by the transaction-bound methods; OpenDb creates it the
        /// first time and later reopens the same object.
        /// </summary>
        private SQLiteConnection conn;
        /// <summary>
        /// Set by BeginTransaction and read by ExecuteNonQueryTran(string…), ExecuteScalarTran,
        /// ExecuteDsQueryTran, Commit and Rollback. Until BeginTransaction runs, both this and conn
        /// are null, so those methods have nothing to run on.
        /// </summary>
        private SQLiteTransaction tran;
        /// <summary>
        /// Fixed at construction; CreateNewConnection builds every connection from it.
        /// </summary>
        private string connStr = "";
        #endregion

        #region 构造函数
        /// <summary>
        /// 使用默认连接信息 初始化
        /// </summary>
        public SQLiteDbHelper()
        {
            // ConnString resolves to "Data Source=" followed by the database path SQLiteConfig
            // derives from the current directory.
            connStr = ConnString();
        }

        /// <summary>
        /// 初始化（连接字符串为空）
        /// </summary>
        /// <param name="dbName">数据库名称（未使用）</param>
        public SQLiteDbHelper(string dbName)
        {
            this.connStr = "";
        }
        #endregion

        #region 基础方法


        /// <summary>
        /// 打开数据库连接
        /// </summary>
        protected void OpenDb()
        {
            // The connection is created on first use, and the same object is reused by every later
            // transaction on this instance.
            if (conn == null)
            {
                conn = CreateNewConnection();
            }

            // A connection that is already open is left as it is, so calling OpenDb again does not
            // reopen it.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            else if (conn.State == ConnectionState.Broken)
            {
                // A broken connection is closed before it is opened again, which resets its state
                // first.
                conn.Close();
                conn.Open();
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        protected void CloseDb()
        {
            // conn is dereferenced without a null check, so OpenDb must have run before this; a
            // connection that is not open is left unchanged.
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }
        #endregion

        #region public 返回首行首列
        /// <summary>
        /// 查询首行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public object ExecuteScalar(string sql)
        {
            // The connection is disposed when the using block ends, so nothing stays open between
            // calls. ExecuteScalar returns null when the query yields no rows.
            using (var conn = CreateNewConnection())
            {
                conn.Open();
                using (var command = new SQLiteCommand(sql, conn))
                {
                    return command.ExecuteScalar();
                }
            }
        }
        #endregion

        #region public 返回首行首列
        /// <summary>
        /// 返回首行首列
        /// </summary>
        /// <param name="sql">SQL 语句|存储过程名称。</param>
        /// <returns></returns>
        public object ExecuteScalar(string sql, CommandType cmdType = CommandType.Text, params SQLiteParameter[] paras)
        {
            // Like the parameterless overload, but the parameters are attached before running and
            // detached afterwards, before the connection is disposed.
            using (var conn = CreateNewConnection())
            {
                conn.Open();
                using (var command = new SQLiteCommand(sql, conn))
                {
                    command.CommandType = cmdType;
                    command.Parameters.AddRange(paras);

                    object val = command.ExecuteScalar();
                    command.Parameters.Clear();
                    return val;
                }
            }
        }
        #endregion

        #region 判断是否存在
        /// <summary>
        /// 查询是否存在记录
        /// </summary>
        /// <param name="sql">SQL 语句|存储过程名称。</param>
        /// <param name="cmdType">命令类型</param>
        /// <returns>存在-true,不存在-false</returns>
        public bool Exist(string sql, CommandType cmdType = CommandType.Text)
        {
            using (var conn = CreateNewConnection())
            {
                conn.Open();
                using (var command = new SQLiteCommand(sql, conn))
                {
                    command.CommandType = cmdType;

                    // The result is tested for existence, not for its value.
                    object val = command.ExecuteScalar();
                    // Only a missing row (null) or a SQL NULL gives false. Any other value counts
                    // as existing, so "SELECT COUNT(*) …" returns true even when the count is 0,
                    // because 0 is neither null nor DBNull.
                    if (object.Equals(val, null) || object.Equals(val, DBNull.Value))
                        return false;
                    return true;
                }
            }
        }
        /// <summary>
        /// 查询是否存在记录
        /// </summary>
        /// <param name="sql">SQL 语句|存储过程名称。</param>
        /// <param name="cmdType">命令类型</param>
        /// <returns>存在-true,不存在-false</returns>
        public bool Exist(string sql, CommandType cmdType = CommandType.Text, params SQLiteParameter[] paras)
        {
            using (var conn = CreateNewConnection())
            {
                conn.Open();
                using (var command = new SQLiteCommand(sql, conn))
                {
                    command.CommandType = cmdType;
                    command.Parameters.AddRange(paras);

                    object val = command.ExecuteScalar();
                    // Same test as the overload without parameters: a null or DBNull first cell
                    // means false, and any other value, zero included, means true.
                    if (object.Equals(val, null) || object.Equals(val, DBNull.Value))
                        return false;
                    return true;
                }
            }
        }
        #endregion

        #region public 返回结果集

        /// <summary>
        /// 返回结果集
        /// </summary>
        /// <param name="sql">SQL 语句|存储过程名称</param>
        /// <returns>返回 SQLiteDataReader 对象</returns>
        public SQLiteDataReader ExecuteReader(string sql, CommandType cmdType = CommandType.Text)
        {
            // The connection is not wrapped in using, because the returned reader still needs it
            // open.
            SQLiteConnection conn = CreateNewConnection();
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.CommandType = cmdType;
            conn.Open();
            // CloseConnection makes closing or disposing the reader close this connection too. The
            // caller therefore owns the reader and must dispose it, or the connection stays open.
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 返回结果集
        /// </summary>
        /// <param name="sql">SQL 语句|存储过程名称</param>
        /// <returns>返回 SQLiteDataReader 对象</returns>
        public SQLiteDataReader ExecuteReader(string sql, CommandType cmdType = CommandType.Text, params SQLiteParameter[] paras)
        {
            SQLiteConnection conn = CreateNewConnection();
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.CommandType = cmdType;
            // An explicit null array is skipped, so the command runs without parameters.
            if (paras != null)
            {
                cmd.Parameters.AddRange(paras);
            }
            conn.Open();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        #endregion

        #region 返回 DataSet

        /// <summary>
        /// 返回 DataSet 对象
        /// </summary>
        /// <param name="sql">SQL 语句|存储过程名称</param>
        /// <returns>返回 DataSet 对象</returns>
        public DataSet ExecuteDsQuery(string sql, CommandType cmdType = CommandType.Text)
        {
            // Fill reads every row into memory before the connection is disposed, so the returned
            // DataSet stays usable after the connection is gone. Each result set becomes one
            // table, named Table, Table1 and so on.
            using (var conn = CreateNewConnection())
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.CommandType = cmdType;
                    var da = new SQLiteDataAdapter(cmd);
                    var ds = new DataSet();
                    da.Fill(ds);
                    da.Dispose();
                    return ds;
                }
            }
        }
        /// <summary>
        /// 返回 DataSet 对象
        /// </summary>
        /// <param name="sql">SQL 语句|存储过程名称</param>
        /// <returns>返回 DataSet 对象</returns>
        public DataSet ExecuteDsQuery(string sql, CommandType cmdType = CommandType.Text, params SQLiteParameter[] paras)
        {
            // Same flow as the overload without parameters, with a null parameter array allowed
            // and the parameters detached once Fill is done.
            using (var conn = CreateNewConnection())
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.CommandType = cmdType;
                    if (paras != null)
                    {
                        cmd.Parameters.AddRange(paras);
                    }
                    var da = new SQLiteDataAdapter(cmd);
                    var ds = new DataSet();
                    da.Fill(ds);
                    cmd.Parameters.Clear();
                    da.Dispose();
                    return ds;
                }
            }


        }
        #endregion

        #region 执行 SQL
        /// <summary>
        /// 执行非查询，影响SQL
        /// </summary>
        /// <param name="sql"> SQL 语句|存储过程名称</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(string sql, CommandType cmdType = CommandType.Text)
        {
            // Returns the affected-row count ExecuteNonQuery reports for the statement; the
            // connection is closed on return.
            using (var conn = CreateNewConnection())
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.CommandType = cmdType;
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 执行非查询，影响 SQL
        /// </summary>
        /// <param name="sql"> SQL 语句|存储过程名称</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(string sql, CommandType cmdType = CommandType.Text, params SQLiteParameter[] paras)
        {
            // Unlike ExecuteDsQuery, this overload has no null check, so paras must be an array,
            // which is empty when the caller passes none.
            using (var conn = CreateNewConnection())
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.CommandType = cmdType;
                    cmd.Parameters.AddRange(paras);
                    var val = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return val;
                }
            }
        }
        #endregion

        #region public 一次事务性 提交多条 SQL
        /// <summary>
        /// 使用事务执行一次性更新
        /// </summary>
        /// <param name="sqlList">输入的SQL </param>
        /// <returns>是否成功</returns>
        public bool ExecuteNonQueryTran(OrderedDictionary sqlList)
        {
            // The key is the SQL text, so the same statement cannot appear twice with different
            // parameters. The statements run in the order they were added.
            var conn = CreateNewConnection();
            // A private connection and transaction are used, independent of the shared conn and
            // tran fields.
            conn.Open();
            var tran = conn.BeginTransaction();
            SQLiteCommand cmd = new SQLiteCommand();
            try
            {
                cmd.Connection = conn;
                cmd.Transaction = tran;

                foreach (DictionaryEntry item in sqlList)
                {
                    var cmdText = item.Key.ToString();
                    var tParams = item.Value as SQLiteParameter[];

                    // Each entry's value is cast to a parameter array and bound to the one reused
                    // command. Clearing the parameters after each statement keeps one statement's
                    // parameters from leaking into the next.
                    cmd.Parameters.AddRange(tParams);

                    cmd.CommandText = cmdText;

                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();
                }

                // Commit runs only after every statement has succeeded, so the method either
                // returns true or throws; it never returns false.
                tran.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Any failure undoes all statements already run in this batch, and the rethrow
                // keeps the original exception and stack trace for the caller.
                tran.Rollback();
                throw;
            }
            finally
            {
                // Runs whether the batch committed or failed, releasing the command, the
                // transaction and the connection.
                tran.Dispose();
                cmd.Dispose();

                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// 使用事务执行一次性更新
        /// </summary>
        /// <param name="lstSql">输入的SQL</param>
        /// <returns>执行的语句数</returns>
        public int ExecuteNonQueryTran(List<string> lstSql)
        {
            // The strings carry no parameters, so each one must be complete SQL text. They run in
            // list order inside one transaction.
            using (var conn = CreateNewConnection())
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        try
                        {
                            int count = 0;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;

                            foreach (var item in lstSql)
                            {
                                cmd.CommandText = item;
                                cmd.ExecuteNonQuery();
                                // Counts statements, not affected rows: three statements give 3 no
                                // matter how many rows each one touched.
                                count += 1;
                            }

                            tran.Commit();
                            return count;
                        }
                        catch (Exception e)
                        {
                            // A failure at any statement rolls back the whole list and rethrows,
                            // so either every statement is kept or none is.
                            tran.Rollback();
                            throw;
                        }
                        finally
                        {
                            tran.Dispose();
                            cmd.Dispose();

                            conn.Close();
                            conn.Dispose();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 在当前事务中执行更新
        /// </summary>
        /// <param name="sql">输入的SQL</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQueryTran(string sql, CommandType cmdType = CommandType.Text, params SQLiteParameter[] paras)
        {
            // Uses the shared connection and transaction, so BeginTransaction must come first. The
            // connection stays open afterwards until Commit or Rollback.
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.CommandType = cmdType;
            cmd.Parameters.AddRange(paras);

            // Attaching the command to tran makes its change part of the pending transaction; the
            // change only becomes permanent on Commit.
            cmd.Transaction = tran;

            var val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }
        #endregion

        #region 带参数的
        /// <summary>
        /// Same pattern as ExecuteNonQueryTran(string…): runs on the shared connection inside the
        /// open transaction and returns the first cell of the first row.
        /// </summary>
        public object ExecuteScalarTran(string sql, CommandType cmdType = CommandType.Text, params SQLiteParameter[] paras)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.CommandType = cmdType;
            cmd.Parameters.AddRange(paras);

            cmd.Transaction = tran;

            var val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 查询多行
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmdType"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public DataSet ExecuteDsQueryTran(string sql, CommandType cmdType = CommandType.Text, params SQLiteParameter[] paras)
        {
            // Runs on the same connection as the pending transaction, so the result includes
            // changes made by earlier *Tran calls that have not been committed yet.
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.CommandType = cmdType;
            if (paras != null)
            {
                cmd.Parameters.AddRange(paras);
            }

            cmd.Transaction = tran;

            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            cmd.Parameters.Clear();
            return ds;
        }

        #endregion

        #region public 执行多条 SQL 语句
        /// <summary>
        /// 执行以 go 分隔的多条 SQL 语句
        /// </summary>
        /// <param name="sql">多条 SQL 语句</param>		
        public int ExecuteSqlWithGoUse(string sql)
        {
            // The batches run one after another on a single connection with no transaction around
            // them, so if a later batch fails, the earlier ones stay applied.
            SQLiteConnection conn = CreateNewConnection();
            SQLiteCommand cmd = new SQLiteCommand();
            try
            {
                int count = 0;
                conn.Open();
                cmd.Connection = conn;
                // Batches are split where a line break (CRLF), optional whitespace and the word "go" (any
                // case) meet; a word that only starts with "go", such as "goods", starts no new batch.
                string[] sqlArray = Regex.Split(sql.Trim(), "\r\n\\s*go\\b", RegexOptions.IgnoreCase);

                for (int i = 0; i < sqlArray.Length; i++)
                {
                    // Pieces whose trimmed text is a single character or empty, such as what is
                    // left between two separators, are skipped.
                    if (sqlArray[i].Trim().Length > 1 && sqlArray[i].Trim() != "\r\n")
                    {
                        cmd.CommandText = sqlArray[i];
                        count = cmd.ExecuteNonQuery();
                    }
                }
                // Returns 1 once every batch has run; any failure reaches the caller as an
                // exception instead of a return value.
                return 1;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cmd.Dispose();
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region ------------Transaction操作------------

        /// <summary>
        /// Returns an unopened connection; each caller opens it and is responsible for disposing
        /// it.
        /// </summary>
        private SQLiteConnection CreateNewConnection()
        {
            return new SQLiteConnection(connStr);
        }

        /// <summary>
        /// 开启事务（继续默认事务ReadCommitted）
        /// </summary>
        public void BeginTransaction()
        {
            // Opens the shared connection through OpenDb and stores the new transaction in tran,
            // which the *Tran methods and Commit or Rollback then use.
            this.OpenDb();
            this.tran = this.conn.BeginTransaction();
        }

        /// <summary>
        /// 开启事务（指定事务级别）
        /// </summary>
        /// <param name="iso"></param>
        public void BeginTransaction(System.Data.IsolationLevel iso)
        {
            this.OpenDb();
            // Same as the parameterless overload, but the isolation level given is passed through
            // to the connection.
            this.tran = this.conn.BeginTransaction(iso);
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit()
        {
            // Requires an earlier BeginTransaction, because tran is used directly. After
            // committing, the shared connection is closed; the next BeginTransaction reopens it.
            this.tran.Commit();
            this.CloseDb();
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void Rollback()
        {
            // Requires an earlier BeginTransaction. It discards every change made through the
            // *Tran methods since then and closes the shared connection.
            this.tran.Rollback();
            this.CloseDb();
        }
        #endregion
    }
}
