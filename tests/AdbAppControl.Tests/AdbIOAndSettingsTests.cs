/*
 * Runs AdbIO against the stub adb in the build output, and exercises the static Settings store.
 * StandIn gives each client's adb process its own DEVICE_STUB_STATE folder, so every test starts
 * on a freshly made phone. The adb test covers shell redirection, a failing pull and package
 * listing by flag; the settings test stores two values and removes them by key.
 */
using System;
using System.IO;
using AdbAppControl;
using Xunit;
using static AdbAppControl.Tests.FormHost;

namespace AdbAppControl.Tests
{
    public class AdbIOTests
    {
        /// <summary>
        /// A client on the device stand-in that stubs/Device places in 002's adb folder, with its
        /// own state folder and the phones made anew from its phone.txt.
        /// </summary>
        static AdbIO StandIn()
        {
            var adb = new AdbIO
            {
                AdbFolder = Path.Combine(Output, "adb"),
                ShowBusyIndicator = false
            };
            // The state folder is written on the StartInfo that StartAdbProcess prepared, so only
            // this client's adb runs see it; a new GUID per call keeps two clients from sharing a
            // phone.
            adb.StartAdbProcess();
            adb.AdbProcess.StartInfo.EnvironmentVariables["DEVICE_STUB_STATE"] =
                Path.Combine(Path.GetTempPath(), "adbio-tests-" + Guid.NewGuid().ToString("N"));
            return adb;
        }

        [Fact]
        public void BridgeStepsWriteOnTheDeviceReportFailedPullsAndListAUsersPackages()
        {
            AdbIO adb = StandIn();

            // The bridge settings file: the redirection must run in the device shell.
            adb.Execute("shell mkdir /sdcard/.adac", false);
            adb.Execute("shell echo \"showicons=true\" > /sdcard/.adac/settings", false);
            Assert.Contains("showicons=true", adb.Execute("shell cat /sdcard/.adac/settings", false));
            Assert.False(adb.HasError);

            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            // No such file exists on the phone, so the pull must set HasError and leave nothing at
            // the local path.
            adb.Execute("pull /sdcard/.adac/icons.zip \"" + target + "\"", false);
            Assert.True(adb.HasError);
            Assert.False(File.Exists(target));

            // The -3 flag lists third-party packages only, so a system package must be missing.
            string thirdParty = adb.ListPackages("0", "-3");
            Assert.Contains("package:org.telegram.messenger", thirdParty);
            Assert.DoesNotContain("package:com.android.settings", thirdParty);

            Assert.DoesNotContain("org.telegram.messenger", adb.ListPackages("0", "-d"));
            // After the package is disabled for user 0, the -d (disabled) listing contains it,
            // where it did not before.
            adb.Execute("shell pm disable-user --user 0 org.telegram.messenger", false);
            Assert.Contains("package:org.telegram.messenger", adb.ListPackages("0", "-d"));
        }
    }

    public class SettingsTests
    {
        [Fact]
        public void DeactivationRemovesTheStoredKeyAndDeviceId()
        {
            Settings.LicenseKey = "AAAA-BBBB";
            Settings.MainSSAID = "4849505152535455";
            Assert.NotNull(Settings.LoadedSettings);

            // Removing these two keys is expected to clear LicenseKey and MainSSAID. Nothing is
            // put back, so both stay removed after the test.
            Settings.Remove("EE");
            Settings.Remove("ID");

            Assert.Null(Settings.LicenseKey);
            Assert.Null(Settings.MainSSAID);
        }
    }
}
