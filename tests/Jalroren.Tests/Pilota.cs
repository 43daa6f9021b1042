using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FrmBenvenuto;

namespace Jalroren.Tests
{
    /// <summary>
    /// Starts the welcome program from its Main on an STA thread and drives its window: clicks
    /// controls and answers message boxes, as a person would.
    /// </summary>
    public class Pilota : IDisposable
    {
        private readonly Thread ui;
        private readonly HashSet<Form> risposti = new HashSet<Form>();

        public Pilota()
        {
            ui = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FrmBenvenuto.exe")));
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Finestra = (FrmWinScontrino)Attendi(f => f is FrmWinScontrino);
        }

        public FrmWinScontrino Finestra { get; }

        public T Leggi<T>(Func<FrmWinScontrino, T> lettura)
        {
            return (T)Finestra.Invoke(lettura, Finestra);
        }

        public void Compila(string denominazione, string email, string partitaIva)
        {
            Leggi(f => f.DenominazioneText.Text = denominazione);
            Leggi(f => f.EmailText.Text = email);
            Leggi(f => f.PartitaIvaText.Text = partitaIva);
        }

        /// <summary>
        /// Clicks the named control; does not wait for the handler, which may open message boxes.
        /// </summary>
        public void Premi(string nome)
        {
            Control controllo = Finestra.Controls.Find(nome, true).Single();
            MethodInfo clic = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            Finestra.BeginInvoke((Action)(() => clic.Invoke(controllo, new object[] { EventArgs.Empty })));
        }

        public void Chiudi()
        {
            Finestra.BeginInvoke((Action)Finestra.Close);
        }

        /// <summary>
        /// Waits for the next message box, returns its caption and text, and closes it with the answer.
        /// </summary>
        public string Rispondi(DialogResult risposta)
        {
            Form messaggio = Attendi(f => !(f is FrmWinScontrino) && !risposti.Contains(f));
            risposti.Add(messaggio);
            return (string)messaggio.Invoke((Func<string>)(() =>
            {
                string testo = messaggio.Text + "|" + messaggio.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messaggio);
                messaggio.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == risposta.ToString()).PerformClick();
                return testo;
            }));
        }

        /// <summary>
        /// True when the program's Main has ended within the given time.
        /// </summary>
        public bool Terminato(int millisecondi = 15000)
        {
            return ui.Join(millisecondi);
        }

        /// <summary>
        /// After a failed test, closes the window left open without the question, for the next tests.
        /// </summary>
        public void Dispose()
        {
            if (Terminato(0)) return;
            Finestra.Invoke((Action)(() =>
            {
                typeof(FrmWinScontrino).GetField("ChiudoHaCompilato", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Finestra, true);
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Finestra).ToList()) f.Close();
                Finestra.Close();
            }));
            Terminato();
        }

        private static Form Attendi(Func<Form, bool> condizione)
        {
            for (int i = 0; i < 300; i++, Thread.Sleep(50))
            {
                try
                {
                    Form trovata = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsHandleCreated && f.Visible && condizione(f));
                    if (trovata != null) return trovata;
                }
                catch (InvalidOperationException) { }
            }
            throw new TimeoutException("Nessuna finestra attesa");
        }
    }
}
