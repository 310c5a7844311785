/*
 * Tests FireCmd.Send against a UdpClient bound to loopback port 4327, and checks the fixed prefix
 * that Test.Msg adds.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace ElveDor.Tests
{
    public class FireCmdTests
    {
        [Fact]
        public void Send_DeliversOneUtf8DatagramToTheListener()
        {
            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 4327)))
            {
                // Without a timeout a lost datagram would block Receive forever; with it, the test
                // fails after five seconds.
                listener.Client.ReceiveTimeout = 5000;
                Assert.Equal("", new FireCmd().Send("开门 door1"));
                var from = new IPEndPoint(IPAddress.Any, 0);
                Assert.Equal(Encoding.UTF8.GetBytes("开门 door1"), listener.Receive(ref from));
            }
        }

        [Fact]
        public void Send_ReturnsErrorTextWhenTheDatagramIsTooLarge()
        {
            // 70000 one-byte characters exceed the largest UDP datagram, so Send returns its error
            // text instead of throwing.
            string ret = new FireCmd().Send(new string('x', 70000));
            Assert.StartsWith("发送出错 ", ret);
        }

        [Fact]
        public void Msg_PrefixesItsInput()
        {
            Assert.Equal("调用dll方法：abc", Test.Msg("abc"));
        }
    }
}
