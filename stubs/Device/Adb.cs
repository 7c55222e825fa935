// Stands in for: adb.exe, the Android Debug Bridge client and server (README "Stand-ins").
// One program: built as adb.exe, it acts as fastboot (Fastboot.cs) when copied as fastboot.exe and as
// cmd.exe (Cmd.cs) when copied as cmd.exe. It answers from the phones kept in the state folder
// (Phone.cs) and changes them: nothing it prints is canned.
// adb commands: devices [-l], get-state, get-serialno, connect, disconnect, tcpip, usb, pair, kill-server,
// start-server, version, shell / exec-out (device commands: DeviceShell.cs), install, install-multiple,
// uninstall, pull, push, reboot [mode], reboot-bootloader, logcat, wait-for-device; options -s, -d, -e.
// The stand-in's own commands, for tries and tests:
//   adb stub path                          prints the state folder
//   adb stub reset                         makes the phones anew from phone.txt and phone2.txt
//   adb stub state <device|unauthorized|offline|detached> [serial]   sets a phone's USB link; "device" also
//                                          trusts the server's key (a phone trusts the first key it meets;
//                                          another ~/.android/adbkey, e.g. made anew after it was removed,
//                                          finds it unauthorized, as on a real phone)
//   adb stub mode <device|recovery|bootloader|download|off> [serial] sets what a phone runs
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace DeviceStub
{
    static class Program
    {
        static int Main(string[] args)
        {
            string self = Path.GetFileNameWithoutExtension(Adb.PcPath(Environment.GetCommandLineArgs()[0])).ToLowerInvariant();
            try
            {
                if (self == "fastboot") return FastbootTool.Run(args);
                if (self == "cmd") return Cmd.Run(args);
                return Adb.Run(args);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(self + ": " + e.Message);
                return 1;
            }
        }
    }

    static class Adb
    {
        /// <summary>
        /// Work that runs after the state lock is released (logcat that follows the log,
        /// an interactive shell, waiting for a device).
        /// </summary>
        public static Func<int> After;

        public static int Run(string[] argv)
        {
            var args = argv.ToList();
            string serial = Environment.GetEnvironmentVariable("ANDROID_SERIAL");
            bool usbOnly = false, netOnly = false;
            while (args.Count > 0 && args[0].StartsWith("-"))
            {
                string option = args[0];
                args.RemoveAt(0);
                if (option == "-s" && args.Count > 0) { serial = args[0]; args.RemoveAt(0); }
                else if (option == "-d") usbOnly = true;
                else if (option == "-e") netOnly = true;
                else if ((option == "-t" || option == "-H" || option == "-P") && args.Count > 0) args.RemoveAt(0);
            }
            if (args.Count == 0)
            {
                Console.Error.WriteLine("adb: no command given (stand-in: see the top of Adb.cs)");
                return 1;
            }
            string command = args[0];
            List<string> rest = args.Skip(1).ToList();

            if (command == "version")
            {
                Console.WriteLine("Android Debug Bridge version 1.0.41");
                Console.WriteLine("Version 33.0.3-stand-in");
                Console.WriteLine("Installed as " + Path.GetFullPath(Environment.GetCommandLineArgs()[0]));
                return 0;
            }
            if (command == "stub")
                return Stub(rest);

            int rc;
            using (Host host = Host.Open())
            {
                if (command == "kill-server")
                {
                    if (host.ServerRunning)
                    {
                        host.ServerRunning = false;
                        host.Generation++;
                        host.Connected.Clear();
                    }
                    host.Save();
                    return 0;
                }
                if (!host.ServerRunning)
                {
                    Console.Error.WriteLine("* daemon not running; starting now at tcp:5037");
                    Console.Error.WriteLine("* daemon started successfully");
                    host.ServerRunning = true;
                    host.LoadKey();
                }
                rc = Dispatch(host, command, rest, serial, usbOnly, netOnly);
                host.Save();
            }
            return After != null ? After() : rc;
        }

        static int Dispatch(Host host, string command, List<string> rest, string serial, bool usbOnly, bool netOnly)
        {
            switch (command)
            {
                case "start-server":
                    return 0;
                case "devices":
                    return Devices(host, rest.Contains("-l"));
                case "connect":
                    return Connect(host, rest);
                case "disconnect":
                    return Disconnect(host, rest);
                case "pair":
                    return Pair(host, rest);
                case "wait-for-device":
                case "wait-for-usb-device":
                case "wait-for-any-device":
                    After = () => WaitForDevice(serial, usbOnly || command.Contains("usb"), netOnly);
                    return 0;
            }

            Transport t = Pick(host, serial, usbOnly, netOnly, command == "reboot" || command == "reboot-bootloader" || command == "get-state");
            if (t == null)
                return 1;
            Phone phone = t.Phone;
            switch (command)
            {
                case "get-state":
                    Console.WriteLine(t.State);
                    return 0;
                case "get-serialno":
                    Console.WriteLine(phone.Serial);
                    return 0;
                case "tcpip":
                    if (rest.Count == 0 || !int.TryParse(rest[0], out int port) || port <= 0 || port > 65535)
                    {
                        Console.Error.WriteLine("adb: invalid port: " + (rest.Count > 0 ? rest[0] : ""));
                        return 1;
                    }
                    phone.Set("tcpip", port.ToString());
                    phone.Set("prop.service.adb.tcp.port", port.ToString());
                    if (!t.Usb) host.Connected.Remove(t.Serial);
                    phone.Log('I', "adbd", "restarting in TCP mode port: " + port);
                    Console.WriteLine("restarting in TCP mode port: " + port);
                    return 0;
                case "usb":
                    phone.Set("tcpip", "0");
                    phone.Remove("prop.service.adb.tcp.port");
                    host.Connected.RemoveAll(a => a.Split(':')[0] == phone.Ip);
                    Console.WriteLine("restarting in USB mode");
                    return 0;
                case "shell":
                case "exec-out":
                    while (rest.Count > 0 && Regex.IsMatch(rest[0], "^-(n|T|t|tt|x)$")) rest.RemoveAt(0);
                    if (rest.Count == 0)
                    {
                        After = () => InteractiveShell(serial, usbOnly, netOnly);
                        return 0;
                    }
                    return DeviceShell.Execute(host, phone, string.Join(" ", rest), true);
                case "logcat":
                    return DeviceShell.Execute(host, phone, "logcat " + string.Join(" ", rest.Select(Quote)), true);
                case "install":
                case "install-multiple":
                    return Install(host, phone, rest, command == "install-multiple");
                case "uninstall":
                    return DeviceShell.Execute(host, phone, "pm uninstall " + string.Join(" ", rest), true);
                case "pull":
                    return Pull(phone, rest);
                case "push":
                    return Push(phone, rest);
                case "reboot":
                    DeviceShell.Reboot(host, phone, rest.Count > 0 ? rest[0] : "");
                    return 0;
                case "reboot-bootloader":
                    DeviceShell.Reboot(host, phone, "bootloader");
                    return 0;
                default:
                    Console.Error.WriteLine("adb: unknown command " + command);
                    return 1;
            }
        }

        static string Quote(string s) => s.Any(char.IsWhiteSpace) || s.Contains("*") ? "'" + s + "'" : s;

        /// <summary>
        /// The one transport a command goes to, as adb chooses it; prints adb's error and returns
        /// null when there is none, more than one, or it is not ready.
        /// </summary>
        static Transport Pick(Host host, string serial, bool usbOnly, bool netOnly, bool anyState)
        {
            List<Transport> all = host.Transports().Where(t => (!usbOnly || t.Usb) && (!netOnly || !t.Usb)).ToList();
            List<Transport> found = serial != null ? all.Where(t => t.Serial == serial).ToList() : all;
            if (found.Count == 0)
            {
                Console.Error.WriteLine(serial != null ? $"adb: device '{serial}' not found" : "adb: no devices/emulators found");
                return null;
            }
            if (found.Count > 1)
            {
                Console.Error.WriteLine("adb: more than one device/emulator");
                return null;
            }
            Transport t = found[0];
            if (anyState || t.State == "device")
                return t;
            if (t.State == "unauthorized")
            {
                Console.Error.WriteLine("adb: device unauthorized.");
                Console.Error.WriteLine("This adb server's $ADB_VENDOR_KEYS is not set");
                Console.Error.WriteLine("Try 'adb kill-server' if that seems wrong.");
                Console.Error.WriteLine("Otherwise check for a confirmation dialog on your device.");
            }
            else if (t.State == "offline")
                Console.Error.WriteLine("adb: device offline");
            else
                Console.Error.WriteLine("adb: error: closed");
            return null;
        }

        static int Devices(Host host, bool longForm)
        {
            Console.WriteLine("List of devices attached");
            int id = 1;
            foreach (Transport t in host.Transports())
            {
                if (!longForm)
                    Console.WriteLine(t.Serial + "\t" + t.State);
                else if (t.State == "device" || t.State == "recovery")
                    Console.WriteLine("{0,-22} {1} product:{2} model:{3} device:{4} transport_id:{5}", t.Serial, t.State,
                        t.Phone.Prop("ro.product.name"), t.Phone.Prop("ro.product.model").Replace(' ', '_'), t.Phone.Prop("ro.product.device"), id);
                else
                    Console.WriteLine("{0,-22} {1}{2} transport_id:{3}", t.Serial, t.State, t.Usb ? " usb:1-1" : "", id);
                id++;
            }
            Console.WriteLine();
            return 0;
        }

        static string Address(string target) => target.Contains(":") ? target : target + ":5555";

        /// <summary>
        /// A phone answers on its wlan0 address at the port set by "adb tcpip" and, once paired,
        /// at its wireless debugging port. Messages carry the Windows socket error numbers that
        /// the program looks for.
        /// </summary>
        static int Connect(Host host, List<string> rest)
        {
            if (rest.Count == 0)
            {
                Console.Error.WriteLine("adb: usage: adb connect HOST[:PORT]");
                return 1;
            }
            string address = Address(rest[0]);
            if (host.Connected.Contains(address))
            {
                Console.WriteLine("already connected to " + address);
                return 0;
            }
            string ip = address.Split(':')[0], port = address.Split(':')[1];
            Phone phone = host.Phones.FirstOrDefault(p => p.Ip == ip && p.Get("mode") == "device");
            bool trusted = phone == null || host.Trusts(phone);
            bool open = phone != null && port != "0" && (phone.Get("tcpip") == port || (phone.Get("paired") == "true" && phone.Get("wireless.port") == port));
            if (!open)
            {
                if (phone != null || ip.StartsWith("127."))
                    Console.WriteLine($"cannot connect to {address}: No connection could be made because the target machine actively refused it. (10061)");
                else
                    Console.WriteLine($"cannot connect to {address}: A connection attempt failed because the connected party did not properly respond after a period of time, or established connection failed because connected host has failed to respond. (10060)");
                return 1;
            }
            host.Connected.Add(address);
            phone.Log('I', "adbd", "host connected over TCP");
            Console.WriteLine(phone.Get("state") == "unauthorized" || !trusted ? "failed to authenticate to " + address : "connected to " + address);
            return 0;
        }

        static int Disconnect(Host host, List<string> rest)
        {
            if (rest.Count == 0)
            {
                host.Connected.Clear();
                Console.WriteLine("disconnected everything");
                return 0;
            }
            string address = Address(rest[0]);
            if (!host.Connected.Remove(address))
            {
                Console.Error.WriteLine($"error: no such device '{address}'");
                return 1;
            }
            Console.WriteLine("disconnected " + address);
            return 0;
        }

        /// <summary>
        /// Wireless pairing (Android 11 and later): the phone shows pair.port and pair.code.
        /// </summary>
        static int Pair(Host host, List<string> rest)
        {
            if (rest.Count == 0)
            {
                Console.Error.WriteLine("adb: usage: adb pair HOST[:PORT] [PAIRING CODE]");
                return 1;
            }
            string code = rest.Count > 1 ? rest[1] : null;
            if (code == null)
            {
                Console.Write("Enter pairing code: ");
                code = (Console.ReadLine() ?? "").Trim();
            }
            string[] parts = rest[0].Split(':');
            Phone phone = host.Phones.FirstOrDefault(p => p.Ip == parts[0] && p.Get("mode") == "device" && p.Sdk >= 30
                && parts.Length > 1 && p.Get("pair.port") == parts[1]);
            if (phone == null)
            {
                Console.WriteLine("Failed: Unable to start pairing client.");
                return 1;
            }
            if (code != phone.Get("pair.code"))
            {
                Console.WriteLine("Failed: Wrong password or connection was dropped.");
                return 1;
            }
            phone.Set("paired", "true");
            phone.Log('I', "adbd", "paired with host");
            Console.WriteLine($"Successfully paired to {rest[0]} [guid=adb-{phone.Serial}-{Math.Abs(phone.Serial.GetHashCode()) % 1000000:D6}]");
            return 0;
        }

        static int WaitForDevice(string serial, bool usbOnly, bool netOnly)
        {
            while (true)
            {
                using (Host host = Host.Open())
                {
                    if (host.Transports().Any(t => t.State == "device" && (serial == null || t.Serial == serial) && (!usbOnly || t.Usb) && (!netOnly || !t.Usb)))
                        return 0;
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// "adb shell" with no command: runs each line read from standard input on the phone.
        /// </summary>
        static int InteractiveShell(string serial, bool usbOnly, bool netOnly)
        {
            int rc = 0;
            while (true)
            {
                string model;
                using (Host host = Host.Open())
                {
                    Transport t = Pick(host, serial, usbOnly, netOnly, false);
                    if (t == null) return 1;
                    model = t.Phone.Prop("ro.product.device");
                }
                Console.Write(model + ":/ $ ");
                string line = Console.ReadLine();
                if (line == null || line.Trim() == "exit")
                    return rc;
                if (line.Trim() == "")
                    continue;
                using (Host host = Host.Open())
                {
                    Transport t = Pick(host, serial, usbOnly, netOnly, false);
                    if (t == null) return 1;
                    rc = DeviceShell.Execute(host, t.Phone, line, false);
                    host.Save();
                }
            }
        }

        /// <summary>
        /// A path given by the program: Windows paths are used with '/' off Windows.
        /// </summary>
        public static string PcPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        static string Rate(long bytes) => $"{Math.Max(0.1, bytes / 1048576.0 / 0.005):0.0} MB/s ({bytes} bytes in 0.005s)";

        /// <summary>
        /// The apk's manifest: the stand-in apks are zips holding a text AndroidManifest.xml
        /// (bridge/AndroidManifest.xml shows the form). Other files take the package from their
        /// name, "Label (package).apk" as the program saves apks, or "package.apk".
        /// </summary>
        public static Package ReadApk(string file)
        {
            string manifest = null;
            try
            {
                using (var zip = ZipFile.OpenRead(file))
                {
                    var entry = zip.GetEntry("AndroidManifest.xml");
                    if (entry != null)
                        using (var r = new StreamReader(entry.Open())) manifest = r.ReadToEnd();
                }
            }
            catch { }
            if (manifest != null && Regex.IsMatch(manifest, "package=\""))
            {
                string Attr(string name, string def) { var m = Regex.Match(manifest, "\\b(?:android:)?" + name + "=\"([^\"]*)\""); return m.Success ? m.Groups[1].Value : def; }
                var p = new Package { Name = Attr("package", ""), VersionName = Attr("versionName", "1.0"), VersionCode = long.Parse(Attr("versionCode", "1")), MinSdk = int.Parse(Attr("minSdkVersion", "1")) };
                p.Label = Attr("label", p.Name);
                p.Requested = Regex.Matches(manifest, "uses-permission[^>]*?name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                return p;
            }
            string name = Path.GetFileNameWithoutExtension(file);
            Match paren = Regex.Match(name, "\\(([A-Za-z][\\w]*(\\.[A-Za-z][\\w]*)+)\\)\\s*$");
            string package = paren.Success ? paren.Groups[1].Value : Regex.IsMatch(name, "^[A-Za-z][\\w]*(\\.[A-Za-z][\\w]*)+$") ? name : null;
            if (package == null)
                return null;
            string label = paren.Success ? name.Substring(0, paren.Index).Trim() : package;
            return new Package { Name = package, Label = label == "" ? package : label, VersionName = "1.0", VersionCode = 1, MinSdk = 1, Requested = new List<string> { "*" } };
        }

        /// <summary>
        /// install / install-multiple: the first apk names the package, the others become its
        /// splits. Flags as pm reads them: -r replace, -d allow downgrade, -g grant all requested
        /// permissions, --user N, --no-streaming (push to /data/local/tmp first).
        /// </summary>
        static int Install(Host host, Phone phone, List<string> rest, bool multiple)
        {
            var files = new List<string>();
            var flags = new List<string>();
            string user = "0";
            for (int i = 0; i < rest.Count; i++)
            {
                if (rest[i] == "--user" && i + 1 < rest.Count) user = rest[++i];
                else if ((rest[i] == "-i" || rest[i] == "-p" || rest[i] == "--abi") && i + 1 < rest.Count) i++;
                else if (rest[i].StartsWith("-")) flags.Add(rest[i]);
                else files.Add(PcPath(rest[i]));
            }
            if (files.Count == 0)
            {
                Console.Error.WriteLine("adb: install requires an apk argument");
                return 1;
            }
            foreach (string f in files)
            {
                if (!File.Exists(f))
                {
                    Console.Error.WriteLine($"adb: failed to stat {f}: No such file or directory");
                    return 1;
                }
            }
            if (!multiple && files.Count > 1)
            {
                Console.Error.WriteLine("adb: install requires one apk (use install-multiple)");
                return 1;
            }
            bool push = flags.Contains("--no-streaming");
            Console.WriteLine(push ? "Performing Push Install" : "Performing Streamed Install");
            if (push)
            {
                foreach (string f in files)
                {
                    Console.WriteLine($"{f}: 1 file pushed, 0 skipped. {Rate(new FileInfo(f).Length)}");
                    Console.WriteLine("\tpkg: /data/local/tmp/" + Path.GetFileName(f));
                }
            }
            string result = InstallPackage(phone, files, flags, user);
            Console.WriteLine(result);
            return result == "Success" ? 0 : 1;
        }

        static string InstallPackage(Phone phone, List<string> files, List<string> flags, string user)
        {
            if (user != "0" && user != "current" && user != "all")
                return $"Failure [INSTALL_FAILED_USER_RESTRICTED: User {user} does not exist]";
            Package apk = ReadApk(files[0]);
            if (apk == null || apk.Name == "")
                return "Failure [INSTALL_PARSE_FAILED_NOT_APK: Failed to parse " + Path.GetFileName(files[0]) + "]";
            if (apk.MinSdk > phone.Sdk)
                return $"Failure [INSTALL_FAILED_OLDER_SDK: Requires newer sdk version #{apk.MinSdk} (current version is #{phone.Sdk})]";
            Package p = phone.Find(apk.Name);
            if (p != null && p.Installed && !flags.Contains("-r"))
                return $"Failure [INSTALL_FAILED_ALREADY_EXISTS: Attempt to re-install {apk.Name} without first uninstalling.]";
            if (p != null && apk.VersionCode < p.VersionCode && !flags.Contains("-d"))
                return $"Failure [INSTALL_FAILED_VERSION_DOWNGRADE: Downgrade detected: Update version code {apk.VersionCode} is older than current {p.VersionCode}]";
            if (p == null)
            {
                p = new Package { Name = apk.Name, Kind = "user" };
                phone.Packages.Add(p);
            }
            else if (Directory.Exists(phone.HostPath(p.CodeDir)))
                Directory.Delete(phone.HostPath(p.CodeDir), true);
            p.Label = apk.Label;
            p.VersionName = apk.VersionName;
            p.VersionCode = apk.VersionCode;
            p.MinSdk = apk.MinSdk;
            p.Requested = apk.Requested;
            p.Installed = true;
            p.ApkBytes = files.Sum(f => new FileInfo(f).Length);
            p.Splits = files.Skip(1).Select(f => Path.GetFileNameWithoutExtension(f).Replace("split_", "")).ToList();
            foreach (string perm in p.Requested.Where(x => x != "*"))
                if ((flags.Contains("-g") || phone.Sdk < 23) && !p.Granted.Contains(perm)) p.Granted.Add(perm);
            Directory.CreateDirectory(phone.HostPath(p.CodeDir));
            File.Copy(files[0], phone.HostPath(p.BaseApk), true);
            for (int i = 1; i < files.Count; i++)
                File.Copy(files[i], phone.HostPath(p.CodeDir + "/split_" + p.Splits[i - 1] + ".apk"), true);
            Directory.CreateDirectory(phone.HostPath("/data/data/" + p.Name));
            phone.Log('I', "PackageManager", $"Installed {p.Name} versionCode={p.VersionCode} flags=[{string.Join(" ", flags)}]");
            return "Success";
        }

        /// <summary>
        /// Files the shell user may not read or write.
        /// </summary>
        public static bool Denied(string devicePath, bool write)
        {
            string p = "/" + devicePath.Replace('\\', '/').Trim('/');
            if (write)
                return !(p == "/sdcard" || p.StartsWith("/sdcard/") || p.StartsWith("/storage/") || p.StartsWith("/mnt/sdcard") || p.StartsWith("/data/local/tmp"));
            return p == "/data" || p.StartsWith("/data/data") || p.StartsWith("/data/user") || p.StartsWith("/data/system");
        }

        static int CopyTree(string from, string to)
        {
            if (File.Exists(from))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(to)));
                File.Copy(from, to, true);
                return 1;
            }
            Directory.CreateDirectory(to);
            int n = 0;
            foreach (string f in Directory.GetFileSystemEntries(from))
                n += CopyTree(f, Path.Combine(to, Path.GetFileName(f)));
            return n;
        }

        static long Bytes(string path) => File.Exists(path) ? new FileInfo(path).Length : Directory.GetFiles(path, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);

        static int Pull(Phone phone, List<string> rest)
        {
            rest = rest.Where(a => a != "-a").ToList();
            if (rest.Count == 0)
            {
                Console.Error.WriteLine("adb: pull requires an argument");
                return 1;
            }
            string target = rest.Count > 1 ? PcPath(rest[rest.Count - 1]) : ".";
            List<string> sources = rest.Count > 1 ? rest.Take(rest.Count - 1).ToList() : rest;
            int rc = 0;
            foreach (string source in sources)
            {
                string from = phone.HostPath(source);
                if (Denied(source, false))
                {
                    Console.Error.WriteLine($"adb: error: failed to stat remote object '{source}': Permission denied");
                    rc = 1;
                    continue;
                }
                if (!File.Exists(from) && !Directory.Exists(from))
                {
                    Console.Error.WriteLine($"adb: error: failed to stat remote object '{source}': No such file or directory");
                    rc = 1;
                    continue;
                }
                string to = Directory.Exists(target) ? Path.Combine(target, Path.GetFileName(from.TrimEnd('/'))) : target;
                int n = CopyTree(from, to);
                Console.WriteLine($"{source}: {n} file{(n == 1 ? "" : "s")} pulled, 0 skipped. {Rate(Bytes(from))}");
            }
            return rc;
        }

        static int Push(Phone phone, List<string> rest)
        {
            rest = rest.Where(a => !a.StartsWith("--")).ToList();
            if (rest.Count < 2)
            {
                Console.Error.WriteLine("adb: push requires an argument");
                return 1;
            }
            string target = rest[rest.Count - 1];
            int rc = 0;
            foreach (string source in rest.Take(rest.Count - 1).Select(PcPath))
            {
                if (!File.Exists(source) && !Directory.Exists(source))
                {
                    Console.Error.WriteLine($"adb: error: cannot stat '{source}': No such file or directory");
                    rc = 1;
                    continue;
                }
                string to = phone.HostPath(target);
                string shown = target;
                if (Directory.Exists(to) || target.EndsWith("/"))
                {
                    to = Path.Combine(to, Path.GetFileName(source.TrimEnd('/')));
                    shown = target.TrimEnd('/') + "/" + Path.GetFileName(source.TrimEnd('/'));
                }
                if (Denied(shown, true))
                {
                    Console.Error.WriteLine($"adb: error: failed to copy '{source}' to '{shown}': remote couldn't create file: Permission denied");
                    rc = 1;
                    continue;
                }
                if (!Directory.Exists(Path.GetDirectoryName(to)))
                {
                    Console.Error.WriteLine($"adb: error: failed to copy '{source}' to '{shown}': remote couldn't create file: No such file or directory");
                    rc = 1;
                    continue;
                }
                int n = CopyTree(source, to);
                Console.WriteLine($"{source}: {n} file{(n == 1 ? "" : "s")} pushed, 0 skipped. {Rate(Bytes(source))}");
            }
            return rc;
        }

        static int Stub(List<string> rest)
        {
            string what = rest.Count > 0 ? rest[0] : "";
            if (what == "path")
            {
                Console.WriteLine(Host.Root);
                return 0;
            }
            if (what == "reset")
            {
                string devices = Path.Combine(Host.Root, "devices");
                using (Host.Open())
                {
                    if (Directory.Exists(devices)) Directory.Delete(devices, true);
                    File.Delete(Path.Combine(Host.Root, "host.txt"));
                }
                using (Host host = Host.Open())
                {
                    Console.WriteLine("phones: " + string.Join(", ", host.Phones.Select(p => p.Serial)));
                }
                return 0;
            }
            var states = new[] { "device", "unauthorized", "offline", "detached" };
            var modes = new[] { "device", "recovery", "bootloader", "download", "off" };
            if ((what == "state" && rest.Count > 1 && states.Contains(rest[1])) || (what == "mode" && rest.Count > 1 && modes.Contains(rest[1])))
            {
                using (Host host = Host.Open())
                {
                    Phone phone = rest.Count > 2 ? host.Phones.FirstOrDefault(p => p.Serial == rest[2]) : host.Phones.FirstOrDefault();
                    if (phone == null)
                    {
                        Console.Error.WriteLine("stub: no phone " + (rest.Count > 2 ? rest[2] : ""));
                        return 1;
                    }
                    if (what == "mode" && phone.Get("mode") != rest[1])
                        DeviceShell.Reboot(host, phone, rest[1] == "off" ? "-p" : rest[1] == "device" ? "" : rest[1]);
                    else
                        phone.Set(what, rest[1]);
                    // Allowing the phone also trusts the server's key, as the phone's dialog does.
                    if (what == "state" && rest[1] == "device" && host.KeyId != "" && !host.Trusts(phone))
                        phone.Set("trusted", phone.Get("trusted") + "," + host.KeyId);
                    host.Save();
                    Console.WriteLine($"{phone.Serial}: state={phone.Get("state")} mode={phone.Get("mode")}");
                }
                return 0;
            }
            Console.Error.WriteLine("usage: adb stub path | reset | state <" + string.Join("|", states) + "> [serial] | mode <" + string.Join("|", modes) + "> [serial]");
            return 1;
        }
    }
}
