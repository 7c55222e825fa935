/*
 * Drives the installer and updater forms end to end against loopback servers. ServerFixture is
 * shared by all FormTests: it packages a fake program folder and a driver archive, then starts a
 * file service and an update service on free ports. A test can instead point the settings at
 * AnswerOnce, a one-shot listener with a fixed reply. Every form is built and shown on one
 * background STA thread running a message loop, reached through OnUi and RunForm. Each form's Ask
 * is replaced by Answer, which records the message text and returns scripted results, and the
 * tests then check the recorded messages and the files left behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MidaVik;
using Xunit;

namespace MidaVik.Tests
{
    /// <summary>
    /// The loopback update server (stubs/Server) with the two packages the jobs ask for.
    /// </summary>
    public class ServerFixture
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "midavik-server-" + Guid.NewGuid().ToString("N"));
        public readonly int Port = FreePort();
        /// <summary>
        /// Launched.exe is expected beside the test assembly and becomes both ADBAppControl.exe and
        /// driverinstaller.exe. The tests then wait for a started.log beginning with that file's
        /// name in the folder it ran from.
        /// </summary>
        public readonly string Launched = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ServerFixture).Assembly.CodeBase).LocalPath), "Launched.exe");

        public ServerFixture()
        {
            string files = Path.Combine(Dir, "files");
            string app = Path.Combine(Dir, "app");
            Directory.CreateDirectory(Path.Combine(app, "adb"));
            Directory.CreateDirectory(files);
            File.Copy(Launched, Path.Combine(app, "ADBAppControl.exe"));
            File.WriteAllText(Path.Combine(app, "readme.txt"), "readme");
            File.WriteAllText(Path.Combine(app, "adb", "AdbWinApi.dll"), "dll");
            // The packaged program carries its own midavik.exe under adb, the same place where the
            // update test puts the running copy.
            File.Copy(typeof(Form1).Assembly.Location, Path.Combine(app, "adb", "midavik.exe"));
            ZipFile.CreateFromDirectory(app, Path.Combine(files, "ADBAppControl.zip"));
            using (var zip = ZipFile.Open(Path.Combine(files, "driver.zip"), ZipArchiveMode.Create))
                zip.CreateEntryFromFile(Launched, "driverinstaller.exe");
            // Two ports are used: a fresh one for the file service over files, and Port for the
            // update service. The update service is also handed httpPort and the same folder.
            int httpPort = FreePort();
            new StubServer.FileService(httpPort, files).Start();
            new StubServer.UpdateService(Port, httpPort, files, new Version("0.0"), int.MaxValue).Start();
        }

        public static int FreePort()
        {
            // Port 0 makes the system choose an unused loopback port. The listener stops at once,
            // so the number is only likely to be free when a service later binds it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    public class FormTests : IClassFixture<ServerFixture>, IDisposable
    {
        readonly ServerFixture server;
        readonly string dir = Path.Combine(Path.GetTempPath(), "midavik-forms-" + Guid.NewGuid().ToString("N"));
        readonly Localization loc = new Localization("en");
        readonly List<string> asked = new List<string>();
        /// <summary>
        /// This is a fixed path shared by all tests rather than one per test, so tests assert that
        /// it is gone or delete it themselves.
        /// </summary>
        readonly string updateDir = Path.Combine(Path.GetTempPath(), "adac", "update");

        public FormTests(ServerFixture server)
        {
            this.server = server;
            Directory.CreateDirectory(dir);
            // Settings are static, so each test instance resets the server address to the
            // fixture's before a test overrides it.
            UsePort(server.Port);
        }

        public void Dispose() { Directory.Delete(dir, true); }

        static void UsePort(int port)
        {
            Properties.Settings.Default["ServerIP"] = "127.0.0.1";
            Properties.Settings.Default["ServerPort"] = port;
        }

        DialogResult Answer(string text, string caption, MessageBoxButtons buttons, DialogResult answer)
        {
            // The list is locked because Ask may run on the UI thread while the test thread reads
            // the list. The caption and buttons are ignored.
            lock (asked) asked.Add(text);
            return answer;
        }

        static string WaitForFile(string path)
        {
            for (int i = 0; i < 200 && !File.Exists(path); i++) Thread.Sleep(50);
            // The extra 200 ms gives the writer time to finish. After about ten seconds without
            // the file, ReadAllText throws and fails the test.
            Thread.Sleep(200);
            return File.ReadAllText(path);
        }

        /// <summary>
        /// One thread runs every form of the tests in its message loop: Mono posts the forms' await
        /// continuations to the first thread that made a control.
        /// </summary>
        static readonly Control ui = StartUi();

        static Control StartUi()
        {
            Control control = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                // The control is created on the loop thread so that Invoke marshals to it. ready
                // keeps StartUi from returning before that control's handle exists.
                control = new Control();
                control.CreateControl();
                ready.Set();
                // Application.Run with no form keeps pumping messages for the life of the process,
                // and IsBackground lets the test host exit anyway.
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return control;
        }

        /// <summary>
        /// Invoke blocks until make has run on the UI thread and hands back its result.
        /// </summary>
        static T OnUi<T>(Func<T> make) { return (T)ui.Invoke(make); }

        /// <summary>
        /// Shows the form, calls whenShown once it shows, and waits until it closes.
        /// </summary>
        static void RunForm(Form form, Action whenShown)
        {
            var closed = new ManualResetEventSlim();
            ui.Invoke((Action)(() =>
            {
                // BeginInvoke queues whenShown behind the Shown handling, so the form is fully
                // displayed before the test steps run.
                form.Shown += (s, e) => form.BeginInvoke(whenShown);
                form.FormClosed += (s, e) => closed.Set();
                form.Show();
            }));
            // The one-minute bound makes a form that never closes fail the test instead of hanging
            // it.
            Assert.True(closed.Wait(TimeSpan.FromSeconds(60)), "the form did not close");
        }

        /// <summary>
        /// A server that answers one request with the given text, the first split bytes a moment
        /// before the rest; returns its port.
        /// </summary>
        static int AnswerOnce(string answer, int split = 0)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    var buffer = new byte[4096];
                    // The loop keeps reading until nothing more has arrived 50 ms after a read, so
                    // the whole request is consumed before the reply, whatever its content.
                    do { stream.Read(buffer, 0, buffer.Length); Thread.Sleep(50); } while (stream.DataAvailable);
                    // The reply is UTF-16 text. For "ok|url|md5" with split 3, that is 20 bytes:
                    // the first write ends halfway through "k", and the other 17 bytes follow 200
                    // ms later.
                    byte[] reply = Encoding.Unicode.GetBytes(answer);
                    stream.Write(reply, 0, split);
                    if (split > 0) Thread.Sleep(200);
                    stream.Write(reply, split, reply.Length - split);
                }
                listener.Stop();
            });
            // The port is read right after Start, so the caller may connect at once. The listener
            // serves one client and then stops.
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// Runs the install steps into the test folder against the server on port; Ask answers with
        /// the given answers in turn.
        /// </summary>
        async Task<bool> Install(int port, params DialogResult[] answers)
        {
            UsePort(port);
            // The last argument is the install folder, so files land in the test's own dir.
            var form = OnUi(() => new Form1("install", null, "en", false, dir));
            int first = asked.Count;
            // Answers are indexed by how many messages this run has recorded since first, so the
            // n-th Ask of this install gets answers[n].
            form.Ask = (t, c, b) => Answer(t, c, b, answers[asked.Count - first]);
            // Run starts on the UI thread, so its continuations come back there, as the comment on
            // ui describes.
            return await OnUi(() => form.Run());
        }

        string Zip(string name, params string[] entries)
        {
            string zip = Path.Combine(dir, name);
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                foreach (string entry in entries) archive.CreateEntry(entry);
            return zip;
        }

        static void Enter(Form2 form, string digits)
        {
            // Each digit d presses keys[d - 1], so '3' presses keys[2].
            foreach (char digit in digits) form.keys[digit - '1'].PerformClick();
        }

        [Fact]
        public void InstallerInstallsIntoTheCurrentFolderAndStartsTheProgram()
        {
            string saved = Environment.CurrentDirectory;
            // Form2 installs into the current folder, which is pointed at dir here and restored in
            // finally even if the form fails.
            Environment.CurrentDirectory = dir;
            try
            {
                var form = OnUi(() => new Form2("install", null, "en", false));
                form.Ask = (t, c, b) => Answer(t, c, b, DialogResult.Yes);
                RunForm(form, () =>
                {
                    Enter(form, form.code);
                    ((Button)form.Controls["buttonInstall"]).PerformClick();
                });
            }
            finally { Environment.CurrentDirectory = saved; }

            // Exactly two messages may appear, the install prompt and then the completion notice.
            Assert.Equal(new[] { loc.Install_Text, loc.Installed_Complete }, asked);
            Assert.Equal("readme", File.ReadAllText(Path.Combine(dir, "readme.txt")));
            Assert.Equal("dll", File.ReadAllText(Path.Combine(dir, "adb", "AdbWinApi.dll")));
            string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "ADB AppControl.lnk");
            // The shortcut is read as text lines, so TargetPath must equal dir, a backslash and
            // the program name.
            Assert.Contains("TargetPath=" + dir + "\\ADBAppControl.exe", File.ReadAllLines(shortcut));
            Assert.StartsWith("ADBAppControl.exe", WaitForFile(Path.Combine(dir, "started.log")));
            // The shared update folder must be gone once the install completes.
            Assert.False(Directory.Exists(updateDir));
        }

        [Fact]
        public void UpdateModeReplacesTheProgramBesideItsAdbFolderAndRestartsIt()
        {
            // A folder above the program's whose name begins with "adb" stays in its path.
            string app = Path.Combine(dir, "adbtools", "app");
            string adb = Path.Combine(app, "adb");
            Directory.CreateDirectory(adb);
            string exe = Path.Combine(adb, "midavik.exe");
            File.Copy(typeof(Form1).Assembly.Location, exe);
            // In the stub config, every occurrence of the text 18005 becomes the fixture's port,
            // so the separate process talks to the same update service.
            File.WriteAllText(exe + ".config", File.ReadAllText(Path.Combine(Path.GetDirectoryName(server.Launched), "stub-midavik.exe.config")).Replace("18005", server.Port.ToString()));
            File.WriteAllText(Path.Combine(app, "readme.txt"), "old");

            // midavik runs as a separate mono process with the mode, package name and language as
            // arguments. MONO_IOMAP=all makes Mono ignore case and separator style in paths.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" update ADBAppControl.zip en") { UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(60000), "midavik did not finish");
            }

            Assert.Equal("readme", File.ReadAllText(Path.Combine(app, "readme.txt")));
            // _midavik.exe beside the copy shows that the package's midavik.exe was written under
            // the new name instead of over the running file.
            Assert.True(File.Exists(Path.Combine(adb, "_midavik.exe")));
            Assert.StartsWith("ADBAppControl.exe", WaitForFile(Path.Combine(app, "started.log")));
        }

        [Fact]
        public async Task DriverModeDownloadsAndStartsTheDriverInstaller()
        {
            // Driver mode works under the temp adac/driver folder. The old log is deleted first so
            // the wait sees only this run's log.
            string log = Path.Combine(Path.GetTempPath(), "adac", "driver", "started.log");
            File.Delete(log);
            var form = OnUi(() => new Form1("driver", "driver.zip", "en", false, null));
            form.Ask = (t, c, b) => Answer(t, c, b, DialogResult.Yes);

            Assert.True(await OnUi(() => form.Run()));

            Assert.Equal(new[] { loc.Download_Driver }, asked);
            Assert.StartsWith("driverinstaller.exe", WaitForFile(log));
        }
        [Fact]
        public async Task UnreachableServerIsAskedAgainUntilTheUserStops()
        {
            // Nothing listens on a freshly freed port, so every connect fails. Yes retries once
            // and No stops, which gives two identical error messages and false.
            Assert.False(await Install(ServerFixture.FreePort(), DialogResult.Yes, DialogResult.No));

            Assert.Equal(new[] { loc.Error_Connect_To_Server, loc.Error_Connect_To_Server }, asked);
        }

        [Fact]
        public async Task RefusalAndOutdatedInstallerEndWithTheirMessage()
        {
            // Each reply is a bare word rather than the ok|url|md5 form. Each gets its own
            // message, and OK ends the run with false.
            Assert.False(await Install(AnswerOnce("limit"), DialogResult.OK));
            Assert.False(await Install(AnswerOnce("outdated"), DialogResult.OK));

            Assert.Equal(new[] { loc.Download_Limit_Exceeded, loc.Msg_Installer_Outdate }, asked);
            // Neither refusal may leave anything in the install folder.
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public async Task FailedUpdateLeavesTheRunningProgramAlone()
        {
            // A native process named as the program, which Updater.StopAC would end.
            string program = Path.Combine(dir, "ADBAppControl");
            // cp copies /bin/sleep under the program's name, and starting it with 60 keeps a
            // process of that name alive during the failed update.
            Process.Start("cp", "/bin/sleep \"" + program + "\"").WaitForExit();
            using (Process running = Process.Start(program, "60"))
            {
                // After the one-shot server answers none, Run must return false while the sleeping
                // process is still alive.
                UsePort(AnswerOnce("none"));
                var form = OnUi(() => new Form1("update", "missing.zip", "en", false, null));
                form.Ask = (t, c, b) => Answer(t, c, b, DialogResult.OK);

                Assert.False(await OnUi(() => form.Run()));
                Assert.False(running.HasExited);
                running.Kill();
            }
        }

        [Fact]
        public async Task FailedDownloadWrongChecksumOrFailedUnpackingOffersARetry()
        {
            string zip = Zip("good.zip", "readme.txt");
            string md5 = HashUtil.GetFileMD5(zip);
            // Nothing listens on this port, so a download from this URL cannot connect.
            string closed = "http://127.0.0.1:" + ServerFixture.FreePort() + "/ADBAppControl.zip";
            string twice = Zip("twice.zip", "readme.txt", "readme.txt");

            // There are three failures, each declined with No. The first is an unreachable URL.
            Assert.False(await Install(AnswerOnce("ok|" + closed + "|" + md5), DialogResult.No));
            // The second is a readable file paired with a checksum string that differs from its
            // MD5.
            Assert.False(await Install(AnswerOnce("ok|" + new Uri(zip).AbsoluteUri + "|" + new string('0', 32)), DialogResult.No));
            // The third is twice.zip, which holds two entries of the same name, so unpacking fails
            // even though the checksum matches.
            Assert.False(await Install(AnswerOnce("ok|" + new Uri(twice).AbsoluteUri + "|" + HashUtil.GetFileMD5(twice)), DialogResult.No));
            // Directory.Delete throws on a missing folder, so this step also requires the failed
            // runs to have left the shared update folder behind.
            Directory.Delete(updateDir, true);

            // All three failures end in the same connect-error retry prompt.
            Assert.Equal(new[] { loc.Error_Connect_To_Server, loc.Error_Connect_To_Server, loc.Error_Connect_To_Server }, asked);
            Assert.False(File.Exists(Path.Combine(dir, "readme.txt")));
        }

        [Fact]
        public async Task PackageWithNoFilesToCopyOffersARetry()
        {
            string zip = Zip("empty.zip");

            // An archive with no entries downloads and verifies but has nothing to copy, which
            // also ends in the retry prompt.
            Assert.False(await Install(AnswerOnce("ok|" + new Uri(zip).AbsoluteUri + "|" + HashUtil.GetFileMD5(zip)), DialogResult.No));

            Assert.Equal(new[] { loc.Error_Connect_To_Server }, asked);
        }

        [Fact]
        public void WrongCodeFailsVerificationAndInstallsNothing()
        {
            var form = OnUi(() => new Form2("install", null, "en", false));
            form.Ask = (t, c, b) => Answer(t, c, b, DialogResult.Yes);
            UsePort(AnswerOnce("ok"));
            RunForm(form, () =>
            {
                // Changing only the first digit (1 becomes 2, anything else becomes 1) guarantees
                // a wrong code of the same length.
                Enter(form, (form.code[0] == '1' ? "2" : "1") + form.code.Substring(1));
                ((Button)form.Controls["buttonInstall"]).PerformClick();
                // This runs on the UI thread inside whenShown, so the form must still be open
                // after the failed check. Close then releases RunForm's wait.
                Assert.True(form.Visible);
                form.Close();
            });

            Assert.Equal(new[] { loc.Install_Text, loc.Msg_Verification_Failed }, asked);
        }

        [Fact]
        public void UpdaterCopiesTheFolderTreeWithProgressUpTo100()
        {
            Directory.CreateDirectory(Path.Combine(updateDir, "a", "b"));
            foreach (string file in new[] { "1.txt", Path.Combine("a", "2.txt"), Path.Combine("a", "b", "3.txt") })
                File.WriteAllText(Path.Combine(updateDir, file), file);

            // Building the Updater starts the copy from updateDir into dir. The loop samples
            // GetProgress until Progress reads -1, at most 400 times 10 ms apart.
            var updater = OnUi(() => new Updater(loc, "install", dir));
            var seen = new List<int>();
            for (int i = 0; i < 400 && updater.Progress != -1; i++)
            {
                seen.Add(updater.GetProgress());
                Thread.Sleep(10);
            }
            seen.Add(updater.GetProgress());

            Assert.Equal(3, updater.FilesToUpdate);
            // The samples must never decrease, must include a value strictly between 0 and 100,
            // and must end at 100.
            Assert.Equal(seen.OrderBy(p => p), seen);
            Assert.Contains(seen, p => p > 0 && p < 100);
            Assert.Equal(100, seen.Last());
            Assert.Equal(Path.Combine("a", "b", "3.txt"), File.ReadAllText(Path.Combine(dir, "a", "b", "3.txt")));
            Assert.False(Directory.Exists(updateDir));
            // With updateDir gone, a new Updater reports 0. With updateDir recreated empty, it
            // reports 100.
            Assert.Equal(0, new Updater(loc, "install", dir).GetProgress());
            Directory.CreateDirectory(updateDir);
            Assert.Equal(100, new Updater(loc, "install", dir).GetProgress());
        }

        [Fact]
        public void ClientsReadAnAnswerThatComesInParts()
        {
            // Both clients must join the split reply: three bytes, a 200 ms pause, then the rest.
            Assert.Equal("ok|url|md5", new ClientTCP("127.0.0.1", "get", AnswerOnce("ok|url|md5", 3)).GetServerAnswer());
            Assert.Equal("ok|url|md5", ClientTcp.Request("127.0.0.1", AnswerOnce("ok|url|md5", 3), "get"));
        }

        [Fact]
        public void ExtractIntoAFolderRelativeToTheCurrentOne()
        {
            string saved = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            // The relative target "app" resolves against the current folder, which is dir during
            // this call.
            try { Assert.True(Zipper.Extract(Zip("rel.zip", "adb/a.txt"), "app", true, null)); }
            finally { Environment.CurrentDirectory = saved; }
            Assert.True(File.Exists(Path.Combine(dir, "app", "adb", "a.txt")));
        }
    }
}
