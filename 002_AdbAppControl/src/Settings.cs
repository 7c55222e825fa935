/*
 * Keeps the program's preferences as string values under HKEY_CURRENT_USER\Software\AdbAppControl,
 * one static property per value. Each read or write opens and closes the key, and nothing is
 * cached. A missing key or value reads as null, and the first write creates the key. Seven
 * properties read as null when no licence key is stored or a check on it returns false, while
 * their writes are never gated. The remaining methods clear or prune the key and read two
 * machine-wide values: the .NET Framework 4 version and a shortened MachineGuid.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Management;
using Microsoft.Win32;

namespace AdbAppControl
{
	public class Settings
	{
		/// <summary>
		/// Relative to HKEY_CURRENT_USER, so each Windows user has separate preferences. Every
		/// method here uses this same path.
		/// </summary>
		private const string RegistryPath = @"Software\AdbAppControl";

		/// <summary>
		/// Stored under the value name SilentMode, not under the property name. Stored registries
		/// hold that string, so changing it loses values already saved.
		/// </summary>
		public static string ipSaveOnExit
		{
			get { return ReadValue("SilentMode"); }
			set { WriteValue("SilentMode", value); }
		}

		public static string PrivacyConsent
		{ 
			get { return ReadValue("LicenseAgreement"); }
			set { WriteValue("LicenseAgreement", value); }
		}

		/// <summary>
		/// Stored under QS; SS and ID below are likewise short value names that must stay as they
		/// are.
		/// </summary>
		public static string QuickStartShown
		{ 
			get { return ReadValue("QS"); }
			set { WriteValue("QS", value); }
		}

		public static string LastIp
		{ 
			get { return ReadValue("LastIP"); }
			set { WriteValue("LastIP", value); }
		}

		public static string CheckUpdates
		{ 
			get { return ReadValue("CheckUpdates"); }
			set { WriteValue("CheckUpdates", value); }
		}

		/// <summary>
		/// Reads with EEOnly false, so ReadValue's gating, which reads this property, does not
		/// recurse.
		/// </summary>
		public static string LicenseKey
		{ 
			get { return ReadValue("EE"); }
			set { WriteValue("EE", value); }
		}

		/// <summary>
		/// Stored under SaveIP, like ipSaveOnExit uses a value name unrelated to the property name.
		/// </summary>
		public static string terminalEnabled
		{ 
			get { return ReadValue("SaveIP"); }
			set { WriteValue("SaveIP", value); }
		}

		public static string LastSeenVersion
		{ 
			get { return ReadValue("Version"); }
			set { WriteValue("Version", value); }
		}

		public static string ConsoleDarkMode
		{ 
			get { return ReadValue("ConsoleDarkMode"); }
			set { WriteValue("ConsoleDarkMode", value); }
		}

		/// <summary>
		/// The console's fast commands, one a line; null until the list is changed.
		/// </summary>
		public static string FastCommands
		{
			get { return ReadValue("FastCommands"); }
			set { WriteValue("FastCommands", value); }
		}

		public static string SavedSession
		{ 
			get { return ReadValue("SS"); }
			set { WriteValue("SS", value); }
		}

		public static string MainSSAID
		{ 
			get { return ReadValue("ID"); }
			set { WriteValue("ID", value); }
		}

		public static string ShowFullNames
		{ 
			get { return ReadValue("ShowFullNames"); }
			set { WriteValue("ShowFullNames", value); }
		}

		public static string LaunchCounter
		{ 
			get { return ReadValue("LaunchCounter"); }
			set { WriteValue("LaunchCounter", value); }
		}

		public static string Locale
		{ 
			get { return ReadValue("Locale"); }
			set { WriteValue("Locale", value); }
		}

		/// <summary>
		/// Stored under IpHistory.
		/// </summary>
		public static string CustomCommand
		{ 
			get { return ReadValue("IpHistory"); }
			set { WriteValue("IpHistory", value); }
		}

		public static string ActivationCode
		{ 
			get { return ReadValue("ActivationCode"); }
			set { WriteValue("ActivationCode", value); }
		}

		public static string ADBProtectionEnabled
		{ 
			get { return ReadValue("ADBProtectionEnabled"); }
			set { WriteValue("ADBProtectionEnabled", value); }
		}

		/// <summary>
		/// The encrypted adb key file. Switching key protection off stores "", which AdbKeyStore
		/// treats like no file.
		/// </summary>
		public static string EncryptedKeyPath
		{ 
			get { return ReadValue("EncryptedKeyPath"); }
			set { WriteValue("EncryptedKeyPath", value); }
		}

		public static string AnimIconAPK
		{ 
			get { return ReadValue("AnimIconAPK"); }
			set { WriteValue("AnimIconAPK", value); }
		}

		public static string bridgeSizes
		{ 
			get { return ReadValue("BridgeSizes"); }
			set { WriteValue("BridgeSizes", value); }
		}

		public static string fontSize
		{ 
			get { return ReadValue("FontSize"); }
			set { WriteValue("FontSize", value); }
		}

		public static string logcatAutoScroll
		{ 
			get { return ReadValue("LogcatAutoScroll"); }
			set { WriteValue("LogcatAutoScroll", value); }
		}

		public static string useSystemAdb
		{ 
			get { return ReadValue("UseSystemAdb"); }
			set { WriteValue("UseSystemAdb", value); }
		}

		public static string WifiAdbPort
		{ 
			get { return ReadValue("WifiAdbPort"); }
			set { WriteValue("WifiAdbPort", value); }
		}

		public static string DataLoaded
		{ 
			get { return ReadValue("DataLoaded"); }
			set { WriteValue("DataLoaded", value); }
		}

		public static string chkHugeList
		{ 
			get { return ReadValue("chkHugeList"); }
			set { WriteValue("chkHugeList", value); }
		}

		/// <summary>
		/// The search engines' state, "id,enabled,position|..." (Search/SearchEngineCatalog).
		/// </summary>
		public static string SearchEngines
		{ 
			get { return ReadValue("SearchEngines"); }
			set { WriteValue("SearchEngines", value); }
		}

		/// <summary>
		/// Ids of the info messages the user closed for good, each followed by a comma.
		/// </summary>
		public static string InfoHidden
		{ 
			get { return ReadValue("InfoHidden"); }
			set { WriteValue("InfoHidden", value); }
		}

		/// <summary>
		/// Not null once any preference has been stored, i.e. the settings key exists.
		/// </summary>
		public static object LoadedSettings
		{
			get
			{
				using (RegistryKey reg = Registry.CurrentUser.OpenSubKey(RegistryPath))
				{
					return reg?.Name;
				}
			}
		}

		/// <summary>
		/// This and the six properties after it pass EEOnly. Their reads return null without a
		/// stored LicenseKey or when the check on it returns false, but their writes always go
		/// through, so a value can be stored yet read back as null.
		/// </summary>
		public static string ClfsEnabled
		{ 
			get { return ReadValue("CLFS", true); }
			set { WriteValue("CLFS", value); }
		}

		public static string darkMode
		{ 
			get { return ReadValue("DarkTheme", true); }
			set { WriteValue("DarkTheme", value); }
		}

		public static string Opacity
		{ 
			get { return ReadValue("FormOpacity", true); }
			set { WriteValue("FormOpacity", value); }
		}

		public static string AutoUpdateCheck
		{ 
			get { return ReadValue("NamesAutoUpdate", true); }
			set { WriteValue("NamesAutoUpdate", value); }
		}

		public static string iconSize
		{ 
			get { return ReadValue("IconsSize", true); }
			set { WriteValue("IconsSize", value); }
		}

		public static string ShowIcons
		{ 
			get { return ReadValue("ShowIcons", true); }
			set { WriteValue("ShowIcons", value); }
		}

		/// <summary>
		/// Stored under useCache.
		/// </summary>
		public static string forceStop
		{ 
			get { return ReadValue("useCache", true); }
			set { WriteValue("useCache", value); }
		} 

		private static void WriteValue(string key, string value)
		{
			// CreateSubKey opens the key for writing or creates it, so the first preference
			// written also makes LoadedSettings non-null. Every value is stored as a string.
			RegistryKey reg = Registry.CurrentUser.CreateSubKey(RegistryPath);
			reg.SetValue(key, value);
			reg.Close();
		}

		/// <summary>
		/// A missing key, a missing value and a gated read that fails its check all return null, so
		/// callers cannot tell these cases apart.
		/// </summary>
		private static string ReadValue(string key, bool EEOnly = false)
		{
			string value = null;
			if (EEOnly)
			{
				if (LicenseKey == null)
				{
					return null;
				}
				else
				{
					try
					{
						if (!Form1.Fe849Nv5BC2uYToX7HdNJkhnF.EDjm7ydbLkKnAtPzWMU5Blj1S(LicenseKey, true))
						{
							return null;
						}
					}
					catch {}
				}
			}

			RegistryKey reg = Registry.CurrentUser.OpenSubKey(RegistryPath);
			if (reg != null)
			{
				// The cast expects a string value, which is what WriteValue stores.
				value = (string)reg.GetValue(key);
				reg.Close();
			}
			else
			{
				value = null;
			}
			return value;
		}

		public static string GetNetVersion()
		{
			string value = "";
			const string HKLM = "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full";
			// If the key is absent, the fixed text "4.5 or above" is returned. If the key exists
			// without a Version value, the result is null.
			RegistryKey reg = Registry.LocalMachine.OpenSubKey(HKLM);
			if (reg != null)
			{
				value = (string)reg.GetValue("Version");
			}
			else
			{
				value = "4.5 or above";
			}
			return value;
		}

		public static void RegistryClear()
		{
			// Deletes the whole key. Afterwards LoadedSettings is null and every read returns null
			// until a write recreates the key.
			Registry.CurrentUser.DeleteSubKey(RegistryPath);
		}

		public static void Remove(string key)
		{
			var reg = Registry.CurrentUser.OpenSubKey(RegistryPath, true);
			// Removes a single value; a later read of that name returns null.
			reg.DeleteValue(key);
			reg.Close();
		}

		public static string GetUid()
		{
			string serial = null;

			RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography");
			if (reg != null)
			{
				object val = reg.GetValue("MachineGuid");
				serial = (string)val;
				// For a MachineGuid in the usual 36-character 8-4-4-4-12 form, this keeps the
				// first group of 8 characters. A value of 8 characters or fewer is returned
				// unchanged, and a missing Cryptography key gives null.
				if (serial.Length > 8)
				{
					serial = serial.Split('-')[0];
				}
			}
			return serial;
		}
	}
}
