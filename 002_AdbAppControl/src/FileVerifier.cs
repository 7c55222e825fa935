/*
 * Checks bundled files by comparing the MD5 of each against stored uppercase hex strings.
 * ComputeFileHash resolves relative paths against the executable's folder and returns an empty
 * string for a missing file instead of throwing. AreAdbFilesValid needs all five adb files to
 * match, while IsBridgeInstalled checks only the apk.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Management;
using System.Windows.Forms;

namespace AdbAppControl
{
	public class FileVerifier
	{
		private static string AppDirectory = Path.GetDirectoryName(Application.ExecutablePath);

		public static string BridgeApkHash = "78AD34E9A7D65BF250F0ED16B0E19FE9";

		public static string ExpectedVersion = "1.5.0";
		public static string AdbExeHash = "3C774A3BDF6CF917A00954476FD1DD0B";
		public static string AdbWinUsbApiHash = "0E24119DAF1909E398FA1850B6112077";
		public static string AdbWinApiHash = "ED5A809DC0024D83CBAB4FB9933D598D";
		public static string MidaVikHash = "EB36D760084C9708206EA9EB8E07429A";
		public static string DriverInstallerHash = "F83C02A4A0E60895DE98BA62599F8D1B";

		public static bool IsBridgeInstalled
		{
			get
			{
				if (ComputeFileHash(AppDirectory + @"\adb\com.zalvavik.acbridge.apk") == BridgeApkHash)
				{
					return true;
				}
				return false;
			}
		}

		public static bool AreAdbFilesValid
		{
			get
			{
				// && short-circuits, so hashing stops at the first file that does not match.
				if (ComputeFileHash(@"adb\adb.exe") == AdbExeHash &&
					ComputeFileHash(@"adb\AdbWinUsbApi.dll") == AdbWinUsbApiHash &&
					ComputeFileHash(@"adb\AdbWinApi.dll") == AdbWinApiHash &&
					ComputeFileHash(@"adb\midavik.exe") == MidaVikHash &&
					ComputeFileHash(@"adb\driverinstaller.exe") == DriverInstallerHash)
				{
					return true;
				}
				return false;
			}
		}

		public static string ComputeFileHash(string path)
		{
			// This is a substring test, so any path not containing the app folder is treated as
			// relative: for example, adb\adb.exe becomes AppDirectory\adb\adb.exe.
			if (!path.Contains(AppDirectory))
			{
				path = AppDirectory + @"\" + path;
			}
			if (!File.Exists(path))
			{
				return "";
			}

			using (var FilePath = File.OpenRead(path))
			{
				MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
				// The whole file is read into one buffer sized by its length, and the (int) cast
				// means that length must fit in an int.
				byte[] hashedBytes = new byte[FilePath.Length];
				FilePath.Read(hashedBytes, 0, (int)FilePath.Length);
				// BitConverter gives pairs such as AB-CD, so removing the hyphens leaves 32
				// uppercase hex characters for the 16-byte digest.
				return BitConverter.ToString(md5Hasher.ComputeHash(hashedBytes)).Replace("-", string.Empty);
			}
		}

		/// <summary>
		/// Ordinal, case-sensitive equality, so lowercase hex would not match the stored uppercase
		/// constants.
		/// </summary>
		public static bool HashesMatch(string hash1, string hash2)
		{
			if (hash1 == hash2)
			{
				return true;
			}
			return false;
		}
	}
}
