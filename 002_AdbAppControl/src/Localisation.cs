/*
 * Holds every user-visible text of the program, one string property per key, and builds such a
 * table for a language code. SetLocale creates an instance, whose constructor fills a few defaults
 * such as links chosen by whether the code is ru. It then applies the embedded English entries and
 * after them the chosen language's entries, setting each "Key=Value" entry onto the property of
 * the same name by reflection. The finished table is published through the static Locale property.
 * GetLocaleSymbols returns a new empty list, so Ac, which tests that list's count, is false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace AdbAppControl
{
	public class Localisation 
	{
		/// <summary>
		/// Each public string property is a text key, and its exact, case-sensitive name is
		/// compared with the part of an entry before the first '='. Renaming a property therefore
		/// detaches it from every resource and file line that uses the old name, and it stays null
		/// unless SetDefaults gives it a value.
		/// </summary>
		public string Action_Enable { get; set; }
		public string Action_Choose { get; set; }
		public string Action_Disable { get; set; }
		public string Action_Save { get; set; }
		public string Action_Uninstall { get; set; }
		public string Loading_Exit { get; set; }
		public string Status_Connected { get; set; }
		public string Status_Disconnected { get; set; }
		public string Status_Waiting { get; set; }
		public string Loading_Refreshing { get; set; }
		public string Status_Error { get; set; }
		public string Status_Device_Dont_Respond { get; set; }
		public string Loading_Connecting { get; set; }
		public string Tips_Rb_All { get; set; }
		public string Tips_Rb_System { get; set; }
		public string Tips_Rb_User { get; set; }
		public string Tips_Rb_Disabled { get; set; }
		public string Tips_Rb_Install { get; set; }
		/// <summary>
		/// Values arrive with '*' and CRLFs removed and literal \n turned into CRLF by
		/// LocaleLoader.SplitLocale, so a text can span several lines but never contains '*'.
		/// </summary>
		public string Tips_1 { get; set; }
		public string Tips_2 { get; set; }
		public string Tips_3 { get; set; }
		public string Tips_4 { get; set; }
		public string Tips_5 { get; set; }
		public string Btn_Apply { get; set; }
		public string Btn_Install { get; set; }
		public string Btn_Connect { get; set; }
		public string Btn_Disconnect { get; set; }
		public string Btn_LogCat_Start { get; set; }
		public string Btn_LogCat_Stop { get; set; }
		public string Btn_Yes { get; set; }
		public string Btn_No { get; set; }
		public string Btn_Cancel { get; set; }
		public string Loading_Loading { get; set; }
		public string Loading_Saving { get; set; }
		public string Loading_Enable { get; set; }
		public string Loading_Disable { get; set; }
		public string Loading_Uninstall { get; set; }
		public string Loading_Install { get; set; }
		public string Loading_Build { get; set; }
		public string Loading_Build_Step_0 { get; set; }
		public string Loading_Build_Step_1 { get; set; }
		public string Loading_Build_Step_2 { get; set; }
		public string Loading_Build_Step_3 { get; set; }
		public string Loading_Build_Step_4 { get; set; }
		public string Loading_Build_Step_Icons { get; set; }
		public string Loading_Build_Update_Bridge { get; set; }
		public string Preset_Title { get; set; }
		public string Preset_FileName { get; set; }
		public string Preset_Comment { get; set; }
		public string Msg_Preset_Owerwrite { get; set; }
		public string Preset_Apps { get; set; }
		public string Device_NeedAuth { get; set; }
		public string Menu_Context_Copy_Package { get; set; }
		public string Menu_Context_Set_Permissions { get; set; }
		public string Menu_Context_Copy_AppName { get; set; }
		public string Menu_Context_Delete_Apk { get; set; }
		public string Msg_MoreThanOneDevice_0 { get; set; }
		public string Msg_MoreThanOneDevice_1 { get; set; }
		public string Msg_SearchStop_0 { get; set; }
		public string Msg_SearchStop_Title { get; set; }
		public string Msg_PresetSaved { get; set; }
		public string Msg_PresetSavedTitle { get; set; }
		public string Msg_PresetLoaded_0 { get; set; }
		public string Msg_PresetLoaded_1 { get; set; }
		public string Msg_PresetLoaded_Title { get; set; }
		public string Msg_ActionComplete_Disabled { get; set; }
		public string Msg_ActionComplete_Enabled { get; set; }
		public string Msg_ActionComplete_Saved { get; set; }
		public string Msg_ActionComplete_Uninstalled { get; set; }
		public string Msg_ActionComplete_Installed { get; set; }
		public string Msg_ActionComplete_Title { get; set; }
		public string Msg_DoYouWantBackup_0 { get; set; }
		public string Msg_DoYouWantBackup_Title { get; set; }
		public string Msg_Connect_To_IP_Error_10060 { get; set; }
		public string Msg_Connect_To_IP_Error_10061 { get; set; }
		public string Msg_Connect_To_IP_Error_10013 { get; set; }
		public string Msg_Connect_To_IP_Error_Title { get; set; }
		public string Msg_Connect_To_IP_Error_Not_Respond { get; set; }
		public string Msg_Debug_Enabled { get; set; }
		public string Msg_Debug_Question { get; set; }
		public string Msg_Warning_Title { get; set; }
		public string Msg_DisableOrUninstallConfirm { get; set; }
		public string Msg_Connect_Invalid_IP { get; set; }
		public string Msg_Action_Choose { get; set; }
		public string Msg_FastCmd_Add_Qestion { get; set; }
		public string Msg_FastCmd_Add_Help { get; set; }
		public string Msg_FastCmd_Remove_Qestion { get; set; }
		public string Msg_Version_Check_Failed { get; set; }
		public string Msg_Version_Dont_Need { get; set; }
		public string Note_Version_New_Found { get; set; }
		public string Msg_Base_Cannot_Create { get; set; }
		public string About_Program { get; set; }
		public string About_Author_0 { get; set; }
		public string About_LinkTopic { get; set; }
		public string About_GoodDay { get; set; }
		public string About_Version { get; set; }
		public string Btn_Enable_Debug { get; set; }
		public string Btn_Preset_Load { get; set; }
		public string Btn_Preset_Save { get; set; }
		public string Tab_Page_Apps { get; set; }
		public string Tab_Page_Console { get; set; }
		public string Tab_Page_About { get; set; }
		public string Radio_All { get; set; }
		public string Radio_System { get; set; }
		public string Radio_User { get; set; }
		public string Radio_Disabled { get; set; }
		public string Radio_Install { get; set; }
		public string Cbx_Select_All { get; set; }
		public string Cbx_Keep_Data { get; set; }
		public string Preset_Header_1 { get; set; }
		public string Preset_Header_2 { get; set; }
		public string Menu_Top_Descr_Check_Version { get; set; }
		public string Menu_Top_Descr_Open_Folder { get; set; }
		public string Menu_Top_Descr_Help { get; set; }
		public string Menu_Top_Descr_Donate { get; set; }
		public string Menu_Top_Descr_Donate_King { get; set; }
		public string Menu_Top_Descr_Language { get; set; }
		public string Msg_Welcome_to_EE { get; set; }
		public string Msg_License_Agreement { get; set; }
		/// <summary>
		/// Filled by SetDefaults before any locale pass; an entry with this key replaces it.
		/// </summary>
		public string EditionName { get; set; }
		/// <summary>
		/// Set to a fixed string by SetDefaults. Like any property, an entry with this key would
		/// replace it.
		/// </summary>
		public string En_Symbols { get; set; }
		public string Note_Install_ACBridge { get; set; }
		public string Note_Restore_Deleted { get; set; }
		public string Note_Please_Donate { get; set; }
		public string Note_Changelog { get; set; }
		public string Note_Driver_Install { get; set; }
		public string Btn_Update_Names { get; set; }
		public string Btn_Get_Names { get; set; }
		public string Cbx_Full_Names { get; set; }
		public string Cbx_Show_Icons { get; set; }
		public string Cbx_Names_Auto_Update { get; set; }
		public string Lbl_Total_Applications { get; set; }
		public string Lbl_Fast_Commands { get; set; }
		/// <summary>
		/// These three links come from SetDefaults, chosen by whether the constructor's code is ru.
		/// An entry with the same key replaces them like any other text.
		/// </summary>
		public string Url_Documentation { get; set; }
		public string Url_Profile { get; set; }
		public string Url_Donate { get; set; }
		public string Lbl_Selected_Apps { get; set; }
		public string ExtraLocaleText { get; set; }
		public string Msg_Program_Already_Running { get; set; }
		public string Msg_Program_Old_Framework { get; set; }
		public string Msg_ACBridge_Need_Permissions { get; set; }
		public string ToolTip_Refresh { get; set; }
		public string ToolTip_Console_Dark_Mode { get; set; }
		public string ToolTip_Wide_Console { get; set; }
		public string ToolTip_Press_Enter { get; set; }
		public string ToolTip_Clear_Command_Line { get; set; }
		public string ToolTip_Fast_Cmd_Add { get; set; }
		public string ToolTip_Fast_Cmd_Remove { get; set; }
		public string ToolTip_Cbx_Names_Auto_Update { get; set; }
		public string Msg_ActionComplete_Restored { get; set; }
		public string Msg_ACBridge_Update_Failed { get; set; }
		public string Msg_ACBridge_Lower_Android_Version { get; set; }
		public string Msg_ACBridge_Cannot_Install { get; set; }
		public string Msg_ACBridge_Remove_And_Install { get; set; }
		public string Msg_ACBridge_Device_Sleep { get; set; }
		public string Msg_ACBridge_Download_Failed { get; set; }
		public string Msg_Cbx_Save_Cache { get; set; }
		public string Msg_Console_Reboot { get; set; }
		public string Msg_ACBridge_Adb_Not_Working_Correctly { get; set; }
		public string Msg_Clear_Ip_History { get; set; }
		public string Msg_Files_Upload { get; set; }
		public string Msg_Files_Not_Upload { get; set; }
		public string Msg_Do_You_Want_Install_Apk { get; set; }
		public string Msg_Apk_Installed { get; set; }
		public string Msg_Apk_Install_Error { get; set; }
		public string Msg_Extended_Function_Only { get; set; }
		public string Msg_Under_Construction { get; set; }
		public string Msg_You_Win { get; set; }
		public string Msg_Upload_Files_To_Device { get; set; }
		public string Msg_Operation_Timeout { get; set; }
		public string Msg_Permission_Granted_Success { get; set; }
		public string Msg_Permission_Granted_Failed { get; set; }
		public string Radio_Deleted { get; set; }
		public string Loading_Restoring { get; set; }
		public string Loading_Rebooting { get; set; }
		public string Tips_Rb_Deleted { get; set; }
		public string Btn_Restore { get; set; }
		public string Btn_Upload { get; set; }
		public string Btn_Copy_Log { get; set; }
		public string Btn_Console_Clear { get; set; }
		public string Btn_Take_Screenshot { get; set; }
		public string Btn_Reboot { get; set; }
		public string Btn_Set_Permissions { get; set; }
		public string Btn_Auto_Permissions { get; set; }
		public string Txt_Official_Site { get; set; }
		public string Lbl_Info_Drag_And_Drop { get; set; }
		public string Lbl_Form_AutoPermissions_Select { get; set; }
		public string Txt_Form_Permissions { get; set; }
		public string Txt_Form_Permissions_Search { get; set; }
		public string Txt_Form_Permissions_Help { get; set; }
		public string Txt_Form_AutoPermissions_Help { get; set; }
		public string Msg_Delete_Apk_Confirm { get; set; }
		public string Msg_Halloween_Cat { get; set; }
		public string Msg_New_Year { get; set; }
		public string Lbl_Settings_Feature_1 { get; set; }
		public string Lbl_Settings_Feature_2 { get; set; }
		public string Lbl_Settings_Feature_3 { get; set; }
		public string Lbl_Settings_Feature_4 { get; set; }
		public string Lbl_Settings_Feature_5 { get; set; }
		public string Lbl_Settings_Feature_6 { get; set; }
		public string Lbl_Settings_Feature_7 { get; set; }
		public string Lbl_Settings_Feature_8 { get; set; }
		public string Cbx_EE_Save_IP_History { get; set; }
		public string Cbx_EE_Dark_Theme { get; set; }
		public string Cbx_EE_Save_Cache { get; set; }
		public string Cbx_EE_Silent_Mode { get; set; }
		public string Btn_EE_Clear_IP_History { get; set; }
		public string Btn_EE_Save_Settings { get; set; }
		public string Lbl_EE_Opacity { get; set; }
		public string Lbl_EE_Icons_Size { get; set; }
		public string Lbl_EE_Font_Size { get; set; }
		public string Tab_EE_Super_Settings { get; set; }
		public string Msg_EE_No_Internet { get; set; }
		public string Msg_EE_Restart_Program { get; set; }
		/// <summary>
		/// Set in SetDefaults to an English sentence, which remains for every language whose
		/// entries don't name this key.
		/// </summary>
		public string DonateDeclineText { get; set; }
		public string Lbl_EE_Only_Extended { get; set; }
		public string Btn_EE_Become_Extended { get; set; }
		public string Quick_Start_Header { get; set; }
		public string Quick_Start_Step { get; set; }
		public string Quick_Start_Step_1 { get; set; }
		public string Quick_Start_Step_2 { get; set; }
		public string Quick_Start_Step_3 { get; set; }
		public string Quick_Start_Additional { get; set; }
		public string Quick_Start_Language { get; set; }
		public string Quick_Start_Help { get; set; }
		public string Quick_Start_Btn_GotIt { get; set; }
		public string Quick_Start_Cbx_DontShow { get; set; }
		public string Btn_AdbKey_Protect { get; set; }
		public string Btn_AdbKey_Protect_Load_Key { get; set; }
		public string Btn_Add_Apk { get; set; }
		public string Btn_Back { get; set; }
		public string Btn_Close { get; set; }
		public string Btn_Connection_Port_Auto { get; set; }
		public string Btn_Device_ApkFolder { get; set; }
		public string Btn_Dont_Show_Again { get; set; }
		public string Btn_EE_Activate { get; set; }
		public string Btn_EE_Default { get; set; }
		public string Btn_Ee_Deactivation { get; set; }
		public string Btn_Install_ApkFolder { get; set; }
		public string Btn_Need_Help { get; set; }
		public string Btn_Pair { get; set; }
		public string Btn_Record_Screen_Video { get; set; }
		public string Btn_Remove_Apk { get; set; }
		public string Btn_Scrcpy_Start { get; set; }
		public string Btn_Select_And_Install { get; set; }
		public string Btn_Tools_Capture_Video { get; set; }
		public string Btn_Tools_Resolution { get; set; }
		public string Btn_Tools_StatusBar { get; set; }
		public string Btn_Tools_StatusBar_Hide { get; set; }
		public string Btn_Wizard { get; set; }
		public string Btn_Wizard_Load { get; set; }
		public string Captcha_Btn_Enter { get; set; }
		public string Captcha_Btn_Refresh { get; set; }
		public string Captcha_Description { get; set; }
		public string Captcha_Head { get; set; }
		public string Captcha_Msg_Validation_Banned { get; set; }
		public string Captcha_Msg_Validation_Failed { get; set; }
		public string Captcha_Title { get; set; }
		public string Captcha_Title_Extended { get; set; }
		public string Cbx_EE_Adb_Key_Protection { get; set; }
		public string Cbx_Ee_Accurate_Sizes { get; set; }
		public string Cbx_LogCat_Save_Log { get; set; }
		public string EE_Cbx_Kill_Adb_When_Exit { get; set; }
		public string EE_Cbx_Use_System_Adb { get; set; }
		public string Lbl_AdbKey_Protect { get; set; }
		public string Lbl_AdbKey_Protect_ConfirmPassword { get; set; }
		public string Lbl_AdbKey_Protect_NewPassword { get; set; }
		public string Lbl_Continue { get; set; }
		public string Lbl_EE_Activate { get; set; }
		public string Lbl_EE_You_Are_Extended { get; set; }
		public string Lbl_Select_Folder { get; set; }
		public string Lbl_Settings_Feature_9 { get; set; }
		public string Menu_App_Stop { get; set; }
		public string Menu_Copy_Text { get; set; }
		public string Menu_Top_Descr_Tm { get; set; }
		public string Msg_AdbKey_Protect_Disable { get; set; }
		public string Msg_AdbKey_Protect_Passwords_Not_Equal { get; set; }
		public string Msg_AdbKey_Protect_Reset { get; set; }
		public string Msg_Bridge_No_Permissions { get; set; }
		public string Msg_Cannot_Connect_To_Server { get; set; }
		public string Msg_Corrupted_Programm { get; set; }
		public string Msg_Default_Browser_Not_Found { get; set; }
		public string Msg_Ee_Deactivation { get; set; }
		public string Msg_Ee_Default { get; set; }
		public string Msg_Error_Write_Disk { get; set; }
		public string Msg_Function_Under_Dev { get; set; }
		public string Msg_No_Internet_Connection { get; set; }
		public string Msg_Scrcpy_Txt_Installed { get; set; }
		public string Msg_Version_Need_Update { get; set; }
		public string Msg_Version_Outdated { get; set; }
		public string Msg_Wizard_Clear { get; set; }
		public string Msg_Wizard_Denied { get; set; }
		public string Msg_Wizard_Loaded { get; set; }
		public string Msg_Wizard_Not_Found { get; set; }
		public string Msg_Wizard_Privacy { get; set; }
		public string MyLanguage { get; set; }
		public string Pairing_Tips { get; set; }
		public string Radio_Enabled { get; set; }
		public string Tab_Tools { get; set; }
		public string Text_Extended_Edition { get; set; }
		public string Tip_Pairing { get; set; }
		public string Tip_Process_Manager { get; set; }
		public string Tips_Apps_Auto_Permissions { get; set; }
		public string Tips_Apps_History { get; set; }
		public string Tips_Apps_Install_Apk { get; set; }
		public string Tips_Apps_Load_Preset { get; set; }
		public string Tips_Apps_Save_Preset { get; set; }
		public string Tips_Apps_Update_Data { get; set; }
		public string Tips_Apps_Upload_File { get; set; }
		public string Tips_Console_Screenshot { get; set; }
		public string Tips_Ee_Accurate_Sizes { get; set; }
		public string Tips_Ee_Dark_Theme { get; set; }
		public string Tips_Ee_Save_Cache { get; set; }
		public string Tips_Ee_Save_Ip { get; set; }
		public string Tips_Ee_Show_Icons { get; set; }
		public string Tips_Ee_Silent_Mode { get; set; }
		public string Tips_Ee_System_Adb { get; set; }
		public string Tips_Protect_Protected { get; set; }
		public string Tips_Protect_Unprotected { get; set; }
		public string Translation_Author { get; set; }
		public string Translator_Email { get; set; }
		public string Translator_Name { get; set; }
		public string Txt_Act_Banned { get; set; }
		public string Txt_Act_Incorrect_Key { get; set; }
		public string Txt_Act_Limit { get; set; }
		public string Txt_AdbKey_Protect_Description { get; set; }
		public string Txt_App_Name { get; set; }
		public string Txt_Code { get; set; }
		public string Txt_Console_Search_Not_Found { get; set; }
		public string Txt_Console_Search_Results_Found { get; set; }
		public string Txt_Extended_Only { get; set; }
		public string Txt_Find_In_AppList { get; set; }
		public string Txt_Ip { get; set; }
		public string Txt_License_Key { get; set; }
		public string Txt_Package { get; set; }
		public string Txt_Pair_Desc { get; set; }
		public string Txt_Pairing { get; set; }
		public string Txt_Port { get; set; }
		public string Txt_Process_Manager { get; set; }
		public string Txt_Process_Manager_Extended_Only { get; set; }
		public string Txt_Ram_Total { get; set; }
		public string Txt_Ram_Used { get; set; }
		public string Txt_Resolution_Warning { get; set; }
		public string Txt_Running_Processes { get; set; }
		public string Txt_Size { get; set; }
		public string Txt_Tools_Density { get; set; }
		public string Txt_Tools_Resolution { get; set; }
		public string Txt_Tools_StatusBar_Desk { get; set; }
		public string Txt_Want_Know_More { get; set; }
		public string Txt_Wizard_Basic { get; set; }
		public string Txt_Wizard_Descr_Basic { get; set; }
		public string Txt_Wizard_Descr_Max { get; set; }
		public string Txt_Wizard_Descr_Medium { get; set; }
		public string Txt_Wizard_Descr_Safe { get; set; }
		public string Txt_Wizard_Max { get; set; }
		public string Txt_Wizard_Medium { get; set; }
		public string Txt_Wizard_New_Update { get; set; }
		public string Txt_Wizard_Safe { get; set; }
		public string Txt_Wizard_Select_Level { get; set; }
		public string Txt_Wizard_Title { get; set; }
		public string Txt_Wizard_Welcome { get; set; }
		public string Url_Tm { get; set; }

		/// <summary>
		/// An ordinary settable property, so it is filled only from an entry named Language;
		/// nothing else in SetLocale assigns it.
		/// </summary>
		public string Language { get; set; }

		/// <summary>
		/// A field, not a property, so the reflection loop in SetLocale never reaches it and no
		/// locale entry can change it.
		/// </summary>
		public string Program_Name_Header = "ADB AppControl";

		/// <summary>
		/// Only seeds the defaults. All other texts stay null until the static SetLocale runs its
		/// passes, so an instance built directly holds just the SetDefaults values.
		/// </summary>
		public Localisation(string locale)
		{
			SetDefaults(locale);
		}

		/// <summary>
		/// Runs before both passes in SetLocale, so these values survive unless the English
		/// resource or the chosen list has an entry with the same key. Every code other than ru,
		/// including en and any file-based code, gets the English pages.
		/// </summary>
		private void SetDefaults(string locale)
		{
			EditionName = "Extended";
			En_Symbols = "01odWQ5Z3FA4Ty6JUVCDx8PSXbRhBEumt9pgskai2jHwzvGLfnIlY7ONMrcqKe@. ";
			DonateDeclineText = "I do not want to make the program better";
			if (locale == "ru")
			{
				Url_Documentation = "https://site.example/docs/documentation_ru.html";
				Url_Profile = "https://site.example";
				Url_Donate = "https://site.example/support/donate_ru.html";
			}
			else
			{
				Url_Documentation = "https://site.example/docs/documentation_en.html";
				Url_Profile = "https://site.example";
				Url_Donate = "https://site.example/support/donate_en.html";
			}
		}

		/// <summary>
		/// Builds the texts for one locale. "ru" and "en" come from embedded resources. Any other
		/// code is read from a file in the lang folder, and only if the file's version line matches
		/// this executable's file version. The built table becomes the current one (Locale).
		/// </summary>
		public static Localisation SetLocale(string locale)
		{
			// A new table is built on each call. An earlier Locale object is not modified, so code
			// still holding it keeps the old texts.
			Localisation Locale = new Localisation(locale);

			// For each property, the first line whose text before the first '=' equals the
			// property name sets its value. The value is all that follows the first '=', so
			// "Key=a=b" yields "a=b". A duplicate key after the first is ignored.
			// Properties without a line keep their current value.
			void SetLocale(List<string> strings_list)
			{
				try
				{
					// For each public property the whole entry list is scanned from the start, so
					// the cost is properties times entries. The order in which reflection returns
					// properties doesn't matter, because each one is set independently.
					foreach (var property in Locale.GetType().GetProperties())
					{
						for (int x = 0; x < strings_list.Count; x++)
						{
							// The key is compared without trimming, so " Btn_Yes" with a leading
							// space matches nothing. The count 2 keeps any further '=' in the
							// value.
							string[] line_array = strings_list[x].Split(new[] { '=' }, 2);
							if (property.Name == line_array[0])
							{
								// SetProperty with Public and Instance calls the public setter by
								// name and passes the raw string, which fits the string-typed text
								// properties.
								Locale.GetType().InvokeMember(property.Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, Locale, new object[] { line_array[1] });
								break;
							}
						}
					}
				}
				catch
				{
					// An exception ends the current pass at the property it reached. Properties
					// handled earlier in the pass keep their new values, later ones keep what they
					// had before, and SetLocale still returns the table.
					MessageBox.Show("Critical Error! Cannot set locale.");
				}
			}

			List<string> localeList = new List<string>();
			LocaleLoader loader = new LocaleLoader();


			// ru and en come from embedded resources and skip the version check. Any other code
			// goes through GetLocale, which falls back to the embedded English text if the file is
			// missing or its first line doesn't carry this build's file version.
			if ((locale == "ru") || ((locale == "en")))
			{
				localeList = loader.GetStandartLocale(locale);
			}
			else
			{
				string AppVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
				localeList = loader.GetLocale(locale, AppVersion);
			}

			// Двойная смена локали нужна для того, чтобы пустые строки заполнялить английским языком
			SetLocale(loader.GetStandartLocale("en"));
			SetLocale(localeList);

			// Sets the static Locale and returns the same object, so the caller's result and
			// Localisation.Locale refer to one table until the next call.
			return Localisation.Locale = Locale;
		}

		/// <summary>
		/// The table of the language set last by SetLocale; null before the first call.
		/// </summary>
		public static Localisation Locale { get; private set; }

		/// <summary>
		/// The uppercase SHA-256 hex digests that IsValidKey accepts for an unscrambled licence key.
		/// No digest of an issued key ships with these sources, so the list is empty and every key
		/// fails the check. Each call returns a new list, so a caller cannot add to it.
		/// </summary>
		public static List<string> GetLocaleSymbols()
		{
			return new List<string>();
		}

		/// <summary>
		/// Whether an activation answered by the server is stored (ValidKey). It holds only while
		/// this build has key digests to check a stored key against, so with none it is false and
		/// no key or UID is kept.
		/// </summary>
		public bool Ac
		{
			get { return GetLocaleSymbols().Count > 0; }
		}

		public static int[] NumsEE = { 1, 33, 21, 11 };
		/// <summary>
		/// Holds the two codes served from embedded resources. Entries added to this public list
		/// don't change which codes SetLocale and GetStandartLocale treat as built in, because both
		/// compare against literals.
		/// </summary>
		public static List<string> Locales = new List<string>() { "ru", "en" };
	}
}
