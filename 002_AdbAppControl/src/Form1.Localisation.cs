/*
 * Applies a locale to the main form. It loads a string set through Localisation.SetLocale and
 * writes its entries into the texts of buttons, labels, tabs, radios, checkboxes, combo items and
 * grid headers, and into tooltips and accessible names. Every assignment after the first reads the
 * Strings field, so SetLocale has to succeed before anything else changes. Tooltips are reset
 * before their new texts are set, and the translator credits are shown or hidden depending on
 * Translator_Name. Any exception is logged and shown in a message box instead of propagating to
 * the caller.
 */
using System;
using System.Media;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using AdbAppControl.Forms;
using AdbAppControl.Infrastructure;
using Microsoft.Win32;
using Newtonsoft.Json;
namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        #region <Localization - МЕТОДЫ>

        /// <summary>
        /// Re-running this method with another locale overwrites each text set below, so a language
        /// switch repaints the form in place. Called with no argument, it applies "en".
        /// </summary>
        private void ApplyLocalisation(string locale = "en")
        {
            // All steps share one try block. If an exception is thrown partway through, the
            // controls already processed show the new language and the rest keep their old texts.
            try
            {
                // 1. Устанавливаем язык
                Strings = Localisation.SetLocale(locale);
                // The flag is reset to false on every locale change, so any code reading it sees
                // false until something sets it again.
                isScrcpyInstalled = false;

                // Сбрасываем подсказки
                InitTooltips();

                // 2. Обновляем ссылки
                profileUrl = Strings.Url_Profile;
                // The profile and documentation links come from the string set, so each locale can
                // point to its own pages.
                DocumentationUrl = Strings.Url_Documentation;

                // 3. Главная кнопка
                labelKeyStatus.Text = Strings.Status_Waiting; // Это просто текст, пока не нажмут
                // The preset buttons on the install panel reuse these same Btn_Preset_Load and
                // Btn_Preset_Save keys, so one translation covers both places.
                buttonLoad.Text = Strings.Btn_Preset_Load;
                buttonSave.Text = Strings.Btn_Preset_Save;
                buttonEnableDebug.Text = Strings.Btn_Enable_Debug;
                buttonIpConnect.Text = Strings.Btn_Update_Names;

                // Console
                buttonLogCat.Text = Strings.Btn_LogCat_Start;
                buttonLogCatStop.Text = Strings.Btn_LogCat_Stop;
                buttonCopyLog.Text = Strings.Btn_Copy_Log;
                buttonClearConsole.Text = Strings.Btn_Console_Clear;
                buttonScreenshot.Text = Strings.Btn_Take_Screenshot;
                buttonReboot.Text = Strings.Btn_Reboot;
                buttonUpload.Text = Strings.Btn_Upload;
                buttonAutoPermissions.Text = Strings.Btn_Auto_Permissions;

                buttonGetExtended.Text = Strings.Btn_EE_Become_Extended;
                ConnectButton.Text = Strings.Btn_Wizard;
                buttonAdvDontShow.Text = Strings.Btn_Dont_Show_Again;
                buttonPair.Text = Strings.Btn_Pair;
                buttonAdvPanelClose.Text = Strings.Btn_Close;

                // Install APK
                buttonInstallApk.Text = Strings.Radio_Install;
                buttonQuickInstall.Text = Strings.Btn_Select_And_Install;
                // ToUpper follows the current thread culture, so the upper-casing rules can differ
                // from the culture of the loaded strings.
                RefreshButton.Text = Strings.Btn_Cancel.ToUpper();
                buttonResetDefault.Text = Strings.Btn_EE_Default;
                buttonTel.Text = Strings.Menu_Top_Descr_Tm;
                // The port number is appended as a fixed literal after the translated text. For
                // example, a translation "Auto port" becomes "Auto port 5555".
                buttonPortAuto.Text = Strings.Btn_Connection_Port_Auto + " 5555";
                buttonSelectFolder.Text = Strings.Btn_Install_ApkFolder;
                buttonScrcpy.Text = Strings.Btn_Scrcpy_Start;
                // Вкладка Tools
                buttonToolsShowScreenRes.Text = Strings.Btn_Tools_Resolution;
                buttonToolsCapture.Text = Strings.Btn_Tools_Capture_Video;
                buttonToolsStatusBar.Text = Strings.Btn_Tools_StatusBar;

                // Load Preset
                buttonInstallBack.Text = Strings.Btn_Back;
                buttonInstallLoadPreset.Text = Strings.Btn_Preset_Load;
                buttonInstallSavePreset.Text = Strings.Btn_Preset_Save;
                buttonAddApk.Text = Strings.Btn_Add_Apk;
                buttonRemoveApk.Text = Strings.Btn_Remove_Apk;

                // Console
                buttonConsoleSearchApply.Text = Strings.Msg_SearchStop_Title;
                buttonConsoleSearch.Text = Strings.Msg_SearchStop_Title;

                // Диспетчер задач
                buttonScrcpyWifi.Text = Strings.Txt_Process_Manager;
                // Assigning the placeholder here replaces whatever the search box held, so
                // switching language clears a typed search.
                SearchBox.Text = Strings.Msg_SearchStop_Title + "...";

                // 5: Tabs
                installTab.Text = Strings.Tab_Page_Apps;
                // Tab captions are set each time, so the tab strip is relaid out with the new text
                // widths.
                tabPageConsole.Text = Strings.Tab_Page_Console;
                tabPageAbout.Text = Strings.Tab_Page_About;
                tabPageSettings.Text = Strings.Tab_EE_Super_Settings;
                tabPageTools.Text = Strings.Tab_Tools;

                // 6-12: Radio/Checkboxes
                AutoRadio.Text = Strings.Radio_Enabled;
                radioThemeLight.Text = Strings.Radio_User;
                radioAppTypeSystem.Text = Strings.Radio_System;
                radioAppTypeAll.Text = Strings.Radio_Disabled;
                installRadio.Text = Strings.Radio_Install;
                radioLocaleAuto.Text = Strings.Radio_Deleted;

                // Action Combobox
                comboBoxSearchHistory.Items[0] = Strings.Action_Choose;
                comboBoxSearchHistory.Items[1] = Strings.Action_Disable;
                comboBoxSearchHistory.Items[2] = Strings.Action_Uninstall;
                comboBoxSearchHistory.Items[3] = Strings.Action_Save;

                checkBoxAutoStart.Text = Strings.Cbx_Select_All;
                checkBoxUseSystemAdb.Text = Strings.Cbx_Keep_Data;
                checkBox1.Text = Strings.Cbx_Full_Names;
                checkBoxOption.Text = Strings.Cbx_Show_Icons;
                checkBoxForceStop.Text = Strings.Cbx_EE_Save_Cache;
                autoUpdateCheckBox.Text = Strings.Cbx_Names_Auto_Update;
                checkBoxIpSaveOnExit.Text = Strings.Cbx_EE_Silent_Mode;
                useSystemAdbCheckBox.Text = Strings.EE_Cbx_Use_System_Adb;
                checkBoxLogcatAutoScroll.Text = Strings.EE_Cbx_Kill_Adb_When_Exit;
                checkBoxLogCatToFile.Text = Strings.Cbx_LogCat_Save_Log;
                // The Android version suffix is fixed English text added after the translated
                // label, whatever the locale.
                checkBoxBridgeSizes.Text = Strings.Cbx_Ee_Accurate_Sizes + " (Android 8.0+)";
                checkBoxScrcpyRecord.Text = Strings.Btn_Record_Screen_Video;


                // Счетчик приложений
                labelAppsCountTitle.Text = Strings.Lbl_Total_Applications;
                // The device status is cleared; a language switch has MonitoringDevices write it
                // again in the new language.
                labelDeviceStatus.Text = "";

                // Fast Commands
                labelFastCmd.Text = Strings.Lbl_Fast_Commands;
                labelLocaleValue.Text = Strings.Lbl_Info_Drag_And_Drop;
                labelDeviceModel.Text = Strings.Lbl_EE_Only_Extended;

                // About Tab
                linkLabelAbout1.Text = Revision;
                linkLabelAbout3.Text = AboutText;
                // The version line is the translated label, a space, then AppVersion. For example,
                // "Version" and "2.1" give "Version 2.1".
                labelAboutVersion.Text = Strings.About_Version + " " + AppVersion;
                labelAboutGoodDay.Text = Strings.About_GoodDay;
                linkLabelAboutWeb.Text = Strings.Txt_Official_Site;


                // Данные об авторе перевода (могут быть пустыми, если язык кастомный)
                labelTransAuthor.Text = Strings.Translation_Author;
                linkLabelTransName.Text = Strings.Translator_Name;
                linkLabelTransEmail.Text = Strings.Translator_Email;
                labelLangName.Text = Strings.MyLanguage;

                // Панели настроек
                StatusLabel.Text = Strings.Txt_Wizard_New_Update;
                labelContinue.Text = Strings.Lbl_Continue;
                labelPort.Text = Strings.Btn_Connection_Port_Auto;
                labelToolsResolutionWarning.Text = Strings.Txt_Resolution_Warning;
                // Скрытая помощь в Advanced Settings
                labelF1.Text = Strings.Lbl_Settings_Feature_1;
                labelF2.Text = Strings.Lbl_Settings_Feature_2;
                labelF3.Text = Strings.Lbl_Settings_Feature_7;
                labelF4.Text = Strings.Lbl_Settings_Feature_9;
                labelF5.Text = Strings.Lbl_Settings_Feature_8;
                labelF6.Text = Strings.Lbl_Settings_Feature_3;
                labelF7.Text = Strings.Lbl_Settings_Feature_5;
                labelInstall.Text = Strings.Lbl_Select_Folder;
                labelToolsDensity.Text = Strings.Txt_Tools_Density;
                labelToolsResolution.Text = Strings.Txt_Tools_Resolution;
                buttonToolResetScreen.Text = Strings.Btn_EE_Default;
                buttonToolSetScreenResolution.Text = Strings.Btn_Apply;
                labelToolStatusBarDesk.Text = Strings.Txt_Tools_StatusBar_Desk;
                labelCaptureHint.Text = Strings.Txt_License_Key;
                buttonToolStatusBarHide.Text = Strings.Btn_Tools_StatusBar_Hide;
                buttonToolStatusBarReset.Text = Strings.Btn_EE_Default;
                labelScrcpyInstalled.Text = Strings.Msg_Scrcpy_Txt_Installed;
                activatedCheckBox.Text = Strings.Cbx_EE_Save_IP_History;
                checkBoxShowSystemApps.Text = Strings.Cbx_EE_Dark_Theme;
                checkBoxForceStop.Text = Strings.Cbx_EE_Save_Cache;
                buttonClearIP.Text = Strings.Btn_EE_Clear_IP_History;
                buttonScreenApply.Text = Strings.Btn_EE_Save_Settings;
                buttonDeviceConnect.AccessibleName = Strings.Btn_EE_Activate;
                buttonEeApplyIcons.Text = Strings.Btn_EE_Activate;
                labelOpacity.Text = Strings.Lbl_EE_Opacity;
                label5.Text = Strings.Lbl_EE_Icons_Size;
                label2.Text = Strings.Lbl_EE_Font_Size;
                tabPageSettings.Text = Strings.Tab_EE_Super_Settings;

                // Обновляем заголовки колонок DataGridView
                AppsGrid.Columns["ColumnAppName"].HeaderText = Strings.Txt_App_Name;
                AppsGrid.Columns["ColumnPackage"].HeaderText = Strings.Txt_Package;
                AppsGrid.Columns["ColumnTotalSize"].HeaderText = Strings.Txt_Size;

                // SetToolTip replaces any earlier tooltip on the same control, so repeated calls
                // leave only the current locale's text.
                toolTipMain.SetToolTip(buttonRefresh, Strings.ToolTip_Refresh);
                toolTipMain.SetToolTip(button4, Strings.ToolTip_Console_Dark_Mode);
                toolTipMain.SetToolTip(buttonConsoleWide, Strings.ToolTip_Wide_Console);
                toolTipMain.SetToolTip(buttonEnter, Strings.ToolTip_Press_Enter);
                toolTipMain.SetToolTip(buttonConsoleClear, Strings.ToolTip_Clear_Command_Line);
                toolTipMain.SetToolTip(buttonFastCmdAdd, Strings.ToolTip_Fast_Cmd_Add);
                toolTipMain.SetToolTip(buttonFastCmdRemove, Strings.ToolTip_Fast_Cmd_Remove);
                toolTipMain.SetToolTip(buttonScreenshot, Strings.Tips_Console_Screenshot);
                toolTipMain.SetToolTip(buttonDeviceConnect, Strings.Btn_Connect);
                toolTipMain.SetToolTip(buttonScrcpyWifi, Strings.Tip_Process_Manager);
                toolTipMain.SetToolTip(buttonPair, Strings.Tip_Pairing);
                toolTipMain.SetToolTip(AutoRadio, Strings.Tips_Rb_All);
                toolTipMain.SetToolTip(radioAppTypeSystem, Strings.Tips_Rb_System);
                toolTipMain.SetToolTip(radioThemeLight, Strings.Tips_Rb_User);
                toolTipMain.SetToolTip(radioAppTypeAll, Strings.Tips_Rb_Disabled);
                toolTipMain.SetToolTip(installRadio, Strings.Tips_Rb_Install);
                toolTipMain.SetToolTip(radioLocaleAuto, Strings.Tips_Rb_Deleted);
                toolTipMain.SetToolTip(autoUpdateCheckBox, Strings.ToolTip_Cbx_Names_Auto_Update);
                toolTipMain.SetToolTip(linkLabelAbout3, Strings.Menu_Copy_Text);
                toolTipMain.SetToolTip(linkLabelTransEmail, Strings.Menu_Copy_Text);
                toolTipMain.SetToolTip(checkBoxKeyProtector, Strings.Txt_AdbKey_Protect_Description);
                toolTipMain.SetToolTip(buttonEeKeyProtector, Strings.Txt_AdbKey_Protect_Description);
                toolTipMain.SetToolTip(buttonIpConnect, Strings.Tips_Apps_Update_Data);
                toolTipMain.SetToolTip(buttonLoad, Strings.Tips_Apps_Load_Preset);
                toolTipMain.SetToolTip(buttonSave, Strings.Tips_Apps_Save_Preset);
                toolTipMain.SetToolTip(buttonAutoPermissions, Strings.Tips_Apps_Auto_Permissions);
                toolTipMain.SetToolTip(buttonUpload, Strings.Tips_Apps_Upload_File);
                toolTipMain.SetToolTip(buttonQuickInstall, Strings.Tips_Apps_Install_Apk);
                toolTipMain.SetToolTip(activatedCheckBox, Strings.Tips_Ee_Save_Ip);
                toolTipMain.SetToolTip(checkBoxShowSystemApps, Strings.Tips_Ee_Dark_Theme);
                toolTipMain.SetToolTip(checkBoxIpSaveOnExit, Strings.Tips_Ee_Silent_Mode);
                toolTipMain.SetToolTip(checkBoxOption, Strings.Tips_Ee_Show_Icons);
                toolTipMain.SetToolTip(checkBoxForceStop, Strings.Tips_Ee_Save_Cache);
                toolTipMain.SetToolTip(checkBoxIpSaveOnExit, Strings.Tips_Ee_Silent_Mode);
                toolTipMain.SetToolTip(useSystemAdbCheckBox, Strings.Tips_Ee_System_Adb);
                toolTipMain.SetToolTip(buttonIPHistory, Strings.Tips_Apps_History);
                toolTipMain.SetToolTip(checkBoxBridgeSizes, Strings.Tips_Ee_Accurate_Sizes);
                toolTipMain.SetToolTip(buttonScreenClose, Strings.Menu_Context_Delete_Apk); // "Delete Application APK"
                // The RAM tooltip is built from two translated words around a slash. For example,
                // "Used" and "Total" give "RAM Used/Total".
                toolTipMain.SetToolTip(labelProgressRam, "RAM " + Strings.Txt_Ram_Used + "/" + Strings.Txt_Ram_Total);

                // The top-row buttons get the same string as both accessible name and visible
                // text, so screen readers announce what is displayed.
                buttonHelp.AccessibleName = Strings.Menu_Top_Descr_Help;
                buttonConsoleEnter.AccessibleName = Strings.Menu_Top_Descr_Open_Folder;
                buttonCloseSearch.AccessibleName = Strings.Menu_Top_Descr_Check_Version;
                buttonLocale.AccessibleName = Strings.Menu_Top_Descr_Language;
                buttonPortConfirm.AccessibleName = Strings.Menu_Top_Descr_Donate;
                buttonHelp.Text = Strings.Menu_Top_Descr_Help;
                buttonConsoleEnter.Text = Strings.Menu_Top_Descr_Open_Folder;
                buttonCloseSearch.Text = Strings.Menu_Top_Descr_Check_Version;
                buttonLocale.Text = Strings.Menu_Top_Descr_Language;
                buttonPortConfirm.Text = Strings.Menu_Top_Descr_Donate;
                buttonRefresh.AccessibleName = Strings.Loading_Refreshing; // "Обновление..."
                buttonDeviceConnect.AccessibleName = Strings.Btn_Connect;  // "Подключиться"
                // These two accessible names are fixed strings that do not change with the locale.
                ipAddressBox.AccessibleName = "IP";
                AppsGrid.AccessibleName = "Grid";

                // Скрытие данных об авторе перевода
                if (Strings.Translator_Name == null
                    || Strings.Translator_Name.StartsWith("Your")
                    || Strings.Translator_Name.StartsWith("none")
                    || Strings.Translator_Name == "")
                {
                    // Credits are hidden when the name is null or empty, or when it starts with
                    // "Your" or "none". Null is tested first, so StartsWith is never called on
                    // null. StartsWith is case-sensitive, so "Your name" hides the credits while
                    // "None" shows them.
                    labelTransAuthor.Visible = false;
                    linkLabelTransName.Visible = false;
                    linkLabelTransEmail.Visible = false;
                    labelLangName.Visible = false;
                }
                else
                {
                    // Visibility is set back to true explicitly, because an earlier locale without
                    // a translator may have hidden these controls.
                    labelTransAuthor.Visible = true;
                    linkLabelTransName.Visible = true;
                    linkLabelTransEmail.Visible = true;
                    labelLangName.Visible = true;
                }

                // The experimental marker is fixed English appended to the translated checkbox
                // text.
                checkBoxKeyProtector.Text = Strings.Cbx_EE_Adb_Key_Protection + " (Experimental)";
            }
            catch (Exception ex)
            {
                // The exception is logged first. The message box then shows only ex.Message,
                // without the stack trace.
                Logger.LogException(ex, null);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion <Localization - МЕТОДЫ>
    }
}
