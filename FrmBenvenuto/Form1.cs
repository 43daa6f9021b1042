using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using JalrorenXml;

namespace FrmBenvenuto
{
    /// <summary>
    /// The program's service form: never shown here; FrmWinScontrino uses its data checks and
    /// its tracing.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// True when the text has the form of an e-mail address: name@domain.tld
        /// </summary>
        public bool IsValidEmail(string email)
        {
            return Regex.IsMatch(email, @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.[A-Za-z]{2,}$");
        }

        /// <summary>
        /// Keeps letters, digits and the characters of an address (. @ _ -); drops the rest.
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
        /// Sends the text as a trace to the Jalroren service without blocking the window. The
        /// thread is a foreground one, so the process does not end before the send is done.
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
