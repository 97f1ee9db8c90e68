/*
 * Keeps the program to one window by claiming a loopback TCP port read from App.config. The first
 * start listens on that port and runs FormMain. A start that cannot bind the port instead connects
 * to it, writes its URL and quits. A background thread in the first process accepts each
 * connection, reads the whole stream as one URL and posts it to FormMain.AddUrl on the UI thread.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace Converter {
    static class Program {
        /// <summary>
        /// Starts the program with the clip URL given on the command line, if any. When the program
        /// already runs, the URL is handed to its window (FormMain.AddUrl) instead.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            string url = args.Length > 0 ? args[0] : "";
            // int.Parse throws when instancePort is missing or is not a number, before any
            // listening starts.
            int port = int.Parse(ConfigurationManager.AppSettings["instancePort"]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            try {
                listener.Start();
            } catch (SocketException) {
                using (TcpClient client = new TcpClient()) {
                    client.Connect(IPAddress.Loopback, port);
                    using (StreamWriter writer = new StreamWriter(client.GetStream())) {
                        writer.Write(url);
                    }
                }
                return;
            }

            Application.EnableVisualStyles();
            FormMain form = new FormMain(url);
            Thread thread = new Thread(delegate() {
                while (true) {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (StreamReader reader = new StreamReader(client.GetStream())) {
                        form.BeginInvoke(new Action<string>(form.AddUrl), reader.ReadToEnd());
                    }
                }
            });
            thread.IsBackground = true;
            // The accept thread starts only after the form has loaded, so BeginInvoke has a window
            // handle to post to; a connection that comes earlier waits in the listener's backlog.
            form.Load += delegate { thread.Start(); };
            Application.Run(form);
        }
    }
}
