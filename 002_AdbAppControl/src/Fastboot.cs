/*
 * Runs fastboot.exe from the adb folder beside the executable with both output streams redirected.
 * FastbootCMD runs it synchronously on the Process that StartAdb creates; Execute and Execute1
 * start a new process and report lines through OutputReceived and the end through OnCompleted,
 * while collecting text in Output. FastbootRunAsync runs Execute on the thread pool.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AdbAppControl
{
    class Fastboot
    {
        public Fastboot()
        {

        }

        public string AdbFolder = Path.GetDirectoryName(Application.ExecutablePath) + @"\adb";
        public string result = "";

        private bool _isComplete;
        public bool endOut;

        public event AdbEventHandler OnCompleted;
        public event AdbOutputRecievedEventHandler OutputReceived;

        public Process FASTBOOT { get; set; }

        private string _output;
        public string Output { get { return _output; } }
        public bool IsComplete { get; private set; }

        /// <summary>
        /// Redirecting the streams needs UseShellExecute off; only standard output is decoded as
        /// UTF-8.
        /// </summary>
        ProcessStartInfo GetFastbootProcessInfo(string args = "")
        {
            return new ProcessStartInfo
            {
                FileName = AdbFolder + @"\fastboot.exe",
                Arguments = args,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                StandardOutputEncoding = Encoding.UTF8
            };
        }

        /// <summary>
        /// Start runs here, so StartAdb launches fastboot with no arguments at once.
        /// </summary>
        public Process FastbootProcess(string args = "")
        {
            Process p = new Process { StartInfo = GetFastbootProcessInfo(args) };
            try
            {
                // A failed start shows a message and returns the Process unstarted, with its start
                // info, so that a later Start can run it.
                p.Start();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error. Can't start ADB.");
            }
            return p;
        }

        public void StartAdb()
        {
            FASTBOOT = FastbootProcess("");
        }

        public void Execute(string args)
        {
            var sb = new StringBuilder();

            void OnOutput(string data)
            {
                // A null line marks end of stream, after which OnCompleted fires. The lines of
                // standard output and standard error come on two threads.
                lock (sb) _output = sb.ToString();
                if (data != null)
                {
                    // Output holds every line so far, each ending in a newline; sb serves as the
                    // lock.
                    lock (sb) _output = sb.AppendLine(data).ToString();
                    OutputReceived?.Invoke(data);
                }
                else
                {
                    try
                    {
                        Console.WriteLine("!!!??? data == null");
                        // Each of the two streams sends its own null line, so OnCompleted can fire
                        // once per stream; exceptions from its handlers are swallowed.
                        OnCompleted?.Invoke();
                    }
                    catch { }
                }
            }

            try
            {
                Process prc = new Process {StartInfo = GetFastbootProcessInfo(args)};
                // fastboot prints its status and progress on standard error too: only an error line
                // stops output reading and kills the process.
                prc.ErrorDataReceived += (s, e) =>
                {
                    Console.WriteLine("! " + e.Data);
                    OnOutput(e.Data);
                    if (e.Data != null && e.Data.StartsWith("fastboot: error"))
                    {
                        // Only standard output stops here; error lines keep arriving until the
                        // kill ends the process.
                        prc.CancelOutputRead();
                        try { prc.Kill(); }
                        catch { };
                        Console.WriteLine("! fastboot disposed");
                    }
                };
                prc.OutputDataReceived += (s, e) => { OnOutput(e.Data); };
                // Disposed fires only when the Process is disposed, not on exit.
                prc.Disposed += (s, e) =>
                {
                    Console.WriteLine("!!! EXITED");
                    OnCompleted?.Invoke();
                };
                prc.Start();
                // Asynchronous reading must begin after Start, since the streams exist only then.
                prc.BeginOutputReadLine();
                prc.BeginErrorReadLine();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Standard error, fastboot's messages, goes to OutputReceived only.
        /// </summary>
        public void Execute1(string args)
        {
            var sb = new StringBuilder();
            try
            {
                Process prc = new Process {StartInfo = GetFastbootProcessInfo(args)};
                // Lines are appended with no separator, so lines "a" and "b" make Output "ab";
                // only the end of standard output raises OnCompleted.
                prc.OutputDataReceived += (s, e) =>
                {
                    System.Console.WriteLine("!!! OutputDataReceived = " + e.Data);
                    sb.Append(e.Data);
                    _output = sb.ToString();
                    if ((e.Data) == null)
                    {
                        OnCompleted?.Invoke();
                    }
                    else
                        OutputReceived?.Invoke(e.Data);
                };
                prc.ErrorDataReceived += (s, e) => { if (e.Data != null) OutputReceived?.Invoke(e.Data); };
                prc.Start();
                prc.BeginOutputReadLine();
                prc.BeginErrorReadLine();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// The task ends once Execute has started fastboot, not when fastboot exits; completion
        /// comes through OnCompleted.
        /// </summary>
        public Task FastbootRunAsync(string args)
        {
            return Task.Run(() =>
            {
                Execute(args);
            });
        }

        /// <summary>
        /// Requires StartAdb first; ReadToEnd blocks until fastboot closes its output. Standard
        /// error, fastboot's messages, is read beside it and follows the output.
        /// </summary>
        string FastbootRun(string args)
        {
            FASTBOOT.StartInfo.Arguments = args;
            FASTBOOT.Start();
            // Standard error is read asynchronously while standard output is read to its end, so a
            // full error pipe cannot block fastboot; Result then waits for the error text.
            var error = FASTBOOT.StandardError.ReadToEndAsync();
            return FASTBOOT.StandardOutput.ReadToEnd() + error.Result;
        }

        public string FastbootCMD(string args)
        {
            return FastbootRun(args);
        }

        public delegate void AdbEventHandler();
        public delegate void AdbOutputRecievedEventHandler(string result);

    }
}
