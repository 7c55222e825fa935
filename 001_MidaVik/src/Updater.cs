using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace MidaVik
{
    public class Updater
    {
        private static string processName = "ADBAppControl";
        /// <summary>
        /// A null value becomes "adb\tmp", and the constructor reads folderUpdate before any caller
        /// can set this property.
        /// </summary>
        public string UpdateFolder { get { return folderUpdate; } set { if (value == null) value = "adb\\tmp"; folderUpdate = value; } }
        public string ACExecutable { get; set; }
        public int Progress { get; set; }
        public int FilesToUpdate { get; set; }

        public string MODE { get; set; }

        string folderUpdate = "update";
        /// <summary>
        /// GetTempPath ends with a separator, so this gives for example %TEMP%\adac.
        /// </summary>
        string updateDir = Path.GetTempPath() + "adac";
        /// <summary>
        /// Removing the trailing "\adb" lets an updater that runs from the adb subfolder target the
        /// main install folder.
        /// </summary>
        string currentDir  = Regex.Replace(Path.GetDirectoryName(Application.ExecutablePath), Regex.Escape(Path.DirectorySeparatorChar + "adb") + "$", "");
        string InstallPath { get; set; }

        /// <summary>
        /// only for installation mode
        /// </summary>
        public Updater(Localization Loc, string mode, string installPath = null)
        {
            MODE = mode;
            InstallPath = installPath;
            // Install mode targets the chosen install path, while update mode targets the folder
            // found from the executable's location.
            if(MODE == "install") ACExecutable = installPath + "\\" + processName + ".exe";
            else  ACExecutable = currentDir + "\\" + processName + ".exe";
            
            // Counts the copied files; the copy loop sets -1 when finished.
            this.Progress = 0;

            string[] files = GetFiles();
            if (files == null)
            {
                // The value -1 marks a missing update folder: no copy starts and GetProgress then
                // reports 0.
                FilesToUpdate = -1; return;
            }else
            FilesToUpdate = files.Count();

            CopyFiles(files);
        }
        public static void StopAC()
        {
            // GetProcessesByName takes names without ".exe", and every matching instance is
            // killed, including any adb server, so their files are not held open during the copy.
            var processes = Process.GetProcessesByName(processName);
            if(processes.Length > 0)
            {
                foreach(Process p in processes)
                {
                    p.Kill();
                }
            }
            // Close adb background process
            var adbprocesses = Process.GetProcessesByName("adb");
            if (adbprocesses.Length > 0)
            {
                foreach (Process p in adbprocesses)
                {
                    p.Kill();
                }
            }
        }
        public void StartAC(string path = null)
        {
            try
            {
                if (path == null)
                    Process.Start(ACExecutable);
                else
                    Process.Start(path + "\\ADBAppControl.exe");
            }
            catch { }
        }
        private string[] GetFiles()
        {
            if (Directory.Exists(updateDir + Path.DirectorySeparatorChar + folderUpdate))
            {
                return Directory.GetFiles(updateDir + Path.DirectorySeparatorChar + folderUpdate, "*", SearchOption.AllDirectories);
            }
            else
            return null;
        }
        async private void CopyFiles(string[] files)
        {
            string[] dirs = Directory.GetDirectories(updateDir + Path.DirectorySeparatorChar + folderUpdate, "*", SearchOption.AllDirectories);
         
            var copyDir = MODE == "install" ? InstallPath : currentDir;
            foreach (string dir in dirs)
            {
                string dirPath = dir.Replace(updateDir + Path.DirectorySeparatorChar + folderUpdate, copyDir);
                // Create folder path
                if (!Directory.Exists(dirPath)) Directory.CreateDirectory(dirPath);
            }

            foreach (string item in files)
            {
                string destPath = item.Replace(updateDir + Path.DirectorySeparatorChar + folderUpdate, copyDir);

                // If update exe file, rename old exe file.
                if (destPath.Contains(Application.ProductName + ".exe"))
                {
                    // The new copy of this program's own executable is written beside it as "_"
                    // plus its name, since Windows does not let a running executable be
                    // overwritten.
                    destPath = Path.Combine(Path.GetDirectoryName(destPath), "_" + Path.GetFileName(destPath));
                }
                try
                {
                    // Yields to the caller before each file, so N files take at least N × 250 ms
                    // and GetProgress can be polled between them.
                    await Task.Delay(250);
                    File.Copy(item, destPath, true);
                    Progress++;
                }
                catch (Exception)
                {
                    MessageBox.Show("Cannot copy " + item + "\r\n\r\n Try to disable your antivirus.");
                    // Exit ends the whole process with code 0, leaving the files already copied in
                    // place and the update folder undeleted.
                    Environment.Exit(0); return;
                }
            }
            Progress = -1;
            RemoveUpdate();
        }

        private void RemoveUpdate()
        {
            if(Directory.Exists(updateDir + Path.DirectorySeparatorChar + folderUpdate)) Directory.Delete(updateDir + Path.DirectorySeparatorChar + folderUpdate, true);
        }

        public int GetProgress()
        {
            // Percent of the files copied: 100 once the copy has finished (-1), 0 with no files.
            if (Progress == -1) return 100;
            if (FilesToUpdate <= 0) return 0;
            // Integer division rounds down, so 3 of 8 files gives 37.
            return Progress * 100 / FilesToUpdate;
        }
    }
}
