/*
 * Holds the settings page of the main window: saved options are kept in Settings as strings,
 * mostly "true"/"false", and move between the store, the form and the apps grid.
 * ApplySavedSettings applies them to the window, RestoreControlsFromSettings copies them into the
 * page's controls, and SaveSettingsFromUi writes the controls back, with both the apply and save
 * steps gated by IsValidKey on the license key. The isRestoringControls flag lets code set
 * checkboxes without the ADB key protection handlers opening their dialogs. Also here are the
 * recent-command list, kept as one '|'-joined string, the icon-size scale, a background poller for
 * messageQueue, the install-folder mode switch and the scrcpy check.
 */
using AdbAppControl.AdbKeys;
using AdbAppControl.Infrastructure;
using static AdbAppControl.Infrastructure.Modes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        private void ApplySavedSettings()
        {
            // Without a valid license key nothing below runs, so the window keeps its designer
            // defaults.
            if (!IsValidKey(Settings.LicenseKey, true))
                return;

            ApplyStoredOptionState();

            var OpacityValue = Settings.Opacity;
            if (OpacityValue != null)
            {
                // The stored value is a percentage, so "80" gives an opacity of 0.8; the same
                // fraction becomes UiScale.
                Opacity = Convert.ToDouble(OpacityValue) / 100.0F;
                UiScale = Convert.ToDouble(OpacityValue) / 100.0F;
            }

            var fontSize = Settings.fontSize;
            if (fontSize != null)
            {
                AppsGrid.Columns["ColumnAppName"].DefaultCellStyle.Font = new Font(AppsGrid.DefaultCellStyle.Font.FontFamily, float.Parse(fontSize), FontStyle.Regular);
                // The new app-name font is compared with the package column's current font. With
                // fontSize "9" and a package font of 9.75, 9 <= 9.75 gives the package column 8;
                // with "14" it gets 9.75.
                if (AppsGrid.Columns["ColumnAppName"].DefaultCellStyle.Font.Size <= AppsGrid.Columns["ColumnPackage"].DefaultCellStyle.Font.Size)
                    AppsGrid.Columns["ColumnPackage"].DefaultCellStyle.Font = new Font(AppsGrid.DefaultCellStyle.Font.FontFamily, float.Parse(fontSize) - 1, FontStyle.Regular);
                else
                    AppsGrid.Columns["ColumnPackage"].DefaultCellStyle.Font = new Font(AppsGrid.DefaultCellStyle.Font.FontFamily, 9.75F, FontStyle.Regular);

                // The size and MB columns follow whatever size the package column has just been
                // given.
                AppsGrid.Columns["ColumnTotalSize"].DefaultCellStyle.Font = new Font(AppsGrid.DefaultCellStyle.Font.FontFamily, AppsGrid.Columns["ColumnPackage"].DefaultCellStyle.Font.Size, FontStyle.Regular);
                AppsGrid.Columns["ColumnMB"].DefaultCellStyle.Font = new Font(AppsGrid.DefaultCellStyle.Font.FontFamily, AppsGrid.Columns["ColumnPackage"].DefaultCellStyle.Font.Size, FontStyle.Regular);

                AppsGrid.Refresh();
            }

            if (Settings.iconSize != null)
            {
                AppsGrid.Refresh();
            }

            if (Settings.ipSaveOnExit != null)
                IsSilentMode = Convert.ToBoolean(Settings.ipSaveOnExit);

            // The comparison is against the exact lowercase text "true", which matches what
            // SaveSettingsFromUi writes through ToLower.
            if (Settings.darkMode == "true")
                ApplyDarkTheme();
            else
                InitializeThemeManager();

            // A missing setting turns the feature off, not on.
            if (Settings.bridgeSizes != null)
            {
                IsAppSizesEnabled = Convert.ToBoolean(Settings.bridgeSizes);
            }
            else
                IsAppSizesEnabled = false;

            if (Settings.forceStop != null)
            {
                IconsCache = Convert.ToBoolean(Settings.forceStop);
            }
            else
                IconsCache = false;

            // Runs last so the key indicator reflects the stored protection setting.
            UpdateKeyIndicator();
        }

        private void SaveSettingsFromUi()
        {
            // Same license gate as when loading, so nothing is saved for an invalid key.
            if (!IsValidKey(Settings.LicenseKey, true))
                return;
            Settings.darkMode = checkBoxShowSystemApps.Checked.ToString().ToLower();
            Settings.terminalEnabled = activatedCheckBox.Checked ? "true" : "false";
            // The text of the numeric control is stored, and ApplySavedSettings later parses it as
            // a float font size.
            Settings.fontSize = numericRefreshInterval.Text;
            Settings.Opacity = opacityTrackBar.Value.ToString();
            Settings.iconSize = trackBarIconSize.Value.ToString();
            Settings.ipSaveOnExit = checkBoxIpSaveOnExit.Checked ? "true" : "false";
            Settings.useSystemAdb = useSystemAdbCheckBox.Checked ? "true" : "false";
            Settings.logcatAutoScroll = checkBoxLogcatAutoScroll.Checked ? "true" : "false";
            Settings.bridgeSizes = checkBoxBridgeSizes.Checked ? "true" : "false";
            Settings.forceStop = checkBoxForceStop.Checked ? "true" : "false";
            Settings.AutoUpdateCheck = autoUpdateCheckBox.Checked ? "true" : "false";

            Settings.terminalEnabled = activatedCheckBox.Checked ? "true" : "false";
            Settings.ShowIcons = checkBoxOption.Checked ? "true" : "false";

            // The restart message depends only on adbSettingsChanged; autoCheckUpdates is set only
            // when that change coincides with a ticked checkBoxLogcatAutoScroll.
            if (adbSettingsChanged)
                MessageBox.Show(Strings.Msg_EE_Restart_Program, Strings.Program_Name_Header);
            if (adbSettingsChanged && checkBoxLogcatAutoScroll.Checked)
                autoCheckUpdates = true;
        }

        private void RestoreControlsFromSettings()
        {
            // Raising isRestoringControls while controls are restored makes the checkbox handlers
            // that check it (EnableAdbProtection, ResetAdbKeyProtection) return early, so loading
            // values does not open dialogs. It is lowered again just before the page is resized.
            isRestoringControls = true;
            tabPageSettings.Refresh();
            if (Settings.LastIp != null)
                ipAddressBox.Text = Settings.LastIp;
            // Where a setting is missing, each control gets a fixed default: auto update, logcat
            // auto scroll and ShowIcons default to ticked, the others to unticked. Text other than
            // true/false makes Convert.ToBoolean throw.
            if (Settings.AutoUpdateCheck != null)
                autoUpdateCheckBox.Checked = Convert.ToBoolean(Settings.AutoUpdateCheck);
            else
                autoUpdateCheckBox.Checked = true;

            if (Settings.darkMode != null)
                checkBoxShowSystemApps.Checked = Convert.ToBoolean(Settings.darkMode);
            else
                checkBoxShowSystemApps.Checked = false;
            if (Settings.fontSize != null)
                numericRefreshInterval.Text = Settings.fontSize;
            if (Settings.terminalEnabled != null)
                activatedCheckBox.Checked = Convert.ToBoolean(Settings.terminalEnabled);
            else
                activatedCheckBox.Checked = false;
            if (Settings.iconSize != null)
            {
                // A stored value the trackbar cannot take, or text that is not a number, lands in
                // the catch, and both the control and the stored value are reset to 0.
                try
                {
                    trackBarIconSize.Value = Convert.ToInt32(Settings.iconSize);
                }
                catch
                {
                    trackBarIconSize.Value = 0;
                    Settings.iconSize = "0";
                }
            }
            labelRamValue.Text = opacityTrackBar.Value.ToString() + "%";
            if (Settings.ipSaveOnExit != null)
                checkBoxIpSaveOnExit.Checked = Convert.ToBoolean(Settings.ipSaveOnExit);
            else
                checkBoxIpSaveOnExit.Checked = false;
            if (Settings.useSystemAdb != null)
                useSystemAdbCheckBox.Checked = Convert.ToBoolean(Settings.useSystemAdb);
            else
                useSystemAdbCheckBox.Checked = false;
            if (Settings.logcatAutoScroll != null)
                checkBoxLogcatAutoScroll.Checked = Convert.ToBoolean(Settings.logcatAutoScroll);
            else
                checkBoxLogcatAutoScroll.Checked = true;

            // checkBoxLogcatAutoScroll can only be changed while useSystemAdbCheckBox is ticked.
            if (!useSystemAdbCheckBox.Checked)
            {
                checkBoxLogcatAutoScroll.Enabled = false;
            }
            else
            {
                checkBoxLogcatAutoScroll.Enabled = true;
            }


            if (Settings.ShowIcons != null)
                checkBoxOption.Checked = Convert.ToBoolean(Settings.ShowIcons);
            else
                checkBoxOption.Checked = true;

            if (Settings.ADBProtectionEnabled != null)
                checkBoxKeyProtector.Checked = Convert.ToBoolean(Settings.ADBProtectionEnabled);
            else
                checkBoxKeyProtector.Checked = false;

            if (Settings.bridgeSizes != null)
                checkBoxBridgeSizes.Checked = Convert.ToBoolean(Settings.bridgeSizes);
            else
                checkBoxBridgeSizes.Checked = false;

            if (Settings.forceStop != null)
                checkBoxForceStop.Checked = Convert.ToBoolean(Settings.forceStop);
            else
                checkBoxForceStop.Checked = false;

            labelRamValue.Text = (Opacity * 100).ToString() + "%";
            // Opacity is a double, so 0.8 gives trackbar value 80. It is rounded: 0.57 * 100 is
            // 56.99..., and the form keeps its opacity only to 1/255.
            opacityTrackBar.Value = (int)Math.Round(Opacity * 100);
            // The preview logo is resized to the pixel width of the chosen icon step and kept
            // square.
            pictureBoxLogo.Width = GetIconPixelSize((IconSize)trackBarIconSize.Value);
            pictureBoxLogo.Height = pictureBoxLogo.Width;
            // The label shows the trackbar value plus 4, so value 0 reads "4".
            labelIconSize.Text = (trackBarIconSize.Value + 4).ToString();
            labelTestFontSize.Font = AppsGrid.Columns["ColumnAppName"].DefaultCellStyle.Font;
            UpdateFontPreview();
            isRestoringControls = false;
            // Called after the flag is lowered, so layout work runs with handlers active again.
            ResizeSettingsPage();
        }

        private void ApplyDarkTheme()
        {
            HelperService.SetDarkColors();
            SetDarkModeControlGraphics();
        }

        /// <summary>
        /// Only one entry per leading word is kept. A new command first removes every stored entry
        /// whose first word matches it, then is appended with the device name, so "shell ls" on
        /// device "Pixel" is stored as "shell ls Pixel".
        /// </summary>
        public void AddRecentEntry(string AddCommandToList)
        {
            var Commands = GetRecentEntries();
            for (var i = 0; i < Commands.Count; i++)
            {
                try
                {
                    // The try around the split swallows any exception, so an entry that fails here
                    // is simply kept.
                    if (AddCommandToList.Split(' ')[0] == Commands[i].Split(' ')[0])
                    {
                        Commands.Remove(Commands[i]);
                        // The next entry has moved to this index.
                        i--;
                    }
                }
                catch
                {
                }
            }

            var tiptext = DeviceName;
            // Device names of 21 characters or more are cut to their first 21 characters plus a
            // space.
            if (DeviceName.Length >= 21)
            {
                tiptext = DeviceName.Substring(0, 21) + " ";
            }

            // Commands of five characters or fewer are not added, though older matching entries
            // have already been removed.
            if (AddCommandToList.Length > 5)
                Commands.Add(AddCommandToList + " " + tiptext);

            var CmdString = "";
            // Empty entries, such as the one after the trailing '|' from a previous save, are
            // dropped while joining. Each kept entry is followed by '|', so the stored string ends
            // with one.
            for (var i = 0; i < Commands.Count; i++)
            {
                if (Commands[i] != null && Commands[i] != "")
                    CmdString += Commands[i] + "|";
            }

            if (CmdString.Length > 5)
            {
                // Saved when terminalEnabled is unset or "true"; any other text makes bool.Parse
                // throw.
                if (Settings.terminalEnabled == null || bool.Parse(Settings.terminalEnabled))
                {
                    Settings.CustomCommand = CmdString;
                }
            }
        }

        public List<string> GetRecentEntries()
        {
            var CustomCmds = Settings.CustomCommand;
            // With nothing stored, the list holds one empty string rather than being empty.
            if (CustomCmds == null) return new List<string> { "" };
            return CustomCmds.Split('|').ToList();
        }

        private void PopulateRecentList()
        {
            var Commands = GetRecentEntries();
            if (Commands.Count > 0)
            {
                comboBoxAppFilter.Items.Clear();
                // Walks the list backwards so the newest entries, appended last, come first in the
                // combo box.
                for (var i = Commands.Count - 1; i >= 0; i--) //aller en arrière
                {
                    try
                    {
                        if (Commands[i].Length > 0)
                        {
                            // Full entries are shown only when licensed and the activation code is
                            // 8 to 11 characters long.
                            if (IsLicensed && Settings.ActivationCode != null && Settings.ActivationCode.Length > 7 && Settings.ActivationCode.Length < 12)
                                comboBoxAppFilter.Items.Add(Commands[i]);
                            else
                            {
                                // Otherwise every occurrence of the first word is removed, so
                                // "shell ls Pixel" is listed as " ls Pixel".
                                var Cmspl = Commands[i].Split(' ')[0];
                                comboBoxAppFilter.Items.Add(Commands[i].Replace(Cmspl, ""));
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// A null prefix list accepts everything.
        /// </summary>
        public static bool MatchesAnyPrefix(string AddCommandToList, List<string> AppFolders)
        {
            if (AppFolders == null)
                return true;
            // The second character of the input is removed everywhere in it before matching, so
            // "a/b/c" becomes "abc" and is then checked against each prefix. The input needs at
            // least two characters for the indexing to succeed.
            var secondChar = AddCommandToList.ToCharArray()[1];
            var stripped = AddCommandToList.Replace(secondChar.ToString(), "");
            foreach (var app in AppFolders)
            {
                if (stripped.StartsWith(app))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Maps each icon step to a pixel width, XXS 29 up to XL 77; any value outside the enum's
        /// named cases gets 50, the same as M.
        /// </summary>
        private int GetIconPixelSize(IconSize size)
        {
            var width = 50;
            switch (size)
            {
                case IconSize.XXS:
                    width = 29;
                    break;
                case IconSize.XS:
                    width = 35;
                    break;
                case IconSize.S:
                    width = 42;
                    break;
                case IconSize.M:
                    width = 50;
                    break;
                case IconSize.L:
                    width = 60;
                    break;
                case IconSize.XL:
                    width = 77;
                    break;
                default:
                    width = 50;
                    break;
            }

            return width;
        }

        private void ApplyIconColumnSize()
        {
            try
            {
                var iconSize = IconSize.M;

                if (Settings.iconSize == null)
                    iconSize = IconSize.M;
                else
                {
                    // A stored number outside XXS..XL falls back to M; text that is not an integer
                    // throws and is only logged, leaving the column width as it was.
                    iconSize = (IconSize)int.Parse(Settings.iconSize, System.Globalization.NumberStyles.Integer);

                    if (iconSize > IconSize.XL || iconSize < IconSize.XXS)
                        iconSize = IconSize.M;
                }

                // The column is made resizable only while its width is set, then locked again so
                // it cannot be resized by dragging.
                Icons.Resizable = DataGridViewTriState.True;
                Icons.Width = GetIconPixelSize(iconSize);
                Icons.Resizable = DataGridViewTriState.False;
                // Runs after the width changes so the rest of the layout can follow the new column
                // width.
                LayoutControls();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }

        private void UpdateFontPreview()
        {
            // The preview uses the grid's font family and style at the size chosen in
            // numericRefreshInterval.
            labelTestFontSize.Font = new Font(AppsGrid.DefaultCellStyle.Font.FontFamily, (float)numericRefreshInterval.Value, AppsGrid.DefaultCellStyle.Font.Style);
            // The label sits 10 pixels right of the logo and is centred on it vertically. With a
            // logo Top of 20 and Height of 50 and a label Height of 20, Top becomes 20 + 25 - 10 =
            // 35.
            labelTestFontSize.Left = pictureBoxLogo.Left + pictureBoxLogo.Width + 10;
            labelTestFontSize.Top = pictureBoxLogo.Top + pictureBoxLogo.Height / 2 - labelTestFontSize.Height / 2;
        }

        /// <summary>
        /// Moves the icon trackbar by value steps. A step past either end only disables the
        /// matching button and changes nothing; value 0 just refreshes the preview and both
        /// buttons.
        /// </summary>
        private void AdjustIconSize(int value)
        {
            var newIconSize = trackBarIconSize.Value + value;
            // When stepping up past the maximum, this returns before the down button's state is
            // touched.
            if (newIconSize > trackBarIconSize.Maximum)
            {
                buttonEeIconSizeUp.Enabled = false;
                return;
            }

            buttonEeIconSizeUp.Enabled = true;
            if (newIconSize < trackBarIconSize.Minimum)
            {
                buttonEeIconSizeDown.Enabled = false;
                return;
            }

            buttonEeIconSizeDown.Enabled = true;
            labelIconSize.Text = (newIconSize + 4).ToString();
            trackBarIconSize.Value = newIconSize;
            pictureBoxLogo.Width = GetIconPixelSize((IconSize)trackBarIconSize.Value);
            pictureBoxLogo.Height = pictureBoxLogo.Width;
            // Both buttons are re-evaluated from the new value, so reaching a limit disables that
            // direction straight away.
            if (trackBarIconSize.Value == trackBarIconSize.Maximum)
                buttonEeIconSizeUp.Enabled = false;
            else
                buttonEeIconSizeUp.Enabled = true;
            if (trackBarIconSize.Value == trackBarIconSize.Minimum)
                buttonEeIconSizeDown.Enabled = false;
            else
                buttonEeIconSizeDown.Enabled = true;
            UpdateFontPreview();
        }

        /// <summary>
        /// Puts the page's controls back to fixed values and then triggers buttonScreenApply's
        /// click, so the reset goes through whatever that button applies. Note that
        /// activatedCheckBox becomes ticked here, while a missing setting leaves it unticked on
        /// restore.
        /// </summary>
        private void ResetToDefaults()
        {
            checkBoxShowSystemApps.Checked = false;
            autoUpdateCheckBox.Checked = true;
            checkBoxOption.Checked = true;
            checkBoxForceStop.Checked = false;
            activatedCheckBox.Checked = true;
            checkBoxIpSaveOnExit.Checked = false;
            useSystemAdbCheckBox.Checked = false;
            trackBarIconSize.Value = 0;
            numericRefreshInterval.Value = 14;
            opacityTrackBar.Value = 100;
            UpdateFontPreview();
            // Step 0 does not move the trackbar; it resizes the logo and sets both arrow buttons
            // for the value just reset.
            AdjustIconSize(0);
            isFilterApplied = false;
            buttonScreenApply.PerformClick();
        }

        private void EnableAdbProtection()
        {
            if (!isRestoringControls)
            {
                FormKeyProtector formKeyProtector = new FormKeyProtector();
                // Cleared before the dialog so only what the dialog itself leaves behind decides
                // the outcome.
                AdbKeyStore.BackupEnabled = false;
                formKeyProtector.ShowDialog();
                formKeyProtector.Dispose();
                // "true" is stored only when the dialog left the key backed up (encrypted);
                // otherwise, e.g. when it was closed, the box is unticked again.
                if (AdbKeyStore.BackupEnabled)
                {
                    Settings.ADBProtectionEnabled = "true";
                }
                else
                {
                    isRestoringControls = true;
                    checkBoxKeyProtector.Checked = false;
                    isRestoringControls = false;
                }
                // Runs on both outcomes so the indicator matches the result of the dialog.
                UpdateKeyIndicator();
            }
        }

        /// <summary>
        /// Yes opens AdbKeyDialog, and only a successful login there goes on to turn protection
        /// off. No turns protection off straight away, stops the ADB server and runs AdbRevoker.
        /// Cancel re-ticks the box and changes nothing.
        /// </summary>
        private void ResetAdbKeyProtection()
        {
            if (!isRestoringControls)
            {
                var res = MessageBox.Show(Strings.Msg_AdbKey_Protect_Reset, Strings.Cbx_EE_Adb_Key_Protection, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (res == DialogResult.Yes)
                {
                    var frm = new AdbKeyDialog();
                    frm.ShowDialog();
                    if (!frm.LoggedIn)
                    {
                        // The box is re-ticked under the flag so the handler does not run again,
                        // and protection stays as it was.
                        isRestoringControls = true;
                        checkBoxKeyProtector.Checked = true;
                        isRestoringControls = false;
                        return;
                    }
                }
                else if (res == DialogResult.No)
                {
                    AdbKeyStore.ProtectionEnabled = false;
                    Adb.StartAdbCommand("kill-server", false);
                    // Set together with the server stop above so the next ADB start is treated as
                    // a first start.
                    AdbIO.FirstTimeStart = true;
                    AdbRevoker();
                }
                else
                {
                    isRestoringControls = true;
                    checkBoxKeyProtector.Checked = true;
                    isRestoringControls = false;
                    return;
                }

                // Both the Yes-with-login and No paths end here, clearing the runtime flag, the
                // stored setting and the stored key path.
                AdbKeyStore.ProtectionEnabled = false;
                Settings.ADBProtectionEnabled = "false";
                UpdateKeyIndicator();
                Settings.EncryptedKeyPath = "";
            }
        }

        /// <summary>
        /// Does nothing while the setting is unset. Visibility follows the stored setting, while
        /// the icon and tooltip follow AdbKeyStore.ProtectionEnabled at runtime, so the two can
        /// differ.
        /// </summary>
        private void UpdateKeyIndicator()
        {
            if (Settings.ADBProtectionEnabled != null)
            {
                if (bool.Parse(Settings.ADBProtectionEnabled))
                {
                    buttonTopKeyIndicator.Visible = true;
                }
                else
                {
                    buttonTopKeyIndicator.Visible = false;
                }

                if (AdbKeyStore.ProtectionEnabled)
                {
                    buttonTopKeyIndicator.BackgroundImage = Properties.Resources.nokey_icon_ok;
                    toolTipMain.SetToolTip(buttonTopKeyIndicator, Strings.Tips_Protect_Protected);
                }
                else
                {
                    buttonTopKeyIndicator.BackgroundImage = Properties.Resources.nokey_icon;
                    toolTipMain.SetToolTip(buttonTopKeyIndicator, Strings.Tips_Protect_Unprotected);
                }
            }
        }

        private void StartQueueWorker()
        {
            var Thread1 = new Thread(ProcessQueue);
            // A background thread, so that the endless queue loop ends with the window.
            Thread1.IsBackground = true;
            Thread1.Start();
        }

        private void ProcessQueue()
        {
            while (true)
            {
                // Checks every two seconds and shows at most one message per check, so three
                // queued messages take about six seconds to appear.
                Thread.Sleep(2000);
                if (messageQueue.Count > 0)
                {
                    // Shown on the window's thread, which also fills the queue.
                    Invoke(new Action(() => ShowActivationResult(messageQueue.Dequeue())));
                }
            }
        }

        private void ShowIp(Dictionary<string, string> dict)
        {
            // Joins all dictionary values into one string, whose total length is then written to
            // the console and shown in a message box.
            var ad = "";
            foreach (var x in dict.Values)
            {
                ad += x;
            }

            Console.WriteLine("Result lenght: " + ad.Length);
            MessageBox.Show("Result lenght: " + ad.Length);
        }

        private void button6_Click(object sender, EventArgs e)
        {
        }

        private void SetInstallFolderMode(bool InstallFolder)
        {
            // Remembers the chosen mode, then re-labels and recolours the two folder buttons.
            pendingInstall = InstallFolder;
            buttonSelectFolderOk.Text = string.Format(Strings.Btn_Device_ApkFolder, DeviceName);
            // Labels longer than 30 characters are cut to 27 plus "...", so a 35-character label
            // ends up exactly 30 long.
            if (buttonSelectFolderOk.Text.Length > 30)
            {
                buttonSelectFolderOk.Text = buttonSelectFolderOk.Text.Substring(0, 27) + "...";
            }
            // The button for the active mode takes HoverColor and is disabled, while the other
            // takes ControlBackColor and stays clickable. Both branches then reload the file list
            // and move focus to buttonCheckSelected.
            if (pendingInstall)
            {
                buttonSelectFolder.BackColor = ThemeColors.Instance.HoverColor;
                buttonSelectFolderOk.BackColor = ThemeColors.Instance.ControlBackColor;
                buttonSelectFolderOk.Enabled = true;
                buttonSelectFolder.Enabled = false;
                RefreshFileList();
                buttonCheckSelected.Select();
            }
            else
            {
                buttonSelectFolder.BackColor = ThemeColors.Instance.ControlBackColor;
                buttonSelectFolderOk.BackColor = ThemeColors.Instance.HoverColor;
                buttonSelectFolderOk.Enabled = false;
                buttonSelectFolder.Enabled = true;
                RefreshFileList();
                buttonCheckSelected.Select();
            }
        }

        private void buttonOpenInstallFolder_Click(object sender, EventArgs e)
        {
            // The folder of "Install from folder" is kept in Locale.
            using (var dialog = new FolderBrowserDialog { Description = Strings.Lbl_Select_Folder, SelectedPath = Locale ?? "" })
            {
                // Cancelling the dialog leaves both the stored folder and the current mode
                // unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Locale = dialog.SelectedPath;
            }
            SetInstallFolderMode(true);
        }

        private void buttonOpenDeviceFolder_Click(object sender, EventArgs e)
        {
            // Switches back without asking for a folder, leaving Locale as it was.
            SetInstallFolderMode(false);
        }

        private void buttonQuickInstall_Click(object sender, EventArgs e)
        {
            QuickInstallApkViaExplorer();
        }

        private void CheckScrcpy()
        {
            // Installed: the version panel and the start button; otherwise the install button.
            isScrcpyInstalled = Tools.ScrcpyLauncher.IsInstalled();
            panelScrcpyVersion.Visible = isScrcpyInstalled;
            buttonScrcpy.Enabled = isScrcpyInstalled;
            buttonScrcpyInstall.Visible = !isScrcpyInstalled;
            if (isScrcpyInstalled)
                ShowScrcpyVersion();
        }
    }
}
