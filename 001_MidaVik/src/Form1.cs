using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MidaVik
{
    /// <summary>
    /// Does the work of every mode: asks the server for the package, downloads and checks it,
    /// unpacks it, then copies it with progress (install, update) or runs the driver installer.
    /// </summary>
    public partial class Form1 : Form
    {
        string mode;
        string files;
        bool beta;
        string installPath;
        Localization loc;
        string tempDir = Path.GetTempPath() + "adac";

        /// <summary>
        /// Shows a message and returns the answer; a test answers in its place.
        /// </summary>
        internal Func<string, string, MessageBoxButtons, DialogResult> Ask = MessageBox.Show;

        /// <param name="files">Package the server is asked for; null takes the program's archive.</param>
        /// <param name="installPath">Target folder of the install mode; null in the other modes.</param>
        public Form1(string mode, string files, string lang, bool beta, string installPath)
        {
            InitializeComponent();
            this.mode = mode;
            this.files = files;
            this.beta = beta;
            this.installPath = installPath;
            loc = new Localization(lang);
            Text = mode == "install" ? loc.Install : "ADB AppControl";
        }

        async void Form1_Shown(object sender, EventArgs e)
        {
            await Run();
            Close();
        }

        /// <summary>
        /// Runs the steps of the mode; false when the user or the server stops them.
        /// </summary>
        internal async Task<bool> Run()
        {
            if (mode == "driver")
            {
                // The code names no rule; taken here: Windows 8 and later (6.2 and up, as .NET
                // reports them) bring the WinUSB driver adb uses, any other system is offered it.
                var os = Environment.OSVersion;
                if (os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 2))
                {
                    Ask(loc.No_Need_Driver, Text, MessageBoxButtons.OK);
                    return false;
                }
                if (Ask(loc.Download_Driver, Text, MessageBoxButtons.YesNo) != DialogResult.Yes) return false;
            }

            string package = files ?? (beta || loc.IsBeta ? "ADBAppControl_beta.zip" : "ADBAppControl.zip");
            string zip = Path.Combine(tempDir, package);
            string unpacked = Path.Combine(tempDir, mode == "driver" ? "driver" : "update");
            string version = typeof(Form1).Assembly.GetName().Version.ToString();
            var settings = Properties.Settings.Default;
            Updater updater = null;
            while (true)
            {
                labelStatus.Text = loc.Connecting;
                string answer = await Task.Run(() => new ClientTCP(settings.ServerIP, "get|" + package + "|" + version, settings.ServerPort).GetServerAnswer());
                if (answer != null)
                {
                    // Answers: "ok|<url>|<md5>", "outdated", or a refusal ("limit", "none").
                    string[] parts = answer.Split('|');
                    if (parts[0] == "outdated")
                    {
                        Ask(loc.Msg_Installer_Outdate, loc.Msg_Header_Error, MessageBoxButtons.OK);
                        return false;
                    }
                    if (parts[0] != "ok" || parts.Length < 3)
                    {
                        Ask(loc.Download_Limit_Exceeded, loc.Msg_Header_Error, MessageBoxButtons.OK);
                        return false;
                    }

                    labelStatus.Text = loc.Downloading;
                    Directory.CreateDirectory(tempDir);
                    if (await Task.Run(() => Downloader.DownloadHTTP(parts[1], zip)) && HashUtil.GetFileMD5(zip) == parts[2].ToLower())
                    {
                        labelStatus.Text = loc.Installing;
                        // The 3-argument Extract empties the folder first, so no file of an earlier run stays.
                        bool extracted = await Task.Run(() => Zipper.Extract(zip, unpacked, true));
                        File.Delete(zip);
                        if (mode == "driver")
                        {
                            if (extracted && File.Exists(Path.Combine(unpacked, "driverinstaller.exe"))) break;
                        }
                        else if (extracted)
                        {
                            // The running program is stopped only now, when its files are copied over.
                            if (mode == "update") Updater.StopAC();
                            updater = new Updater(loc, mode, installPath);
                            if (updater.FilesToUpdate > 0) break;
                        }
                    }
                }
                // Unreachable server, failed download, wrong checksum, failed unpacking or an empty package.
                if (Ask(loc.Error_Connect_To_Server, loc.Msg_Header_Error, MessageBoxButtons.YesNo) != DialogResult.Yes) return false;
            }

            if (mode == "driver")
            {
                Process.Start(Path.Combine(unpacked, "driverinstaller.exe"));
                labelStatus.Text = loc.Complete;
                return true;
            }
            while (updater.Progress != -1)
            {
                progressBar.Value = updater.GetProgress();
                await Task.Delay(100);
            }
            progressBar.Value = updater.GetProgress();
            labelStatus.Text = loc.Complete;
            if (mode == "install")
            {
                Shortcut.CreateDesktopShortcut(updater.ACExecutable);
                if (Ask(loc.Installed_Complete, Text, MessageBoxButtons.YesNo) == DialogResult.Yes) updater.StartAC();
            }
            else updater.StartAC();
            return true;
        }
    }
}
