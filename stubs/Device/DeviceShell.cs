// Stands in for: the phone's shell as "adb shell" reaches it (README "Stand-ins", stubs/Device).
// A small sh: words with '' and "" quotes, | pipes, > and >> redirects (on the phone), 2>&1, 2>/dev/null,
// ; && ||. An unquoted backslash is kept unless it escapes a backslash, a quote, a blank or an operator,
// and echo turns \n into a new line, so the program's `echo "a=1\\nb=2\\n" > file` writes two lines
// both from Windows and from Mono (which already turns \\ into \).
// Commands: ls, mkdir, rm, cat, echo, cp, mv, grep, getprop, setprop, ip, pm, cmd package, am, monkey,
// dumpsys package and battery, top, screencap, wm, settings, input, reboot, logcat, ps, sleep; cat /proc/meminfo; $NAME of
// the shell's environment (EXTERNAL_STORAGE=/sdcard...).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace DeviceStub
{
    static class DeviceShell
    {
        class Io
        {
            public MemoryStream Bin = new MemoryStream();
            public StreamWriter Out;
            public TextWriter Err;
            public string In = "";
            public Io() { Out = new StreamWriter(Bin, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" }; }
        }

        class Command
        {
            public List<string> Words = new List<string>();
            public string OutFile, InFile;
            public bool Append, ErrToOut, ErrNull;
        }

        static Host host;
        static Phone phone;

        /// <summary>
        /// Runs one shell line on the phone; its output goes to this program's standard output.
        /// </summary>
        public static int Execute(Host h, Phone p, string line, bool follow)
        {
            host = h;
            phone = p;
            var tokens = Tokenize(line);
            int rc = 0;
            string join = ";";
            var pipeline = new List<Command> { new Command() };
            for (int i = 0; i <= tokens.Count; i++)
            {
                var (text, op) = i < tokens.Count ? tokens[i] : (";", true);
                Command cur = pipeline[pipeline.Count - 1];
                if (!op) { cur.Words.Add(text); continue; }
                switch (text)
                {
                    case "|":
                        pipeline.Add(new Command());
                        continue;
                    case ">":
                    case ">>":
                    case "2>":
                    case "<":
                        string file = i + 1 < tokens.Count ? tokens[++i].Item1 : "";
                        // "2> FILE" only discards the error output; the named file is neither
                        // created nor written. The phone's sh sends standard error into that file.
                        if (text == "<") cur.InFile = file;
                        else if (text == "2>") cur.ErrNull = true;
                        else { cur.OutFile = file; cur.Append = text == ">>"; }
                        continue;
                    case "2>&1":
                        cur.ErrToOut = true;
                        continue;
                }
                // ; && || & end a pipeline.
                if (pipeline.Any(c => c.Words.Count > 0) && (join == ";" || (join == "&&" && rc == 0) || (join == "||" && rc != 0)))
                    rc = RunPipeline(pipeline, follow && pipeline.Count == 1);
                // An & ends the command like ; does here, so the command before it runs to its end
                // before the next starts. The phone's sh runs such a command in the background
                // instead.
                join = text == "&" ? ";" : text;
                pipeline = new List<Command> { new Command() };
            }
            return rc;
        }

        static List<(string, bool)> Tokenize(string s)
        {
            var list = new List<(string, bool)>();
            var cur = new StringBuilder();
            bool has = false;
            void Flush() { if (has) list.Add((cur.ToString(), false)); cur.Clear(); has = false; }
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'')
                {
                    int j = s.IndexOf('\'', i + 1);
                    if (j < 0) j = s.Length;
                    cur.Append(s, i + 1, j - i - 1);
                    i = j;
                    has = true;
                }
                else if (c == '"')
                {
                    for (i++; i < s.Length && s[i] != '"'; i++)
                    {
                        if (s[i] == '\\' && i + 1 < s.Length && "\"\\$`".IndexOf(s[i + 1]) >= 0) i++;
                        else if (s[i] == '$') { i = Variable(s, i, cur); continue; }
                        cur.Append(s[i]);
                    }
                    has = true;
                }
                else if (c == '$')
                {
                    i = Variable(s, i, cur);
                    has = true;
                }
                else if (c == '\\' && i + 1 < s.Length)
                {
                    if ("\\\"' |;&<>".IndexOf(s[i + 1]) >= 0) i++;
                    cur.Append(s[i]);
                    has = true;
                }
                else if (char.IsWhiteSpace(c))
                    Flush();
                else if ("|;&<>".IndexOf(c) >= 0)
                {
                    string op = c.ToString();
                    if (c == '>' && has && cur.ToString() == "2") { op = "2>"; cur.Clear(); has = false; }
                    Flush();
                    if (i + 1 < s.Length && s[i + 1] == c && c != ';' && c != '<') { op += c; i++; }
                    if (op == "2>" && i + 2 < s.Length && s[i + 1] == '&' && s[i + 2] == '1') { op = "2>&1"; i += 2; }
                    list.Add((op, true));
                }
                else
                {
                    cur.Append(c);
                    has = true;
                }
            }
            Flush();
            return list;
        }

        /// <summary>
        /// $NAME or ${NAME} at s[i]: appends the value (empty when unknown; a lone $ stays) and
        /// returns the index of the last character read.
        /// </summary>
        static int Variable(string s, int i, StringBuilder cur)
        {
            Match m = Regex.Match(s.Substring(i), "^\\$(\\{(\\w+)\\}|(\\w+))");
            // $? and $$ do not match this pattern, so they stay in the word as written. The
            // phone's sh replaces them with the last exit status and the shell's process ID.
            if (!m.Success) { cur.Append('$'); return i; }
            string name = m.Groups[2].Success && m.Groups[2].Value != "" ? m.Groups[2].Value : m.Groups[3].Value;
            var env = new Dictionary<string, string>
            {
                { "EXTERNAL_STORAGE", "/sdcard" }, { "ANDROID_STORAGE", "/storage" }, { "ANDROID_DATA", "/data" },
                { "ANDROID_ROOT", "/system" }, { "HOME", "/" }, { "USER", "shell" }, { "HOSTNAME", phone.Prop("ro.product.device") },
                { "PATH", "/product/bin:/apex/com.android.runtime/bin:/system/bin:/system/xbin:/odm/bin:/vendor/bin" }
            };
            cur.Append(env.TryGetValue(name, out string value) ? value : "");
            return i + m.Length - 1;
        }

        static int RunPipeline(List<Command> pipeline, bool follow)
        {
            string input = "";
            int rc = 0;
            Io io = null;
            // Each command of a pipeline runs to completion, with all its output buffered, before
            // the next one starts and gets that output as its input. The phone's sh runs all
            // commands of a pipeline at the same time.
            foreach (Command c in pipeline)
            {
                io = new Io { In = input, Err = c.ErrNull ? TextWriter.Null : Console.Error };
                if (c.ErrToOut) io.Err = io.Out;
                if (c.InFile != null)
                {
                    string f = phone.HostPath(c.InFile);
                    if (!File.Exists(f))
                    {
                        Console.Error.WriteLine($"/system/bin/sh: can't open {c.InFile}: No such file or directory");
                        return 1;
                    }
                    io.In = File.ReadAllText(f);
                }
                rc = c.Words.Count == 0 ? 0 : Run(c.Words, io, follow && c.OutFile == null);
                if (c.OutFile != null && c.OutFile != "/dev/null")
                {
                    string f = phone.HostPath(c.OutFile);
                    if (Adb.Denied(c.OutFile, true) || !Directory.Exists(Path.GetDirectoryName(f)))
                    {
                        Console.Error.WriteLine($"/system/bin/sh: can't create {c.OutFile}: {(Adb.Denied(c.OutFile, true) ? "Permission denied" : "No such file or directory")}");
                        return 1;
                    }
                    using (var fs = new FileStream(f, c.Append ? FileMode.Append : FileMode.Create))
                        io.Bin.WriteTo(fs);
                    io.Bin.SetLength(0);
                }
                input = Encoding.UTF8.GetString(io.Bin.ToArray());
            }
            using (Stream stdout = Console.OpenStandardOutput())
                io.Bin.WriteTo(stdout);
            return rc;
        }

        static int Fail(Io io, string text, int rc = 1)
        {
            io.Err.WriteLine(text);
            return rc;
        }

        static int Run(List<string> w, Io io, bool follow)
        {
            var a = w.Skip(1).ToList();
            switch (w[0])
            {
                case "ls": return Ls(a, io);
                case "mkdir": return Mkdir(a, io);
                case "rm": return Rm(a, io);
                case "cat": return Cat(a, io);
                case "echo": return Echo(a, io);
                case "cp":
                case "mv": return CopyMove(w[0], a, io);
                case "grep": return Grep(a, io);
                case "getprop": return Getprop(a, io);
                case "setprop": return Setprop(a, io);
                case "ip": return Ip(a, io);
                case "pm": return Pm(a, io);
                case "cmd":
                    if (a.Count > 0 && a[0] == "package") return Pm(a.Skip(1).ToList(), io);
                    return Fail(io, "cmd: Can't find service: " + (a.Count > 0 ? a[0] : ""), 20);
                case "am": return Am(a, io);
                case "monkey":
                    int p = a.IndexOf("-p");
                    // monkey only starts the package the way am start does, with the activity
                    // named .MainActivity, and ignores the event count and other options. A monkey
                    // on a phone resolves the launcher activity and injects random events.
                    return p >= 0 && p + 1 < a.Count ? Am(new List<string> { "start", a[p + 1] }, io) : Fail(io, "** No activities found to run, monkey aborted.");
                case "dumpsys": return Dumpsys(a, io);
                case "screencap": return Screencap(a, io);
                case "wm": return Wm(a, io);
                case "settings": return Settings(a, io);
                case "input": return Input(a, io);
                case "reboot":
                    Reboot(host, phone, a.Count > 0 ? a[0] : "");
                    return 0;
                case "logcat": return Logcat(a, io, follow);
                case "ps": return Ps(io);
                case "top": return Top(a, io, follow);
                case "sleep":
                    // A non-numeric argument makes double.Parse throw a FormatException. sleep on
                    // a phone instead reports the bad number and returns a non-zero code.
                    Thread.Sleep((int)(double.Parse(a.Count > 0 ? a[0] : "0", System.Globalization.CultureInfo.InvariantCulture) * 1000));
                    return 0;
                case "exit":
                    // exit only sets the return code; the commands after it on the same line still
                    // run. The phone's sh stops the line at exit.
                    return a.Count > 0 && int.TryParse(a[0], out int rc) ? rc : 0;
                default:
                    return Fail(io, $"/system/bin/sh: {w[0]}: inaccessible or not found", 127);
            }
        }

        // ----- files -----

        static bool Exists(string path) => File.Exists(path) || Directory.Exists(path);

        static int Ls(List<string> a, Io io)
        {
            bool all = a.Any(x => x.StartsWith("-") && x.Contains("a")), longForm = a.Any(x => x.StartsWith("-") && x.Contains("l"));
            var paths = a.Where(x => !x.StartsWith("-")).ToList();
            if (paths.Count == 0) paths.Add("/");
            int rc = 0;
            foreach (string path in paths)
            {
                string f = phone.HostPath(path);
                if (Adb.Denied(path, false) && path.Trim('/') != "data")
                {
                    rc = Fail(io, $"ls: {path}: Permission denied");
                    continue;
                }
                if (!Exists(f))
                {
                    rc = Fail(io, $"ls: {path}: No such file or directory");
                    continue;
                }
                if (paths.Count > 1 && Directory.Exists(f)) io.Out.WriteLine(path + ":");
                var names = new List<string>();
                if (File.Exists(f)) names.Add(path);
                else
                {
                    if (all) names.AddRange(new[] { ".", ".." });
                    names.AddRange(Directory.GetFileSystemEntries(f).Select(Path.GetFileName).Where(n => all || !n.StartsWith(".")).OrderBy(n => n, StringComparer.Ordinal));
                }
                foreach (string n in names)
                {
                    if (!longForm) { io.Out.WriteLine(n); continue; }
                    string full = File.Exists(f) ? f : Path.Combine(f, n);
                    bool dir = Directory.Exists(full);
                    long size = dir ? 4096 : new FileInfo(full).Length;
                    DateTime time = dir ? Directory.GetLastWriteTime(full) : File.GetLastWriteTime(full);
                    // With -l, every entry gets the same mode, link count, owner and group, and
                    // every directory gets 4096 as its size. ls on a phone reports each entry's
                    // own values.
                    io.Out.WriteLine($"{(dir ? "drwxrwx--x" : "-rw-rw----")} {(dir ? 2 : 1)} root sdcard_rw {size,8} {time:yyyy-MM-dd HH:mm} {n}");
                }
            }
            return rc;
        }

        static int Mkdir(List<string> a, Io io)
        {
            bool parents = a.Contains("-p");
            int rc = 0;
            foreach (string path in a.Where(x => !x.StartsWith("-")))
            {
                string f = phone.HostPath(path);
                if (Adb.Denied(path, true)) rc = Fail(io, $"mkdir: '{path}': Permission denied");
                else if (Exists(f)) { if (!parents) rc = Fail(io, $"mkdir: '{path}': File exists"); }
                else if (!parents && !Directory.Exists(Path.GetDirectoryName(f))) rc = Fail(io, $"mkdir: '{path}': No such file or directory");
                else Directory.CreateDirectory(f);
            }
            return rc;
        }

        static int Rm(List<string> a, Io io)
        {
            string flags = string.Concat(a.Where(x => x.StartsWith("-")));
            bool recursive = flags.Contains("r") || flags.Contains("R"), force = flags.Contains("f");
            int rc = 0;
            foreach (string path in a.Where(x => !x.StartsWith("-")))
            {
                string f = phone.HostPath(path);
                if (!Exists(f)) { if (!force) rc = Fail(io, $"rm: {path}: No such file or directory"); }
                else if (Adb.Denied(path, true)) rc = Fail(io, $"rm: {path}: Permission denied");
                else if (Directory.Exists(f))
                {
                    if (recursive) Directory.Delete(f, true);
                    else rc = Fail(io, $"rm: {path}: Is a directory");
                }
                else File.Delete(f);
            }
            return rc;
        }

        static int Cat(List<string> a, Io io)
        {
            if (a.Count == 0) { io.Out.Write(io.In); return 0; }
            int rc = 0;
            foreach (string path in a)
            {
                string f = phone.HostPath(path);
                if (path == "/proc/meminfo") MemInfo(io);
                else if (Adb.Denied(path, false)) rc = Fail(io, $"cat: {path}: Permission denied");
                else if (Directory.Exists(f)) rc = Fail(io, $"cat: {path}: Is a directory");
                else if (!File.Exists(f)) rc = Fail(io, $"cat: {path}: No such file or directory");
                else { io.Out.Flush(); byte[] b = File.ReadAllBytes(f); io.Bin.Write(b, 0, b.Length); }
            }
            return rc;
        }

        /// <summary>
        /// /proc/meminfo of the phone: ram.kb in all; each running app takes its share.
        /// </summary>
        static void MemInfo(Io io)
        {
            // The figures are computed, not read from the kernel. Total comes from ram.kb (7805600
            // when unset). Used is a third of the total plus a number from each running app's name
            // hash, and the swap values are fixed. For example, with 7805600 and no running apps,
            // used is 2601866 and available is 5203734, which gives MemFree 1734578.
            long total = long.TryParse(phone.Get("ram.kb"), out long t) ? t : 7805600;
            long used = total / 3 + phone.Running.Sum(name => 90000L + Math.Abs(name.GetHashCode()) % 90000);
            long available = Math.Max(total / 20, total - used);
            io.Out.WriteLine($"MemTotal:       {total,8} kB");
            io.Out.WriteLine($"MemFree:        {available / 3,8} kB");
            io.Out.WriteLine($"MemAvailable:   {available,8} kB");
            io.Out.WriteLine($"Buffers:        {total / 200,8} kB");
            io.Out.WriteLine($"Cached:         {available / 2,8} kB");
            io.Out.WriteLine($"SwapTotal:      {2097148,8} kB");
            io.Out.WriteLine($"SwapFree:       {1835004,8} kB");
        }

        static int Echo(List<string> a, Io io)
        {
            bool newline = true;
            while (a.Count > 0 && (a[0] == "-n" || a[0] == "-e" || a[0] == "-ne"))
            {
                if (a[0].Contains("n")) newline = false;
                a.RemoveAt(0);
            }
            string text = string.Join(" ", a).Replace("\\\\", "\u0001").Replace("\\n", "\n").Replace("\\t", "\t").Replace("\u0001", "\\");
            io.Out.Write(newline ? text + "\n" : text);
            return 0;
        }

        static int CopyMove(string name, List<string> a, Io io)
        {
            var paths = a.Where(x => !x.StartsWith("-")).ToList();
            if (paths.Count < 2) return Fail(io, $"{name}: Need 2 arguments");
            string target = paths[paths.Count - 1];
            int rc = 0;
            foreach (string source in paths.Take(paths.Count - 1))
            {
                string from = phone.HostPath(source), to = phone.HostPath(target);
                if (Directory.Exists(to)) to = Path.Combine(to, Path.GetFileName(from));
                if (!Exists(from)) { rc = Fail(io, $"{name}: {source}: No such file or directory"); continue; }
                if (Adb.Denied(source, false) || Adb.Denied(target, true)) { rc = Fail(io, $"{name}: {target}: Permission denied"); continue; }
                if (Directory.Exists(from) && name == "cp" && !a.Any(x => x.StartsWith("-") && (x.Contains("r") || x.Contains("R") || x.Contains("a"))))
                { rc = Fail(io, $"cp: Skipped dir '{source}': No such file or directory"); continue; }
                Copy(from, to);
                if (name == "mv") { if (Directory.Exists(from)) Directory.Delete(from, true); else File.Delete(from); }
            }
            return rc;
        }

        static void Copy(string from, string to)
        {
            if (File.Exists(from)) { File.Copy(from, to, true); return; }
            Directory.CreateDirectory(to);
            foreach (string e in Directory.GetFileSystemEntries(from)) Copy(e, Path.Combine(to, Path.GetFileName(e)));
        }

        static int Grep(List<string> a, Io io)
        {
            string flags = string.Concat(a.Where(x => x.StartsWith("-") && x.Length > 1));
            var rest = a.Where(x => !(x.StartsWith("-") && x.Length > 1)).ToList();
            if (rest.Count == 0) return Fail(io, "usage: grep [-civq] PATTERN [FILE...]", 2);
            Regex re;
            var options = flags.Contains("i") ? RegexOptions.IgnoreCase : RegexOptions.None;
            try { re = new Regex(flags.Contains("F") ? Regex.Escape(rest[0]) : rest[0], options); }
            catch { re = new Regex(Regex.Escape(rest[0]), options); }
            string text = io.In;
            // With more than one file, their texts are joined and matching lines are printed
            // without the "name:" prefix grep adds in that case. Of the flags, only c, F, i, q and
            // v act; others such as -n are ignored. A missing file does not change the return
            // code.
            if (rest.Count > 1)
            {
                var sb = new StringBuilder();
                foreach (string path in rest.Skip(1))
                {
                    string f = phone.HostPath(path);
                    if (File.Exists(f)) sb.Append(File.ReadAllText(f));
                    else io.Err.WriteLine($"grep: {path}: No such file or directory");
                }
                text = sb.ToString();
            }
            var hits = text.Split('\n').Select(l => l.TrimEnd('\r')).Where((l, i) => re.IsMatch(l) != flags.Contains("v")).ToList();
            if (text.EndsWith("\n") && hits.Count > 0 && hits[hits.Count - 1] == "" && flags.Contains("v")) hits.RemoveAt(hits.Count - 1);
            if (flags.Contains("c")) io.Out.WriteLine(hits.Count);
            else if (!flags.Contains("q")) foreach (string l in hits) io.Out.WriteLine(l);
            return hits.Count > 0 ? 0 : 1;
        }

        // ----- properties and network -----

        static int Getprop(List<string> a, Io io)
        {
            if (a.Count == 0)
            {
                foreach (var v in phone.Values.Where(v => v.Key.StartsWith("prop.")).OrderBy(v => v.Key, StringComparer.Ordinal))
                    io.Out.WriteLine($"[{v.Key.Substring(5)}]: [{v.Value}]");
                return 0;
            }
            // sys.boot_completed always reads "1" here, even right after a reboot. On a phone this
            // property stays empty until booting ends.
            string value = a[0] == "sys.boot_completed" ? "1" : phone.Prop(a[0]);
            io.Out.WriteLine(value == "" && a.Count > 1 ? a[1] : value);
            return 0;
        }

        static int Setprop(List<string> a, Io io)
        {
            if (a.Count < 2) return Fail(io, "usage: setprop NAME VALUE");
            if (a[0].StartsWith("ro.") && phone.Prop(a[0]) != "" || a[0].StartsWith("ro.product") || a[0].StartsWith("ro.build"))
                return Fail(io, $"Failed to set property '{a[0]}' to '{a[1]}'.\nSee dmesg for error reason.");
            phone.Set("prop." + a[0], a[1]);
            return 0;
        }

        static int Ip(List<string> a, Io io)
        {
            if (a.Count == 0 || !"addr address a".Split(' ').Contains(a.SkipWhile(x => x.StartsWith("-")).FirstOrDefault() ?? ""))
                return Fail(io, "Usage: ip [ OPTIONS ] OBJECT { COMMAND | help }", 255);
            string dev = a.Contains("dev") ? a[a.IndexOf("dev") + 1] : a.Count > 2 && a[1] == "show" ? a[2] : null;
            if (dev != null && dev != "wlan0" && dev != "lo")
                return Fail(io, $"Device \"{dev}\" does not exist.");
            if (dev == null || dev == "lo")
            {
                io.Out.WriteLine("1: lo: <LOOPBACK,UP,LOWER_UP> mtu 65536 qdisc noqueue state UNKNOWN group default qlen 1000");
                io.Out.WriteLine("    link/loopback 00:00:00:00:00:00 brd 00:00:00:00:00:00");
                io.Out.WriteLine("    inet 127.0.0.1/8 scope host lo");
                io.Out.WriteLine("       valid_lft forever preferred_lft forever");
            }
            if (dev == null || dev == "wlan0")
            {
                string[] net = phone.Get("wlan0").Split('/');
                int prefix = net.Length > 1 ? int.Parse(net[1]) : 24;
                var bytes = System.Net.IPAddress.Parse(net[0]).GetAddressBytes();
                uint ip = (uint)(bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3]);
                uint broadcast = ip | (prefix >= 32 ? 0u : (uint.MaxValue >> prefix));
                io.Out.WriteLine("32: wlan0: <BROADCAST,MULTICAST,UP,LOWER_UP> mtu 1500 qdisc mq state UP group default qlen 3000");
                io.Out.WriteLine("    link/ether 02:00:00:44:55:66 brd ff:ff:ff:ff:ff:ff");
                io.Out.WriteLine($"    inet {net[0]}/{prefix} brd {broadcast >> 24}.{(broadcast >> 16) & 255}.{(broadcast >> 8) & 255}.{broadcast & 255} scope global wlan0");
                io.Out.WriteLine("       valid_lft forever preferred_lft forever");
            }
            return 0;
        }

        // ----- package manager -----

        static string TakeUser(List<string> a)
        {
            int i = a.IndexOf("--user");
            if (i < 0 || i + 1 >= a.Count) return "0";
            string u = a[i + 1];
            a.RemoveRange(i, 2);
            return u == "current" || u == "all" ? "0" : u;
        }

        static int Unknown(Io io, string verb, string name) => Fail(io, $"Exception occurred while executing '{verb}':\njava.lang.IllegalArgumentException: Unknown package: {name}", 255);

        static int Pm(List<string> a, Io io)
        {
            if (a.Count == 0) return Fail(io, "usage: pm list packages | path | disable-user | disable | enable | uninstall | install-existing | grant | revoke | clear");
            string verb = a[0];
            a = a.Skip(1).ToList();
            bool forUser = a.Contains("--user");
            string user = TakeUser(a);
            if (user != "0")
                return Fail(io, $"Error: user {user} does not exist", 255);
            string name = a.LastOrDefault(x => !x.StartsWith("-")) ?? "";
            Package p = phone.Find(name);
            switch (verb)
            {
                case "list":
                    if (a.Count > 0 && a[0] == "users") { io.Out.WriteLine("Users:\n\tUserInfo{0:Owner:c13} running"); return 0; }
                    if (a.Count == 0 || a[0] != "packages") return Fail(io, "Error: unknown list type '" + (a.Count > 0 ? a[0] : "") + "'");
                    return ListPackages(a.Skip(1).ToList(), io);
                case "path":
                    if (p == null || !p.Installed) return 1;
                    io.Out.WriteLine("package:" + p.BaseApk);
                    foreach (string split in p.Splits) io.Out.WriteLine($"package:{p.CodeDir}/split_{split}.apk");
                    return 0;
                case "disable-user":
                case "disable":
                case "enable":
                    if (p == null) return Unknown(io, verb, name);
                    if (verb == "disable" && phone.Get("root") != "true")
                        return Fail(io, $"Exception occurred while executing 'disable':\njava.lang.SecurityException: Shell cannot change component state for {name}/null to 2", 255);
                    p.State = verb == "enable" ? "enabled" : verb == "disable" ? "disabled" : "disabled-user";
                    if (!p.Enabled) phone.Running = phone.Running.Where(r => r != name).ToList();
                    phone.Log('I', "PackageManager", $"Package {name} new state: {p.State}");
                    io.Out.WriteLine($"Package {name} new state: {p.State}");
                    return 0;
                case "uninstall":
                    return Uninstall(p, name, a.Contains("-k"), forUser, io);
                case "install-existing":
                    if (p == null) { io.Out.WriteLine($"android.content.pm.PackageManager$NameNotFoundException: Package {name} doesn't exist"); return 1; }
                    p.Installed = true;
                    phone.Log('I', "PackageManager", $"Package {name} installed for user: 0");
                    io.Out.WriteLine($"Package {name} installed for user: 0");
                    return 0;
                case "grant":
                case "revoke":
                    if (a.Count < 2) return Fail(io, $"Error: no permission specified");
                    p = phone.Find(a[0]);
                    if (p == null) return Unknown(io, verb, a[0]);
                    if (!p.Requests(a[1]))
                        return Fail(io, $"Exception occurred while executing '{verb}':\njava.lang.SecurityException: Package {a[0]} has not requested permission {a[1]}", 255);
                    if (verb == "grant" && !p.Granted.Contains(a[1])) p.Granted.Add(a[1]);
                    if (verb == "revoke") p.Granted.Remove(a[1]);
                    return 0;
                case "clear":
                    if (p == null) { io.Out.WriteLine("Failed"); return 1; }
                    p.DataBytes = 0;
                    p.CacheBytes = 0;
                    p.Granted.Clear();
                    string data = phone.HostPath("/data/data/" + name);
                    if (Directory.Exists(data)) Directory.Delete(data, true);
                    Directory.CreateDirectory(data);
                    io.Out.WriteLine("Success");
                    return 0;
                default:
                    return Fail(io, $"Unknown command: {verb}", 255);
            }
        }

        /// <summary>
        /// pm list packages: -d disabled, -e enabled, -s system, -3 third party, -u with the apps
        /// uninstalled for the user, -f with the apk path, -i with the installer, an optional
        /// text filter.
        /// </summary>
        static int ListPackages(List<string> a, Io io)
        {
            string flags = string.Concat(a.Where(x => x.StartsWith("-") && !x.StartsWith("--")));
            bool versions = a.Contains("--show-versioncode");
            string filter = a.FirstOrDefault(x => !x.StartsWith("-")) ?? "";
            foreach (Package p in phone.Packages)
            {
                if (!p.Installed && !flags.Contains("u")) continue;
                if (flags.Contains("d") && p.Enabled || flags.Contains("e") && !p.Enabled) continue;
                if (flags.Contains("s") && !p.IsSystem || flags.Contains("3") && p.IsSystem) continue;
                if (!p.Name.Contains(filter)) continue;
                io.Out.WriteLine("package:" + (flags.Contains("f") ? p.BaseApk + "=" : "") + p.Name
                    + (versions ? " versionCode:" + p.VersionCode : "") + (flags.Contains("i") ? "  installer=" + (p.IsSystem ? "null" : "com.android.vending") : ""));
            }
            return 0;
        }

        /// <summary>
        /// A system app can only be removed for the user (it stays on /system, listed with -u and
        /// back with install-existing); a user app is removed, or kept with its data with -k.
        /// </summary>
        static int Uninstall(Package p, string name, bool keep, bool forUser, Io io)
        {
            if (p == null || !p.Installed)
            {
                io.Out.WriteLine("Failure [DELETE_FAILED_INTERNAL_ERROR]");
                return 1;
            }
            if (p.IsSystem && !forUser && phone.Get("root") != "true")
            {
                io.Out.WriteLine("Failure [DELETE_FAILED_INTERNAL_ERROR]");
                return 1;
            }
            phone.Running = phone.Running.Where(r => r != name).ToList();
            if (p.IsSystem || keep)
                p.Installed = false;
            else
            {
                phone.Packages.Remove(p);
                foreach (string dir in new[] { p.CodeDir, "/data/data/" + name })
                    if (Directory.Exists(phone.HostPath(dir))) Directory.Delete(phone.HostPath(dir), true);
            }
            phone.Log('I', "PackageManager", $"Uninstalled {name} keepData={keep} forUser={forUser}");
            io.Out.WriteLine("Success");
            return 0;
        }

        // ----- activities -----

        static int Am(List<string> a, Io io)
        {
            string verb = a.Count > 0 ? a[0] : "";
            a = a.Skip(1).ToList();
            TakeUser(a);
            if (verb == "get-current-user")
            {
                io.Out.WriteLine("0");
                return 0;
            }
            if (verb == "force-stop" || verb == "kill")
            {
                string stopped = a.LastOrDefault() ?? "";
                if (phone.Running.Contains(stopped)) phone.Log('I', "ActivityManager", $"Force stopping {stopped} appid=10{Math.Abs(stopped.GetHashCode()) % 1000:D3} user=0: from pid 4242");
                phone.Running = phone.Running.Where(r => r != stopped).ToList();
                return 0;
            }
            if (verb != "start" && verb != "start-activity")
                return Fail(io, $"Error: unknown command '{verb}'");
            string component = null, action = null;
            bool stopFirst = false;
            var extras = new Dictionary<string, string>();
            for (int i = 0; i < a.Count; i++)
            {
                if (a[i] == "-n" && i + 1 < a.Count) component = a[++i];
                else if (a[i] == "-a" && i + 1 < a.Count) action = a[++i];
                else if (a[i] == "-S") stopFirst = true;
                else if (Regex.IsMatch(a[i], "^--e[sizlfb]?$") && i + 2 < a.Count) { extras[a[i + 1]] = a[i + 2]; i += 2; }
                else if ((a[i] == "-c" || a[i] == "-d" || a[i] == "-t" || a[i] == "-f") && i + 1 < a.Count) i++;
                else if (!a[i].StartsWith("-")) component = component ?? a[i];
            }
            if (component == null)
                return Fail(io, "Error: Activity not started, unable to resolve Intent { act=" + (action ?? "null") + " }");
            string name = component.Split('/')[0];
            string activity = component.Contains("/") ? component.Substring(name.Length + 1) : ".MainActivity";
            Package p = phone.Find(name);
            io.Out.WriteLine($"Starting: Intent {{ {(action != null ? "act=" + action + " " : "")}cmp={name}/{activity} }}");
            // Only the package is checked, so any activity name in the component is accepted and
            // started. am on a phone fails when the package has no such activity.
            if (p == null || !p.Installed || !p.Enabled)
                return Fail(io, $"Error: Activity class {{{name}/{activity}}} does not exist.");
            if (stopFirst) phone.Running = phone.Running.Where(r => r != name).ToList();
            if (!phone.Running.Contains(name))
                phone.Log('I', "ActivityManager", $"Start proc {4000 + Math.Abs(name.GetHashCode()) % 5000}:{name}/u0a{Math.Abs(name.GetHashCode()) % 300} for activity {name}/{activity}");
            phone.Running = phone.Running.Concat(new[] { name }).ToList();
            p.LastUsed = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            if (name == Bridge.PackageName)
                Bridge.Run(phone, extras);
            return 0;
        }

        static int Dumpsys(List<string> a, Io io)
        {
            if (a.Count > 0 && a[0] == "battery")
            {
                bool usb = phone.Get("state") != "detached";
                io.Out.WriteLine("Current Battery Service state:");
                io.Out.WriteLine("  AC powered: false");
                io.Out.WriteLine($"  USB powered: {usb.ToString().ToLower()}");
                io.Out.WriteLine("  Wireless powered: false");
                // Apart from the power source and the level, the battery values printed here are
                // fixed and do not change.
                io.Out.WriteLine($"  status: {(usb ? "2" : "3")}");
                io.Out.WriteLine("  health: 2");
                io.Out.WriteLine("  present: true");
                io.Out.WriteLine($"  level: {phone.Get("battery.level", "78")}");
                io.Out.WriteLine("  scale: 100");
                io.Out.WriteLine("  voltage: 4123");
                io.Out.WriteLine("  temperature: 301");
                io.Out.WriteLine("  technology: Li-ion");
                return 0;
            }
            if (a.Count == 0 || a[0] != "package")
                return Fail(io, "Can't find service: " + (a.Count > 0 ? a[0] : ""));
            var packages = a.Count > 1 ? phone.Packages.Where(p => p.Name == a[1]).ToList() : phone.Packages;
            if (packages.Count == 0)
            {
                io.Out.WriteLine("Unable to find package: " + a[1]);
                return 0;
            }
            io.Out.WriteLine("Packages:");
            foreach (Package p in packages)
            {
                int uid = 10000 + Math.Abs(p.Name.GetHashCode()) % 300;
                io.Out.WriteLine($"  Package [{p.Name}] ({Math.Abs(p.Name.GetHashCode()):x}):");
                io.Out.WriteLine($"    userId={uid}");
                io.Out.WriteLine($"    codePath={p.CodeDir}");
                // targetSdk shows the phone's SDK level for every package, not the package's own.
                // userId and the hex id after the name come from a hash of the package name.
                io.Out.WriteLine($"    versionCode={p.VersionCode} minSdk={p.MinSdk} targetSdk={phone.Sdk}");
                io.Out.WriteLine($"    versionName={p.VersionName}");
                io.Out.WriteLine($"    flags=[ {(p.IsSystem ? "SYSTEM " : "")}HAS_CODE ALLOW_CLEAR_USER_DATA ]");
                io.Out.WriteLine($"    dataDir=/data/user/0/{p.Name}");
                io.Out.WriteLine("    requested permissions:");
                foreach (string perm in p.Requested.Where(x => x != "*")) io.Out.WriteLine("      " + perm);
                int enabled = p.State == "enabled" ? 0 : p.State == "disabled" ? 2 : 3;
                io.Out.WriteLine($"    User 0: ceDataInode=0 installed={p.Installed.ToString().ToLower()} hidden=false suspended=false stopped={(!phone.Running.Contains(p.Name)).ToString().ToLower()} notLaunched={(p.LastUsed == 0).ToString().ToLower()} enabled={enabled} instant=false virtual=false");
                io.Out.WriteLine("      runtime permissions:");
                foreach (string perm in p.Granted) io.Out.WriteLine($"        {perm}: granted=true");
            }
            return 0;
        }

        // ----- screen, settings, input -----

        static (int, int) ScreenSize()
        {
            string[] s = phone.Get("wm.size", phone.Get("screen")).Split('x');
            return (int.Parse(s[0]), int.Parse(s[1]));
        }

        static int Screencap(List<string> a, Io io)
        {
            string file = a.FirstOrDefault(x => !x.StartsWith("-"));
            var (width, height) = ScreenSize();
            bool on = phone.Get("display") != "off";
            // The image is a plain fill with a bar at the top, not the screen's content, and it is
            // always PNG. screencap on a phone writes raw pixels unless -p is given or the file
            // name ends in .png.
            using (var bmp = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(on ? Color.FromArgb(32, 40, 56) : Color.Black);
                if (on) g.FillRectangle(Brushes.DimGray, 0, 0, width, Math.Max(1, height / 30));
                var ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Png);
                if (file == null)
                {
                    io.Out.Flush();
                    ms.WriteTo(io.Bin);
                    return 0;
                }
                if (Adb.Denied(file, true) || !Directory.Exists(Path.GetDirectoryName(phone.HostPath(file))))
                    return Fail(io, $"Error opening file: {file} ({(Adb.Denied(file, true) ? "Permission denied" : "No such file or directory")})");
                File.WriteAllBytes(phone.HostPath(file), ms.ToArray());
            }
            return 0;
        }

        static int Wm(List<string> a, Io io)
        {
            string what = a.Count > 0 ? a[0] : "";
            if (what != "size" && what != "density")
                return Fail(io, "usage: wm size [WxH|reset] | wm density [N|reset]");
            string physical = phone.Get(what == "size" ? "screen" : "density"), key = "wm." + what;
            if (a.Count == 1)
            {
                io.Out.WriteLine($"Physical {what}: {physical}");
                if (phone.Get(key) != "") io.Out.WriteLine($"Override {what}: {phone.Get(key)}");
                return 0;
            }
            if (a[1] == "reset") { phone.Remove(key); return 0; }
            if (!Regex.IsMatch(a[1], what == "size" ? "^\\d{2,5}x\\d{2,5}$" : "^\\d{2,4}$"))
                return Fail(io, $"Error: bad {what} {a[1]}");
            phone.Set(key, a[1]);
            return 0;
        }

        static int Settings(List<string> a, Io io)
        {
            if (a.Count < 2) return Fail(io, "usage: settings [get|put|delete|list] NAMESPACE [KEY [VALUE]]");
            if (!new[] { "system", "secure", "global" }.Contains(a[1])) return Fail(io, $"Invalid namespace '{a[1]}'");
            string prefix = "setting." + a[1] + ".";
            switch (a[0])
            {
                case "get":
                    string v = a.Count > 2 ? phone.Values.FirstOrDefault(x => x.Key == prefix + a[2]).Value : null;
                    io.Out.WriteLine(v ?? "null");
                    return 0;
                case "put":
                    if (a.Count < 4) return Fail(io, "Error: put requires a key and a value");
                    phone.Set(prefix + a[2], string.Join(" ", a.Skip(3)));
                    return 0;
                case "delete":
                    bool had = a.Count > 2 && phone.Values.Any(x => x.Key == prefix + a[2]);
                    if (had) phone.Remove(prefix + a[2]);
                    io.Out.WriteLine($"Deleted {(had ? 1 : 0)} rows");
                    return 0;
                case "list":
                    foreach (var x in phone.Values.Where(x => x.Key.StartsWith(prefix))) io.Out.WriteLine(x.Key.Substring(prefix.Length) + "=" + x.Value);
                    return 0;
            }
            return Fail(io, "Invalid command: " + a[0]);
        }

        static readonly Dictionary<string, int> KeyCodes = new Dictionary<string, int>
        {
            { "HOME", 3 }, { "BACK", 4 }, { "CALL", 5 }, { "VOLUME_UP", 24 }, { "VOLUME_DOWN", 25 }, { "POWER", 26 },
            { "CAMERA", 27 }, { "ENTER", 66 }, { "MENU", 82 }, { "APP_SWITCH", 187 }, { "WAKEUP", 224 }, { "SLEEP", 223 }
        };

        static int Input(List<string> a, Io io)
        {
            string verb = a.Count > 0 ? a[0] : "";
            if (verb == "keyevent")
            {
                foreach (string key in a.Skip(1).Where(k => !k.StartsWith("--")))
                {
                    string name = key.ToUpperInvariant().Replace("KEYCODE_", "");
                    // Only numbers and the names in KeyCodes are known here. Other key names that
                    // Android accepts, such as KEYCODE_A, fail as unknown.
                    int code = int.TryParse(name, out int n) ? n : KeyCodes.TryGetValue(name, out int c) ? c : -1;
                    if (code < 0) return Fail(io, $"Error: Unknown keycode: {key}");
                    if (code == 26) phone.Set("display", phone.Get("display") == "off" ? "on" : "off");
                    if (code == 224) phone.Set("display", "on");
                    if (code == 223) phone.Set("display", "off");
                    phone.Log('I', "InputDispatcher", $"Delivering key event keycode={code} to focused window; display={phone.Get("display")}");
                }
                return 0;
            }
            // text, tap and swipe are only written to the log; they change nothing on the phone.
            if (verb == "text" || verb == "tap" || verb == "swipe")
            {
                phone.Log('I', "InputDispatcher", "input " + string.Join(" ", a));
                return 0;
            }
            return Fail(io, "Usage: input [keyevent|text|tap|swipe] ...");
        }

        /// <summary>
        /// Reboots a phone: "" system, recovery, bootloader (or fastboot), download, -p or shutdown
        /// powers off. Its adb-over-network port and connections end, running apps stop and the
        /// log starts anew.
        /// </summary>
        public static void Reboot(Host h, Phone p, string mode)
        {
            string next = mode == "recovery" ? "recovery" : mode == "bootloader" || mode == "fastboot" ? "bootloader"
                : mode == "download" ? "download" : mode == "-p" || mode == "shutdown" ? "off" : "device";
            p.Set("mode", next);
            p.Set("tcpip", "0");
            p.Remove("prop.service.adb.tcp.port");
            p.Set("display", "on");
            p.Running = new List<string>();
            h.Connected.RemoveAll(x => x.Split(':')[0] == p.Ip);
            p.Set("boots", (int.TryParse(p.Get("boots"), out int b) ? b + 1 : 1).ToString());
            File.WriteAllText(Path.Combine(p.Folder, "logcat.txt"), "");
            if (next == "device")
                p.Log('I', "boot", "Boot completed: " + p.Prop("ro.build.fingerprint"));
        }

        // ----- logs and processes -----

        const string Levels = "VDIWEFS";

        /// <summary>
        /// logcat: -d prints the buffer and ends, -c clears it, -t N the last N lines, filters
        /// TAG:LEVEL and *:LEVEL (-s = *:S). Without -d it goes on printing new lines until the
        /// adb server is killed or the phone reboots, as adb logcat does.
        /// </summary>
        static int Logcat(List<string> a, Io io, bool follow)
        {
            string file = Path.Combine(phone.Folder, "logcat.txt");
            if (a.Contains("-c")) { File.WriteAllText(file, ""); return 0; }
            // When follow is false, as with a pipe or a redirect, logcat prints the buffer and
            // ends. logcat on a phone keeps streaming into the pipe or file until it is stopped.
            bool dump = a.Contains("-d") || !follow;
            int tail = a.Contains("-t") && a.IndexOf("-t") + 1 < a.Count && int.TryParse(a[a.IndexOf("-t") + 1], out int t) ? t : -1;
            if (tail >= 0) dump = true;
            var specs = new Dictionary<string, int>();
            if (a.Contains("-s")) specs["*"] = Levels.IndexOf('S');
            for (int i = 0; i < a.Count; i++)
            {
                if ((a[i] == "-v" || a[i] == "-b" || a[i] == "-t" || a[i] == "-f") && i + 1 < a.Count) { i++; continue; }
                Match m = Regex.Match(a[i], "^([^-:][^:]*):([VDIWEFS])$");
                if (m.Success) specs[m.Groups[1].Value] = Levels.IndexOf(m.Groups[2].Value[0]);
                else if (!a[i].StartsWith("-") && !a[i].Contains(":")) specs[a[i]] = 0;
            }
            bool Pass(string line)
            {
                Match m = Regex.Match(line, "^\\S+ \\S+\\s+\\d+\\s+\\d+ ([VDIWEF]) (.*?)\\s*: ");
                if (!m.Success) return specs.Count == 0;
                int level = Levels.IndexOf(m.Groups[1].Value[0]);
                string tag = m.Groups[2].Value;
                int min = specs.TryGetValue(tag, out int x) ? x : specs.TryGetValue("*", out int y) ? y : 0;
                return level >= min;
            }
            string[] lines = File.ReadAllText(file).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            var shown = lines.Where(Pass).ToList();
            if (tail >= 0) shown = shown.Skip(Math.Max(0, shown.Count - tail)).ToList();
            io.Out.WriteLine("--------- beginning of main");
            foreach (string l in shown) io.Out.WriteLine(l);
            if (dump) return 0;
            long generation = host.Generation;
            long seen = new FileInfo(file).Length;
            Adb.After = () =>
            {
                using (Stream stdout = Console.OpenStandardOutput())
                {
                    while (Host.ReadGeneration() == generation && File.Exists(file))
                    {
                        Thread.Sleep(200);
                        long size = new FileInfo(file).Length;
                        if (size < seen) return 0;
                        if (size == seen) continue;
                        using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            fs.Seek(seen, SeekOrigin.Begin);
                            var reader = new StreamReader(fs);
                            string text = reader.ReadToEnd();
                            seen = size;
                            foreach (string l in text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(Pass))
                            {
                                byte[] b = Encoding.UTF8.GetBytes(l + "\n");
                                stdout.Write(b, 0, b.Length);
                                stdout.Flush();
                            }
                        }
                    }
                }
                return 0;
            };
            return 0;
        }

        /// <summary>
        /// top: -n N snapshots of the process table, one each -d seconds (default 3); without -n,
        /// when its output goes straight to the console, it goes on until it is ended.
        /// </summary>
        static int Top(List<string> a, Io io, bool follow)
        {
            // Piped or redirected top without -n shows a single snapshot, while top on a phone
            // keeps printing until stopped. Each snapshot is a task count and the ps table,
            // without top's CPU and memory columns.
            int count = a.Contains("-n") && a.IndexOf("-n") + 1 < a.Count && int.TryParse(a[a.IndexOf("-n") + 1], out int n) ? n : follow ? -1 : 1;
            double delay = a.Contains("-d") && a.IndexOf("-d") + 1 < a.Count && double.TryParse(a[a.IndexOf("-d") + 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double d) ? d : 3;
            for (int i = 0; i < Math.Max(1, count); i++)
            {
                if (i > 0) Thread.Sleep((int)(delay * 1000));
                io.Out.WriteLine($"Tasks: {3 + phone.Running.Count} total,   1 running");
                Ps(io);
            }
            string serial = phone.Serial;
            if (count < 0)
                Adb.After = () =>
                {
                    while (true)
                    {
                        Thread.Sleep((int)(delay * 1000));
                        using (Host h = Host.Open())
                        {
                            Phone p = h.Phones.FirstOrDefault(x => x.Serial == serial && x.Get("mode") == "device");
                            if (p == null) return 1;
                            Execute(h, p, "top -n 1", false);
                        }
                    }
                };
            return 0;
        }

        static int Ps(Io io)
        {
            io.Out.WriteLine("USER           PID  PPID     VSZ    RSS WCHAN            ADDR S NAME");
            io.Out.WriteLine("root             1     0   98412   4120 0                   0 S init");
            io.Out.WriteLine("system        1337     1 6174212 198340 0                   0 S system_server");
            // ps lists only init, system_server, com.android.systemui when it is installed and
            // enabled, and the running apps. Their UID, PID and RSS come from a hash of the name,
            // not from a phone's full process table.
            foreach (string name in phone.Packages.Where(p => p.Name == "com.android.systemui" && p.Installed && p.Enabled).Select(p => p.Name).Concat(phone.Running))
                io.Out.WriteLine($"u0_a{Math.Abs(name.GetHashCode()) % 300,-10} {4000 + Math.Abs(name.GetHashCode()) % 5000,5}   700 5412344 {90000 + Math.Abs(name.GetHashCode()) % 90000,6} 0                   0 S {name}");
            return 0;
        }
    }
}
