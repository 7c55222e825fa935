/*
 * Installs, removes, versions and launches the scrcpy executable kept in a scrcpy folder under the
 * application directory. InstallFromArchive unpacks a zip there and moves files up from the first
 * subfolder when the executable is not at the top, Uninstall deletes the folder, and the version
 * helpers either run the executable with --version or query the releases API or tags page over
 * HTTP, with ReleaseSource redirecting those requests when an environment variable is set.
 * StartAndMonitor starts scrcpy, sets the shared IsRunning flag and starts a background poll that
 * calls back and clears the flag once no scrcpy process is left.
 */
using AdbAppControl.Infrastructure;
using AdbAppControl.Models;
using Newtonsoft.Json;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using static AdbAppControl.Form1;

namespace AdbAppControl.Tools
{
    public class ScrcpyLauncher
    {
        #region Public Properties & Fields

        public static string ExecutablePath { get; } = Path.Combine(AppDirectory, "scrcpy", "scrcpy.exe");

        /// <summary>
        /// Occurs when [on scrcpy process closed].
        /// </summary>
        public static event ScrcpyClosedHandler OnClose;

        public delegate void ScrcpyClosedHandler();

        /// <summary>
        /// The environment variable that points the release look-ups at another host ("host" or
        /// "host:port", e.g. 127.0.0.1 for the stand-in in stubs/Server); unset, GitHub's
        /// addresses stay.
        /// </summary>
        public const string ReleaseSourceVariable = "ADAC_SCRCPY_RELEASES";

        static string ReleaseSource(string url)
        {
            string host = System.Environment.GetEnvironmentVariable(ReleaseSourceVariable)?.Trim();
            if (string.IsNullOrEmpty(host)) return url;
            // A host without a colon gets port 18007; only the path and query of the original URL
            // are kept, so scheme and host are replaced and the request goes over plain HTTP.
            return "http://" + (host.Contains(":") ? host : host + ":18007") + new System.Uri(url).PathAndQuery;
        }

        #endregion Public Properties & Fields

        /// <summary>
        /// Determines whether scrcpy is installed.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if scrcpy is installed; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInstalled()
        {
            return File.Exists(ExecutablePath);
        }

        /// <summary>
        /// Installs from local.
        /// </summary>
        /// <param name="archivePath">The archive path.</param>
        /// <returns></returns>
        public static bool InstallFromArchive(string archivePath)
        {
            if (File.Exists(archivePath))
            {
                // Resolves to the folder that holds ExecutablePath, which is where the archive is
                // extracted.
                string destinationPath = Path.Combine(Form1.AppDirectory, Path.GetDirectoryName(ScrcpyLauncher.ExecutablePath));

                try
                {
                    // <Create Destination Folder>
                    if (!Directory.Exists(destinationPath)) Directory.CreateDirectory(destinationPath);
                    // </Create Destination Folder>

                    // <Extracting Zip File>
                    Zipper.Extract(archivePath, destinationPath, false);
                    // </Extracting Zip File>

                    // <Organize scrcpy Folder>
                    if (!File.Exists(ScrcpyLauncher.ExecutablePath))
                    {
                        // Runs when the zip unpacked into a subfolder: files from the first
                        // subfolder move up a level and that folder is deleted, taking any nested
                        // folders with it; if there is no subfolder at all, indexing throws, is
                        // logged and the method returns false.
                        var directories = Directory.GetDirectories(destinationPath);
                        foreach (string file in Directory.GetFiles(directories[0]))
                            File.Move(file, Path.Combine(destinationPath, Path.GetFileName(file)));
                        Directory.Delete(directories[0], true);
                    }
                    // </Organize scrcpy Folder>

                    return true;
                }
                catch (System.Exception ex)
                {
                    Logger.LogMessage(ex.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the scrcpy process.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public static Process CreateScrcpyProcess(string arguments)
        {
            // Returns an unstarted process with its window hidden; callers must start and dispose
            // it, and a null arguments string throws at Trim.
            ProcessStartInfo startInfo = new ProcessStartInfo()
            {
                FileName = ScrcpyLauncher.ExecutablePath,
                Arguments = arguments.Trim(),
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
            };

            var process = new Process();
            process.StartInfo = startInfo;
            return process;
        }

        /// <summary>
        /// Gets the scrcpy version.
        /// </summary>
        /// <returns></returns>
        public async static Task<string> GetInstalledVersionAsync()
        {
            // Null means not installed; ?? below means scrcpy ran but its output had no
            // space-separated second word.
            if (!IsInstalled()) return null;

            var process = CreateScrcpyProcess("--version");

            process.StartInfo.RedirectStandardOutput = true;
            process.Start();

            // Reading to the end returns once scrcpy closes its output; then the process is
            // released (it is not awaited).
            var output = await process.StandardOutput.ReadToEndAsync();
            process.Dispose();
            string version = "??";

            if (output != null)
            {
                // Example: output starting scrcpy 2.4 splits on spaces to give 2.4.
                var parts = output.Split(' ');
                if (parts.Length > 1)
                    version = parts[1];
            }

            return version;
        }

        /// <summary>
        /// Uninstalls scrcpy.
        /// </summary>
        /// <returns></returns>
        public static bool Uninstall()
        {
            // Deletes the whole scrcpy folder; returns false when it is missing or the delete
            // throws, which is logged.
            var scrcpyDirectory = Path.GetDirectoryName(ExecutablePath);
            if (Directory.Exists(scrcpyDirectory))
            {
                try
                {
                    Directory.Delete(scrcpyDirectory, true);
                    return true;
                }
                catch (System.Exception ex)
                {
                    Logger.LogException(ex);
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the latest release version.
        /// </summary>
        /// <returns></returns>
        public async static Task<string> GetLatestReleaseVersionAsync()
        {
            using (var client = new HttpClient())
            {
                // The GitHub API rejects requests without a User-Agent header, so one is always
                // set.
                client.DefaultRequestHeaders.UserAgent.ParseAdd(
                    "Mozilla/5.0 (compatible; ADBAppControl/1.0)"
                );

                var response =
                    await client.GetAsync(
                        ReleaseSource("https://api.github.com/repos/Genymobile/scrcpy/releases/latest")
                    );

                if (response != null)
                {
                    var json = await response.Content.ReadAsStringAsync();

                    GithubLatestRelease release =
                        JsonConvert.DeserializeObject<GithubLatestRelease>(json);

                    if (release == null)
                        return null;

                    // Every v in the tag is removed, so tag v2.4 gives 2.4.
                    return release.tag_name.Replace("v", "");
                }
            }

            return null;
        }

        public async static Task<string> GetLatestTagVersionAsync()
        {
            using (var client = new HttpClient())
            {
                var response =
                    await client.GetAsync(ReleaseSource("https://github.com/Genymobile/scrcpy/tags"));

                if (response != null)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    var lines = result.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                    var tagPrefix = "\"/Genymobile/scrcpy/releases/tag/v";
                    // The first line containing the tag link prefix decides the result; if no line
                    // has it, the method returns null.
                    var tagLine = lines.Where(x => x.Contains(tagPrefix)).FirstOrDefault();

                    if (tagLine != null)
                        return tagLine.Split('>')[0].Replace(tagPrefix, "").Replace("\"", "").Replace("<a href=", "").Trim();
                }
            }

            return null;
        }

        /// <summary>
        /// Starts the scrcpy.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <param name="onClosed">Called when scrcpy is no longer running.</param>
        public static void StartAndMonitor(string arguments, System.Action onClosed)
        {
            var process = CreateScrcpyProcess(arguments);
            process.Start();
            // Disposing only frees this handle; scrcpy keeps running, which is why closing is
            // detected by polling process names.
            process.Dispose();
            // Set once scrcpy has started (a failed start leaves it false), before the monitor
            // runs; MonitorProcess clears it.
            IsRunning = true;
            MonitorProcess(onClosed);
        }

        /// <summary>
        /// Shared by every MonitorProcess call; a new call replaces it, and a loop still running
        /// then reads the new token.
        /// </summary>
        static CancellationTokenSource monitorCancellation;

        private async static void MonitorProcess(System.Action onClosed)
        {
            monitorCancellation = new CancellationTokenSource();

            await Task.Run(() =>
            {
                // Checks every five seconds; the loop ends only on cancellation or when no process
                // named scrcpy remains, so any other scrcpy instance keeps it running.
                while (!monitorCancellation.Token.IsCancellationRequested)
                {
                    System.Threading.Tasks.Task.Delay(5000).Wait();

                    if (Process.GetProcessesByName("scrcpy").Length == 0)
                    {
                        // onClosed runs on a thread-pool thread before IsRunning is cleared, so UI
                        // code in it must marshal to the UI thread and still sees IsRunning true.
                        onClosed?.Invoke();
                        IsRunning = false;
                        return;
                    }
                }
            }, monitorCancellation.Token);
        }

        /// <summary>
        /// Static and shared: set by StartAndMonitor and cleared by the monitor loop from a
        /// background thread.
        /// </summary>
        public static bool IsRunning = false;
    }
}
