using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AdbAppControl;
using Xunit;

namespace AdbAppControl.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartBuildsEveryTabWithTheStoredLanguageAndRestoresTheIpHistoryAndLastAddress()
        {
            string locale = Settings.Locale, history = Settings.CustomCommand, ip = Settings.LastIp;
            Settings.Locale = "ru";
            Settings.LastIp = "192.168.1.20";
            Settings.CustomCommand = "192.168.1.20 Pixel 7|";
            var boxes = new List<string>();
            try
            {
                FormHost.WithForm(form =>
                {
                    Assert.Same(form, Form1.Instance);
                    var tabs = form.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(t => t.Text).ToList();
                    Assert.Equal(new[] { "Приложения", "Консоль", "Инструменты", "Настройки", "О программе" }.OrderBy(t => t), tabs.OrderBy(t => t));
                    Assert.Equal("ru", form.Strings.Language);
                    // A free start: the settings page stays locked, the IP of the history is not shown.
                    Assert.False(form.IsLicensed);
                    var history = FormHost.Get<ComboBox>(form, "comboBoxAppFilter");
                    Assert.Equal(new[] { " Pixel 7" }, history.Items.Cast<string>());
                    // The address connected to last is in the IP box again.
                    Assert.Equal("192.168.1.20", form.Controls.Find("ipAddressBox", true).Single().Text);
                }, boxes);
                // The integrity warning of the stand-in build was shown, and startup went on.
                Assert.Contains("ADB AppControl", boxes);
            }
            finally
            {
                FormHost.Restore("Locale", locale);
                FormHost.Restore("IpHistory", history);
                FormHost.Restore("LastIP", ip);
            }
        }
    }
}
