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

        /// <summary>
        /// fastboot.exe is expected in an "adb" folder beside the executable.
        /// </summary>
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

        public Process FastbootProcess(string args = "")
        {
            Process p = new Process();
            try
            {
                // Always started without arguments; a failed start shows a message and returns an
                // unstarted Process.
                p = Process.Start(GetFastbootProcessInfo(""));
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
                // A null line marks end of stream, after which OnCompleted fires.
                _output = sb.ToString();
                if (data != null)
                {
                    sb.AppendLine(data);
                    _output = sb.ToString();
                    OutputReceived?.Invoke(data);
                }
                else
                {
                    try
                    {
                        Console.WriteLine("!!!??? data == null");
                        OnCompleted?.Invoke();
                    }
                    catch { }
                }
            }

            try
            {
                Process prc = new Process {StartInfo = GetFastbootProcessInfo(args)};
                // Any non-blank error line stops output reading and kills the process, so
                // fastboot's first stderr line ends the run.
                prc.ErrorDataReceived += (s, e) =>
                {
                    Console.WriteLine("! " + e.Data);
                    OnOutput(e.Data);
                    if (!string.IsNullOrWhiteSpace(e.Data))
                    {
                        prc.CancelOutputRead();
                        try { prc.Kill(); }
                        catch { };
                        Console.WriteLine("! fastboot disposed");
                    }
                };
                prc.OutputDataReceived += (s, e) => { OnOutput(e.Data); };
                // Disposed also raises OnCompleted, so handlers may be invoked more than once.
                prc.Disposed += (s, e) =>
                {
                    Console.WriteLine("!!! EXITED");
                    OnCompleted?.Invoke();
                };
                prc.Start();
                prc.BeginOutputReadLine();
                prc.BeginErrorReadLine();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Standard error is redirected but never read here.
        /// </summary>
        public void Execute1(string args)
        {
            var sb = new StringBuilder();
            try
            {
                Process prc = new Process {StartInfo = GetFastbootProcessInfo(args)};
                prc.OutputDataReceived += (s, e) =>
                {
                    System.Console.WriteLine("!!! OutputDataReceived = " + e.Data);
                    // Lines are appended without separators, unlike Execute.
                    sb.Append(e.Data);
                    _output = sb.ToString();
                    if ((e.Data) == null)
                    {
                        OnCompleted?.Invoke();
                    }
                    else
                        OutputReceived?.Invoke(e.Data);
                };
                prc.Start();
                prc.BeginOutputReadLine();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Execute only starts the process, so this task finishes before output arrives; use
        /// OnCompleted to detect the end.
        /// </summary>
        public Task FastbootRunAsync(string args)
        {
            return Task.Run(() =>
            {
                Execute(args);
            });
        }

        /// <summary>
        /// Requires StartAdb first; ReadToEnd blocks until fastboot closes its output.
        /// </summary>
        string FastbootRun(string args)
        {
            FASTBOOT.StartInfo.Arguments = args;
            FASTBOOT.Start();
            return FASTBOOT.StandardOutput.ReadToEnd();
        }

        public string FastbootCMD(string args)
        {
            return FastbootRun(args);
        }

        public delegate void AdbEventHandler();
        public delegate void AdbOutputRecievedEventHandler(string result);

    }
}
