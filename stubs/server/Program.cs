// Stand-in for the game server (not rebuilt): the command line around GameServer.
//   Server [--replies FILE] [--http PORT] [--tcp PORT] [--static DIR]
// Ports default to 8600 (HTTP and static files) and 8601 (socket); 0 takes a free port. Every
// packet received is printed as one JSON line on standard output; each line of JSON typed on
// standard input is pushed to the connected client(s), a payment result (pid 4 or 5) as its refusal
// (see GameServer.Out). It stops at the end of standard input.
using System;
using System.IO;
using System.Text.Json.Nodes;

namespace Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string repliesFile = null;
            string staticDir = null;
            int httpPort = 8600;
            int tcpPort = 8601;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--replies": repliesFile = args[i + 1]; break;
                    case "--static": staticDir = args[i + 1]; break;
                    case "--http": httpPort = int.Parse(args[i + 1]); break;
                    case "--tcp": tcpPort = int.Parse(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("usage: Server [--replies FILE] [--http PORT] [--tcp PORT] [--static DIR]");
                        return 2;
                }
            }
            JsonObject replies = repliesFile == null ? null : JsonNode.Parse(File.ReadAllText(repliesFile)).AsObject();
            using (GameServer server = new GameServer(replies, staticDir, httpPort, tcpPort))
            {
                server.Start();
                Console.Error.WriteLine("server: http {0} socket {1}:{2} static {3}; type JSON lines to push, end input to stop",
                    server.HttpHost, GameServer.Host, server.TcpPort, staticDir);
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    int sent = server.Push(line);
                    if (sent < 0)
                    {
                        Console.Error.WriteLine("server: not a JSON object, not sent");
                    }
                    else if (sent == 0)
                    {
                        Console.Error.WriteLine("server: no client connected");
                    }
                }
            }
            return 0;
        }
    }
}
