/*
 * Creates an "ADB AppControl.lnk" file on the current user's desktop that starts the given
 * executable in its own folder. It uses the COM shell object on Windows NT and another WshShell
 * implementation elsewhere.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using IWshRuntimeLibrary;

namespace MidaVik
{
    public class Shortcut
    {
        public static void CreateDesktopShortcut(string exePath)
        {
            Type t = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8"));
            // Mono has no WScript.Shell and aborts when asked for it: off Windows the stand-in
            // (stubs/Shortcut) writes the shortcut.
            WshShell shell = Environment.OSVersion.Platform == PlatformID.Win32NT ? (WshShell)Activator.CreateInstance(t) : new WshShellStandIn();

            IWshShortcut shortcut = shell.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\ADB AppControl.lnk") as IWshShortcut;

            shortcut.TargetPath = exePath;
            shortcut.WindowStyle = 1;
            shortcut.Description = "ADB AppControl - android apps manager";
            // Path.GetDirectoryName gives the folder holding exePath; for example
            // C:\AC\ADBAppControl.exe gives C:\AC.
            shortcut.WorkingDirectory = Path.GetDirectoryName(exePath);
            shortcut.Save();
        }
    }
}
