// Stand-in: starts the local server that stands in for the Jalroren and Servizi SOAP services.
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace JalrorenStandIn
{
    /// <summary>
    /// Starts the stand-in server: address and folder from App.config, or from the arguments.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string indirizzo = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Indirizzo"];
            string cartella = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Cartella"];
            cartella = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, cartella);

            ServerStandIn server = new ServerStandIn(indirizzo, cartella);
            server.Start();
            Console.WriteLine("Stand-in in ascolto su " + indirizzo + ", dati in " + cartella);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
