using System;
using System.Web;

namespace LTP.Common
{
	/// <summary>
	/// 缓存相关的操作类
	/// </summary>
	public static class DataCache
	{
		/// <summary>
		/// 获取当前应用程序指定CacheKey的Cache值
		/// </summary>
		public static object GetCache(string CacheKey)
		{
			return HttpRuntime.Cache[CacheKey];
		}

		/// <summary>
		/// 设置当前应用程序指定CacheKey的Cache值
		/// TimeSpan.Zero: no sliding renewal.
		/// </summary>
		public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
		{
			HttpRuntime.Cache.Insert(CacheKey, objObject, null, absoluteExpiration, slidingExpiration);
		}
	}
}
