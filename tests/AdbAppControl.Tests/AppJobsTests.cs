/*
 * Drives the main window's app-list jobs end to end against the stub adb in the build output's adb
 * folder. OnPhone points DEVICE_STUB_STATE at a fresh folder and hosts Form1 through FormHost. It
 * lets the window find the phone, waits until adb is idle, then runs a check with a Session that
 * records and answers every message box. Call and Click reach private members by reflection and
 * pump window messages until the work ends. Adb queries the same phone state directly, and Apk
 * builds the small zips the stub reads as packages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AdbAppControl;
using Xunit;
using static AdbAppControl.Tests.FormHost;

namespace AdbAppControl.Tests
{
    /// <summary>
    /// The jobs of the app list on the device stand-in, through Form1's controls and
    /// handlers.
    /// </summary>
    public class AppJobsTests
    {
        /// <summary>
        /// Build output folder holding the stub adb.exe and the bridge APK that tests copy beside
        /// the program.
        /// </summary>
        static readonly string StandIn = Path.Combine(Output, "adb");
        const string Telegram = "org.telegram.messenger", WhatsApp = "com.whatsapp", Vlc = "org.videolan.vlc", Spotify = "com.spotify.music";

        /// <summary>
        /// What a test sees and answers: the texts of the message boxes in the order shown; boxes
        /// whose text starts with one of Yes are answered Yes/OK, the others closed; a file dialog
        /// gets File.
        /// </summary>
        class Session
        {
            public Form1 Form;
            /// <summary>
            /// Each box's text, recorded once and in the order shown; tests read the last entry as
            /// the latest result.
            /// </summary>
            public List<string> Texts = new List<string>();
            /// <summary>
            /// Prefixes of box texts that are answered with the accepting button; any other box is
            /// closed, which is how a question is declined.
            /// </summary>
            public List<string> Yes = new List<string>();
            /// <summary>
            /// Path typed into a file dialog's name field; while it is set, every file dialog is
            /// accepted with it.
            /// </summary>
            public string File;
            public string Console => Get<RichTextBox>(Form, "consoleOutput").Text;
        }

        /// <summary>
        /// Form1 on a stand-in phone of its own (made anew from phone.txt), connected as the device
        /// watch finds it.
        /// </summary>
        static void OnPhone(Action<Session> check)
        {
            // A unique state folder per run makes the stub build a fresh phone. The variable is
            // set for the whole process, so the form's adb and the Adb helper both act on the same
            // phone.
            string state = Path.Combine(Path.GetTempPath(), "appjobs-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("DEVICE_STUB_STATE", state);
            var s = new Session();
            var seen = new HashSet<Form>();
            try
            {
                FormHost.WithForm(form =>
                {
                    s.Form = form;
                    form.Adb.AdbFolder = StandIn;
                    // The device watch is called directly, so the phone is connected now rather
                    // than whenever the watch next runs.
                    Call(form, "MonitoringDevices");
                    Pump(() => form.Adb.IsIdle); // a names auto-update on connect ends at the integrity check
                    check(s);
                }, new List<string>(), box =>
                {
                    // Loading windows are kept open and never recorded.
                    if (box is FormLoading) return true;
                    // This note kind is accepted through its first button, but only once that
                    // button is enabled; its text is never recorded.
                    if (box is MsgNote2 note)
                    {
                        Button yes = note.Controls.OfType<Button>().First();
                        if (yes.Enabled) yes.PerformClick();
                        return true;
                    }
                    string text = TextOf(box);
                    // The handler can be called again for a box it has already seen, so the text
                    // is recorded only the first time.
                    if (seen.Add(box)) s.Texts.Add(text);
                    // The exact-type match skips ComboBox subclasses; the last plain combo is
                    // taken to be a file dialog's name field.
                    ComboBox name = box.Controls.OfType<ComboBox>().LastOrDefault(c => c.GetType() == typeof(ComboBox));
                    // When there is a file to give, a dialog is filled in and accepted whatever
                    // its text. Otherwise a box is accepted only if its text starts with a Yes
                    // prefix, and returning false leaves it to be closed.
                    if (name != null && s.File != null)
                        name.Text = s.File;
                    else if (!s.Yes.Any(t => text.StartsWith(t)))
                        return false;
                    // Accepting means clicking the first button captioned Yes, OK, Open or Save.
                    box.Controls.OfType<Button>().First(b => new[] { "Yes", "OK", "Open", "Save" }.Contains(b.Text)).PerformClick();
                    return true;
                });
            }
            finally
            {
                // The variable is cleared so later runs do not reuse this phone. The delete
                // ignores IOException, so a folder still in use is left behind.
                Environment.SetEnvironmentVariable("DEVICE_STUB_STATE", null);
                try { Directory.Delete(state, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// Calls a member of Form1 by name; an awaited one is waited for with the messages pumped.
        /// </summary>
        static object Call(Form1 form, string name, params object[] args)
        {
            // Reflection reaches private handlers. When the member returns a Task, messages are
            // pumped until it completes, so awaited work on the UI thread can run.
            object result = typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
            if (result is Task task)
                Pump(() => task.IsCompleted);
            return result;
        }

        static void Pump(Func<bool> done)
        {
            // Up to 6000 rounds of 20 ms, about two minutes, after which it gives up without
            // error; the caller's asserts then show what did not finish.
            for (int i = 0; i < 6000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>A click as the user makes it (the window need not be on screen).</summary>
        static void Click(Control control)
        {
            // OnClick is protected, so it is invoked by reflection; this raises Click even for a
            // control that is not shown.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
            // A click's job is counted as finished once the window is enabled again, its message
            // boxes having been answered meanwhile.
            Pump(() => control.FindForm().Enabled);
        }

        /// <summary>The stand-in phone, asked directly.</summary>
        static string Adb(string args)
        {
            // Runs adb.exe under mono with the inherited DEVICE_STUB_STATE, so it acts on the same
            // phone as the form. Output is read to the end before WaitForExit, so a full pipe
            // cannot stall the child.
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(StandIn, "adb.exe") + "\" " + args)
            { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        /// <summary>An APK the stand-in reads: a zip with the manifest.</summary>
        static string Apk(string file, string package, string version, params string[] permissions)
        {
            // ZipFile.Open in Create mode fails on an existing file, hence the delete. The
            // manifest is plain XML text, and versionCode is the version with its dots dropped, so
            // 1.4.0 gives 140 and 1.5.0 gives 150.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Delete(file);
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("AndroidManifest.xml").Open()))
                w.Write($"<manifest package=\"{package}\" versionCode=\"{version.Replace(".", "")}\" versionName=\"{version}\">"
                    + string.Concat(permissions.Select(p => $"<uses-permission name=\"android.permission.{p}\" />")) + "</manifest>");
            return file;
        }

        static List<DataGridViewRow> Rows(Form1 form)
        {
            // Hidden rows are left out, so this is what the current filter and search show.
            return Get<DataGridView>(form, "AppsGrid").Rows.Cast<DataGridViewRow>().Where(r => r.Visible).ToList();
        }

        static List<string> Shown(Form1 form)
        {
            return Rows(form).Select(r => (string)r.Cells["ColumnPackage"].Value).ToList();
        }

        static DataGridViewRow Row(Form1 form, string package)
        {
            // Single fails unless exactly one visible row has the package.
            return Rows(form).Single(r => (string)r.Cells["ColumnPackage"].Value == package);
        }

        static void Tick(Form1 form, params string[] packages)
        {
            // Every row is set, hidden ones too: listed packages are ticked and all others
            // unticked, so Tick(form) alone clears every tick.
            foreach (DataGridViewRow row in Get<DataGridView>(form, "AppsGrid").Rows)
                row.Cells["ColumnCheck"].Value = packages.Contains((string)row.Cells["ColumnPackage"].Value);
        }

        /// <summary>Ticks the packages and applies the action of the combo (1 disable, 2 uninstall, 3 save APK).</summary>
        static void Apply(Form1 form, int action, params string[] packages)
        {
            Tick(form, packages);
            // The index picked in this combo chooses the action before the button applies it to
            // the ticked rows.
            Get<ComboBox>(form, "comboBoxSearchHistory").SelectedIndex = action;
            Click(Get<Button>(form, "buttonCheckSelected"));
        }

        static void Filter(Form1 form, string radio)
        {
            // Checking a radio is how a filter is picked; the next Shown reads the resulting list.
            Get<RadioButton>(form, radio).Checked = true;
        }

        [Fact]
        public void AppDataComeThroughTheBridgeBehindTheIntegrityCheck()
        {
            // Both settings are read first and written back in finally, because the test turns
            // bridge sizes on and the load can change DataLoaded.
            string sizes = Settings.bridgeSizes, loaded = Settings.DataLoaded;
            string names = Path.Combine(Form1.AdbFolder, "base.en-US.adac");
            Directory.CreateDirectory(Form1.AdbFolder);
            // The bridge APK is copied beside the program and the names cache deleted, so names
            // must come from the bridge and not from an earlier file.
            File.Copy(Path.Combine(StandIn, "com.zalvavik.acbridge.apk"), Path.Combine(Form1.AdbFolder, "com.zalvavik.acbridge.apk"), true);
            File.Delete(names);
            Settings.bridgeSizes = "true";
            try
            {
                OnPhone(s =>
                {
                    // A free user on the stand-in files: the integrity check refuses the load.
                    s.Texts.Clear();
                    // This click runs the load that ends at the integrity message, with the
                    // program name filled in; the name column still shows the bare package.
                    Click(Get<Button>(s.Form, "buttonIpConnect"));
                    Pump(() => s.Form.Adb.IsIdle);
                    Assert.Equal(string.Format(s.Form.Strings.Msg_Corrupted_Programm, "ADB AppControl"), s.Texts.Last());
                    Assert.Equal(Telegram, Row(s.Form, Telegram).Cells["ColumnAppName"].Value);

                    // Behind the check: the bridge is installed (after the note), granted, started,
                    // and its names, icons and sizes are shown.
                    Call(s.Form, "LoadBridgeData", new RunContext { Form = s.Form }, true);
                    // After LoadBridgeData runs directly with a fresh RunContext, the window is
                    // enabled again and the bridge package is on the phone. Names, 48-pixel icons
                    // and sizes fill the rows.
                    Assert.True(s.Form.Enabled);
                    Assert.Contains("com.zalvavik.acbridge", Adb("shell pm list packages -3"));
                    Assert.Equal("Telegram", Row(s.Form, Telegram).Cells["ColumnAppName"].Value);
                    Assert.Equal("Settings", Row(s.Form, "com.android.settings").Cells["ColumnAppName"].Value);
                    Assert.Equal(48, ((System.Drawing.Image)Row(s.Form, Telegram).Cells["Icons"].Value).Width);
                    Assert.Equal("MB", Row(s.Form, Telegram).Cells["ColumnMB"].Value);
                    // TrimStart of U+FEFF removes a byte order mark at the file's start so the
                    // prefix, led by locale and bridge version 1.5.0, can match.
                    Assert.StartsWith("en-US|1.5.0|30|18|com.android.settings=Settings|", File.ReadAllText(names).TrimStart('\uFEFF'));
                });
            }
            finally
            {
                Restore("BridgeSizes", sizes);
                Restore("DataLoaded", loaded);
            }
        }

        [Fact]
        public void AnOlderBridgeIsUpdatedAndADisabledOneEnabled()
        {
            // The current bridge APK sits beside the program, while the phone gets a 1.4.0 build
            // that Apk makes with the permissions the bridge asks for.
            File.Copy(Path.Combine(StandIn, "com.zalvavik.acbridge.apk"), Path.Combine(Form1.AdbFolder, "com.zalvavik.acbridge.apk"), true);
            OnPhone(s =>
            {
                Adb("install \"" + Apk(Path.Combine(Path.GetTempPath(), "appjobs-bridge.apk"), "com.zalvavik.acbridge", "1.4.0",
                    "WRITE_EXTERNAL_STORAGE", "QUERY_ALL_PACKAGES", "PACKAGE_USAGE_STATS") + "\"");
                // Its versionCode of 140 is below the copied APK's, so the load installs over it
                // and dumpsys then shows 1.5.0.
                Call(s.Form, "LoadBridgeData", new RunContext { Form = s.Form }, true);
                Assert.Contains("versionName=1.5.0", Adb("shell dumpsys package com.zalvavik.acbridge"));

                // Once the bridge is disabled for user 0, the next load must enable it again: it
                // leaves the -d list and the names come back.
                Adb("shell pm disable-user --user 0 com.zalvavik.acbridge");
                Call(s.Form, "LoadBridgeData", new RunContext { Form = s.Form }, true);
                Assert.DoesNotContain("com.zalvavik.acbridge", Adb("shell pm list packages -d"));
                Assert.Equal("Telegram", Row(s.Form, Telegram).Cells["ColumnAppName"].Value);
            });
        }

        [Fact]
        public void FailedBridgeInstallAndMissingBridgeOutputAreReportedAndGiveTheWindowBack()
        {
            // With no APK beside the program, every install attempt fails.
            File.Delete(Path.Combine(Form1.AdbFolder, "com.zalvavik.acbridge.apk"));
            OnPhone(s =>
            {
                // One context is reused for all three loads.
                var context = new RunContext { Form = s.Form };
                // No bridge APK beside the program: every install fails.
                Call(s.Form, "LoadBridgeData", context, true);
                Assert.Equal(s.Form.Strings.Msg_ACBridge_Cannot_Install, s.Texts.Last());
                Assert.Contains("[Error]: ACBridge install failed.", s.Console);
                Assert.True(s.Form.Enabled);

                // A bridge that cannot get the storage permission writes nothing. Going on without
                // it is declined first, then accepted: the bridge's names never come.
                Adb("install \"" + Apk(Path.Combine(Path.GetTempPath(), "appjobs-bridge.apk"), "com.zalvavik.acbridge", "1.5.0", "QUERY_ALL_PACKAGES") + "\"");
                // This bridge build lacks WRITE_EXTERNAL_STORAGE. With no Yes prefix yet, the
                // permission question is closed, which declines to go on.
                Call(s.Form, "LoadBridgeData", context, true);
                Assert.Equal(s.Form.Strings.Msg_Bridge_No_Permissions, s.Texts.Last());
                Assert.True(s.Form.Enabled);

                // Now the permission question is accepted, so the load goes on and ends at the
                // device-sleep message because the bridge writes nothing.
                s.Yes.Add(s.Form.Strings.Msg_Bridge_No_Permissions);
                Call(s.Form, "LoadBridgeData", context, true);
                Assert.Equal(s.Form.Strings.Msg_ACBridge_Device_Sleep, s.Texts.Last());
                Assert.True(s.Form.Enabled);
            });
        }

        [Fact]
        public void FiltersListTheirAppsAndTheSearchNarrowsThem()
        {
            OnPhone(s =>
            {
                Assert.Contains(Telegram, Shown(s.Form));
                Assert.DoesNotContain("org.mozilla.firefox", Shown(s.Form));
                Filter(s.Form, "radioAppTypeSystem");
                Assert.Contains("com.android.settings", Shown(s.Form));
                Assert.DoesNotContain(Telegram, Shown(s.Form));
                Filter(s.Form, "radioThemeLight");
                // Each radio gives a fixed package list for the phone built from phone.txt,
                // compared here in the order shown.
                Assert.Equal(new[] { Telegram, WhatsApp, Spotify, Vlc, "com.duolingo", "org.mozilla.firefox" }, Shown(s.Form));
                Filter(s.Form, "radioAppTypeAll");
                Assert.Equal(new[] { "com.google.android.apps.maps", "org.mozilla.firefox" }, Shown(s.Form));
                Filter(s.Form, "radioLocaleAuto");
                Assert.Equal(new[] { "com.samsung.android.app.spage" }, Shown(s.Form));

                Filter(s.Form, "AutoRadio");
                // The search text TELE matches regardless of case, narrowing the list to one row
                // and the counter to 1.
                Get<TextBox>(s.Form, "SearchBox").Text = "TELE";
                Assert.Equal(new[] { Telegram }, Shown(s.Form));
                Assert.Equal("1", Get<Label>(s.Form, "labelAppCounter").Text);
                // Clearing the search brings back all 14 rows of the AutoRadio filter.
                s.Form.ClearSearchBox();
                Assert.Equal(14, Shown(s.Form).Count);
            });
        }

        [Fact]
        public void ActionsOnTickedAppsChangeThePhoneAndRefreshTheList()
        {
            OnPhone(s =>
            {
                // Only the confirmation starting with this text is accepted; the result box is
                // recorded and then closed.
                s.Yes.Add(s.Form.Strings.Msg_DisableOrUninstallConfirm);
                Apply(s.Form, 1, Telegram, WhatsApp);
                // The result text ends with the number of packages handled, here the two ticked.
                Assert.Equal(s.Form.Strings.Msg_ActionComplete_Disabled + " 2", s.Texts.Last());
                Assert.DoesNotContain(Telegram, Shown(s.Form));

                // The action combo shows what Apply does in the disabled and deleted lists.
                ComboBox action = Get<ComboBox>(s.Form, "comboBoxSearchHistory");
                Filter(s.Form, "radioAppTypeAll");
                // On this list the action combo reads Enable, so the same button enables the
                // ticked app.
                Assert.Equal(s.Form.Strings.Action_Enable, action.Text);
                Tick(s.Form, Telegram);
                Click(Get<Button>(s.Form, "buttonCheckSelected"));
                Assert.Equal(s.Form.Strings.Msg_ActionComplete_Enabled + " 1", s.Texts.Last());
                Assert.Equal(new[] { "com.google.android.apps.maps", WhatsApp, "org.mozilla.firefox" }, Shown(s.Form));

                // Uninstall keeping the data: the app stays restorable from the deleted list.
                Filter(s.Form, "AutoRadio");
                // A click toggles the checkbox on, so the uninstall keeps the app's data. pm list
                // packages -u, which includes uninstalled packages, still names the app.
                Click(Get<CheckBox>(s.Form, "checkBoxUseSystemAdb"));
                Apply(s.Form, 2, Vlc);
                Assert.Equal(s.Form.Strings.Msg_ActionComplete_Uninstalled + " 1", s.Texts.Last());
                Assert.Contains(Vlc, Adb("shell pm list packages -u"));
                Filter(s.Form, "radioLocaleAuto");
                // On this list the combo reads Restore; applying it brings the app back, so it
                // leaves this list.
                Assert.Equal(s.Form.Strings.Btn_Restore, action.Text);
                Assert.Contains(Vlc, Shown(s.Form));
                Tick(s.Form, Vlc);
                Click(Get<Button>(s.Form, "buttonCheckSelected"));
                Assert.Equal(s.Form.Strings.Msg_ActionComplete_Restored + " 1", s.Texts.Last());
                Assert.DoesNotContain(Vlc, Shown(s.Form));

                // The box is cleared on the way through install mode: then the app and its data go.
                Click(Get<Button>(s.Form, "buttonInstallApk"));
                // Back from install mode the data checkbox is off, so this uninstall also removes
                // the data and -u no longer lists the app.
                Click(Get<Button>(s.Form, "buttonInstallBack"));
                Assert.False(Get<CheckBox>(s.Form, "checkBoxUseSystemAdb").Checked);
                Apply(s.Form, 2, "com.duolingo");
                Assert.DoesNotContain("com.duolingo", Adb("shell pm list packages -u"));

                // Saved beside the program, where the install list reads them.
                string saved = Path.Combine(Form1.AppDirectory, "downloads", "samsung SM-G975F", "Spotify (com.spotify.music)");
                // Any earlier save is deleted first. A save goes under downloads, into the
                // device's model folder, then a folder named after the app label and package that
                // holds base.apk.
                if (Directory.Exists(saved)) Directory.Delete(saved, true);
                Apply(s.Form, 3, Spotify);
                Assert.Equal(s.Form.Strings.Msg_ActionComplete_Saved + " 1", s.Texts.Last());
                Assert.True(File.Exists(Path.Combine(saved, "base.apk")));
            });
        }

        [Fact]
        public void FailedUninstallIsReportedAndTheListRefreshed()
        {
            OnPhone(s =>
            {
                s.Yes.Add(s.Form.Strings.Msg_DisableOrUninstallConfirm);
                // Removed from the phone after the list was read.
                Adb("shell pm uninstall " + Vlc);
                // The package is already gone from the phone, so the uninstall reports 0 done and
                // writes the failure to the console; the refreshed list drops the row.
                Apply(s.Form, 2, Vlc);
                Assert.Equal(s.Form.Strings.Msg_ActionComplete_Uninstalled + " 0", s.Texts.Last());
                Assert.Contains("[Error]:failed to uninstall:" + Vlc, s.Console);
                Assert.DoesNotContain(Vlc, Shown(s.Form));
            });
        }

        [Fact]
        public void InstallModeInstallsFromTheDeviceFolderAChosenFolderAndPickedFiles()
        {
            // The device folder is emptied and made anew so that only what the test pulls is
            // listed.
            string device = Path.Combine(Form1.AppDirectory, "downloads", "samsung SM-G975F");
            string chosen = Path.Combine(Path.GetTempPath(), "appjobs-apks-" + Guid.NewGuid().ToString("N"));
            if (Directory.Exists(device)) Directory.Delete(device, true);
            Directory.CreateDirectory(device);
            OnPhone(s =>
            {
                // The device folder, where saved APKs go: a single APK and a split one.
                Adb("pull /data/app/org.videolan.vlc-1/base.apk \"" + Path.Combine(device, "VLC (org.videolan.vlc).apk") + "\"");
                // One app is pulled as a single APK file and another as a whole folder, which
                // installs as a split app. Both are then uninstalled so the installs below really
                // happen.
                Adb("pull /data/app/com.spotify.music-1 \"" + Path.Combine(device, "Spotify (com.spotify.music)") + "\"");
                Adb("shell pm uninstall " + Vlc);
                Adb("shell pm uninstall " + Spotify);
                Click(Get<Button>(s.Form, "buttonInstallApk"));
                // Install mode lists folder entries by name: the split folder without an
                // extension, the single file with .apk.
                Assert.Equal(new[] { "Spotify (com.spotify.music)", "VLC (org.videolan.vlc).apk" }, Shown(s.Form));
                Tick(s.Form, Shown(s.Form).ToArray());
                Click(Get<Button>(s.Form, "buttonCheckSelected"));
                Assert.Equal(s.Form.Strings.Msg_ActionComplete_Installed + " 2", s.Texts.Last());
                Assert.Contains(Vlc, Adb("shell pm list packages -3"));
                Assert.Contains(Spotify, Adb("shell pm list packages -3"));

                // A chosen folder (as its dialog sets it): a file that is no APK fails.
                s.Form.Locale = chosen;
                // The chosen folder is set through Locale, as its dialog would set it. Apk makes
                // one valid package while the other file is plain text, so only one of the two
                // installs.
                Apk(Path.Combine(chosen, "notes.apk"), "com.example.notes", "2.0");
                File.WriteAllText(Path.Combine(chosen, "broken.apk"), "no apk");
                // SetInstallFolderMode(true) switches the list to that folder.
                Call(s.Form, "SetInstallFolderMode", true);
                Assert.Equal(new[] { "broken.apk", "notes.apk" }, Shown(s.Form));
                Tick(s.Form, Shown(s.Form).ToArray());
                Click(Get<Button>(s.Form, "buttonCheckSelected"));
                Assert.Equal(s.Form.Strings.Msg_ActionComplete_Installed + " 1", s.Texts.Last());
                Assert.Contains("[Error]:broken.apk not installed", s.Console);
                Assert.Contains("com.example.notes", Adb("shell pm list packages -3"));

                // Quick install of a picked file.
                s.File = Apk(Path.Combine(chosen, "todo", "todo.apk"), "com.example.todo", "1.0");
                // The file dialog is answered with File; the result box reads the number done over
                // the total.
                Click(Get<Button>(s.Form, "buttonQuickInstall"));
                Assert.Equal("1/1", s.Texts.Last());
                Assert.Contains("com.example.todo", Adb("shell pm list packages -3"));
            });
            // The chosen folder is removed only after OnPhone returns.
            Directory.Delete(chosen, true);
        }

        [Fact]
        public void RemoveApkDeletesTheTickedFilesAndFoldersOfTheInstallListAfterItsQuestion()
        {
            string device = Path.Combine(Form1.AppDirectory, "downloads", "samsung SM-G975F");
            // The device folder gets a split folder and two single files, which install mode lists
            // as three rows.
            if (Directory.Exists(device)) Directory.Delete(device, true);
            Directory.CreateDirectory(Path.Combine(device, "Split (com.example.split)"));
            File.WriteAllText(Path.Combine(device, "Old (com.example.old).apk"), "apk");
            File.WriteAllText(Path.Combine(device, "Kept (com.example.kept).apk"), "apk");
            OnPhone(s =>
            {
                Click(Get<Button>(s.Form, "buttonInstallApk"));
                Tick(s.Form, "Old (com.example.old).apk", "Split (com.example.split)");
                // Declined: nothing is deleted.
                Click(Get<Button>(s.Form, "buttonRemoveApk"));
                // The delete question has no Yes entry yet, so it is closed and all three entries
                // stay.
                Assert.Equal(3, Shown(s.Form).Count);

                s.Yes.Add(s.Form.Strings.Msg_Delete_Apk_Confirm);
                Click(Get<Button>(s.Form, "buttonRemoveApk"));
                Assert.Equal(new[] { "Kept (com.example.kept).apk" }, Shown(s.Form));
                // Both the list and the disk keep only the unticked file, so a ticked folder is
                // deleted as well as a ticked file.
                Assert.Equal(new[] { "Kept (com.example.kept).apk" }, Directory.GetFileSystemEntries(device).Select(Path.GetFileName));
            });
            Directory.Delete(device, true);
        }

        [Fact]
        public void UploadPushesThePickedFilesToTheDownloadFolderAndReportsAFailedPush()
        {
            string file = Path.Combine(Path.GetTempPath(), "appjobs-upload.txt");
            File.WriteAllText(file, "notes");
            OnPhone(s =>
            {
                s.File = file;
                s.Yes.Add(s.Form.Strings.Msg_Upload_Files_To_Device);
                Click(Get<Button>(s.Form, "buttonUpload"));
                // The report joins its message and the uploaded path with CRLF; the pushed text
                // then reads back from the phone's Download folder.
                Assert.Equal(s.Form.Strings.Msg_Files_Upload + "\r\n" + file, s.Texts.Last());
                Assert.Equal("notes", Adb("shell cat /sdcard/Download/appjobs-upload.txt"));

                // The phone is gone before the push.
                Adb("stub state detached");
                // With the phone detached the push fails, and the report says so.
                Click(Get<Button>(s.Form, "buttonUpload"));
                Assert.Equal(s.Form.Strings.Msg_Files_Not_Upload, s.Texts.Last());
            });
            File.Delete(file);
        }

        [Fact]
        public void DroppedApksAreListedOnlyInTheExtendedEdition()
        {
            string apk = Apk(Path.Combine(Path.GetTempPath(), "appjobs-drop", "com.example.drop.apk"), "com.example.drop", "1.0");
            // One drop event carries the APK path as a FileDrop list and is reused for both the
            // enter and the drop.
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { apk }), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
            OnPhone(s =>
            {
                // Dragging over the window switches it to the install list.
                Call(s.Form, "Form1_DragEnter", s.Form, drop);
                Assert.True(Get<RadioButton>(s.Form, "installRadio").Checked);
                Call(s.Form, "Form1_DragDrop", s.Form, drop);
                Assert.Equal(s.Form.Strings.Msg_Extended_Function_Only, s.Texts.Last());
                Assert.DoesNotContain("com.example.drop.apk", Shown(s.Form));

                // Behind the edition check: the title it sets.
                s.Form.Text += " " + s.Form.Strings.Text_Extended_Edition;
                // The edition check goes by the window title. With the edition text appended, the
                // drop adds the APK as a ticked row and the action button counts it.
                Call(s.Form, "Form1_DragDrop", s.Form, drop);
                Assert.Equal(true, Row(s.Form, "com.example.drop.apk").Cells["ColumnCheck"].Value);
                Assert.Equal(s.Form.Strings.Btn_Install + " (1)", Get<Button>(s.Form, "buttonCheckSelected").Text);
            });
        }

        [Fact]
        public void PresetsSaveAndLoadTheTickedPackages()
        {
            // The preset is deleted before and after the test, so Save creates it and no earlier
            // content is read.
            string preset = Path.Combine(Form1.PresetsFolder, "appjobs.txt");
            File.Delete(preset);
            OnPhone(s =>
            {
                s.File = preset;
                Tick(s.Form, Telegram, WhatsApp);
                // File answers the save dialog; the preset is written one package per line, in row
                // order.
                Click(Get<Button>(s.Form, "buttonSave"));
                Assert.Equal(s.Form.Strings.Msg_PresetSaved, s.Texts.Last());
                Assert.Equal(new[] { Telegram, WhatsApp }, File.ReadAllLines(preset));

                Tick(s.Form);
                // After every tick is cleared, loading reads the file back; the message ends with
                // the number of packages it ticked.
                Click(Get<Button>(s.Form, "buttonLoad"));
                Assert.EndsWith(" 2", s.Texts.Last());
                Assert.Equal(new[] { Telegram, WhatsApp }, Rows(s.Form).Where(r => Equals(r.Cells["ColumnCheck"].Value, true))
                    .Select(r => r.Cells["ColumnPackage"].Value));
            });
            File.Delete(preset);
        }
    }
}
