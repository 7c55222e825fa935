using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using AdbAppControl.Http;
using AdbAppControl.Http.Models;

namespace AdbAppControl.ProcessManager
{
    /// <summary>
    /// Back end of the process manager: reads the phone's process table through adb, lets the
    /// server ("processes") class the running apps, and stops apps.
    /// </summary>
    public class ProcessService
    {
        private readonly AdbIO adb;
        private string psOutput = "";

        public ProcessService(AdbIO adb)
        {
            this.adb = adb;
        }

        /// <summary>
        /// Reads the current process table ("ps -A") from the phone for the next list request.
        /// </summary>
        public void ReadProcessTable()
        {
            psOutput = adb.ExecuteCommand("shell ps -A", false) ?? "";
        }

        /// <summary>
        /// Sends the apps of the last process table (name with a '.', ":service" part dropped,
        /// resident memory of its processes added up) to the server. Null when the server did
        /// not answer with a list.
        /// </summary>
        public async Task<ProcessResponse> GetCurrentProcessList()
        {
            var memory = new Dictionary<string, long>();
            string[] lines = psOutput.Replace("\r", "").Split('\n');
            string[] header = lines[0].Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            int rss = System.Array.IndexOf(header, "RSS");
            foreach (string line in lines.Skip(1))
            {
                string[] fields = line.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (rss < 0 || fields.Length <= rss || !long.TryParse(fields[rss], out long kb))
                    continue;
                string package = fields[fields.Length - 1].Split(':')[0];
                if (!package.Contains("."))
                    continue;
                memory.TryGetValue(package, out long sum);
                memory[package] = sum + kb;
            }
            var request = new { Processes = memory.Select(p => new { Package = p.Key, MemoryKb = p.Value }).ToList() };
            ServerResult<ProcessResponse> result = await ApiClient.Post<ProcessResponse>(ApiClient.BuildUrl("processes"), request);
            if (result.Status != HttpStatusCode.OK || result.Data?.Processes == null)
                return null;
            return result.Data;
        }

        /// <summary>
        /// The listed apps, each with its icon from the icons folder when the bridge sent one.
        /// </summary>
        public List<ProcessInfo> ParseProcessResponse(ProcessResponse response)
        {
            foreach (ProcessInfo process in response.Processes)
            {
                string icon = Path.Combine(Form1.IconsDirectory, process.Package + ".png");
                if (File.Exists(icon))
                    process.Icon = Image.FromFile(icon);
            }
            return response.Processes;
        }

        public void ForceStopApplication(string package)
        {
            adb.ExecuteCommand("shell am force-stop " + package, true);
        }
    }
}
