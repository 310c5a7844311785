using System;

namespace FypSystem
{
	/// <summary>
	/// 对象的扩展方法
	/// </summary>
	public static class ObjectExtensions
	{
		/// <summary>
		/// 把值当作日期，按指定格式输出
		/// </summary>
		public static string FormatDateTime(this object value, string format)
		{
			return Convert.ToDateTime(value).ToString(format);
		}
	}
}
