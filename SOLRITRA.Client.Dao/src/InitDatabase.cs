/*
 * Creates or deletes the local SQLite file and checks for or creates its tables. File paths come
 * from SQLiteConfig, which places the file under the process's current directory, and the table
 * work goes through short-lived SQLiteDbHelper connections. CreateDatabase makes sure the AppData
 * folder and the file exist before the table methods read or change them.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SQLite;

namespace SOLRITRA.Client.Dao
{
    /// <summary>
    /// 本地数据库初始化
    /// </summary>
    public class InitDatabase
    {
        /// <summary>
        /// 创建数据库
        /// </summary>
        public void CreateDatabase()
        {
            string databaseDir = SQLiteConfig.GetDatabaseDirectory();
            // The folder has to exist first, because creating a file inside a missing directory
            // fails.
            if (!Directory.Exists(databaseDir))
            {
                // 目录不存在时创建
                Directory.CreateDirectory(databaseDir);
            }
            string databasePath = SQLiteConfig.GetDatabasePath();
            // An existing file is left alone, so calling this on every start keeps the stored
            // data.
            if (!File.Exists(databasePath))
            {
                // 数据库文件不存在时创建
                SQLiteConnection.CreateFile(databasePath);
            }
        }

        /// <summary>
        /// 检查数据库是否存在
        /// </summary>
        /// <returns></returns>
        public bool HasDatabase()
        {
            return File.Exists(SQLiteConfig.GetDatabasePath());
        }
        /// <summary>
        /// 删除数据库
        /// </summary>
        public void RemoveDatabase()
        {
            string databasePath = SQLiteConfig.GetDatabasePath();
            if (File.Exists(databasePath))
            {
                File.Delete(databasePath);
            }
        }
        /// <summary>
        /// 检查表是否存在
        /// </summary>
        /// <returns></returns>
        public bool HasTable()
        {
            // 查询指定库的表数量
            string sql = "select count(name) from sqlite_master where type='table'";
            var db = new SQLiteDbHelper();
            // Counts every table in the file, so any one table, whatever its name, makes this
            // true; a new empty file gives 0 and false.
            return Convert.ToInt32(db.ExecuteScalar(sql)) > 0;
        }
        public bool HasTable(string tableName)
        {
            // The name is bound as a parameter and compared with =, which SQLite treats as
            // case-sensitive by default, so "menus" would not match a table named Menus.
            string sql = "select count(name) from sqlite_master where type='table' and name=@TableName";
            var db = new SQLiteDbHelper();
            return Convert.ToInt32(db.ExecuteScalar(sql, CommandType.Text, new SQLiteParameter("@TableName", tableName))) > 0;
        }

        /// <summary>
        /// 创建表
        /// </summary>
        /// <param name="sqlTable">建表SQL语句</param>
        /// <returns></returns>
        public int CreateDataTables(string sqlTable)
        {
            // 创建新的数据库表
            var db = new SQLiteDbHelper();
            // Runs the given DDL text exactly as passed and returns whatever ExecuteNonQuery
            // reports for it.
            return db.ExecuteNonQuery(sqlTable, CommandType.Text);
        }

    }
}
