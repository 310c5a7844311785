using System;
using ElveDor;

namespace ElveDorExample
{
    /// <summary>
    /// Sends each command-line argument to 127.0.0.1:4327 with FireCmd.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            var fireCmd = new FireCmd();
            foreach (string strCmd in args)
            {
                Console.WriteLine(Test.Msg(strCmd));
                // Send returns "" once the datagram is sent, or the error text.
                Console.WriteLine("Send: \"" + fireCmd.Send(strCmd) + "\"");
            }
        }
    }
}
