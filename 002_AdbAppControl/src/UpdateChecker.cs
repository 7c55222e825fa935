/*
 * Finds the update server and hands off to an external updater. The constructor without a remote
 * version downloads host:port text, from a test source when isTest is set, and stores both parts.
 * It then calls LaunchUpdater at once, which starts adb\midavik.exe with the address, port,
 * license tier and app folder and exits the app, or opens DownloadUrl if that tool is absent.
 * IsUpdateRequired compares LocalVersion with RemoteVersion on its own. FetchServerAddress repeats
 * the download statically and changes no state.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;

namespace AdbAppControl
{
	public class UpdateChecker
	{
		/// <summary>
		/// Static, so it is shared by all instances; IsUpdateRequired sets it once a remote version
		/// is present.
		/// </summary>
		public static bool UpdateCheckStarted;
		public Localisation Strings;
		private bool _isTest;

		public string LocalVersion { get; set; }
		public string RemoteVersion { get; set; }
		public string DownloadUrl { get; set; }
		public string ServerIp { get; set; }
		public int ServerPort { get; set; }
		public string Notes { get; set; }
		public bool ShowDialogs { get; set; }
		public bool ServerConfigured { get; set; }

		public UpdateChecker()
		{
		}

		public UpdateChecker(string appVersion, string newAppVersion, Localisation cultureData, bool showDialogs, bool isTest = false)
		{
			LocalVersion = appVersion;
			RemoteVersion = newAppVersion;
			Strings = cultureData;
			ShowDialogs = showDialogs;
			_isTest = isTest;
		}


		public UpdateChecker(string appVersion, Localisation cultureData, bool showDialogs, bool isTest = false)
		{
			LocalVersion = appVersion;
			Strings = cultureData;
			ShowDialogs = showDialogs;
			// These defaults stay in place if the download fails or its text has no colon.
			ServerIp = "203.0.113.10";
			ServerPort = 18005;
			_isTest = isTest;
			ServerConfigured = false;
			// The address has to be fetched first, because LaunchUpdater builds its arguments from
			// ServerIp and ServerPort.
			FetchServerInfo();
			LaunchUpdater();
		}

		/// <summary>
		/// Get actual server IP
		/// </summary>
		public string[] FetchServerInfo()
		{
			string serverInfoTxt = null;
			string[] serverInfo;

			try
			{
				using (WebClient Client = new WebClient())
				{
					Client.Encoding = Encoding.GetEncoding(1251);
					Client.Headers.Add("user-agent", "Mozilla/5.0 (Windows NT 6.3; Win64; x64; rv:57.0) Gecko/20100101 Firefox/57.0");

					string url = "https://appcontrol.example/ver/server_ip.txt";
					if (_isTest)
					{
						url = "https://appcontrol.example/ver/test_server.txt";
					}

					using (Stream s = Client.OpenRead(url))
					{
						StreamReader Reader = new StreamReader(s);
						serverInfoTxt = Reader.ReadToEnd();
					}
				}
			}
			catch (Exception ex)
			{
				Infrastructure.Logger.LogException(ex);
				return null;
			}

			serverInfo = null;
			try
			{
				// For text such as a:8080, ServerIp becomes a and ServerPort becomes 8080. If the
				// port is not numeric, int.Parse throws and the exception is logged; ServerIp is
				// already updated by then, but ServerPort keeps its old value.
				if (serverInfoTxt != null && serverInfoTxt.Contains(":"))
				{
					serverInfo = serverInfoTxt.Split(':');
					ServerIp = serverInfo[0];

					ServerPort = int.Parse(serverInfo[1]);

					// This also pushes the port to the shared Form1 instance; any exception it
					// throws is caught and logged below.
					Form1.Instance.ServerPort = ServerPort;
				}
			}
			catch (Exception ex)
			{
				Infrastructure.Logger.LogException(ex);
			}

			// This is null when there was no colon, and otherwise holds the split parts even when
			// parsing the port failed.
			return serverInfo;
		}


		/// <summary>
		/// Performs the same download as FetchServerInfo but only splits the text; download errors
		/// go to the console instead of the logger.
		/// </summary>
		public static string[] FetchServerAddress(bool isTest)
		{
			string serverInfoTxt = null;
			string[] serverInfo;

			try
			{
				using (WebClient Client = new WebClient())
				{
					Client.Encoding = Encoding.GetEncoding(1251);
					Client.Headers.Add("user-agent", "Mozilla/5.0 (Windows NT 6.3; Win64; x64; rv:57.0) Gecko/20100101 Firefox/57.0");

					string url = "https://appcontrol.example/ver/server_ip.txt";
					if (isTest)
					{
						url = "https://appcontrol.example/ver/test_server.txt";
					}

					using (Stream s = Client.OpenRead(url))
					{
						StreamReader Reader = new StreamReader(s);
						serverInfoTxt = Reader.ReadToEnd();
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("!!! " + ex.Message);
				return null;
			}

			serverInfo = null;
			try
			{
				if (serverInfoTxt != null && serverInfoTxt.Contains(":"))
				{
					serverInfo = serverInfoTxt.Split(':');
				}
			}
			catch (Exception ex)
			{
				Infrastructure.Logger.LogException(ex);
			}

			return serverInfo;
		}


		public bool IsUpdateRequired(bool not_silent = false)
		{
			if (RemoteVersion == null)
			{
				return false;
			}

			string current = LocalVersion;
			string newApp = RemoteVersion;

			UpdateCheckStarted = true;

			if (current.Replace(".", "").Length == 0x2)
			{
				current += ".0";
			}
			if (current.Replace(".", "").Length == 0x3)
			{
				current += ".0";
			}

			if (newApp.Replace(".", "").Length == 0x2)
				newApp += ".0";
			if (newApp.Replace(".", "").Length == 0x3)
				newApp += ".0";

			Console.WriteLine("!!! " + current + " : " + newApp);

			// Compared part by part, so 1.10 is newer than 1.9.
			Version ver_current = Version.Parse(current);
			// A malformed string makes Version.Parse throw, and this method does not catch it.
			Version ver_new = Version.Parse(newApp);

			// If the local version is equal or newer, no update is needed; the box appears only
			// when not_silent is true.
			if (ver_current >= ver_new)
			{
				if (not_silent)
				{
					MessageBox.Show(Strings.Msg_Version_Dont_Need, Strings.Program_Name_Header);
				}
				return false;
			}

			return true;
		}


		public void LaunchUpdater()
		{
			if (!Validation.UpdateValidator.CanUpdate(false))
			{
				return;
			}

			string appPath = Path.GetDirectoryName(Application.ExecutablePath);

			string midaVikPath = appPath + "\\adb\\midavik.exe";

			// Pro requires both Key and Owner to be set, and test mode overrides either tier with
			// beta.
			string lic = "free";

			if (LicenseState.Key != null && LicenseState.Owner != null)
			{
				lic = "pro";
			}

			if (_isTest)
			{
				lic = "beta";
			}


			Console.WriteLine("update " + ServerIp + " " + lic);
			// Quotes are stripped so the IP stays inside its quoted -ip argument, and a null IP
			// becomes empty.
			string safeIp = (ServerIp ?? string.Empty).Replace("\"", string.Empty);
			string args = string.Format("-ip \"{0}\" -p {1} -v {2} -d \"{3}\"", safeIp, ServerPort, lic, appPath);

			if (File.Exists(midaVikPath))
			{
				// The updater is started without waiting, and then the application exits.
				Process.Start(new ProcessStartInfo(midaVikPath, args));

				try
				{
					Application.Exit();
				}
				catch (Exception ex)
				{
					Infrastructure.Logger.LogException(ex);
				}
			}
			else if (DownloadUrl != null)
			{
				// Without the updater tool, the download URL is opened through the shell; if
				// DownloadUrl is null, nothing happens.
				Process.Start(DownloadUrl);
			}
		}
	}
}
