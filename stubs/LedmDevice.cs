// Stand-in for the device's web server: a plain HTTP/1.1 server on 127.0.0.1 that serves the tree
// files of a folder. GET returns the file at the URI's path under the folder (404 when there is
// none), PUT and POST store the body there, and DELETE removes the file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
    /// <summary>
    /// Serves a folder of tree files on a free loopback port, on a background thread, until it is
    /// disposed. A connection stays open for the next request until the client closes it.
    /// </summary>
    public class LedmDevice : IDisposable
    {
        private readonly string _folder;
        private readonly TcpListener _listener;

        public LedmDevice(string folder)
        {
            _folder = folder;
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            Thread accept = new Thread(Accept);
            accept.IsBackground = true;
            accept.Start();
        }

        /// <summary>
        /// The port that the device listens on.
        /// </summary>
        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    Thread serve = new Thread(() => Serve(client));
                    serve.IsBackground = true;
                    serve.Start();
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is InvalidOperationException)
            {
                // The listener was stopped, while or before it waited.
            }
        }

        protected virtual void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    string requestLine;
                    while ((requestLine = ReadLine(stream)) != null)
                    {
                        int contentLength = 0;
                        string header;
                        while (!string.IsNullOrEmpty(header = ReadLine(stream)))
                        {
                            int colon = header.IndexOf(':');
                            if (colon > 0 && header.Substring(0, colon).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                            {
                                contentLength = int.Parse(header.Substring(colon + 1).Trim());
                            }
                        }
                        byte[] body = new byte[contentLength];
                        stream.ReadExactly(body, 0, contentLength);
                        string[] parts = requestLine.Split(' ');
                        Answer(stream, parts[0], parts[1], body);
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        private void Answer(Stream stream, string method, string uri, byte[] body)
        {
            string path = Path.Combine(_folder, uri.TrimStart('/'));
            string status = "200 OK";
            byte[] content = new byte[0];
            if (method == "GET" || method == "DELETE")
            {
                if (!File.Exists(path))
                {
                    status = "404 Not Found";
                }
                else if (method == "GET")
                {
                    content = File.ReadAllBytes(path);
                }
                else
                {
                    File.Delete(path);
                }
            }
            else if (method == "PUT" || method == "POST")
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, body);
            }
            else
            {
                status = "405 Method Not Allowed";
            }
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/xml\r\nContent-Length: " + content.Length + "\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
        }

        /// <summary>
        /// Reads one line without its line end; null when the stream ends first.
        /// </summary>
        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != '\n')
            {
                if (b < 0)
                {
                    return null;
                }
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return line.ToString();
        }
    }
}
