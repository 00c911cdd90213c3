using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AutoCopier
{
    static class Program
    {
        /// <summary>
        /// Runs the main window; a logoff or shutdown reaches its SessionEnding handler.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            frmMain mainForm = new frmMain();
            SystemEvents.SessionEnding += new SessionEndingEventHandler(mainForm.SystemEvents_SessionEnding);
            Application.Run(mainForm);
        }
    }
}
