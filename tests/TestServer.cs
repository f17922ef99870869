// Test helper: an HTTP server on 127.0.0.1 (a free port) for the update-check tests.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Tests
{
    // Serves Files over HTTP on 127.0.0.1; answers the first ProxyDenials requests with 407; answers only while Open is set.
    sealed class TestServer : IDisposable
    {
        /// <summary>
        /// Bound to the prefix built in the constructor; closing it in Dispose is what ends the
        /// Serve loop.
        /// </summary>
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed by the request path with its leading slashes trimmed, so "a/b.txt" answers
        /// "/a/b.txt".
        /// </summary>
        public readonly Dictionary<string, string> Files = new Dictionary<string, string>();
        public readonly string Url;
        public readonly int Port;
        /// <summary>
        /// Counts down by one per request, whatever the path, before any file is served.
        /// </summary>
        public int ProxyDenials;
        /// <summary>
        /// While reset, each accepted request waits here for up to 20 s; after a timeout it is
        /// answered anyway.
        /// </summary>
        public readonly ManualResetEventSlim Open = new ManualResetEventSlim(true);

        public TestServer()
        {
            // Binding to port 0 lets the OS pick a free port, which is read back and released for
            // the HttpListener.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            Url = "http://127.0.0.1:" + Port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            // Runs the accept loop in the background so the constructor returns at once.
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (true)
            {
                HttpListenerContext c;
                // GetContextAsync throws once the listener is closed, which ends the loop.
                try { c = await listener.GetContextAsync(); }
                catch { return; }
                Open.Wait(20000);
                string path = c.Request.Url.AbsolutePath.TrimStart('/');
                if (ProxyDenials > 0)
                {
                    ProxyDenials--;
                    // 407 is the HTTP status for proxy authentication required.
                    c.Response.StatusCode = 407;
                }
                else if (Files.TryGetValue(path, out string body))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    // The length is set before the body is written.
                    c.Response.ContentLength64 = bytes.Length;
                    c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                    c.Response.StatusCode = 404;
                // Close sends the response, including the 407 and 404 cases that carry no body.
                c.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
