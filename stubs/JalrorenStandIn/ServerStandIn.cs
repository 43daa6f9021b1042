// Stand-in: a local SOAP server in place of the Jalroren web service (JalrorenSRV) and of the
// "Servizi" service (InviaEmail), which can't be had here. It reads each SOAP 1.1 request and
// stores it: every request with all of its fields in registro.jsonl, attachments in
// allegati/<id>/, mails in posta/<id>.eml. No canned answers.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace JalrorenStandIn
{
    /// <summary>
    /// HTTP server that answers the operations of both SOAP services and keeps what it receives.
    /// </summary>
    public class ServerStandIn
    {
        private const string Ns = "http://tempuri.org/";
        private readonly HttpListener listener = new HttpListener();
        private readonly string cartella;
        private readonly object blocco = new object();
        private int contatore;

        public ServerStandIn(string indirizzo, string cartella)
        {
            this.cartella = cartella;
            listener.Prefixes.Add(indirizzo);
        }

        public void Start()
        {
            Directory.CreateDirectory(cartella);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext contesto = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Gestisci(contesto));
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            // Stop ends IsListening, so the accept loop above ends too; Close alone leaves it set
            // under Mono and the loop spinning.
            listener.Stop();
            listener.Close();
        }

        private void Gestisci(HttpListenerContext contesto)
        {
            string risposta;
            try
            {
                XmlDocument richiesta = new XmlDocument();
                richiesta.Load(contesto.Request.InputStream);
                XmlElement corpo = richiesta.DocumentElement.ChildNodes.OfType<XmlElement>().First(e => e.LocalName == "Body");
                XmlElement operazione = corpo.ChildNodes.OfType<XmlElement>().First();
                risposta = Esegui(operazione);
                contesto.Response.StatusCode = 200;
            }
            catch (Exception ex)
            {
                risposta = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>";
                contesto.Response.StatusCode = 500;
            }
            byte[] dati = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + risposta + "</soap:Body></soap:Envelope>");
            contesto.Response.KeepAlive = false;
            contesto.Response.ContentType = "text/xml; charset=utf-8";
            contesto.Response.ContentLength64 = dati.Length;
            contesto.Response.OutputStream.Write(dati, 0, dati.Length);
            contesto.Response.Close();
        }

        /// <summary>
        /// Records the request, saves its attachments and mail, and returns the response body.
        /// </summary>
        private string Esegui(XmlElement operazione)
        {
            string nome = operazione.LocalName;
            DateTime ricevuto = DateTime.Now;
            string id = ricevuto.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref contatore);
            JObject record = new JObject { ["operazione"] = nome, ["id"] = id, ["ricevuto"] = ricevuto.ToString("o") };
            JArray allegati = new JArray();

            foreach (XmlElement campo in operazione.ChildNodes.OfType<XmlElement>())
            {
                if (campo.LocalName == "streams")
                {
                    foreach (XmlElement stream in campo.ChildNodes.OfType<XmlElement>())
                    {
                        allegati.Add(SalvaAllegato(id, Figlio(stream, "stream_name"), Convert.FromBase64String(Figlio(stream, "stream"))));
                    }
                }
                else if (nome == "sendMessage" && campo.LocalName == "listaAllegati" && campo.InnerText.Length > 0)
                {
                    foreach (JObject allegato in JArray.Parse(campo.InnerText))
                    {
                        allegati.Add(SalvaAllegato(id, (string)allegato["nomefile"], Convert.FromBase64String((string)allegato["base64filecontent"])));
                    }
                }
                else
                {
                    record[campo.LocalName] = campo.InnerText;
                }
            }
            if (allegati.Count > 0) record["allegati"] = allegati;

            string esito = "Server_InvioCompletato";
            if (nome == "isActiveVAT" && !PartitaIvaValida((string)record["piva"])) esito = "Server_PartitaIvaNonValida";
            if (nome == "sendEmail" || nome == "InviaEmail") record["file"] = SalvaMail(id, record, nome == "InviaEmail" ? "body" : "messaggio");
            record["esito"] = esito;

            lock (blocco)
            {
                File.AppendAllText(Path.Combine(cartella, "registro.jsonl"), record.ToString(Newtonsoft.Json.Formatting.None) + "\n");
            }

            if (nome == "InviaEmail") return "<InviaEmailResponse xmlns=\"" + Ns + "\" />";
            if (nome == "isActiveVAT") esito = "<result>" + esito + "</result>";
            return "<" + nome + "Response xmlns=\"" + Ns + "\"><" + nome + "Result>" + esito + "</" + nome + "Result></" + nome + "Response>";
        }

        private static string Figlio(XmlElement padre, string nome)
        {
            return padre.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == nome).Select(e => e.InnerText).FirstOrDefault() ?? "";
        }

        private string SalvaAllegato(string id, string nomeFile, byte[] contenuto)
        {
            string percorso = Path.Combine(cartella, "allegati", id, Path.GetFileName(nomeFile));
            Directory.CreateDirectory(Path.GetDirectoryName(percorso));
            File.WriteAllBytes(percorso, contenuto);
            return percorso;
        }

        /// <summary>
        /// A mail as an .eml file: each field as a header, then the body.
        /// </summary>
        private string SalvaMail(string id, JObject record, string campoCorpo)
        {
            StringBuilder testo = new StringBuilder();
            foreach (JProperty campo in record.Properties().Where(p => p.Name != campoCorpo))
            {
                testo.Append(campo.Name).Append(": ").Append((string)campo.Value).Append("\r\n");
            }
            testo.Append("\r\n").Append((string)record[campoCorpo]);
            string percorso = Path.Combine(cartella, "posta", id + ".eml");
            Directory.CreateDirectory(Path.GetDirectoryName(percorso));
            File.WriteAllText(percorso, testo.ToString());
            return percorso;
        }

        /// <summary>
        /// Italian VAT number: 11 digits, the last one is the check digit.
        /// </summary>
        public static bool PartitaIvaValida(string piva)
        {
            if (piva == null || piva.Length != 11 || !piva.All(c => c >= '0' && c <= '9')) return false;
            int somma = 0;
            for (int i = 0; i < 10; i++)
            {
                int cifra = piva[i] - '0';
                if (i % 2 == 1)
                {
                    cifra *= 2;
                    if (cifra > 9) cifra -= 9;
                }
                somma += cifra;
            }
            return (10 - somma % 10) % 10 == piva[10] - '0';
        }
    }
}
