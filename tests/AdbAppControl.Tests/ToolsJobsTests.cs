/*
 * Opens Form1 on a device whose state lives in a fresh temp folder named by DEVICE_STUB_STATE,
 * then drives the Tools tab by invoking the protected OnClick and OnEnter of named controls. Each
 * test reads the result back by running the adb.exe in AdbFolder under mono. Message boxes and the
 * open-file dialog go to an answer callback that records their text or types a file. Until pumps
 * the message loop, so async handlers and the scrcpy monitor get to finish. The scrcpy test serves
 * release archives from a local service, and its finally block resets the environment and the
 * installed copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdbAppControl;
using AdbAppControl.Tools;
using Xunit;
using static AdbAppControl.Tests.FormHost;

namespace AdbAppControl.Tests
{
    /// <summary>
    /// The Tools tab on the device stand-in, through the controls' own Click wiring.
    /// </summary>
    public class ToolsJobsTests
    {
        /// <summary>
        /// Output comes from FormHost; Release copies scrcpy.exe from the "scrcpy" folder beside
        /// this one.
        /// </summary>
        static readonly string AdbFolder = Path.Combine(Output, "adb");

        /// <summary>
        /// Form1 on its own stand-in phones; answer takes the boxes the jobs show.
        /// </summary>
        static void WithTools(Action<Form1> check, Func<Form, bool> answer = null)
        {
            // A Guid-named folder gives every call a new device state; the finally block deletes
            // it and clears the variable even when check throws.
            string state = Path.Combine(Path.GetTempPath(), "toolsjobs-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("DEVICE_STUB_STATE", state);
            try
            {
                FormHost.WithForm(form =>
                {
                    // Set before check runs, so every job the form starts uses this adb folder.
                    form.Adb.AdbFolder = AdbFolder;
                    check(form);
                }, new List<string>(), answer);
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_STUB_STATE", null);
                if (Directory.Exists(state)) Directory.Delete(state, true);
            }
        }

        static void Click(Form1 form, string name, string handler = "OnClick")
        {
            // Calling the protected handler raises the event through the form's own wiring, as a
            // user action would; "OnEnter" is passed for entering a tab.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<Control>(form, name), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Mono's unzip keeps no Unix file mode (Windows needs none): the unpacked stand-in is made
        /// runnable, then the Tools tab is entered again.
        /// </summary>
        static void MakeRunnable(Form1 form)
        {
            // WaitForExit makes sure the file is executable before the tab is entered again and
            // looks at it.
            Process.Start("chmod", "+x \"" + ScrcpyLauncher.ExecutablePath + "\"").WaitForExit();
            Click(form, "tabPageTools", "OnEnter");
        }

        static string Adb(string args)
        {
            // UseShellExecute must be false for output redirection.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AdbFolder, "adb.exe") + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process adb = Process.Start(start))
            {
                // Reading all output before WaitForExit keeps adb from blocking on a full pipe
                // while this thread waits.
                string output = adb.StandardOutput.ReadToEnd();
                adb.WaitForExit();
                // Trim drops the trailing newline, so exact comparisons such as get-state ==
                // "recovery" work.
                return output.Trim();
            }
        }

        /// <summary>
        /// Runs the window's messages until done holds (async handlers, the scrcpy monitor).
        /// </summary>
        static void Until(Func<bool> done, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            // DoEvents runs queued window messages, which lets UI-thread continuations proceed;
            // the 50 ms sleep keeps the loop from spinning, and the 20 second limit bounds a wait
            // that never ends.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // done is checked once more so a condition met at the deadline still passes; the
            // caller's line is filled in by the attribute, so a timeout names the wait that
            // failed.
            Assert.True(done(), "waited at line " + line);
        }

        static bool Answer(Form box, List<string> texts, DialogResult result)
        {
            // Anything other than a message box returns false, so another handler such as PickFile
            // can take it.
            if (!box.GetType().Name.Contains("MessageBox")) return false;
            // The box paints its text: it is read from the box's own fields.
            texts.Add(string.Join("|", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
            // Setting DialogResult on a modal form closes it with that result.
            box.DialogResult = result;
            return true;
        }

        [Fact]
        public void ScreenshotIsPulledKeysAreSentAndTheRebootModeIsSent()
        {
            // The snapshot taken before the click lets Except(before).Single() find exactly the
            // new screenshot even when older ones remain; Single fails on zero or two.
            string downloads = Path.Combine(Form1.AppDirectory, "downloads");
            var before = Directory.Exists(downloads) ? Directory.GetFiles(downloads, "screenshot_*.png", SearchOption.AllDirectories) : new string[0];
            var asked = new List<string>();
            // A reboot into a mode runs in a command window: the cmd.exe stand-in beside the program.
            string path = Environment.GetEnvironmentVariable("PATH");
            // The folder above AdbFolder is put first in PATH so it is found before any system
            // copy; the old value is put back after the form closes.
            Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(AdbFolder) + Path.PathSeparator + path);
            WithTools(form =>
            {
                Click(form, "buttonScreenshot");
                string shot = Directory.GetFiles(downloads, "screenshot_*.png", SearchOption.AllDirectories).Except(before).Single();
                using (var image = System.Drawing.Image.FromFile(shot))
                    Assert.Equal(new System.Drawing.Size(1080, 2280), image.Size);
                File.Delete(shot);
                // The pull must remove the temporary adac_screenshot file from the device.
                Assert.DoesNotContain("adac_screenshot", Adb("shell ls /sdcard"));

                Click(form, "buttonScrcpyPow");
                Click(form, "buttonToolsHome");
                string log = Adb("logcat -d");
                Assert.Contains("keycode=26 to focused window; display=off", log);
                // The trailing space keeps "keycode=3" from matching a longer code that starts
                // with 3.
                Assert.Contains("keycode=3 ", log);

                // Index 1 is the entry that must end in recovery; the confirmation box is answered
                // Yes and checked after the form closes.
                Get<ComboBox>(form, "comboBoxReboot").SelectedIndex = 1;
                Click(form, "buttonReboot");
                // The reboot runs in another process, so the state is polled rather than read
                // once.
                Until(() => Adb("get-state") == "recovery");
                // The command window has closed by itself within the second it is given.
                Until(() => Get<Control>(form, "consoleOutput").Text.Contains("[Info]:Shell stopped"));
            }, box => Answer(box, asked, DialogResult.Yes));
            Environment.SetEnvironmentVariable("PATH", path);
            Assert.Contains(asked, a => a.Contains("recovery?"));
        }

        [Fact]
        public void ScreenshotWithoutAPhoneShowsTheError()
        {
            var asked = new List<string>();
            WithTools(form =>
            {
                // Drops anything recorded before the click, so only the screenshot job's boxes
                // count.
                asked.Clear();
                // With the device reporting detached, the screenshot job finds no phone.
                Adb("stub state detached");
                Click(form, "buttonScreenshot");
                // form.Strings makes the expected text follow the current language.
                Assert.Contains(asked, a => a.Contains(form.Strings.Status_Error));
            }, box => Answer(box, asked, DialogResult.OK));
        }

        [Fact]
        public void ScreenSizeAndDensityAreSetAndReset()
        {
            WithTools(form =>
            {
                // The boxes by position: width and height in the resolution row, density under its label.
                TextBox width = Get<TextBox>(form, "textBoxDensity"), height = Get<TextBox>(form, "textBoxResolutionHeight"), density = Get<TextBox>(form, "textBoxResolutionWidth");
                Click(form, "buttonToolsShowScreenRes");
                // The device reports 1080x2280 at density 420.
                Assert.Equal(new[] { "1080", "2280", "420" }, new[] { width.Text, height.Text, density.Text });

                width.Text = "720";
                height.Text = "1520";
                // "28O" ends in a letter O, so it is not a number: the size below is applied, but
                // the density is not.
                density.Text = "28O";
                Click(form, "buttonToolSetScreenResolution");
                Assert.Contains("Override size: 720x1520", Adb("shell wm size"));
                Assert.DoesNotContain("Override", Adb("shell wm density"));

                density.Text = "280";
                Click(form, "buttonToolSetScreenResolution");
                Assert.Contains("Override density: 280", Adb("shell wm density"));

                Click(form, "buttonToolResetScreen");
                Assert.DoesNotContain("Override", Adb("shell wm size") + Adb("shell wm density"));
                // Reset also refills the boxes with the device's own values.
                Assert.Equal(new[] { "1080", "2280", "420" }, new[] { width.Text, height.Text, density.Text });
            });
        }

        [Fact]
        public void TickedStatusBarIconsAreHiddenAndReset()
        {
            WithTools(form =>
            {
                Click(form, "buttonToolsStatusBar");
                var slots = Get<CheckedListBox>(form, "checkedListStatusItems");
                // Items are found by display text; the setting stores slot names with underscores,
                // in the order ticked, as "alarm_clock,wifi".
                slots.SetItemChecked(slots.Items.IndexOf("alarm clock"), true);
                slots.SetItemChecked(slots.Items.IndexOf("wifi"), true);
                Click(form, "buttonToolStatusBarHide");
                Assert.Equal("alarm_clock,wifi", Adb("shell settings get secure icon_blacklist"));

                Click(form, "buttonToolStatusBarReset");
                // After reset the setting reads "null", and every tick is cleared.
                Assert.Equal("null", Adb("shell settings get secure icon_blacklist"));
                Assert.Empty(slots.CheckedItems);
            });
        }

        /// <summary>
        /// The stand-in release source on a folder of scrcpy archives; ScrcpyLauncher asks it
        /// through its setting.
        /// </summary>
        static string Releases()
        {
            string folder = Path.Combine(Path.GetTempPath(), "toolsjobs-releases-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            int port = FreePort();
            new StubServer.ReleaseService(port, folder).Start();
            Environment.SetEnvironmentVariable(ScrcpyLauncher.ReleaseSourceVariable, "127.0.0.1:" + port);
            return folder;
        }

        /// <summary>
        /// A release archive as scrcpy ships it: one top folder that holds scrcpy.exe (here the
        /// stand-in that stubs/Device places beside the program).
        /// </summary>
        static string Release(string folder, string version)
        {
            // For version 2.4 this gives scrcpy-win64-v2.4.zip holding
            // "scrcpy-win64-v2.4/scrcpy.exe".
            string zip = Path.Combine(folder, "scrcpy-win64-v" + version + ".zip");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                archive.CreateEntryFromFile(Path.Combine(AdbFolder, "..", "scrcpy", "scrcpy.exe"), "scrcpy-win64-v" + version + "/scrcpy.exe");
            return zip;
        }

        /// <summary>
        /// Depth first: each control, then all of its nested children.
        /// </summary>
        static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Types the file into the open-file dialog (its second plain combo box) and opens it.
        /// </summary>
        static bool PickFile(Form dialog, string file)
        {
            // Only the dialog titled "Open" is handled; false lets the combined callback fall
            // through to Answer.
            if (dialog.Text != "Open") return false;
            // Exact type match leaves out ComboBox subclasses; ElementAt(1) takes the second plain
            // one.
            All(dialog).Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = file;
            All(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            return true;
        }

        [Fact]
        public void ScrcpyIsInstalledStartedMonitoredUpdatedAndDeleted()
        {
            // The 2.4 archive is both the file the install picks and the version the source first
            // offers.
            string releases = Releases();
            string zip = Release(releases, "2.4");
            // Lets the launched scrcpy find this adb.
            Environment.SetEnvironmentVariable("ADB", Path.Combine(AdbFolder, "adb.exe"));
            var asked = new List<string>();
            DialogResult reply = DialogResult.OK;
            // Taken before install so the same folder can be checked after update and delete.
            string scrcpyFolder = Path.GetDirectoryName(ScrcpyLauncher.ExecutablePath);
            try
            {
                // Starts from no installed copy, even after an earlier run that failed midway.
                ScrcpyLauncher.Uninstall();
                WithTools(form =>
                {
                    asked.Clear();
                    Label version = Get<Label>(form, "labelScrcpyPath");
                    // Install asks for the archive in an Open dialog, which PickFile answers with
                    // zip.
                    Click(form, "buttonScrcpyInstall");
                    Assert.True(File.Exists(ScrcpyLauncher.ExecutablePath));
                    MakeRunnable(form);
                    Until(() => version.Text == "version: 2.4");
                    Assert.True(Get<Button>(form, "buttonScrcpy").Enabled);

                    // Started with the typed arguments and recording: it mirrors the phone for a
                    // second, and the monitor sees it end.
                    Get<TextBox>(form, "textBoxScrcpyArgs").Text = "--time-limit=1";
                    Get<CheckBox>(form, "checkBoxScrcpyRecord").Checked = true;
                    Click(form, "buttonScrcpy");
                    // Running right after the click; --time-limit=1 ends it, and the monitor
                    // clears IsRunning.
                    Assert.True(ScrcpyLauncher.IsRunning);
                    Until(() => !ScrcpyLauncher.IsRunning);
                    string video = Directory.GetFiles(Path.Combine(Form1.AppDirectory, "downloads"), "video_*.mp4", SearchOption.AllDirectories)
                        .OrderBy(File.GetLastWriteTime).Last();
                    Assert.Contains("frame 0", File.ReadAllText(video));
                    File.Delete(video);

                    // The same version at the source: nothing to do; a newer one replaces the installed copy.
                    Click(form, "buttonUpdateScrcpy");
                    // asked counts every box in order: 1 no update needed, 2 the upgrade question,
                    // 3 the delete, 4 the failed check.
                    Until(() => asked.Count == 1);
                    Assert.Contains(form.Strings.Msg_Version_Dont_Need, asked[0]);
                    // Removing the 2.4 archive leaves 2.5 as the only release at the source.
                    File.Delete(zip);
                    zip = Release(releases, "2.5");
                    reply = DialogResult.Yes;
                    Click(form, "buttonUpdateScrcpy");
                    // No subfolders left means the archive's top folder did not stay behind after
                    // the update.
                    Until(() => asked.Count == 2 && Directory.GetDirectories(scrcpyFolder).Length == 0 && File.Exists(ScrcpyLauncher.ExecutablePath));
                    Assert.Contains("scrcpy 2.4 -> 2.5", asked[1]);

                    reply = DialogResult.OK;
                    Click(form, "buttonScrcpyDelete");
                    Assert.False(Directory.Exists(scrcpyFolder));
                    Assert.False(Get<Button>(form, "buttonScrcpy").Enabled);

                    // No release at the source: the check fails and says so.
                    File.Delete(zip);
                    Click(form, "buttonUpdateScrcpy");
                    // Reaching 4 also shows the delete raised exactly one box.
                    Until(() => asked.Count == 4);
                    Assert.Contains(form.Strings.Msg_Version_Check_Failed, asked[3]);
                }, box => PickFile(box, zip) || Answer(box, asked, reply));
            }
            finally
            {
                // Clears the variables and the installed copy so later tests do not see them.
                Environment.SetEnvironmentVariable(ScrcpyLauncher.ReleaseSourceVariable, null);
                Environment.SetEnvironmentVariable("ADB", null);
                ScrcpyLauncher.Uninstall();
                Directory.Delete(releases, true);
            }
        }
    }
}
