using System;

namespace SOLRITRA.Client.Dao
{
    /// <summary>
    /// 本地数据库配置
    /// </summary>
    public class SQLiteConfig
    {
        /// <summary>
        /// 获取数据库文件路径
        /// </summary>
        /// <returns>数据库文件路径</returns>
        public static string GetDatabasePath()
        {
            // The path is relative to the process working directory, not the executable folder, so
            // changing the current directory at run time moves the database.
            return GetDatabaseDirectory() + "/RMSCY.db";
        }

        /// <summary>
        /// 获取数据库所在目录
        /// </summary>
        /// <returns>数据库所在目录</returns>
        public static string GetDatabaseDirectory()
        {
            // SQLite数据库默认服务器
            return Environment.CurrentDirectory + "/AppData";
        }
        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        /// <returns>数据库连接字符串</returns>
        public static string GetConnectionString()
        {
            // Only Data Source is set, so every connection uses the provider defaults for journal,
            // pooling and timeouts.
            return "Data Source="+GetDatabasePath();
        }
    }
}
