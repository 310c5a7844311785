using System;
using System.Windows.Forms;

namespace WinFormApp
{
    /// <summary>
    /// Main program entry point
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Application entry point
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new USER_Search());
        }
    }
}
