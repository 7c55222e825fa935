using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdbAppControl;
using Xunit;

// Form1, the registry and the device stand-in are shared by all tests: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdbAppControl.Tests
{
    public static class FormHost
    {
        /// <summary>The program's build output, where the build places the stand-ins (its adb folder).</summary>
        public static readonly string Output = FindOutput();

        static string FindOutput()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "002_AdbAppControl"))) root = Path.GetDirectoryName(root);
            return Path.Combine(root, "002_AdbAppControl", "bin", "Debug", "net48");
        }

        public static T Get<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>The text of a message box (Mono keeps it in a field), else the form's caption.</summary>
        public static string TextOf(Form box) => box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) as string ?? box.Text;

        /// <summary>A loopback port no listener holds now.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Puts a registry value of the program back as it was (null: absent).
        /// </summary>
        public static void Restore(string name, object value)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\AdbAppControl"))
                if (value == null) key.DeleteValue(name, false); else key.SetValue(name, value);
        }

        /// <summary>
        /// Runs awaited continuations on the form's thread. Mono's WindowsFormsSynchronizationContext
        /// sends them to the first UI thread of the process, which has ended after the first test.
        /// </summary>
        class ThreadContext : SynchronizationContext
        {
            readonly Control target = new Control();

            public ThreadContext()
            {
                target.CreateControl();
            }

            public override void Post(SendOrPostCallback d, object state) => target.BeginInvoke(d, state);

            public override void Send(SendOrPostCallback d, object state) => target.Invoke(d, state);

            public override SynchronizationContext CreateCopy() => this;
        }

        /// <summary>
        /// Builds Form1 as Program.Main does, on an STA thread; message boxes of the startup are
        /// closed and their captions collected. answer, when given, sees each box first; a box it
        /// takes (returns true for) is left to it.
        /// </summary>
        public static void WithForm(Action<Form1> check, List<string> boxes, Func<Form, bool> answer = null)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new ThreadContext());
                var closer = new System.Windows.Forms.Timer { Interval = 300 };
                closer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1) && f.Visible).ToList())
                    {
                        if (answer != null && answer(box)) continue;
                        boxes.Add(box.Text);
                        box.Close();
                    }
                };
                closer.Start();
                try
                {
                    using (var form = new Form1())
                        try { check(form); }
                        // An adb call that never ran (no adb in the folder) leaves its 55-second wait
                        // question armed: it ends with the form, not in a later test.
                        finally { form.Adb.TimeoutArmed = false; }
                }
                catch (Exception ex) { error = ex; }
                closer.Stop();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw new Exception("startup failed", error);
        }
    }
}
