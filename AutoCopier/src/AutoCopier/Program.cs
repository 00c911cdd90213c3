using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AutoCopier
{
    static class Program
    {
        /// <summary>
        /// Runs the main window; a logoff or shutdown reaches its SessionEnding handler. The
        /// window's handle is made first, on this thread, so that frmMain_Load's worker threads
        /// see InvokeRequired (Mono records the creating thread only after the handle exists).
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            frmMain mainForm = new frmMain();
            IntPtr handle = mainForm.Handle;
            SystemEvents.SessionEnding += new SessionEndingEventHandler(mainForm.SystemEvents_SessionEnding);
            Application.Run(mainForm);
        }
    }
}
