using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdbAppControl;
using AdbAppControl.AdbKeys;
using AdbAppControl.Forms;
using Xunit;
using static AdbAppControl.Tests.FormHost;

namespace AdbAppControl.Tests
{
    /// <summary>
    /// The jobs of the other screens (process manager, adb key protection, settings,
    /// language, IP history, about), through Form1 on the device and API stand-ins.
    /// </summary>
    public class ScreenJobsTests : IClassFixture<ApiFixture>
    {
        static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        readonly ApiFixture api;

        public ScreenJobsTests(ApiFixture api) { this.api = api; }

        static object Call(object target, string method, params object[] args) => target.GetType().GetMethod(method, Any).Invoke(target, args);

        static void Pump(Func<bool> done, int seconds = 20)
        {
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < deadline) { Application.DoEvents(); Thread.Sleep(30); }
            Assert.True(done());
        }

        static bool Answer(Form box, string text, string button)
        {
            if (!TextOf(box).StartsWith(text.Split('{')[0])) return false;
            box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            return true;
        }

        /// <summary>
        /// Right-clicks the first row of the process grid and returns the menu it opened.
        /// </summary>
        static ContextMenuStrip Menu(ProcessManagerForm pm, DataGridView grid)
        {
            Rectangle row = grid.GetRowDisplayRectangle(0, true);
            Call(pm, "DataGridView1_MouseDown", grid, new MouseEventArgs(MouseButtons.Right, 1, row.X + row.Width / 2, row.Y + row.Height / 2, 0));
            // Mono keeps every tool strip in ToolStripManager's list.
            var strips = (List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", Any).GetValue(null);
            return strips.Select(w => w.Target).OfType<ContextMenuStrip>().Last(m => m.Visible);
        }

        /// <summary>
        /// Form1, shown, on a stand-in phone of its own and the API stand-in, once the phone's apps
        /// are listed. Each dialog goes to act first (true: handled); other boxes are closed and
        /// their texts collected.
        /// </summary>
        void OnPhone(Action<Form1, List<string>> check, Func<Form, bool> act = null)
        {
            string state = Path.Combine(Path.GetTempPath(), "screenjobs-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("DEVICE_STUB_STATE", state);
            Environment.SetEnvironmentVariable("ADAC_SERVER", api.Current);
            var texts = new List<string>();
            try
            {
                FormHost.WithForm(form =>
                {
                    form.Adb.AdbFolder = Path.Combine(Output, "adb");
                    form.Show();
                    Pump(() => form.DeviceName != "" && Get<DataGridView>(form, "AppsGrid").Rows.Count > 0);
                    check(form, texts);
                }, new List<string>(), box =>
                {
                    if (box is FormLoading || act != null && act(box)) return true;
                    texts.Add(TextOf(box));
                    return false;
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_STUB_STATE", null);
                Environment.SetEnvironmentVariable("ADAC_SERVER", null);
                try { Directory.Delete(state, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void ProcessManagerListsSearchesLocatesAndStopsTheRunningApps()
        {
            OnPhone((form, texts) =>
            {
                // A free user gets the extended-only prompt and no list.
                Get<Button>(form, "buttonScrcpyWifi").PerformClick();
                var free = Application.OpenForms.OfType<ProcessManagerForm>().Single();
                Assert.True(Get<Button>(free, "buttonExt").Visible);
                Assert.Equal(0, Get<DataGridView>(free, "dataGridView1").Rows.Count);
                free.Close();

                // Behind the check: the form of the extended edition, rows kept whole (IsReady).
                ProcessManagerForm.IsReady = true;
                try
                {
                    var pm = new ProcessManagerForm(new ProcessManager.ProcessService(form.Adb), true);
                    pm.Show();
                    var grid = Get<DataGridView>(pm, "dataGridView1");
                    Pump(() => grid.Rows.Count == 3);
                    Func<IEnumerable<string>> packages = () => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ColumnPackageName"].Value);
                    Assert.Equal(new[] { "com.android.systemui", "com.whatsapp", "org.telegram.messenger" }, packages().OrderBy(p => p));

                    Get<TextBox>(pm, "textBox1").Text = "WhatsApp";
                    Assert.Equal(new[] { "com.whatsapp" }, packages());

                    // Right click on the row: its menu locates the app in the list, then stops it.
                    var menu = Menu(pm, grid);
                    menu.Items[0].PerformClick();
                    Assert.Equal("com.whatsapp", Get<TextBox>(form, "SearchBox").Text);
                    Assert.Equal(new[] { "com.whatsapp" }, Get<DataGridView>(form, "AppsGrid").Rows.Cast<DataGridViewRow>()
                        .Where(r => r.Visible).Select(r => (string)r.Cells["ColumnPackage"].Value));
                    Menu(pm, grid).Items[1].PerformClick();
                    Assert.DoesNotContain("com.whatsapp", form.Adb.ExecuteCommand("shell ps -A", false));
                    // Closing clears the search the locate step put into the app list.
                    pm.Close();
                    Assert.False(ProcessManagerForm.IsFormOpen);
                    Assert.Equal(Call(form, "GetSearchPlaceholder"), Get<TextBox>(form, "SearchBox").Text);
                }
                finally { ProcessManagerForm.IsReady = false; }
            }, box => box is ProcessManagerForm);
        }

        [Fact]
        public void KeyProtectionEncryptsTheKeyAndOnlyItsPasswordUnlocksIt()
        {
            string keyPath = AdbKeyStore.AdbKeyPath, pubPath = AdbKeyStore.AdbKeyPubPath;
            string stored = Settings.ADBProtectionEnabled, file = Settings.EncryptedKeyPath;
            byte[] key = null, pub = null;
            string other = Path.Combine(Path.GetTempPath(), "other-" + Guid.NewGuid().ToString("N") + ".key");
            var passwords = new Queue<string>();
            bool typing = false, protect = false;
            Settings.ADBProtectionEnabled = stored ?? "false";
            // The encrypted key goes into the adb folder beside the executable (here the test host).
            string adbFolder = Path.GetDirectoryName(AdbKeyStore._adbEncryptedKeyPathDefault.Replace('\\', '/'));
            bool made = !Directory.Exists(adbFolder);
            Directory.CreateDirectory(adbFolder);
            try
            {
                OnPhone((form, texts) =>
                {
                    key = File.ReadAllBytes(keyPath);
                    pub = File.ReadAllBytes(pubPath);
                    var box = Get<CheckBox>(form, "checkBoxKeyProtector");
                    var indicator = Get<Button>(form, "buttonTopKeyIndicator");
                    Func<string> devices = () => form.Adb.ExecuteCommand("devices", false);

                    // The settings page, behind the check: a protector closed without a password protects nothing.
                    Get<TabControl>(form, "mainTabs").SelectedTab = Get<TabPage>(form, "tabPageSettings");
                    box.Checked = true;
                    Assert.False(box.Checked);
                    Assert.Equal("false", Settings.ADBProtectionEnabled);
                    Assert.True(File.Exists(keyPath));

                    // A backup into a folder that does not exist keeps the plain key and protects nothing.
                    protect = true;
                    Settings.EncryptedKeyPath = "";
                    AdbKeyStore.AdbEncryptedKeyPath = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N"), "adb.key");
                    box.Checked = true;
                    AdbKeyStore.AdbEncryptedKeyPath = AdbKeyStore._adbEncryptedKeyPathDefault;
                    Assert.False(box.Checked);
                    Assert.True(File.Exists(keyPath));

                    // Protect: the key is encrypted, the plain one removed.
                    box.Checked = true;
                    Assert.False(File.Exists(keyPath));
                    Assert.True(File.Exists(Settings.EncryptedKeyPath));
                    Assert.Equal("true", Settings.ADBProtectionEnabled);
                    Assert.True(indicator.Visible && Get<Button>(form, "buttonExportKey").Visible);
                    // Export opens the file manager, which this host lacks: it lands in its catch.
                    Get<Button>(form, "buttonExportKey").PerformClick();

                    // The indicator locks: adb restarts, makes a new key, and the phone does not know it.
                    indicator.PerformClick();
                    Assert.Contains("unauthorized", devices());
                    Assert.NotEqual(key, File.ReadAllBytes(keyPath));

                    // Unlock: a wrong password is refused, the right one brings the key back.
                    passwords.Enqueue("wrong");
                    passwords.Enqueue("secret");
                    indicator.PerformClick();
                    Assert.Contains(Localisation.Locale.Status_Error, texts);
                    Assert.Equal(key, File.ReadAllBytes(keyPath));
                    // The stand-in's adb server reads the key when it starts (a PC's restarts, as its adb processes were killed).
                    form.Adb.ExecuteCommand("kill-server", false);
                    Assert.Contains("\tdevice", devices());

                    // Reset with a wrong password keeps the protection; reset without it drops the encrypted key.
                    passwords.Enqueue("wrong");
                    box.Checked = false;
                    Assert.True(box.Checked);
                    Assert.Equal("true", Settings.ADBProtectionEnabled);
                    string encrypted = Settings.EncryptedKeyPath;
                    Assert.True(File.Exists(encrypted));
                    box.Checked = false;
                    Assert.Equal("false", Settings.ADBProtectionEnabled);
                    Assert.False(File.Exists(encrypted));

                    // An encrypted key loaded from another file is read and kept, not the saved one.
                    box.Checked = true;
                    File.Copy(Settings.EncryptedKeyPath, other);
                    File.WriteAllBytes(Settings.EncryptedKeyPath, new byte[80]);
                    passwords.Enqueue("secret");
                    var loader = new FormKeyProtector();
                    ((OpenFileDialog)typeof(FormKeyProtector).GetField("openFileDialogKey", Any).GetValue(loader)).FileName = other;
                    Call(loader, "LoadExistingKey");
                    Assert.Equal(other, Settings.EncryptedKeyPath);
                }, dialog =>
                {
                    if (dialog is FormKeyProtector && !protect)
                        dialog.Close();
                    else if (dialog is FormKeyProtector)
                    {
                        Get<TextBox>(dialog, "textBoxPass").Text = Get<TextBox>(dialog, "textBoxPassConfirm").Text = "secret";
                        Get<Button>(dialog, "button1").PerformClick();
                    }
                    if (dialog is FormKeyProtector) return true;
                    if (dialog is AdbKeyDialog)
                    {
                        if (typing) return true;
                        if (passwords.Count == 0) { dialog.Close(); return true; }
                        // Clicked from the dialog's own loop: a refusal opens a box of its own.
                        typing = true;
                        dialog.Controls.OfType<TextBox>().Single().Text = passwords.Dequeue();
                        dialog.BeginInvoke((Action)(() => { dialog.Controls.OfType<Button>().Single().PerformClick(); typing = false; }));
                        return true;
                    }
                    return Answer(dialog, Localisation.Locale.Msg_AdbKey_Protect_Disable, "OK")
                        || Answer(dialog, Localisation.Locale.Msg_AdbKey_Protect_Reset, passwords.Count > 0 ? "Yes" : "No");
                });
            }
            finally
            {
                if (key != null) { File.WriteAllBytes(keyPath, key); File.WriteAllBytes(pubPath, pub); }
                File.Delete(AdbKeyStore._adbEncryptedKeyPathDefault);
                File.Delete(other);
                if (made && !Directory.EnumerateFileSystemEntries(adbFolder).Any()) Directory.Delete(adbFolder);
                AdbKeyStore.ProtectionEnabled = true;
                AdbKeyStore.BackupEnabled = false;
                Restore("ADBProtectionEnabled", stored);
                Restore("EncryptedKeyPath", file);
            }
        }

        [Fact]
        public void SettingsPageIsLockedForFreeUsersAndAppliedRestoredAndResetBehindTheCheck()
        {
            var names = new[] { "FontSize", "SaveIP", "SilentMode", "UseSystemAdb", "LogcatAutoScroll", "BridgeSizes" };
            var stored = names.ToDictionary(n => n, n => Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\AdbAppControl").GetValue(n));
            Settings.fontSize = "12";
            Settings.terminalEnabled = "false";
            Settings.ipSaveOnExit = Settings.useSystemAdb = Settings.bridgeSizes = "true";
            Settings.logcatAutoScroll = "false";
            try
            {
                FormHost.WithForm(form =>
                {
                    var font = Get<NumericUpDown>(form, "numericRefreshInterval");
                    var opacity = Get<TrackBar>(form, "opacityTrackBar");
                    var dark = Get<CheckBox>(form, "checkBoxShowSystemApps");
                    // Restored from the registry at start; the kill-adb switch only goes with the system adb.
                    Assert.Equal(12, font.Value);
                    Func<string, CheckBox> box = n => Get<CheckBox>(form, n);
                    var killAdb = box("checkBoxLogcatAutoScroll");
                    Assert.Equal(new[] { false, true, true, false, true }, new[] { box("activatedCheckBox").Checked,
                        box("checkBoxIpSaveOnExit").Checked, box("useSystemAdbCheckBox").Checked, killAdb.Checked, box("checkBoxBridgeSizes").Checked });

                    // A free user: the page is locked and Save stores nothing.
                    Assert.False(Get<Panel>(form, "licensePanel").Enabled);
                    font.Value = 16;
                    Get<Button>(form, "buttonScreenApply").PerformClick();
                    Assert.Equal("12", Settings.fontSize);

                    // Behind the check, as ApplyExtendedState leaves the page: switches, icon size, font and opacity apply.
                    Get<Panel>(form, "licensePanel").Enabled = true;
                    form.Show();
                    Get<TabControl>(form, "mainTabs").SelectedTab = Get<TabPage>(form, "tabPageSettings");
                    Assert.True(killAdb.Enabled);
                    Get<Button>(form, "buttonEeDarkTheme").PerformClick();
                    Assert.True(dark.Checked);
                    Get<Button>(form, "buttonEeIconSizeUp").PerformClick();
                    Assert.Equal("5", Get<Label>(form, "labelIconSize").Text);
                    Assert.Equal(60, Get<PictureBox>(form, "pictureBoxLogo").Width);
                    Assert.Equal(16, Get<Label>(form, "labelTestFontSize").Font.Size);
                    opacity.Value = 80;
                    Assert.Equal("80%", Get<Label>(form, "labelRamValue").Text);
                    // The opacity itself goes to the active window, and Xvfb without a window manager activates none.

                    // Reset to defaults, after its question.
                    Get<Button>(form, "buttonResetDefault").PerformClick();
                    Assert.Equal(new object[] { 14m, 100, "4", false, true }, new object[] { font.Value, opacity.Value,
                        Get<Label>(form, "labelIconSize").Text, dark.Checked, box("activatedCheckBox").Checked });
                }, new List<string>(), box => Answer(box, Localisation.Locale.Msg_Ee_Default, "Yes"));
            }
            finally
            {
                foreach (var n in names)
                    Restore(n, stored[n]);
            }
        }

        [Fact]
        public void LanguageMenuSwitchesEveryTextToRussianAndToAFileLanguageOfThisVersion()
        {
            string locale = Settings.Locale;
            string folder = Path.Combine(Form1.AdbFolder, "lang");
            string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(Form1).Assembly.Location).FileVersion;
            bool made = !Directory.Exists(folder);
            Directory.CreateDirectory(folder);
            // A language of this version, and one of another version, which the menu leaves out.
            File.WriteAllText(Path.Combine(folder, "xt.tsv"), "VERSION=" + version + "\r\nBtn_Wizard=Assistent@\r\nLanguage=xt@\r\n");
            File.WriteAllText(Path.Combine(folder, "xo.tsv"), "VERSION=0.0.0.1\r\nLanguage=xo@\r\nBtn_Wizard=Alt@\r\n");
            Settings.Locale = "en";
            try
            {
                FormHost.WithForm(form =>
                {
                    var en = Localisation.Locale;
                    form.Show();
                    var menu = Get<Button>(form, "buttonLocale").ContextMenuStrip;
                    Assert.Equal(en.Btn_Wizard, Get<Button>(form, "ConnectButton").Text);

                    menu.Items[1].PerformClick();
                    var ru = Localisation.SetLocale("ru");
                    Assert.Equal("ru", Settings.Locale);
                    Assert.Equal(new[] { ru.Btn_Wizard, ru.Btn_Enable_Debug, ru.Tab_EE_Super_Settings, ru.Txt_Process_Manager, ru.About_GoodDay, ru.Btn_Apply },
                        new[] { "ConnectButton", "buttonEnableDebug", "tabPageSettings", "buttonScrcpyWifi", "labelAboutGoodDay", "buttonCheckSelected" }.Select(n => form.Controls.Find(n, true).Single().Text));
                    // The device status is written again, in the new language.
                    Assert.StartsWith(ru.Status_Disconnected, Get<Label>(form, "labelDeviceStatus").Text);
                    // The edition stays as it was: a free user's settings stay locked.
                    Assert.False(Get<Panel>(form, "licensePanel").Enabled);
                    Assert.DoesNotContain(ru.Text_Extended_Edition, form.Text);

                    Get<Button>(form, "buttonLocale").PerformClick();
                    Assert.Equal(new[] { "xt" }, menu.Items.Cast<ToolStripItem>().Skip(2).Select(i => i.Text));
                    menu.Items[2].PerformClick();
                    Assert.Equal("xt", Settings.Locale);
                    Assert.Equal("Assistent", Get<Button>(form, "ConnectButton").Text);
                    // Texts the file lacks are English.
                    Assert.Equal(en.Btn_Enable_Debug, Get<Button>(form, "buttonEnableDebug").Text);
                    menu.Close();
                }, new List<string>());
            }
            finally
            {
                File.Delete(Path.Combine(folder, "xt.tsv"));
                File.Delete(Path.Combine(folder, "xo.tsv"));
                if (made && !Directory.EnumerateFileSystemEntries(folder).Any()) Directory.Delete(folder);
                Restore("Locale", locale);
            }
        }

        [Fact]
        public void IpHistoryRecordsTheWirelessAddressShowsItWithoutTheIpToAFreeUserAndIsCleared()
        {
            string history = Settings.CustomCommand, ip = Settings.LastIp, port = Settings.WifiAdbPort, save = Settings.terminalEnabled;
            if (history != null) Settings.Remove("IpHistory");
            // "Save IP history" on, as the first extended start or a reset leaves it: the list is shown.
            Settings.terminalEnabled = "true";
            try
            {
                OnPhone((form, texts) =>
                {
                    // Wireless debugging reads the phone's Wi-Fi address into the IP box and records it with the device's name.
                    string name = form.DeviceName;
                    Get<Button>(form, "buttonEnableDebug").PerformClick();
                    string ip = Get<TextBox>(form, "ipAddressBox").Text;
                    Assert.StartsWith("192.168.", ip);
                    Assert.Equal(ip + " " + name + "|", Settings.CustomCommand);

                    var list = Get<ComboBox>(form, "comboBoxAppFilter");
                    Get<TabControl>(form, "mainTabs").SelectedTab = Get<TabPage>(form, "tabPageConsole");
                    Get<Button>(form, "buttonIPHistory").PerformClick();
                    Assert.True(list.Visible);
                    Assert.Equal(new[] { " " + name }, list.Items.Cast<string>());
                    list.DroppedDown = false;

                    // Clearing sits on the settings page, behind the check.
                    Get<Panel>(form, "licensePanel").Enabled = true;
                    Get<TabControl>(form, "mainTabs").SelectedTab = Get<TabPage>(form, "tabPageSettings");
                    Get<Button>(form, "buttonClearIP").PerformClick();
                    Assert.Equal("", Settings.CustomCommand);
                    Assert.Empty(list.Items);
                }, box => Answer(box, Localisation.Locale.Msg_Debug_Question, "OK") || Answer(box, Localisation.Locale.Msg_Debug_Enabled, "OK")
                    || Answer(box, Localisation.Locale.Msg_Clear_Ip_History, "Yes"));
            }
            finally
            {
                Restore("IpHistory", history);
                Restore("LastIP", ip);
                Restore("WifiAdbPort", port);
                Restore("SaveIP", save);
            }
        }

        [Fact]
        public void AboutTabShowsTheVersionCopiesItsLinksAndTogglesTheQrCode()
        {
            FormHost.WithForm(form =>
            {
                form.Show();
                Get<TabControl>(form, "mainTabs").SelectedTab = Get<TabPage>(form, "tabPageAbout");
                Version version = typeof(Form1).Assembly.GetName().Version;
                Assert.Equal(Localisation.Locale.About_Version + " " + version.Major + "." + version.Minor + "." + version.Build, Get<Label>(form, "labelAboutVersion").Text);

                // The copy links put their text on the clipboard.
                foreach (string link in new[] { "linkLabelAbout3", "linkLabelTransEmail" })
                {
                    Clipboard.Clear();
                    Call(form, link + "_LinkClicked", null, null);
                    Assert.Equal(Get<LinkLabel>(form, link).Text, Clipboard.GetText());
                }

                var qr = Get<Button>(form, "buttonQr");
                qr.PerformClick();
                Assert.Equal(new Size(184, 180), qr.Size);
                qr.PerformClick();
                Assert.Equal(new Size(29, 29), qr.Size);

                // The Telegram link opens a browser, which this host lacks: the click ends in its catch.
                Call(form, "LinkLabel1_LinkClicked_1", null, null);
            }, new List<string>());
        }

        /// <summary>
        /// Help and the two site links start the addresses of the language table, Folder the file
        /// manager on the program's folder. A browser does not start here: the addresses are set
        /// to a script that notes its name, and explorer is such a script on PATH.
        /// </summary>
        [Fact]
        public void HelpFolderAndSiteLinksOpenTheirAddressesAndTheProgramFolder()
        {
            string bin = Path.Combine(Path.GetTempPath(), "screenjobs-open-" + Guid.NewGuid().ToString("N"));
            string log = Path.Combine(bin, "opened.log");
            Directory.CreateDirectory(bin);
            foreach (string name in new[] { "explorer", "help", "site" })
            {
                File.WriteAllText(Path.Combine(bin, name), "#!/bin/sh\necho \"$(basename \"$0\") $*\" >> \"" + log + "\"\n");
                System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(bin, name) + "\"").WaitForExit();
            }
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            try
            {
                FormHost.WithForm(form =>
                {
                    form.DocumentationUrl = Path.Combine(bin, "help");
                    typeof(Form1).GetField("profileUrl", Any).SetValue(form, Path.Combine(bin, "site"));
                    foreach (string button in new[] { "buttonHelp", "buttonConsoleEnter", "buttonUrlSite" })
                        Call(Get<Button>(form, button), "OnClick", EventArgs.Empty);
                    var web = Get<LinkLabel>(form, "linkLabelAboutWeb");
                    Call(web, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(web.Links[0]));
                    Pump(() => File.Exists(log) && File.ReadAllLines(log).Length == 4);
                }, new List<string>());
                Assert.Equal(new[] { "explorer " + Form1.AppDirectory, "help ", "site ", "site " }, File.ReadAllLines(log).OrderBy(l => l));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }
    }
}
