/*
 * Keeps a process-wide, ordered list of search engines and saves each engine's enabled flag and
 * position in SearchConfig.EngineSettings. LoadDefaultEngines builds an entry string from the
 * built-in names and passes it to ParseEngineList. ParseEngineList rebuilds Engines and applies
 * any saved settings on top. UpdateEngine edits an engine in place, and SortEngines reorders the
 * list and writes the settings string back. OpenUrl launches a URL through the shell, or shows the
 * demo notice for demo placeholders.
 */
using AdbAppControl.Infrastructure;
using AdbAppControl.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AdbAppControl.SearchEngines
{
	internal class SearchEngineCatalog
	{
		public static List<SearchEngine> Engines { get; set; }

		static SearchEngineCatalog()
		{
			Engines = new List<SearchEngine>();
		}

		public static void LoadDefaultEngines()
		{
			string[] engineNames = new string[]
			{
				"Play Market",
				"Google",
				"Duckduckgo",
				"APK Mirror",
				"F-Droid",
				"GitHub",
				"4Pda",
				"Xda",
				"APK Pure",
				"Baidu",
				"Yandex",
				"Qwant"
			};
			string empty = string.Empty;
			// For i = 0 and 1 the string grows to "0,Play Marketx_1,Googlex_". ParseEngineList
			// turns each "x_" into ",_demo|", so each id is the array position, which matches the
			// SearchEngineKind value of the same index.
			for (int i = 0; i < engineNames.Length; i++)
			{
				string text = empty;
				empty = string.Concat(new string[]
				{
					text,
					i.ToString(),
					",",
					engineNames[i],
					"x_"
				});
			}
			SearchEngineCatalog.ParseEngineList(empty);
		}

		public static void OpenUrl(string url)
		{
			// Every default entry gets the URL "_demo", so opening one shows the notice instead of
			// launching anything.
			if (url.Contains("_demo") && !url.Contains("duckduckgo"))
			{
				Form1.Instance.ShowDemoNotice();
				return;
			}
			try
			{
				Process.Start(new ProcessStartInfo
				{
					FileName = url,
					UseShellExecute = true,
					Verb = "open"
				});
			}
			catch
			{
				// Any launch failure ends in this message, not only a missing browser.
				MessageBox.Show(Localisation.Locale.Msg_Default_Browser_Not_Found, Localisation.Locale.Program_Name_Header);
			}
		}

		public static SearchEngine FindEngine(string id)
		{
			// Throws InvalidOperationException when no engine has the id.
			return SearchEngineCatalog.Engines.First((SearchEngine x) => x.Id == id);
		}

		public static void UpdateEngine(string name, bool enabled, int order)
		{
			// Matches by display name, not Id. An unknown name changes nothing, and the change is
			// not saved until SortEngines runs.
			SearchEngine engine = SearchEngineCatalog.Engines.FirstOrDefault((SearchEngine x) => x.Name == name);
			if (engine != null)
			{
				engine.Enabled = enabled;
				engine.Order = order;
			}
		}

		public static void SortEngines()
		{
			SearchEngineCatalog.Engines = (from x in SearchEngineCatalog.Engines
			orderby x.Order
			select x).ToList<SearchEngine>();
			// Writes "Id,Enabled,Order" entries joined by '|', e.g. "0,True,0|1,False,1". The bool
			// text parses back through bool.Parse in ParseEngineList, and an empty list gives an
			// empty string.
			SearchConfig.EngineSettings = SearchEngineCatalog.Engines.Aggregate("", delegate(string current, SearchEngine searchEngine)
			{
				return current + string.Format("{0},{1},{2}|", searchEngine.Id, searchEngine.Enabled, searchEngine.Order);
			}).TrimEnd(new char[]
			{
				'|'
			});
		}

		public static void ParseEngineList(string engineList)
		{
			// Engines is cleared first, so a null list, or one with a single entry, leaves it
			// empty.
			SearchEngineCatalog.Engines.Clear();
			engineList = engineList?.Replace("x_", ",_demo|");
			if (engineList == null)
			{
				return;
			}
			Dictionary<string, SearchEngineCatalog.SavedEngineSetting> dictionary = 
				new Dictionary<string, SearchEngineCatalog.SavedEngineSetting>();
			if (SearchConfig.EngineSettings != null)
			{
				string[] savedEntries = SearchConfig.EngineSettings.Split(new char[]
				{
					'|'
				});
				for (int i = 0; i < savedEntries.Length; i++)
				{
					try
					{
						string[] parts = savedEntries[i].Split(new char[]
						{
							','
						});
						// A duplicate id makes Add throw, so the first saved entry wins. Malformed
						// entries, with too few fields or a bad bool or int, are logged and
						// skipped; an empty settings string produces one such entry.
						dictionary.Add(parts[0], new SearchEngineCatalog.SavedEngineSetting
						{
							Id = parts[0],
							Enabled = bool.Parse(parts[1]),
							Order = int.Parse(parts[2])
						});
					}
					catch (Exception ex)
					{
						Logger.LogException(ex, null);
					}
				}
			}
			string[] entries = engineList.Split(new string[]
			{
				"|"
			}, StringSplitOptions.RemoveEmptyEntries);
			if (entries.Length > 1)
			{
				string[] entryList = entries;
				for (int i = 0; i < entryList.Length; i++)
				{
					string[] fields = entryList[i].Split(new char[]
					{
						','
					});
					if (fields.Length > 2)
					{
						SearchEngine engine = new SearchEngine
						{
							Id = fields[0].Trim(),
							Name = fields[1].Trim(),
							Url = fields[2].Trim(),
							Enabled = false,
							Order = -1,
							Icon = SearchEngineCatalog.GetEngineIcon(fields[0].Trim())
						};
						// With no saved settings every engine is enabled at Order -1. With saved
						// settings, an id missing from them is enabled at Order 0, which sorts
						// after -1.
						if (SearchConfig.EngineSettings == null)
						{
							engine.Enabled = true;
						}
						else if (dictionary.ContainsKey(engine.Id))
						{
							try
							{
								engine.Enabled = dictionary[engine.Id].Enabled;
								engine.Order = dictionary[engine.Id].Order;
							}
							catch
							{
							}
						}
						else
						{
							try
							{
								engine.Enabled = true;
								engine.Order = 0;
							}
							catch
							{
							}
						}
						SearchEngineCatalog.Engines.Add(engine);
					}
				}
				// OrderBy is stable, so engines with equal Order keep their list order.
				SearchEngineCatalog.Engines = (from x in SearchEngineCatalog.Engines
				orderby x.Order
				select x).ToList<SearchEngine>();
			}
		}

		private static Bitmap GetEngineIcon(string id)
		{
			SearchEngineCatalog.SearchEngineKind kind = SearchEngineCatalog.SearchEngineKind.DuckDuckGo;
			SearchEngineCatalog.SearchEngineKind parsed;
			// Enum.TryParse also accepts numeric text, so id "3" maps to ApkMirror. A number
			// outside the enum, such as "12", parses to an undefined value and reaches the default
			// null icon, while non-numeric unknown ids fall back to DuckDuckGo.
			if (Enum.TryParse<SearchEngineCatalog.SearchEngineKind>(id, out parsed))
			{
				kind = parsed;
			}
			switch (kind)
			{
				case SearchEngineCatalog.SearchEngineKind.GooglePlay:
					return Resources.gp_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.Google:
					return Resources.google_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.DuckDuckGo:
					return Resources.ddg_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.ApkMirror:
					return Resources.apkmirror_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.FDroid:
					return Resources.fdroid_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.GitHub:
					return Resources.github_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.FourPda:
					return Resources.fpda_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.Xda:
					return Resources.xda_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.ApkPure:
					return Resources.apkpure_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.Baidu:
					return Resources.baidu_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.Yandex:
					return Resources.yandex_menu_icon;
				case SearchEngineCatalog.SearchEngineKind.Qwant:
					return Resources.qwant_menu_icon;
				default:
					return null;
			}
		}

		/// <summary>
		/// Holds one parsed saved entry, keyed by Id in ParseEngineList.
		/// </summary>
		private class SavedEngineSetting
		{
			public string Id { get; set; }

			public bool Enabled { get; set; }

			public int Order { get; set; }
		}

		/// <summary>
		/// Member order matters, because numeric ids are mapped to these values by position.
		/// </summary>
		public enum SearchEngineKind
		{
			GooglePlay,
			Google,
			DuckDuckGo,
			ApkMirror,
			FDroid,
			GitHub,
			FourPda,
			Xda,
			ApkPure,
			Baidu,
			Yandex,
			Qwant
		}
	}
}
