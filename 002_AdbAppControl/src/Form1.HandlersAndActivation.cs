/*
 * Handles the main form's events for the app wizard, file drag and drop, option checkboxes,
 * appearance controls, ADB key protection and license activation. Activation runs
 * ActivateLicenseAsync, then ValidKey after a delay, then ApplyExtendedState, which checks the
 * stored key with IsValidKey before unlocking the extended controls. ApplyExtendedState also
 * appends the extended edition text to the window title, and Form1_DragDrop only accepts files
 * once that text is present. Handlers share form-level flags such as deleteDataAndCache,
 * adbSettingsChanged, WizardLoaded and isExtended, and read and write values kept in Settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AdbAppControl.AdbKeys;
using AdbAppControl.Forms;
using AdbAppControl.Http;
using AdbAppControl.Http.Models;
using AdbAppControl.Infrastructure;
using AdbAppControl.Properties;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Clearing first also empties the old list for any other reference still holding it; the
        /// field is then replaced with four empty name lists, one for each wizard level, at indexes
        /// 0 to 3.
        /// </summary>
        public void ResetWizardLevels()
        {
            // Clear the package name lists
            WizardLevels.Clear();

            // Create new name lists for the 4 levels
            WizardLevels = new List<List<string>>
            {
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>()
            };
        }


        private void buttonWizard_Click(object sender, EventArgs e)
        {
            // The status label is hidden before the wizard runs.
            StatusLabel.Visible = false;
            RunWizard();
        }


        private void SortAppsByCheck()
        {
            // For a boolean check column, descending order puts checked rows above unchecked ones.
            AppsGrid.Sort(AppsGrid.Columns["ColumnCheck"], ListSortDirection.Descending);
        }

        private void checkBoxDeleteData_VisibleChanged(object sender, EventArgs e)
        {
            // Runs whenever visibility changes, whether the box is shown or hidden, and resets
            // both the checkbox and the flag that CheckBoxDeleteData_Click sets.
            checkBoxUseSystemAdb.CheckState = CheckState.Unchecked;
            deleteDataAndCache = false;
        }

        private void linkLabelAbout3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Clipboard.SetText(AboutText);
        }


        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            // The window is shown and activated as soon as a drag enters, before the data is
            // inspected.
            Show();
            Activate();
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Move;
                var data = (string[]) e.Data.GetData(DataFormats.FileDrop);
                // An empty drop list returns early, leaving the Move effect already set.
                if (data.Length == 0) return;
                // Only the first file decides, and Contains is used rather than EndsWith, so
                // "a.apk" and "a.apks" both qualify while any path containing ".txt" does not;
                // nothing changes if install mode is already on.
                if (!data[0].Contains(".txt") && data[0].Contains(".apk") &&
                    !installRadio.Checked)
                {
                    mainTabs.SelectedTab = installTab;
                    installRadio.Checked = true;
                    ShowApkInstallControl();
                    SetInstallFolderMode(pendingInstall);
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        ///     When you drop an APK file onto the window, add them to the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            // Check the incoming data
            if (Text.Contains(Strings.Text_Extended_Edition) && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Files are accepted only when the title carries the extended edition text, which
                // ApplyExtendedState sets after a valid key.
                var files = (string[]) e.Data.GetData(DataFormats.FileDrop);
                // Only the first file is tested: if it contains ".txt", every dropped file is
                // treated as a package list, whatever its own extension.
                if (files[0].Contains(".txt"))
                {
                    // Dropped in files
                    foreach (var file in files)
                        ProcessPackageListFile(file);
                    return;
                }

                // Otherwise only paths ending in ".apk" or ".apks" are added; other files are
                // skipped silently.
                foreach (var file in files)
                    if (file.EndsWith(".apk") || file.EndsWith(".apks"))
                        AddApkFileToListView(file);

                RefreshFileList();
                // The newly added entries are sorted by package, then the check sort runs, and
                // addedNewApks is emptied so the next drop starts from no new entries.
                SortDataGridViewListColumn(addedNewApks, "ColumnPackage");
                SortAppsByCheck();
                UpdateButtonCount();
                addedNewApks.Clear();
                return;
            }

            // Reached when the form is not in extended mode or the drop holds no files.
            OnUnsupportedDrop(null);
            Focus();
        }


        private void linkLabelTransEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Clipboard access can throw when another process holds the clipboard, so failures
                // are logged instead of propagating.
                Clipboard.SetText(linkLabelTransEmail.Text);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }


        private void TextBoxSearch_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void CheckBoxDeleteData_CheckStateChanged(object sender, EventArgs e)
        {
            // The checkbox label is bold while checked and regular otherwise, creating a new Font
            // from the current one each time.
            if (checkBoxUseSystemAdb.Checked)
                checkBoxUseSystemAdb.Font = new Font(checkBoxUseSystemAdb.Font, FontStyle.Bold);
            else
                checkBoxUseSystemAdb.Font = new Font(checkBoxUseSystemAdb.Font, FontStyle.Regular);
        }

        private void CheckBoxDeleteData_Click(object sender, EventArgs e)
        {
            checkBoxUseSystemAdb.Checked = checkBoxUseSystemAdb.Checked;
            // The checkbox state is copied into deleteDataAndCache, the flag that the visibility
            // handler resets to false.
            if (checkBoxUseSystemAdb.Checked == true)
            {
                deleteDataAndCache = true;
            }
            else
            {
                deleteDataAndCache = false;
            }
            Console.WriteLine("isDeleteDataAndCache = " + deleteDataAndCache);

        }


        private void CheckBoxUseSystemAdb_CheckedChanged(object sender, EventArgs e)
        {
            // The logcat auto-scroll option is editable only while useSystemAdbCheckBox is
            // checked; otherwise it is locked and forced back on.
            if (useSystemAdbCheckBox.Checked)
            {
                checkBoxLogcatAutoScroll.Enabled = true;
            }
            else
            {
                checkBoxLogcatAutoScroll.Enabled = false;
                checkBoxLogcatAutoScroll.Checked = true; // default!	
            }
        }

        private void CheckBoxUseSystemAdb_Click(object sender, EventArgs e)
        {
            // The user has changed something 
            adbSettingsChanged = true;
        }

        private void CheckBoxKillAdbServer_Click(object sender, EventArgs e)
        {
            // The user has changed something 
            adbSettingsChanged = true;
        }


        private void ButtonApplySearch_Click(object sender, EventArgs e)
        {
            // isRebootPending is set before GetData is called.
            isRebootPending = true;
            GetData();
        }


        private void ButtonInstallApk_Click(object sender, EventArgs e)
        {
            installRadio.Checked = true;
            ShowApkInstallControl();
        }


        private void OpenTmUrl()
        { 
            try
            {
                // A failure to start the URL is logged instead of propagating; the link label and
                // both buttons below share this method.
                System.Diagnostics.Process.Start(Strings.Url_Tm);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }

        private void LinkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTmUrl();
        }


        private void ButtonQr_Click_1(object sender, EventArgs e)
        {
            // Width works as the toggle state: under 100 (for example 29) the button grows to 184
            // by 180, and otherwise it shrinks back to 29 by 29.
            if (buttonQr.Width < 100)
            {
                buttonQr.Width = 184;
                buttonQr.Height = 180;
            }
            else
            {
                buttonQr.Width = 29;
                buttonQr.Height = 29;
            }
        }

        private void Button10_Click_4(object sender, EventArgs e)
        {
            OpenTmUrl();
        }

        private void Button11_Click_1(object sender, EventArgs e)
        {
            OpenTmUrl();
        }

        private void cancelWizard()
        {
            // Acts only while a wizard result is shown.
            if (WizardLoaded)
            {
                // Restores the search bar, the wizard buttons and the progress display before the
                // app list is reloaded.
                panelSearchBar.Enabled = true;
                RestoreWizardButtons();
                ProgressMessage(false);
                RefreshButton.Visible = false;
                // Switching back to auto mode reloads the list through the radio's handler; when
                // auto mode is already on, the click changes nothing and the list is reloaded here.
                if (AutoRadio.Checked)
                    UpdateApps();
                else
                    AutoRadio.PerformClick();
                // The flag is cleared only after the reload is started, so a second call does
                // nothing until a wizard result is shown again.
                WizardLoaded = false;
            }
        }

        private void ButtonWizardCancel_Click(object sender, EventArgs e)
        {
            cancelWizard();
        }

        private void CheckBoxLogCatToFile_CheckedChanged(object sender, EventArgs e)
        {
            LogCatChecksUpdate();
        }

        private void ButtonEeIconSizeUp_Click(object sender, EventArgs e)
        {
            // The icon size moves one step, and then the grid is redrawn with the new size.
            AdjustIconSize(1);
            RefreshOnlyDataGridView();
        }

        private void ButtonEeIconSizeDown_Click(object sender, EventArgs e)
        {
            AdjustIconSize(-1);
            RefreshOnlyDataGridView();
        }

        private void NumericUpDownFontCBL_ValueChanged(object sender, EventArgs e)
        {
            UpdateFontPreview();
            RefreshOnlyDataGridView();
        }


        private void Button12_Click(object sender, EventArgs e)
        {
            // The reset runs only after the user answers Yes.
            if (MessageBox.Show(Strings.Msg_Ee_Default, Strings.Program_Name_Header, MessageBoxButtons.YesNo) ==
                DialogResult.Yes)
            {
                ResetToDefaults();
            }
        }

        private void TrackBarOpacity_ValueChanged(object sender, EventArgs e)
        {
            // The track bar value is read as a percentage, so 75 becomes opacity 0.75.
            labelRamValue.Text = opacityTrackBar.Value + "%";
            try
            {
                // ActiveForm is the application's active form, which may not be this one and is
                // null when no form of the app is active; the empty catch absorbs that case.
                ActiveForm.Opacity = opacityTrackBar.Value / 100.0;
            }
            catch
            {
            }
        }


        private void Button12_Click_1(object sender, EventArgs e)
        {
            // Without extended mode the button asks for a key; with it the button starts
            // deactivation.
            if (!isExtended)
            {
                var frm = new ActivationForm();
                frm.Owner = this;
                frm.ShowDialog();
                // Blank input or a key of five characters or fewer is ignored; the length is
                // checked before trimming, so "  abc  " passes and is sent as "abc".
                if (string.IsNullOrWhiteSpace(frm.EnteredKey)) return;
                if (frm.EnteredKey.Length <= 5)
                    return;
                // The key is passed to ExecuteConsoleCommand with a fixed prefix rather than to
                // ActivateLicenseAsync directly.
                ExecuteConsoleCommand("###:THANKYOU:" + frm.EnteredKey.Trim());
                return;
            }

            DeactivateLicenseAsync();
        }

        private void CheckBoxKeyProtector_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxKeyProtector.Checked)
                EnableAdbProtection();
            else
                ResetAdbKeyProtection();
            // After toggling, the key file path is shown whenever one is stored, and the export
            // button appears only when the path has more than one character.
            if (Settings.EncryptedKeyPath != null)
            {
                labelKeyFile.ForeColor = Color.Gray;
                labelKeyFile.Text = Settings.EncryptedKeyPath;
                toolTipMain.SetToolTip(labelKeyFile, Settings.EncryptedKeyPath);
                labelKeyFile.Visible = true;
                if (labelKeyFile.Text.Length > 1)
                    buttonExportKey.Visible = true;
                else
                    buttonExportKey.Visible = false;
            }
        }


        private void Button12_Click_2(object sender, EventArgs e)
        {
            // When protection is off, the key dialog is shown and EnableKeyProtectionClick runs
            // afterwards whatever the dialog returned.
            if (!AdbKeyStore.ProtectionEnabled)
            {
                var frm_key = new AdbKeyDialog();
                frm_key.ShowDialog();
                EnableKeyProtectionClick();
            }
            else
            {
                DialogResult rs = DialogResult.None;
                // In silent mode no confirmation is asked. Otherwise disabling protection needs OK
                // because the adb server is killed.
                if (!IsSilentMode)
                    rs = MessageBox.Show(Strings.Msg_AdbKey_Protect_Disable, Strings.Program_Name_Header,
                        MessageBoxButtons.OKCancel);
                else
                    rs = DialogResult.OK;

                // On OK protection is turned off and the adb server is stopped, and
                // ForceKillAdbServerBool is set; on Cancel nothing changes.
                if (rs == DialogResult.OK)
                {
                    AdbKeyStore.ProtectionEnabled = false;
                    Adb.RunCommand("kill-server", false);
                    AdbIO.ForceKillAdbServerBool = true;
                    EnableKeyProtectionClick();
                }
            }

            // The indicator is refreshed on every path, including a cancelled one.
            UpdateKeyIndicator();
        }

        private void CheckBoxKeyProtector_Click(object sender, EventArgs e)
        {
        }


        private void Button5_Click(object sender, EventArgs e)
        {
            try
            {
                var ps = new System.Diagnostics.ProcessStartInfo("explorer");
                // Explorer opens a new window with the key file selected; quotes are stripped from
                // the path so it cannot close the quoted argument early.
                ps.Arguments = "/n, /select, \"" + labelKeyFile.Text.Replace("\"", "") + "\"";
                System.Diagnostics.Process.Start(ps);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }


        private void DataGridView1_MouseEnter(object sender, EventArgs e)
        {
            // The grid takes focus on hover only when TempKey contains "7".
            if (TempKey.Contains("7"))
                AppsGrid.Focus();
        }


        private void LabelLocalBetaServer_Click(object sender, EventArgs e)
        {
        }

        private void ButtonPortAuto_Click(object sender, EventArgs e)
        {
            // Auto detection is switched off and its button hidden; the saved port is restored
            // only when one is stored.
            isPortAutoDetected = false;
            buttonPortAuto.Visible = false;
            if (Settings.WifiAdbPort != null)
                portTextBox.Text = Settings.WifiAdbPort;
        }


        /// <summary>
        /// Pads the text with spaces to 8 characters, or cuts it to its first 8, then writes each
        /// UTF-8 byte as a decimal number with no separator; "AB" becomes "AB      " and then
        /// "6566323232323232".
        /// </summary>
        public static string EncodeEightByteKey(string machine_n)
        {
            var part1 = "";
            if (Encoding.UTF8.GetByteCount(machine_n) <= 8)
                part1 = machine_n.PadRight(8, ' ');
            else
                part1 = machine_n.Substring(0, 8);
            var abyte0 = Encoding.UTF8.GetBytes(part1);
            var str = "";
            foreach (var c in abyte0) str += c.ToString();
            return str;
        }

        public bool IsValidKey(string key, bool checkUid = true)
        {
            // Null or empty keys fail at once.
            if (key == null || key == "") return false;
            // The key is unscrambled with a value derived from CachedPath, hashed with
            // ComputeSha256Hex, and must appear in the set returned by GetLocaleSymbols.
            if (Localisation.GetLocaleSymbols().Contains(ComputeSha256Hex(StringUnscrambler.UnCrypt(key, Logger.toString(CachedPath)))))
            {
                // With checkUid, the stored MainSSAID must also equal the encoded DeviceId, so a
                // key only passes alongside that stored value.
                if (checkUid)
                    if (Settings.MainSSAID != EncodeEightByteKey(DeviceId)) return false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes both arguments to IsValidKey unchanged.
        /// </summary>
        public bool invoke(string key, bool checkUid = true)
        {
            return IsValidKey(key, checkUid);
        }

        public static string ComputeSha256Hex(string input)
        {
            using (var sha256 = System.Security.Cryptography.SHA256.Create())
            {
                // BitConverter gives uppercase pairs joined by dashes; removing them leaves 64
                // uppercase hex characters for any input.
                return BitConverter
                    .ToString(sha256.ComputeHash(Encoding.UTF8.GetBytes(input)))
                    .Replace("-", string.Empty);
            }
        }

        private void ShowActivationResult(string key)
        {
            // A null reply is treated as a connection failure.
            if (key == null)
            {
                MessageBox.Show(Strings.Msg_Cannot_Connect_To_Server, Localisation.Locale.Status_Error);
                return;
            }
            // The reply is compared with four fixed values built by Logger.toString; two of them
            // show the same incorrect-key message.
            if (key == Logger.toString("77 65 6C 63 6F 6D 65"))
            {
                MessageBox.Show(Localisation.Locale.Txt_Act_Incorrect_Key, Localisation.Locale.Status_Error);
                return;
            }
            if (key == Logger.toString("64 65 6E 69 65 64"))
            {
                MessageBox.Show(Strings.Txt_Act_Limit, Localisation.Locale.Status_Error);
                return;
            }
            if (key == Logger.toString("62 61 6E 6E 65 64"))
            {
                MessageBox.Show(Strings.Txt_Act_Banned, Localisation.Locale.Status_Error);
                return;
            }
            if (key == Logger.toString("6E 6F 6B 65 79"))
            {
                MessageBox.Show(Localisation.Locale.Txt_Act_Incorrect_Key, Localisation.Locale.Status_Error);
                return;
            }
            // Success is a prefix match, so a reply that starts with this value is accepted even
            // with text after it; anything unmatched falls through to the connection error.
            if (key.StartsWith(Logger.toString("61 63 63 65 70 74")))
            {
                MessageBox.Show(Strings.Msg_Welcome_to_EE, Strings.Program_Name_Header);
                return;
            }

            MessageBox.Show(Strings.Msg_Cannot_Connect_To_Server, Strings.Program_Name_Header);
        }

        public async System.Threading.Tasks.Task ActivateLicenseAsync(string key)
        {
            // Nothing is sent when the update check returns false.
            if (!await CheckForUpdateAsync()) return;
            var model = new ActivationRequest
            {
                Key = key,
                UID = Settings.GetUid()
            };
            var response = await ApiClient.Post<ActivationRequest>(ApiClient.BuildUrl("activation"), model);
            // The server message is queued in every case, and ValidKey runs only when the response
            // carries data.
            messageQueue.Enqueue(response.Message);
            if (response.Data != null) ValidKey(key, response.Data.UID);
        }

        private async void ValidKey(string key, string uid)
        {
            // ValidKey is async void, so ActivateLicenseAsync does not wait for this two-second
            // delay or see its exceptions.
            await System.Threading.Tasks.Task.Delay(2000);
            // Key and MainSSAID are stored only when Strings.Ac is true, and are set to null
            // otherwise.
            Settings.LicenseKey =
                Strings.Ac ? key : null;
            Settings.MainSSAID =
                Strings.Ac ? uid.Replace(Logger.toString("61 63 63 65 70 74"), "").Trim() : null;

            try
            {
                // Failures while resetting the API session are ignored so that the reload and
                // state update still run.
                ApiClient.ResetSession();
            }
            catch
            {
            }

            GetAppsAsync(true, false);
            // ApplyExtendedState checks the stored key again with IsValidKey, including the
            // MainSSAID comparison.
            ApplyExtendedState();
        }

        public bool IsLicensed { get; set; }

        private async void DeactivateLicenseAsync()
        {
            var response = await ApiClient.Get<string>(ApiClient.BuildUrl("deactivate"), null);
            // The deactivation request goes to the server before the user is asked; any reply
            // other than "success" stops here.
            if (response == null || response.Message != "success")
            {
                MessageBox.Show(Strings.Msg_Cannot_Connect_To_Server);
                return;
            }

            // The local "EE" and "ID" settings are removed and the form closes only on Yes; No
            // keeps them after the server has already replied.
            if (MessageBox.Show(Strings.Msg_Ee_Deactivation, Strings.Btn_Ee_Deactivation, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Settings.Remove("EE");
                Settings.Remove("ID");
                Close();
            }
        }

        private void ApplyExtendedState()
        {
            if (IsValidKey(Settings.LicenseKey, true))
            {
                // The terminal option is switched on and saved only the first time, while no value
                // is stored yet.
                if (Settings.terminalEnabled == null)
                {
                    activatedCheckBox.Checked = true;
                    Settings.terminalEnabled = "true";
                }
                IsLicensed = true;
                labelDeviceModel.Text = Strings.Lbl_EE_You_Are_Extended;
                buttonEeApplyIcons.Image = Resources.deactivation_key;
                buttonEeApplyIcons.Text = " " + Strings.Btn_Ee_Deactivation;
                isExtended = true;
                licensePanel.Enabled = true;
                buttonPortConfirm.BackgroundImage = Resources.king_icon;
                buttonPortConfirm.Tag = "donated";
                // The port button's handler is swapped, so button5_Click_1 no longer runs for it
                // and donated_Click runs instead.
                buttonPortConfirm.Click -= button5_Click_1;
                buttonPortConfirm.Click += donated_Click;
                apkOpenDialog.Multiselect = true;
                foreach (var pictureBox in panel6.Controls.OfType<PictureBox>().ToList())
                    pictureBox.BackgroundImage = Resources.ok3;
                // Form1_DragDrop checks the title for this extended edition text.
                Text = AppName + " " + AppVersion + " " +
                       Strings.Text_Extended_Edition;
                if (Settings.darkMode == "true")
                    ApplyDarkTheme();
                // Sorting by the check column is left to code such as SortAppsByCheck, while the
                // other three columns sort on header clicks.
                AppsGrid.Columns["ColumnCheck"].SortMode = DataGridViewColumnSortMode.Programmatic;
                AppsGrid.Columns["ColumnAppName"].SortMode = DataGridViewColumnSortMode.Automatic;
                AppsGrid.Columns["ColumnPackage"].SortMode = DataGridViewColumnSortMode.Automatic;
                AppsGrid.Columns["ColumnTotalSize"].SortMode = DataGridViewColumnSortMode.Automatic;

                button1.BackgroundImage = Resources.logo3_ex;
                labelOnlyFreeVersion.Visible = false;
                ApplySavedSettings();
                // Hovering shows the stored license key, and leaving restores the hint text.
                MawMDnenY4hT4GnQ3FMgeByev.MouseHover += ShowLicenseKeyOnHover;
                MawMDnenY4hT4GnQ3FMgeByev.MouseLeave += ShowLicenseHint;
                MawMDnenY4hT4GnQ3FMgeByev.Visible = true;
                return;
            }

            // An invalid key only disables the license panel; controls already changed by an
            // earlier valid call stay as they are.
            licensePanel.Enabled = false;
        }

        private void ShowLicenseKeyOnHover(object sender, EventArgs e)
        {
            // Shows the stored key while the pointer is over the label.
            this.MawMDnenY4hT4GnQ3FMgeByev.Text = Settings.LicenseKey;
        }

        private void ShowLicenseHint(object sender, EventArgs e)
        {
            // Puts the hint text back when the pointer leaves.
            MawMDnenY4hT4GnQ3FMgeByev.Text = Strings.Txt_License_Key;
        }

        private void ApplyStoredOptionState()
        {
            try
            {
                // bool.Parse throws on a null value or on text other than true or false; the empty
                // catch then leaves the filter combo box as it is.
                if (bool.Parse(Settings.terminalEnabled))
                {
                    comboBoxAppFilter.Enabled = true;
                    comboBoxAppFilter.Visible = true;
                }
            }
            catch
            {
            }
        }
    }
}
