// Stand-in for the exchange's servers and the vendor's subscription website, for running and testing
// the program here. This file: a minimal HTTP/1.1 server on a loopback TcpListener. (HttpListener, both
// Mono's and .NET's, answers 411 to a POST that has no body and no Content-Length, which is how Mono's
// HttpWebRequest sends the program's logout; so requests are read here instead.)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Exchange
{
    class Request
    {
        public string Method, Path, Body;
        public Dictionary<string, string> Query = new Dictionary<string, string>();
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Header(string name) => Headers.TryGetValue(name, out var v) ? v : null;
    }

    class Reply
    {
        public int Status = 200;
        public string Type = "application/json", Encoding;
        public byte[] Body = new byte[0];
    }

    static class Http
    {
        /// <summary>Serves each connection on its own thread, one request per connection.</summary>
        public static void Serve(int port, Func<Request, Reply> handle)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Exchange stand-in listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Connection(client, handle)) { IsBackground = true }.Start();
            }
        }

        static void Connection(TcpClient client, Func<Request, Reply> handle)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                client.ReceiveTimeout = 30000;
                Reply reply;
                try
                {
                    var req = Read(stream);
                    if (req == null) return;
                    try { reply = handle(req); }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e);
                        reply = new Reply { Status = 500, Type = "text/plain", Body = System.Text.Encoding.UTF8.GetBytes(e.Message) };
                    }
                }
                catch (Exception) { return; }
                var head = new StringBuilder();
                head.Append("HTTP/1.1 " + reply.Status + " " + Reason(reply.Status) + "\r\n");
                head.Append("Content-Type: " + reply.Type + "\r\n");
                if (reply.Encoding != null) head.Append("Content-Encoding: " + reply.Encoding + "\r\n");
                head.Append("Content-Length: " + reply.Body.Length + "\r\nConnection: close\r\n\r\n");
                var bytes = System.Text.Encoding.ASCII.GetBytes(head.ToString());
                stream.Write(bytes, 0, bytes.Length);
                stream.Write(reply.Body, 0, reply.Body.Length);
                stream.Flush();
            }
        }

        /// <summary>
        /// Any status other than these four gets the phrase "Error", so a 500 goes out as "500
        /// Error", whereas the standard HTTP phrase for 500 is "Internal Server Error".
        /// </summary>
        static string Reason(int status) =>
            status == 200 ? "OK" : status == 400 ? "Bad Request" : status == 403 ? "Forbidden" : status == 404 ? "Not Found" : "Error";

        static string Line(Stream s)
        {
            var bytes = new List<byte>();
            int b;
            while ((b = s.ReadByte()) != -1 && b != '\n') bytes.Add((byte)b);
            if (b == -1 && bytes.Count == 0) return null;
            return System.Text.Encoding.ASCII.GetString(bytes.ToArray()).TrimEnd('\r');
        }

        static Request Read(Stream s)
        {
            var first = Line(s);
            if (string.IsNullOrEmpty(first)) return null;
            var parts = first.Split(' ');
            var req = new Request { Method = parts[0] };
            string target = parts.Length > 1 ? parts[1] : "/";
            int q = target.IndexOf('?');
            req.Path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
            if (q >= 0) req.Query = Form(target.Substring(q + 1));
            string line;
            while (!string.IsNullOrEmpty(line = Line(s)))
            {
                int c = line.IndexOf(':');
                // A header sent twice keeps only its last value here, while HttpListener joins
                // repeated values with commas.
                if (c > 0) req.Headers[line.Substring(0, c).Trim()] = line.Substring(c + 1).Trim();
            }
            if (string.Equals(req.Header("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                var cont = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                s.Write(cont, 0, cont.Length);
            }
            var body = new MemoryStream();
            if (string.Equals(req.Header("Transfer-Encoding"), "chunked", StringComparison.OrdinalIgnoreCase))
            {
                int size;
                while ((size = Convert.ToInt32(Line(s).Split(';')[0].Trim(), 16)) > 0)
                {
                    Copy(s, body, size);
                    Line(s);
                }
                while (!string.IsNullOrEmpty(Line(s))) { }
            }
            else if (int.TryParse(req.Header("Content-Length"), out var length))
                Copy(s, body, length);
            req.Body = System.Text.Encoding.UTF8.GetString(body.ToArray());
            return req;
        }

        static void Copy(Stream s, Stream to, int count)
        {
            var buffer = new byte[8192];
            while (count > 0)
            {
                int n = s.Read(buffer, 0, Math.Min(buffer.Length, count));
                if (n <= 0) throw new EndOfStreamException();
                to.Write(buffer, 0, n);
                count -= n;
            }
        }

        /// <summary>Name=value pairs of a query string or a url-encoded form.</summary>
        public static Dictionary<string, string> Form(string text)
        {
            var d = new Dictionary<string, string>();
            foreach (var kv in text.Split('&').Where(p => p.Length > 0).Select(p => p.Split(new[] { '=' }, 2)))
                d[Unescape(kv[0])] = kv.Length > 1 ? Unescape(kv[1]) : "";
            return d;
        }

        static string Unescape(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));
    }
}
