// Stands in for: cmd.exe, the Windows command interpreter, as AdbClient starts it:
// cmd.exe /c "<adb folder>\adb.exe <arguments> [> file]" (README "Stand-ins", stubs/Device). adb.exe copied as
// cmd.exe runs this. It runs the named program with the arguments and waits for it; as cmd does, it applies
// >, >>, 2> and 2>&1 outside double quotes on the PC (so `shell echo x > /sdcard/f` writes a PC file, not one on
// the phone). Mono hands the command over already split, so quotes of the program's text are gone by then.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace DeviceStub
{
    static class Cmd
    {
        public static int Run(string[] argv)
        {
            var args = argv.ToList();
            if (args.Count > 0 && (args[0].ToLowerInvariant() == "/c" || args[0].ToLowerInvariant() == "/k"))
                args.RemoveAt(0);
            string line = string.Join(" ", args).Trim();
            if (line.Length > 1 && line[0] == '"' && line[line.Length - 1] == '"')
                line = line.Substring(1, line.Length - 2);

            // Words, keeping double-quoted parts together; redirections outside quotes.
            var words = new List<string>();
            string outFile = null;
            bool append = false, errToOut = false, errNull = false;
            var cur = new StringBuilder();
            bool quoted = false, has = false;
            string pending = null;
            void Flush()
            {
                if (!has) return;
                string w = cur.ToString();
                if (pending == ">" || pending == ">>") { outFile = w; append = pending == ">>"; }
                else if (pending == "2>") errNull = true;
                else words.Add(w);
                pending = null;
                cur.Clear();
                has = false;
            }
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"') { quoted = !quoted; has = true; }
                else if (!quoted && char.IsWhiteSpace(c)) Flush();
                else if (!quoted && c == '>')
                {
                    string op = ">";
                    if (has && (cur.ToString() == "1" || cur.ToString() == "2")) { op = cur.ToString() == "2" ? "2>" : ">"; cur.Clear(); has = false; }
                    Flush();
                    if (i + 1 < line.Length && line[i + 1] == '>') { op = ">>"; i++; }
                    if (op == "2>" && i + 2 < line.Length && line[i + 1] == '&' && line[i + 2] == '1') { errToOut = true; i += 2; continue; }
                    pending = op;
                }
                else { cur.Append(c); has = true; }
            }
            Flush();
            if (words.Count == 0)
                return 0;

            // The program's path may hold blanks: it runs up to the first word ending in .exe.
            int end = words.FindIndex(w => w.ToLowerInvariant().EndsWith(".exe"));
            if (end < 0) end = 0;
            string program = Adb.PcPath(string.Join(" ", words.Take(end + 1)));
            if (!File.Exists(program))
            {
                Console.Error.WriteLine($"'{program}' is not recognized as an internal or external command,");
                Console.Error.WriteLine("operable program or batch file.");
                return 1;
            }
            var info = new ProcessStartInfo
            {
                FileName = program,
                Arguments = string.Join(" ", words.Skip(end + 1).Select(w => "\"" + w.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("$", "\\$").Replace("`", "\\`") + "\"")),
                UseShellExecute = false,
                RedirectStandardOutput = outFile != null,
                RedirectStandardError = errNull || (errToOut && outFile != null)
            };
            using (Process p = Process.Start(info))
            {
                Stream target = null;
                if (outFile != null)
                {
                    string file = Adb.PcPath(outFile);
                    target = new FileStream(file, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                }
                var pumps = new List<Thread>();
                object gate = new object();
                void Pump(Stream from, Stream to)
                {
                    var t = new Thread(() =>
                    {
                        var buffer = new byte[4096];
                        int n;
                        while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
                            if (to != null) lock (gate) { to.Write(buffer, 0, n); to.Flush(); }
                    });
                    t.Start();
                    pumps.Add(t);
                }
                if (info.RedirectStandardOutput) Pump(p.StandardOutput.BaseStream, target);
                if (info.RedirectStandardError) Pump(p.StandardError.BaseStream, errNull ? null : target);
                p.WaitForExit();
                foreach (Thread t in pumps) t.Join();
                target?.Dispose();
                return p.ExitCode;
            }
        }
    }
}
