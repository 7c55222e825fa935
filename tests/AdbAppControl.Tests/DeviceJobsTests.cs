/*
 * Drives Form1's device and console jobs against the stub adb in the build output. OnPhone gives
 * each run a fresh phone state folder, puts the output folder first on PATH, lets the device watch
 * connect and then runs a check. Every message box's text is collected, and an optional answer
 * callback decides which boxes to accept while the rest are closed. Call and Click here do not
 * pump messages, so tests pump only where output arrives later. Settings that the jobs store are
 * written back in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdbAppControl;
using Xunit;
using static AdbAppControl.Tests.FormHost;

namespace AdbAppControl.Tests
{
    /// <summary>
    /// The device jobs and the console jobs on the device stand-in, through
    /// Form1's controls and handlers.
    /// </summary>
    public class DeviceJobsTests
    {
        /// <summary>
        /// Reflection flags shared by the helpers, covering private and public instance members.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

                /// <summary>
        /// Form1 on a stand-in phone of its own (made anew from phone.txt), as the device watch
        /// finds it. Each message box's text is collected; answer may take a box (returns true),
        /// the others are closed. The settings the jobs store are restored.
        /// </summary>
        static List<string> OnPhone(Action<Form1> check, Func<Form, string, bool> answer = null)
        {
            // These settings are read first and written back in finally, since connecting and the
            // console store them.
            string state = Path.Combine(Path.GetTempPath(), "devicejobs-" + Guid.NewGuid().ToString("N"));
            string path = Environment.GetEnvironmentVariable("PATH");
            string lastIp = Settings.LastIp, port = Settings.WifiAdbPort, history = Settings.CustomCommand;
            Environment.SetEnvironmentVariable("DEVICE_STUB_STATE", state);
            // cmd.exe (logcat) is found on PATH, as beside the program.
            Environment.SetEnvironmentVariable("PATH", Output + Path.PathSeparator + path);
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            try
            {
                FormHost.WithForm(form =>
                {
                    form.Adb.AdbFolder = Path.Combine(Output, "adb");
                    // The device watch is called once directly, so the phone is connected before
                    // the check runs.
                    Call(form, "MonitoringDevices");
                    check(form);
                }, new List<string>(), box =>
                {
                    if (box is FormLoading) return true;
                    string text = TextOf(box);
                    // A box's text is recorded only the first time it is seen; with no answer
                    // callback, or one returning false, the box is closed.
                    if (seen.Add(box)) texts.Add(text);
                    return answer != null && answer(box, text);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_STUB_STATE", null);
                Environment.SetEnvironmentVariable("PATH", path);
                Restore("LastIP", lastIp);
                Restore("WifiAdbPort", port);
                Restore("IpHistory", history);
                try { Directory.Delete(state, true); } catch (IOException) { }
            }
            return texts;
        }

        static object Call(Form1 form, string name, params object[] args)
        {
            // A returned Task is not waited for.
            return typeof(Form1).GetMethod(name, Any).Invoke(form, args);
        }

        /// <summary>A click as the user makes it (the control need not be on screen).</summary>
        static void Click(Control control)
        {
            // Click is raised directly with no message pumping, so the handler's synchronous part
            // has run when this returns.
            typeof(Control).GetMethod("OnClick", Any).Invoke(control, new object[] { EventArgs.Empty });
        }

        static void Key(Control control, Keys key)
        {
            // OnKeyDown is protected, so a key press is raised by reflection.
            typeof(Control).GetMethod("OnKeyDown", Any).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>Types a command into the console and presses Enter.</summary>
        static string Run(Form1 form, string command)
        {
            Get<TextBox>(form, "commandBox").Text = command;
            Key(Get<TextBox>(form, "commandBox"), Keys.Enter);
            // Returns the whole console text, earlier output included.
            return Get<Control>(form, "consoleOutput").Text;
        }

        static void Pump(Func<bool> done)
        {
            // Up to 500 rounds of 20 ms, about ten seconds, with message handling going on between
            // them.
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The stand-in's own controls ("stub state unauthorized" ...) and plain adb.</summary>
        static string Adb(string args)
        {
            // Acts on the same phone as the form, since the child inherits DEVICE_STUB_STATE;
            // arguments starting with stub change that phone's state instead of querying it.
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Output, "adb", "adb.exe") + "\" " + args)
            { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        static bool Press(Form box, string button)
        {
            // Clicks the first button with exactly this caption; returning true lets an answer
            // callback end with it.
            box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            return true;
        }

        [Fact]
        public void DeviceStatusShowsTheUsbPhoneAndFollowsUnauthorizedOfflineAndDetached()
        {
            OnPhone(form =>
            {
                Label status = Get<Label>(form, "labelDeviceStatus");
                // The RAM label's total below comes from 7805600 kB divided by 1024 twice, about
                // 7.44, shown as 7.4 GB.
                Assert.Equal(form.Strings.Status_Connected + ": samsung SM-G975F [usb], Android 11", status.Text);
                // MemTotal 7805600 kB of phone.txt; the used part from the running apps.
                Assert.EndsWith("/7.4 GB", Get<Label>(form, "labelProgressRam").Text);
                Assert.NotEqual(0, Get<DataGridView>(form, "AppsGrid").Rows.Count);

                // A second phone, or the phone in recovery: no device to send commands to.
                Adb("stub state device 5d3f9a21");
                // With a second serial attached, the status says there is more than one device,
                // and the same text goes to the console.
                Call(form, "MonitoringDevices");
                Assert.Equal(form.Strings.Msg_MoreThanOneDevice_0 + " " + form.Strings.Msg_MoreThanOneDevice_1, status.Text);
                Assert.Contains(status.Text, Get<Control>(form, "consoleOutput").Text);
                // The second phone is removed and the phone put in recovery, where the status says
                // waiting and names the mode and the link.
                Adb("stub state detached 5d3f9a21");
                Adb("stub mode recovery");
                Call(form, "MonitoringDevices");
                Assert.Equal(form.Strings.Status_Waiting + " (recovery [usb])", status.Text);
                Adb("stub mode device");
                Call(form, "MonitoringDevices");
                Assert.StartsWith(form.Strings.Status_Connected + ": samsung", status.Text);

                // unauthorized, offline and detached each give their own status. On detach the RAM
                // label is blanked and the grid emptied.
                Adb("stub state unauthorized");
                Call(form, "MonitoringDevices");
                Assert.StartsWith(form.Strings.Status_Waiting, status.Text);
                Assert.Contains("unauthorized", status.Text);

                Adb("stub state offline");
                Call(form, "MonitoringDevices");
                Assert.StartsWith(form.Strings.Status_Device_Dont_Respond, status.Text);

                Adb("stub state detached");
                Call(form, "MonitoringDevices");
                Assert.Equal(form.Strings.Status_Disconnected, status.Text);
                Assert.Equal("", Get<Label>(form, "labelProgressRam").Text);
                Assert.Equal(0, Get<DataGridView>(form, "AppsGrid").Rows.Count);
            });
        }

        /// <summary>
        /// Wireless debugging reads the phone's Wi-Fi address, switches adb to TCP/IP and, once the
        /// cable is out, connects to it; the connect button then disconnects it.
        /// </summary>
        [Fact]
        public void WirelessDebuggingConnectsOverWifiAndTheButtonDisconnects()
        {
            OnPhone(form =>
            {
                // One click runs the whole flow, with its questions answered by the callback
                // below. The Wi-Fi address lands in the IP box, port 5555 is stored and adb lists
                // the phone by address.
                Click(Get<Button>(form, "buttonEnableDebug"));
                Label status = Get<Label>(form, "labelDeviceStatus");
                Button connect = Get<Button>(form, "buttonDeviceConnect");
                Assert.Equal("192.168.1.57", Get<TextBox>(form, "ipAddressBox").Text);
                Assert.Contains("samsung SM-G975F [ip]", status.Text);
                Assert.Equal(form.Strings.Btn_Disconnect, connect.Text);
                Assert.Equal("5555", Settings.WifiAdbPort);
                Assert.Contains("192.168.1.57:5555\tdevice", Adb("devices"));

                // A second click on the same button now disconnects, and the address leaves adb's
                // device list.
                Click(connect);
                Assert.Equal(form.Strings.Status_Disconnected, status.Text);
                Assert.Equal(form.Strings.Btn_Connect, connect.Text);
                Assert.DoesNotContain("192.168.1.57", Adb("devices"));
            }, (box, text) =>
            {
                // Only the debug question and the box naming the found address are accepted. The
                // stub's USB link is detached before OK, so the connection goes over Wi-Fi.
                if (text == Localisation.Locale.Msg_Debug_Question) return Press(box, "OK");
                if (!text.Contains("192.168.1.57")) return false;
                // The address found and "Disconnect the USB cable and press OK to connect."
                Adb("stub state detached");
                return Press(box, "OK");
            });
        }

        [Fact]
        public void ConnectRefusesAnInvalidAddressOrPortAndShowsTheDevicesRefusal()
        {
            List<string> texts = OnPhone(form =>
            {
                TextBox ip = Get<TextBox>(form, "ipAddressBox"), port = Get<TextBox>(form, "portTextBox");
                Button connect = Get<Button>(form, "buttonDeviceConnect");

                ip.Text = "192.168.1.300";
                Click(connect);
                Assert.Equal("192.168.0.1", ip.Text);

                ip.Text = "192.168.1.57";
                // An empty port also gives the invalid-address message, and the port is reset to
                // 5555.
                port.Text = "";
                Click(connect);
                Assert.Equal("5555", port.Text);

                // The phone listens on no TCP port until "adb tcpip"; no device answers at .99.
                Click(connect);
                Assert.Contains("samsung SM-G975F [usb]", Get<Label>(form, "labelDeviceStatus").Text);
                Assert.DoesNotContain("192.168.1.57", Adb("devices"));
                ip.Text = "192.168.1.99";
                port.Text = "5556";
                // No device answers at .99, which gives the timeout message, and the port of a
                // connection that failed is not stored.
                Click(connect);
                Assert.NotEqual("5556", Settings.WifiAdbPort);
            });
            Localisation strings = Localisation.Locale;
            // The expected messages, in order: two invalid-address texts, then connection refused
            // (Winsock 10061) and timed out (10060); texts containing damaged are filtered out.
            Assert.Equal(new[] { strings.Msg_Connect_Invalid_IP, strings.Msg_Connect_Invalid_IP, strings.Msg_Connect_To_IP_Error_10061, strings.Msg_Connect_To_IP_Error_10060 },
                texts.Where(t => !t.Contains("damaged")));
        }

        [Fact]
        public void PairingSendsTheCodeThePhoneShowsReportsTheResultAndOpensItsWirelessPort()
        {
            // The code typed into the pair window, set before each Pair click; per the results
            // checked below, the first code fails and the second succeeds.
            string code = null;
            // Whether the pair window was still visible after each refused low port.
            var refused = new List<bool>();
            List<string> texts = OnPhone(form =>
            {
                code = "111111";
                Click(Get<Button>(form, "buttonPair"));
                code = "482913";
                Click(Get<Button>(form, "buttonPair"));

                // Paired, the phone takes a connection on its wireless debugging port.
                Adb("stub state detached");
                // With USB detached, connecting on the paired wireless port shows the phone as
                // [ip], and the button turns to Disconnect.
                Get<TextBox>(form, "ipAddressBox").Text = "192.168.1.57";
                Get<TextBox>(form, "portTextBox").Text = "41235";
                Click(Get<Button>(form, "buttonDeviceConnect"));
                Assert.Contains("samsung SM-G975F [ip]", Get<Label>(form, "labelDeviceStatus").Text);
                Assert.Equal(form.Strings.Btn_Disconnect, Get<Button>(form, "buttonDeviceConnect").Text);
            }, (box, text) =>
            {
                // Only pair windows are handled. Tag marks a window already filled in, so later
                // calls for it just keep it open.
                if (!(box is AdbAppControl.Forms.PairForm pair)) return false;
                if (pair.Tag != null) return true;
                pair.Tag = code;
                pair.Controls.Find("textBoxIP", true).Single().Text = "192.168.1.57";
                pair.Controls.Find("textBoxCode", true).Single().Text = code;
                TextBox port = Get<TextBox>(pair, "textBoxPort");
                // A port under 30000 is refused before adb is asked.
                port.Text = "5555";
                // Port 5555 is under 30000, so Pair is refused and the window stays open, which
                // refused records.
                Press(pair, Localisation.Locale.Btn_Pair);
                refused.Add(pair.Visible);
                port.Text = "37123";
                // Pressed after this look, so the result box comes in the form's own loop.
                pair.BeginInvoke(new Action(() => Press(pair, Localisation.Locale.Btn_Pair)));
                return true;
            });
            Assert.Equal(new[] { true, true }, refused);
            // Only the pairing result texts are kept: a failure for the first code and a success
            // naming the address and port 37123.
            List<string> results = texts.Where(t => t.StartsWith("Failed") || t.StartsWith("Successfully")).ToList();
            Assert.Equal(2, results.Count);
            Assert.Equal("Failed: Wrong password or connection was dropped.", results[0]);
            Assert.StartsWith("Successfully paired to 192.168.1.57:37123", results[1]);
        }

        [Fact]
        public void ConsoleRunsTypedAndFastCommandsWalksItsHistoryAndKeepsInternalCommandsFromAdb()
        {
            List<string> texts = OnPhone(form =>
            {
                TextBox box = Get<TextBox>(form, "commandBox");
                // The output is searched from the last echo of this command, so only this run's
                // output is checked.
                string output = Run(form, "adb shell getprop ro.product.model");
                Assert.Contains("SM-G975F", output.Substring(output.LastIndexOf(">> adb shell getprop ro.product.model")));
                // A fast command picked from the list.
                ComboBox fast = Get<ComboBox>(form, "comboBoxFastCmd");
                // Selecting the first fast command and committing the choice fills the command
                // box; Enter then runs it.
                fast.SelectedIndex = 0;
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", Any).Invoke(fast, new object[] { EventArgs.Empty });
                Assert.Equal("devices -l", box.Text);
                Key(box, Keys.Enter);
                Assert.Contains("R58M40ABCDE            device product:beyond2ltexx", Get<Control>(form, "consoleOutput").Text);

                // An internal command runs inside the program: not echoed, not sent, not kept.
                output = Run(form, "###:GET:REGISTRY");
                // Internal commands start with ###: the program answers them itself, no >> adb
                // echo appears and the command stays out of history.
                Assert.Contains("use SET:REGISTRY:CLEAR", output);
                Assert.DoesNotContain(">> adb ###", output);

                // Up walks the history newest first and skips the internal command; Down past the
                // newest entry empties the box.
                Key(box, Keys.Up);
                Assert.Equal("devices -l", box.Text);
                Key(box, Keys.Up);
                Assert.Equal("shell getprop ro.product.model", box.Text);
                Key(box, Keys.Down);
                Assert.Equal("devices -l", box.Text);
                Key(box, Keys.Down);
                Assert.Equal("", box.Text);

                // Commands back to back: each waits its own time, so the second is not asked about.
                form.Adb.CommandTimeout = 2;
                Thread.Sleep(300); // the wait of the commands above has ended
                // Two one-second commands with a two-second timeout: the second ends about two
                // seconds after the first began, within its own wait though not within a wait
                // begun by the first.
                form.Adb.CMD_LIN_WIN("shell sleep 1", false);
                form.Adb.CMD_LIN_WIN("shell sleep 1", false);
                // The timeout goes back up, and a second of pumping lets any timeout box from the
                // two runs appear before the window closes.
                form.Adb.CommandTimeout = 55;
                DateTime end = DateTime.Now.AddSeconds(1);
                Pump(() => DateTime.Now > end);
            });
            // The timeout message for 2 seconds must never have been shown.
            Assert.DoesNotContain(string.Format(Localisation.Locale.Msg_Operation_Timeout, 2), texts);
        }

        [Fact]
        public void ConsoleButtonsCopyClearWidenAndDarkenTheConsoleAndEditTheCommandLine()
        {
            string dark = Settings.ConsoleDarkMode;
            try
            {
                OnPhone(form =>
                {
                    Control console = Get<Control>(form, "consoleOutput");
                    TextBox box = Get<TextBox>(form, "commandBox");
                    Run(form, "devices");
                    // Copy puts the whole console text on the clipboard; clear empties the
                    // console.
                    Click(Get<Button>(form, "buttonCopyLog"));
                    Assert.Equal(console.Text, Clipboard.GetText());
                    Click(Get<Button>(form, "buttonClearConsole"));
                    Assert.Equal("", console.Text);

                    // The command box's menu, and x, which empties it.
                    box.Text = "shell ls";
                    box.SelectAll();
                    // Cutting with everything selected empties the box; two pastes then append the
                    // clipboard text twice.
                    box.ContextMenuStrip.Items["menuCut"].PerformClick();
                    Assert.Equal("", box.Text);
                    box.ContextMenuStrip.Items["menuPaste"].PerformClick();
                    box.ContextMenuStrip.Items["menuPaste"].PerformClick();
                    Assert.Equal("shell lsshell ls", box.Text);
                    box.Select(0, 5);
                    // Copy takes only the selection, here the first five characters.
                    box.ContextMenuStrip.Items["menuCopy"].PerformClick();
                    Assert.Equal("shell", Clipboard.GetText());
                    // buttonConsoleClear empties the command line, not the console.
                    Click(Get<Button>(form, "buttonConsoleClear"));
                    Assert.Equal("", box.Text);

                    // The wide button toggles: the wide state hides the IP history panel, and a
                    // second click narrows the console again.
                    Click(Get<Button>(form, "buttonConsoleWide"));
                    int wide = console.Width;
                    Assert.False(Get<Panel>(form, "panelIpHistory").Visible);
                    Click(Get<Button>(form, "buttonConsoleWide"));
                    Assert.True(console.Width < wide);

                    // button4 turns the console from dark to white and stores false in
                    // ConsoleDarkMode, which the second OnPhone reads back at start.
                    Click(Get<Button>(form, "button4"));
                    Assert.Equal(System.Drawing.Color.White, console.BackColor);
                    Assert.Equal("false", Settings.ConsoleDarkMode);
                });
                // Kept for the next start.
                OnPhone(form => Assert.Equal(System.Drawing.Color.White, Get<Control>(form, "consoleOutput").BackColor));
            }
            finally
            {
                Restore("ConsoleDarkMode", dark);
            }
        }

        [Fact]
        public void FastCommandsAreAddedAndRemovedAfterTheirQuestionAndKeptAcrossStarts()
        {
            string stored = Settings.FastCommands;
            try
            {
                List<string> texts = OnPhone(form =>
                {
                    // With an empty command line, + says how to add one.
                    Click(Get<Button>(form, "buttonFastCmdAdd"));
                    // With text in the box, + asks before adding; the callback answers Yes only to
                    // that question.
                    Get<TextBox>(form, "commandBox").Text = "shell wm density";
                    Click(Get<Button>(form, "buttonFastCmdAdd"));
                }, (box, text) => text.StartsWith(Localisation.Locale.Msg_FastCmd_Add_Qestion) && Press(box, "Yes"));
                // The help text shows that the first click, on an empty line, only explained how
                // to add a command.
                Assert.Contains(Localisation.Locale.Msg_FastCmd_Add_Help, texts);

                // A new window loads the stored list, so the command added above must be its last
                // item.
                OnPhone(form =>
                {
                    ComboBox fast = Get<ComboBox>(form, "comboBoxFastCmd");
                    Assert.Equal("shell wm density", fast.Items.Cast<string>().Last());
                    fast.SelectedItem = "shell wm density";
                    // Removal also asks first; once confirmed, the item leaves both the combo and
                    // the stored list.
                    Click(Get<Button>(form, "buttonFastCmdRemove"));
                    Assert.DoesNotContain("shell wm density", fast.Items.Cast<string>());
                }, (box, text) => text.StartsWith(Localisation.Locale.Msg_FastCmd_Remove_Qestion) && Press(box, "Yes"));
                Assert.DoesNotContain("shell wm density", Settings.FastCommands);
            }
            finally
            {
                Restore("FastCommands", stored);
            }
        }

        [Fact]
        public void FastbootModeSendsTheConsoleCommandToFastbootAndShowsItsErrors()
        {
            OnPhone(form =>
            {
                // The phone reboots to its bootloader before the console switches, so fastboot
                // commands have a device.
                Adb("reboot bootloader");
                // The mode button switches the console to fastboot, after which typed commands run
                // as fastboot and are echoed as >> fastboot.
                Click(Get<Button>(form, "buttonConsoleMode"));
                Assert.Equal("fastboot", Get<Label>(form, "label1ADB").Text);
                Control console = Get<Control>(form, "consoleOutput");

                // fastboot output arrives after Run returns, so the test pumps until the expected
                // text appears.
                Run(form, "getvar product");
                Pump(() => console.Text.Contains("product: beyond2"));
                Assert.Contains(">> fastboot getvar product", console.Text);
                Assert.Contains("product: beyond2", console.Text);

                Run(form, "flash");
                Pump(() => console.Text.Contains("unknown command"));
                Assert.Contains("fastboot: usage: unknown command flash", console.Text);

                // fastboot's messages come on standard error, also where the call waits for its end.
                var fastboot = new Fastboot { AdbFolder = form.Adb.AdbFolder };
                // A separate Fastboot instance on the same folder; FastbootCMD waits for the
                // command to end and still returns the standard error text.
                fastboot.StartAdb();
                Assert.Contains("product: beyond2", fastboot.FastbootCMD("getvar product"));

                // A command typed before the phone is in its bootloader waits for it.
                Adb("stub mode device");
                // In device mode fastboot prints that it is waiting; switching the stub to
                // bootloader lets the same command finish.
                Run(form, "getvar serialno");
                Pump(() => console.Text.Contains("< waiting for any device >"));
                Adb("stub mode bootloader");
                Pump(() => console.Text.Contains("serialno: R58M40ABCDE"));
                Assert.Contains("serialno: R58M40ABCDE", console.Text);
            });
        }

        [Fact]
        public void ConsoleSearchCountsEveryMatchWrapsAndSaysWhenNoneIsFound()
        {
            OnPhone(form =>
            {
                Control console = Get<Control>(form, "consoleOutput");
                TextBox search = Get<TextBox>(form, "textBoxConsoleSearch");
                Label count = Get<Label>(form, "labelConsoleSearchCount");
                // The console is emptied so that the two echoes below are the only matches.
                console.Text = "";
                Run(form, "shell getprop ro.product.model");
                Run(form, "shell getprop ro.product.model");
                Click(Get<Button>(form, "buttonConsoleSearch"));

                // The first match is at the very start of the console.
                search.Text = ">> ADB";
                // The search ignores case, so >> ADB matches both >> adb echoes; Enter selects the
                // first, reported as 1/2.
                Key(search, Keys.Enter);
                Pump(() => count.Text != "");
                Assert.Equal(form.Strings.Txt_Console_Search_Results_Found + ": 1/2", count.Text);
                // Previous from the first match wraps to the last, 2/2, and Next wraps back to
                // 1/2.
                Click(Get<Button>(form, "buttonConsoleSearchPrev"));
                Assert.EndsWith(": 2/2", count.Text);
                Click(Get<Button>(form, "buttonConsoleSearchNext"));
                Assert.EndsWith(": 1/2", count.Text);

                search.Text = "zzz";
                // A term with no match shows the not-found text instead of a count.
                Key(search, Keys.Enter);
                Pump(() => count.Text == form.Strings.Txt_Console_Search_Not_Found);
                Assert.Equal(form.Strings.Txt_Console_Search_Not_Found, count.Text);
            });
        }

        [Fact]
        public void LogcatSavesTheTickedLevelsToAFileUntilStopped()
        {
            string logs = Path.Combine(Form1.AppDirectory, "logs");
            // Files already in logs are noted, so only files this test makes are checked and
            // deleted; the folder is removed only if the test made it.
            bool made = !Directory.Exists(logs);
            string[] before = made ? new string[0] : Directory.GetFiles(logs);
            try
            {
                OnPhone(form =>
                {
                    CheckedListBox keys = Get<CheckedListBox>(form, "checkedListBoxLogcatKeys");
                    // Only the error level *:E is ticked before logcat starts writing to a file.
                    keys.SetItemChecked(keys.Items.IndexOf("*:E"), true);
                    Get<CheckBox>(form, "checkBoxLogCatToFile").Checked = true;
                    Click(Get<Button>(form, "buttonLogCat"));
                    // The log file appears once logcat starts; it is the one file not in before.
                    Pump(() => Directory.Exists(logs) && Directory.GetFiles(logs).Except(before).Any());
                    string file = Directory.GetFiles(logs).Except(before).Single();

                    // The bridge without storage permission logs an error.
                    Adb("install \"" + Path.Combine(Output, "adb", "com.zalvavik.acbridge.apk") + "\"");
                    // Started without storage permission, the bridge logs an error line, which the
                    // test waits to see in the file.
                    Adb("shell am start -n com.zalvavik.acbridge/.MainActivity");
                    Pump(() => File.ReadAllText(file).Contains("ACBridge"));
                    Click(Get<Button>(form, "buttonLogCatStop"));
                    // Stop ends the logcat process; the file then holds the E line and no I-level
                    // lines, since only *:E was ticked.
                    Pump(() => form.Adb.LogcatProcess.HasExited);

                    string log = File.ReadAllText(file);
                    Assert.Contains(" E ACBridge: no storage permission", log);
                    Assert.DoesNotContain(" I ", log);
                    Assert.True(form.Adb.LogcatProcess.HasExited);
                });
            }
            finally
            {
                if (Directory.Exists(logs))
                    foreach (string f in Directory.GetFiles(logs).Except(before)) File.Delete(f);
                if (made && Directory.Exists(logs)) Directory.Delete(logs);
            }
        }
    }
}
