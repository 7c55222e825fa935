/*
 * Runs fastboot.exe from the adb folder beside the executable, hidden, with standard output
 * redirected as UTF-8. StartAdb creates and launches one Process with no arguments. FastbootCMD
 * then reuses that same object: it swaps in new arguments, starts it again and returns all of its
 * output. StartAdb must run first.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
namespace AdbAppControl
{
	internal class AdbRunner
	{
		public string result = "";
		public string AdbDirectory = Path.GetDirectoryName(Application.ExecutablePath) + "\\adb";

		public bool endOut;

		public Process AdbProcess { get; set; }

		private ProcessStartInfo AdbInfo(string args = "")
		{
			return new ProcessStartInfo()
			{
				FileName = AdbDirectory + "\\fastboot.exe",
				Arguments = args,
				RedirectStandardOutput = true,
				UseShellExecute = false,
				WindowStyle = ProcessWindowStyle.Hidden,
				CreateNoWindow = true,
				StandardOutputEncoding = System.Text.Encoding.UTF8
			};
		}

		public Process StartProcess(string args = "")
		{
			Process process = new Process { StartInfo = AdbInfo(args) };

			try
			{
				process.Start();
			}
			catch
			{
				// A start failure only shows this box, and the unstarted Process is still
				// returned, so AdbProcess is always set.
				MessageBox.Show("Error. Can't start ADB.");
			}

			return process;
		}

		public void StartAdb()
		{
			AdbProcess = StartProcess("");
		}

		private string FastbootRun(string args)
		{
			AdbProcess.StartInfo.Arguments = args;
			AdbProcess.Start();
			// ReadToEnd blocks until the process closes its output, so the call waits for the
			// command to finish.
			return AdbProcess.StandardOutput.ReadToEnd();
		}

		public string FastbootCMD(string args)
		{
			return FastbootRun(args);
		}

	}
}
