using System.Configuration;

namespace LTP.Common
{
	/// <summary>
	/// web.config操作类
	/// </summary>
	public static class ConfigHelper
	{
		/// <summary>
		/// The appSettings value of key as an int; throws when it is missing or not a number.
		/// </summary>
		public static int GetConfigInt(string key)
		{
			return int.Parse(ConfigurationManager.AppSettings[key]);
		}
	}
}
