using System.Configuration;

namespace FypSystem.Common
{
	/// <summary>
	/// 配置读取
	/// </summary>
	public static class WebPage
	{
		/// <summary>
		/// 取 App.config 中 appSettings 的值
		/// </summary>
		public static string GetConfig(string key)
		{
			return ConfigurationManager.AppSettings[key];
		}
	}
}
