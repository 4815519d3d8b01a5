/*
 * Static helpers over the ASP.NET application cache that store items with an absolute expiry and
 * no sliding expiration, read them back and remove them; errors in Add and Insert are swallowed.
 */
using System;
using System.Web;

namespace Tools
{
    public class CacheHelper
    {
        public static void Add(string key, object value, DateTime expires)
        {
            try
            {
                // Cache.Add keeps an existing entry, so it is removed first to let the new value
                // replace it.
                if (HttpRuntime.Cache.Get(key) != null)
                {
                    HttpRuntime.Cache.Remove(key);
                }
                HttpRuntime.Cache.Add(key, value, null, expires, TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);
            }
            catch (Exception)
            {
            }
        }

        public static void Insert(string key, object value, DateTime expires)
        {
            try
            {
                HttpRuntime.Cache.Insert(key, value, null, expires, TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);
            }
            catch (Exception)
            {
            }
        }

        public static object GetCache(string key)
        {
            // Returns null when the key is absent or has expired.
            return HttpRuntime.Cache.Get(key);
        }

        public static void Remove(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
    }
}
