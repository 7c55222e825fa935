// Stand-in for the update server on the [H3LLO] TCP protocol (format at the top of Program.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace StubServer
{
    /// <summary>
    /// Answers update requests over loopback TCP, serving each accepted client on its own
    /// background thread: it reads a UTF-16 request, with or without a 4-byte length prefix, and
    /// writes back one UTF-16 word. A "[H3LLO]get|file|version" request gets "outdated", "none",
    /// "limit" (per-address count, kept in a dictionary locked across threads) or "ok|" plus the
    /// file's HTTP address and lowercase MD5 hex; anything else gets "unknown".
    /// </summary>
    public class UpdateService
    {
        const string Hello = "[H3LLO]";
        readonly TcpListener listener;
        readonly int httpPort;
        readonly string folder;
        readonly Version minVersion;
        readonly int limit;
        readonly Dictionary<IPAddress, int> served = new Dictionary<IPAddress, int>();

        public UpdateService(int port, int httpPort, string folder, Version minVersion, int limit)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.httpPort = httpPort;
            this.folder = Path.GetFullPath(folder);
            this.minVersion = minVersion;
            this.limit = limit;
        }

        public void Start()
        {
            listener.Start();
            Console.WriteLine("update server on tcp " + listener.LocalEndpoint + ", files in " + folder);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                var data = new MemoryStream();
                var buffer = new byte[4096];
                do
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read == 0) break;
                    data.Write(buffer, 0, read);
                    Thread.Sleep(25);
                } while (stream.DataAvailable || Expected(data) > data.Length);

                byte[] bytes = data.ToArray();
                int skip = bytes.Length >= 4 && Encoding.Unicode.GetString(bytes, 0, 4) != Hello.Substring(0, 2) ? 4 : 0;
                string request = Encoding.Unicode.GetString(bytes, skip, bytes.Length - skip);
                var remote = ((IPEndPoint)client.Client.RemoteEndPoint).Address;
                var local = ((IPEndPoint)client.Client.LocalEndPoint).Address;
                string answer = request.StartsWith(Hello) ? Answer(request.Substring(Hello.Length), remote, local) : "unknown";
                Console.WriteLine(remote + ": " + request + " -> " + answer);
                byte[] reply = Encoding.Unicode.GetBytes(answer);
                stream.Write(reply, 0, reply.Length);
            }
        }

        /// <summary>
        /// Bytes a length-prefixed request takes in all; 0 for one without a prefix.
        /// </summary>
        static long Expected(MemoryStream data)
        {
            if (data.Length < 4) return 4;
            byte[] head = data.ToArray();
            return Encoding.Unicode.GetString(head, 0, 4) == Hello.Substring(0, 2) ? 0 : 4 + BitConverter.ToInt32(head, 0);
        }

        string Answer(string request, IPAddress remote, IPAddress local)
        {
            string[] parts = request.Split('|');
            if (parts[0] != "get" || parts.Length < 3 || !Version.TryParse(parts[2], out Version version)) return "unknown";
            if (version < minVersion) return "outdated";
            string path = Path.Combine(folder, Path.GetFileName(parts[1]));
            if (!File.Exists(path)) return "none";
            lock (served)
            {
                served.TryGetValue(remote, out int count);
                if (count >= limit) return "limit";
                served[remote] = count + 1;
            }
            string md5;
            using (var stream = File.OpenRead(path)) md5 = BitConverter.ToString(MD5.Create().ComputeHash(stream)).Replace("-", "").ToLower();
            return "ok|http://" + local + ":" + httpPort + "/" + Uri.EscapeDataString(Path.GetFileName(path)) + "|" + md5;
        }
    }
}
