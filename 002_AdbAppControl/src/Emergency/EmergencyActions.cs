/*
 * Shows an emergency dialog that closes itself once the main form reports that loading is done,
 * and stops adb in a fixed order. The stop sequence sets the stop flags, cancels operations, sends
 * disconnect and kill-server, and then kills any adb processes still running.
 */
using System;
using System.Threading.Tasks;
using AdbAppControl.Infrastructure;

namespace AdbAppControl.Emergency
{
    internal class EmergencyActions
    {
        public void ShowEmergencyForm()
        {
            var myForm = new FormEmergency();

#pragma warning disable 4014
            // Not awaited, so ShowDialog can block below while this polls every 10 ms and closes
            // the dialog when Form1.Instance.LoadingDone turns true, or at once if Form1.Instance
            // is null.
            LoadingIsDoneChecker(myForm);
#pragma warning restore 4014
            myForm.ShowDialog();
        }

        private static void KillAdb()
        {
            var processes = System.Diagnostics.Process.GetProcessesByName("adb");
            try
            {
                if (processes.Length != 0)
                {
                    foreach (var process in processes)
                    {
                        // One try wraps the whole loop, so an exception from any Kill is logged
                        // and ends the loop, leaving later processes running.
                        process.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }

        public static void AdbStop()
        {
            var adb = new AdbIO();
            Form1.Instance.AdbStopRequested = true;
            AdbIO.StopRequested = true;
            adb.CancelOperations();
            adb.RunCommand("disconnect", true);
            adb.RunCommand("kill-server", true);
            KillAdb();
        }

        private async void LoadingIsDoneChecker(FormEmergency f)
        {
            // Without this first await, a null Form1.Instance would close the form before
            // ShowDialog opens it.
            await Task.Delay(10);
            if (Form1.Instance == null)
            {
                f.Close();
                return;
            }
            while (!Form1.Instance.LoadingDone)
            {
                await Task.Delay(10);
            }
            f.Close();
        }
    }
}
