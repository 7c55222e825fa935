using System;
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>
        /// Builds Form1 as Program.Main does, on an STA thread; message boxes of the startup are
        /// closed and their captions collected.
        /// </summary>
        public static void WithForm(Action<Form1> check, List<string> boxes)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var closer = new System.Windows.Forms.Timer { Interval = 300 };
                closer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1) && f.Visible).ToList())
                    {
                        boxes.Add(box.Text);
                        box.Close();
                    }
                };
                closer.Start();
                try
                {
                    using (var form = new Form1())
                        check(form);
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
