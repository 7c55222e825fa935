/*
 * Turns language texts into lists of "Key=Value" entries, read from the embedded ru or en resource
 * or from a <locale>.tsv file in the adb\lang folder beside the executable. GetLocale uses a file
 * only if it exists and its first line carries the requested version, and otherwise uses the
 * embedded English text. Every source passes through SplitLocale.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text;
using System.Management;
using Microsoft.Win32;
using AdbAppControl.Properties;

namespace AdbAppControl
{
	public class LocaleLoader
	{
		private static string LangFolder = Path.GetDirectoryName(Application.ExecutablePath) + "\\adb\\lang";
		private static string LangExtension = ".tsv";

		public static void WriteLocaleFile(string locale, string text)
		{
			try
			{
				string path = LangFolder + "\\" + locale + LangExtension;
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				File.WriteAllText(path, text, Encoding.GetEncoding(1251));
			}
			catch
			{
				MessageBox.Show("Error. Cannot write locale to file.");
			}
		}

		/// <summary>
		/// Any code other than ru or en yields an empty string and therefore an empty list.
		/// </summary>
		public List<string> GetStandartLocale(string locale)
		{
			string standart_locale = "";
			if (locale == "ru")
			{
				standart_locale = Resources.ru_lang;
			}
			else if (locale == "en")
			{
				standart_locale = Resources.en_lang;
			}
			return SplitLocale(standart_locale);
		}

		private List<string> SplitLocale(string text)
		{
			// Pieces shorter than 3 characters or starting with '#' are dropped, and both tests
			// run before CRLFs and '*' are stripped. Example: "@A=x<CRLF>@#note<CRLF>@B=1\n2*",
			// where \n is a literal backslash-n, gives "A=x" and "B=1<CRLF>2"; the empty piece
			// before the first '@' is dropped.
			string[] values = text.Split('@');
			List<string> strings_list = new List<string>();

			foreach (var str in values)
			{
				if ((str.Length >= 3) && (!str.StartsWith("#")))
				{
					string str1 = str.Replace("\r\n", "").Replace("*", "");
					strings_list.Add(str1.Replace("\\n", "\r\n"));
				}
			}
			return strings_list;
		}

		public List<string> GetLocale(string locale, string version)
		{
			string text = "";
			if (IsLocaleAvailable(locale, version))
			{
				text = GetLocaleFromFile(locale);
			}
			else
			{
				text = Resources.en_lang;
			}
			return SplitLocale(text);
		}

		public static bool IsLocaleAvailable(string locale, string version = null)
		{
			if (File.Exists(LangFolder + "\\" + locale + LangExtension) && LocaleVersionCheck(locale, version))
				return true;
			else
				return false;
		}

		public static bool LocaleVersionCheck(string locale, string version)
		{
			bool result = false;
			using (StreamReader sr = new StreamReader(LangFolder + "\\" + locale + LangExtension))
			{
				if (version == null) return true;
				try 
				{
					string line = sr.ReadLine();
					if (line != null && line.Trim().Replace("VERSION=", "") == version)
					{
						result = true;
					}
				}
				catch 
				{
					MessageBox.Show("Error. Language file not found.");
					return false;
				}
			}

			return result;
		}

		/// <summary>
		/// No version is passed here, so only existence is rechecked. Returns an empty string if
		/// the file vanished. The entries start after the version line.
		/// </summary>
		private string GetLocaleFromFile(string locale)
		{
			string text = "";
			if (IsLocaleAvailable(locale))
			{
				// Read in the code page WriteLocaleFile writes.
				text = File.ReadAllText(LangFolder + "\\" + locale + LangExtension, Encoding.GetEncoding(1251));
				// If the text has no '\n', IndexOf gives -1 and the whole text is kept.
				text = text.Substring(text.IndexOf('\n') + 1);
			}
			return text;
		}
	}
}
