using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AdbAppControl.AdbKeys;
using AdbAppControl.Http;
using AdbAppControl.Http.Models;
using AdbAppControl.Infrastructure;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        #region Console

        /// <summary>
        /// Puts the command just run at the top of the history (internal "#" commands are not
        /// kept, so no key lands there) and starts the Up/Down walk from it.
        /// </summary>
        private void AdbConsoleCommandHistory()
        {
            string command = commandBox.Text.Trim();
            if (command.Length > 0 && !command.StartsWith("#"))
            {
                commandHistory.Remove(command);
                commandHistory.Insert(0, command);
                if (commandHistory.Count > 100)
                    commandHistory.RemoveAt(commandHistory.Count - 1);
            }
            historyIndex = 0;
        }

        /// <summary>
        /// Runs a fastboot command (fastboot.exe sits beside adb.exe); its output lines go to the
        /// console as they come.
        /// </summary>
        private void ExecuteFastbootCommand(string cmd)
        {
            try
            {
                var fastboot = new Fastboot { AdbFolder = Adb.AdbFolder };
                fastboot.OutputReceived += line => AddResult(line + "\r\n");
                fastboot.Execute(cmd);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
                AddResult("[Error]:" + ex.Message + "\r\n");
            }
        }

        /// <summary>
        /// The ticked logcat keys are the filters of the log and of the wizard request.
        /// </summary>
        private void LogCatChecksUpdate()
        {
            logcatFilters = checkedListBoxLogcatKeys.CheckedItems.Cast<object>().Select(i => i.ToString()).ToList();
        }

        #endregion

        #region Install list

        /// <summary>
        /// Switches the Apps tab to install mode: the folder choice is shown and the APK files of
        /// the chosen folder are listed.
        /// </summary>
        private void ShowApkInstallControl()
        {
            mainTabs.SelectedTab = installTab;
            SetInstallFolderMode(pendingInstall);
        }

        /// <summary>
        /// Sets up the Apps tab for a file list instead of the app list.
        /// </summary>
        private void PrepareFileList()
        {
            panelSelectFolder.Visible = true;
            panelSelectFolder.BringToFront();
            checkBoxUseSystemAdb.Visible = false;
            buttonInstallBack.Visible = true;
            buttonAddApk.Visible = true;
            buttonRemoveApk.Visible = true;
            labelAppCounter.Text = "0";
        }

        private string InstallFolderPath()
        {
            return installFolder ?? System.IO.Path.Combine(AppDirectory, "downloads\\" + DeviceName);
        }

        /// <summary>
        /// Copies an APK into the folder of the install list and remembers it as new.
        /// </summary>
        private void AddApkFileToListView(string file)
        {
            try
            {
                string folder = InstallFolderPath();
                Directory.CreateDirectory(folder);
                string name = System.IO.Path.GetFileName(file);
                string target = System.IO.Path.Combine(folder, name);
                if (System.IO.Path.GetFullPath(file) != System.IO.Path.GetFullPath(target))
                    File.Copy(file, target, true);
                addedNewApks.Add(name);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
                WriteLog("[Error]:" + ex.Message, true, true);
            }
        }

        /// <summary>
        /// Counts the APK files of the listed folder.
        /// </summary>
        private void appsCount(List<string> files)
        {
            AppCount = files.Count(f => f.Contains(".apk"));
        }

        /// <summary>
        /// APKs saved from the device ("Label (package).apk" or "package.apk") get the icon of
        /// their app when it is in the icons folder.
        /// </summary>
        private void ShowDownloadIcons()
        {
            if (!IconsEnabled || !Directory.Exists(IconsDirectory))
                return;
            foreach (DataGridViewRow row in AppsGrid.Rows)
            {
                string file = row.Cells["ColumnPackage"].Value as string;
                if (file == null || !file.Contains(".apk")) continue;
                Match m = Regex.Match(file, @"\(([\w\.]+)\)\.apks?$");
                string package = m.Success ? m.Groups[1].Value : Regex.Replace(file, @"\.apks?$", "");
                Image icon = LoadIcon(package);
                if (icon != NoIcon)
                    row.Cells["Icons"].Value = icon;
            }
        }

        /// <summary>
        /// A dropped text file lists packages (one per line, or separated by ',' or '|'); their
        /// rows are ticked.
        /// </summary>
        private void ProcessPackageListFile(string file)
        {
            try
            {
                var packages = File.ReadAllText(file)
                    .Split(new[] { '\r', '\n', ',', '|', ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
                if (installRadio.Checked)
                    AutoRadio.PerformClick();
                int count = CheckRowsByColumn(packages, "ColumnPackage");
                SortAppsByCheck();
                UpdateCheckedCounter();
                WriteLog("[Info]:" + System.IO.Path.GetFileName(file) + ": " + count + "/" + packages.Count, true, false);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }

        /// <summary>
        /// Picks APK files and installs them at once.
        /// </summary>
        private void QuickInstallApkViaExplorer()
        {
            if (!isDeviceOnline)
            {
                MessageBox.Show(Strings.Status_Disconnected, Strings.Program_Name_Header);
                return;
            }
            apkOpenDialog.Filter = "APK|*.apk;*.apks";
            if (apkOpenDialog.ShowDialog(this) != DialogResult.OK)
                return;
            string[] files = apkOpenDialog.FileNames;
            ShowLoading(Strings.Loading_Install);
            Enabled = false;
            int installed = 0;
            try
            {
                foreach (string file in files)
                    installed += Adb.InstallApk(new List<string> { System.IO.Path.GetFileName(file) }, System.IO.Path.GetDirectoryName(file));
            }
            finally
            {
                CloseLoading();
            }
            MessageBox.Show(installed + "/" + files.Length, Strings.Program_Name_Header);
            UpdateApps();
        }

        #endregion

        #region About, info messages

        /// <summary>
        /// The picture of the cleared about page: the edition's logo in its middle.
        /// </summary>
        private void AboutImage()
        {
            panelAbout.BackgroundImage = button1.BackgroundImage;
            panelAbout.BackgroundImageLayout = ImageLayout.Center;
        }

        /// <summary>
        /// Hover effect of the info panel: underlines the text while the mouse is over it.
        /// </summary>
        private void ToggleInfoHoverEffect()
        {
            labelAdvText.Font = new Font(labelAdvText.Font, labelAdvText.Font.Style ^ FontStyle.Underline);
            labelAdvText.Cursor = Cursors.Hand;
            pictureBoxAdvIcon.Cursor = Cursors.Hand;
        }

        private void info_Click(object sender, EventArgs e)
        {
            if (currentAdvInfo == null || string.IsNullOrEmpty(currentAdvInfo.Url))
                return;
            try
            {
                System.Diagnostics.Process.Start(currentAdvInfo.Url);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }

        /// <summary>
        /// Shows the next enabled message of the user's language; the panel appears when its icon
        /// has loaded (or at once without an icon).
        /// </summary>
        private void ShowNextInfoMessage()
        {
            int start = currentAdvInfo == null ? 0 : infoMessages.IndexOf(currentAdvInfo) + 1;
            InfoMsg next = infoMessages.Skip(start).FirstOrDefault(m => m.Enabled
                && (string.IsNullOrEmpty(m.Language) || m.Language == "all"
                    || string.Equals(m.Language, DefaultLanguage, StringComparison.OrdinalIgnoreCase)));
            if (next == null)
                return;
            currentAdvInfo = next;
            labelAdvTitle.Text = next.Title;
            labelAdvText.Text = next.Text;
            if (next.Icon != null)
            {
                pictureBoxAdvIcon.Image = next.Icon;
                panelAdv.Visible = true;
            }
            else if (!string.IsNullOrEmpty(next.IconUrl))
                pictureBoxAdvIcon.LoadAsync(next.IconUrl);
            else
                panelAdv.Visible = true;
        }

        /// <summary>
        /// Fetches the info messages from the server and shows them.
        /// </summary>
        private async void FetchInfoMessages()
        {
            ServerResult<string> result = await ApiClient.Get<string>(ApiClient.BuildUrl("info"), new { lang = DefaultLanguage });
            if (result?.Data == null || IsDisposed)
                return;
            BeginInvoke(new MethodInvoker(() => LoadInfoMessages(result.Data)));
        }

        #endregion

        #region Theme, settings page, key protection

        private void InitTooltips()
        {
            toolTipMain.RemoveAll();
            toolTipMain.AutoPopDelay = 10000;
            toolTipMain.InitialDelay = 500;
            toolTipMain.ReshowDelay = 200;
            toolTipMain.ShowAlways = true;
        }

        /// <summary>
        /// The light scheme (the designer's colours) with its switch style.
        /// </summary>
        private void InitializeThemeManager()
        {
            HelperService.SetLightColors();
            ApplyThemeToSwitches(SwitchButton.SwitchStyle.SwitchTheme.Current);
        }

        /// <summary>
        /// Colours the window with the current scheme of HelperService.
        /// </summary>
        private void SetDarkModeControlGraphics()
        {
            ThemeColors c = HelperService;
            BackColor = c.PanelBackColor;
            ForeColor = c.ForeColor;
            foreach (TabPage page in mainTabs.TabPages)
            {
                page.BackColor = c.PanelBackColor;
                page.ForeColor = c.ForeColor;
            }
            foreach (Panel panel in new[] { panel1, panel2, panelTopMenu, panelAppList, panelSettings, panelSearch, panelAbout, licensePanel })
            {
                panel.BackColor = c.PanelBackColor;
                panel.ForeColor = c.ForeColor;
            }
            AppsGrid.BackgroundColor = c.PanelBackColor;
            AppsGrid.DefaultCellStyle.BackColor = c.PanelBackColor;
            AppsGrid.DefaultCellStyle.ForeColor = c.ForeColor;
            AppsGrid.DefaultCellStyle.SelectionBackColor = c.SelectedBackColor;
            AppsGrid.DefaultCellStyle.SelectionForeColor = c.SelectedTextColor;
            AppsGrid.GridColor = c.GridLineColor;
            AppsGrid.ColumnHeadersDefaultCellStyle.BackColor = c.HeaderBackColor;
            AppsGrid.ColumnHeadersDefaultCellStyle.ForeColor = c.HeaderForeColor;
            consoleOutput.BackColor = c.ConsoleBackColor;
            consoleOutput.ForeColor = c.ConsoleTextColor;
            foreach (TextBox box in new[] { commandBox, SearchBox, ipAddressBox, portTextBox })
            {
                box.BackColor = c.TextBoxBackColor;
                box.ForeColor = c.TextBoxForeColor;
            }
            ApplyThemeToSwitches(SwitchButton.SwitchStyle.SwitchTheme.Current);
        }

        /// <summary>
        /// Fits the settings page to the tab: the licence panel spans the page, which scrolls
        /// when the window is smaller than it.
        /// </summary>
        private void ResizeSettingsPage()
        {
            tabPageSettings.AutoScroll = true;
            licensePanel.Width = Math.Max(licensePanel.Width, tabPageSettings.ClientSize.Width - licensePanel.Left * 2);
        }

        /// <summary>
        /// After protection was switched off without the password the protected key cannot be
        /// restored any more: it is deleted, so adb makes a new key the device has to allow.
        /// </summary>
        private void AdbRevoker()
        {
            try
            {
                AdbKeyStore.DeleteEncryptedAdbKey();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
            labelKeyFile.Visible = false;
            buttonExportKey.Visible = false;
            WriteLog("[Info]:ADB key protection reset; allow this computer on the device again.", true, true);
        }

        /// <summary>
        /// After the key was unlocked or locked: the adb server runs with the new key state, so
        /// the device is looked at again.
        /// </summary>
        private void EnableKeyProtectionClick()
        {
            lastDevicesOutput = null;
            TimerActive = true;
            CallTimer();
            MonitoringDevices();
        }

        #endregion
    }
}
