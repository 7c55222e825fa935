using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AdbAppControl.Forms;
using AdbAppControl.Infrastructure;
using AdbAppControl.Pairing;
using AdbAppControl.ProcessManager;
using AdbAppControl.Tools;

namespace AdbAppControl
{
    /// <summary>
    /// Event handlers the designer wires: the Tools tab (scrcpy, screen size, status bar, reboot,
    /// screenshot, power key), the console search and logcat panels, and the controls whose job
    /// other parts of Form1 already carry.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set when the running logcat writes to a file (RunLogcat), clear when it runs in its own
        /// window (RunShell); the stop button ends the one that was started.
        /// </summary>
        private bool logcatToFile;

        #region Tools: scrcpy

        private void button5_Click_3(object sender, EventArgs e)
        {
            StartScrcpy();
        }

        private void buttonDeviceScreen_Click(object sender, EventArgs e)
        {
            StartScrcpy();
        }

        private void buttonToolsCapture_Click(object sender, EventArgs e)
        {
            checkBoxScrcpyRecord.Checked = true;
            StartScrcpy();
        }

        private void textBoxScrcpyArgs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            StartScrcpy();
        }

        private void textBoxScrcpyArgs_MouseClick(object sender, MouseEventArgs e)
        {
            textBoxScrcpyArgs.SelectAll();
        }

        /// <summary>
        /// Starts scrcpy with the arguments typed under it; with "record" ticked the video goes to
        /// downloads\&lt;device&gt;. Without scrcpy the install button is shown instead.
        /// </summary>
        private void StartScrcpy()
        {
            if (!ScrcpyLauncher.IsInstalled())
            {
                CheckScrcpy();
                return;
            }
            if (ScrcpyLauncher.IsRunning) return;

            string arguments = textBoxScrcpyArgs.Text.Replace("\r", " ").Replace("\n", " ").Trim();
            if (checkBoxScrcpyRecord.Checked)
            {
                string folder = System.IO.Path.Combine(AppDirectory, "downloads", DeviceName ?? "");
                Directory.CreateDirectory(folder);
                arguments += " --record \"" + System.IO.Path.Combine(folder, "video_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".mp4") + "\"";
            }

            try
            {
                isScrcpyRunning = true;
                ScrcpyLauncher.StartAndMonitor(arguments, () => BeginInvoke(new MethodInvoker(() => isScrcpyRunning = false)));
            }
            catch (Exception ex)
            {
                isScrcpyRunning = false;
                Logger.LogException(ex, null);
                MessageBox.Show(ex.Message, Strings.Status_Error);
            }
        }

        /// <summary>
        /// Reads the installed scrcpy version into the version panel.
        /// </summary>
        private async void ShowScrcpyVersion()
        {
            try
            {
                labelScrcpyPath.Text = "version: " + await ScrcpyLauncher.GetInstalledVersionAsync();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }

        private void tabPageTools_Enter(object sender, EventArgs e)
        {
            CheckScrcpy();
        }

        private void button22_Click(object sender, EventArgs e)
        {
            InstallScrcpy(false);
        }

        /// <summary>
        /// Installs scrcpy from a release archive the user picks. An update removes the installed
        /// copy first: the archive is not unpacked over it.
        /// </summary>
        private void InstallScrcpy(bool replace)
        {
            using (var dialog = new OpenFileDialog { Filter = "scrcpy (*.zip)|*.zip" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                if (replace) ScrcpyLauncher.Uninstall();
                if (!ScrcpyLauncher.InstallFromArchive(dialog.FileName))
                    MessageBox.Show(Strings.Status_Error, Strings.Program_Name_Header);
            }
            CheckScrcpy();
        }

        /// <summary>
        /// Compares the installed version with the latest release and offers to install the new
        /// archive.
        /// </summary>
        private async void buttonUpdateScrcpy_Click(object sender, EventArgs e)
        {
            string installed = null, latest = null;
            try
            {
                installed = await ScrcpyLauncher.GetInstalledVersionAsync();
                latest = await ScrcpyLauncher.GetLatestReleaseVersionAsync() ?? await ScrcpyLauncher.GetLatestTagVersionAsync();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }

            if (latest == null)
            {
                MessageBox.Show(Strings.Msg_Version_Check_Failed, Strings.Program_Name_Header);
                return;
            }
            if (latest == installed)
            {
                MessageBox.Show(Strings.Msg_Version_Dont_Need, Strings.Program_Name_Header);
                return;
            }
            if (MessageBox.Show(Strings.Note_Version_New_Found + "\r\nscrcpy " + installed + " -> " + latest,
                    Strings.Program_Name_Header, MessageBoxButtons.YesNo) == DialogResult.Yes)
                InstallScrcpy(true);
        }

        private void buttonScrcpyDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("scrcpy " + labelScrcpyPath.Text + "\r\n" + Strings.Loading_Uninstall,
                    Strings.Msg_Warning_Title, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            if (!ScrcpyLauncher.Uninstall())
                MessageBox.Show(Strings.Status_Error, Strings.Program_Name_Header);
            CheckScrcpy();
        }

        #endregion

        #region Tools: screen resolution and density

        /// <summary>
        /// Opens the resolution panel filled with the device's current size and density. The
        /// boxes are used by position: textBoxDensity and
        /// textBoxResolutionHeight are the width and height row, textBoxResolutionWidth is the
        /// density under its label.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            panelStatusBar.Visible = false;
            ReadScreenSize();
            panelScreenRes.Visible = true;
            panelScreenRes.BringToFront();
        }

        private void ReadScreenSize()
        {
            // "Physical size: 1080x2400" and, when set, "Override size: ..."; the last one is in force.
            MatchCollection sizes = Regex.Matches(Adb.ExecuteCommand("shell wm size", false), @"(\d+)x(\d+)");
            if (sizes.Count > 0)
            {
                textBoxDensity.Text = sizes[sizes.Count - 1].Groups[1].Value;
                textBoxResolutionHeight.Text = sizes[sizes.Count - 1].Groups[2].Value;
            }
            MatchCollection densities = Regex.Matches(Adb.ExecuteCommand("shell wm density", false), @"\d+");
            if (densities.Count > 0)
                textBoxResolutionWidth.Text = densities[densities.Count - 1].Value;
        }

        private void buttonToolSetScreenResolution_Click(object sender, EventArgs e)
        {
            string width = textBoxDensity.Text.Trim();
            string height = textBoxResolutionHeight.Text.Trim();
            string density = textBoxResolutionWidth.Text.Trim();

            if (width.Length > 0 && height.Length > 0 && width.All(char.IsDigit) && height.All(char.IsDigit))
                Adb.ExecuteCommand("shell wm size " + width + "x" + height, true);
            if (density.Length > 0 && density.All(char.IsDigit))
                Adb.ExecuteCommand("shell wm density " + density, true);
            ReadScreenSize();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            Adb.ExecuteCommand("shell wm size reset", true);
            Adb.ExecuteCommand("shell wm density reset", true);
            ReadScreenSize();
        }

        private void buttonCloseScrResPanel_Click(object sender, EventArgs e)
        {
            panelScreenRes.Visible = false;
        }

        #endregion

        #region Tools: status bar icons

        private void buttonToolsStatusBar_Click(object sender, EventArgs e)
        {
            panelScreenRes.Visible = false;
            panelStatusBar.Visible = true;
            panelStatusBar.BringToFront();
        }

        /// <summary>
        /// Hides the ticked icons: the list shows slot names with spaces, the system setting takes
        /// them with underscores, comma-separated.
        /// </summary>
        private void button11_Click_2(object sender, EventArgs e)
        {
            var slots = checkedListStatusItems.CheckedItems.Cast<object>().Select(i => i.ToString().Replace(' ', '_')).ToList();
            if (slots.Count == 0) return;
            Adb.ExecuteCommand("shell settings put secure icon_blacklist " + string.Join(",", slots), true);
            isStatusBarHidden = true;
        }

        private void buttonToolStatusBarReset_Click(object sender, EventArgs e)
        {
            Adb.ExecuteCommand("shell settings delete secure icon_blacklist", true);
            for (int i = 0; i < checkedListStatusItems.Items.Count; i++)
                checkedListStatusItems.SetItemChecked(i, false);
            isStatusBarHidden = false;
        }

        private void buttonToolStatusBarClose_Click(object sender, EventArgs e)
        {
            panelStatusBar.Visible = false;
        }

        #endregion

        #region Tools: reboot, screenshot, keys

        /// <summary>
        /// Reboots into the mode chosen in comboBoxReboot (system, recovery, bootloader, download,
        /// power off), after a confirmation.
        /// </summary>
        private void buttonReboot_Click(object sender, EventArgs e)
        {
            string[] commands = { "reboot", "reboot recovery", "reboot bootloader", "reboot download", "shell reboot -p" };
            int mode = comboBoxReboot.SelectedIndex < 0 ? 0 : comboBoxReboot.SelectedIndex;
            if (MessageBox.Show(Strings.Btn_Reboot + ": " + comboBoxReboot.Text + "?", Strings.Program_Name_Header,
                    MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            StatusLabelText = Strings.Loading_Rebooting;
            AddResult(">> adb " + commands[mode] + "\r\n" + Strings.Msg_Console_Reboot + "\r\n");
            Adb.ExecuteCommand(commands[mode], true);
        }

        private void comboBoxReboot_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolTipMain.SetToolTip(buttonReboot, comboBoxReboot.Text);
        }

        /// <summary>
        /// Takes a screenshot on the device and pulls it into downloads\&lt;device&gt;.
        /// </summary>
        private void buttonScreenshot_Click(object sender, EventArgs e)
        {
            string folder = System.IO.Path.Combine(AppDirectory, "downloads", DeviceName ?? "");
            Directory.CreateDirectory(folder);
            string file = System.IO.Path.Combine(folder, "screenshot_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png");
            string deviceFile = DeviceStoragePath + "/adac_screenshot.png";

            Adb.ExecuteCommand("shell screencap -p " + deviceFile, true);
            Adb.ExecuteCommand("pull " + deviceFile + " \"" + file + "\"", true);
            Adb.ExecuteCommand("shell rm " + deviceFile, false);

            if (File.Exists(file))
                AddResult(Strings.Btn_Take_Screenshot + ": " + file + "\r\n");
            else
                MessageBox.Show(Strings.Status_Error, Strings.Program_Name_Header);
        }

        private void button6_Click_1(object sender, EventArgs e)
        {
            Adb.ExecuteCommand("shell input keyevent 26", true);
        }

        /// <summary>
        /// The other keys of the phone mock-up (back, home, menu, volume, camera) hold their
        /// Android key code in Tag.
        /// </summary>
        private void buttonPhoneKey_Click(object sender, EventArgs e)
        {
            Adb.ExecuteCommand("shell input keyevent " + ((Control)sender).Tag, true);
        }

        #endregion

        #region Console search and logcat

        private void buttonConsoleSearchApply_Click(object sender, EventArgs e)
        {
            QueueSearchInConsole();
        }

        private void buttonConsoleSearchNext_Click(object sender, EventArgs e)
        {
            GoToNextSearchResult();
        }

        private void buttonConsoleSearchPrev_Click(object sender, EventArgs e)
        {
            GoToPreviousSearchResult();
        }

        private void buttonConsoleSearchClose_Click(object sender, EventArgs e)
        {
            HideConsoleSearch();
        }

        private void textBoxConsoleSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                QueueSearchInConsole();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                HideConsoleSearch();
            }
        }

        private void buttonConsoleSearch_Click(object sender, EventArgs e)
        {
            ShowConsoleSearch(consoleOutput.SelectedText);
        }

        /// <summary>
        /// Frames the floating console panels (search, logcat) on the dark console.
        /// </summary>
        private void panelLogCat_Paint_1(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
        }

        private void buttonShowLogcat_Click(object sender, EventArgs e)
        {
            panelLogCat.Visible = !panelLogCat.Visible;
            if (panelLogCat.Visible)
                panelLogCat.BringToFront();
        }

        /// <summary>
        /// Starts logcat with the ticked keys: in its own window, or into logs\logcat_*.txt when
        /// "save to file" is ticked.
        /// </summary>
        private void buttonLogCat_Click(object sender, EventArgs e)
        {
            if (IsLogcatRunning) return;
            LogCatChecksUpdate();
            string command = ("logcat " + string.Join(" ", logcatFilters)).Trim();
            logcatToFile = checkBoxLogCatToFile.Checked;
            if (logcatToFile)
            {
                string folder = System.IO.Path.Combine(AppDirectory, "logs");
                Directory.CreateDirectory(folder);
                command += " > \"" + System.IO.Path.Combine(folder, "logcat_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt") + "\"";
            }
            IsLogcatRunning = true;
            AddResult(">> adb " + command + "\r\n");
            Adb.ExecuteCommand(command, true);
        }

        /// <summary>
        /// Stops the running logcat: RunLogcat ends on LogcatStopRequested (it kills the server),
        /// the logcat window is closed and, as adb's logcat outlives its window, the server is
        /// stopped the same way (a network device is connected again).
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (!IsLogcatRunning) return;
            if (logcatToFile)
            {
                Adb.LogcatStopRequested = true;
            }
            else
            {
                Adb.ShellStopRequested = true;
                try
                {
                    if (Adb.ShellProcess != null && !Adb.ShellProcess.HasExited)
                        Adb.ShellProcess.Kill();
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, null);
                }
                bool network = LinkSuffix == Adb.NetworkSuffix;
                Adb.ExecuteCommand("kill-server", false);
                if (network)
                    Adb.ExecuteCommand("connect " + Adb.ConnectedAddress);
                MonitoringDevices();
            }
            IsLogcatRunning = false;
        }

        #endregion

        #region Controls whose job the existing code carries

        /// <summary>
        /// Connects to the address typed; while the device is connected over the network the
        /// button reads "Disconnect" (MonitoringDevices) and disconnects it.
        /// </summary>
        private void buttonDeviceConnect_Click(object sender, EventArgs e)
        {
            if (LinkSuffix == Adb.NetworkSuffix)
                DisconnectDevice();
            else
                ConnectToDevice();
        }

        private void buttonEnableDebug_Click(object sender, EventArgs e)
        {
            EnableWirelessDebug();
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            ExecuteConsoleCommand();
        }

        /// <summary>
        /// Enter runs the command; Up and Down walk the command history.
        /// </summary>
        private void commandBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.SuppressKeyPress = true;
                    ExecuteConsoleCommand();
                    break;
                case Keys.Up:
                    e.Handled = true;
                    ShowNextHistoryItem();
                    break;
                case Keys.Down:
                    e.Handled = true;
                    ShowPreviousHistoryItem();
                    break;
            }
        }

        /// <summary>
        /// A fast command picked from the list goes into the command box, as SetInputFromLink does
        /// for a link.
        /// </summary>
        private void comboBoxFastCmd_SelectionChangeCommitted(object sender, EventArgs e)
        {
            commandBox.Text = comboBoxFastCmd.SelectedItem as string ?? "";
            commandBox.Focus();
            commandBox.Select(commandBox.Text.Length, 0);
        }

        /// <summary>
        /// Switches the console between adb and fastboot commands.
        /// </summary>
        private void buttonConsoleMode_Click(object sender, EventArgs e)
        {
            consoleModeFastboot = !consoleModeFastboot;
            buttonConsoleMode.Text = consoleModeFastboot ? "fastboot" : "adb";
            label1ADB.Text = buttonConsoleMode.Text;
            LayoutControls();
        }

        private void buttonIPHistory_Click(object sender, EventArgs e)
        {
            PopulateRecentList();
            // The list is shown only where ApplyStoredOptionState allowed it.
            if (comboBoxAppFilter.Visible && comboBoxAppFilter.Items.Count > 0)
                comboBoxAppFilter.DroppedDown = true;
        }

        private void buttonClearIP_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Strings.Msg_Clear_Ip_History, Strings.Program_Name_Header, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            Settings.CustomCommand = "";
            PopulateRecentList();
        }

        private void buttonScreenApply_Click(object sender, EventArgs e)
        {
            SaveSettingsFromUi();
        }

        private void buttonIpConnect_Click(object sender, EventArgs e)
        {
            GetData();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            MonitoringDevices();
        }

        private void checkBoxAutoStart_Click(object sender, EventArgs e)
        {
            SetAllChecked(checkBoxAutoStart.Checked);
            UpdateCheckedCounter();
        }

        private void buttonGetExtended_Click(object sender, EventArgs e)
        {
            StartExtended("settings");
        }

        private async void buttonCloseSearch_Click(object sender, EventArgs e)
        {
            if (await CheckForUpdateAsync())
                MessageBox.Show(Strings.Msg_Version_Dont_Need, Strings.Program_Name_Header);
        }

        private void buttonScrcpyWifi_Click(object sender, EventArgs e)
        {
            if (ProcessManagerForm.IsFormOpen) return;
            new ProcessManagerForm(new ProcessService(Adb), IsLicensed).Show(this);
        }

        private void buttonPair_Click(object sender, EventArgs e)
        {
            isPairingActive = true;
            var manager = new PairingManager(Adb, result =>
            {
                AddResult(">> adb pair\r\n" + result + "\r\n");
                MessageBox.Show(result, Strings.Program_Name_Header);
            });
            using (var form = new PairForm(manager))
                form.ShowDialog(this);
            isPairingActive = false;
            MonitoringDevices();
        }

        /// <summary>
        /// Shows the language menu: English and Russian, then each language file of adb\lang
        /// that LocaleLoader accepts for this version.
        /// </summary>
        private void buttonLocale_Click(object sender, EventArgs e)
        {
            while (contextMenuStrip3.Items.Count > 2)
                contextMenuStrip3.Items.RemoveAt(2);
            string folder = System.IO.Path.Combine(AdbFolder, "lang");
            string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(GetType().Assembly.Location).FileVersion;
            if (Directory.Exists(folder))
                foreach (string code in Directory.GetFiles(folder, "*.tsv").Select(System.IO.Path.GetFileNameWithoutExtension))
                    if (LocaleLoader.IsLocaleAvailable(code, version))
                        contextMenuStrip3.Items.Add(code, null, (s, a) => SwitchLanguage(code));
            contextMenuStrip3.Show(buttonLocale, new Point(0, buttonLocale.Height));
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SwitchLanguage("en");
        }

        private void russianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SwitchLanguage("ru");
        }

        /// <summary>
        /// Applies and stores the language, then the edition again: ApplyLocalisation writes the
        /// free-edition texts.
        /// </summary>
        private void SwitchLanguage(string locale)
        {
            Settings.Locale = locale;
            ApplyLocalisation(locale);
            ApplyExtendedState();
            // The device status, Connect and Apply are written again in the new language.
            MonitoringDevices();
            if (installRadio.Checked)
                UpdateButtonCount();
            else
                ShowListAction();
            // The new texts have other widths, and the filter radios are placed by theirs.
            LayoutControls();
        }

        /// <summary>
        /// Ticks the packages of a preset file (one package per line) through the same reader as a
        /// dropped list.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            Directory.CreateDirectory(PresetsFolder);
            openFileDialogPreset.InitialDirectory = PresetsFolder;
            if (openFileDialogPreset.ShowDialog(this) != DialogResult.OK) return;
            ProcessPackageListFile(openFileDialogPreset.FileName);
            MessageBox.Show(Strings.Msg_PresetLoaded_0 + "\r\n" + Strings.Msg_PresetLoaded_1 + " " + CountChecked(), Strings.Msg_PresetLoaded_Title);
        }

        /// <summary>
        /// Writes the packages of the ticked rows, one per line, into a preset file.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            var packages = CheckedPackages();
            if (packages.Count == 0) return;
            Directory.CreateDirectory(PresetsFolder);
            using (var dialog = new SaveFileDialog { Filter = openFileDialogPreset.Filter, InitialDirectory = PresetsFolder, FileName = Strings.Preset_Title + ".txt" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                File.WriteAllLines(dialog.FileName, packages);
            }
            MessageBox.Show(Strings.Msg_PresetSaved, Strings.Msg_PresetSavedTitle);
        }

        /// <summary>
        /// Adds APK files to the install list the way a drop does.
        /// </summary>
        private void buttonAddApk_Click(object sender, EventArgs e)
        {
            apkOpenDialog.Filter = "APK|*.apk;*.apks";
            if (apkOpenDialog.ShowDialog(this) != DialogResult.OK) return;
            foreach (string file in apkOpenDialog.FileNames)
                AddApkFileToListView(file);
            RefreshFileList();
            SortDataGridViewListColumn(addedNewApks, "ColumnPackage");
            SortAppsByCheck();
            UpdateButtonCount();
            addedNewApks.Clear();
        }

        /// <summary>
        /// Leaves install mode for the list of enabled apps.
        /// </summary>
        private void buttonInstallBack_Click(object sender, EventArgs e)
        {
            AutoRadio.Checked = true;
        }

        /// <summary>
        /// Runs the chosen action on the ticked rows: install in install mode, restore in the
        /// deleted list, enable in the disabled list, otherwise disable, uninstall (keep data when
        /// ticked) or save the APKs as the action combo says.
        /// </summary>
        private void buttonCheckSelected_Click(object sender, EventArgs e)
        {
            var rows = AppsGrid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToBoolean(r.Cells["ColumnCheck"].Value)).ToList();
            var packages = rows.Select(r => Convert.ToString(r.Cells["ColumnPackage"].Value)).ToList();
            if (packages.Count == 0) return;

            string loading, message;
            Func<int> action;
            if (installRadio.Checked)
            {
                loading = Strings.Loading_Install;
                message = Strings.Msg_ActionComplete_Installed;
                action = () => Adb.InstallApk(packages, installFolder);
            }
            else if (radioLocaleAuto.Checked)
            {
                loading = Strings.Loading_Restoring;
                message = Strings.Msg_ActionComplete_Restored;
                action = () => Adb.RestoreDeleted(packages);
            }
            else if (radioAppTypeAll.Checked)
            {
                loading = Strings.Loading_Enable;
                message = Strings.Msg_ActionComplete_Enabled;
                action = () => packages.Count(p => Adb.Enable(p));
            }
            else
            {
                switch (comboBoxSearchHistory.SelectedIndex)
                {
                    case 1:
                        loading = Strings.Loading_Disable;
                        message = Strings.Msg_ActionComplete_Disabled;
                        action = () => packages.Count(p => Adb.Disable(p));
                        break;
                    case 2:
                        loading = Strings.Loading_Uninstall;
                        message = Strings.Msg_ActionComplete_Uninstalled;
                        // deleteDataAndCache is set while "keep data" is ticked.
                        action = () => packages.Count(p => Adb.Uninstall(p, deleteDataAndCache));
                        break;
                    case 3:
                        loading = Strings.Loading_Saving;
                        message = Strings.Msg_ActionComplete_Saved;
                        var names = rows.Select(r => Convert.ToString(r.Cells["ColumnAppName"].Value)).ToList();
                        action = () => Adb.SaveApks(packages, names);
                        break;
                    default:
                        MessageBox.Show(Strings.Msg_Action_Choose, Strings.Program_Name_Header);
                        return;
                }
                if (comboBoxSearchHistory.SelectedIndex != 3 &&
                    MessageBox.Show(Strings.Msg_DisableOrUninstallConfirm, Strings.Msg_Warning_Title, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
            }

            int done;
            ShowLoading(loading);
            Enabled = false;
            try
            {
                done = action();
            }
            finally
            {
                CloseLoading();
            }

            MessageBox.Show(message + " " + done, Strings.Msg_ActionComplete_Title);
            if (installRadio.Checked)
                RefreshFileList();
            else
                UpdateApps();
        }

        #endregion

        #region Controls whose purpose their texts name

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            OpenUrl(DocumentationUrl);
        }

        private void buttonUrlSite_Click(object sender, EventArgs e)
        {
            OpenUrl(profileUrl);
        }

        private void linkLabelAboutWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl(profileUrl);
        }

        /// <summary>
        /// Opens an address in the browser; a failed start is logged.
        /// </summary>
        private void OpenUrl(string url)
        {
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }

        /// <summary>
        /// Opens the program's folder, as Button5_Click opens the key's.
        /// </summary>
        private void buttonConsoleEnter_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("explorer", "\"" + AppDirectory + "\"");
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }

        private void buttonCopyLog_Click(object sender, EventArgs e)
        {
            if (consoleOutput.TextLength > 0)
                Clipboard.SetText(consoleOutput.Text);
        }

        private void buttonClearConsole_Click(object sender, EventArgs e)
        {
            consoleOutput.Clear();
        }

        private void buttonConsoleClear_Click(object sender, EventArgs e)
        {
            commandBox.Clear();
            commandBox.Focus();
        }

        /// <summary>
        /// Widens the console over the IP history panel, and back (LayoutControls).
        /// </summary>
        private void buttonConsoleWide_Click(object sender, EventArgs e)
        {
            IsConsoleWide = !IsConsoleWide;
            LayoutControls();
        }

        /// <summary>
        /// Switches the console between its dark colours (the designer's) and light ones; the
        /// choice is kept in ConsoleDarkMode.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            Settings.ConsoleDarkMode = Settings.ConsoleDarkMode == "false" ? "true" : "false";
            ApplyConsoleColors();
        }

        private void ApplyConsoleColors()
        {
            bool dark = Settings.ConsoleDarkMode != "false";
            consoleOutput.BackColor = dark ? Color.FromArgb(30, 30, 30) : Color.White;
            consoleOutput.ForeColor = dark ? Color.Gainsboro : Color.Black;
        }

        /// <summary>
        /// The console's stored colours and fast commands; the designer's until they are changed.
        /// </summary>
        private void RestoreConsoleSettings()
        {
            if (Settings.ConsoleDarkMode != null)
                ApplyConsoleColors();
            if (Settings.FastCommands != null)
            {
                comboBoxFastCmd.Items.Clear();
                comboBoxFastCmd.Items.AddRange(Settings.FastCommands.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>
        /// Adds the command line's text to the fast commands after a question.
        /// </summary>
        private void buttonFastCmdAdd_Click(object sender, EventArgs e)
        {
            string command = commandBox.Text.Trim();
            if (command == "")
            {
                MessageBox.Show(Strings.Msg_FastCmd_Add_Help, Strings.Program_Name_Header);
                return;
            }
            if (MessageBox.Show(Strings.Msg_FastCmd_Add_Qestion + "\r\n" + command, Strings.Program_Name_Header, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            comboBoxFastCmd.Items.Add(command);
            SaveFastCommands();
        }

        /// <summary>
        /// Removes the picked fast command after a question.
        /// </summary>
        private void buttonFastCmdRemove_Click(object sender, EventArgs e)
        {
            object command = comboBoxFastCmd.SelectedItem;
            if (command == null || MessageBox.Show(Strings.Msg_FastCmd_Remove_Qestion + "\r\n" + command,
                    Strings.Program_Name_Header, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            comboBoxFastCmd.Items.Remove(command);
            SaveFastCommands();
        }

        /// <summary>
        /// Keeps the fast commands in one value, a command a line.
        /// </summary>
        private void SaveFastCommands()
        {
            Settings.FastCommands = string.Join("\n", comboBoxFastCmd.Items.Cast<string>());
        }

        private void menuCopy_Click(object sender, EventArgs e)
        {
            commandBox.Copy();
        }

        private void menuCut_Click(object sender, EventArgs e)
        {
            commandBox.Cut();
        }

        private void menuPaste_Click(object sender, EventArgs e)
        {
            commandBox.Paste();
        }

        /// <summary>
        /// Pushes the files the user picks into the device's Download folder after a question, and
        /// reports the files that arrived, or that none did.
        /// </summary>
        private void buttonUpload_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Multiselect = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                if (MessageBox.Show(Strings.Msg_Upload_Files_To_Device + "\r\n" + string.Join("\r\n", dialog.FileNames),
                        Strings.Program_Name_Header, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                var uploaded = dialog.FileNames
                    .Where(f => Adb.ExecuteCommand("push \"" + f + "\" " + DeviceStoragePath + "/Download/", true).Contains("pushed")).ToList();
                if (uploaded.Count > 0)
                    MessageBox.Show(Strings.Msg_Files_Upload + "\r\n" + string.Join("\r\n", uploaded), Strings.Program_Name_Header);
                else
                    MessageBox.Show(Strings.Msg_Files_Not_Upload, Strings.Program_Name_Header);
            }
        }

        /// <summary>
        /// Deletes the ticked APK files and split-APK folders of the install list's folder after a
        /// question, and lists the folder again.
        /// </summary>
        private void buttonRemoveApk_Click(object sender, EventArgs e)
        {
            var names = CheckedPackages();
            if (names.Count == 0 || MessageBox.Show(Strings.Msg_Delete_Apk_Confirm + "\r\n" + string.Join("\r\n", names),
                    Strings.Msg_Warning_Title, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            foreach (string name in names)
            {
                string path = System.IO.Path.Combine(InstallFolderPath(), name);
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
                else
                    File.Delete(path);
            }
            RefreshFileList();
        }

        #endregion
    }
}
