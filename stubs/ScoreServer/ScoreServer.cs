// Stand-in for the game's own score server (written here, not the real one): a plain HTTP
// listener on 127.0.0.1 that the game's WWW uses as a proxy, so the request line carries the
// whole url ("GET http://scores.example/scoreServer/pako/reg.php?... HTTP/1.1"); a plain path
// works too. One GET per connection; the answer is text/plain and the connection is closed.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ScoreServerStandIn
{
    public class ScoreServer
    {
        readonly TcpListener listener;
        readonly Scores scores = new Scores();
        Thread acceptThread;
        volatile bool running;

        /// <summary>Port given, or after Start the port picked when 0 was given.</summary>
        public int Port { get; private set; }

        public ScoreServer(int port)
        {
            Port = port;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "ScoreServer" };
            acceptThread.Start();
        }

        public void Stop()
        {
            if (!running) return;
            running = false;
            listener.Stop();
            acceptThread.Join();
        }

        /// <summary>Answers one request target (absolute url or path with query) without a
        /// socket: returns the body and sets the HTTP status.</summary>
        public string Answer(string target, out int status)
        {
            string path = target;
            int scheme = path.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0)
            {
                int slash = path.IndexOf('/', scheme + 3);
                path = slash < 0 ? "/" : path.Substring(slash);
            }
            int hashMark = path.IndexOf('#');
            if (hashMark >= 0) path = path.Substring(0, hashMark);
            string query = "";
            int question = path.IndexOf('?');
            if (question >= 0) { query = path.Substring(question + 1); path = path.Substring(0, question); }

            string[] segments = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            string file = segments.Length > 0 ? WebUtility.UrlDecode(segments[segments.Length - 1]) : "";
            string folder = segments.Length > 1 ? WebUtility.UrlDecode(segments[segments.Length - 2]) : "";
            return scores.Handle(file, folder, ParseQuery(query), out status);
        }

        /// <summary>Splits a query string; names and values are percent-decoded as UTF-8, '+' is a
        /// space. A name given twice keeps its first value.</summary>
        public static Dictionary<string, string> ParseQuery(string query)
        {
            var result = new Dictionary<string, string>();
            foreach (string pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string name = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                string value = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
                if (!result.ContainsKey(name)) result[name] = value;
            }
            return result;
        }

        void AcceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { break; }
                catch (ObjectDisposedException) { break; }
                Task.Run(() => Serve(client));
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 5000;
                    string line = ReadRequestLine(stream);
                    string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    int status;
                    string body;
                    if (parts.Length < 2 || (parts.Length > 2 && !parts[2].StartsWith("HTTP/1.", StringComparison.Ordinal)))
                    { status = 400; body = "bad request."; }
                    else if (parts[0] != "GET") { status = 405; body = "only GET."; }
                    else body = Answer(parts[1], out status);
                    Write(stream, status, body);
                }
                catch (Exception e) when (e is System.IO.IOException || e is SocketException) { }
            }
        }

        // Reads the head of the request (up to its empty line) and returns its first line.
        static string ReadRequestLine(NetworkStream stream)
        {
            var head = new System.IO.MemoryStream();
            var buffer = new byte[4096];
            string text = "";
            while (head.Length < 65536 && !text.Contains("\r\n\r\n") && !text.Contains("\n\n"))
            {
                int n = stream.Read(buffer, 0, buffer.Length);
                if (n <= 0) break;
                head.Write(buffer, 0, n);
                text = Encoding.UTF8.GetString(head.ToArray());
            }
            int end = text.IndexOf('\n');
            return end < 0 ? text : text.Substring(0, end).TrimEnd('\r');
        }

        static void Write(NetworkStream stream, int status, string body)
        {
            string reason = status == 200 ? "OK" : status == 404 ? "Not Found"
                : status == 405 ? "Method Not Allowed" : "Bad Request";
            byte[] content = Encoding.UTF8.GetBytes(body);
            string head = "HTTP/1.1 " + status + " " + reason + "\r\n"
                + "Content-Type: text/plain; charset=utf-8\r\n"
                + "Content-Length: " + content.Length + "\r\n"
                + "Connection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(content, 0, content.Length);
            stream.Flush();
        }
    }
}
