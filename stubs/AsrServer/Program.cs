// Stand-in for the speech-recognition AI proxy: starts AsrProxyServer from the command line.
using System;
using System.Threading;

namespace AsrServer
{
    public static class Program
    {
        /// <summary>
        /// AsrServer HTTP_PORT WS_PORT: serves until a line is read on stdin (or, with no stdin, until killed).
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AsrServer HTTP_PORT WS_PORT");
                return 2;
            }
            using (var server = new AsrProxyServer())
            {
                server.Start(int.Parse(args[0]), int.Parse(args[1]));
                Console.WriteLine("check_activate_url=" + server.CheckActivateUrl);
                Console.WriteLine("hotwords_url=" + server.HotwordUrl);
                Console.WriteLine("websocket_proxy_url=" + server.WebSocketUrl);
                if (Console.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }
            return 0;
        }
    }
}
