using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AdbAppControl.Infrastructure;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        #region App list

        private Dictionary<string, string> namesDb = new Dictionary<string, string>();
        private Dictionary<string, long> sizesDb = new Dictionary<string, long>();
        private Dictionary<string, Image> iconCache = new Dictionary<string, Image>();
        private static readonly Bitmap NoIcon = new Bitmap(1, 1);

        private static List<string> ParsePackages(string pmOutput)
        {
            return pmOutput.Split('\n')
                .Select(l => l.Trim())
                .Where(l => l.StartsWith("package:"))
                .Select(l => l.Substring("package:".Length).Trim())
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The packages of the current user with the given pm flags, read without a console log
        /// (the list is read again on every filter change).
        /// </summary>
        private List<string> ListPackagesQuiet(string flags)
        {
            return ParsePackages(Adb.ExecuteCommand("shell pm list packages --user " + UserId + " " + flags, false));
        }

        /// <summary>
        /// Reads the device's package lists again and, outside install mode, fills the grid with
        /// the packages of the chosen filter: enabled, system, user, disabled, or removed for the
        /// user (still on the device, restorable with install-existing).
        /// </summary>
        private void UpdateApps()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateApps));
                return;
            }
            if (Adb == null || !isDeviceOnline)
            {
                if (!installRadio.Checked)
                {
                    AppsGrid.Rows.Clear();
                    labelAppCounter.Text = "0";
                }
                return;
            }

            installedApps = ListPackagesQuiet("");
            enabledApps = ListPackagesQuiet("-e");
            if (installRadio.Checked)
                return;

            List<string> packages;
            if (radioAppTypeSystem.Checked)
                packages = ListPackagesQuiet("-s");
            else if (radioThemeLight.Checked)
                packages = ListPackagesQuiet("-3");
            else if (radioAppTypeAll.Checked)
                packages = ListPackagesQuiet("-d");
            else if (radioLocaleAuto.Checked)
                packages = ListPackagesQuiet("-u").Except(installedApps).ToList();
            else
                packages = enabledApps;

            AppsGrid.CurrentCell = null;
            AppsGrid.Rows.Clear();
            foreach (string package in packages)
                AppsGrid.Rows.Add(false, NoIcon, package, package, "", "");
            isAppListEmpty = packages.Count == 0;
            comboBoxSearchHistory.Visible = true;
            ShowListAction();
            ShowNames(false);
        }

        /// <summary>
        /// Apply's text, and the action it takes in this list in the combo: enable in the disabled
        /// list and restore in the deleted one (the combo is fixed there), else the one picked.
        /// </summary>
        private void ShowListAction()
        {
            bool fixedAction = radioAppTypeAll.Checked || radioLocaleAuto.Checked;
            buttonCheckSelected.Text = Strings.Btn_Apply;
            comboBoxSearchHistory.Items[1] = radioAppTypeAll.Checked ? Strings.Action_Enable
                : radioLocaleAuto.Checked ? Strings.Btn_Restore : Strings.Action_Disable;
            if (fixedAction || !comboBoxSearchHistory.Enabled)
                comboBoxSearchHistory.SelectedIndex = fixedAction ? 1 : 0;
            comboBoxSearchHistory.Enabled = !fixedAction;
        }

        /// <summary>
        /// Shows the app names (from the local names base the bridge data was merged into), the
        /// icons and the sizes for the rows of the grid. reload reads the names base again.
        /// </summary>
        private void ShowNames(bool reload)
        {
            if (installRadio.Checked)
                return;
            if (reload || namesDb.Count == 0)
                namesDb = ReadNamesDb();

            bool icons = IconsEnabled && Directory.Exists(IconsDirectory);
            Icons.Visible = IconsEnabled;
            foreach (DataGridViewRow row in AppsGrid.Rows)
            {
                string package = row.Cells["ColumnPackage"].Value as string;
                if (package == null) continue;
                row.Cells["ColumnAppName"].Value = namesDb.TryGetValue(package, out string label) ? label : package;
                row.Cells["Icons"].Value = icons ? LoadIcon(package) : NoIcon;
                if (sizesDb.TryGetValue(package, out long bytes))
                {
                    row.Cells["ColumnTotalSize"].Value = Math.Round(bytes / 1048576.0, 1);
                    row.Cells["ColumnMB"].Value = "MB";
                }
            }
            ApplySearchFilter();
            UpdateCheckedCounter();
            ObserveLabel();
        }

        private Image LoadIcon(string package)
        {
            if (iconCache.TryGetValue(package, out Image image))
                return image;
            string file = System.IO.Path.Combine(IconsDirectory, package + ".png");
            image = NoIcon;
            try
            {
                if (File.Exists(file))
                    using (var stream = new MemoryStream(File.ReadAllBytes(file)))
                        image = new Bitmap(Image.FromStream(stream));
            }
            catch (Exception ex) { Logger.LogException(ex, null); }
            iconCache[package] = image;
            return image;
        }

        /// <summary>
        /// The names base of the device's language: base.&lt;locale&gt;.adac in the adb folder (the
        /// bridge's names file merged, '|' fields): four header fields (the first is the locale),
        /// then "package=label" entries; a later entry of a package wins.
        /// </summary>
        private Dictionary<string, string> ReadNamesDb()
        {
            var names = new Dictionary<string, string>();
            try
            {
                string locale = Adb.ExecuteCommand("shell getprop persist.sys.locale", false).Trim();
                string file = System.IO.Path.Combine(AdbFolderPath, "base." + locale + ".adac");
                if (locale.Length == 0 || !File.Exists(file))
                    return names;
                string[] fields = File.ReadAllText(file, Encoding.UTF8).Split('|');
                for (int i = 4; i < fields.Length; i++)
                {
                    int eq = fields[i].IndexOf('=');
                    if (eq > 0)
                        names[fields[i].Substring(0, eq).Trim()] = fields[i].Substring(eq + 1).Trim();
                }
            }
            catch (Exception ex) { Logger.LogException(ex, null); }
            return names;
        }

        /// <summary>
        /// Reads the bridge's usage file: the record count, then one record per app,
        /// "package:apk bytes:data bytes:cache bytes:last used"; an app's size is the sum of the
        /// three sizes.
        /// </summary>
        private void LoadUsageStats()
        {
            sizesDb.Clear();
            foreach (string entry in ReadBridgeFile(Modes.BridgeFile.Usage))
            {
                string[] f = entry.Trim().Split(':');
                if (f.Length >= 4 && long.TryParse(f[1], out long apk) && long.TryParse(f[2], out long data)
                    && long.TryParse(f[3], out long cache))
                    sizesDb[f[0]] = apk + data + cache;
            }
        }

        /// <summary>
        /// Loads the app data through the bridge for the connected device.
        /// </summary>
        private void GetData()
        {
            if (!isDeviceOnline)
            {
                MessageBox.Show(Strings.Status_Disconnected, Strings.Program_Name_Header);
                return;
            }
            if (!Adb.IsIdle)
                return;
            ShowLoading(Strings.Loading_Build);
            LoadAppData();
        }

        /// <summary>
        /// Refreshes the app list (reloadList) and/or loads the bridge data (loadData).
        /// </summary>
        private void GetAppsAsync(bool reloadList, bool loadData)
        {
            if (reloadList)
                UpdateApps();
            if (loadData)
                GetData();
        }

        #endregion

        #region Search, ticks and counters

        private string GetSearchPlaceholder()
        {
            return Strings.Msg_SearchStop_Title + "...";
        }

        /// <summary>
        /// Hides the rows whose name and package do not contain the search text.
        /// </summary>
        private void ApplySearchFilter()
        {
            string text = SearchBox.Text.Trim();
            bool all = text == "" || text == GetSearchPlaceholder();
            AppsGrid.CurrentCell = null;
            int shown = 0;
            foreach (DataGridViewRow row in AppsGrid.Rows)
            {
                bool match = all
                    || (row.Cells["ColumnAppName"].Value?.ToString() ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                    || (row.Cells["ColumnPackage"].Value?.ToString() ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
                row.Visible = match;
                if (match) shown++;
            }
            labelAppCounter.Text = shown.ToString();
        }

        /// <summary>
        /// Shows the package in the app list (from the process manager).
        /// </summary>
        public void FindInAppList(string package)
        {
            mainTabs.SelectedTab = installTab;
            if (installRadio.Checked || radioLocaleAuto.Checked)
                AutoRadio.PerformClick();
            SearchBox.Text = package;
            ApplySearchFilter();
        }

        public void ClearSearchBox()
        {
            SearchBox.Text = GetSearchPlaceholder();
            ApplySearchFilter();
        }

        private void SetAllChecked(bool value)
        {
            foreach (DataGridViewRow row in AppsGrid.Rows)
                row.Cells["ColumnCheck"].Value = value;
            AppsGrid.RefreshEdit();
        }

        /// <summary>
        /// Ticks the rows whose cell in column is one of values; returns how many were ticked.
        /// </summary>
        private int CheckRowsByColumn(List<string> values, string column)
        {
            var set = new HashSet<string>(values.Select(v => v.Trim()));
            int count = 0;
            foreach (DataGridViewRow row in AppsGrid.Rows)
            {
                if (set.Contains(row.Cells[column].Value?.ToString() ?? ""))
                {
                    row.Cells["ColumnCheck"].Value = true;
                    count++;
                }
            }
            AppsGrid.RefreshEdit();
            return count;
        }

        /// <summary>
        /// Ticks the rows of the given values so that the sort by ticks brings them to the top.
        /// </summary>
        private void SortDataGridViewListColumn(List<string> values, string column)
        {
            CheckRowsByColumn(values, column);
        }

        private List<string> CheckedPackages()
        {
            return AppsGrid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToBoolean(r.Cells["ColumnCheck"].Value))
                .Select(r => Convert.ToString(r.Cells["ColumnPackage"].Value)).ToList();
        }

        private int CountChecked()
        {
            return AppsGrid.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["ColumnCheck"].Value is bool b && b);
        }

        private void UpdateCheckedCounter()
        {
            int count = CountChecked();
            int shown = AppsGrid.Rows.Cast<DataGridViewRow>().Count(r => r.Visible);
            labelAppCounter.Text = count > 0 ? count + "/" + shown : shown.ToString();
        }

        private void UpdateButtonCount()
        {
            int count = CountChecked();
            buttonCheckSelected.Text = Strings.Btn_Install + (count > 0 ? " (" + count + ")" : "");
            UpdateCheckedCounter();
        }

        /// <summary>
        /// The drag-and-drop hint shows over an empty list.
        /// </summary>
        private void ObserveLabel()
        {
            labelLocaleValue.Visible = AppsGrid.Rows.Count == 0;
        }

        /// <summary>
        /// Applies the icon size and font chosen on the settings page to the grid.
        /// </summary>
        private void RefreshOnlyDataGridView()
        {
            int width = GetIconPixelSize((Modes.IconSize)trackBarIconSize.Value);
            Icons.Resizable = DataGridViewTriState.True;
            Icons.Width = width;
            Icons.Resizable = DataGridViewTriState.False;
            AppsGrid.RowTemplate.Height = width;
            foreach (DataGridViewRow row in AppsGrid.Rows)
                row.Height = width;
            var font = new Font(AppsGrid.DefaultCellStyle.Font.FontFamily, (float)numericRefreshInterval.Value, FontStyle.Regular);
            AppsGrid.Columns["ColumnAppName"].DefaultCellStyle.Font = font;
            AppsGrid.Refresh();
        }

        #endregion
    }
}
