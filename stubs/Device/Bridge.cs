// Stands in for: the bridge app com.zalvavik.acbridge on the phone (README "Stand-ins", stubs/Device).
// Any "am start" that names the package (the program's form: `shell am start -n com.zalvavik.acbridge/.MainActivity`)
// runs it, once it is installed (its stand-in apk is com.zalvavik.acbridge.apk beside adb.exe, made from
// bridge/AndroidManifest.xml), enabled, and, on Android 6 and later, granted
// android.permission.WRITE_EXTERNAL_STORAGE. It then writes the files below into /sdcard/.adac/ from the
// phone's package table, and ends; without that permission it writes nothing.
//
// File formats (Form1's readers follow them):
// settings   Written by the program before the start (Form1.AppData.cs LoadAppData). Lines key=value separated by
//            new lines; a literal two-character "\n" separates too. Keys, each true or false (any other value
//            or a missing key counts as the default):
//              showicons   default true:  write icons.zip
//              iconscache  default false: true = icons.zip holds only the apps whose icons the bridge has not
//                          sent before (it remembers them until it is uninstalled or its data cleared);
//                          false = every app, every run
//              appsizes    default false: write usage
// names      The names list (Form1's BridgeNamesFile is "names"; read with `shell cat <storage>/.adac/names`).
//            One line, fields split on '|':
//              0   the phone's locale (persist.sys.locale, e.g. en-US): the key of the PC's base.<locale>.adac
//              1   the bridge's versionName (e.g. 1.5.0)
//              2   the Android SDK level (e.g. 30)
//              3   the number of app fields that follow
//              4.. one field per app: <package>=<label>. A label holds no '|' and no new line; a package never
//                  holds '=', so split at the first '='. The PC's merged base file may hold one package more
//                  than once (a label changed): the last one wins.
//            Written last: once it is listed, the other files are complete.
// icons.zip  A zip with one entry per app, "<package>.png", a 48x48 blank (one-colour) PNG. Written when
//            showicons is not false; otherwise an old icons.zip is removed.
// usage      The usage data (Modes.GetBridgeFileName(BridgeFile.Usage) is "usage"; read by ReadBridgeFile with
//            `shell cat <storage>/.adac/usage`). Written when appsizes is true and PACKAGE_USAGE_STATS is granted,
//            otherwise an old one is removed. Fields split on '|':
//              0   the number of records that follow
//              1.. one record per app: <package>:<apk bytes>:<data bytes>:<cache bytes>:<last used, unix ms; 0 never>
// The apps are every package of the phone, also those uninstalled for the user with their data kept; on
// Android 11 and later, without QUERY_ALL_PACKAGES, the bridge sees only itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace DeviceStub
{
    static class Bridge
    {
        public const string PackageName = "com.zalvavik.acbridge";
        const string Storage = "android.permission.WRITE_EXTERNAL_STORAGE";
        const string QueryAll = "android.permission.QUERY_ALL_PACKAGES";
        const string UsageStats = "android.permission.PACKAGE_USAGE_STATS";

        static Dictionary<string, string> ReadSettings(string file)
        {
            var settings = new Dictionary<string, string>();
            if (!File.Exists(file))
                return settings;
            foreach (string line in File.ReadAllText(file).Replace("\\n", "\n").Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().ToLowerInvariant();
            }
            return settings;
        }

        static bool Flag(Dictionary<string, string> settings, string key, bool def)
        {
            return settings.TryGetValue(key, out string v) && (v == "true" || v == "false") ? v == "true" : def;
        }

        public static void Run(Phone phone, Dictionary<string, string> extras)
        {
            Package self = phone.Find(PackageName);
            if (phone.Sdk >= 23 && !self.Granted.Contains(Storage))
            {
                phone.Log('E', "ACBridge", "no storage permission: nothing written");
                return;
            }
            string folder = phone.HostPath("/sdcard/.adac");
            Directory.CreateDirectory(folder);
            var settings = ReadSettings(Path.Combine(folder, "settings"));
            List<Package> apps = phone.Sdk >= 30 && !self.Granted.Contains(QueryAll)
                ? new List<Package> { self }
                : phone.Packages.ToList();

            string usage = Path.Combine(folder, "usage");
            if (Flag(settings, "appsizes", false) && self.Granted.Contains(UsageStats))
                Write(usage, apps.Count + "|" + string.Join("|", apps.Select(p => $"{p.Name}:{p.ApkBytes}:{p.DataBytes}:{p.CacheBytes}:{p.LastUsed}")));
            else if (File.Exists(usage))
                File.Delete(usage);

            string icons = Path.Combine(folder, "icons.zip");
            int iconCount = 0;
            if (Flag(settings, "showicons", true))
            {
                string sentFile = phone.HostPath("/data/data/" + PackageName + "/files/icons.sent");
                var sent = File.Exists(sentFile) ? File.ReadAllLines(sentFile).ToList() : new List<string>();
                bool cache = Flag(settings, "iconscache", false);
                var wanted = apps.Where(p => !cache || !sent.Contains(p.Name)).ToList();
                string part = Path.Combine(folder, ".part");
                if (File.Exists(part)) File.Delete(part);
                using (var zip = ZipFile.Open(part, ZipArchiveMode.Create))
                {
                    foreach (Package p in wanted)
                    {
                        byte[] png = BlankIcon(p.Name);
                        using (var s = zip.CreateEntry(p.Name + ".png").Open())
                            s.Write(png, 0, png.Length);
                    }
                }
                File.Copy(part, icons, true);
                File.Delete(part);
                iconCount = wanted.Count;
                Directory.CreateDirectory(Path.GetDirectoryName(sentFile));
                File.WriteAllLines(sentFile, sent.Union(wanted.Select(p => p.Name)));
            }
            else if (File.Exists(icons))
                File.Delete(icons);

            var fields = new List<string> { phone.Prop("persist.sys.locale"), self.VersionName, phone.Sdk.ToString(), apps.Count.ToString() };
            fields.AddRange(apps.Select(p => p.Name + "=" + p.Label.Replace('|', '/').Replace('\n', ' ').Replace('\r', ' ')));
            Write(Path.Combine(folder, "names"), string.Join("|", fields));
            phone.Log('I', "ACBridge", $"apps info written: {apps.Count} names, {iconCount} icons, settings [{string.Join(",", settings.Select(kv => kv.Key + "=" + kv.Value))}]");
        }

        static void Write(string file, string text)
        {
            string part = Path.Combine(Path.GetDirectoryName(file), ".part");
            File.WriteAllText(part, text, new UTF8Encoding(false));
            File.Copy(part, file, true);
            File.Delete(part);
        }

        static byte[] BlankIcon(string package)
        {
            int hash = package.GetHashCode();
            using (var bmp = new Bitmap(48, 48))
            using (var g = Graphics.FromImage(bmp))
            using (var ms = new MemoryStream())
            {
                g.Clear(Color.FromArgb(255, 64 + (hash & 127), 64 + ((hash >> 8) & 127), 64 + ((hash >> 16) & 127)));
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
