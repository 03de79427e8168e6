using System;
using System.Configuration;
using Microsoft.Owin.Hosting;

namespace DorlaLia
{
    /// <summary>
    /// Starts the mobile back end on the OWIN self-host at the BaseAddress setting (or the first argument).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["BaseAddress"] ?? "http://127.0.0.1:9081/";
            using (WebApp.Start<Startup>(url))
            {
                Console.WriteLine("DorlaLia listening on " + url);
                if (args.Length > 1 && args[1] == "--wait")
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                Console.ReadLine();
            }
        }
    }
}
