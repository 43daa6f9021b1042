using System;
using System.Windows.Forms;

namespace FrmBenvenuto
{
    static class Program
    {
        /// <summary>
        /// Punto di ingresso principale dell'applicazione: apre la finestra di benvenuto.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmWinScontrino());
        }
    }
}
