/*
 * Static test helper that returns the input message behind a fixed prefix.
 */
namespace ElveDor
{
    /// <summary>
    /// 测试类
    /// </summary>
    public class Test
    {
        public static string Msg(string strMsg)
        {
            return "调用dll方法："+strMsg;
        }
    }
}
