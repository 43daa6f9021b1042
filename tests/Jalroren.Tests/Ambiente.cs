using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using JalrorenStandIn;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Jalroren.Tests
{
    /// <summary>
    /// A stand-in server started in the test process, with its data folder.
    /// </summary>
    public class StandIn
    {
        private readonly string indirizzo;
        private ServerStandIn server;

        public StandIn(string indirizzo, string cartella)
        {
            this.indirizzo = indirizzo;
            Cartella = cartella;
            Avvia();
        }

        public string Cartella { get; }

        public void Avvia()
        {
            server = new ServerStandIn(indirizzo, Cartella);
            server.Start();
        }

        public void Ferma()
        {
            server.Stop();
        }

        /// <summary>
        /// The requests the stand-in recorded, in order of arrival; a line still being written
        /// (without its newline) is left out.
        /// </summary>
        public List<JObject> Registro()
        {
            string file = Path.Combine(Cartella, "registro.jsonl");
            string[] righe = File.Exists(file) ? File.ReadAllText(file).Split('\n') : new[] { "" };
            return righe.Take(righe.Length - 1).Select(JObject.Parse).ToList();
        }

        /// <summary>
        /// The recorded requests that contain the text, awaited for up to 15 seconds.
        /// </summary>
        public List<JObject> Attendi(string testo, int quante = 1)
        {
            List<JObject> trovate = new List<JObject>();
            for (int i = 0; i < 150 && trovate.Count < quante; i++, Thread.Sleep(100))
            {
                trovate = Registro().Where(r => r.ToString().Contains(testo)).ToList();
            }
            return trovate;
        }
    }

    /// <summary>
    /// Shared setup: the stand-ins of the Jalroren and Servizi services (addresses from the tests'
    /// app.config) and an entry program for the library.
    /// </summary>
    public class Ambiente : IDisposable
    {
        public static readonly string Base = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dati-test");

        public Ambiente()
        {
            if (Directory.Exists(Base)) Directory.Delete(Base, true);
            Directory.CreateDirectory(Base);

            // The library asks Assembly.GetEntryAssembly() for the calling program, which is null in
            // the tests' domain until a Main runs: the one below is run.
            if (Assembly.GetEntryAssembly() == null) AppDomain.CurrentDomain.ExecuteAssembly(typeof(Ambiente).Assembly.Location);

            Jalroren = new StandIn(ConfigurationManager.AppSettings["StandInJalroren"], Path.Combine(Base, "jalroren"));
            Servizi = new StandIn(ConfigurationManager.AppSettings["StandInServizi"], Path.Combine(Base, "servizi"));
        }

        public StandIn Jalroren { get; }
        public StandIn Servizi { get; }

        /// <summary>
        /// The library's error log file.
        /// </summary>
        public static string LogErrori { get; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalrorenWS", "errori.log");

        public void Dispose()
        {
            Jalroren.Ferma();
            Servizi.Ferma();
        }

        /// <summary>
        /// Entry point of the tests.
        /// </summary>
        public static void Main()
        {
        }
    }

    [CollectionDefinition("Stand-in")]
    public class CollezioneStandIn : ICollectionFixture<Ambiente>
    {
    }
}
