/*
 * Calls JalrorenWs and its static helpers as a program would, then reads back through
 * ambiente.Jalroren the records each call produced, checking operation names and field values.
 * Every test builds its file names, descriptions or messages from a fresh GUID and finds its
 * records by that text, so records from other tests in the collection do not interfere. The
 * Track2, TestAndSend and TestnKeyAndSend tests also read the HKCU values the library writes for
 * each key. Two tests stop the service or point at a closed port to check the failure result, and
 * that a failed send leaves the stored value unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using JalrorenXml;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Jalroren.Tests
{
    /// <summary>
    /// The library's jobs, called as a program calls them, against the stand-in.
    /// </summary>
    [Collection("Stand-in")]
    public class JalrorenWsTests
    {
        /// <summary>
        /// Shared by the whole collection, so every count and lookup must filter by the calling
        /// test's own GUID text.
        /// </summary>
        private readonly StandIn jalroren;

        public JalrorenWsTests(Ambiente ambiente)
        {
            jalroren = ambiente.Jalroren;
        }

        /// <summary>
        /// 32 hex characters with no dashes, used as keys and as text to search for.
        /// </summary>
        private static string Unico()
        {
            return Guid.NewGuid().ToString("N");
        }

        private static string ChiaveApp
        {
            // Follows the HKCU key the library writes, named after the entry assembly. Letto reads
            // the values stored for each key there.
            get { return @"Software\Jalroren2\" + System.Reflection.Assembly.GetEntryAssembly().GetName().Name; }
        }

        private static string Letto(string chiave)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(ChiaveApp))
            {
                // Null when the key or the value is missing, which is how a test shows that
                // nothing was stored.
                return (string)k?.GetValue(chiave);
            }
        }

        [Fact]
        public void FatturaInviata_registra_la_fattura()
        {
            string file = "fattura-" + Unico() + ".xml";
            using (JalrorenWs ws = new JalrorenWs())
            {
                Assert.Equal(EventResult.Server_InvioCompletato, ws.FatturaInviata(42, file, "12345678903", 3));
            }

            // Single also fails if the call was recorded twice.
            JObject r = jalroren.Attendi(file).Single();
            Assert.Equal("sentInvoices", (string)r["operazione"]);
            Assert.Equal("42", (string)r["Cod"]);
            Assert.Equal("12345678903", (string)r["PartitaIva"]);
            Assert.Equal("3", (string)r["NFatture"]);
            // AppName is not passed by the caller; the library fills it in itself.
            Assert.Equal("Jalroren.Tests", (string)r["AppName"]);
        }

        [Fact]
        public void I_cinque_log_registrano_tutti_i_campi()
        {
            string d = Unico();
            // A fixed time makes DtPrimaVolta checkable as exact text, in year-month-day
            // hours:minutes:seconds form.
            DateTime quando = new DateTime(2026, 12, 1, 8, 30, 15);
            using (JalrorenWs ws = new JalrorenWs())
            {
                // Each of the five calls tags its description with d plus its own suffix, so the
                // records can be keyed by description below.
                Assert.Equal(EventResult.Server_InvioCompletato, ws.ScriviLogs(quando, "App", "P1", "L1", d + "-log"));
                Assert.Equal(EventResult.Server_InvioCompletato, ws.ScriviLogsEnh(quando, "App", "P2", "L2", d + "-enh", "Ditta2", "Tipo2"));
                Assert.Equal(EventResult.Server_InvioCompletato, ws.ScriviLogsEnh2(quando, "App", "P3", "L3", d + "-enh2", "Ditta3", "Tipo3", "Ver3", "Pc3"));
            }
            Assert.Equal(EventResult.Server_InvioCompletato, JalrorenWs.WriteEnhLog(quando, "App", "P4", "L4", d + "-wenh", "Ditta4", "Tipo4"));
            Assert.Equal(EventResult.Server_InvioCompletato, JalrorenWs.WriteEnhLog2(quando, "App", "P5", "L5", d + "-wenh2", "Ditta5", "Tipo5", "Ver5", "Pc5"));

            // ToDictionary throws on a repeated description, so a duplicated record also fails the
            // test.
            Dictionary<string, JObject> r = jalroren.Attendi(d, 5).ToDictionary(x => (string)x["Descrizione"]);
            Assert.Equal("writeLog", (string)r[d + "-log"]["operazione"]);
            Assert.Equal("2026-12-01 08:30:15", (string)r[d + "-log"]["DtPrimaVolta"]);
            Assert.Equal("L1", (string)r[d + "-log"]["Licenza"]);
            Assert.Equal("P1", (string)r[d + "-log"]["PartitaIva"]);
            Assert.Equal("Tipo2", (string)r[d + "-enh"]["Tipo"]);
            Assert.Equal("Ditta2", (string)r[d + "-enh"]["Ditta"]);
            Assert.Equal("Tipo4", (string)r[d + "-wenh"]["Tipo"]);
            // Both the instance ScriviLogsEnh2 and the static WriteEnhLog2 must yield writeLogEnh2
            // records carrying all four extra fields; n picks which record is checked.
            foreach (string n in new[] { "3", "5" })
            {
                JObject e = r[d + (n == "3" ? "-enh2" : "-wenh2")];
                Assert.Equal("writeLogEnh2", (string)e["operazione"]);
                Assert.Equal("Tipo" + n, (string)e["Tipo"]);
                Assert.Equal("Ver" + n, (string)e["Versione"]);
                Assert.Equal("Pc" + n, (string)e["DatiPc"]);
                Assert.Equal("Ditta" + n, (string)e["Ditta"]);
            }
        }

        [Fact]
        public void ControllaPartitaIva_distingue_valida_da_non_valida()
        {
            using (JalrorenWs ws = new JalrorenWs())
            {
                // ControllaPartitaIva returns an object whose result uses the JalrorenSRV enum,
                // not the EventResult returned by the other calls. This number is accepted, while
                // a changed last digit or a ten-digit number are rejected.
                Assert.Equal(JalrorenXml.JalrorenSRV.EventResult.Server_InvioCompletato, ws.ControllaPartitaIva("12345678903").result);
                Assert.Equal(JalrorenXml.JalrorenSRV.EventResult.Server_PartitaIvaNonValida, ws.ControllaPartitaIva("12345678901").result);
                Assert.Equal(JalrorenXml.JalrorenSRV.EventResult.Server_PartitaIvaNonValida, ws.ControllaPartitaIva("1234567890").result);
            }
        }

        [Fact]
        public void InviaAnomalia_consegna_gli_allegati_o_nessuno()
        {
            string a = Unico() + "@esempio.it", b = Unico() + "@esempio.it";
            // Includes 0 and bytes above 127, so the attachment must arrive as unchanged binary,
            // not as decoded text.
            byte[] dati = { 0, 1, 2, 250, 255 };
            using (JalrorenWs ws = new JalrorenWs())
            {
                Streams[] files = { new Streams { stream = dati, stream_name = "dump.bin" }, new Streams { stream = Encoding.UTF8.GetBytes("riga"), stream_name = "log.txt" } };
                Assert.Equal(EventResult.Server_InvioCompletato, ws.InviaAnomalia(files, a, "to@esempio.it", "cc@esempio.it"));
                // An empty attachment array with an empty cc still succeeds, and its record then
                // has no allegati field.
                Assert.Equal(EventResult.Server_InvioCompletato, ws.InviaAnomalia(new Streams[0], b, "to@esempio.it", ""));
            }

            // allegati holds the saved file paths. Their names must follow stream_name in order,
            // and their contents must match byte for byte.
            string[] allegati = jalroren.Attendi(a).Single()["allegati"].Select(x => (string)x).ToArray();
            Assert.Equal(new[] { "dump.bin", "log.txt" }, allegati.Select(Path.GetFileName));
            Assert.Equal(dati, File.ReadAllBytes(allegati[0]));
            Assert.Equal("riga", File.ReadAllText(allegati[1]));
            JObject senza = jalroren.Attendi(b).Single();
            Assert.Equal("sendReporting", (string)senza["operazione"]);
            Assert.Null(senza["allegati"]);
        }

        [Fact]
        public void inviaMessaggio_consegna_messaggio_seriale_e_allegati_decodificati()
        {
            string m = Unico();
            byte[] dati = { 7, 0, 200, 13, 10 };
            // The content travels as Base64; the saved file must hold the decoded bytes.
            List<WEAXml> allegati = new List<WEAXml> { new WEAXml { nomefile = "fattura.xml", base64filecontent = Convert.ToBase64String(dati) } };
            using (JalrorenWs ws = new JalrorenWs())
            {
                Assert.Equal(EventResult.Server_InvioCompletato, ws.inviaMessaggio(2, "a@esempio.it", "12345678903", m, "Ditta", "SER-9", allegati));
            }

            JObject r = jalroren.Attendi(m).Single();
            // The service receives the message and the serial joined by "**".
            Assert.Equal(m + "**SER-9", (string)r["messaggio"]);
            Assert.Equal("2", (string)r["tipo"]);
            string file = (string)r["allegati"].Single();
            Assert.Equal("fattura.xml", Path.GetFileName(file));
            Assert.Equal(dati, File.ReadAllBytes(file));
        }

        [Fact]
        public void inviaMail_consegna_la_mail()
        {
            string m = "Testo " + Unico();
            using (JalrorenWs ws = new JalrorenWs())
            {
                Assert.Equal(EventResult.Server_InvioCompletato, ws.inviaMail("mittente@esempio.it", m, "nessuno"));
            }

            // The record points to a file holding the mail. Its headers include the sender, and
            // after a blank CRLF line the body ends with the text.
            string mail = File.ReadAllText((string)jalroren.Attendi(m).Single()["file"]);
            Assert.Contains("emailFrom: mittente@esempio.it", mail);
            Assert.EndsWith("\r\n\r\n" + m, mail);
        }

        [Fact]
        public void Track2_invia_sempre_e_TestAndSend_una_volta()
        {
            string k = Unico();
            // Track2 sends on every call, so two calls give two records, and it leaves a non-empty
            // value under k.
            JalrorenWs.Track2(k, k + "-track", "Lic", "Ditta", "P", "1.2", "Pc", "T");
            JalrorenWs.Track2(k, k + "-track", "Lic", "Ditta", "P", "1.2", "Pc", "T");
            Assert.Equal(2, jalroren.Attendi(k + "-track", 2).Count);
            Assert.False(string.IsNullOrEmpty(Letto(k)));

            string u = Unico();
            JalrorenWs.TestAndSend(u, u + "-once", "Lic");
            JalrorenWs.TestAndSend(u, u + "-once", "Lic");
            // Read without waiting: both calls have already returned, and TestAndSend must have
            // sent only the first time.
            Assert.Single(jalroren.Registro(), r => (string)r["Descrizione"] == u + "-once");
            Assert.False(string.IsNullOrEmpty(Letto(u)));
        }

        [Fact]
        public void Servizio_irraggiungibile_restituisce_Client_Eccezione_e_scrive_il_log()
        {
            string file = "irraggiungibile-" + Unico();
            // Nothing listens on port 1 of the loopback address, so each call fails to connect and
            // the error log gets a WebException.
            using (JalrorenWs ws = new JalrorenWs() { url = "http://127.0.0.1:1/WebService.asmx" })
            {
                Assert.Equal(EventResult.Client_Eccezione, ws.FatturaInviata(1, file, "", 1));
                Assert.Equal(JalrorenXml.JalrorenSRV.EventResult.Client_Eccezione, ws.ControllaPartitaIva("12345678903").result);
            }
            Assert.Contains("WebException", File.ReadAllText(Ambiente.LogErrori));
        }

        [Fact]
        public void TestnKeyAndSend_si_ferma_a_chiamateMax()
        {
            string k = Unico();
            // Five calls with a maximum of 3 send only three times, and the stored value then
            // starts with "3_".
            for (int i = 0; i < 5; i++) JalrorenWs.TestnKeyAndSend(k, 3, k, "Lic", "Ditta", "P", "T");

            Assert.Equal(3, jalroren.Registro().Count(r => (string)r["Descrizione"] == k));
            Assert.StartsWith("3_", Letto(k));
        }

        [Fact]
        public void TestnKeyAndSend_zero_sempre_negativo_mai_e_invio_fallito_non_conta()
        {
            string z = Unico(), n = Unico();
            // With a maximum of 0 every call sends and the value starts with "@_". With -1 nothing
            // is sent or stored.
            for (int i = 0; i < 3; i++) JalrorenWs.TestnKeyAndSend(z, 0, z, "Lic", "Ditta", "P", "T");
            JalrorenWs.TestnKeyAndSend(n, -1, n, "Lic", "Ditta", "P", "T");
            Assert.Equal(3, jalroren.Registro().Count(r => (string)r["Descrizione"] == z));
            Assert.StartsWith("@_", Letto(z));
            Assert.DoesNotContain(jalroren.Registro(), r => (string)r["Descrizione"] == n);
            Assert.Null(Letto(n));

            string f = Unico();
            // One successful call with a maximum of 2 stores the value kept as prima.
            JalrorenWs.TestnKeyAndSend(f, 2, f, "Lic", "Ditta", "P", "T");
            string prima = Letto(f);
            jalroren.Ferma();
            try
            {
                JalrorenWs.TestnKeyAndSend(f, 2, f, "Lic", "Ditta", "P", "T");
            }
            finally
            {
                // Restarted in finally so that later tests find the service running, even if the
                // call throws.
                jalroren.Avvia();
            }
            // The failed send left the stored value as it was, so the next successful call still
            // counts and brings it to "2_".
            Assert.Equal(prima, Letto(f));
            JalrorenWs.TestnKeyAndSend(f, 2, f, "Lic", "Ditta", "P", "T");
            Assert.StartsWith("2_", Letto(f));
        }
    }
}
