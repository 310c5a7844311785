/*
 * Sends text as a single UTF-8 UDP datagram to port 4327 on the loopback address. The endpoint is
 * fixed once in the constructor, and each Send call creates and closes its own client.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
namespace ElveDor
{
    public class FireCmd
    {
        private UdpClient udp;
        private IPAddress ipAddressOk;
        private IPEndPoint endP;
        public FireCmd()
        {
            ipAddressOk = IPAddress.Parse("127.0.0.1");
            endP = new IPEndPoint(ipAddressOk, 4327);
        }
        /// <summary>
        /// 发送UDP数据
        /// </summary>
        public string Send(string strMsg)
        {
            // An empty string means success, and any exception comes back as returned error text.
            string ret = "";
            try
            {
                udp = new UdpClient();
                Byte[] senddata = Encoding.UTF8.GetBytes(strMsg);
                udp.Send(senddata, senddata.Length, endP);
            }
            catch (Exception e)
            {
                ret = "发送出错 " + e.Message;
            }
            finally
            {
                udp.Close();
            }
            return ret;
        }
    }
}
