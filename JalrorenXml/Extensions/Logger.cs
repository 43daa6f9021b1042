using System;
using System.IO;

namespace Extensions
{
    /// <summary>
    /// Logger settings: the sub-folder, beside the program, that holds the log file, and the
    /// version written on each entry.
    /// </summary>
    public class LoggerConfig
    {
        public LoggerConfig(string sottoCartella)
        {
            cartella = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sottoCartella.Trim('\\', '/'));
        }

        /// <summary>
        /// Full folder of the log file.
        /// </summary>
        internal string cartella;

        /// <summary>
        /// Version of the calling program, written on each log entry.
        /// </summary>
        public string versionPUB = string.Empty;
    }

    /// <summary>
    /// Appends errors to the file errori.log in the folder that LoggerConfig names.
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
        /// Appends the time, the version, the text and the exception to the file.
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
