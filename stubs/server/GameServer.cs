// Stand-in for the game server (not rebuilt): keeps no game state and decides nothing. It listens on
// loopback for the client's HTTP `request` (POST, one JSON packet each way), its socket `send` (frames
// of a 4-byte big-endian length and a UTF-8 JSON packet, both directions) and the static host
// (GET /path -> a file of the static folder). It prints every packet it receives as one JSON line,
// answers from the reply table and pushes what it is given. Payments stay unpaid: every packet goes
// out through Out, which turns any payment result (pid 4 or 5) into the refusal (code 1) unless it is
// the paid answer a test set (SetPaidAnswer), whether it came from the reply file, a push or
// standard input; a push that is not a JSON object is not sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace Server
{
    /// <summary>
    /// Replies: an object mapping a request pid (string) to the packets sent back. For a pid that came
    /// by HTTP the first packet is the HTTP response body and the rest go over the socket; for a pid
    /// that came over the socket all go back over that socket. A pid without replies gets an empty
    /// HTTP body (the client makes no packet of it) and nothing on the socket.
    /// In reply values the string "$TCP_PORT" or "$HTTP_PORT" becomes that port as a number, and
    /// "$req.NAME" the field NAME of the request answered (what was asked, e.g. an id); inside other strings "$HTTP_HOST" (http://host:port), "$HOST", "$TCP_PORT" and "$HTTP_PORT" are
    /// replaced by their text.
    /// </summary>
    public class GameServer : IDisposable
    {
        public static readonly string Host = IPAddress.Loopback.ToString();

        // The app-store receipt check and the WeChat pay order.
        static readonly int[] PaymentPids = { 4, 5 };

        // Non-ASCII text (names, chat) is written as it is, not as \u escapes.
        static readonly JsonSerializerOptions Plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        readonly JsonObject replies;
        readonly string staticDir;
        readonly Dictionary<int, string> paidAnswers = new Dictionary<int, string>();
        // Paid answers made for a request and not yet sent: the only payment results Out lets pass.
        readonly List<string> paidOut = new List<string>();
        readonly List<string> received = new List<string>();
        readonly List<int> receivedPids = new List<int>();
        readonly List<bool> takenFlags = new List<bool>();
        readonly List<Client> clients = new List<Client>();
        TcpListener httpListener;
        TcpListener tcpListener;
        int httpPort;
        int tcpPort;

        public GameServer(JsonObject replies, string staticDir, int httpPort = 0, int tcpPort = 0)
        {
            this.replies = replies ?? new JsonObject();
            this.staticDir = staticDir;
            this.httpPort = httpPort;
            this.tcpPort = tcpPort;
        }

        public int TcpPort { get { return tcpPort; } }

        /// <summary>The address the client puts in Config.httpHost, e.g. http://127.0.0.1:8600.</summary>
        public string HttpHost { get { return "http://" + Host + ":" + httpPort; } }

        /// <summary>Binds both ports (0 = a free port) and starts accepting.</summary>
        public void Start()
        {
            httpListener = new TcpListener(IPAddress.Loopback, httpPort);
            httpListener.Start();
            httpPort = ((IPEndPoint)httpListener.LocalEndpoint).Port;
            tcpListener = new TcpListener(IPAddress.Loopback, tcpPort);
            tcpListener.Start();
            tcpPort = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
            StartThread(() => Accept(httpListener, ServeHttp));
            StartThread(() => Accept(tcpListener, ServeSocket));
        }

        public void Stop()
        {
            if (httpListener != null) httpListener.Stop();
            if (tcpListener != null) tcpListener.Stop();
            lock (clients)
            {
                foreach (Client c in clients) c.Socket.Close();
                clients.Clear();
            }
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>Replaces the packets answered for a request pid (a JSON array of packets).</summary>
        public void SetReply(int pid, string packetsJson)
        {
            lock (replies)
            {
                replies[pid.ToString()] = JsonNode.Parse(packetsJson);
            }
        }

        /// <summary>
        /// A test's own answer to a payment pid (4 or 5). Without it the server always refuses them;
        /// neither the command line nor the reply file can reach this.
        /// </summary>
        public void SetPaidAnswer(int pid, string packetJson)
        {
            lock (paidAnswers)
            {
                paidAnswers[pid] = packetJson;
            }
        }

        /// <summary>
        /// Sends one packet to every connected client. Returns how many got it; -1, and nothing is
        /// sent, when the text is not a JSON object.
        /// </summary>
        public int Push(string json)
        {
            byte[] body = Out(json);
            if (body == null) return -1;
            Client[] all;
            lock (clients)
            {
                all = clients.ToArray();
            }
            foreach (Client c in all)
            {
                c.Write(body);
            }
            return all.Length;
        }

        /// <summary>Every packet received so far, in order, each as one line of JSON.</summary>
        public string[] Received
        {
            get
            {
                lock (received)
                {
                    return received.ToArray();
                }
            }
        }

        /// <summary>
        /// Waits for the next received packet with this pid that no earlier WaitFor returned, and
        /// returns it as JSON; null when none came within the timeout.
        /// </summary>
        public string WaitFor(int pid, int timeoutMs = 5000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            lock (received)
            {
                while (true)
                {
                    for (int i = 0; i < received.Count; i++)
                    {
                        if (receivedPids[i] == pid && !takenFlags[i])
                        {
                            takenFlags[i] = true;
                            return received[i];
                        }
                    }
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return null;
                    Monitor.Wait(received, left);
                }
            }
        }

        static void StartThread(ThreadStart run)
        {
            Thread t = new Thread(run);
            t.IsBackground = true;
            t.Start();
        }

        static void Accept(TcpListener listener, Action<TcpClient> serve)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                StartThread(() => serve(client));
            }
        }

        // Records and prints a received packet; returns it parsed (null if it is not JSON).
        JsonObject Receive(string text)
        {
            JsonObject packet = null;
            string line = text.Replace("\r", " ").Replace("\n", " ");
            int pid = -1;
            try
            {
                packet = JsonNode.Parse(text) as JsonObject;
                if (packet != null)
                {
                    line = packet.ToJsonString(Plain);
                    pid = int.Parse(packet["pid"].ToString());
                }
            }
            catch (Exception)
            {
            }
            lock (received)
            {
                received.Add(line);
                receivedPids.Add(pid);
                takenFlags.Add(false);
                Monitor.PulseAll(received);
            }
            lock (Console.Out)
            {
                Console.Out.WriteLine(line);
                Console.Out.Flush();
            }
            return packet;
        }

        // The packets answering a received packet, placeholders filled in.
        List<string> Answer(JsonObject packet)
        {
            List<string> answer = new List<string>();
            if (packet == null || packet["pid"] == null) return answer;
            string pidText = packet["pid"].ToString();
            int pid;
            int.TryParse(pidText, out pid);
            if (Array.IndexOf(PaymentPids, pid) >= 0)
            {
                string paid;
                lock (paidAnswers)
                {
                    paidAnswers.TryGetValue(pid, out paid);
                }
                if (paid != null)
                {
                    paid = Fill(JsonNode.Parse(paid), packet).ToJsonString(Plain);
                    lock (paidOut)
                    {
                        paidOut.Add(paid);
                    }
                    answer.Add(paid);
                }
                else
                {
                    answer.Add(Refusal(pid, packet));
                }
                return answer;
            }
            lock (replies)
            {
                JsonArray list = replies[pidText] as JsonArray;
                if (list != null)
                {
                    foreach (JsonNode p in list)
                    {
                        answer.Add(Fill(p, packet).ToJsonString(Plain));
                    }
                }
            }
            return answer;
        }

        // The refusal of a payment (pid 4 or 5): code 1, with the transactionId of the packet given.
        static string Refusal(int pid, JsonObject packet)
        {
            JsonObject refused = new JsonObject();
            refused["pid"] = pid;
            refused["code"] = 1;
            if (packet["transactionId"] != null) refused["transactionId"] = packet["transactionId"].DeepClone();
            return refused.ToJsonString(Plain);
        }

        // The one place packets go out (HTTP answers, socket answers, pushes): the packet as UTF-8 JSON,
        // written again from its parse so that the client reads what is checked here; null when it is
        // not a JSON object. A payment result (pid 4 or 5) goes out as the refusal unless it is a paid
        // answer made for a request (SetPaidAnswer).
        byte[] Out(string json)
        {
            JsonObject packet;
            double pid = -1;
            try
            {
                packet = JsonNode.Parse(json) as JsonObject;
                if (packet == null) return null;
                if (packet["pid"] is JsonValue) ((JsonValue)packet["pid"]).TryGetValue(out pid);
                json = packet.ToJsonString(Plain);
            }
            catch (Exception)
            {
                return null;
            }
            if (Array.IndexOf(PaymentPids, (int)pid) >= 0 && pid == (int)pid)
            {
                lock (paidOut)
                {
                    if (!paidOut.Remove(json)) json = Refusal((int)pid, packet);
                }
            }
            return Encoding.UTF8.GetBytes(json);
        }

        JsonNode Fill(JsonNode node, JsonObject request)
        {
            if (node is JsonObject)
            {
                JsonObject o = new JsonObject();
                foreach (KeyValuePair<string, JsonNode> kv in (JsonObject)node)
                {
                    o[kv.Key] = Fill(kv.Value, request);
                }
                return o;
            }
            if (node is JsonArray)
            {
                JsonArray a = new JsonArray();
                foreach (JsonNode item in (JsonArray)node)
                {
                    a.Add(Fill(item, request));
                }
                return a;
            }
            string s;
            if (node is JsonValue && ((JsonValue)node).TryGetValue(out s))
            {
                if (s == "$TCP_PORT") return JsonValue.Create(tcpPort);
                if (s == "$HTTP_PORT") return JsonValue.Create(httpPort);
                if (s.StartsWith("$req.")) return request[s.Substring(5)] == null ? null : request[s.Substring(5)].DeepClone();
                return JsonValue.Create(s.Replace("$HTTP_HOST", HttpHost).Replace("$HOST", Host)
                    .Replace("$TCP_PORT", tcpPort.ToString()).Replace("$HTTP_PORT", httpPort.ToString()));
            }
            return node == null ? null : node.DeepClone();
        }

        // ---- the socket: 4-byte big-endian length + UTF-8 JSON, both directions

        class Client
        {
            public TcpClient Socket;
            public NetworkStream Stream;

            public void Write(byte[] body)
            {
                byte[] frame = new byte[4 + body.Length];
                frame[0] = (byte)(body.Length >> 24);
                frame[1] = (byte)(body.Length >> 16);
                frame[2] = (byte)(body.Length >> 8);
                frame[3] = (byte)body.Length;
                Buffer.BlockCopy(body, 0, frame, 4, body.Length);
                try
                {
                    lock (this)
                    {
                        Stream.Write(frame, 0, frame.Length);
                    }
                }
                catch (Exception)
                {
                    // the client has gone; its reader removes it
                }
            }
        }

        void ServeSocket(TcpClient socket)
        {
            Client client = new Client { Socket = socket, Stream = socket.GetStream() };
            lock (clients)
            {
                clients.Add(client);
            }
            try
            {
                byte[] head = new byte[4];
                while (ReadFully(client.Stream, head))
                {
                    int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                    byte[] body = new byte[length];
                    if (!ReadFully(client.Stream, body)) break;
                    JsonObject packet = Receive(Encoding.UTF8.GetString(body));
                    foreach (string reply in Answer(packet))
                    {
                        byte[] outgoing = Out(reply);
                        if (outgoing != null) client.Write(outgoing);
                    }
                }
            }
            catch (Exception)
            {
            }
            lock (clients)
            {
                clients.Remove(client);
            }
            socket.Close();
        }

        static bool ReadFully(Stream stream, byte[] buffer)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                int n = stream.Read(buffer, done, buffer.Length - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        // ---- HTTP: POST = one packet in, one packet out; GET = a file of the static folder

        void ServeHttp(TcpClient socket)
        {
            try
            {
                NetworkStream stream = socket.GetStream();
                string[] requestLine = ReadLine(stream).Split(' ');
                int length = 0;
                bool expectContinue = false;
                string header;
                while ((header = ReadLine(stream)).Length > 0)
                {
                    int colon = header.IndexOf(':');
                    if (colon < 0) continue;
                    string name = header.Substring(0, colon).Trim().ToLowerInvariant();
                    string value = header.Substring(colon + 1).Trim();
                    if (name == "content-length") length = int.Parse(value);
                    if (name == "expect" && value.ToLowerInvariant() == "100-continue") expectContinue = true;
                }
                string method = requestLine[0].ToUpperInvariant();
                if (method == "POST")
                {
                    if (expectContinue)
                    {
                        byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                        stream.Write(cont, 0, cont.Length);
                    }
                    byte[] body = new byte[length];
                    ReadFully(stream, body);
                    JsonObject packet = Receive(Encoding.UTF8.GetString(body));
                    List<string> answer = Answer(packet);
                    byte[] first = answer.Count > 0 ? Out(answer[0]) : null;
                    Respond(stream, "200 OK", "application/json; charset=utf-8", first ?? new byte[0]);
                    for (int i = 1; i < answer.Count; i++)
                    {
                        Push(answer[i]);
                    }
                }
                else
                {
                    string path = requestLine.Length > 1 ? requestLine[1] : "/";
                    int query = path.IndexOf('?');
                    if (query >= 0) path = path.Substring(0, query);
                    string file = staticDir == null ? null
                        : Path.Combine(staticDir, Uri.UnescapeDataString(path).TrimStart('/'));
                    if (file != null && File.Exists(file))
                    {
                        Respond(stream, "200 OK", "application/octet-stream", File.ReadAllBytes(file));
                    }
                    else
                    {
                        Respond(stream, "404 Not Found", "text/plain", new byte[0]);
                    }
                }
            }
            catch (Exception)
            {
            }
            socket.Close();
        }

        static void Respond(Stream stream, string status, string type, byte[] body)
        {
            string head = "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: "
                + body.Length + "\r\nConnection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }
    }
}
