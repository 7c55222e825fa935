using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AdbAppControl;
using AdbAppControl.Validation;
using Xunit;
using static AdbAppControl.Tests.FormHost;

namespace AdbAppControl.Tests
{
    /// <summary>
    /// Two HTTP API stand-ins (stubs/Server ApiService) on data made here: the current one, and
    /// one that finds every version outdated. Nothing listens on Closed.
    /// </summary>
    public class ApiFixture
    {
        public readonly string Current, Outdated, Closed = "127.0.0.1:" + FreePort();

        public ApiFixture()
        {
            Current = Start("1.0");
            Outdated = Start("99.0");
        }

        static string Start(string minVersion)
        {
            string data = Path.Combine(Path.GetTempPath(), "api-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(data, ("{'minVersion':'" + minVersion + "','update':{'MinVersion':'1.0'},'freeLevels':3,'captchaAttempts':3,"
                + "'brands':{'samsung':{'match':['samsung'],'levels':[['com.samsung.android.bixby.agent','com.samsung.android.app.spage','com.facebook.katana'],['org.videolan.vlc']]},"
                + "'huawei':{'match':['huawei'],'underDev':true,'levels':[[]]}},"
                + "'messages':['113|Old|Seen before|||en|1','13|Tips|Read the tips||||1','2|Мастер|Текст||ru|ru|1'],'processes':{}}").Replace('\'', '"'));
            int port = FreePort();
            new StubServer.ApiService(port, data).Start();
            return "127.0.0.1:" + port;
        }
    }

    /// <summary>
    /// The jobs that ask the maker's server (wizard, licence, info messages,
    /// captcha), through Form1 on the device stand-in and the API stand-in.
    /// </summary>
    public class ServerJobsTests : IClassFixture<ApiFixture>
    {
        static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        readonly ApiFixture api;

        public ServerJobsTests(ApiFixture api) { this.api = api; }

        static void Pump(Func<bool> done, int seconds = 20)
        {
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < deadline) { Application.DoEvents(); Thread.Sleep(30); }
            Assert.True(done());
        }

        /// <summary>
        /// Form1, shown, on a stand-in phone of its own and the API at server, once the phone's apps
        /// are listed. Each dialog goes to act first (true: it is handled); message boxes it leaves
        /// are closed and their texts collected.
        /// </summary>
        static void OnServer(string server, Action<Form1, List<string>> check, Func<Form, bool> act = null)
        {
            string state = Path.Combine(Path.GetTempPath(), "serverjobs-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("DEVICE_STUB_STATE", state);
            Environment.SetEnvironmentVariable("ADAC_SERVER", server);
            var texts = new List<string>();
            try
            {
                FormHost.WithForm(form =>
                {
                    form.Adb.AdbFolder = Path.Combine(Output, "adb");
                    form.Show();
                    Pump(() => form.DeviceName != "" && Get<DataGridView>(form, "AppsGrid").Rows.Count > 0);
                    check(form, texts);
                }, new List<string>(), box =>
                {
                    if (box is FormLoading || act != null && act(box)) return true;
                    // The integrity warning of the stand-in build is not a job's answer.
                    if (!TextOf(box).StartsWith(Localisation.Locale.Msg_Corrupted_Programm.Split('{')[0]) && Acted.Add(box))
                        texts.Add(TextOf(box));
                    return false;
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_STUB_STATE", null);
                Environment.SetEnvironmentVariable("ADAC_SERVER", null);
            }
        }

        /// <summary>
        /// Loads the wizard at level, answering the privacy question with consent.
        /// </summary>
        static Func<Form, bool> Wizard(int level, bool consent = true) => box =>
        {
            if (box is FormWizard wizard)
                return Once(box, () =>
                {
                    Get<TrackBar>(wizard, "trackBar1").Value = level;
                    Get<Button>(wizard, "buttonLoad").PerformClick();
                    if (wizard.DialogResult == DialogResult.None) wizard.Close();
                });
            if (TextOf(box) != Localisation.Locale.Msg_Wizard_Privacy) return false;
            return Once(box, () => box.Controls.OfType<Button>().First(b => b.Text == (consent ? "Yes" : "No")).PerformClick());
        };

        static readonly HashSet<Form> Acted = new HashSet<Form>();

        /// <summary>
        /// Acts on a dialog once, after the host's check of open dialogs, which may then answer
        /// the boxes the act opens.
        /// </summary>
        static bool Once(Form box, Action act)
        {
            if (Acted.Add(box)) box.BeginInvoke(act);
            return true;
        }

        static List<string> Ticked(Form1 form) => Get<DataGridView>(form, "AppsGrid").Rows.Cast<DataGridViewRow>()
            .Where(r => true.Equals(r.Cells["ColumnCheck"].Value)).Select(r => r.Cells["ColumnPackage"].Value.ToString()).ToList();

        [Fact]
        public void WizardTicksThePackagesTheServerRecommendsAndCancelRestoresTheList()
        {
            OnServer(api.Current, (form, texts) =>
            {
                Get<Button>(form, "ConnectButton").PerformClick();
                Pump(() => texts.Count > 0);

                // Level 0 of the phone's brand; the app that is not installed for the user is not listed.
                Assert.Equal(new[] { "com.facebook.katana", "com.samsung.android.bixby.agent" }, Ticked(form).OrderBy(p => p));
                Assert.Equal(string.Format(form.Strings.Msg_Wizard_Loaded, 2), texts.Single());
                Assert.Equal("2/14", Get<Label>(form, "labelAppCounter").Text);

                Button cancel = Get<Button>(form, "RefreshButton");
                Assert.True(cancel.Visible);
                cancel.PerformClick();
                Assert.Empty(Ticked(form));
                Assert.False(cancel.Visible);
                Assert.False(form.WizardLoaded);
            }, Wizard(0));
        }

        [Fact]
        public void WizardShowsTheServersMessagesAndTicksNothing()
        {
            string consent = Settings.PrivacyConsent;
            int level = 0;
            bool agree = false, outdated = false;
            try
            {
                if (Settings.PrivacyConsent != null) Settings.Remove("LicenseAgreement");
                OnServer(api.Current, (form, texts) =>
                {
                    string Run(string server, string device)
                    {
                        texts.Clear();
                        Environment.SetEnvironmentVariable("ADAC_SERVER", server);
                        if (device != null) form.DeviceName = device;
                        Get<Button>(form, "ConnectButton").PerformClick();
                        Pump(() => texts.Count > 0);
                        Assert.Empty(Ticked(form));
                        // The window is as before the wizard: no Cancel over its button, presets can be saved.
                        Assert.False(Get<Button>(form, "RefreshButton").Visible);
                        Assert.True(Get<Button>(form, "buttonSave").Enabled);
                        return texts.Single();
                    }

                    Assert.Equal(form.Strings.Msg_Cannot_Connect_To_Server, Run(api.Closed, null));
                    // A wizard of an outdated version says so and closes itself before the server is asked.
                    outdated = true;
                    typeof(Form1).GetField("WizardBrand", Any).SetValue(form, "outdated");
                    Assert.Equal(form.Strings.Msg_Version_Outdated, Run(api.Current, null));
                    typeof(Form1).GetField("WizardBrand", Any).SetValue(form, null);
                    outdated = false;
                    Assert.Equal(form.Strings.Msg_Version_Outdated, Run(api.Outdated, null));
                    string phone = form.DeviceName;
                    Assert.Equal(form.Strings.Msg_Wizard_Not_Found, Run(api.Current, "Google Pixel 7"));
                    Assert.Equal(form.Strings.Msg_Function_Under_Dev, Run(api.Current, "HUAWEI P30"));

                    // Levels above 0, behind the edition check: the wizard takes the edition's state.
                    form.IsLicensed = true;
                    level = 1;
                    texts.Clear();
                    Get<Button>(form, "ConnectButton").PerformClick();
                    Pump(() => Application.OpenForms.OfType<FormWizard>().Count() == 0);
                    Thread.Sleep(500);
                    Application.DoEvents();
                    // Consent declined, then the wizard closed: nothing is asked of the server.
                    Assert.Empty(texts);
                    Assert.Null(Settings.PrivacyConsent);

                    agree = true;
                    level = 2;
                    Assert.Equal(form.Strings.Msg_Wizard_Not_Found, Run(api.Current, phone));
                    Assert.Equal("YES", Settings.PrivacyConsent);
                    level = 3;
                    Assert.Equal(form.Strings.Msg_Wizard_Denied, Run(api.Current, phone));
                }, box => outdated && box is FormWizard || Wizard(level, agree)(box));
            }
            finally
            {
                if (consent != null) Settings.PrivacyConsent = consent;
                else if (Settings.PrivacyConsent != null) Settings.Remove("LicenseAgreement");
            }
        }

        [Fact]
        public void ActivationSendsTheKeyToTheKeyCheckWhichRefusesAWrongKey()
        {
            string key = Settings.LicenseKey, id = Settings.MainSSAID;
            OnServer(api.Current, (form, texts) =>
            {
                // A command left in the console box does not take the key's place.
                Get<TextBox>(form, "commandBox").Text = "adb devices";
                Get<TabControl>(form, "mainTabs").SelectedTab = Get<TabPage>(form, "tabPageSettings");
                Get<Button>(form, "buttonEeApplyIcons").PerformClick();

                // A key too short is refused in the dialog, a wrong one by the key check.
                Assert.Equal(new[] { Localisation.Locale.Txt_Act_Incorrect_Key }, texts);
                Assert.Contains("[Error] Incorrect key", Get<TextBoxBase>(form, "consoleOutput").Text);
                Assert.DoesNotContain(">> adb devices", Get<TextBoxBase>(form, "consoleOutput").Text);
                Assert.False(form.IsLicensed);
                Assert.Equal(key, Settings.LicenseKey);
                Assert.Equal(id, Settings.MainSSAID);
            }, box =>
            {
                if (!(box is Forms.ActivationForm)) return false;
                return Once(box, () =>
                {
                    foreach (string key in new[] { "abc", "WRONG-KEY-0000" })
                    {
                        Get<TextBox>(box, "textBoxEEActivate").Text = key;
                        Get<Button>(box, "buttonEEActivate").PerformClick();
                    }
                });
            });
        }

        [Fact]
        public void LicenceServerRefusalsAreShownAndNothingIsStored()
        {
            string key = Settings.LicenseKey, id = Settings.MainSSAID;
            bool offThread = false;
            OnServer(api.Closed, (form, texts) =>
            {
                // Behind the key check: the activation request itself. Unreachable, the update
                // check stops it; the licence stand-in refuses it.
                Task activation = form.ActivateLicenseAsync("WRONG-KEY-0000");
                Pump(() => activation.IsCompleted && texts.Count > 0);
                Assert.Equal(new[] { form.Strings.Msg_Cannot_Connect_To_Server }, texts);

                texts.Clear();
                Environment.SetEnvironmentVariable("ADAC_SERVER", api.Current);
                activation = form.ActivateLicenseAsync("WRONG-KEY-0000");
                Pump(() => activation.IsCompleted && texts.Count > 0);
                Assert.Equal(new[] { form.Strings.Msg_Cannot_Connect_To_Server }, texts);
                Assert.False(form.IsLicensed);
                // The answer is shown on the window's thread.
                Assert.False(offThread);

                // Deactivation of an extended edition (the state the key check sets): refused, the
                // stored values stay and the window stays open.
                texts.Clear();
                typeof(Form1).GetField("isExtended", Any).SetValue(form, true);
                Get<TabControl>(form, "mainTabs").SelectedTab = Get<TabPage>(form, "tabPageSettings");
                Get<Button>(form, "buttonEeApplyIcons").PerformClick();
                Pump(() => texts.Count > 0);
                Assert.Equal(new[] { form.Strings.Msg_Cannot_Connect_To_Server }, texts);
                Assert.False(form.IsDisposed);
                Assert.Equal(key, Settings.LicenseKey);
                Assert.Equal(id, Settings.MainSSAID);
            }, box => { offThread |= box.InvokeRequired; return false; });
        }

        [Fact]
        public void InfoPanelShowsTheNextMessageAndRemembersDontShowAgain()
        {
            string hidden = Settings.InfoHidden;
            Settings.InfoHidden = "113,";
            try
            {
                OnServer(api.Current, (form, texts) =>
                {
                    Panel panel = Get<Panel>(form, "panelAdv");
                    Pump(() => panel.Visible);
                    // 113 was closed for good; 13, for every language, is the next one.
                    Assert.Equal("Tips", Get<Label>(form, "labelAdvTitle").Text);

                    Get<Button>(form, "buttonAdvClose").PerformClick();
                    Get<Button>(form, "buttonAdvDontShow").PerformClick();
                    Assert.False(panel.Visible);
                    Assert.Equal("113,13,", Settings.InfoHidden);
                });
            }
            finally
            {
                Restore("InfoHidden", hidden);
            }
        }

        [Fact]
        public void CaptchaShowsTheServersImageAndHandlesFailedAndBannedAnswers()
        {
            var images = new List<System.Drawing.Image>();
            // The screen as a window of its own (Mono runs no awaited continuation inside a modal
            // loop of a test thread); closed, it disposes itself.
            bool Validate()
            {
                using (var validation = new FormValidation())
                {
                    validation.Show();
                    Pump(() => validation.IsDisposed || !validation.Visible);
                    return validation.IsAuthorized;
                }
            }
            OnServer(api.Current, (form, texts) =>
            {
                // Unreachable: no image, the screen says so and closes.
                Thread.Sleep(1500);
                Application.DoEvents();
                texts.Clear();
                Environment.SetEnvironmentVariable("ADAC_SERVER", api.Closed);
                Assert.False(Validate());
                Assert.Equal(new[] { form.Strings.Msg_Cannot_Connect_To_Server }, texts);

                texts.Clear();
                Environment.SetEnvironmentVariable("ADAC_SERVER", api.Current);
                Assert.False(Validate());
                // Each wrong code fails and brings a new image, until the server bans.
                Assert.Equal(new[] { form.Strings.Captcha_Msg_Validation_Failed, form.Strings.Captcha_Msg_Validation_Failed,
                    form.Strings.Captcha_Msg_Validation_Banned }, texts);
                Assert.Equal(3, images.Distinct().Count());
                Assert.All(images, image => Assert.Equal(new System.Drawing.Size(160, 60), image.Size));
            }, box =>
            {
                if (!(box is FormValidation)) return false;
                var image = Get<PictureBox>(box, "pictureBox1").BackgroundImage;
                if (image == null || images.Contains(image)) return true;
                images.Add(image);
                box.BeginInvoke(new Action(() =>
                {
                    Get<TextBox>(box, "textBox1").Text = "WRONG";
                    Get<Button>(box, "buttonGo").PerformClick();
                }));
                return true;
            });
        }
    }
}
