/*
 * Holds the main form's shared settings, state properties and folder paths, plus the info-message
 * banner and the settings switches. Server message data is parsed into InfoMsg entries by
 * LoadInfoMessages, which also wires the banner's hover, click and icon-load handlers before
 * handing off to ShowNextInfoMessage. The close buttons then hide the banner, either for now or
 * for good by adding the message id to Settings.InfoHidden, which later loads check.
 * CheckForUpdateAsync returns true only when the server answers and the second check does not flag
 * the version.
 */
using AdbAppControl.Infrastructure;
using AdbAppControl.Http.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        public static Form1 Instance { get; set; }

        private ThemeColors HelperService { get; set; }
        public bool IsBusy { get; set; }
        public int ItemCount { get; set; }
        public char[] Separators { get; set; }
        public string AppVersion { get; set; }
        public string ServerUrl { get; set; }
        public string AppName { get; set; }
        public string Revision { get; set; }
        public string DeviceName { get; set; }
        public string Description { get; set; }
        public string ServerIp { get; set; }
        public int ServerPort { get; set; }
        public string FilePath { get; set; }
        public string Output { get; private set; }
        public Version AndroidVersion { get; set; }

        public string PrimaryText
        {
            get { return primaryText; }
            set { primaryText = value; }
        }
        public string DefaultLanguage
        {
            get { return defaultLanguage; }
            set { defaultLanguage = value; }
        }
        public string Locale { get; set; }
        public string UserName { get; set; }
        public string Host { get; set; }

        public static string CachedPath { get { return cachedPath; } }

        /// <summary>
        /// The text is always stored in LoadingText, but it is passed to loadingForm only while
        /// IsBridgeSizesChecked is true. Any exception from that call is logged, so setting this
        /// property never throws.
        /// </summary>
        public string StatusLabelText
        {
            get { return LoadingText; }
            set
            {
                LoadingText = value;
                try
                {
                    if (IsBridgeSizesChecked)
                        loadingForm.SetLabelText(LoadingText);
                }
                catch (Exception e)
                {
                    Logger.LogException(e, null);
                }
            }
        }

        string TempKey { get; set; }
        string TempValue { get; set; }
        string TempText { get; set; }

        public static string DeviceId { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Disables the message and hides both the banner and its exit panel.
        /// </summary>
        void HideAdvertisement(InfoMsg infoMsg)
        {
            infoMsg.Enabled = false;
            panelAdv.Visible = false;
            panelAdvExit.Visible = false;
        }

        /// <summary>
        /// Returns at once if a message is already current. Otherwise it attaches the banner
        /// handlers and parses the data.
        /// </summary>
        void LoadInfoMessages(string data)
        {
            if (currentAdvInfo != null) return;

            labelAdvText.MouseEnter += (s, e) => { ToggleInfoHoverEffect(); };
            labelAdvText.MouseLeave += (s, e) => { ToggleInfoHoverEffect(); };

            pictureBoxAdvIcon.MouseEnter += (s, e) => { ToggleInfoHoverEffect(); };
            pictureBoxAdvIcon.MouseLeave += (s, e) => { ToggleInfoHoverEffect(); };

            panelAdv.Click += new EventHandler(info_Click);
            labelAdvText.Click += new EventHandler(info_Click);
            labelAdvTitle.Click += new EventHandler(info_Click);
            pictureBoxAdvIcon.Click += new EventHandler(info_Click);

            // Runs when the icon finishes loading. It shows the banner and keeps the loaded image
            // as the current message's icon if it has none. It reads currentAdvInfo, so that must
            // be set before loading completes.
            pictureBoxAdvIcon.LoadCompleted += (x, s) =>
            {
                Console.WriteLine(pictureBoxAdvIcon.Image.GetHashCode());
                panelAdv.Visible = true;
                if (currentAdvInfo.Icon == null)
                    currentAdvInfo.Icon = pictureBoxAdvIcon.Image;
            };

            Thread.Sleep(1000);

            // The values null, "none", "" and "+" all mean no messages, and ShowNextInfoMessage is
            // then not called.
            if (data != null && data != "none" && data != "" && data != "+")
            {
                try
                {
                    // '*' separates messages and '|' separates fields. For example,
                    // "a|b|c|d|e|f|g*h|i" gives one message: the second part has only two fields
                    // and is skipped. Fields past the seventh are ignored.
                    foreach (var item in data.Split('*'))
                    {
                        string[] s = item.Split('|');
                        if(s.Length >= 7)
                        {
                            
                            var msg = new InfoMsg(s[0], s[1], s[2], s[3], s[4], s[5], s[6].Trim());
                            // The dismissed-id list is a comma-terminated string such as "3,7,".
                            // Matching on the id between commas keeps "3" from matching "13,"
                            // and "13" from matching "113,".
                            if (Settings.InfoHidden != null && ("," + Settings.InfoHidden).Contains("," + msg.Id + ","))
                                msg.Enabled = false;

                            infoMessages.Add(msg);
                            
                        }
                    }
                }
                catch (Exception ex) { Logger.LogException(ex, null); }

                // Runs even if parsing threw part way through, using the messages added before the
                // error.
                ShowNextInfoMessage();
            }
        }

        /// <summary>
        /// Only opens the exit panel; its own buttons decide how the banner is hidden.
        /// </summary>
        private void buttonAdvClose_Click(object sender, EventArgs e)
        {
            panelAdvExit.Visible = true;
        }

        /// <summary>
        /// Hides the banner for this run only; nothing is saved to settings.
        /// </summary>
        private void buttonAdvPanelClose_Click(object sender, EventArgs e)
        {
            HideAdvertisement(currentAdvInfo);
        }

        /// <summary>
        /// Appends the id in the comma-terminated form that LoadInfoMessages matches. For example,
        /// "3," with id 7 becomes "3,7,", and a null list with id 7 becomes "7,", since C#
        /// concatenates null as an empty string.
        /// </summary>
        private void buttonAdvDontShow_Click(object sender, EventArgs e)
        {
            try
            {
                Settings.InfoHidden = Settings.InfoHidden + currentAdvInfo.Id + ",";
                HideAdvertisement(currentAdvInfo);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }

        private void ApplyThemeToSwitches(SwitchButton.SwitchStyle.SwitchTheme theme)
        {
            foreach (var item in appSwitches)
                item.ApplyTheme(theme);
        }

        /// <summary>
        /// Builds each switch from its button and check box, then gathers them in appSwitches so
        /// ApplyThemeToSwitches can restyle all of them in one loop.
        /// </summary>
        private void InitializeSwitchButtons(SwitchButton.SwitchStyle.SwitchTheme theme)
        {
            darkThemeSwitch = new SwitchButton(buttonEeDarkTheme, checkBoxShowSystemApps, theme);
            autoUpdateSwitch = new SwitchButton(buttonEeAutoUpdate, autoUpdateCheckBox, theme);
            showIconsSwitch = new SwitchButton(buttonEeShowIcons, checkBoxOption, theme);
            saveCacheSwitch = new SwitchButton(buttonEeSaveCache, checkBoxForceStop, theme);
            saveIpSwitch = new SwitchButton(buttonEeSaveIp, activatedCheckBox, theme);
            silentModeSwitch = new SwitchButton(buttonEeSilentMode, checkBoxIpSaveOnExit, theme);
            useSystemAdbSwitch = new SwitchButton(buttonEeUseSystemAdb, useSystemAdbCheckBox, theme);
            killAdbSwitch = new SwitchButton(buttonEeKillAdb, checkBoxLogcatAutoScroll, theme);
            bridgeSizesSwitch = new SwitchButton(buttonEeBridgeSizes, checkBoxBridgeSizes, theme);
            keyProtectorSwitch = new SwitchButton(buttonEeKeyProtector, checkBoxKeyProtector, theme);

            appSwitches = new List<SwitchButton>() { darkThemeSwitch, autoUpdateSwitch, 
                showIconsSwitch, saveCacheSwitch, saveIpSwitch, silentModeSwitch,
                useSystemAdbSwitch, killAdbSwitch, keyProtectorSwitch,
                bridgeSizesSwitch};

            // Each switch's Style is then rebuilt from SwitchTheme.Current.
            foreach (var item in appSwitches)
                item.Style = new SwitchButton.SwitchStyle(SwitchButton.SwitchStyle.SwitchTheme.Current);
        }

        public static string AppDirectory => FormStartup.AppDirectory;

        /// <summary>
        /// Joined with a literal backslash, so the result is a Windows path under the roaming
        /// ApplicationData folder.
        /// </summary>
        public static string AppDataFolder => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AdbAppControl";

        public string StatusMessage { get; set; }

        public static string AdbFolder => System.IO.Path.Combine(AppDirectory, "adb");

        public static string IconsDirectory => System.IO.Path.Combine(AdbFolder, "icons");

        /// <summary>
        /// Resolves to AppDirectory\adb\icons\icons.dat, built by chaining AdbFolder and
        /// IconsDirectory.
        /// </summary>
        public static string IconsDataFile => System.IO.Path.Combine(IconsDirectory, "icons.dat");

        public static string PresetsFolder => System.IO.Path.Combine(AppDirectory, "presets");
        public static string AdbFolderPath => AdbFolder;

        /// <summary>
        /// A null result from the first call means the server could not be reached. If the second
        /// call returns true for the received model, the user is told to update. In both cases the
        /// user sees a message box and the method returns false.
        /// </summary>
        private async Task<bool> CheckForUpdateAsync()
        {
            UpdateModel update = await dnySSlGzWsaStFJHgXieVlvF7(null);
            if (update == null)
            {
                MessageBox.Show(Strings.Msg_Cannot_Connect_To_Server, Strings.Program_Name_Header);
                return false;
            }
            if (kcft4V2Dp7K5ODUAh7mkayhyS(update))
            {
                MessageBox.Show(Strings.Msg_Version_Need_Update, Strings.Program_Name_Header);
                return false;
            }

            return true;
        }
    }
}
