/*
 * Prepares a connected Android device and this window with the bridge app's data, in one long
 * async sequence. LoadAppData decides whether app sizes are on and checks SecureBridge.IsIntact,
 * then hands off to LoadBridgeData. LoadBridgeData writes a settings file to the device's .adac
 * folder and installs, updates or re-enables the bridge package. It then makes sure the bridge has
 * storage permission, starts it, polls until its names file appears, pulls icons and merges the
 * received names into a local base file. Every step runs adb commands through this.Adb and judges
 * them only by text found in their output. ReadBridgeFile reads other bridge files the same way,
 * and RunWizard asks a wizard dialog and a server for a preset of apps to check.
 */
using AdbAppControl.Http.Models;
using AdbAppControl.Infrastructure;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        #region - Constructor -

        /// <summary>
        /// Load programm to prepare it for use
        /// </summary>
        async void LoadAppData(bool updateView = true)
        {
            // RunContext is filled field by field without new, which C# allows only for a struct.
            // LoadBridgeData therefore gets its own copy, and RunBridgeAppsInfo and PrepareIcons
            // change that copy through ref.
            RunContext context;
            context.Form = this;
            ShowWaitCursor();

            // A missing bridgeSizes setting or the text "false" turns app sizes off, and any other
            // value turns them on.
            if (Settings.bridgeSizes == null || Settings.bridgeSizes == "false")
                IsAppSizesEnabled = false;
            else
                IsAppSizesEnabled = true;

            // Marks adb as busy before the first await; the finishing path and most later stops
            // set it back to true.
            this.Adb.IsIdle = false;

            // Yields to the UI so the wait cursor can show before the adb work starts.
            await Task.Delay(100);
            context.LoggingEnabled = Logger.LoggingEnabled;
            // If the check fails, the user is told the program is damaged and loading closes
            // without any adb command.
            if (!SecureBridge.IsIntact)
            {
                MessageBox.Show(string.Format(this.Strings.Msg_Corrupted_Programm, ProgramName), this.Strings.Program_Name_Header);
                CloseLoading();
                return;
            }
            // LoadAppData is async void, so its caller cannot await the loading; only this inner
            // task is awaited.
            await LoadBridgeData(context, updateView);
        }

        /// <summary>
        /// The steps of LoadAppData behind its integrity check: bridge settings, install, update,
        /// enable, permissions, start, icons, names.
        /// </summary>
        async Task LoadBridgeData(RunContext context, bool updateView)
        {
            this.LoadingText = this.Strings.Loading_Build;
            // Collects key=value entries for the bridge's settings file. newLine is a verbatim
            // string, so C# puts no line break in it; how the separator is read is left to the
            // device shell that runs echo.
            string bridgeSettings = "";
            string newLine = @"\\n";

            // showicons defaults to true when the setting is missing, and a stored value is
            // lower-cased, so True is sent as true.
            if (Settings.ShowIcons != null)
                bridgeSettings += "showicons=" + Settings.ShowIcons.ToLower() + newLine;
            else
                bridgeSettings += "showicons=true" + newLine;

            // iconscache is written only when forceStop is set, and the same text sets IconsCache,
            // which later decides whether the local icons folder is wiped. Convert.ToBoolean
            // accepts only true or false, in any letter case, and throws on other text.
            if (Settings.forceStop != null)
            {
                bridgeSettings += "iconscache=" + Settings.forceStop.ToLower() + newLine;
                IconsCache = Convert.ToBoolean(Settings.forceStop);
            }

            // appsizes is written only when on; no line is sent otherwise.
            if (IsAppSizesEnabled)
                bridgeSettings += "appsizes=true" + newLine;


            //--------------------
            PrepareDevice();

            // The ls output is searched for the substring .adac, so any entry containing it counts
            // as the folder being present.
            if (!this.Adb.Execute("shell ls -a " + DeviceStoragePath, context.LoggingEnabled).Contains(".adac"))
            {
                await Task.Delay(100);
                this.Adb.Execute($"shell mkdir {DeviceStoragePath}/.adac", context.LoggingEnabled);
            }
            await Task.Delay(250);
            // The old settings file is deleted before the new one is written, with short pauses
            // between the commands.
            this.Adb.Execute($"shell rm {DeviceStoragePath}/.adac/settings", context.LoggingEnabled);
            await Task.Delay(250);
            this.Adb.Execute($"shell echo \"{bridgeSettings}\" > {DeviceStoragePath}/.adac/settings", context.LoggingEnabled);
            await Task.Delay(100);
            // Fewer than three characters back from cat counts as a failed write; it is only
            // logged and loading goes on.
            if (this.Adb.Execute($"shell cat {DeviceStoragePath}/.adac/settings", context.LoggingEnabled).Length < 3)
                WriteLog("[Error] Failed to load ACBridge settings.", true, true);
            //--------------------

            this.Enabled = false;
            string progressText = this.Strings.Loading_Build_Step_1;
            await Task.Delay(10); // Let label to show
            this.loadingForm.SetProgressVisible(true, 5);
            this.loadingForm.SetProgress(progressText);
            await Task.Delay(100); // Let label to show

            //--------------------
            // First
            if (!this.Adb.ListPackages(UserId, "-3").Contains("com.zalvavik.acbridge"))
            {
                // The bridge is missing from the third-party package list (-3), so it is installed
                // after an Android version check and the user's consent.
                progressText = this.Strings.Loading_Build_Step_0;
                this.loadingForm.SetProgress(progressText);
                await Task.Delay(100);

                // Android below 5.0 stops loading. Any exception from the version comparison is
                // only logged, and the install goes ahead.
                try
                {
                    Version minimalVersion = new Version("5.0");
                    if (this.AndroidVersion < minimalVersion)
                    {
                        MessageBox.Show(this.Strings.Msg_ACBridge_Lower_Android_Version, this.Strings.Program_Name_Header);
                        CloseLoading();
                        this.Adb.IsIdle = true;
                        return;
                    }
                }
                catch (Exception ex) { Logger.LogException(ex, null); }

                // Install ACBridge.apk
                MsgNote2 _note = new MsgNote2(this.Strings.Note_Install_ACBridge, null, MsgNote2.MsgMode.YesNo, this.Strings, (IsLicensed ? 0 : 4000));
                _note.ShowDialog();

                // Any answer but Yes hides the progress, closes loading and unlocks the form.
                if (_note.Result != MsgNote2.MsgResult.Yes)
                {
                    this.Adb.IsIdle = true;
                    this.loadingForm.SetProgressVisible(false, 0);
                    CloseLoading();
                    UnlockForm();
                    return;
                }
                PrepareDevice();
                // Just to show cursor
                ShowWaitCursor();

                // The APK is taken from the adb folder beside the executable and quoted because
                // the path may contain spaces.
                string apkPath = "\"" + Path.GetDirectoryName(Application.ExecutablePath) + "\\adb\\com.zalvavik.acbridge.apk\"";
                // The first attempt grants runtime permissions (-g) for UserId. Each attempt
                // counts as done only if its output contains Success.
                string installResult = this.Adb.Execute($"install -g --no-streaming --user {UserId} {apkPath}", context.LoggingEnabled);

                if (installResult.Contains("Success"))
                {
                    WriteLog("[Success]: ACBridge (com.zalvavik.acbridge) installed.", true, true);

                }
                // try install for current user
                else if (installResult.Contains("ALREADY_EXISTS")
                            && this.Adb.Execute($"install -g -r --no-streaming --user {UserId} {apkPath}", context.LoggingEnabled).Contains("Success"))
                {
                    WriteLog("[Success]: ACBridge (com.zalvavik.acbridge) installed for current user.", true, true);
                }
                else
                {
                    // Reached when the first install fails without ALREADY_EXISTS, or when the -r
                    // reinstall after ALREADY_EXISTS also fails; the && skips that reinstall when
                    // the text is absent. It retries with -r and streaming allowed, then with a
                    // bare install with no --user.
                    string result = this.Adb.Execute($"install -g -r --user {UserId} {apkPath}", context.LoggingEnabled);
                    if (!result.Contains("Success"))
                    {
                        result = this.Adb.Execute($"install {apkPath}", context.LoggingEnabled);
                    }
                    if (!result.Contains("Success"))
                    {
                        // With every attempt failed, the user may open the documentation page to
                        // install by hand; loading stops either way.
                        WriteLog("[Error]: ACBridge install failed.", true, true);
                        // Ask for manual install
                        DialogResult manualInstall = MessageBox.Show(this.Strings.Msg_ACBridge_Cannot_Install, Strings.Program_Name_Header, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        CloseLoading();
                        this.Adb.IsIdle = true;
                        if (manualInstall == DialogResult.Yes)
                        {
                            // A failure to open the URL is only logged.
                            try { Process.Start(this.DocumentationUrl); }
                            catch (Exception ex) { Logger.LogException(ex, null); }

                        }
                        return;
                    }
                }
            }
            else
            {
                // Just to show cursor
                ShowWaitCursor();

                // The package is present, so its versionName line from dumpsys is compared with
                // SecureBridge.BridgeVersion. An exact match or output of one character or less
                // skips the update check.
                string installedVersion = this.Adb.Execute($"shell dumpsys package com.zalvavik.acbridge | grep versionName", context.LoggingEnabled);
                if (installedVersion.Length > 1
                && installedVersion.Trim() != "versionName=" + SecureBridge.BridgeVersion)
                {
                    string[] bundledParts = SecureBridge.BridgeVersion.Split('.');
                    string[] installedParts = installedVersion.Replace("versionName=", "")
                                                              .Trim()
                                                              .Split('.');
                    bool needUpdate = false;

                    Console.WriteLine("installedVersion: " + installedVersion);
                    // An installed version with fewer than three parts leaves needUpdate false, so
                    // no update is done.
                    if (installedParts.Length > 2)
                    {
                        try
                        {
                            // With bundled 3.2.5, installed 4.0.0 or 3.1.9 differs in major or
                            // minor and is updated. Installed 3.2.4 is updated because 4 < 5,
                            // while 3.2.7 is kept, since only an older patch is replaced.
                            // Non-numeric parts, or a bundled version with fewer than three parts,
                            // throw and land in the catch, which forces an update.
                            needUpdate = int.Parse(installedParts[0]) != int.Parse(bundledParts[0])
                                ? true
                                : int.Parse(installedParts[1]) != int.Parse(bundledParts[1])
                                    ? true
                                    : int.Parse(installedParts[2]) < int.Parse(bundledParts[2]);

                        }
                        catch { needUpdate = true; }
                    }
                    if (needUpdate)
                    {
                        progressText = this.Strings.Loading_Build_Update_Bridge;
                        this.loadingForm.SetProgress(progressText);
                        await Task.Delay(100);

                        // uninstall -k keeps the app's data and cache. The per-user uninstall runs
                        // first, and the one without --user runs when it does not report Success.
                        if (!this.Adb.Execute($"shell pm uninstall -k --user {UserId} com.zalvavik.acbridge", context.LoggingEnabled).Contains("Success"))
                        {
                            this.Adb.Execute($"shell pm uninstall -k com.zalvavik.acbridge", context.LoggingEnabled);
                        }
                        // This reinstall passes no -g; storage permission is checked again in the
                        // third step.
                        if (this.Adb.Execute($"install --user {UserId} \"{AppDirectory}\\adb\\com.zalvavik.acbridge.apk\"", context.LoggingEnabled).Contains("Success"))
                        {
                            WriteLog("[Success]:ACBridge was updated to version " + SecureBridge.BridgeVersion + ".", true, true);
                        }
                        else
                        {
                            // A failed update stops loading with a message box and a log line.
                            MessageBox.Show(this.Strings.Msg_ACBridge_Update_Failed, this.Strings.Program_Name_Header);
                            WriteLog("[Error]:Can not to update ACBridge. Remove and reinstall com.zalvavik.acbridge manually.", true, true);
                            CloseLoading();
                            this.Adb.IsIdle = true;
                            return;
                        }
                    }

                }
                //--------------------
                // Second
                if (this.Adb.ListPackages(UserId, "-d").Contains("com.zalvavik.acbridge")
                    && !this.Adb.Execute($"shell pm enable --user {UserId} com.zalvavik.acbridge", false).Contains("enabled") // ignore errors
                    && !this.Adb.Execute("shell pm enable com.zalvavik.acbridge", false).Contains("enabled"))
                {
                    // Reached when the bridge is in the disabled list (-d) and neither the
                    // per-user nor the global enable reports enabled; loading stops with no
                    // message.
                    CloseLoading();
                    this.Adb.IsIdle = true;
                    return;
                }

                // Stops a running bridge and deletes the old names file, so the poll below can
                // only find a file written during this run.
                this.Adb.Execute("shell am force-stop com.zalvavik.acbridge", context.LoggingEnabled);
                this.Adb.Execute($"shell rm {DeviceStoragePath}/.adac/{BridgeNamesFile}", context.LoggingEnabled);
            }


            // For both
            progressText = this.Strings.Loading_Build_Step_2;
            this.loadingForm.SetProgress(progressText);



            //--------------------
            // Third
            PrepareDevice();
            // Permission is granted once and checked again after 500 ms. If it is still missing,
            // Yes carries on without it and any other answer stops loading.
            bool hasPermission = HasStoragePermission();
            if (!hasPermission)
            {
                GrantBridgePermissions();
                await Task.Delay(500);
            }
            // Is it granted?
            if (!hasPermission && !HasStoragePermission()
                && MessageBox.Show(this.Strings.Msg_Bridge_No_Permissions, this.Strings.Program_Name_Header, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                CloseLoading();
                this.Adb.IsIdle = true;
                return;
            }
            await Task.Delay(500);


            // Fourth

            // Start ACBridge with args, run appsinfos
            RunBridgeAppsInfo(ref context);

            progressText = this.Strings.Loading_Build_Step_3;
            this.loadingForm.SetProgress(progressText);
            await Task.Delay(3000);
            // After a 3 s head start, the names file is looked for once a second, and attempts
            // counts the misses. At 5 the bridge is started again, and at 20 the device is
            // prepared again with the step 2 text shown. At 23 the step 3 text returns, and at 45
            // the user either cancels or restarts the bridge. The loop ends with the miss that
            // makes attempts 91, about a minute and a half plus command time.
            int attempts = 0;
            bool listReady = false;
            do
            {
                await Task.Delay(1000);
                if (this.Adb.Execute($"shell ls -a {DeviceStoragePath}/.adac/", context.LoggingEnabled).Contains(BridgeNamesFile))
                {
                    listReady = true;
                    break;
                }
                else
                {
                    attempts++;
                    if (attempts == 5)
                    {
                        RunBridgeAppsInfo(ref context);
                    }
                    else if (attempts == 20) // 20 sec and ACBridge are not start or can not send data
                    {
                        PrepareDevice();
                        progressText = this.Strings.Loading_Build_Step_2;
                        this.loadingForm.SetProgress(progressText);
                        RunBridgeAppsInfo(ref context);
                    }
                    else if (attempts == 23)
                    {
                        progressText = this.Strings.Loading_Build_Step_3;
                        this.loadingForm.SetProgress(progressText);
                    }
                    else if (attempts == 45)
                    {
                        if (MessageBox.Show(this.Strings.Msg_ACBridge_Device_Sleep, this.Strings.Program_Name_Header, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        {
                            CloseLoading();
                            this.Adb.IsIdle = true;
                            return;
                        }
                        else
                        {
                            RunBridgeAppsInfo(ref context);
                        }
                    }

                }
            } while (attempts <= 90); // 1.5 min

            // Only a timeout gets here, since a cancel at 45 has already returned.
            if (!listReady)
            {
                WriteLog("[Error]:ACBridge can not get apps list from device (is permission granted?).", true, true);
                CloseLoading();
                this.Adb.IsIdle = true;
                MessageBox.Show(this.Strings.Msg_ACBridge_Need_Permissions, this.Strings.Program_Name_Header);
                return;
            }

            //--------------------
            // Fifth
            if (IconsEnabled)
            {
                progressText = this.Strings.Loading_Build_Step_Icons;
                this.loadingForm.SetProgress(progressText);
                await Task.Delay(100);

                EnsureIconsDirectory();

                DirectoryInfo directory = new DirectoryInfo(IconsDirectory);
                PrepareIcons(ref context);

                // Without the cache, the whole local icons folder is deleted before a fresh pull.
                // With it, the folder is kept and created if missing.
                if (!IconsCache)
                {
                    try
                    {
                        if (directory.Exists) directory.Delete(true);
                    }
                    catch (Exception ex) { Logger.LogException(ex, null); }
                }
                else
                {
                    // Creating icons Dir if not exist
                    if (!directory.Exists) Directory.CreateDirectory(directory.FullName);
                }
                await Task.Delay(200);
                string pullResult = this.Adb.Execute($"pull {DeviceStoragePath}/.adac/icons.zip \"{IconsArchivePath}\"", context.LoggingEnabled);
                // Icons are extracted only when adb reports one file pulled and no error;
                // otherwise loading goes on without new icons.
                if (pullResult.Contains("1 file pulled") && !Adb.HasError)
                {
                    ExtractIcons();
                }
            }
            //--------------------

            // Job done
            progressText = this.Strings.Loading_Build_Step_4;
            this.loadingForm.SetProgress(progressText);
            await Task.Delay(200);

            //--------------------
            // Show names
            string catCommand = "shell cat " + DeviceStoragePath + "/.adac/" + BridgeNamesFile;

            string namesData = this.Adb.Execute(catCommand, context.LoggingEnabled);
            if (!string.IsNullOrWhiteSpace(namesData))
            {
                // Entries are split by '|'. The first four are header fields kept apart from the
                // names, and entry 0 also names the local file: a header X gives base.X.adac in
                // AdbFolderPath.
                List<string> receivedNames = namesData.Trim().Split('|').ToList();
                int newNamesCount = 0;
                string namesText = "";
                string namesFilePath = Path.Combine(AdbFolderPath, "base." + receivedNames[0] + ".adac");
                try
                {
                    List<string> storedNames = new List<string>();

                    if (File.Exists(namesFilePath))
                    {
                        // An existing stored file is read whole; when there is none, the list
                        // starts with the received header fields.
                        storedNames = File.ReadAllText(namesFilePath ?? "", Encoding.UTF8).Split('|').ToList();
                    }
                    else
                        storedNames.AddRange(receivedNames.Take(4));
                    // Each received name from index 4 on is appended unless it is already stored
                    // from index 4 on. Appended names are matched too, so h0|h1|h2|h3|a|b|a with
                    // no stored file adds a and b and counts 2.
                    for (int i = 4; i < receivedNames.Count; i++)
                    {
                        bool isNew = true;

                        for (int j = 4; j < storedNames.Count; j++)
                        {
                            if (storedNames[j] == receivedNames[i])
                            {
                                isNew = false;
                            }
                        }
                        if (isNew)
                        {
                            storedNames.Add(receivedNames[i]);
                            newNamesCount++;
                        }
                    }

                    // The header fields take the received values when at least four entries
                    // arrived.
                    if (receivedNames.Count >= 4)
                    {
                        storedNames[0] = receivedNames[0];
                        storedNames[1] = receivedNames[1];
                        storedNames[2] = receivedNames[2];
                        storedNames[3] = receivedNames[3];
                    }
                    foreach (string item in storedNames)
                    {
                        namesText += item + "|";
                    }
                    // Joined back with '|', and the trailing separator is trimmed.
                    namesText = namesText.TrimEnd('|');

                }
                catch (Exception ex) { Logger.LogException(ex, null); }

                if (newNamesCount > 0) // Only if new names was founded
                {
                    // Writing depends only on newNamesCount, so a changed header with no new name
                    // is not saved. A write failure shows a disk error and ends the process with
                    // exit code 0.
                    try
                    {
                        if (!Directory.Exists(new FileInfo(namesFilePath).Directory.FullName))
                        {
                            Directory.CreateDirectory(new FileInfo(namesFilePath).Directory.FullName);
                        }
                        File.WriteAllText(namesFilePath, namesText, Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex, null);
                        MessageBox.Show(this.Strings.Msg_Error_Write_Disk, this.Strings.Program_Name_Header);
                        Environment.Exit(0);
                    }
                }
            }
            //--------------------
            // Finish
            this.Adb.IsIdle = true;
            this.loadingForm.SetProgressVisible(false, 0);
            // DataLoaded is set only here, so a load that stops early leaves it unchanged.
            Settings.DataLoaded = "true";
            // With updateView false, the device and disk data are refreshed but the grid is not
            // redrawn. Usage stats load only with app sizes on.
            if (updateView)
            {
                if (IsAppSizesEnabled)
                    LoadUsageStats();
                ShowNames(true);
            }
            WriteLog("[Success]:Applications data updated.", true, true);
            UnlockForm();
        }
        #endregion.

        #region - Functions -

        /// <summary>
        /// Reads a data file of the bridge from the device and splits it by '|'
        /// </summary>
        /// <param name="bridgeFile">File to read</param>
        List<string> ReadBridgeFile(AdbAppControl.Infrastructure.Modes.BridgeFile bridgeFile)
        {
            // Uses the global logging flag, since no RunContext is passed in.
            string result = this.Adb.Execute($"shell cat {DeviceStoragePath}/.adac/{AdbAppControl.Infrastructure.Modes.GetBridgeFileName(bridgeFile)}"
                , AdbAppControl.Infrastructure.Logger.LoggingEnabled);
            List<string> resultList = new List<string>();
            try
            {
                // A null result makes Split throw; the exception is logged and the list stays
                // empty.
                resultList=result.Split('|').ToList();
            }
            catch (Exception ex)
            {
                AdbAppControl.Infrastructure.Logger.LogException(ex, null);
            }
            // Empty output still splits into one entry, so it counts as a failed read, just like a
            // null result. The list is returned either way: a|b gives two entries and no failure
            // callback.
            if (resultList.Count <= 1)
                OnBridgeReadFailed();
            return resultList;
        }

        /// <summary>
        /// Before start show wizard
        /// </summary>
        private async void RunWizard()
        {
            StatusLabel.Visible = false;

            // Just for show cursor
            ShowWaitCursor();

            // Switches back to the Auto filter unless it is already checked with an empty or
            // placeholder search. PerformClick runs the radio's click handling as a user click
            // would.
            if (!AutoRadio.Checked || (SearchBox.Text != GetSearchPlaceholder() && SearchBox.Text != ""))
            {
                AutoRadio.PerformClick();
            }

            FormWizard wizard = new FormWizard(this.Strings, this.IsLicensed, this.WizardBrand);
            wizard.Owner = this;
            // Modal; a wizard closed without a load request ends the method here.
            wizard.ShowDialog();
            if (!wizard.LoadRequested)
            {
                CloseLoading();
                return;
            }
            try
            {
                // Scrolls the grid back to its first row and sets the vertical scroll bar again.
                // An empty grid can make this throw, and the exception is only logged.
                AppsGrid.SuspendLayout();
                AppsGrid.FirstDisplayedScrollingRowIndex = 0;
                AppsGrid.ResumeLayout();
                AppsGrid.ScrollBars = ScrollBars.None;
                AppsGrid.ScrollBars = ScrollBars.Vertical;
            }
            catch (Exception ex) { Logger.LogException(ex, null); }

            ServerResult<ItemList<string>> serverResult
                = await RequestInfoAsync(wizard.SelectedLevel);
            // Close loading
            CloseLoading();

            // A non-OK status or missing data re-enables ConnectButton and leaves the grid as it
            // was.
            if (serverResult.Status != HttpStatusCode.OK
                || serverResult.Data == null)
            {
                MessageBox.Show(this.Strings.Msg_Cannot_Connect_To_Server, this.Strings.Program_Name_Header);
                CloseLoading();
                ConnectButton.Enabled = true;
                return;
            }

            // The server reports an unknown brand through Message, and the grid is left unchanged
            // in that case.
            if (serverResult.Message != null
                && serverResult.Message == "brand not found")
            {
                MessageBox.Show(this.Strings.Msg_Wizard_Not_Found, this.Strings.Program_Name_Header);
                return;
            }
            // ProcessWizardResult receives the level, the server message and the list, and returns
            // how many apps it loaded; the grid is then sorted by check state.
            int loadedCount = ProcessWizardResult(wizard.SelectedLevel, serverResult.Message, serverResult.Data.List);

            SortAppsByCheck();

            this.RefreshButton.Visible = true;
            // These are set before the count is checked, so they hold even when cancelWizard
            // follows.
            this.WizardLoaded = true;
            // When nothing was selected from the preset, the wizard is cancelled: the window is
            // as before it.
            if (loadedCount > 0)
            {
                UpdateCheckedCounter();
                MessageBox.Show(string.Format(this.Strings.Msg_Wizard_Loaded, loadedCount), this.Strings.Program_Name_Header);
            }
            else
            {
                cancelWizard();
            }
        }

        #endregion.
    }
}
