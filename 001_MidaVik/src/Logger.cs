/*
 * Appends timestamped messages and exception details to update.log in the working directory and
 * also writes each entry to the console. Every entry starts with a header line holding the date,
 * the time and an optional bracketed tag, followed by the text. The log path is fixed when the
 * class is first used, so a later change of the current directory does not move the log.
 */
using System;
using System.IO;
using System.Text;

namespace MidaVik
{
    public static class Logger
    {
        private static bool isDebug = false;
        private static string LogFilePath { get; set; }
        /// <summary>
        /// Enable gates only the exception overload, which returns immediately while it is false.
        /// The string overload always writes.
        /// </summary>
        public static bool Enable { get; set; }

        static Logger()
        {
            Enable = false;
            LogFilePath = Environment.CurrentDirectory;
            LogFilePath += Path.DirectorySeparatorChar + "update.log";
        }

        public static void Log(string message, string tag = null)
        {
            var builder = new StringBuilder();
            if (tag != null)
            {
                // For example, the tag "net" becomes " [net]" after the timestamp. A null tag adds
                // nothing, because concatenating null gives an empty string.
                tag = string.Format(" [{0}]", tag);
            }

            builder.AppendLine(GetTime() + tag);
            builder.AppendLine(message.Trim());
            WriteToFile(builder.ToString());
            Console.WriteLine();
            Console.WriteLine(builder.ToString());
        }

        public static void Log(Exception ex, string tag = null)
        {
            if (!Enable) return;
            var builder = new StringBuilder();
            if (tag != null)
            {
                tag = string.Format(" [{0}]", tag);
            }

            builder.AppendLine(GetTime() + tag);
            if (ex != null)
            {
                // For an exception, the entry records the failing method's name, the message and
                // the stack trace, each on its own line. A null exception produces a header-only
                // entry.
                builder.AppendLine(ex.TargetSite.Name.Trim());
                builder.AppendLine(ex.Message.Trim());
                builder.AppendLine(ex.StackTrace.Trim());
            }

            Console.WriteLine();
            Console.WriteLine(builder.ToString());
            WriteToFile(builder.ToString());
        }

        private static string GetTime()
        {
            var date = DateTime.Now.ToShortDateString();
            var time = DateTime.Now.ToShortTimeString();
            return $"{date} {time}";
        }

        private static void WriteToFile(string text)
        {
            try
            {
                using (StreamWriter outputFile = new StreamWriter(LogFilePath, true))
                {
                    // The text is split on Environment.NewLine and each part is written with
                    // WriteLine. Because AppendLine leaves a trailing newline, the last part is
                    // empty, so every entry ends with a blank line.
                    foreach (var line in text.Split(new string[] {Environment.NewLine}, StringSplitOptions.None))
                    {
                        outputFile.WriteLine(line);
                    }
                }
            }
            catch (Exception ex)
            {
                // A write failure, such as a locked file, is only reported on the console, so
                // logging never throws into its callers.
                Console.WriteLine("!!! " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
            }
        }
    }
}
