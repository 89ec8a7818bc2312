// Runs the back-end stand-in (BackendServer) as a program: DATAFOLDER [PORT]; prints its address.
using System;
using System.Threading;

namespace DraveRel.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: DraveRel.Server DATAFOLDER [PORT]   (env DRAVEREL_SERVER_LOG: folder for requests.log)");
                return 2;
            }
            var server = new BackendServer();
            Console.WriteLine(server.Start(args[0], args.Length > 1 ? int.Parse(args[1]) : 0));
            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            done.Wait();
            server.Stop();
            return 0;
        }
    }
}
