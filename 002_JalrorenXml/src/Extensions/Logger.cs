using System;
using System.IO;

namespace Extensions
{
    /// <summary>
    /// Impostazioni del Logger: la sotto-cartella, accanto al programma, che riceve il file di log
    /// e la versione scritta in ogni riga.
    /// </summary>
    public class LoggerConfig
    {
        public LoggerConfig(string sottoCartella)
        {
            cartella = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sottoCartella.Trim('\\', '/'));
        }

        /// <summary>
        /// Cartella completa del file di log.
        /// </summary>
        internal string cartella;

        /// <summary>
        /// Versione del programma chiamante, scritta in ogni riga di log.
        /// </summary>
        public string versionPUB = string.Empty;
    }

    /// <summary>
    /// Scrive gli errori in append nel file errori.log della cartella indicata da LoggerConfig.
    /// </summary>
    public class Logger
    {
        private readonly LoggerConfig config;
        private static readonly object blocco = new object();

        public Logger(LoggerConfig config)
        {
            this.config = config;
        }

        /// <summary>
        /// Aggiunge al file l'ora, la versione, il testo e l'eccezione.
        /// </summary>
        public void Error(Exception ex, string testo)
        {
            lock (blocco)
            {
                Directory.CreateDirectory(config.cartella);
                File.AppendAllText(Path.Combine(config.cartella, "errori.log"),
                    DateTime.Now.ToStringLongStdSQL() + " [" + config.versionPUB + "] ERRORE " + testo + Environment.NewLine + ex + Environment.NewLine);
            }
        }
    }
}
