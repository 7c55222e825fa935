// Stand-in for the maker's servers, on loopback. Each service is its own class, started from Main.
//
// UpdateService (TCP, --port, default 18005) stands in for the update server that MidaVik's
// ClientTCP/ClientTcp ask. A request is "[H3LLO]" + text in UTF-16LE, with or without a 4-byte
// little-endian length prefix (002's Client sends one, MidaVik's clients do not); the answer is
// UTF-16LE text without a prefix, then the connection closes.
//   request  get|<file>|<client version>
//   answers  ok|<url>|<md5>   the file is in the files folder; url is on FileService
//            outdated         the client version is lower than --min-version
//            limit            this client address has had --limit "ok" answers already
//            none             no such file in the files folder
//            unknown          any other request
// FileService (HTTP, --http-port, default 18006) serves the files of the files folder by name:
// GET /<file>.
// ApiService (HTTP, --api-port, default 18080, data --api-data, default api-data.json beside the exe)
// stands in for the API that 002's AdbAppControl.Http.ApiClient calls; formats at the top of ApiService.cs.
// ReleaseService (HTTP, --release-port, default 18007) stands in for the scrcpy release source that 002's
// ScrcpyLauncher asks, from the scrcpy archives of the files folder; formats at the top of ReleaseService.cs.
//
// Options: --port N, --http-port N, --files DIR (default "files"), --min-version V (default 0.0),
// --limit N (default: no limit).
using System;
using System.Collections.Generic;
using System.Threading;

namespace StubServer
{
    public static class Program
    {
        static void Main(string[] args)
        {
            Start(args);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts every service with the options of the command line.
        /// </summary>
        public static void Start(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2) options[args[i]] = args[i + 1];
            string Option(string name, string fallback) => options.TryGetValue(name, out var value) ? value : fallback;

            string files = Option("--files", "files");
            int httpPort = int.Parse(Option("--http-port", "18006"));
            new FileService(httpPort, files).Start();
            new ApiService(int.Parse(Option("--api-port", "18080")), Option("--api-data", System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "api-data.json"))).Start();
            new ReleaseService(int.Parse(Option("--release-port", "18007")), files).Start();
            new UpdateService(int.Parse(Option("--port", "18005")), httpPort, files,
                new Version(Option("--min-version", "0.0")), int.Parse(Option("--limit", int.MaxValue.ToString()))).Start();
        }
    }
}
