// Stand-in for the shop's server (not the real one): starts Server on http://127.0.0.1:<port>/,
// the port taken from the command line (8080 when none is given), and answers until it is killed.
using System;
using System.IO;
using System.Threading;

namespace SaaSServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            var server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"));
            server.Start(port);
            Console.WriteLine("SaaSServer stand-in listening; API root http://127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
