using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AdbAppControl.Infrastructure;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        #region Device monitoring

        private Timer deviceTimer;
        private string lastDevicesOutput;
        private string androidRelease = "";

        /// <summary>
        /// (Re)starts the poll that keeps the device status current: every few seconds the
        /// "devices" list is read, and the device is examined again when it changed.
        /// </summary>
        private void CallTimer()
        {
            if (deviceTimer == null)
            {
                deviceTimer = new Timer { Interval = 4000 };
                deviceTimer.Tick += (s, e) =>
                {
                    if (!TimerActive || Adb == null || !Adb.IsIdle || !Enabled)
                        return;
                    if (Adb.ExecuteCommand("devices -l", false) != lastDevicesOutput)
                        MonitoringDevices();
                };
            }
            deviceTimer.Stop();
            deviceTimer.Start();
        }

        /// <summary>
        /// Stops the poll and forgets the connected device before a connect to a new address.
        /// </summary>
        private void IPandPortRestart()
        {
            TimerActive = false;
            lastDevicesOutput = null;
            ipAddressBox.Text = ipAddressBox.Text.Trim();
            portTextBox.Text = portTextBox.Text.Trim();
        }

        /// <summary>
        /// Reads the attached device and shows its state, name, Android version and RAM. A device
        /// that has just come online gets its app list; one that went away clears it.
        /// </summary>
        internal void MonitoringDevices()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(MonitoringDevices));
                return;
            }
            if (Adb == null)
                return;

            lastDevicesOutput = Adb.ExecuteCommand("devices -l", false);
            List<string> devices = Adb.GetDevices();
            string device = devices.Count > 0 ? devices[0] : "";
            // A device up in another mode is shown by the state its line gives, not as connected.
            string mode = Regex.Match(lastDevicesOutput, @"\n\S+\s+(recovery|bootloader|sideload)\b").Groups[1].Value;
            if (mode != "")
                device = mode + (device.EndsWith(Adb.NetworkSuffix) ? Adb.NetworkSuffix : Adb.UsbSuffix);
            // Commands without a serial fail while several devices are listed.
            bool several = devices.Count > 1;
            bool online = device != "" && !several && mode == "" && !device.StartsWith("unauthorized")
                && !device.StartsWith("authorizing") && !device.StartsWith("offline");

            LinkSuffix = device.EndsWith(Adb.NetworkSuffix) ? Adb.NetworkSuffix
                : device.EndsWith(Adb.UsbSuffix) ? Adb.UsbSuffix : "";

            bool wasOnline = isDeviceOnline;
            isDeviceOnline = online;
            isDeviceAuthorized = online;

            if (several)
            {
                labelDeviceStatus.Text = Strings.Msg_MoreThanOneDevice_0 + " " + Strings.Msg_MoreThanOneDevice_1;
                labelDeviceStatus.ForeColor = Color.DarkOrange;
                WriteLog("[Warning]:" + labelDeviceStatus.Text, true, true);
            }
            else if (device == "")
            {
                labelDeviceStatus.Text = Strings.Status_Disconnected;
                labelDeviceStatus.ForeColor = Color.Gray;
            }
            else if (!online)
            {
                labelDeviceStatus.Text = (device.StartsWith("offline") ? Strings.Status_Device_Dont_Respond : Strings.Status_Waiting)
                    + " (" + device.Trim() + ")";
                labelDeviceStatus.ForeColor = Color.DarkOrange;
            }

            if (online && (!wasOnline || DeviceName != device.Replace(LinkSuffix, "")))
            {
                DeviceName = device.Replace(LinkSuffix, "");
                ReadDeviceInfo();
                labelDeviceStatus.Text = Strings.Status_Connected + ": " + device
                    + (androidRelease != "" ? ", Android " + androidRelease : "");
                labelDeviceStatus.ForeColor = Color.Green;
                WriteLog("[Info]:" + Strings.Status_Connected + ": " + device, true, true);
                namesDb.Clear();
                sizesDb.Clear();
                UpdateApps();
                // Names auto-update: the bridge is asked for fresh names when a device comes up.
                if (autoUpdateCheckBox.Checked && !isAppListEmpty)
                    GetData();
            }
            else if (!online && wasOnline)
            {
                DeviceName = "";
                AndroidVersion = null;
                labelProgressRam.Text = "";
                installedApps.Clear();
                enabledApps.Clear();
                if (!installRadio.Checked)
                {
                    AppsGrid.Rows.Clear();
                    labelAppCounter.Text = "0";
                }
                WriteLog("[Info]:" + Strings.Status_Disconnected, true, true);
            }
            else if (online)
            {
                // The same device, maybe on its other link (USB or network), or another language:
                // only the status is written again.
                labelDeviceStatus.Text = Strings.Status_Connected + ": " + device
                    + (androidRelease != "" ? ", Android " + androidRelease : "");
            }
            toolTipMain.SetToolTip(labelDeviceStatus, labelDeviceStatus.Text);
            buttonDeviceConnect.Text = LinkSuffix == Adb.NetworkSuffix ? Strings.Btn_Disconnect : Strings.Btn_Connect;
        }

        /// <summary>
        /// Android version, device kind and memory of the connected device.
        /// </summary>
        private void ReadDeviceInfo()
        {
            string release = Adb.ExecuteCommand("shell getprop ro.build.version.release", false).Trim();
            androidRelease = release;
            try
            {
                AndroidVersion = new Version(release.Contains(".") ? release : release + ".0");
            }
            catch
            {
                AndroidVersion = null;
            }

            string kind = Adb.ExecuteCommand("shell getprop ro.build.characteristics", false).ToLower();
            if (kind.Contains("tv"))
                androidType = AndroidType.Tv;
            else if (kind.Contains("watch"))
                androidType = AndroidType.Watch;
            else if (kind.Contains("automotive"))
                androidType = AndroidType.Auto;
            else if (kind.Contains("tablet"))
                androidType = AndroidType.Tablet;
            else
                androidType = AndroidType.Phone;

            // "MemTotal:  5812396 kB" and "MemAvailable: 2100000 kB" give used/total in GB.
            long total = 0, available = 0;
            foreach (string line in Adb.ExecuteCommand("shell cat /proc/meminfo", false).Split('\n'))
            {
                string[] parts = line.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2) continue;
                if (parts[0] == "MemTotal") long.TryParse(parts[1], out total);
                if (parts[0] == "MemAvailable") long.TryParse(parts[1], out available);
            }
            labelProgressRam.Text = total > 0
                ? string.Format("{0:0.0}/{1:0.0} GB", (total - available) / 1048576.0, total / 1048576.0)
                : "";
        }

        #endregion

        #region Device preparation and the bridge

        /// <summary>
        /// Wakes the screen (the bridge works only while the device is awake) and reads the
        /// current user and the storage root that the bridge writes under.
        /// </summary>
        private void PrepareDevice()
        {
            Adb.ExecuteCommand("shell input keyevent KEYCODE_WAKEUP", false);

            string user = Adb.ExecuteCommand("shell am get-current-user", false).Trim();
            UserId = user.Length > 0 && user.All(char.IsDigit) ? user : "0";

            string storage = Adb.ExecuteCommand("shell echo $EXTERNAL_STORAGE", false).Trim();
            DeviceStoragePath = storage.StartsWith("/") && !storage.Contains(" ") ? storage : "/sdcard";

            BridgeNamesFile = Modes.GetBridgeFileName(Modes.BridgeFile.Names);
        }

        /// <summary>
        /// Fills grantedPermissions with the short names of the permissions the package holds
        /// ("android.permission.X: granted=true" lines of dumpsys).
        /// </summary>
        private void GetPackagePermissions(string package)
        {
            grantedPermissions.Clear();
            string dump = Adb.ExecuteCommand("shell dumpsys package " + package, false);
            foreach (string line in dump.Split('\n'))
            {
                string text = line.Trim();
                int colon = text.IndexOf(": granted=true", StringComparison.Ordinal);
                if (colon <= 0) continue;
                string name = text.Substring(0, colon);
                name = name.Substring(name.LastIndexOf('.') + 1);
                if (!grantedPermissions.Contains(name))
                    grantedPermissions.Add(name);
            }
        }

        /// <summary>
        /// Starts the bridge (stopped first, so a running one starts over); it writes the names,
        /// usage and icons files into the .adac folder according to the settings file written
        /// before, the names file last.
        /// </summary>
        private void RunBridgeAppsInfo(ref RunContext c)
        {
            Adb.Execute("shell am force-stop com.zalvavik.acbridge", c.LoggingEnabled);
            Adb.Execute("shell am start -n com.zalvavik.acbridge/.MainActivity", c.LoggingEnabled);
        }

        private void EnsureIconsDirectory()
        {
            if (!Directory.Exists(IconsDirectory))
                Directory.CreateDirectory(IconsDirectory);
        }

        /// <summary>
        /// Removes the archive of the previous load and checks that the bridge wrote icons.zip
        /// (it writes the names file last, so the icons are complete by now).
        /// </summary>
        private void PrepareIcons(ref RunContext c)
        {
            try
            {
                if (File.Exists(IconsArchivePath))
                    File.Delete(IconsArchivePath);
            }
            catch (Exception ex) { Logger.LogException(ex, null); }

            string iconsFile = Modes.GetBridgeFileName(Modes.BridgeFile.Icons);
            if (!Adb.Execute($"shell ls -a {DeviceStoragePath}/.adac/", c.LoggingEnabled).Contains(iconsFile))
                WriteLog("[Error]:ACBridge wrote no " + iconsFile + ".", true, true);
        }

        /// <summary>
        /// Unpacks the pulled icons.zip ("package.png" entries) into the icons folder.
        /// </summary>
        private void ExtractIcons()
        {
            EnsureIconsDirectory();
            if (Zipper.ExtractFiles(IconsArchivePath, IconsDirectory, true))
                iconCache.Clear();
            else
                WriteLog("[Error]:icons.zip could not be unpacked.", true, true);
        }

        private void OnBridgeReadFailed()
        {
            WriteLog("[Error]:ACBridge data could not be read. Press \"" + Strings.Btn_Update_Names + "\" to load it again.", true, true);
        }

        #endregion
    }
}
