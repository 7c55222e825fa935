/*
 * Asks a server for a package list based on the connected device and checks those packages in the
 * grid, and searches the console output case-insensitively with yellow highlights and wrap-around
 * navigation. A search collects match positions on a worker thread, then switches back to the UI
 * thread to clear old highlights, store the new matches in _resultLines and select the first one.
 * _resultLines and searchMatchIndex are the shared state that next/previous navigation and
 * clearing read; _resultLines is null when nothing matched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using AdbAppControl.Http.Models;
using AdbAppControl.Http;

namespace AdbAppControl
{
	public partial class Form1 : Form
	{
        private async Task<ServerResult<ItemList<string>>> RequestInfoAsync(int mode)
		{
			Console.WriteLine("LoadInfoMsg()");
			InfoRequest request = new InfoRequest();
			request.Command = DeviceName;
			// The command name is the first space-separated word of DeviceName, lowercased; for
			// example "Pixel 7 Pro" gives "pixel".
			request.CommandName = DeviceName.Split(new char[]
			{
				' '
			})[0].ToLowerInvariant();
			request.IsTv = (androidType == Form1.AndroidType.Tv);
			request.AppVersion = AppVersion;
			request.Mode = mode;
			request.Filters = new List<string>();
			// Mode 0 sends an empty filter list; other modes send only the logcat filters longer
			// than two characters.
			if (mode != 0)
			{
				for (int e = 0; e < logcatFilters.Count; e++)
				{
					if (logcatFilters.ElementAt(e).Length > 2)
					{
						request.Filters.Add(logcatFilters.ElementAt(e));
					}
				}   
			}
            // The authorized URL is used only when a license key is set, otherwise the public one.
            ServerResult<ItemList<string>> serverResult = await ApiClient.Post<ItemList<string>>((Settings.LicenseKey != null) ? ApiClient.BuildAuthorizedUrl("avada-kedavra-v2") : ApiClient.BuildPublicUrl("avada-kedavra-v2"), request);
			return serverResult;
		}

		private int ProcessWizardResult(int requestType, string result, List<string> packages)
		{
			// Each server status string shows a message and returns 0; only "denied" also hides
			// the top menu.
			if (result == "denied")
			{
				MessageBox.Show(Strings.Msg_Wizard_Denied, Strings.Program_Name_Header);
				isTopMenuVisible = false;
				return 0;
			}
			if (result == "not found")
			{
				MessageBox.Show(Strings.Msg_Wizard_Not_Found, Strings.Program_Name_Header);
				return 0;
			}
			if (result == "under_dev")
			{
				MessageBox.Show(Strings.Msg_Function_Under_Dev, Strings.Program_Name_Header);
				return 0;
			}
			if (result == "outdated")
			{
				MessageBox.Show(Strings.Msg_Version_Outdated, Strings.Program_Name_Header);
				return 0;
			}
			// All rows are unchecked first so only the returned packages end up checked; the
			// result is the number of rows checked.
			SetAllChecked(false);
			int num = CheckRowsByColumn(packages, "ColumnPackage");
			buttonSave.Enabled = false;
			if (num == 0)
			{
				MessageBox.Show(Strings.Msg_Wizard_Clear, Strings.Program_Name_Header);
				return 0;
			}
			return num;
		}

		private void QueueSearchInConsole()
		{
			// BeginInvoke queues the search on the UI message loop, so it runs after the current
			// handler returns.
			base.BeginInvoke(new Action(DoSearchInConsole));
		}

		private async void DoSearchInConsole()
		{
			// The text and lengths are read here on the UI thread, because the worker below must
			// not touch the controls.
			string fullText = consoleOutput.Text;
			string searchText = textBoxConsoleSearch.Text;
			int fullTextLength = consoleOutput.Text.Length;
			int searchTextLength = textBoxConsoleSearch.Text.Length;
			await Task.Run(delegate
			{
				searchMatchIndex = -1;
				List<SearchResultPosition> resultLines = new List<SearchResultPosition>();
				List<int> list = new List<int>();
				int num = -1;
				do
				{
					// Each search resumes one character after the last hit, so overlapping matches
					// count: "aa" in "aaa" is found at 0 and 1.
					if (num + 1 >= fullTextLength)
					{
						break;
					}
					num = fullText.IndexOf(searchText, num + 1, StringComparison.InvariantCultureIgnoreCase);
					if (-1 != num)
					{
						list.Add(num);
					}
				}
				while (-1 != num);
				foreach (int chIndex in list)
				{
					resultLines.Add(new SearchResultPosition {
						CharIndex = chIndex,
						Length = searchTextLength
					});
				}
				// Results are applied on the UI thread, which owns consoleOutput and the labels.
				base.Invoke(new Action(delegate ()
				{
					if (_resultLines != null)
					{
						SearchInConsoleClear();
					}
					if (resultLines.Count > 0)
					{
						_resultLines = resultLines;
						ConsoleSearchResultHighLight();
						GoToNextSearchResult();
						return;
					}
					_resultLines = null;
					labelConsoleSearchCount.Text = Strings.Txt_Console_Search_Not_Found;
				}));
			});
		}

		private void ConsoleSearchResultHighLight()
		{
			consoleOutput.Enabled = false;
			consoleOutput.Focus();
			foreach (SearchResultPosition item in _resultLines)
			{
				consoleOutput.Select(item.CharIndex, item.Length);
				consoleOutput.SelectionBackColor = Color.Yellow;
			}
			// Deselecting and resetting SelectionBackColor keeps text inserted at the caret from
			// taking the yellow highlight.
			consoleOutput.DeselectAll();
			consoleOutput.SelectionBackColor = consoleOutput.BackColor;
			consoleOutput.Enabled = true;
		}

		private void GoToNextSearchResult()
		{
			if (_resultLines != null && _resultLines.Count > 0)
			{
				// Wraps forward: with 3 results, index 2 resets to -1 and then becomes 0.
				if (searchMatchIndex + 1 >= _resultLines.Count)
				{
					searchMatchIndex = -1;
				}
				searchMatchIndex++;
				ShowConsoleSearchResult(_resultLines.ElementAt(searchMatchIndex));
				SetLabelConsoleSearchCount(searchMatchIndex + 1, _resultLines.Count);
			}
		}

		private void GoToPreviousSearchResult()
		{
			if (_resultLines != null && _resultLines.Count > 0)
			{
				// Wraps backward: from index 0 it jumps to the last result.
				if (searchMatchIndex - 1 < 0)
				{
					searchMatchIndex = _resultLines.Count - 1;
				}
				else
				{
					searchMatchIndex--;
				}
				ShowConsoleSearchResult(_resultLines.ElementAt(searchMatchIndex));
				SetLabelConsoleSearchCount(searchMatchIndex + 1, _resultLines.Count);
			}
		}

		private void SetLabelConsoleSearchCount(int currentPosition, int totalCount)
		{
			labelConsoleSearchCount.Text = $"{Strings.Txt_Console_Search_Results_Found}: {currentPosition}/{totalCount}";
		}

		private void ShowConsoleSearchResult(SearchResultPosition sr)
		{
			consoleOutput.Focus();
			consoleOutput.Select(sr.CharIndex, sr.Length);
		}

		private void SearchInConsoleClear()
		{
			if (_resultLines != null)
			{
				consoleOutput.Focus();
				consoleOutput.Enabled = false;
				// Restores the normal background over each stored range but leaves _resultLines
				// set; callers replace or null it.
				foreach (SearchResultPosition item in _resultLines)
				{
					consoleOutput.Select(item.CharIndex, item.Length);
					consoleOutput.SelectionBackColor = consoleOutput.BackColor;
				}
				consoleOutput.Enabled = true;
			}
		}

		private void ShowConsoleSearch(string text = "")
		{
			labelConsoleSearchCount.Text = "";
			panelConsoleSearch.Visible = true;
			textBoxConsoleSearch.Focus();
			// The text is set before SelectAll, so typing replaces the prefilled search text.
			textBoxConsoleSearch.Text = text;
			textBoxConsoleSearch.SelectAll();
		}

		private void HideConsoleSearch()
		{
			panelConsoleSearch.Visible = false;
			labelConsoleSearchCount.Text = "";
			SearchInConsoleClear();
			commandBox.Focus();
		}
	}
}
