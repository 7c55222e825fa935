// Stand-in for the WScript.Shell COM object (IWshRuntimeLibrary.WshShell and IWshShortcut) that
// Shortcut.CreateDesktopShortcut uses on Windows. Mono has no such object, and creating it aborts
// the runtime, so off Windows Shortcut takes this one instead. Save writes the shortcut's fields as
// "Name=value" lines into the .lnk file the caller names. Linked into midavik by MidaVik.csproj.
using System.IO;
using IWshRuntimeLibrary;

namespace MidaVik
{
    class WshShellStandIn : WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new ShortcutStandIn { FullName = PathLink };
        }

        class ShortcutStandIn : IWshShortcut
        {
            public string FullName { get; set; }
            public string Description { get; set; }
            public string TargetPath { get; set; }
            public int WindowStyle { get; set; }
            public string WorkingDirectory { get; set; }
            public void _VtblGap1_2() { }
            public void _VtblGap2_5() { }
            public void _VtblGap3_1() { }

            public void Save()
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FullName));
                File.WriteAllLines(FullName, new[] { "TargetPath=" + TargetPath, "WorkingDirectory=" + WorkingDirectory,
                    "Description=" + Description, "WindowStyle=" + WindowStyle });
            }
        }
    }
}
