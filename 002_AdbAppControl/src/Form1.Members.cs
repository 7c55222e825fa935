using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using AdbAppControl.Http;
using AdbAppControl.Http.Models;
using AdbAppControl.Infrastructure;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Kind of the connected device. Tv is sent to the wizard server, which answers with the
        /// presets for television devices.
        /// </summary>
        public enum AndroidType
        {
            Phone,
            Tablet,
            Tv,
            Watch,
            Auto
        }

        #region Fields used by the other parts of Form1

        public bool AdbStopRequested;
        public bool LoadingDone;
        public bool WizardLoaded { get => _isWizardApplied; set => _isWizardApplied = value; }
        public string DocumentationUrl;
        public string AboutText;

        private string primaryText;
        private string defaultLanguage;
        private string profileUrl;
        private static string cachedPath;
        private string LoadingText;
        private string ProgramName => AppName;

        private List<string> addedNewApks = new List<string>();
        private List<string> enabledApps = new List<string>();
        private List<string> installedApps = new List<string>();
        private List<string> grantedPermissions = new List<string>();
        private List<string> logcatFilters = new List<string>();
        /// <summary>
        /// The console command history, newest first, stepped through with Up and Down.
        /// </summary>
        private List<string> commandHistory = new List<string>();
        private List<List<string>> WizardLevels = new List<List<string>>
        {
            new List<string>(), new List<string>(), new List<string>(), new List<string>()
        };
        private Queue<string> messageQueue = new Queue<string>();
        private List<SwitchButton> appSwitches = new List<SwitchButton>();
        /// <summary>
        /// Info messages from the server; the one on screen is currentAdvInfo.
        /// </summary>
        private List<InfoMsg> infoMessages = new List<InfoMsg>();

        private bool autoCheckUpdates;
        private bool AutoRefreshEnabled;
        private bool deleteDataAndCache;
        private bool pendingInstall;
        private bool showWarnings = true;
        private bool TimerActive;
        private double UiScale = 1.0;
        private string installFolder;

        /// <summary>
        /// Device storage root, the user id for pm/install, and the bridge's output file; set by
        /// PrepareDevice.
        /// </summary>
        private string DeviceStoragePath = "/sdcard";
        private string UserId = "0";
        private string BridgeNamesFile = Modes.GetBridgeFileName(Modes.BridgeFile.Names);

        /// <summary>
        /// icons.zip is pulled beside the icons folder, because that folder is deleted before
        /// the pull when the icon cache is off.
        /// </summary>
        private string IconsArchivePath => System.IO.Path.Combine(AdbFolder, "icons.zip");
        private bool IconsEnabled => Settings.ShowIcons == null || Settings.ShowIcons.ToLower() != "false";

        #endregion

        #region Controls the code uses under several names

        private Label MawMDnenY4hT4GnQ3FMgeByev => labelCaptureHint;

        #endregion

        #region Names the other classes use for Form1 members

        public static Form1 Fe849Nv5BC2uYToX7HdNJkhnF => Instance;

        public bool EDjm7ydbLkKnAtPzWMU5Blj1S(string key, bool checkUid) => IsValidKey(key, checkUid);

        public void XG5cDjm7wdbJkKnA0PzpMU5BC(string key) => _ = ActivateLicenseAsync(key);

        /// <summary>
        /// The link suffix of the connected device (" [usb]" or " [ip]"), empty when none.
        /// </summary>
        public string LinkSuffix = "";

        /// <summary>
        /// Debug option read and set through the console's ###:GET/SET commands.
        /// </summary>
        public string MGZcDjm7ydbJkKIAtPzpMU5El = "";

        /// <summary>
        /// Set after every adb command: the command is done, so the busy cursor goes.
        /// </summary>
        public bool CommandDone
        {
            get { return !clientMouseWait; }
            set
            {
                clientMouseWait = !value;
                if (value)
                    Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs after a command ended by the timeout's kill-server: the marker is cleared, the
        /// window is unlocked and the device list read again.
        /// </summary>
        public void RecoverAfterTimeout()
        {
            Adb.TimeoutMarker = "";
            WriteLog("[Error]:adb server was stopped after a timeout.", true, true);
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RecoverAfterTimeoutOnUi));
                return;
            }
            RecoverAfterTimeoutOnUi();
        }

        private void RecoverAfterTimeoutOnUi()
        {
            Adb.IsIdle = true;
            CloseLoading();
            MonitoringDevices();
        }

        #endregion

        #region Extended edition notices and donate page

        /// <summary>
        /// The extended-only notice; Yes opens the page where the edition is offered.
        /// </summary>
        public void ShowDemoNotice()
        {
            if (MessageBox.Show(Strings.Msg_Extended_Function_Only, Strings.Program_Name_Header, MessageBoxButtons.YesNo) == DialogResult.Yes)
                ShowDonatePage("demo");
        }

        private void OnUnsupportedDrop(object o)
        {
            if (!IsLicensed)
                ShowDemoNotice();
        }

        public static void StartExtended(string from)
        {
            ShowDonatePage(from);
        }

        /// <summary>
        /// Opens the donate page of the current language; from tells which screen asked.
        /// </summary>
        public static void ShowDonatePage(string from)
        {
            Logger.LogMessage("donate page from " + from, null);
            try
            {
                System.Diagnostics.Process.Start(Instance.Strings.Url_Donate);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }

        private void button5_Click_1(object sender, EventArgs e)
        {
            ShowDonatePage("menu");
        }

        private void donated_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Strings.Menu_Top_Descr_Donate_King, Strings.Program_Name_Header);
        }

        #endregion

        #region Update check

        /// <summary>
        /// Asks the server for the newest and the oldest served version; null when it cannot be
        /// reached.
        /// </summary>
        private async Task<UpdateModel> dnySSlGzWsaStFJHgXieVlvF7(object o)
        {
            ServerResult<UpdateModel> result = await ApiClient.Get<UpdateModel>(ApiClient.BuildUrl("update"), o);
            return result?.Data;
        }

        /// <summary>
        /// An update is required when this version is older than the oldest one the server serves.
        /// </summary>
        private bool kcft4V2Dp7K5ODUAh7mkayhyS(UpdateModel u)
        {
            try
            {
                if (string.IsNullOrEmpty(u.MinVersion))
                    return false;
                return new Version(AppVersion) < new Version(u.MinVersion);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
                return false;
            }
        }

        #endregion
    }
}
