// Stands in for the music service (altevio.example) and the update service (musichub.example).
// It answers their requests in proxy form on loopback, from the catalog and update files in its
// data folder, and logs every request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace MusicService {
    public class Server {
        const string musicHost = "altevio.example";
        const string updateHost = "musichub.example";

        readonly TcpListener listener;
        readonly int latestVersion;
        readonly int period;
        readonly string dataFolder;
        readonly TextWriter log;
        readonly Dictionary<string, int> plays = new Dictionary<string, int>();
        // Each key handed out, with the time of its last report.
        readonly Dictionary<string, DateTime> clients = new Dictionary<string, DateTime>();

        public Server(int port, int latestVersion, int period, string dataFolder, TextWriter log) {
            // HttpListener cannot take proxy-form requests for other hosts without listening on
            // every interface, so the requests are read off a loopback socket here.
            listener = new TcpListener(IPAddress.Loopback, port);
            this.latestVersion = latestVersion;
            this.period = period;
            this.dataFolder = dataFolder;
            this.log = log;
        }

        public void Start() {
            listener.Start();
            Thread acceptThread = new Thread(() => {
                try {
                    while (true) {
                        TcpClient client = listener.AcceptTcpClient();
                        ThreadPool.QueueUserWorkItem(_ => serve(client));
                    }
                } catch (SocketException) {
                    // Stop() ends the loop.
                }
            });
            acceptThread.IsBackground = true;
            acceptThread.Start();
        }

        public void Stop() {
            listener.Stop();
        }

        /// <summary>
        /// Reads one GET request, whose target is an absolute URI when it comes through a proxy
        /// setting, answers it and closes the connection.
        /// </summary>
        void serve(TcpClient client) {
            using (client) {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
                string host = "";
                for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine()) {
                    if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) {
                        host = line.Substring(5).Trim();
                    }
                }
                int status = 404;
                byte[] body = new byte[0];
                if (requestLine.Length == 3) {
                    Uri target = new Uri(new Uri("http://" + host + "/"), requestLine[1]);
                    body = answer(target, ref status);
                    write(requestLine[0] + " " + target + " " + status);
                }
                byte[] head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0} {1}\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n", status, status == 200 ? "OK" : "Not Found", body.Length));
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        byte[] answer(Uri target, ref int status) {
            Dictionary<string, string> query = new Dictionary<string, string>();
            foreach (string pair in target.Query.TrimStart('?').Split('&')) {
                string[] parts = pair.Split('=');
                query[parts[0]] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : "";
            }
            string act;
            query.TryGetValue("act", out act);
            string key;
            bool hasKey = query.TryGetValue("key", out key);

            if (target.Host == musicHost && target.AbsolutePath == "/api") {
                if (act == "musiclist") {
                    status = 200;
                    return File.ReadAllBytes(Path.Combine(dataFolder, "catalog.json"));
                }
                if (act == "play" && readCatalog().Any(song => (string)song["hash"] == key)) {
                    lock (plays) {
                        int count;
                        plays.TryGetValue(key, out count);
                        plays[key] = ++count;
                        write("plays of " + key + ": " + count);
                    }
                    status = 200;
                    return new byte[0];
                }
                if (act == "online" && !hasKey) {
                    key = Guid.NewGuid().ToString("N");
                    lock (clients) {
                        clients[key] = DateTime.MinValue;
                    }
                    status = 200;
                    return Encoding.UTF8.GetBytes(new JObject(new JProperty("key", key), new JProperty("time", period)).ToString());
                }
                if (act == "online") {
                    lock (clients) {
                        if (!clients.ContainsKey(key)) {
                            // An unknown key stays Not Found.
                            return new byte[0];
                        }
                        DateTime now = DateTime.Now;
                        clients[key] = now;
                        // A client counts as online until it misses two reports.
                        write("online: " + clients.Values.Count(seen => (now - seen).TotalSeconds < 2 * period));
                    }
                    status = 200;
                    return new byte[0];
                }
            } else if (target.Host == musicHost) {
                string file = Path.Combine(dataFolder, Uri.UnescapeDataString(target.AbsolutePath).TrimStart('/'));
                if (File.Exists(file)) {
                    status = 200;
                    return File.ReadAllBytes(file);
                }
            } else if (target.Host == updateHost && target.AbsolutePath == "/api" && act == "update") {
                status = 200;
                if (int.Parse(query["version"]) >= latestVersion) {
                    return new byte[0];
                }
                JObject update = JObject.Parse(File.ReadAllText(Path.Combine(dataFolder, "update.json")));
                update["version_number"] = latestVersion;
                return Encoding.UTF8.GetBytes(update.ToString());
            }
            return new byte[0];
        }

        JArray readCatalog() {
            return JArray.Parse(File.ReadAllText(Path.Combine(dataFolder, "catalog.json")));
        }

        void write(string line) {
            lock (log) {
                log.WriteLine(line);
                log.Flush();
            }
        }
    }
}
