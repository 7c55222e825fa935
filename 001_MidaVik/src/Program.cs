/*
 * Picks the installer or the updater from the command line and runs the matching form. When the
 * executable path contains "midavik.exe", the mode, file argument and language come from arguments
 * 1 to 3. Otherwise the run is a fresh install whose language is read from the executable's name.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MidaVik
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string[] args = Environment.GetCommandLineArgs();
            string mode = null;
            string files = null;
            string lang = null;

            bool beta = false;

            // Installer only
            if (args[0].Contains("midavik.exe"))
            {
                // The program path plus mode, files and language make four arguments; with fewer,
                // or with an unknown mode, the process exits without showing anything.
                if (args.Length < 4) return;
                if (args[1] != "update" && args[1] != "install" && args[1] != "driver") return;
                mode = args[1];

                if(args.Length >= 3)
                {
                    if (args[2] != null)
                    {
                        files = args[2];
                    }
                    if (args.Length >= 4) if (args[3] != null) lang = args[3];
                }
            }
            else // run installer
            {
                mode = "install";
                files = null;
                // For example "setup_ru.exe" gives "ru", "setup_beta.exe" gives "beta" with beta
                // set, and any other name gives "en"; the checks below decide the final value.
                lang = args[0].Contains("_ru") ? "ru" : "en";
                if (args[0].Contains("_ru")) lang = "ru";
                else if (args[0].Contains("_beta"))
                {
                    lang = "beta";
                    beta = true;
                }
                else lang = "en";
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (mode == "install") // Installer form
            {
                Application.Run(new Form2(mode, files, lang, beta));
            }
            else // Updater form
            {
                // Any exception thrown out of the updater form's message loop is swallowed, so the
                // process ends quietly.
                try
                {
                    Application.Run(new Form1(mode, files, lang, beta, null));
                }
                catch (Exception)
                {
                   
                }
           
            }
        }
    }
}
