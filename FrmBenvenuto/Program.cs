using System;
using System.Windows.Forms;

namespace FrmBenvenuto
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: opens the welcome window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Under Mono a synchronous WCF call on the window's thread, with the Windows Forms
            // synchronization context installed, sometimes waits until its timeout; the program
            // has no asynchronous code, so it does without that context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmWinScontrino());
        }
    }
}
