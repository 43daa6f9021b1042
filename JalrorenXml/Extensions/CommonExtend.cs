using System;
using System.Globalization;
using System.Reflection;
using Microsoft.Win32;

namespace Extensions
{
    /// <summary>
    /// Information read from an assembly.
    /// </summary>
    public class AssemblyInformations
    {
        /// <summary>
        /// The assembly's version, as text.
        /// </summary>
        public string Version { get; set; }
    }

    /// <summary>
    /// Common extension methods.
    /// </summary>
    public static class CommonExtend
    {
        /// <summary>
        /// The assembly's information (version).
        /// </summary>
        public static AssemblyInformations getInformations(this Assembly assembly)
        {
            return new AssemblyInformations() { Version = assembly.GetName().Version.ToString() };
        }

        /// <summary>
        /// Date and time in the standard SQL form: yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static string ToStringLongStdSQL(this DateTime data)
        {
            return data.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Date and time in the Italian form, with milliseconds: dd/MM/yyyy HH:mm:ss.fff
        /// </summary>
        public static string ToStringLongITm(this DateTime data)
        {
            return data.ToString("dd/MM/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The first n characters of the text (all of it when shorter).
        /// </summary>
        public static string LeftStr(this string testo, int n)
        {
            return testo.Length <= n ? testo : testo.Substring(0, n);
        }

        /// <summary>
        /// The number written in the text; 0 when the text is no number.
        /// </summary>
        public static int ToInt32(this string testo)
        {
            int valore;
            return Int32.TryParse(testo, NumberStyles.Integer, CultureInfo.InvariantCulture, out valore) ? valore : 0;
        }

        /// <summary>
        /// Reads a string value under HKEY_CURRENT_USER\path; returns predefinito when it is missing.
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
        /// Writes a string value under HKEY_CURRENT_USER\path, creating the key when it is missing.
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
