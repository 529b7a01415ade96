// Working replacement for the app's own server (which can't be had here): account, group login, purchase,
// alarm (A01/A02) and M00 requests, XML over HTTP on 127.0.0.1, state in memory seeded from data.xml.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Server
{
    /// <summary>
    /// Runs the server replacement on 127.0.0.1 at the port given as first argument (default 8282) with the
    /// data.xml beside it, until Ctrl-C or kill.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8282;
            AppServer server = new AppServer(Path.Combine(AppContext.BaseDirectory, "data.xml"));
            ManualResetEventSlim stop = new ManualResetEventSlim();
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); }))
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); }))
            {
                server.Start(port);
                Console.WriteLine("Server listening on http://127.0.0.1:" + port + "/ (Ctrl-C stops)");
                stop.Wait();
            }
            server.Stop();
            Console.WriteLine("Server stopped");
        }
    }
}
