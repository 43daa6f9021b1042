using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using JalrorenXml;

namespace FrmBenvenuto
{
    /// <summary>
    /// Form di servizio del programma: qui non viene mai mostrata, FrmWinScontrino ne usa i
    /// controlli sui dati e il tracciamento.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Vero quando il testo ha la forma di un indirizzo e-mail: nome@dominio.estensione
        /// </summary>
        public bool IsValidEmail(string email)
        {
            return Regex.IsMatch(email, @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.[A-Za-z]{2,}$");
        }

        /// <summary>
        /// Tiene lettere, cifre e i caratteri di un indirizzo (. @ _ -); toglie gli altri.
        /// </summary>
        public string RemoveSpecialCharacters(string testo)
        {
            StringBuilder pulito = new StringBuilder();
            foreach (char c in testo)
            {
                if (char.IsLetterOrDigit(c) || c == '.' || c == '@' || c == '_' || c == '-') pulito.Append(c);
            }
            return pulito.ToString();
        }

        /// <summary>
        /// Invia il testo come traccia al servizio Jalroren senza bloccare la finestra. Il thread
        /// non è in background: il processo non termina prima che l'invio sia concluso.
        /// </summary>
        public void TracciamentoAsincrono(string descrizione)
        {
            string versione = typeof(Form1).Assembly.GetName().Version.ToString();
            string datiPc = Environment.MachineName + " - " + Environment.OSVersion + " - " + Environment.UserName;
            new Thread(() =>
            {
                try
                {
                    JalrorenWs.Track2("", descrizione, "", "", "", versione, datiPc, "");
                }
                catch (Exception) { }
            }) { IsBackground = false }.Start();
        }
    }
}
