/*
 * Serves a copy of the shipped data folder from a Server on a loopback port and points the default
 * WebRequest proxy at it. The copy lives in a fresh temp folder, with catalog.json replaced when a
 * catalog is given. Dispose repoints the proxy, stops the server and deletes the copy.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using MusicService;

namespace CalraNia.Tests {
    /// <summary>
    /// The music and update services' replacement on a free loopback port, serving a copy of its
    /// shipped data, with WebRequest pointed at it as the start command's http_proxy does.
    /// </summary>
    sealed class Service : IDisposable {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly StringWriter log = new StringWriter();
        readonly Server server;

        public Service(int latestVersion = 5, int period = 60, string catalog = null) {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories)) {
                // Keeps each file's path below data, so ".../data/a/b.json" becomes Folder +
                // "/a/b.json".
                string copy = Folder + file.Substring(shipped.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            if (catalog != null) {
                File.WriteAllText(Path.Combine(Folder, "catalog.json"), catalog);
            }
            int port = freePort();
            server = new Server(port, latestVersion, period, Folder, log);
            server.Start();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        public string Log {
            get { lock (log) { return log.ToString(); } }
        }

        public void Dispose() {
            // Repointing first means requests made after disposal go to a port with no listener
            // instead of the stopped server.
            NothingAnswers();
            server.Stop();
            Directory.Delete(Folder, true);
        }

        public static void NothingAnswers() {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", freePort());
        }

        static int freePort() {
            // Port 0 makes the system choose an unused loopback port; stopping the listener
            // releases it for the caller.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
