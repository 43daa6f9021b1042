/*
 * Starts the welcome program through Pilota, fills its three fields, clicks its button or contract
 * label and answers each message box. It then checks what reached the logs in ambiente.Jalroren
 * and the mails in ambiente.Servizi, and the values saved under HKLM. Tests tag their input with u
 * so they can find their own records among those left by earlier tests in the shared collection.
 * Most tests end with ChiudiConSi, because closing the window asks for confirmation and Main only
 * returns after a Yes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Jalroren.Tests
{
    /// <summary>
    /// The welcome window's jobs, from the program's Main, against the stand-ins.
    /// </summary>
    [Collection("Stand-in")]
    public class FrmWinScontrinoTests
    {
        /// <summary>
        /// The program saves MESSAGGIOBENVENUTO and STAMPAPIVA under this HKLM key, which is where
        /// Valore reads them.
        /// </summary>
        private const string Chiave = @"SOFTWARE\WOW6432Node\WinScontrino";
        private const string Titolo = "WinScontrino - Il tuo nuovo registratore di cassa";
        /// <summary>
        /// Caption and text of the exit question, joined by '|' in the same form that
        /// Pilota.Rispondi returns.
        /// </summary>
        private const string Domanda = Titolo + "|Sei sicuro di voler uscire dal software WinScontrino?";
        private readonly Ambiente ambiente;
        /// <summary>
        /// Twelve hex characters taken from a fresh GUID. Putting them in names and addresses lets
        /// a test tell its own log and mail records from older ones.
        /// </summary>
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 12);

        public FrmWinScontrinoTests(Ambiente ambiente)
        {
            this.ambiente = ambiente;
            // Deletes the whole key, and does not throw if the key is absent. Values saved by an
            // earlier test cannot then satisfy or break the Null and equality checks here.
            Registry.LocalMachine.DeleteSubKeyTree(Chiave, false);
        }

        private int Chiusure()
        {
            // Counts only closing traces with this exact description, across the whole shared log.
            return ambiente.Jalroren.Registro().Count(r => (string)r["Descrizione"] == "Chiuso Form di benvenuto (Mannaggia)");
        }

        /// <summary>
        /// Closes the window answering Yes and waits for the closing trace.
        /// </summary>
        private void ChiudiConSi(Pilota p)
        {
            // Counting first means the wait below is satisfied only by a trace written by this
            // close, not by traces from earlier tests.
            int prima = Chiusure();
            p.Chiudi();
            Assert.Equal(Domanda, p.Rispondi(DialogResult.Yes));
            Assert.True(p.Terminato());
            // Waits until records containing this text number prima + 1. Requiring exactly that
            // count also fails if one close writes two traces.
            Assert.Equal(prima + 1, ambiente.Jalroren.Attendi("Chiuso Form di benvenuto", prima + 1).Count);
        }

        private static object Valore(string nome)
        {
            // OpenSubKey returns null for a missing key, and the '?.' turns that into null. A
            // missing key and a missing value therefore both read as null.
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(Chiave))
            {
                return k?.GetValue(nome);
            }
        }

        [Fact]
        public void Avvio_mostra_logo_campi_con_segnaposto_pulsante_e_piede()
        {
            using (Pilota p = new Pilota())
            {
                Assert.Equal(Titolo, p.Leggi(f => f.Text));
                Assert.True(p.Leggi(f => f.Controls.Find("panel12", true)[0].Visible && f.Controls.Find("panel12", true)[0].BackgroundImage != null));
                Assert.Equal("Denominazione o ragione sociale|Indirizzo e-Mail|Partita IVA:", p.Leggi(f => f.DenominazioneText.PlaceholderText + "|" + f.EmailText.PlaceholderText + "|" + f.PartitaIvaText.PlaceholderText));
                // Joining the three texts lets one check prove that every field starts empty.
                Assert.Equal("", p.Leggi(f => f.DenominazioneText.Text + f.EmailText.Text + f.PartitaIvaText.Text));
                Assert.Equal("Entra in WinScontrino", p.Leggi(f => f.Controls.Find("BtnEntraInWinScontrino", true)[0].Text));
                Assert.True(p.Leggi(f => f.Controls.Find("panel2", true)[0].Visible && f.Controls.Find("LblContratto", true)[0].Visible));
                ChiudiConSi(p);
            }
        }

        [Fact]
        public void Campo_vuoto_avvisa_e_torna_alla_denominazione_senza_inviare()
        {
            using (Pilota p = new Pilota())
            {
                p.Compila("Bar " + u, u + "@esempio.it", "");
                // Focus is moved away first, so that finding it back on DenominazioneText
                // afterwards shows the handler moved it there.
                p.Leggi(f => f.EmailText.Focus());
                p.Premi("BtnEntraInWinScontrino");
                Assert.StartsWith("WinScontrino|Ti chiediamo di inserire le tue informazioni", p.Rispondi(DialogResult.OK));
                // Polls up to 40 × 50 ms, two seconds, because focus changes on the UI thread
                // after the box has closed.
                for (int i = 0; i < 40 && !p.Leggi(f => f.DenominazioneText.ContainsFocus); i++) Thread.Sleep(50);
                Assert.True(p.Leggi(f => f.DenominazioneText.ContainsFocus));
                // With a field empty, nothing tagged with u may appear in either log, and nothing
                // may be saved.
                Assert.DoesNotContain(ambiente.Servizi.Registro(), r => r.ToString().Contains(u));
                Assert.DoesNotContain(ambiente.Jalroren.Registro(), r => r.ToString().Contains(u));
                Assert.Null(Valore("MESSAGGIOBENVENUTO"));
                ChiudiConSi(p);
            }
        }

        [Fact]
        public void Email_malformata_avvisa_e_traccia_l_indirizzo_pulito()
        {
            using (Pilota p = new Pilota())
            {
                // The address has '!', a space, '#' and a double '@'. The trace expected below
                // keeps the letters and both '@' but drops the other three, turning "mario!" + u +
                // " #@@esempio" into "mario" + u + "@@esempio".
                p.Compila("Bar " + u, "mario!" + u + " #@@esempio", "12345678903");
                p.Premi("BtnEntraInWinScontrino");
                Assert.StartsWith("WinScontrino|Ti chiediamo di inserire un email formalmente valida", p.Rispondi(DialogResult.OK));

                JObject traccia = ambiente.Jalroren.Attendi("EMAIL:mario" + u + "@@esempio").Single();
                Assert.Equal("writeLogEnh2", (string)traccia["operazione"]);
                // The version in the trace must equal the version of the assembly holding
                // FrmBenvenuto.Form1.
                Assert.Equal(typeof(FrmBenvenuto.Form1).Assembly.GetName().Version.ToString(), (string)traccia["Versione"]);
                Assert.Contains(Environment.MachineName, (string)traccia["DatiPc"]);
                Assert.Null(Valore("MESSAGGIOBENVENUTO"));
                ChiudiConSi(p);
            }
        }

        [Fact]
        public void Dati_giusti_inviano_due_mail_salvano_e_chiudono()
        {
            string email = u + "@esempio.it";
            using (Pilota p = new Pilota())
            {
                p.Compila("Bar " + u, email, "12345678903");
                p.Premi("BtnEntraInWinScontrino");
                // The box has an empty caption, so the returned text starts with '|'.
                Assert.StartsWith("|Ti abbiamo appena mandato una mail a " + email, p.Rispondi(DialogResult.OK));
                Assert.True(p.Terminato());

                // Waits for two mail records containing the address. The first is a summary sent
                // to a fixed inbox, the second goes to the user and carries the manual.
                JObject[] mail = ambiente.Servizi.Attendi(email, 2).ToArray();
                Assert.Equal("info@jalroren.example", (string)mail[0]["to"]);
                Assert.Equal(email + " WinScontrino Compilato Form di benvenuto", (string)mail[0]["subject"]);
                // The body lists each field as "Label :value<br>", with the space before the
                // colon.
                Assert.Equal("Denominazione :Bar " + u + "<br>Email :" + email + "<br>Partita IVA :12345678903<br>", (string)mail[0]["body"]);
                Assert.Equal(email, (string)mail[1]["to"]);
                Assert.Contains("ManualeWinScontrino.pdf", File.ReadAllText((string)mail[1]["file"]));

                // These two settings are read through the window's own ReadKey, while the VAT
                // number is read from the HKLM key.
                Assert.Equal("1", p.Finestra.ReadKey("MessaggioBenvenuto"));
                Assert.Equal("Bar " + u, p.Finestra.ReadKey("StampaDenominazione"));
                Assert.Equal("12345678903", Valore("STAMPAPIVA"));
            }
        }

        [Fact]
        public void Servizi_irraggiungibile_traccia_l_errore_e_salva_comunque()
        {
            // Stops the mail service. The finally block restarts it so that later tests in the
            // collection find it running, even if an assertion fails.
            ambiente.Servizi.Ferma();
            try
            {
                using (Pilota p = new Pilota())
                {
                    p.Compila("Bar " + u, u + "@esempio.it", "12345678903");
                    p.Premi("BtnEntraInWinScontrino");
                    // When the service cannot be reached, the box no longer mentions a mail, yet
                    // the program still goes on and Main ends.
                    Assert.Equal("|Adesso si aprirà il software fiscale WinScontrino.", p.Rispondi(DialogResult.OK));
                    Assert.True(p.Terminato());

                    // The failed send is logged once. Its description starts with "Errore:" and
                    // ends with the same body the summary mail would have carried.
                    string errore = (string)ambiente.Jalroren.Attendi("Denominazione :Bar " + u).Single()["Descrizione"];
                    Assert.StartsWith("Errore:", errore);
                    Assert.EndsWith("Partita IVA :12345678903<br>", errore);
                    Assert.Equal("Bar " + u, p.Finestra.ReadKey("StampaDenominazione"));
                }
            }
            finally
            {
                ambiente.Servizi.Avvia();
            }
        }

        [Fact]
        public void Regole_dell_indirizzo_e_mail()
        {
            // The address helpers are called on a bare Form1 created here, with no Pilota and no
            // program running.
            using (FrmBenvenuto.Form1 generale = new FrmBenvenuto.Form1())
            {
                Assert.True(generale.IsValidEmail("mario.rossi-1@posta.esempio.it"));
                // Rejected in turn: no '@', no dot in the domain, a double '@', a space, an empty
                // local part, a domain starting with a dot. Passing the case as the message names
                // the one that failed.
                foreach (string errata in new[] { "mario", "mario@esempio", "mario@@esempio.it", "ma rio@esempio.it", "@esempio.it", "mario@.it" })
                {
                    Assert.False(generale.IsValidEmail(errata), errata);
                }
                // The space, '<', '>' and ';' are removed, while letters, digits, '.', '_', '-'
                // and '@' stay.
                Assert.Equal("m.rossi_1-x@esempio.it", generale.RemoveSpecialCharacters("m.rossi_1-x <@esempio.it>;"));
            }
        }

        [Fact]
        public void Chiusura_chiede_conferma_No_resta_Si_traccia_e_termina()
        {
            using (Pilota p = new Pilota())
            {
                p.Chiudi();
                Assert.Equal(Domanda, p.Rispondi(DialogResult.No));
                // After No, Main must still be running a second later, with the window still
                // shown.
                Assert.False(p.Terminato(1000));
                Assert.True(p.Leggi(f => f.Visible));
                ChiudiConSi(p);
            }
        }

        [Fact]
        public void Contratto_apre_la_pagina_dei_termini()
        {
            // Mono on Linux has no URL opener: it looks the address up as a program along PATH. A
            // recorder placed there notes the address that the label hands over.
            string bin = Path.Combine(Ambiente.Base, "bin"), aperti = Path.Combine(Ambiente.Base, "aperti.txt");
            string registratore = Path.Combine(bin, "https:", "www.jalroren.example", "TerminiECondizioni");
            Directory.CreateDirectory(Path.GetDirectoryName(registratore));
            // The script appends $0, the path it was started by, to aperti. That path ends with
            // the address the label handed over.
            File.WriteAllText(registratore, "#!/bin/sh\necho \"$0\" >> '" + aperti + "'\n");
            // Without the execute bit the file could not be run as a program.
            Process.Start(new ProcessStartInfo("chmod", "+x '" + registratore + "'") { UseShellExecute = false }).WaitForExit();
            // Puts bin first on PATH for the rest of this test process, so the recorder is found
            // before anything else.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));

            using (Pilota p = new Pilota())
            {
                p.Premi("LblContratto");
                // Polls for up to 100 × 100 ms, ten seconds, because the label starts the program
                // without waiting for it.
                for (int i = 0; i < 100 && !File.Exists(aperti); i++) Thread.Sleep(100);
                // aperti only grows, so the file is trimmed and only its end is checked, which is
                // the line this click wrote.
                Assert.EndsWith("https://www.jalroren.example/TerminiECondizioni", File.ReadAllText(aperti).Trim());
                ChiudiConSi(p);
            }
        }
    }
}
