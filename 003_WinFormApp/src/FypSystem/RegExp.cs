using System.Text.RegularExpressions;

namespace FypSystem.Common
{
	/// <summary>
	/// 正则表达式校验
	/// </summary>
	public static class RegExp
	{
		/// <summary>
		/// 值是否匹配表达式
		/// </summary>
		public static bool RegCheck(string pattern, string value)
		{
			return Regex.IsMatch(value, pattern);
		}
	}
}
