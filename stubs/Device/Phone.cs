// Stands in for: the Android phone behind adb and fastboot (README "Stand-ins", stubs/Device).
// This file keeps the emulated phones and the adb server's state in the state folder:
//   <state>/host.txt                  adb server: running, generation (raised by kill-server), connected addresses
//   <state>/devices/<n>/phone.txt     phone n (0: seeded from phone.txt beside adb.exe, 1: from phone2.txt; same format)
//   <state>/devices/<n>/fs/           its file system (/sdcard is fs/sdcard, /data/app is fs/data/app...)
//   <state>/devices/<n>/logcat.txt    its log buffer
// The state folder is $DEVICE_STUB_STATE, or "device-state" beside adb.exe when that is not set.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;

namespace DeviceStub
{
    /// <summary>
    /// One app of the phone, one "pkg=" line of phone.txt.
    /// </summary>
    public class Package
    {
        public string Name, Label, Kind, VersionName, State = "enabled";
        public long VersionCode, ApkBytes, DataBytes, CacheBytes, LastUsed;
        public int MinSdk;
        public bool Installed = true;
        public List<string> Requested = new List<string>(), Granted = new List<string>(), Splits = new List<string>();

        public bool IsSystem => Kind == "system";
        public bool Enabled => State == "enabled";
        public string CodeDir => IsSystem ? "/system/app/" + Name : "/data/app/" + Name + "-1";
        public string BaseApk => CodeDir + "/base.apk";

        public static Package Parse(string line)
        {
            string[] f = line.Split('|');
            return new Package
            {
                Name = f[0], Label = f[1], Kind = f[2], VersionName = f[3], VersionCode = long.Parse(f[4]),
                MinSdk = int.Parse(f[5]), ApkBytes = long.Parse(f[6]), DataBytes = long.Parse(f[7]),
                CacheBytes = long.Parse(f[8]), State = f[9], Installed = f[10] == "1",
                Requested = List(f[11]), Granted = List(f[12]), LastUsed = long.Parse(f[13]), Splits = List(f[14])
            };
        }

        public override string ToString()
        {
            return string.Join("|", Name, Label, Kind, VersionName, VersionCode, MinSdk, ApkBytes, DataBytes, CacheBytes,
                State, Installed ? "1" : "0", Join(Requested), Join(Granted), LastUsed, Join(Splits));
        }

        static List<string> List(string s) => s == "-" || s == "" ? new List<string>() : s.Split(',').ToList();
        static string Join(List<string> l) => l.Count == 0 ? "-" : string.Join(",", l);

        public bool Requests(string permission) => Requested.Contains("*") || Requested.Contains(permission);
    }

    /// <summary>
    /// One emulated phone: its values (phone.txt), apps, file system and log.
    /// </summary>
    public class Phone
    {
        public string Folder;
        public List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();
        public List<Package> Packages = new List<Package>();

        public string Serial => Get("serial");
        public string FsRoot => Path.Combine(Folder, "fs");
        public int Sdk => int.TryParse(Prop("ro.build.version.sdk"), out int s) ? s : 30;
        public string Ip => Get("wlan0").Split('/')[0];

        public string Get(string key, string def = "")
        {
            foreach (var v in Values)
                if (v.Key == key) return v.Value;
            return def;
        }

        public void Set(string key, string value)
        {
            int i = Values.FindIndex(v => v.Key == key);
            if (i >= 0) Values[i] = new KeyValuePair<string, string>(key, value);
            else Values.Add(new KeyValuePair<string, string>(key, value));
        }

        public void Remove(string key) => Values.RemoveAll(v => v.Key == key);
        public string Prop(string key) => Get("prop." + key);
        public Package Find(string name) => Packages.FirstOrDefault(p => p.Name == name);

        public List<string> Running
        {
            get { return Get("running").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(); }
            set { Set("running", string.Join(",", value.Distinct())); }
        }

        public static Phone Load(string folder)
        {
            var phone = new Phone { Folder = folder };
            foreach (string raw in File.ReadAllLines(Path.Combine(folder, "phone.txt"), Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int eq = line.IndexOf('=');
                if (eq < 0) continue;
                string key = line.Substring(0, eq), value = line.Substring(eq + 1);
                if (key == "pkg") phone.Packages.Add(Package.Parse(value));
                else phone.Values.Add(new KeyValuePair<string, string>(key, value));
            }
            return phone;
        }

        public void Save()
        {
            var sb = new StringBuilder("# Live state of the emulated phone (format: phone.txt beside adb.exe)\n");
            foreach (var v in Values) sb.Append(v.Key).Append('=').Append(v.Value).Append('\n');
            foreach (var p in Packages) sb.Append("pkg=").Append(p).Append('\n');
            string file = Path.Combine(Folder, "phone.txt");
            File.WriteAllText(file + ".new", sb.ToString(), new UTF8Encoding(false));
            File.Copy(file + ".new", file, true);
            File.Delete(file + ".new");
        }

        /// <summary>
        /// Maps a path on the phone to the file that holds it. /sdcard, /storage/emulated/0 and
        /// /mnt/sdcard are one folder; ".." never leaves the phone's root.
        /// </summary>
        public string HostPath(string devicePath)
        {
            var parts = new List<string>();
            foreach (string part in devicePath.Replace('\\', '/').Split('/'))
            {
                if (part == "" || part == ".") continue;
                if (part == "..") { if (parts.Count > 0) parts.RemoveAt(parts.Count - 1); continue; }
                parts.Add(part);
            }
            string joined = "/" + string.Join("/", parts);
            foreach (string alias in new[] { "/storage/emulated/0", "/storage/self/primary", "/mnt/sdcard" })
                if (joined == alias || joined.StartsWith(alias + "/")) joined = "/sdcard" + joined.Substring(alias.Length);
            return FsRoot + joined;
        }

        /// <summary>
        /// Appends a line to the phone's log buffer in logcat's threadtime format.
        /// </summary>
        public void Log(char level, string tag, string text)
        {
            DateTime now = DateTime.Now;
            string line = string.Format("{0:MM-dd HH:mm:ss.fff} {1,5} {2,5} {3} {4,-8}: {5}\n", now, 1000 + Math.Abs(tag.GetHashCode() % 9000), 1000 + Math.Abs(tag.GetHashCode() % 9000) + 17, level, tag, text);
            File.AppendAllText(Path.Combine(Folder, "logcat.txt"), line, new UTF8Encoding(false));
        }

        /// <summary>
        /// Writes a stand-in apk: a zip holding a text manifest, as the bridge folder does.
        /// </summary>
        public static void WriteApk(string file, string package, string versionName, long versionCode, int minSdk, string label, IEnumerable<string> permissions)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            if (File.Exists(file)) File.Delete(file);
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("AndroidManifest.xml").Open()))
            {
                w.WriteLine($"<manifest package=\"{package}\" versionCode=\"{versionCode}\" versionName=\"{versionName}\" minSdkVersion=\"{minSdk}\" label=\"{label}\">");
                foreach (string p in permissions.Where(p => p != "*"))
                    w.WriteLine($"  <uses-permission name=\"{p}\" />");
                w.WriteLine("</manifest>");
            }
        }

        /// <summary>
        /// Creates the phone's folders and the apk files of the apps listed in its phone.txt.
        /// </summary>
        public void Provision()
        {
            foreach (string dir in new[] { "sdcard/Download", "sdcard/DCIM/Camera", "sdcard/Pictures", "sdcard/Android/data", "data/local/tmp", "data/data" })
                Directory.CreateDirectory(Path.Combine(FsRoot, dir));
            foreach (Package p in Packages)
            {
                WriteApk(HostPath(p.BaseApk), p.Name, p.VersionName, p.VersionCode, p.MinSdk, p.Label, p.Requested);
                foreach (string split in p.Splits)
                    WriteApk(HostPath(p.CodeDir + "/split_" + split + ".apk"), p.Name, p.VersionName, p.VersionCode, p.MinSdk, p.Label, new string[0]);
                Directory.CreateDirectory(HostPath("/data/data/" + p.Name));
            }
            File.WriteAllText(Path.Combine(Folder, "logcat.txt"), "");
            Log('I', "boot", "Boot completed: " + Prop("ro.build.fingerprint"));
        }
    }

    /// <summary>
    /// The adb server and every phone, loaded under the state folder's lock and saved on dispose.
    /// </summary>
    public class Host : IDisposable
    {
        public static string ExeFolder => Path.GetDirectoryName(Path.GetFullPath(Adb.PcPath(Environment.GetCommandLineArgs()[0])));
        public static string Root
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("DEVICE_STUB_STATE");
                return string.IsNullOrEmpty(env) ? Path.Combine(ExeFolder, "device-state") : env;
            }
        }

        public List<Phone> Phones = new List<Phone>();
        public bool ServerRunning;
        public long Generation;
        public string KeyId = "";
        public List<string> Connected = new List<string>();
        string lockFile;

        public static long ReadGeneration()
        {
            try
            {
                foreach (string line in File.ReadAllLines(Path.Combine(Root, "host.txt")))
                    if (line.StartsWith("generation=")) return long.Parse(line.Substring(11));
            }
            catch { }
            return -1;
        }

        /// <summary>
        /// Takes the state folder's lock (a file made with CreateNew; one older than 15 s is left
        /// from a killed process and is taken over), then loads the state, seeding it when absent.
        /// </summary>
        public static Host Open()
        {
            Directory.CreateDirectory(Root);
            var host = new Host { lockFile = Path.Combine(Root, ".lock") };
            for (int i = 0; ; i++)
            {
                try
                {
                    using (File.Open(host.lockFile, FileMode.CreateNew)) { }
                    break;
                }
                catch (IOException)
                {
                    if (i > 300 || DateTime.UtcNow - File.GetLastWriteTimeUtc(host.lockFile) > TimeSpan.FromSeconds(15))
                    {
                        File.SetLastWriteTimeUtc(host.lockFile, DateTime.UtcNow);
                        break;
                    }
                    Thread.Sleep(50);
                }
            }
            string devices = Path.Combine(Root, "devices");
            if (!Directory.Exists(devices)) Seed(devices);
            foreach (string dir in Directory.GetDirectories(devices).OrderBy(d => d))
                host.Phones.Add(Phone.Load(dir));
            string hostFile = Path.Combine(Root, "host.txt");
            if (File.Exists(hostFile))
            {
                foreach (string line in File.ReadAllLines(hostFile))
                {
                    if (line == "server=running") host.ServerRunning = true;
                    if (line.StartsWith("generation=")) host.Generation = long.Parse(line.Substring(11));
                    if (line.StartsWith("key=")) host.KeyId = line.Substring(4);
                    if (line.StartsWith("connected=")) host.Connected = line.Substring(10).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }
            }
            return host;
        }

        static void Seed(string devices)
        {
            string tmp = devices + ".new";
            if (Directory.Exists(tmp)) Directory.Delete(tmp, true);
            int n = 0;
            foreach (string data in new[] { "phone.txt", "phone2.txt" })
            {
                string source = Path.Combine(ExeFolder, data);
                if (!File.Exists(source)) continue;
                string folder = Path.Combine(tmp, (n++).ToString());
                Directory.CreateDirectory(folder);
                File.Copy(source, Path.Combine(folder, "phone.txt"));
                Phone phone = Phone.Load(folder);
                phone.Provision();
                phone.Save();
            }
            Directory.Move(tmp, devices);
        }

        public void Save()
        {
            foreach (Phone p in Phones) p.Save();
            File.WriteAllText(Path.Combine(Root, "host.txt"),
                $"server={(ServerRunning ? "running" : "stopped")}\ngeneration={Generation}\nkey={KeyId}\nconnected={string.Join(",", Connected)}\n");
        }

        public void Dispose()
        {
            try { File.Delete(lockFile); } catch { }
        }

        /// <summary>
        /// The server's key, read when it starts: the user's adbkey (ANDROID_USER_HOME, else
        /// ~/.android), made anew when missing, as adb does. Its id is the file's SHA-1.
        /// </summary>
        public void LoadKey()
        {
            string dir = Environment.GetEnvironmentVariable("ANDROID_USER_HOME");
            if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".android");
            string key = Path.Combine(dir, "adbkey");
            if (!File.Exists(key))
            {
                Directory.CreateDirectory(dir);
                using (var rsa = new System.Security.Cryptography.RSACryptoServiceProvider(2048))
                {
                    string blob = Convert.ToBase64String(rsa.ExportCspBlob(true), Base64FormattingOptions.InsertLineBreaks);
                    File.WriteAllText(key, "-----BEGIN PRIVATE KEY-----\n" + blob.Replace("\r", "") + "\n-----END PRIVATE KEY-----\n");
                    File.WriteAllText(key + ".pub", Convert.ToBase64String(rsa.ExportCspBlob(false)) + " " + Environment.UserName + "@" + Environment.MachineName + "\n");
                }
            }
            using (var sha = System.Security.Cryptography.SHA1.Create())
                KeyId = BitConverter.ToString(sha.ComputeHash(File.ReadAllBytes(key))).Replace("-", "").Substring(0, 16);
        }

        /// <summary>
        /// A phone trusts the keys in its "trusted" list; one with none yet trusts the first key it
        /// meets (the user allowed it). Another key finds it unauthorized.
        /// </summary>
        public bool Trusts(Phone p)
        {
            string trusted = p.Get("trusted");
            if (KeyId == "") return true;
            if (trusted == "") p.Set("trusted", KeyId);
            return trusted == "" || trusted.Split(',').Contains(KeyId);
        }

        /// <summary>
        /// The transports adb sees now: each phone plugged in by USB whose adbd runs, and each
        /// connected network address. State is device, recovery, unauthorized or offline.
        /// </summary>
        public List<Transport> Transports()
        {
            var list = new List<Transport>();
            foreach (Phone p in Phones)
            {
                string link = p.Get("state"), mode = p.Get("mode");
                if (link == "detached" || (mode != "device" && mode != "recovery")) continue;
                if (link == "device" && !Trusts(p)) link = "unauthorized";
                list.Add(new Transport { Serial = p.Serial, Phone = p, Usb = true, State = link == "device" ? mode : link });
            }
            foreach (string address in Connected)
            {
                Phone p = Phones.FirstOrDefault(x => x.Ip == address.Split(':')[0]);
                string state = p == null || p.Get("mode") != "device" ? "offline" : p.Get("state") == "unauthorized" || !Trusts(p) ? "unauthorized" : "device";
                list.Add(new Transport { Serial = address, Phone = p, Usb = false, State = state });
            }
            return list;
        }
    }

    public class Transport
    {
        public string Serial, State;
        public Phone Phone;
        public bool Usb;
    }
}
