/*
 * Writes timestamped debug entries to the console and appends them to debug.log in an adb folder
 * beside the executable, only while LoggingEnabled is true. LogMessage and LogException each build
 * a block of a header line (timestamp plus an optional bracketed location) and message lines, then
 * hand it to AddDebugLogItem, which splits it into lines and appends them to the file. The two
 * stamp time differently: LogMessage uses a fixed yyyy-MM-dd HH:mm:ss pattern, LogException the
 * current culture's short date and time.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AdbAppControl.Infrastructure
{
    /// <summary>
    /// 提供偵錯用輸出
    /// </summary>
    public static class Logger
    {
        public static bool LoggingEnabled { get; set; }

        private static string DebugLogPath { get; set; }

        static Logger()
        {
            // Off by default, so nothing is written to the console or the file until a caller sets
            // LoggingEnabled to true.
            LoggingEnabled = false;

            DebugLogPath = Path.GetDirectoryName(Application.ExecutablePath);
            // The adb folder must already exist: File.AppendAllLines creates the file but not its
            // directory, and that failure is reported only to the console.
            DebugLogPath += @"\adb\debug.log";
        }

        /// <summary>
        /// 輸出
        /// </summary>
        /// <param name="message">要輸出內容</param>
        /// <param name="location">位置標志</param>
        public static void LogMessage(string message, string location = null)
        {
            if (!LoggingEnabled)
            {
                return;
            }

            StringBuilder sbLog = new StringBuilder();

            if (location != null)
            {
                // A null location adds nothing after the timestamp, while "Main" becomes "
                // [Main]".
                location = string.Format(" [{0}]", location);
            }

            sbLog.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + location);
            sbLog.AppendLine(message.Trim());

            AddDebugLogItem(sbLog.ToString());
            Console.WriteLine();
            Console.WriteLine(sbLog.ToString());
        }

        /// <summary>
        /// 輸出例外錯誤
        /// </summary>
        public static void LogException(Exception ex, string location = null)
        {
            if (!LoggingEnabled)
            {
                return;
            }

            StringBuilder sbLog = new StringBuilder();

            if (location != null)
            {
                location = string.Format(" [{0}]", location);
            }

            sbLog.AppendLine(GetUniformDateTimeNow() + location);

            if (ex != null)
            {
                if (ex.InnerException != null)
                {
                    sbLog.AppendLine(ex.InnerException.Message.Trim());
                    // An exception that was never thrown has a null StackTrace, and
                    // AppendLine(null) then writes just an empty line.
                    sbLog.AppendLine(ex.InnerException.StackTrace?.Trim());
                }

                sbLog.AppendLine(ex.Message.Trim());
                sbLog.AppendLine(ex.StackTrace?.Trim());
            }

            Console.WriteLine();
            Console.WriteLine(sbLog.ToString());
            AddDebugLogItem(sbLog.ToString());
        }

        /// <summary>
        /// 回傳目前統一格式的時間
        /// </summary>
        private static string GetUniformDateTimeNow()
        {
            string date = DateTime.Now.ToShortDateString();
            string time = DateTime.Now.ToShortTimeString();

            return string.Format("{0} {1}", date, time);
        }

        /// <summary>
        /// 輸出到 debug.log
        /// </summary>
        private static void AddDebugLogItem(string text)
        {
            try
            {
                // Each block ends with a newline from AppendLine, so the split leaves a trailing
                // empty element and every entry is followed by a blank line in the file.
                string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                File.AppendAllLines(DebugLogPath, lines);
            }
            catch (Exception ex)
            {
                // Write failures stop here and go only to the console, so a failed file write does
                // not reach the caller.
                Console.WriteLine("!!! " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
            }
        }

        /// <summary>
        /// Turns space-separated hex pairs into characters: a leading space is added if missing,
        /// every space becomes \x, and Regex.Unescape reads each \xHH, so "41 42" becomes
        /// "\x41\x42" and then "AB". Null input, or text that Unescape rejects, returns null.
        /// </summary>
        public static string toString(string utf8String)
        {
            try
            {
                if (!utf8String.StartsWith(" "))
                {
                    utf8String = " " + utf8String;
                }

                return Regex.Unescape(utf8String.Replace(" ", "\\x"));
            }
            catch { }

            return null;
        }
    }
}
