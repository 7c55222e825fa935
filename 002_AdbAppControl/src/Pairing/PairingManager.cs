using System;

namespace AdbAppControl.Pairing
{
    /// <summary>
    /// Pairs this computer with a phone over Wi-Fi (Android 11 and later) through the adb wrapper
    /// and hands adb's answer ("Successfully paired to ..." or "Failed: ...") to the report
    /// callback.
    /// </summary>
    public class PairingManager
    {
        private readonly AdbIO adb;
        private readonly Action<string> report;

        public PairingManager(AdbIO adb, Action<string> report)
        {
            this.adb = adb;
            this.report = report;
        }

        public void Pair(PairingModel model)
        {
            string result = adb.ExecuteCommand($"pair {model.Ip}:{model.Port} {model.Code}", true);
            report(result.Trim());
        }
    }
}
