using System.IO;
using System.Windows.Forms;

namespace AdbAppControl
{
    /// <summary>
    /// Start-up values fixed before the main form exists.
    /// </summary>
    public static class FormStartup
    {
        /// <summary>
        /// The folder of the running executable (Form1.AppDirectory); the adb, icon and preset
        /// folders live under it.
        /// </summary>
        public static string AppDirectory => Path.GetDirectoryName(Application.ExecutablePath);
    }
}
