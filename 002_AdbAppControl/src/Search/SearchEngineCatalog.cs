/*
 * Keeps one shared static list of search engines, builds it from an entry string merged with
 * per-engine state saved in Settings, and writes that state back. LoadDefaults creates the
 * built-in entries and passes them to LoadEngines, which rebuilds Engines, restores each engine's
 * enabled flag and position from Settings.SearchEngines and sorts by position. SetEngineState
 * changes entries in place, and SaveState sorts them and serialises them back to Settings. OpenUrl
 * starts the browser for a URL, and LoadIcon picks a bundled icon from an engine id.
 */
using AdbAppControl.Infrastructure;
using static AdbAppControl.Localisation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AdbAppControl.Search
{
    class SearchEngineCatalog
    {
        #region Public Properties & Fields

        /// <summary>
        /// Replaced by a new sorted list in LoadEngines and SaveState, so a reference taken earlier
        /// no longer follows later changes.
        /// </summary>
        public static List<SearchEngine> Engines { get; set; }

        /// <summary>
        /// When true, OpenUrl uses the shell for every URL, not only Google Play ones.
        /// </summary>
        public static bool ForceShellExecute { get; set; } = false;

        static SearchEngineCatalog()
        {
            SearchEngineCatalog.Engines = new List<SearchEngine>();
        }

        public static void LoadDefaults()
        {
            // x_ marks the end of each engine entry
            string[] names = new string[] { "Google Play", "Google", "Duckduckgo", "APK Mirror", "F-Droid", "GitHub", "4Pda", "Xda", "APK Pure", "Baidu", "Yandex", "Qwant", "Galaxy Store", "GetApps", "AppGallery", "Bing" };
            string data = "";

            // Builds entries such as 0,Google Playx_1,Googlex_ where each id is the array index;
            // LoadEngines turns each x_ into ,_demo| so every entry gets three fields with _demo
            // as its URL.
            for (int i = 0; i < names.Length; i++)
                data = data + i.ToString() + "," + names[i] + "x_";

            SearchEngineCatalog.LoadEngines(data);
        }

        public static void OpenUrl(string url)
        {
            bool enableGp = url.Contains("play.google.com");

            // Entries built by LoadDefaults carry _demo as their URL, so opening them shows the
            // demo notice instead of starting a process, unless the URL is a Google Play one.
            if (url.Contains("_demo") && !enableGp)
            {
                Form1.Instance.ShowDemoNotice();
                return;
            }

            // Any failure to start, whatever the exception type, ends in the
            // default-browser-not-found message.
            try
            {
                Process.Start(new ProcessStartInfo(url)
                {
                    UseShellExecute = SearchEngineCatalog.ForceShellExecute || enableGp,
                    Verb = "open"
                });
            }
            catch
            {
                MessageBox.Show(Locale.Msg_Default_Browser_Not_Found, Locale.Program_Name_Header);
            }
        }

        public static SearchEngine FindById(string id)
        {
            return SearchEngineCatalog.Engines.First(x => x.Id == id);
        }

        public static void SetEngineState(string name, bool enable, int position)
        {
            // Matched by display name, not id; First throws InvalidOperationException when there
            // is no match.
            SearchEngine engine = SearchEngineCatalog.Engines.First(x => x.Name == name);

            if (engine != null)
            {
                engine.Enable = enable;
                engine.Position = position;
            }
        }

        public static void SaveState()
        {
            SearchEngineCatalog.Engines = SearchEngineCatalog.Engines.OrderBy(x => x.Position).ToList();
            // Writes id,enabled,position entries joined by |, e.g. 0,True,0|1,False,-1;
            // LoadEngines reads this format back with bool.Parse and int.Parse.
            Settings.SearchEngines = SearchEngineCatalog.Engines.Aggregate("", (result, engine) => result + string.Format("{0},{1},{2}|", engine.Id, engine.Enable, engine.Position)).TrimEnd('|');
        }

        public static void LoadEngines(string data)
        {
            // Cleared up front, so if data yields fewer than two entries the list is left empty.
            SearchEngineCatalog.Engines.Clear();

            data = data.Replace("x_", ",_demo|");

            if (data == null)
                return;

            // Saved state by engine id; an entry with fewer than three fields, an unparsable value
            // or a duplicate id throws inside the try and is only logged, so the remaining entries
            // still load.
            Dictionary<string, SavedEngineState> savedStates = new Dictionary<string, SavedEngineState>();

            if (Settings.SearchEngines != null)
            {
                foreach (string state in Settings.SearchEngines.Split('|'))
                {
                    try
                    {
                        string[] values = state.Split(',');
                        savedStates.Add(values[0], new SavedEngineState()
                        {
                            Id = values[0],
                            Enabled = bool.Parse(values[1]),
                            Pos = int.Parse(values[2])
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                    }
                }
            }

            Logger.LogMessage("SEARCH DATA LOADED");

            var lines = data.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            if (lines.Length > 1)
            {
                foreach (string line in lines)
                {
                    string[] values = line.Split(',');

                    // Entries need at least id, name and URL; any extra fields are ignored.
                    if (values.Length > 2)
                    {
                        // Defaults are disabled at -1; with no saved settings every engine becomes
                        // enabled but keeps -1, so the sort below leaves the input order.
                        SearchEngine engine = new SearchEngine()
                        {
                            Id = values[0].Trim(),
                            Name = values[1].Trim(),
                            Url = values[2].Trim(),
                            Enable = false,
                            Position = -1,
                            Icon = LoadIcon(values[0].Trim())
                        };

                        if (Settings.SearchEngines == null)
                        {
                            engine.Enable = true;
                        }
                        else
                        {
                            if (savedStates.ContainsKey(engine.Id))
                            {
                                try
                                {
                                    engine.Enable = savedStates[engine.Id].Enabled;
                                    engine.Position = savedStates[engine.Id].Pos;
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // For new engines added in new update of app
                                try
                                {
                                    // A new engine is enabled at position 0; the stable OrderBy
                                    // below keeps it together with any saved position-0 entry in
                                    // input order, ahead of positions 1 and up.
                                    engine.Enable = true;
                                    engine.Position = 0;
                                }
                                catch
                                {
                                }
                            }
                        }

                        SearchEngineCatalog.Engines.Add(engine);
                    }
                }

                // OrderBy is stable, so engines with equal positions keep the order they had in
                // data.
                SearchEngineCatalog.Engines = SearchEngineCatalog.Engines.OrderBy(x => x.Position).ToList();
            }
        }

        #endregion Public Properties & Fields

        /// <summary>
        /// One parsed entry of Settings.SearchEngines, looked up by id while LoadEngines builds
        /// each engine.
        /// </summary>
        private class SavedEngineState
        {
            public string Id { get; set; }
            public bool Enabled { get; set; }
            public int Pos { get; set; }
        }

        /// <summary>
        /// Loads the icon.
        /// </summary>
        private static Bitmap LoadIcon(string id)
        {
            // Ids that do not parse as a SearchEngineKind fall back to the DuckDuckGo icon.
            SearchEngineCatalog.SearchEngineKind output = SearchEngineCatalog.SearchEngineKind.DuckDuckGo;

            // Enum.TryParse accepts numeric strings, so id 3 gives ApkMirror; an out-of-range
            // number such as 16 also parses but matches no case, so the default returns null.
            if (Enum.TryParse(id, out SearchEngineCatalog.SearchEngineKind parsed))
                output = parsed;

            switch (output)
            {
                case SearchEngineCatalog.SearchEngineKind.GooglePlay: return AdbAppControl.Properties.Resources.gp_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.Google: return AdbAppControl.Properties.Resources.google_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.DuckDuckGo: return AdbAppControl.Properties.Resources.ddg_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.ApkMirror: return AdbAppControl.Properties.Resources.apkmirror_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.FDroid: return AdbAppControl.Properties.Resources.fdroid_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.GitHub: return AdbAppControl.Properties.Resources.github_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.FourPda: return AdbAppControl.Properties.Resources.fpda_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.Xda: return AdbAppControl.Properties.Resources.xda_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.ApkPure: return AdbAppControl.Properties.Resources.apkpure_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.Baidu: return AdbAppControl.Properties.Resources.baidu_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.Yandex: return AdbAppControl.Properties.Resources.yandex_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.Qwant: return AdbAppControl.Properties.Resources.qwant_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.GalaxyStore: return AdbAppControl.Properties.Resources.galaxy_menu_icon;
                case SearchEngineCatalog.SearchEngineKind.GetApps: return AdbAppControl.Properties.Resources.getapps;
                case SearchEngineCatalog.SearchEngineKind.AppGallery: return AdbAppControl.Properties.Resources.appgallery;
                case SearchEngineCatalog.SearchEngineKind.Bing: return AdbAppControl.Properties.Resources.bing;
                default: return null;
            }
        }

        public static void Search(SearchEngine searchInfo)
        {
        }

        // Enum all supported search engines (0 = First supported)
        public enum SearchEngineKind : int
        {
            /// <summary>
            /// Values run from 0 in the same order as the names array in LoadDefaults, which is how
            /// its index ids find the right icon.
            /// </summary>
            GooglePlay, // Google Play
            Google, // Google
            DuckDuckGo, // Duckduckgo
            ApkMirror, // APK Mirror
            FDroid, // F-Droid
            GitHub, // Github
            FourPda, // 4Pda
            Xda, // XDA Develop
            ApkPure, // APKPure
            Baidu, // Baidu
            Yandex, // Yandex
            Qwant, // Qwant
            GalaxyStore, // Samsung Galaxy Store
            GetApps, // GetApps
            AppGallery, // AppGallery
            Bing, // Bing
        }
    }
}
