/*
 * Runs an in-process HTTP server on a free loopback port and makes it the process-wide default web
 * proxy, so requests that use that proxy land here instead of on the network. The constructor
 * picks the port, starts the listener and a background serving thread, then installs the proxy.
 * Dispose removes the proxy and closes the listener, which ends the serving loop. Tests fill Pages
 * before making requests and read Requested afterwards. Because the proxy is global, the assembly
 * attribute runs tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    /// <summary>
    /// Serves the pages a test writes, as the web proxy of every request: keys are host + path and query
    /// ("www.youtube.com/watch?v=x"); a key ending in "*" serves every URL it begins; a page "redirect:URL" answers 302.
    /// </summary>
    public sealed class LocalWeb : IDisposable {
        private readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, object> Pages = new Dictionary<string, object>();
        /// <summary>
        /// Unescaped host + path and query of each request, in arrival order with duplicates kept;
        /// the serving thread writes it under its own lock.
        /// </summary>
        public readonly List<string> Requested = new List<string>();
        public readonly int Port;

        public LocalWeb() {
            // Binding port 0 lets the OS pick a free port; the probe is stopped so HttpListener
            // can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The "*" host accepts any Host header, which is needed because proxied requests carry
            // the target site's host.
            listener.Prefixes.Add("http://*:" + Port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // The proxy is installed only after the listener has started, so the first proxied
            // request finds a server.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port);
        }

        private void Serve() {
            while (listener.IsListening) {
                HttpListenerContext context;
                try {
                    // GetContext blocks; once Dispose closes the listener it throws, and returning
                    // ends the thread.
                    context = listener.GetContext();
                } catch (Exception) {
                    return;
                }
                string url = Uri.UnescapeDataString(context.Request.Url.Host + context.Request.Url.PathAndQuery);
                lock (Requested) Requested.Add(url);
                object page = Find(url);
                if (page is string && ((string)page).StartsWith("redirect:")) {
                    context.Response.StatusCode = 302;
                    // 9 is the length of "redirect:", so the rest of the page is the Location
                    // header.
                    context.Response.RedirectLocation = ((string)page).Substring(9);
                    page = "";
                } else if (page == null) {
                    context.Response.StatusCode = 404;
                    page = "";
                }
                byte[] body = page as byte[] ?? Encoding.UTF8.GetBytes((string)page);
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Returns the value of the first key, in enumeration order, that equals the URL or whose
        /// "*" prefix starts it; null becomes a 404 in Serve.
        /// </summary>
        private object Find(string url) {
            foreach (KeyValuePair<string, object> page in Pages) {
                string key = Uri.UnescapeDataString(page.Key);
                if (key == url || key.EndsWith("*") && url.StartsWith(key.TrimEnd('*'))) return page.Value;
            }
            return null;
        }

        public void Dispose() {
            // The proxy is cleared first so later requests stop going to a closed port.
            WebRequest.DefaultWebProxy = null;
            listener.Close();
        }
    }
}
