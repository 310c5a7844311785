namespace FypSystem.Common
{
	/// <summary>
	/// SQL 字符串处理
	/// </summary>
	public static class DBString
	{
		/// <summary>
		/// 转义单引号，使值可放在 SQL 的引号之内
		/// </summary>
		public static string ConvertInSql(string value)
		{
			return value.Replace("'", "''");
		}
	}
}
