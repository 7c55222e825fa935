/*
 * Drives the ADB console tab and the network connection to a device. Typed commands run through
 * Adb.CMD_LIN_WIN, or through fastboot in fastboot mode, and Up/Down walk a command history by
 * sharing historyIndex and commandHistory. Connecting and disconnecting by IP and port read adb's
 * reply text and then rerun MonitoringDevices. EnableWirelessDebug switches a USB-attached device
 * to TCP and ends by calling ConnectToDevice. The remaining methods list local APK files in
 * AppsGrid, reposition controls from the form's size, and reset the About panel whose labels
 * ComboActions also reads.
 */
using AdbAppControl.Infrastructure;
using AdbAppControl.Properties;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        #region ADB Console Commands

        /// <summary>
        /// COMcmd, when given, must be a string because of the cast. The command travels only in
        /// commandBox.Text, and its output is written both to the result pane and to the message
        /// log.
        /// </summary>
        private void ExecuteConsoleCommand(object COMcmd = null)
        {
            // Only an empty box or a box holding a single space counts as empty here, and only
            // when no command object was passed.
            if (COMcmd == null && (commandBox.Text == "" || commandBox.Text == " ")) return;

            // A command object passed in replaces the box text. A leading "adb" is stripped so
            // that "adb devices" and "devices" run the same command.
            if (COMcmd != null)
                commandBox.Text = (string)COMcmd;
            // For example, "adb   shell ls" becomes "   shell ls" after Substring(3), then "shell
            // ls" after Trim.
            if (commandBox.Text.StartsWith("adb"))
                commandBox.Text = commandBox.Text.Substring(3, commandBox.Text.Length - 3).Trim();

            // Commands starting with "#" are run but not echoed to the log, and in adb mode they
            // are not echoed to the result pane either.
            if (!commandBox.Text.StartsWith("#"))
                AddMessLog(">> adb " + commandBox.Text + "\r\n");

            string cmdResult = "";

            // In fastboot mode cmdResult stays empty, so the two appends after this block add only
            // blank lines and the connect check below never matches.
            if (!consoleModeFastboot)
            {
                if (!commandBox.Text.StartsWith("#"))
                    AddResult(">> adb " + commandBox.Text + "\r\n");

                cmdResult = Adb.CMD_LIN_WIN(commandBox.Text, false);
            }
            else if (consoleModeFastboot)
            {
                AddResult(">> fastboot " + commandBox.Text + "\r\n");
                ExecuteFastbootCommand(commandBox.Text);
            }

            AddResult(cmdResult + "\r\n\r\n");
            AddMessLog(cmdResult + "\r\n");

            // A hand-typed "adb connect" or "adb disconnect" refreshes the device list the same
            // way the Connect and Disconnect buttons do.
            if (cmdResult.Contains("connected to ") || cmdResult.Contains("disconnected"))
                MonitoringDevices();

            // The history takes the command from the box, then the box is cleared for the next one.
            AdbConsoleCommandHistory();
            commandBox.Text = "";
        }
        #endregion

        /// <summary>
        /// Waits 20 seconds, then builds three strings from the About labels, the window title and
        /// the form's Tag, and compares them with the string ReorderChars builds from Separators.
        /// The labels are read after the delay, so ClearAboutPanel running in between changes what
        /// is compared.
        /// </summary>
        public async void ComboActions(string labelDevicesText)
        {
            await Task.Delay(20000);
            // For example, "abc" with 3 search-history items becomes "abc3".
            if (comboBoxSearchHistory.Items.Count > 0)
                labelDevicesText += String.Format("{0}", comboBoxSearchHistory.Items.Count);

            var checkMessageProgram = new string[]
            {
               AppName + labelAboutVersion.Text + linkLabelAbout3.Text + labelDevicesText,
               this.Text + linkLabelAbout2.Text + labelKeyStatus.Text + labelDevicesText,
               this.Tag.ToString()
            };

            // Each pass overwrites AutoRefreshEnabled, so its final value comes from the last
            // entry, the form's Tag, alone.
            foreach (string MsgProg in checkMessageProgram)
                if (MsgProg.Equals(ReorderChars(Separators)))
                    AutoRefreshEnabled = true;
                else
                    AutoRefreshEnabled = false;

            if (AutoRefreshEnabled == false)
            {
                // When the flag is false, every Button directly inside panelOpacity gets a handler
                // that spins while AutoRefreshEnabled stays false.
                var conrolConfirm = panelOpacity.Controls.OfType<Button>().ToList();
                foreach (Button bt in conrolConfirm)
                {
                    bt.Click += delegate
                    {
                        do { } while (AutoRefreshEnabled == false);
                        return;
                    };
                }
            }
        }

        /// <summary>
        /// Every size and position below is derived from the form's current Width and Height, so
        /// this must run again after each resize. Nothing changes while the window is minimized.
        /// </summary>
        private void LayoutControls()
        {
            if (WindowState != FormWindowState.Minimized)
            {
                panelContinue.Width = labelContinue.Width + pictureBoxContinue.Width + 20;
                // Centres the panel: a form 1000 wide and a panel 300 wide give Left = 500 - 150 =
                // 350.
                panelContinue.Left = (this.Width / 2) - panelContinue.Width / 2;

                // For example, a form 700 high gives tabs 700 - 121 = 579 high.
                mainTabs.Height = this.Height - 95 - 26;
                mainTabs.Width = this.Width - 5;

                panel1.Left = this.Width - panel1.Width - 15;
                panel1.Height = mainTabs.Height;

                panelConsoleTop.Left = this.Width - panelConsoleTop.Width - 10;
                // This puts panelSearchBar's right edge 11 px left of panel1's right edge,
                // whatever the two widths are.
                panelSearchBar.Left = panel1.Left - (panelSearchBar.Width - panel1.Width) - 11;

                buttonEnableDebug.Left = this.Width - buttonEnableDebug.Width - 30;

                AppsGrid.Height = mainTabs.Height - panel2.Height - 60;
                AppsGrid.Width = mainTabs.Width - panel1.Width - 35;
                panel2.Width = AppsGrid.Width;

                panelSelectFolder.Location = new Point(2, 0);
                panelSelectFolder.Width = 261;
                panelSelectFolder.Height = 410;

                RefreshButton.Width = ConnectButton.Width;
                AppsGrid.Columns["ColumnTotalSize"].Width = 70;
                AppsGrid.Columns["ColumnMB"].Width = 30;

                ObserveLabel();

                // Позиционирование кнопок в panelAppList
                panelAppList.Width =
                    radioLocaleAuto.Width + radioAppTypeAll.Width + radioThemeLight.Width + radioAppTypeSystem.Width + AutoRadio.Width + 70;
                // The width is the five radio widths plus 70, which covers the 5 px right margin
                // and the four 8 px gaps. The panel is then right-aligned inside panel2.
                panelAppList.Left = panel2.Width - panelAppList.Width - 5;

                // The radios are laid out from right to left, each one 8 px left of the one placed
                // before it.
                radioLocaleAuto.Left = panelAppList.Width - radioLocaleAuto.Width - 5;
                radioAppTypeAll.Left = radioLocaleAuto.Left - radioAppTypeAll.Width - 8;
                radioThemeLight.Left = radioAppTypeAll.Left - radioThemeLight.Width - 8;
                radioAppTypeSystem.Left = radioThemeLight.Left - radioAppTypeSystem.Width - 8;
                AutoRadio.Left = radioAppTypeSystem.Left - AutoRadio.Width - 8;

                panelSettings.Top = mainTabs.Height - panelSettings.Height - 40;
                labelLocaleValue.Left = (AppsGrid.Width / 2) - labelLocaleValue.Width / 2;
                labelLocaleValue.BringToFront();
                // Each layout pass collapses the console output panel to zero height just above
                // panelSettings and marks the search panel closed.
                panelConsoleOutput.Height = 0;
                panelConsoleOutput.Top = panelSettings.Top - panelConsoleOutput.Height;
                isSearchPanelOpen = false;

                labelRootStatus.Top = installTab.Height - labelRootStatus.Height - 10;
                labelPortHint.Top = labelRootStatus.Top;

                // Позиционирование консоли ADB
                panelDeviceInfo.Height = mainTabs.Height - 40;
                panelDeviceInfo.Width = mainTabs.Width;
                // panelSearch sits at the bottom of panelDeviceInfo, reaching 5 px past its
                // height, and the console fills the space above it.
                panelSearch.Top = panelDeviceInfo.Height - panelSearch.Height + 5;
                panelSearch.Left = -1;
                consoleOutput.Height = panelDeviceInfo.Height - panelSearch.Height - 10;

                panelIpHistory.Left = mainTabs.Width - panelIpHistory.Width - 25;

                // The IP history panel is hidden when the console is wide, and the console then
                // takes the full width.
                if (IsConsoleWide)
                {
                    consoleOutput.Width = mainTabs.Width - 35;
                    panelIpHistory.Visible = false;
                }
                else
                {
                    consoleOutput.Width = panelIpHistory.Left - 15;
                    panelIpHistory.Visible = true;
                }
                // In both modes the history panel matches the console's height and top, so the two
                // line up.
                panelIpHistory.Height = consoleOutput.Height;
                panelIpHistory.Top = consoleOutput.Top;
                panelSearch.Width = mainTabs.Width;

                commandBox.Left = label1ADB.Left + label1ADB.Width + 3;
                // The command box starts 3 px right of the "adb" label and stops 270 px short of
                // the panel width, measured beyond that label.
                commandBox.Width = panelSearch.Width - label1ADB.Width - 270;
                panelConsoleButtonEnter.Left = panelDeviceInfo.Width - panelConsoleButtonEnter.Width - 25;

                // Позиционирование панели "О программе"
                panelAbout.Width = mainTabs.Width + 13;
                panelAbout.Height = mainTabs.Height;
                panel5.Left = (panelAbout.Width / 2) - (panel5.Width / 2);

                // Aligns panelLogCat's right edge with the console's right edge, which moves when
                // the wide mode changes the console width.
                panelLogCat.Left = consoleOutput.Left + consoleOutput.Width - panelLogCat.Width;
                panelConsoleSearch.Left = mainTabs.Width - panelConsoleSearch.Width - 25;
                panelConsoleSearch.Top = panelSearch.Top - 33;

                // These panels keep fixed positions and heights regardless of the form size.
                panelStatusBar.Location = new Point(162, 63);
                panelStatusBar.Height = 425;
                panelScreenRes.Location = new Point(175, 85);
                panelScreenRes.Height = 280;
            }
        }

        /// <summary>
        /// Nothing is sent to adb unless both the IP box and the port box pass validation. The
        /// result of "adb connect" is then classified by searching its text for success phrases and
        /// Windows socket error codes.
        /// </summary>
        private void ConnectToDevice()
        {
            Regex regex = new Regex("^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)){3}$");
            Match match = regex.Match(ipAddressBox.Text);

            if (!match.Success)
            {
                // An invalid IP resets the box to a default address and returns before any adb
                // call.
                MessageBox.Show(Strings.Msg_Connect_Invalid_IP);
                ipAddressBox.Text = "192.168.0.1";
                return;
            }

            // The port must be non-empty and all digits. A bad port shows the same message as a
            // bad IP and resets the box to 5555.
            if (portTextBox.Text == "" || !portTextBox.Text.All(char.IsDigit))
            {
                MessageBox.Show(Strings.Msg_Connect_Invalid_IP);
                portTextBox.Text = "5555";
                return;
            }

            IPandPortRestart();
            StatusLabelText = Strings.Loading_Connecting;
            ShowHideLoadingPanel();

            // The IP is saved before the attempt, so it is kept even when the connection fails.
            Settings.LastIp = ipAddressBox.Text;

            string cmdResult = Adb.CMD_LIN_WIN("connect " + ipAddressBox.Text + ":" + portTextBox.Text, true);
            this.Activate();

            TimerActive = true;
            AdbIO.FormAlreadyOpen = false;
            Thread.Sleep(250);

            // Error 10061 is reported here but does not end the method; the success checks below
            // still run.
            if (cmdResult.Contains("10061"))
                MessageBox.Show(Strings.Msg_Connect_To_IP_Error_10061,
                    Strings.Msg_Connect_To_IP_Error_Title);

            // "connected to" (also "already connected to"); a refusal such as 10060 names "the
            // connected party". Only this branch stores the port as the last good one.
            if (cmdResult.Contains("connected to"))
            {
                Settings.WifiAdbPort = portTextBox.Text;
                MonitoringDevices();
                return;
            }
            else if (cmdResult.Contains("failed to authenticate"))
            {
                MonitoringDevices();
                return;
            }

            // The 10060 and 10013 messages are reached only when neither success phrase appeared.
            if (cmdResult.Contains("10060"))
                MessageBox.Show(Strings.Msg_Connect_To_IP_Error_10060,
                    Strings.Msg_Connect_To_IP_Error_Title);

            if (cmdResult.Contains("10013"))
                MessageBox.Show(Strings.Msg_Connect_To_IP_Error_10013,
                    Strings.Msg_Connect_To_IP_Error_Title);
        }

        /// <summary>
        /// "adb disconnect" with no address drops every TCP-connected device. The installed-app
        /// list is cleared before monitoring runs again.
        /// </summary>
        private void DisconnectDevice()
        {
            Adb.CMD_LIN_WIN("disconnect", true);
            installedApps.Clear();
            CallTimer();
            MonitoringDevices();
        }

        /// <summary>
        /// BeginInvoke queues UpdateApps on the form's UI thread and returns without waiting.
        /// </summary>
        private void RefreshOnUiThread()
        {
            this.BeginInvoke(new MethodInvoker(() =>
            { UpdateApps(); }));
        }

        #region KeyGenerator

        /// <summary>
        /// Picks one character per entry of selectedRowIndices, in that order, at position index
        /// minus the integer parsed from AppsGrid.Tag. With Tag "2" and indices {3, 5}, the result
        /// is chars[1] + chars[3]. The Tag must parse as an int and every shifted index must fall
        /// inside chars.
        /// </summary>
        private string ReorderChars(char[] chars)
        {
            string result = "";
            foreach (int index in selectedRowIndices)
                result += chars[index - int.Parse((string)AppsGrid.Tag)];
            return result;
        }

        #endregion

        #region Key Up and Down

        /// <summary>
        /// historyIndex is left pointing one past the item shown. With history ["a","b"] and index
        /// 0, "a" is shown and the index becomes 1. Once the index reaches Count, Down does
        /// nothing.
        /// </summary>
        private void ShowNextHistoryItem()
        {
            if (commandHistory.Count > 0 && historyIndex < commandHistory.Count)
            {
                commandBox.Text = commandHistory[historyIndex];
                historyIndex++;
                commandBox.Select(commandBox.Text.Length, 0);
                if (historyIndex > commandHistory.Count + 1)
                {
                    historyIndex = 0;
                    commandBox.Text = "";
                }
            }
        }

        /// <summary>
        /// The index is moved back two steps because it sits one past the shown item. From index 2
        /// (showing "b") this shows history[0]. At -1 it clamps to the first item, and at -2 or
        /// below it clears the box.
        /// </summary>
        private void ShowPreviousHistoryItem()
        {
            if (commandHistory.Count > 0)
            {
                historyIndex -= 2;
                if (historyIndex == -1)
                {
                    historyIndex = 0;
                    commandBox.Text = commandHistory[0];
                }
                else
                if (historyIndex <= -2)
                {
                    historyIndex = 0;
                    commandBox.Text = "";
                }
                else
                    commandBox.Text = commandHistory[historyIndex];
                // Puts the caret at the end of the recalled command so typing continues after it.
                commandBox.Select(commandBox.Text.Length, 0);
            }
        }
        #endregion

        /// <summary>
        /// Only fills the box; the command runs when the user submits it.
        /// </summary>
        private void SetInputFromLink(LinkLabel labelClick)
        {
            commandBox.Text = labelClick.Text;
        }

        #region Functions Local App Loading

        /// <summary>
        /// Rebuilds the grid from scratch: folders first, then files whose names contain ".apk".
        /// Each row shows the name, an icon and the size in MB, and the grid is finally sorted by
        /// the Icons column.
        /// </summary>
        private void RefreshFileList()
        {
            AppsGrid.Rows.Clear();
            enabledApps.Clear();
            UpdateApps();

            comboBoxSearchHistory.Visible = false;
            buttonCheckSelected.Text = Strings.Btn_Install;
            UserName = installRadio.Text;

            PrepareFileList();

            string downloadsPath = Path.Combine(AppDirectory, "downloads\\" + DeviceName);
            // Path.Combine returns its second argument when that argument is rooted. With
            // AppDirectory "C:\app" and DeviceName "Pixel", the folder is
            // "C:\app\downloads\Pixel"; a relative Locale is placed under AppDirectory instead.
            string folderPath = pendingInstall ? Locale : downloadsPath;
            installFolder = Path.Combine(AppDirectory, folderPath);

            string dirPath = installFolder;
            // File.Exists is false for a directory, so CreateDirectory runs every time; it does
            // nothing when the folder already exists.
            if (!File.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            var files = Directory.GetFiles(dirPath);
            var dirs = Directory.GetDirectories(dirPath);

            // An empty folder shows demo entries while showWarnings is set. A non-empty listing
            // clears the flag, and this method never sets it back.
            if (files.Length == 0 && dirs.Length == 0 && showWarnings)
            {
                dirs = new string[] { "My demo folder 1" };
                files = new string[] { "My demo app 1.apk", "My demo app 2.apks", "My demo app 3.apk" };
            }
            else
            {
                showWarnings = false;
            }

            // appsCount receives every file in the folder, including non-APK files that the loop
            // below skips.
            appsCount(files.ToList());

            for (int i = 0; i < dirs.Count(); i++)
            {
                // The grid shows only the entry's own name; for "C:\app\downloads\x\Games" this
                // gives "Games".
                var dirStrip = Path.GetFileName(dirs[i]);
                AppsGrid.Rows.Add(false, AdbAppControl.Properties.Resources.dir21, dirStrip, dirStrip);
            }

            var apkIcon = Resources.apk_icon_light_120;
            var apkErr = Resources.apk_icon_light_120;
            var apksIcon = Resources.apks_icon_light_120;
            var apksErr = Resources.apks_icon_light_120;

            for (int i = 0; i < files.Count(); i++)
            {
                // The Contains test matches both ".apk" and ".apks", and also names such as
                // "x.apk.bak".
                if (files[i].Contains(".apk"))
                {
                    var fileStrip = Path.GetFileName(files[i]);

                    double size = 0;

                    try
                    {
                        // Bytes are converted to MB with two decimals: 5,242,880 bytes give 5.0.
                        // When the file can't be read, as with the demo names, the size stays 0.
                        size = Math.Round(new FileInfo(files[i]).Length / 1048576.0, 2);
                    }
                    catch { }

                    Bitmap icon = fileStrip.Contains(".apks") ? apksIcon : apkIcon;
                    // AnimIconAPK must parse as an int; a value below -1 selects the error icon
                    // variants.
                    if (Settings.AnimIconAPK != null && int.Parse(Settings.AnimIconAPK) < -1)
                    {
                        icon = fileStrip.Contains(".apks") ? apksErr : apkErr;
                    }

                    AppsGrid.Rows.Add(false, icon, fileStrip, fileStrip, size, "MB");
                }
            }

            // The counter includes folder rows as well as file rows.
            labelAppCounter.Text = AppsGrid.Rows.Count.ToString();
            AppsGrid.Sort(AppsGrid.Columns["Icons"], ListSortDirection.Ascending);
            ShowDownloadIcons();
        }

        #endregion

        #region Debug adb connect by IP
        /// <summary>
        /// Runs only after the user confirms with OK. It reads the device's wlan0 address over the
        /// current connection, sets the adb TCP port property, switches adbd to TCP with "adb
        /// tcpip" and then offers to connect.
        /// </summary>
        private void EnableWirelessDebug()
        {
            if (MessageBox.Show(Strings.Msg_Debug_Question, Strings.Program_Name_Header, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;

            string IP = "";
            try
            {
                var IPS = Adb.CMD_LIN_WIN("shell \"ip addr show wlan0 | grep 'inet ' \"", Logger.LoggingEnabled).Trim().Split(' ');
                if (IPS.Length > 1)
                {
                    foreach (var item in IPS)
                    {
                        if (item.Length > 5)
                        {
                            // Only the first token longer than 5 characters that starts with
                            // "192.", "10" or "172." is taken. If none matches, IP stays empty and
                            // is still added to the recent entries and the box.
                            if (item.StartsWith("192.") || item.StartsWith("10") || item.StartsWith("172."))
                            {
                                IP = item.Split('/')[0];
                                break;
                            }
                        }
                    }
                }

                AddRecentEntry(IP);
                ipAddressBox.Text = IP;
            }
            catch (Exception e)
            {
                Logger.LogException(e, null);
            }

            Adb.CMD_LIN_WIN("shell setprop service.adb.tcp.port 5555", Logger.LoggingEnabled);
            // Waits 2 seconds before reading the property back.
            Thread.Sleep(2000);

            string port = Adb.CMD_LIN_WIN("shell getprop service.adb.tcp.port", Logger.LoggingEnabled).Trim();

            try
            {
                // An empty or one-character reply fails this check and the port box falls back to
                // 5555.
                if (port.Length > 1 && port.All(char.IsDigit))
                {
                    portTextBox.Text = port.Trim();
                }
                else
                {
                    portTextBox.Text = "5555";
                }
            }
            catch
            {
                port = "5555";
                portTextBox.Text = "5555";
                Logger.LogMessage("Can not set debug port", null);
            }

            // "adb tcpip <port>" restarts adbd on the device listening on that TCP port.
            Adb.CMD_LIN_WIN("tcpip " + portTextBox.Text, true);

            DialogResult result;
            // The dialog shows the raw string read back from the device, not the port box, so it
            // can differ from the box when the fallback was used. The dialog repeats while OK is
            // chosen and isPortAutoDetected is true.
            do
            {
                result = MessageBox.Show(
                     String.Format(Strings.Msg_Debug_Enabled, IP, port),
                Strings.Btn_Enable_Debug, MessageBoxButtons.OKCancel);
            }
            while (result == DialogResult.OK && isPortAutoDetected);

            // ConnectToDevice validates the IP box again, so an empty address found above is
            // rejected and reset there.
            if (result == DialogResult.OK)
            {
                ConnectToDevice();
            }
        }
        #endregion

        #region FormAbout

        private void ClearAboutPanel()
        {
            panelAbout.Height = mainTabs.Height;
            labelAbout0.Text = "";
            labelAbout1.Text = "";
            labelAboutGoodDay.Text = "";
            linkLabelAbout1.Text = "";
            linkLabelAbout2.Text = "";
            linkLabelAbout3.Text = "";
            linkLabelAboutWeb.Text = "";
            labelAboutVersion.Visible = false;
            labelTransAuthor.Visible = false;
            linkLabelTransName.Visible = false;
            linkLabelTransEmail.Visible = false;
            panelLinks.Visible = false;
            labelLangName.Visible = false;

            linkLabelTm.Text = Strings.Url_Tm.Replace("https://", "");
            AboutImage();
        }
        #endregion
    }
}
