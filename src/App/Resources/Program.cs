/*
 * Runs the main form on an STA thread with visual styles enabled; any exception that escapes the
 * message loop is logged as fatal, its message is shown, and the application exits.
 */
using System;
using System.Windows.Forms;
using HTMLminify;
using VXNFramework.Logging;

namespace App.Resources
{
    internal static class Program
    {
        [STAThread]
        public static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new HTMLminifyForm());
            }
            catch (Exception e)
            {
                VXNLog.Fatal( e, ResourceStrings.LookupString(36259) );
                MessageBox.Show(e.Message);
                Application.ExitThread();
                Application.Exit();
            }
        }
    }
}
