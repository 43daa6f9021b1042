using System;
using System.Globalization;
using System.Reflection;
using Microsoft.Win32;

namespace Extensions
{
    /// <summary>
    /// Informazioni lette da un assembly.
    /// </summary>
    public class AssemblyInformations
    {
        /// <summary>
        /// Versione dell'assembly, come testo.
        /// </summary>
        public string Version { get; set; }
    }

    /// <summary>
    /// Metodi di estensione comuni.
    /// </summary>
    public static class CommonExtend
    {
        /// <summary>
        /// Informazioni dell'assembly (versione).
        /// </summary>
        public static AssemblyInformations getInformations(this Assembly assembly)
        {
            return new AssemblyInformations() { Version = assembly.GetName().Version.ToString() };
        }

        /// <summary>
        /// Data e ora nel formato SQL standard: yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static string ToStringLongStdSQL(this DateTime data)
        {
            return data.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Data e ora nel formato italiano, con i millisecondi: dd/MM/yyyy HH:mm:ss.fff
        /// </summary>
        public static string ToStringLongITm(this DateTime data)
        {
            return data.ToString("dd/MM/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// I primi n caratteri del testo (tutto il testo se è più corto).
        /// </summary>
        public static string LeftStr(this string testo, int n)
        {
            return testo.Length <= n ? testo : testo.Substring(0, n);
        }

        /// <summary>
        /// Il numero scritto nel testo; 0 quando il testo non è un numero.
        /// </summary>
        public static int ToInt32(this string testo)
        {
            int valore;
            return Int32.TryParse(testo, NumberStyles.Integer, CultureInfo.InvariantCulture, out valore) ? valore : 0;
        }

        /// <summary>
        /// Legge un valore testo sotto HKEY_CURRENT_USER\path; restituisce predefinito se manca.
        /// </summary>
        public static string GetKeyValue(this Assembly assembly, string path, string key, string predefinito)
        {
            using (RegistryKey chiave = Registry.CurrentUser.OpenSubKey(path))
            {
                object valore = chiave?.GetValue(key);
                return valore == null ? predefinito : valore.ToString();
            }
        }

        /// <summary>
        /// Scrive un valore testo sotto HKEY_CURRENT_USER\path, creando la chiave se manca.
        /// </summary>
        public static void SetKeyValue(this Assembly assembly, string path, string key, string valore)
        {
            using (RegistryKey chiave = Registry.CurrentUser.CreateSubKey(path))
            {
                chiave.SetValue(key, valore, RegistryValueKind.String);
            }
        }
    }
}
