// Stand-in for the programs that MidaVik starts: ADBAppControl.exe (after an install or update)
// and driverinstaller.exe (driver mode). Copied under those names, it appends a line
// "<its file name> <arguments>" to started.log beside itself, so a run shows what was started.
using System;
using System.IO;
using System.Reflection;

static class Launched
{
    static void Main(string[] args)
    {
        string exe = Assembly.GetEntryAssembly().Location;
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "started.log"),
            Path.GetFileName(exe) + " " + string.Join(" ", args) + Environment.NewLine);
    }
}
