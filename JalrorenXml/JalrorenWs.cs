/*
 * Wraps calls to the JalrorenSRV web service so that failures come back as result codes and are
 * not thrown. Each instance method follows the same path. It builds a logger for that call,
 * creates a new service proxy, points it at `url` when that is set, sets a timeout and calls one
 * remote operation with the entry assembly's name. It then maps the reply to an `EventResult`, and
 * any exception becomes `Client_Eccezione` and is logged. The static helpers add a stored key
 * value under `key_master` plus the app name, and they write it only after
 * `Server_InvioCompletato`, so they can tell whether earlier sends succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Extensions;
using Newtonsoft.Json;

namespace JalrorenXml
{
    [Serializable]
    public class JalrorenWs : IDisposable
    {
        public static List<string> LOGINAUTH = new List<string>() { "JalroRen2", "WinView" };
        /// <summary>
        /// Base of the storage path used by the static helpers; each application keeps its values
        /// under this path followed by the entry assembly's name, e.g. `Software\Jalroren2\` plus
        /// `MyApp`.
        /// </summary>
        private static string key_master = @"Software\Jalroren2\";


        // IDisposable
        public void Dispose()
        {
            // Forces a full garbage collection and releases nothing else, because the instance
            // holds only the `url` and assembly properties; the static helpers rely on it only
            // through their `using` blocks.
            GC.Collect();
        }

        /// <summary>
        /// Invio di una fattura
        /// </summary>
        /// <param name="Cod"></param>
        /// <param name="Filename"></param>
        /// <param name="PartitaIva"></param>
        /// <param name="NFatture"></param>
        /// <returns></returns>
        public EventResult FatturaInviata(Int32 Cod, string Filename, string PartitaIva, Int32 NFatture)
        {
            EventResult result = EventResult.Nessuno;

            // The logger is built per call and is stamped with the entry assembly's version, so
            // every error logged here carries the version of the host application rather than of
            // this library.
            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            LoggerConfig log_config = new LoggerConfig(@"\JalrorenWS\");
            log_config.versionPUB = CallingAssembly.getInformations().Version;
            Logger log = new Logger(log_config);
            try
            {
                string AppName = CallingAssembly.GetName().Name;

                // A new proxy is created and disposed for every call, so no connection state or
                // URL override carries over between calls.
                using (JalrorenSRV.WebService WSws = new JalrorenSRV.WebService())
                {
                    // An empty `url` keeps the proxy's built-in address; any other value replaces
                    // it for this call only.
                    if (url != string.Empty) WSws.Url = url;
                    WSws.Timeout = 30000;

                    // The cast maps the service's reply by its underlying number, so the local
                    // `EventResult` values must line up with the numbers the service returns.
                    result = (EventResult)WSws.sentInvoices(AppName, Cod, Filename, PartitaIva, NFatture);
                }

            }
            catch (Exception ex)
            {
                // Any failure, whether from the network, a timeout or the server, is reported the
                // same way, so callers cannot tell causes apart except through the log.
                result = EventResult.Client_Eccezione;
                log.Error(ex, "");
            }

            return result;

        }

        /// <summary>
        /// Scrive log
        /// </summary>
        /// <param name="DtPrimaVolta"></param>
        /// <param name="App"></param>
        /// <param name="PartitaIva"></param>
        /// <param name="Licenza"></param>
        /// <param name="Descrizione"></param>
        /// <returns></returns>
        public EventResult ScriviLogs(DateTime DtPrimaVolta, string App, string PartitaIva, string Licenza, string Descrizione)
        {
            EventResult result = EventResult.Nessuno;

            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            LoggerConfig log_config = new LoggerConfig(@"\JalrorenWS\");
            log_config.versionPUB = CallingAssembly.getInformations().Version;
            Logger log = new Logger(log_config);
            try
            {
                string AppName = CallingAssembly.GetName().Name;
                using (JalrorenSRV.WebService WSws = new JalrorenSRV.WebService())
                {
                    if (url != string.Empty) WSws.Url = url;
                    WSws.Timeout = 30000;

                    // The date is sent as text in the SQL-style format from `ToStringLongStdSQL`,
                    // not as a `DateTime`, so the server receives it in that fixed format whatever
                    // the local culture.
                    result = (EventResult)WSws.writeLog(AppName, CommonExtend.ToStringLongStdSQL(DtPrimaVolta), App, PartitaIva, Licenza, Descrizione);
                }

            }
            catch (Exception ex)
            {
                result = EventResult.Client_Eccezione;
                log.Error(ex, "");
            }
            return result;

        }

        /// <summary>
        /// Scrive log
        /// </summary>
        /// <param name="DtPrimaVolta"></param>
        /// <param name="App"></param>
        /// <param name="PartitaIva"></param>
        /// <param name="Licenza"></param>
        /// <param name="Descrizione"></param>
        /// <param name="Ditta"></param>
        /// <param name="Tipo"></param>
        /// <returns></returns>
        public EventResult ScriviLogsEnh(DateTime DtPrimaVolta, string App, string PartitaIva, string Licenza, string Descrizione, string Ditta, string Tipo)
        {
            EventResult result = EventResult.Nessuno;

            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            LoggerConfig log_config = new LoggerConfig(@"\JalrorenWS\");
            log_config.versionPUB = CallingAssembly.getInformations().Version;
            Logger log = new Logger(log_config);
            try
            {
                string AppName = CallingAssembly.GetName().Name;
                using (JalrorenSRV.WebService WSws = new JalrorenSRV.WebService())
                {
                    if (url != string.Empty) WSws.Url = url;
                    // The log-writing variants `Enh` and `Enh2` wait 20000 for a reply, shorter
                    // than the 30000 used by the other calls.
                    WSws.Timeout = 20000;
                    result = (EventResult)WSws.writeLogEnh(AppName, CommonExtend.ToStringLongStdSQL(DtPrimaVolta), App, PartitaIva, Licenza, Descrizione, Ditta, Tipo);
                }
            }
            catch (Exception ex)
            {
                result = EventResult.Client_Eccezione;
                log.Error(ex, "");
            }
            return result;
        }

        /// <summary>
        /// Scrive log
        /// </summary>
        /// <param name="DtPrimaVolta"></param>
        /// <param name="App"></param>
        /// <param name="PartitaIva"></param>
        /// <param name="Licenza"></param>
        /// <param name="Descrizione"></param>
        /// <param name="Ditta"></param>
        /// <param name="Tipo"></param>
        /// <param name="Versione"></param>
        /// <param name="DatiPc"></param>
        /// <returns></returns>
        public EventResult ScriviLogsEnh2(DateTime DtPrimaVolta, string App, string PartitaIva, string Licenza, string Descrizione, string Ditta, string Tipo, string Versione, string DatiPc)
        {
            EventResult result = EventResult.Nessuno;

            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            LoggerConfig log_config = new LoggerConfig(@"\JalrorenWS\");
            log_config.versionPUB = CallingAssembly.getInformations().Version;
            Logger log = new Logger(log_config);
            try
            {
                string AppName = CallingAssembly.GetName().Name;
                using (JalrorenSRV.WebService WSws = new JalrorenSRV.WebService())
                {
                    if (url != string.Empty) WSws.Url = url;
                    WSws.Timeout = 20000;
                    // The remote operation takes `Versione` and `DatiPc` before `Tipo`, so the
                    // arguments are reordered here relative to this method's own parameter list.
                    result = (EventResult)WSws.writeLogEnh2(AppName, CommonExtend.ToStringLongStdSQL(DtPrimaVolta), App, PartitaIva, Licenza, Descrizione, Ditta, Versione, DatiPc, Tipo);
                }
            }
            catch (Exception ex)
            {
                result = EventResult.Client_Eccezione;
                log.Error(ex, "");
            }
            return result;
        }

        /// <summary>
        /// Controllo Partita IVA
        /// </summary>
        /// <param name="piva"></param>
        /// <returns></returns>
        public JalrorenSRV.Jalroren2Piva ControllaPartitaIva(string piva)
        {
            // Starts from an empty result object so that the exception path still has an instance
            // whose `result` it can set; on success the service's object replaces it entirely.
            JalrorenSRV.Jalroren2Piva jalroren2 = new JalrorenSRV.Jalroren2Piva();

            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            LoggerConfig log_config = new LoggerConfig(@"\JalrorenWS\");
            log_config.versionPUB = CallingAssembly.getInformations().Version;
            Logger log = new Logger(log_config);
            try
            {
                string AppName = CallingAssembly.GetName().Name;

                using (JalrorenSRV.WebService WSws = new JalrorenSRV.WebService())
                {
                    if (url != string.Empty) WSws.Url = url;
                    WSws.Timeout = 30000;

                    jalroren2 = WSws.isActiveVAT(AppName, piva);
                }
            }
            catch (Exception ex)
            {
                // This uses the service's own enum type because the returned object is the service
                // type, unlike the other methods, which return the local `EventResult`.
                jalroren2.result = JalrorenSRV.EventResult.Client_Eccezione;
                log.Error(ex, "");
            }

            return jalroren2;
        }

        /// <summary>
        /// Invio Anomalia
        /// </summary>
        /// <param name="files"></param>
        /// <param name="email"></param>
        /// <param name="to"></param>
        /// <param name="cc"></param>
        /// <returns></returns>
        public EventResult InviaAnomalia(Streams[] files, string email, string to, string cc)
        {
            EventResult result = EventResult.Nessuno;

            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            LoggerConfig log_config = new LoggerConfig(@"\JalrorenWS\");
            log_config.versionPUB = CallingAssembly.getInformations().Version;
            Logger log = new Logger(log_config);
            try
            {
                string AppName = CallingAssembly.GetName().Name;

                using (JalrorenSRV.WebService WSws = new JalrorenSRV.WebService())
                {
                    if (url != string.Empty) WSws.Url = url;
                    WSws.Timeout = 30000;

                    // Each local `Streams` item is copied into the service's `ReportingStream`
                    // type, so `stream` and `stream_name` are all the service receives.
                    if (files != null && files.Length > 0)
                    {
                        List<JalrorenSRV.ReportingStream> reportingStreams = new List<JalrorenSRV.ReportingStream>();
                        foreach (Streams item in files)
                        {
                            JalrorenSRV.ReportingStream strm = new JalrorenSRV.ReportingStream();
                            strm.stream = item.stream;
                            strm.stream_name = item.stream_name;
                            reportingStreams.Add(strm);
                        }
                        result = (EventResult)WSws.sendReporting(AppName, reportingStreams.ToArray(), email, to, cc);
                    }
                    else
                        result = (EventResult)WSws.sendReporting(AppName, null, email, to, cc);

                }

            }
            catch (Exception ex)
            {
                result = EventResult.Client_Eccezione;
                log.Error(ex, "");
            }

            return result;
        }

        /// <summary>
        /// Invio messaggio
        /// </summary>
        /// <param name="tipo"></param>
        /// <param name="email"></param>
        /// <param name="partitaiva"></param>
        /// <param name="messaggio"></param>
        /// <param name="nomeditta"></param>
        /// <param name="seriale"></param>
        /// <param name="listaAllegati"></param>
        /// <returns></returns>
        public EventResult inviaMessaggio(Int32 tipo, string email, string partitaiva, string messaggio, string nomeditta, string seriale, List<WEAXml> listaAllegati)
        {
            EventResult result = EventResult.Nessuno;

            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            LoggerConfig log_config = new LoggerConfig(@"\JalrorenWS\");
            log_config.versionPUB = CallingAssembly.getInformations().Version;
            Logger log = new Logger(log_config);
            try
            {
                string AppName = CallingAssembly.GetName().Name;

                using (JalrorenSRV.WebService WSws = new JalrorenSRV.WebService())
                {
                    if (url != string.Empty) WSws.Url = url;
                    WSws.Timeout = 30000;

                    string listaAllegatiJson = "";
                    // A null or empty attachment list is sent as an empty string, not as `"[]"`;
                    // otherwise the list becomes a JSON array of objects with `nomefile` and
                    // `base64filecontent`.
                    if (listaAllegati != null && listaAllegati.Count > 0)
                    {
                        listaAllegatiJson = JsonConvert.SerializeObject(listaAllegati);
                    }

                    // The serial is appended to the message text with a `"**"` separator, e.g.
                    // `"Hello"` and `"123"` become `"Hello**123"`, and a null serial leaves
                    // `"Hello**"`.
                    result = (EventResult)WSws.sendMessage(AppName, tipo, messaggio + "**" + seriale, partitaiva, nomeditta, email, listaAllegatiJson);

                }

            }
            catch (Exception ex)
            {
                result = EventResult.Client_Eccezione;
                log.Error(ex, "");
            }

            return result;
        }

        /// <summary>
        /// Invio Mail
        /// </summary>
        /// <param name="emailFrom"></param>
        /// <param name="messaggio"></param>
        /// <param name="allegati"></param>
        /// <returns></returns>
        public EventResult inviaMail(string emailFrom, string messaggio, string allegati)
        {
            EventResult result = EventResult.Nessuno;

            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            LoggerConfig log_config = new LoggerConfig(@"\JalrorenWS\");
            log_config.versionPUB = CallingAssembly.getInformations().Version;
            Logger log = new Logger(log_config);
            try
            {
                string AppName = CallingAssembly.GetName().Name;

                using (JalrorenSRV.WebService WSws = new JalrorenSRV.WebService())
                {
                    if (url != string.Empty) WSws.Url = url;
                    WSws.Timeout = 30000;

                    result = (EventResult)WSws.sendEmail(AppName, emailFrom, messaggio, allegati, 0);
                }

            }
            catch (Exception ex)
            {
                result = EventResult.Client_Eccezione;
                log.Error(ex, "");
            }

            return result;
        }

        /// <summary>
        /// Track
        /// </summary>
        /// <param name="key"></param>
        /// <param name="description"></param>
        /// <param name="licenza"></param>
        /// <param name="ditta"></param>
        /// <param name="piva"></param>
        /// <param name="versione"></param>
        /// <param name="datipc"></param>
        /// <param name="tipo"></param>
        public static void Track2(string key, string description, string licenza, string ditta, string piva, string versione, string datipc, string tipo)
        {
            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            string AppName = CallingAssembly.GetName().Name;

            string Reg_Path = key_master + AppName;
            // Track2 sends on every call; it reads no stored value first.

            DateTime oggi = DateTime.Now;
            // The value stored locally uses the `ToStringLongITm` format, while the server
            // receives the same moment in the SQL-style format.
            string strdt = oggi.ToStringLongITm();
            using (JalrorenWs WS = new JalrorenWs())
            {
                EventResult result = WS.ScriviLogsEnh2(oggi, AppName, piva, licenza, description, ditta, tipo, versione, datipc);
                // The stored value only records the last confirmed send; an empty key skips
                // storing, and a failed send leaves the old value in place.
                if (key.Length > 0 && result == EventResult.Server_InvioCompletato)
                {
                    CallingAssembly.SetKeyValue(Reg_Path, key, strdt);
                }

            }
        }


        /// <summary>
        /// Test ed invio
        /// </summary>
        /// <param name="key"></param>
        /// <param name="description"></param>
        public static void TestAndSend(string key, string description, string licenza, string piva = "", string ditta = "")
        {
            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            string AppName = CallingAssembly.GetName().Name;

            string Reg_Path = key_master + AppName;
            // An empty string here means no confirmed send has been recorded for this key under
            // this application.
            string Date_Time_record = CallingAssembly.GetKeyValue(Reg_Path, key, "");

            // Sends only while nothing is stored, so after one confirmed send later calls do
            // nothing; failed sends store nothing and are retried on the next call.
            if (Date_Time_record == string.Empty)
            {
                DateTime oggi = DateTime.Now;
                string strdt = oggi.ToStringLongITm();
                using (JalrorenWs WS = new JalrorenWs())
                {
                    EventResult result = WS.ScriviLogs(oggi, AppName, piva, licenza, description);
                    if (result == EventResult.Server_InvioCompletato)
                    {
                        CallingAssembly.SetKeyValue(Reg_Path, key, strdt);
                    }
                }
            }
        }


        /// <summary>
        /// Test e invio
        /// </summary>
        /// <param name="key"></param>
        /// <param name="chiamateMax"></param>
        /// <param name="description"></param>
        /// <param name="licenza"></param>
        /// <param name="ditta"></param>
        /// <param name="piva"></param>
        /// <param name="tipo"></param>
        public static void TestnKeyAndSend(string key, Int32 chiamateMax, string description, string licenza, string ditta, string piva, string tipo)
        {
            // A negative limit disables tracking entirely: nothing is read, sent or stored.
            if (chiamateMax < 0) return;
            var CallingAssembly = System.Reflection.Assembly.GetEntryAssembly();
            string AppName = CallingAssembly.GetName().Name;

            string Reg_Path = key_master + AppName;
            string Date_Time_record = CallingAssembly.GetKeyValue(Reg_Path, key, "");
            string NPrefix = string.Empty;
            Boolean doSend = true;

            // A positive limit caps the number of confirmed sends; the stored value has the form
            // count, underscore, timestamp. For example, with limit 3 the stored values go
            // `"1_…"`, `"2_…"`, `"3_…"`, and after that no more sends happen.
            if (chiamateMax > 0)
            {
                if (Date_Time_record != string.Empty)
                {
                    // A stored value without `'_'` leaves `doSend` true and `NPrefix` empty, so
                    // the send happens and the value is rewritten as `"_"` plus the timestamp.
                    Int32 index = Date_Time_record.IndexOf('_');
                    Boolean found = index > -1;
                    if (found)
                    {
                        // The counter is taken from the left part of the stored value, before the
                        // '_'; it counts the confirmed sends.
                        string strCount = Date_Time_record.LeftStr(index);
                        Int32 count = strCount.ToInt32();
                        // The counter is only raised after a successful send, because the new
                        // prefix is written only at `SetKeyValue` below; failed attempts do not
                        // use up the limit.
                        if (count >= chiamateMax) doSend = false;
                        else
                        {
                            count++;
                            // The count is left-padded with spaces to the width of `chiamateMax -
                            // 1`. For example, a limit of 12 gives width 2, so 5 becomes `" 5"`,
                            // while a limit of 3 gives width 1 and no padding.
                            NPrefix = count.ToString().PadLeft((chiamateMax - 1).ToString().Length);
                        }
                    }
                }
                else
                    // The first confirmed send stores a count of 1.
                    NPrefix = "1".PadLeft((chiamateMax - 1).ToString().Length);
            }
            else
            {
                // A limit of zero means no cap: every call sends, and the value is stored with
                // `"@"` in place of a count.
                NPrefix = "@";
            }

            if (doSend)
            {
                DateTime oggi = DateTime.Now;
                string strdt = oggi.ToStringLongITm();

                // Goes through `WriteEnhLog`, so the remote operation called here is
                // `writeLogEnh`, not `writeLog` or `writeLogEnh2`.
                EventResult result = WriteEnhLog(oggi, AppName, piva, licenza, description, ditta, tipo);
                if (result == EventResult.Server_InvioCompletato)
                {
                    // The prefix and timestamp are stored together, so the next call can read the
                    // count back from the text before `'_'`.
                    CallingAssembly.SetKeyValue(Reg_Path, key, NPrefix + "_" + strdt);
                }
            }
        }

        /// <summary>
        /// Scrivi Log
        /// </summary>
        /// <param name="DtPrimaVolta"></param>
        /// <param name="App"></param>
        /// <param name="PartitaIva"></param>
        /// <param name="Licenza"></param>
        /// <param name="Descrizione"></param>
        /// <param name="Ditta"></param>
        /// <param name="Tipo"></param>
        /// <returns></returns>
        public static EventResult WriteEnhLog(DateTime DtPrimaVolta, string App, string PartitaIva, string Licenza, string Descrizione, string Ditta, string Tipo)
        {
            try
            {
                // The outer catch covers failures that `ScriviLogsEnh` does not catch itself, such
                // as those from the logger and entry-assembly setup that run before its `try`.
                using (JalrorenWs WS = new JalrorenWs())
                {
                    return WS.ScriviLogsEnh(DtPrimaVolta, App, PartitaIva, Licenza, Descrizione, Ditta, Tipo);
                }
            }
            catch (Exception)
            {
                return EventResult.Client_Eccezione;
            }

        }

        /// <summary>
        /// Scrivi Log
        /// </summary>
        /// <param name="DtPrimaVolta"></param>
        /// <param name="App"></param>
        /// <param name="PartitaIva"></param>
        /// <param name="Licenza"></param>
        /// <param name="Descrizione"></param>
        /// <param name="Ditta"></param>
        /// <param name="Tipo"></param>
        /// <param name="Versione"></param>
        /// <param name="DatiPc"></param>
        /// <returns></returns>
        public static EventResult WriteEnhLog2(DateTime DtPrimaVolta, string App, string PartitaIva, string Licenza, string Descrizione, string Ditta, string Tipo, string Versione, string DatiPc)
        {
            try
            {
                // Same wrapper as `WriteEnhLog`, but it calls `ScriviLogsEnh2`, so the version and
                // machine data are sent as well.
                using (JalrorenWs WS = new JalrorenWs())
                {
                    return WS.ScriviLogsEnh2(DtPrimaVolta, App, PartitaIva, Licenza, Descrizione, Ditta, Tipo, Versione, DatiPc);
                }
            }
            catch (Exception)
            {
                return EventResult.Client_Eccezione;
            }

        }


        /// <summary>
        /// Optional override for the service address; it is read at the start of each call, so
        /// changing it affects only later calls.
        /// </summary>
        public string url { get; set; } = string.Empty;
        /// <summary>
        /// Captured when the instance is created; every method declares a local with the same name,
        /// so inside them that local is used instead of this property.
        /// </summary>
        private System.Reflection.Assembly CallingAssembly { get; set; } = System.Reflection.Assembly.GetEntryAssembly();
    }
}
