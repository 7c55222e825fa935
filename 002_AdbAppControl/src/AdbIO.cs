/*
 * Wraps the adb command-line tool for the WinForms program and sends every command through
 * ExecuteCommand, which sorts it by its text. Ordinary commands run in a hidden adb process whose
 * whole output is read and returned. Logcat, interactive shells, PC-side redirections and reboots
 * open a cmd window and return an empty string. A watchdog runs beside a blocking command and,
 * when the command outlasts its limit, asks the user whether to keep waiting; on a No answer it
 * kills the adb server and sets TimeoutMarker so the form can recover. The package helpers (list,
 * disable, enable, uninstall, restore, save and install) build pm, pull and install command lines,
 * judge success by searching the returned text, and retry with a second command form when the
 * first fails. Progress, the busy cursor and log lines all go to Form1.Instance, so that form must
 * exist before any command runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace AdbAppControl
{
    /// <summary>
    /// Each instance has its own AdbProcess and its own timeout state, so the static AdbShell
    /// client can run commands while another instance is still blocked on adb.
    /// </summary>
    public class AdbIO
    {
        private struct Input
        {
            public string args;
            public string result;
        }
        
      	public string AdbFolder { get; set; }
        public string DeviceName { get; set; }
        public string SaveDirectory { get; set; }
        public string DownloadsFolder { get; set; }
        public string UsbSuffix { get; set; }
        public string NetworkSuffix { get; set; }
        public string ConnectedAddress { get; set; }
        public string StatusText { get; set; }
        public string TimeoutMarker { get; set; }
        public string ExtraInfo { get; set; }
        /// <summary>
        /// Set by StartTimeout and cleared once RunAdb returns. While it is false, the wait loop
        /// stops early and shows no dialog.
        /// </summary>
        public bool TimeoutArmed{ get; set; }
        public bool ShowBusyIndicator { get; set; }
        public int ListTimeout { get; set; }
        public int CommandTimeout { get; set; }
        public List<string> CachedLines = new List<string>();

        /// <summary>
        /// Hands a new length to a running wait loop. A non-zero value replaces the loop's length
        /// and restarts its count, and the loop then puts it back to 0.
        /// </summary>
        private int timeoutSeconds = 0;
        /// <summary>
        /// Grows with each rejected THANKYOU key and lengthens the pause after it. Nothing in this
        /// class resets it.
        /// </summary>
        private int failedKeyAttempts = 0;
        private int logcatPID = 0;

        /// <summary>
        /// RunLogcat checks this every 100 ms and sets it back to false after it has stopped.
        /// </summary>
        public bool LogcatStopRequested = false;
        /// <summary>
        /// RunShell checks this every 250 ms, together with the window's exit, and sets it back to
        /// false when the wait ends.
        /// </summary>
        public bool ShellStopRequested = false;
        
        /// <summary>
        /// RunAdb creates this on first use and reuses it for every hidden command, so hidden
        /// commands on one instance run one after another.
        /// </summary>
        public Process AdbProcess { get; set; }
        public Process LogcatProcess { get; set; }
        public Process ShellProcess { get; set; }

        /// <summary>
        /// False while the main form loads the app list, so the device watch sends nothing in
        /// between.
        /// </summary>
        public bool IsIdle { get; set; } = true;

        /// <summary>
        /// True when adb could not be run for the last command or ended it with a non-zero exit
        /// code (e.g. a pull of a file that is not there).
        /// </summary>
        public bool HasError { get; set; }

        /// <summary>
        /// A second client for the key-protection screens, which restart the adb server while
        /// the main form's client may be busy.
        /// </summary>
        public static AdbIO AdbShell = new AdbIO();

        // Flags the screens set after they stopped the adb server or changed its key.
        public static bool FirstTimeStart = false;
        public static bool ForceKillAdbServerBool = false;
        public static bool FormAlreadyOpen = false;
        public static bool KeyRestored = false;
		
        /// <summary>
        /// AdbFolder is copied from Form1.AdbFolder only here, so a later change to Form1.AdbFolder
        /// does not reach an existing instance. Both timeouts are in seconds, and StartTimeout
        /// turns them into 100 ms steps.
        /// </summary>
        public AdbIO()
        {
            AdbFolder = Form1.AdbFolder;
            DownloadsFolder = "downloads";
            UsbSuffix = " [usb]";
            NetworkSuffix = " [ip]";
            ListTimeout = 10;
            CommandTimeout = 55;
            ShowBusyIndicator = true;
            StatusText = "";
            TimeoutMarker = "";
		}

        /// <summary>
        /// Standard output is decoded as UTF-8 so that non-ASCII device text, such as app labels,
        /// arrives intact. No console window is shown.
        /// </summary>
        private ProcessStartInfo GetAdbStartInfo(string args = "")
        {
            return new ProcessStartInfo()
            {
                FileName = AdbFolder + "\\adb.exe",
                Arguments = args,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8
            };
        }

        /// <summary>
        /// Starts adb at once with the given arguments. If the start fails, a message box is shown
        /// and the unstarted Process is still returned, so callers get an object in either case.
        /// </summary>
        public Process StartAdb(string args = "")
        {
            Process cmd = new Process { StartInfo = GetAdbStartInfo(args) };
            try
            {
                cmd.Start();
            }
            catch
            {
                MessageBox.Show("Error. Can't start ADB.");
            }
            return cmd;
        }
        
        public void StartAdbProcess()
        {
            // The process started here with empty arguments is only a holder for the start
            // settings. RunAdb replaces its arguments and starts it again for each command.
            AdbProcess = StartAdb();
        }

        /// <summary>
        /// HasError is set to true before Start, so if Start throws, the flag stays true. All
        /// output is read before WaitForExit, because waiting first could block for good once adb
        /// fills the output pipe.
        /// </summary>
        private string RunAdb(string args)
        {
            if (AdbProcess == null) { StartAdbProcess(); }
            AdbProcess.StartInfo.Arguments = args;
            HasError = true;
            AdbProcess.Start();
            string output = AdbProcess.StandardOutput.ReadToEnd();
            AdbProcess.WaitForExit();
            HasError = AdbProcess.ExitCode != 0;
            return output;
        }

        private bool timer_already_run = false;
        /// <summary>
        /// Counts in 100 ms steps, so a 55-second limit is 550 steps. If TimeoutArmed is still true
        /// when the count runs out, the user is asked: Yes starts another wait of the same length,
        /// and No kills the adb server.
        /// </summary>
        private async void TimeOut(int timeInSeconds)
        {
            // Guard so that only one wait loop and one dialog are active at a time; a second
            // StartTimeout while a wait is running starts that wait again, with its own length.
            if (timer_already_run) { return; }
            timer_already_run = true;
            for (int i = 0; i < timeInSeconds * 10; i++)
            {
                if(!TimeoutArmed) { break; }
                // StartTimeout sets timeoutSeconds before this loop starts, so the first step
                // takes over that value and restarts at 0. For example, if a 10-second list wait
                // is running and a 55-second command arms the watchdog, the count starts again
                // with 550 steps.
                if (timeoutSeconds != 0) { timeInSeconds = timeoutSeconds; timeoutSeconds = 0; i = 0; }
                await Task.Delay(100);
            }
            if (TimeoutArmed)
            {
                // The number shown in the dialog is the current wait length in seconds.
                if (MessageBox.Show(string.Format(Form1.Instance.Strings.Msg_Operation_Timeout, timeInSeconds), Form1.Instance.Strings.Program_Name_Header, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    timer_already_run = false;
                    // The flag is cleared first, because the guard at the top would otherwise make
                    // the new wait return at once.
                    TimeOut(timeInSeconds);
                    return;
                }
                else
                {
                    // CmdKillServer sets TimeoutMarker. ExecuteCommand checks that marker after
                    // RunAdb returns and then calls Form1.Instance.RecoverAfterTimeout.
                    CmdKillServer();
                }
            }
            timer_already_run = false;
        }

        /// <summary>
        /// The wait runs outside the caller's thread because the caller then blocks in RunAdb. The
        /// new thread only begins TimeOut; after its first await, the loop continues on the thread
        /// pool and the thread itself ends.
        /// </summary>
        private void StartTimeout(int timeInSeconds)
        {
            TimeoutArmed = true;
            timeoutSeconds = timeInSeconds;
            Thread timeOutThread = new Thread(t =>
            {
                TimeOut(timeInSeconds);
            });
            timeOutThread.Start();
        }

        /// <summary>
        /// Routes a command by its text. Interactive, redirected and reboot commands run in their
        /// own cmd window and return an empty string, and only the remaining commands are run
        /// through RunAdb and return adb output. With onDevice a redirection stays in the adb
        /// arguments, for the device shell.
        /// </summary>
        public string ExecuteCommand(string command, bool writeLog = true, bool onDevice = false)
        {
            // Commands beginning with "###:" are handled inside the program. They never reach adb,
            // and they skip the busy cursor and the timeout.
            if (command.StartsWith("###:"))
            {
                HandleDebugCommand(command);
                return "";
            }
            
            if (ShowBusyIndicator)
            {
            	Form1.Instance.ShowWaitCursor();
            }
            
            string r = "";
            // The two logcat checks come before the general ">" check, so "logcat -d > log.txt"
            // goes to RunLogcat rather than RunShell. In the cmd window, cmd.exe performs the
            // redirect and writes the file on the PC.
            if (command.Contains("logcat") && !command.Contains(">"))
            {
                RunShell(command);
                Form1.Instance.CommandDone = true;
                return "";
            }
            else if (command.Contains("logcat") && command.Contains(">"))
            {
                RunLogcat(command);
                Form1.Instance.CommandDone = true;
                return "";
            }
            else if (command.Contains(">") && !onDevice)
            {
                RunShell(command);
                Log("[Info]:command output redirected");
                Form1.Instance.CommandDone = true;
                return "";
            }
            else if(command == "shell" || command.Contains("shell top"))
            {
                Form1.Instance.CommandDone = true;
                RunShell(command);
                return "";
            }
            else if (command.StartsWith("reboot ") || command.Contains("shell reboot"))
            {
                Form1.Instance.CommandDone = true;
                RunShell(command, true);
                return "";
            }
            else if (command.Contains("list packages"))
            {
                StartTimeout(ListTimeout);
            }
            else if (!command.StartsWith("pull ") && !command.StartsWith("push ") && !command.StartsWith("backup "))
            {
                StartTimeout(CommandTimeout);
            }

            // Any exception from RunAdb, such as a failed start, is swallowed. The result stays ""
            // and HasError stays true.
            try
            {
                r = RunAdb(command);
                TimeoutArmed = false;
                if (writeLog)
                {
                    Log(command + "\r\n" + r + "\r\n");
                }
            }
            catch { }
            
            // This pairs with the wait cursor shown at the top, under the same ShowBusyIndicator
            // condition.
            if (ShowBusyIndicator)
            {
            	Form1.Instance.CommandDone = true;
            }

            // A non-empty marker means the watchdog killed the adb server during this command.
            if (TimeoutMarker != "")
            {
                Form1.Instance.RecoverAfterTimeout();
            }

            // RunLogcat later uses this value to reconnect. For example, "connect <host>:5555"
            // stores "<host>:5555".
            if(command.StartsWith("connect "))
            {
                ConnectedAddress = command.Replace("connect ", "");
            }

            return r;
        }

        /// <summary>
        /// For the bridge steps: the command goes to adb as it is, so a redirection in a shell
        /// command ("shell echo x > file") writes the file on the device, not on the PC.
        /// </summary>
        public string Execute(string command, bool writeLog = true)
        {
            return ExecuteCommand(command, writeLog, true);
        }

        /// <summary>
        /// A command typed in the console (or sent by the connect buttons), routed like any other.
        /// </summary>
        public string CMD_LIN_WIN(string command, bool writeLog = true)
        {
            return ExecuteCommand(command, writeLog);
        }

        /// <summary>
        /// Used by the key-protection and emergency paths to stop the adb server.
        /// </summary>
        public string RunCommand(string command, bool writeLog = true)
        {
            return ExecuteCommand(command, writeLog);
        }

        public string StartAdbCommand(string command, bool writeLog = true)
        {
            return ExecuteCommand(command, writeLog);
        }
        
        /// <summary>
        /// The command text is split on ':' into the form ###:VERB:NAME[:VALUE]. For example,
        /// "###:SET:" + options[1] + ":20" gives four fields and sets ListTimeout to 20. VERB is
        /// matched with Contains, while NAME is matched exactly, except for ALL and ERRORS.
        /// </summary>
        private void HandleDebugCommand(string args)
        {
            if (args.StartsWith("###:"))
            {
                string[] options =
                {
                    "NzQaKxA9NvQrViElT1XGscf3u",
                    "Dj1SOJWhVielz9kqxAtOzWgrL",
                    "MGZcDjm7ydbJkKIAtPzpMU5El",
                    "REGISTRY",
                    "HASH",
                    "NAMESAUTOUPDATE",
                    "SHOWICONS",
                    "USECACHE",
                    "CheckUpdatesOnStartup",
                    "SENDSTATISTIC"
                };
                string result = "";

                // Only the first four fields are read, so any value that contains a ':' is cut at
                // that colon.
                string[] debug = args.Split(':');
                string[] errors = { "PD" };
                // SEND:ERROR:PD writes a sample permission-denied line to the log.
                if(debug.Count() >= 4 && debug[1].Contains("SEND") && debug[2].Contains("ERROR") && debug[3]== errors[0])
                {
                    Log("[Error]:debug test:Permission denied");
                }
                
                // GET:ALL logs every option name, and GET:ERRORS logs the error codes. GET with
                // one option name logs that option's current value.
                if (debug.Count() >= 3 && debug[1].Contains("GET"))
                {
                    if (debug[2].Contains("ALL"))
                    {
                        foreach (string opt in options)
                        {
                            result += opt + "\r\n";
                        }
                        Log(result ?? "");
                    }
					
					if (debug[2].Contains("ERRORS"))
                    {
                        string res = "";
                        foreach (string err in errors)
                        {
                            res += err + "\r\n";
                        }
                        Log(res ?? "");
                    }

                    if (debug[2] == options[0])
                    {
                        Log($"###:{options[0]} = {CommandTimeout}");
                    }
                    if (debug[2] == options[1])
                    {
                        Log($"###:{options[1]} = {ListTimeout}");
                    }
                    if (debug[2] == options[2])
                    {
                        Log("###:" + options[2] + " = " + Form1.Instance.MGZcDjm7ydbJkKIAtPzpMU5El);
                    }
                    if (debug[2] == options[3])
                    {
                        Log("###:use SET:REGISTRY:CLEAR to clear registry (all application settings)");
                    }
                    if (debug[2] == options[4])
                    {
                        // These paths are relative, so they resolve against the current working
                        // directory, not AdbFolder.
                        Log("adb.exe md5:" + FileVerifier.ComputeFileHash("adb\\adb.exe"));
                        Log("com.zalvavik.acbridge.apk md5:" + FileVerifier.ComputeFileHash("adb\\com.zalvavik.acbridge.apk"));
                        Log("AdbWinApi.dll md5:" + FileVerifier.ComputeFileHash("adb\\AdbWinApi.dll"));
                        Log("AdbWinUsbApi.dll md5:" + FileVerifier.ComputeFileHash("adb\\AdbWinUsbApi.dll"));
                        Log("MidaVik.exe md5:" + FileVerifier.ComputeFileHash("adb\\midavik.exe"));
                        Log("DriverInstaller md5:" + FileVerifier.ComputeFileHash("adb\\driverinstaller.exe"));
                    }
                    if (debug[2] == options[5])
                    {
                        Log("NamesAutoUpdate = " + Settings.AutoUpdateCheck);
                    }
                    if (debug[2] == options[6])
                    {
                        Log("ShowIcons = " + Settings.ShowIcons);
                    }
                    if (debug[2] == options[7])
                    {
                        Log("useCache = " + Settings.forceStop);
                    }
                    if (debug[2] == options[8])
                    {
                        Log("CheckUpdatesOnStartup = " + Settings.CheckUpdates);
                    }
                    if (debug[2] == options[9])
                    {
                        Log("SS = " + Settings.SavedSession);
                    }
                }

                // SET needs four fields. int.Parse throws a FormatException for a value that is
                // not a number, and nothing on this path catches it, so the exception reaches the
                // caller of ExecuteCommand.
                if (debug.Count() >= 4 && debug[1].Contains("SET"))
                {
                    if (debug[2] == options[0])
                    {
                        CommandTimeout = int.Parse(debug[3]);
                        Log($"{options[0]} = {CommandTimeout}");
                    }
                    if (debug[2] == options[1])
                    {
                        ListTimeout = int.Parse(debug[3]);
                        Log($"{options[1]} = {ListTimeout}");
                    }
                    if (debug[2] == options[2])
                    {
                        Form1.Instance.MGZcDjm7ydbJkKIAtPzpMU5El = debug[3];
                        Log(options[2] + " = " + Form1.Instance.MGZcDjm7ydbJkKIAtPzpMU5El);
                    }
                    if (debug[2] == options[3] && debug[3] == "CLEAR")
                    {
                        Settings.RegistryClear();
                        Log("[Info]:Registry was cleared!");
                    }
                    if (debug[2] == options[5])
                    {
                        // Only the exact values "TRUE" and "FALSE" change a setting. Any other
                        // value changes nothing and logs nothing.
                        if (debug[3] == "TRUE")
                        {
                            Settings.AutoUpdateCheck = "true";
                            Log("[Info]:NamesAutoUpdate enabled");
                        }
                        if (debug[3] == "FALSE")
                        {
                            Settings.AutoUpdateCheck = "false";
                            Log("[Info]:NamesAutoUpdate disabled");
                        }
                    }
                    if (debug[2] == options[6])
                    {
                        if (debug[3] == "TRUE")
                        {
                            Settings.ShowIcons = "true";
                            Log("[Info]:Icons enabled");
                        }
                        if (debug[3] == "FALSE")
                        {
                            Settings.ShowIcons = "false";
                            Log("[Info]:Icons disabled");
                        }
                    }
                    if (debug[2] == options[7])
                    {
                        if (debug[3] == "TRUE")
                        {
                            Settings.forceStop = "true";
                            Log("[Info]:Icons cache enabled");
                        }
                        if (debug[3] == "FALSE")
                        {
                            Settings.forceStop = "false";
                            Log("[Info]:Icons cache disabled");
                        }
                    }
                    if (debug[2] == options[8])
                    {
                        if (debug[3] == "TRUE")
                        {
                            Settings.CheckUpdates = "true";
                            Log("[Info]:CheckUpdatesOnStartup enabled");
                        }
                        if (debug[3] == "FALSE")
                        {
                            Settings.CheckUpdates = "false";
                            Log("[Info]:CheckUpdatesOnStartup disabled");
                        }
                    }
                    if (debug[2] == options[9])
                    {
                        Localisation strings = Form1.Instance.Strings;
                        if (debug[3] == "TRUE")
                        {
                            Settings.SavedSession = "true";
                            Log("[Info]:Send Statistic enabled");
                        }
                        // The value that turns this setting off is the localized
                        // DonateDeclineText, not "FALSE".
                        if (debug[3] == strings.DonateDeclineText)
                        {
                            Settings.SavedSession = "false";
                            Log("[Info]:Send Statistic disabled");
                        }
                    }
                }

                if (debug.Count() >= 3 && debug[1].Contains("THANKYOU"))
                {
                    // When the first call accepts the third field, the second call receives that
                    // field with its whitespace trimmed.
                    if (Form1.Fe849Nv5BC2uYToX7HdNJkhnF.EDjm7ydbLkKnAtPzWMU5Blj1S(debug[2], false))
                    {
                        Form1.Fe849Nv5BC2uYToX7HdNJkhnF.XG5cDjm7wdbJkKnA0PzpMU5BC(debug[2].Trim());
                    }
                    else
                    {
                        Log("[Error] Incorrect key");
                        failedKeyAttempts++;
                        // This blocks the calling thread for 1 s after the first failure, 2 s
                        // after the second, and so on.
                        Thread.Sleep(1000 * failedKeyAttempts);
                    }
                }
            }
        }

        /// <summary>
        /// The default flag "-e" asks pm for enabled packages only.
        /// </summary>
        public string ListPackages(string mode = "-e")
        {
            return ExecuteCommand("shell pm list packages " + mode);
        }

        /// <summary>
        /// The packages of one Android user, e.g. flags "-3" (third-party) or "-d" (disabled).
        /// </summary>
        public string ListPackages(string userId, string flags)
        {
            return ExecuteCommand("shell pm list packages --user " + userId + " " + flags);
        }

        /// <summary>
        /// A device in the unauthorized, authorizing or offline state short-circuits the parse and
        /// returns a single status entry, a network link when port 5555 is in the output; a listed
        /// device is on the network when its serial is an address with a port.
        /// </summary>
        public List<string> GetDevices()
        {
            // The unauthorized, authorizing and offline checks search the whole output, in that
            // order, and the first match wins. The network suffix is chosen when "5555" appears
            // anywhere in the output.
            string outStr = ExecuteCommand("devices -l");

            if (outStr.Contains("unauthorized"))
            {
                string isWifi = "";
                if (outStr.Contains("5555")) { isWifi = NetworkSuffix; } else { isWifi = UsbSuffix; }
                return new List<string> { "unauthorized " + isWifi };
            }

            if (outStr.Contains("authorizing"))
            {
                string isWifi = "";
                if (outStr.Contains("5555")) { isWifi = NetworkSuffix; } else { isWifi = UsbSuffix; }
                return new List<string> { "authorizing" + isWifi };
            }

            if (outStr.Contains("offline"))
            {
                string isWifi = "";
                if (outStr.Contains("5555")) { isWifi = NetworkSuffix; } else { isWifi = UsbSuffix; }
                return new List<string> { "offline" + isWifi };
            }
            
            // Only lines after the "List of devices attached" header are read. A line counts as a
            // device when it contains " model:".
            string[] str = outStr.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            bool flag = false;
            List<string> devices = new List<string>();

            for (int i = 0; i < str.Count(); i++)
            {
                if (flag)
                {
                    string[] array = str[i].Split(new[] { " model:" }, StringSplitOptions.None);
                    if (array.Count() > 1)
                    {
                        // These getprop calls carry no -s serial, so each listed device is named
                        // from the same default-device query.
                        string mnf = ExecuteCommand("shell getprop ro.product.manufacturer", false).Trim();
                        string model = ExecuteCommand("shell getprop ro.product.model", false).Trim();
                        string device = mnf + " " + model;
                        // A network serial such as "<host>:5555" contains a ':', while a USB
                        // serial has none; that colon picks the suffix.
                        if (array[0].Split(' ')[0].Contains(":")) { device += NetworkSuffix; } else { device += UsbSuffix; }
                        devices.Add(device);
                        DeviceName = device;
                    }
                }

                if (str[i].Contains("List of devices attached"))
                {
                    flag = true;
                }
            }

            // This counts every line after the first that contains "device". When that count is
            // larger than the number of named devices, one "unknown device" entry is added,
            // however large the gap.
            int countDevice = 0;
            for (int i = 0; i < str.Count(); i++)
            {
                if (i > 0 && str[i].Contains("device"))
                {
                    countDevice++;
                }
            }

            if (devices.Count() < countDevice)
            {
                string isWifi = UsbSuffix;
                // A count above 0 means a line exists at index 1, so str[1] exists whenever this
                // branch runs.
                if (str[1].Contains("5555")) { isWifi = NetworkSuffix; }
                devices.Add("unknown device" + isWifi);
                DeviceName = "unknown device" + isWifi;
            }

            return devices;
        }

        public bool Disable(string app)
        {
            // The user-0 disable is tried first, and plain "pm disable" is the fallback. Any
            // output containing "disabled" counts as success.
            string outStr = ExecuteCommand("shell pm disable-user --user 0 " + app);
            if (!outStr.Contains("disabled"))
            {
                outStr = ExecuteCommand("shell pm disable " + app);
            }

            if (outStr.Contains("disabled"))
            {
                return true;
            }
            else
            {
                Log("[Error]:failed to disable " + app);
                return false;
            }
        }

        /// <summary>
        /// This follows the same pattern as Disable: the user-0 enable comes first, then the plain
        /// form, and success is any output containing "enabled".
        /// </summary>
        public bool Enable(string app)
        {
            string outStr = ExecuteCommand("shell pm enable --user 0 " + app);

            if (outStr.Contains("enabled"))
            {
                return true;
            }
            else
            {
                outStr = ExecuteCommand("shell pm enable " + app);
                if (outStr.Contains("enabled"))
                {
                    return true;
                }
                else
                {
                    Log("[Error]:failed to enable " + app);
                    return false;
                }
            }
        }

        public bool Uninstall(string app, bool saveData = false)
        {
            // "-k" keeps the app's data. The first attempt removes the app for user 0, and the
            // plain uninstall is the fallback; success needs "Success" in the output.
            string k = saveData ? " -k" : "";
            string outStr =ExecuteCommand("shell pm uninstall" + k + " --user 0 " + app);
            if (!outStr.Contains("Success"))
            {
                outStr = ExecuteCommand("shell pm uninstall" + k + " " + app);
            }
            
            if (outStr.Contains("Success"))
            {
                return true;
            }
            else
            {
                // The log line gives the reason as "?" unless the output says "Permission denied".
                string add = "?";

                if (outStr.Contains("Permission denied")) { add = "Permission denied"; }

                Log("[Error]:failed to uninstall:" + app + ":" + add);
                return false;
            }
        }

        /// <summary>
        /// Returns how many packages were restored. Progress is shown as, for example, "3/10". The
        /// second attempt sends the same text without the "shell " prefix.
        /// </summary>
        public int RestoreDeleted(List<string> apps)
        {
            int r = 0;
            for (int i = 0; i < apps.Count; i++)
            {
                Form1.Instance.loadingForm.SetProgress($"{i + 1}/{apps.Count}");
                string str = "";
                str = ExecuteCommand("shell cmd package install-existing " + apps[i]);
                if(str.Contains("installed for user"))
                {
                    r++;
                }
                else
                {
                    str = ExecuteCommand("cmd package install-existing " + apps[i]);
                    if (str.Contains("installed for user"))
                    {
                        r++;
                    }
                    else
                    {
                        Log("[Error]:Restore " + apps[i] + " failed");
                    }
                }
            }

            return r;
        }

        public int SaveApks(List<string> apks, List<string> CheckedAppsNames)
        {
            // This changes DeviceName itself, removing its suffix. DeviceName must be set, for
            // example by GetDevices, before this method runs.
            DeviceName = DeviceName.Replace(UsbSuffix, "").Replace(NetworkSuffix, "");
            // Beside the program, where the install list reads them, whatever the current folder.
            SaveDirectory = Form1.AppDirectory + "\\" + DownloadsFolder + "\\" + DeviceName + "\\";
            if (!File.Exists(SaveDirectory)) { Directory.CreateDirectory(SaveDirectory); }

            int r = 0;
            for (int i = 0; i < apks.Count; i++)
            {
                try
                {
                    // pm path prints one "package:<path>" line per APK file. After the prefix is
                    // removed, the text is split on newlines, which leaves an empty last entry
                    // after the final newline.
                    string[] split = ExecuteCommand("shell pm path " + apks[i]).Replace("package:", "").Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                    string str = "";
                    string path = "";
                    string fileName = apks[i];
                    string progress = $"{i + 1}/{apks.Count}";
                    Form1.Instance.loadingForm.SetProgress(progress);

                    // CheckedAppsNames runs parallel to apks by index. The caller's entry is
                    // overwritten with its sanitized form; for example, the label "My App!" and
                    // package p give "My App (p)".
                    if (CheckedAppsNames[i] != null && CheckedAppsNames[i] != apks[i])
                    {
                        CheckedAppsNames[i] = Regex.Replace(CheckedAppsNames[i], "[^\\w\\s]", "");
                        fileName = CheckedAppsNames[i] + " (" + apks[i] + ")";
                    }

                    // For example, the output "package:/a/base.apk\r\npackage:/a/split.apk\r\n"
                    // splits into 3 entries, so the whole folder "/a" is pulled into a local
                    // folder named fileName. A single APK splits into 2 entries and is pulled as
                    // fileName + ".apk".
                    if(split.Count() > 2)
                    {
                        path = split[0].Substring(0, split[0].LastIndexOf('/'));
                        fileName = fileName ?? "";
                    }
                    else
                    {
                        path = split[0];
                        fileName += ".apk";
                    }

                    str = ExecuteCommand("pull \"" + path.Trim() + "\" \"" + SaveDirectory + fileName + "\"");
                    
                    // Success is judged by the "0 skipped" text in adb's pull summary.
                    if(str.Contains("0 skipped"))
                    {
                        r++;
                    }
                    else
                    {
                        // The fallback copies the APK or folder to /sdcard first, pulls that copy,
                        // and deletes the copy only after the pull succeeds.
                        string[] pathS = path.Split('/');
                        string pathName = pathS[pathS.Count() - 1].Trim();
                        ExecuteCommand("shell cp -r \"" + path.Trim() + "\" \"/sdcard/\"");
                        str = ExecuteCommand("pull \"/sdcard/" + pathName + "\" \"" + SaveDirectory + fileName + "\"");
                        if (str.Contains("0 skipped"))
                        {
                            r++;
                            if (path.Length > 1)
                            {
                                ExecuteCommand("shell rm -R \"/sdcard/" + pathName + "\"");
                            }
                        }
                    }

                    //remove ignored folders
                    if (split.Count() > 2)
                    {
                        // After a folder pull, its subfolders are deleted and only the files are
                        // kept. If the pull failed and the local folder does not exist, this line
                        // throws, and the catch below logs the failure.
                        string[] folders = System.IO.Directory.GetDirectories(SaveDirectory + fileName + "\\");
                        foreach (string folder in folders)
                        {
                            Directory.Delete(folder, true);
                        }
                    }

                    if (!str.Contains("0 skipped"))
                    {
                        if (str.Contains("Permission denied")) { Log("[Error]:failed to save:" + apks[i] + ":Permission denied"); }
                        else { Log("[Error]:failed to save:" + apks[i]); }
                    }
                }
                catch
                {
                    // Any exception, such as CheckedAppsNames being shorter than apks, logs a
                    // failure for that package and the loop moves on to the next one.
                    Log("[Error]:failed to save:" + apks[i]);
                }
            }
            return r;
        }

        /// <summary>
        /// Returns how many list entries were installed, showing progress as, for example, "2/5".
        /// "-r" replaces an installed app.
        /// </summary>
        public int InstallApk(List<string> apks, string folder)
        {
            int r = 0;
            for (int i = 0; i < apks.Count; i++)
            {
                string progress = $"{i + 1}/{apks.Count}";
                Form1.Instance.loadingForm.SetProgress(progress);
                // "[DIR]" is a display marker in the list entry and is removed before the path is
                // used.
                // A folder given in full stays as it is; a relative one is under the current folder.
                string path = Path.Combine(Environment.CurrentDirectory, folder + "\\" + apks[i]).Replace("[DIR]", "");
                // A folder is installed as one app with all its files through install-multiple. If
                // that fails, each file is installed on its own; for example, with 3 files of
                // which 2 succeed, b is 2, which is less than 3, and the app is not counted.
                if (Directory.Exists(path))
                {
                    string[] files = Directory.GetFiles(path);
                    string strFiles = "";
                    foreach (string file in files)
                    {
                        strFiles += "\"" + file + "\" ";
                    }

                    if (ExecuteCommand("install-multiple -r --user 0 " + strFiles.Trim()).Contains("Success"))
                    {
                        r++;
                    }
                    else
                    {
                        int b = 0;
                        for(int j = 0; j < files.Count(); j++)
                        {
                            if (ExecuteCommand("install -r --user 0 \"" + files[j].Trim() + "\"").Contains("Success"))
                            {
                                b++;
                            }
                        }

                        if(b >= files.Count())
                        {
                            r++;
                        }
                    }
                }
                else
                {
                    // A single file is tried first with -r for user 0, then with a plain install.
                    if (ExecuteCommand("install -r --user 0 \"" + folder + "\\" + apks[i] + "\"").Contains("Success"))
                    {
                        r++;
                    }
                    else
                    {
                        if (ExecuteCommand("install \"" + folder + "\\" + apks[i] + "\"").Contains("Success"))
                        {
                            r++;
                        }
                        else
                        {
                            Log("[Error]:" + apks[i] + " not installed");
                        }
                    }
                }
            }

            return r;
        }
        
        public void GetVersion()
        {
        }

        /// <summary>
        /// A fingerprint such as "maker/prod/dev:13/ID/1:user/keys" splits on ':' to give si[0] =
        /// "maker/prod/dev". With DeviceName "Maker Model [usb]" and release "13", the result is
        /// "Maker Model/maker/prod/dev/13". A null DeviceName throws inside the try, and the method
        /// returns "".
        /// </summary>
        public string GetDeviceInfo(bool sendLog = true)
        {
            string[] cmd = new string[] { "shell getprop ro.build.fingerprint",
		        "shell getprop ro.build.version.release"
	        };

            string infoStr = "";

            string siStr = ExecuteCommand(cmd[0], false);
            string brStr = ExecuteCommand(cmd[1], false);

            string[] si = siStr.Split(':');

            try
            {
                string s = "\r\n[DEVICE INFO]\r\n" + 
                    DeviceName.Replace(NetworkSuffix, "").Replace(UsbSuffix, "") + "/" + 
                    brStr.Trim() + "/" + 
                    si[0];
                if (sendLog)
                {
                    Log(s);
                }
                infoStr = DeviceName.Replace(NetworkSuffix, "").Replace(UsbSuffix, "") + "/" + si[0] + "/" + brStr.Trim();
            }
            catch { }

            return infoStr;
        }

        /// <summary>
        /// Opens a hidden cmd, so cmd writes the redirected logcat output to the file on the PC. It
        /// then waits until LogcatStopRequested is set.
        /// </summary>
        public async void RunLogcat(string args)
        {
            Log("[Info]:logcat started");
            LogcatProcess = Process.Start
                (
                    GetCmdProcess(args, false, false, true)
                );
            Form1.Instance.CommandDone = true;
            while (!LogcatStopRequested)
            {
                await Task.Delay(100);
            }

            // The link type is read before kill-server, because a network link has to be restored
            // with "connect ConnectedAddress" once the server has been killed.
            int networkLink = Form1.Instance.LinkSuffix == NetworkSuffix ? 1 : 0;

            ExecuteCommand("kill-server", false);
            Log("[Info]:logcat stopped");
            
            if(networkLink != 0)
            {
                ExecuteCommand("connect " + ConnectedAddress);
                Form1.Instance.MonitoringDevices();
            }
            else
            {
                Form1.Instance.MonitoringDevices();
            }

            LogcatStopRequested = false;
        }

        /// <summary>
        /// Opens a visible cmd window running adb with the given arguments. It returns to the
        /// caller at the first await, and logs when the window closes or a stop is requested.
        /// </summary>
        public async void RunShell(string shellCmd, bool reboot = false)
        {
            Log("[Info]:Shell started");
            ShellProcess = Process.Start(
                    GetCmdProcess(shellCmd, false, false, false)
                );
            // For a reboot, the window is closed after one second and the device is disconnected.
            // Device monitoring is then restarted.
            if (reboot)
            {
                await Task.Delay(1000);
                // The window may have closed by itself already: then there is nothing to end.
                try
                {
                    ShellProcess.CloseMainWindow();
                    ShellProcess.Kill();
                }
                catch { }
                ExecuteCommand("disconnect");
                Form1.Instance.MonitoringDevices();
            }

            while (!ShellStopRequested && !ShellProcess.HasExited)
            {
                await Task.Delay(250);
            }
            ShellStopRequested = false;
            Log("[Info]:Shell stopped");
        }

        /// <summary>
        /// The marker is set before the kill command starts, so ExecuteCommand finds it as soon as
        /// the blocked RunAdb returns. The kill runs in its own hidden cmd, and nothing waits for
        /// it.
        /// </summary>
        public void CmdKillServer()
        {
            TimeoutMarker = "[TIMEOUT]";
            Process.Start(GetCmdProcess("kill-server", false, false, true));
        }

        private ProcessStartInfo GetCmdProcess(string arg, bool redirectStandardOutput = false, bool redirectStandardInput = false, bool createNoWindow = true)
        {
            ProcessStartInfo p = new ProcessStartInfo();
            p.FileName = "cmd.exe";
            // The whole adb command is wrapped in one pair of quotes for cmd /c, so a '>' in arg
            // is handled by cmd and the file is written on the PC.
            p.Arguments = "/c \"" + AdbFolder + "\\adb.exe " + arg +"\"";
            p.RedirectStandardOutput = redirectStandardOutput;
            p.RedirectStandardInput = redirectStandardInput;
            p.UseShellExecute = false;
            p.WindowStyle = ProcessWindowStyle.Normal;
            p.CreateNoWindow = createNoWindow;
            return p;
        }

        /// <summary>
        /// Forwards the text to Form1.Instance.WriteLog, which decides whether it goes to the
        /// console, to the file, or both.
        /// </summary>
        private void Log(string text, bool writeToConsole = true, bool writeToFile = true)
        {
            Form1.Instance.WriteLog(text, writeToConsole, writeToFile);
        }
    }
}
