using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using AdbAppControl.Infrastructure;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Startup in the order the parts of Form1 rely on: the instance first (settings and
        /// adb reach the form through it), the controls, the values, adb and the loading view,
        /// the language, the integrity warning, the switches, the edition, the stored settings,
        /// the lists and layout, and the queue that shows activation results.
        /// </summary>
        public Form1()
        {
            Instance = this;
            HelperService = new ThemeColors();

            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            Version version = assembly.GetName().Version;
            AppName = "ADB AppControl";
            AppVersion = version.Major + "." + version.Minor + "." + version.Build;
            Revision = "rev. " + version.Revision;
            AboutText = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? AppName;
            DeviceName = "";
            TempKey = "";
            DeviceId = Settings.GetUid();
            ServerIp = Client.StaticIP;
            ServerPort = Client.StaticPORT;
            Text = AppName + " " + AppVersion;

            Adb = new AdbIO();
            loadingForm = new FormLoading();

            string locale = Settings.Locale;
            if (string.IsNullOrEmpty(locale))
                locale = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? "ru" : "en";
            DefaultLanguage = locale;
            ApplyLocalisation(locale);
            ClearSearchBox();

            BuildAppBase();

            InitializeSwitchButtons(SwitchButton.SwitchStyle.SwitchTheme.Current);
            ApplyExtendedState();
            RestoreControlsFromSettings();
            RestoreConsoleSettings();
            ApplyStoredOptionState();
            PopulateRecentList();
            LogCatChecksUpdate();

            Load += (s, e) => ApplyIconColumnSize();
            Resize += (s, e) => LayoutControls();
            Shown += Form1_Shown;
            FormClosing += Form1_FormClosing;
            AutoRadio.CheckedChanged += AppFilter_CheckedChanged;
            radioAppTypeSystem.CheckedChanged += AppFilter_CheckedChanged;
            radioThemeLight.CheckedChanged += AppFilter_CheckedChanged;
            radioAppTypeAll.CheckedChanged += AppFilter_CheckedChanged;
            radioLocaleAuto.CheckedChanged += AppFilter_CheckedChanged;
            SearchBox.TextChanged += (s, e) => ApplySearchFilter();
            SearchBox.Enter += (s, e) => { if (SearchBox.Text == GetSearchPlaceholder()) SearchBox.Text = ""; };
            SearchBox.Leave += (s, e) => { if (SearchBox.Text.Trim() == "") SearchBox.Text = GetSearchPlaceholder(); };
            AppsGrid.CellValueChanged += (s, e) => UpdateCheckedCounter();

            StartQueueWorker();
        }

        /// <summary>
        /// Once the window is on screen: the device watch starts, the server's info messages
        /// are fetched, and the loading is reported done.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            TimerActive = true;
            CallTimer();
            MonitoringDevices();
            FetchInfoMessages();
            LoadingDone = true;
        }

        /// <summary>
        /// "Kill adb when exit" (on by default) stops the adb server with the program.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            TimerActive = false;
            deviceTimer?.Stop();
            if (checkBoxLogcatAutoScroll.Checked)
                Adb.ExecuteCommand("kill-server", false);
        }

        /// <summary>
        /// A filter radio (enabled, system, user, disabled, deleted) lists its apps; install
        /// mode leaves the list to the install controls.
        /// </summary>
        private void AppFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender is RadioButton radio) || !radio.Checked)
                return;
            panelSelectFolder.Visible = false;
            checkBoxUseSystemAdb.Visible = true;
            UpdateApps();
        }
    }
}
