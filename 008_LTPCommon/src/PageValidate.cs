using System;
using System.Text.RegularExpressions;

namespace LTP.Common
{
	/// <summary>
	/// 页面数据校验类
	/// </summary>
	public static class PageValidate
	{
		/// <summary>
		/// True for one or more digits only (no sign and no range test).
		/// </summary>
		public static bool IsNumber(string inputData)
		{
			return Regex.IsMatch(inputData, "^[0-9]+$");
		}

		/// <summary>
		/// True for text DateTime.Parse accepts in the current culture.
		/// </summary>
		public static bool IsDateTime(string inputData)
		{
			DateTime d;
			return DateTime.TryParse(inputData, out d);
		}
	}
}
