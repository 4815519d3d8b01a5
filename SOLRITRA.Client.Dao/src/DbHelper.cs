/*
 * Base type for the SQLite helpers: the virtual ConnString returns the connection string
 * SQLiteConfig builds, and subclasses may override it.
 */
namespace SOLRITRA.Client.Dao
{
    /// <summary>
    /// 定义访问数据库的基本方法
    /// </summary>
    abstract class DbHelper
    {
        #region 虚方法，提供数据库连接字符串
        /// <summary>
        /// 构建数据库连接字符串
        /// </summary>
        /// <returns>返回数据库连接字符串</returns>
        public virtual string ConnString()
        {
            return SQLiteConfig.GetConnectionString();
        }
        #endregion
    }
}
