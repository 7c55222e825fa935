/*
 * Runs the updater window. It reads the download URL, target folder, version and expected hash
 * from the command line, picks the UI language, downloads a zip archive, checks its MD5, extracts
 * it over the target folder and starts the program found there. Control passes from WindowLoaded
 * to StartUpdate, which launches ShowProgressDownloading to poll the Downloader every 10 ms while
 * the transfer runs. After size and hash checks succeed, Install extracts on a worker thread and
 * exits the process. The shared successInstall flag is cleared on any failure, which stops the
 * install animation and lets the window close without confirmation.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace MidaVik
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        enum UpdateMode
        {
            Update = 0,
            Install = 1,
            Driver = 2
        };

        enum Version
        {
            Free = 0,
            Pro = 1,
            Beta = 2
        };

        Downloader _downloader = new Downloader();
        string _url { get; set; } = "";
        string _version { get; set; } = "free";
        string _hash { get; set; } = "";
        Downloader.FtpUser _user;
        private string _extractFolder = "";
        private string _zipFromFtpDestination = "\\update.zip";
        private Localize Locale;
        private bool successInstall = true;

        public MainWindow()
        {
            InitializeComponent();
            Logger.Enable = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;
            Closing += Window_Closing;
            Loaded += (s, e) => { WindowLoaded(); };
        }

        async void WindowLoaded()
        {
            labelSize.Content = "";
            ParseCommandLineArguments();
            SetLocale();
            await Task.Delay(1000);
            StartUpdate();
        }

        void SetLocale()
        {
            // "ru-RU" splits into "ru" and "RU" and gives Russian. A culture name without a
            // hyphen, such as the invariant culture's empty name, falls back to English.
            var lang = CultureInfo.CurrentCulture.ToString().Split('-');
            if (lang.Length >= 2)
            {
                Locale = new Localize(lang[0]);
            }
            else
            {
                Locale = new Localize("en");
            }

            Title = Locale.Title;
            labelStatus.Content = Locale.Connecting;
        }

        async void ShowProgressInstalling()
        {
            // The bar animates from 0 to 100 over about 101 short delays. The loop stops early
            // once successInstall turns false, which leaves the error text in place instead of
            // showing Success.
            for (int i = 0; i < 101; i++)
            {
                await Task.Delay(1);
                progressBar1.Value = i;
                if (!successInstall) return;
            }

            labelStatus.Content = Locale.Success;
        }

        async void ShowProgressDownloading()
        {
            labelStatus.Content = string.Format(Locale.Downloading, _version);
            int cntr = 0;
            while (!_downloader.Complete)
            {
                await Task.Delay(10);
                cntr++;
                progressBar1.Value = _downloader.ProgressInPercents;
                labelSize.Content = _downloader.ProgressInMBytes + "/" + _downloader.FileSizeInMBytes + "MB";
                // After 500 polls (at least five seconds, since each delay may run longer than 10
                // ms), the loop gives up if no progress percent has arrived. Otherwise it waits
                // for Complete.
                if (cntr > 500)
                {
                    if (_downloader.ProgressInPercents == 0) break;
                }
            }

            if (File.Exists(_zipFromFtpDestination))
            {
                // An archive smaller than 1024 bytes is treated as a failed download, and
                // installation does not start.
                if (new FileInfo(_zipFromFtpDestination).Length < 1024)
                {
                    labelStatus.Content = Locale.Msg_Cannot_Install;
                    labelStatus.Foreground = Brushes.Red;
                    successInstall = false;
                    return;
                }
            }
            else
            {
                labelStatus.Content = Locale.Download_Error;
                labelStatus.Foreground = Brushes.Red;
                successInstall = false;
                return;
            }


            if (!VerifyHash())
            {
                labelStatus.Content = Locale.Hash_Error;
                labelStatus.Foreground = Brushes.Red;
                successInstall = false;
                return;
            }
            
            labelStatus.Content = Locale.Downloaded;
            await Task.Delay(1000);
            Install();
        }

        bool VerifyHash()
        {
            var md5 = HashUtil.GetFileMD5(_zipFromFtpDestination);
            // The -h value is lowercased before comparison, so uppercase hex is accepted. An empty
            // _hash never matches the 32-character digest.
            return _hash.ToLowerInvariant() == md5;
        }

        void StartUpdate()
        {
            // The handler is attached and the polling loop is started before the transfer begins.
            // The polling method returns at its first await, so the download call runs right after
            // it.
            _downloader.OnFailed = MsgDownloadError;
            labelStatus.Content = Locale.Updating;
            ShowProgressDownloading();
            _downloader.DownloadFileFromFtp(_url, _user, _zipFromFtpDestination);
        }

        void MsgDownloadError()
        {
            if (MessageBox.Show(Locale.Msg_Cannot_Connect, Locale.Connecting, MessageBoxButton.YesNo) ==
                MessageBoxResult.Yes)
            {
                // A fresh Downloader is created so that the failed attempt's Complete flag and
                // progress values do not end the new polling loop at once.
                _downloader = new Downloader();
                successInstall = true;
                labelStatus.Foreground = Brushes.Black;
                StartUpdate();
            }
            else
            {
                MsgDownloadFromSite();
            }
        }

        void MsgDownloadFromSite()
        {
            if (MessageBox.Show(Locale.Msg_Go_To_Site, Locale.Connecting, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                try
                {
                    // The process exits only after the site opens. If starting the browser throws,
                    // the error is swallowed and the window stays open.
                    Process.Start("https://www.product.example");
                    Environment.Exit(0);
                }
                catch
                {
                }
            }
            else
            {
                Environment.Exit(0);
            }
        }

        async void Install()
        {
            labelStatus.Content = Locale.Installing;
            labelSize.Content = "";
            progressBar1.Value = 0;
            ShowProgressInstalling();
            var success = false;
            // Extraction runs off the UI thread so the progress animation keeps updating. Passing
            // the running process's friendly name makes Zipper write any entry whose path contains
            // that name under a "_" prefix instead of overwriting the running file.
            await Task.Run(() =>
            {
                return success = Zipper.Extract(
                    _zipFromFtpDestination,
                    _extractFolder,
                    true,
                    AppDomain.CurrentDomain.FriendlyName
                );
            });
            if (!success)
            {
                labelStatus.Content = Locale.Msg_Cannot_Install;
                labelStatus.Foreground = Brushes.Red;
                successInstall = false;
                return;
            }
            await Task.Delay(2000);
            try
            {
                // The extracted program is started from the target folder before the archive is
                // deleted and this process exits.
                Process.Start(_extractFolder + Path.DirectorySeparatorChar + "ADBAppControl.exe");
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            if (File.Exists(_zipFromFtpDestination)) File.Delete(_zipFromFtpDestination);
            Environment.Exit(0);
        }

        private void ParseCommandLineArguments()
        {
            var arguments = Environment.GetCommandLineArgs();
            // More than three entries are required, and entry 0 is the executable path. Each flag
            // is matched by prefix and takes the next entry as its value, as in "--url U -d C:\App
            // -v pro -h abc".
            if (arguments.Length > 3)
            {
                for (int i = 0; i < arguments.Length; ++i)
                {
                    if (arguments[i].StartsWith("--url")) _url = arguments[i + 1];
                    else if (arguments[i].StartsWith("-d"))
                    {
                        _extractFolder = arguments[i + 1];
                        _zipFromFtpDestination = _extractFolder + _zipFromFtpDestination;
                    }
                    else if (arguments[i].StartsWith("-v")) _version = arguments[i + 1];
                    else if (arguments[i].StartsWith("-h")) _hash = arguments[i + 1];
                }
            }
            else
            {
                MessageBox.Show("Invalid arguments error.");
                Environment.Exit(0);
            }
        }

        void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While no failure has occurred, closing is cancelled and the user is asked to confirm
            // exiting. After a failure the window closes directly.
            if (successInstall)
            {
                e.Cancel = true;
                if (MessageBox.Show(Locale.Msg_Exit, Locale.Updating, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    Environment.Exit(0);
                }
            }
        }
    }
}
