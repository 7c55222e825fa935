/*
 * Form1 is the main window of a tool that drives an Android device through adb, and this part
 * holds its shared state and its bridge-package helpers. Most fields hold UI controls and flags;
 * the methods shown read only Adb, Strings, ProgramName and grantedPermissions. BuildAppBase warns
 * the user through a localized message box when SecureBridge reports the program is not intact.
 * HasStoragePermission only reads the bridge package's permissions. GrantBridgePermissions first
 * issues three pm grant commands, then re-reads the permissions. Both permission methods succeed
 * exactly when WRITE_EXTERNAL_STORAGE appears in grantedPermissions after GetPackagePermissions
 * has run for that package.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using AdbAppControl.Infrastructure;
using AdbAppControl.Models;
using AdbAppControl.Services;
using Microsoft.CSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AdbAppControl
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Public fields like this one have no property logic, so any class holding the form can
		/// change them and the form is never told; every bool field here starts false until code
		/// sets it.
		/// </summary>
		public bool IsAppSizesEnabled;
		/// <summary>
		/// Stays null until assigned, so code reading it before a search fills it must handle null.
		/// </summary>
		private List<SearchResultPosition> _resultLines;
		private bool wada;
		private string deviceSerial;
		private bool isSearchActive;
		private InfoMsg currentAdvInfo;
		private bool clientMouseWait;
		public bool IsRootAvailable;
		public bool IsLogcatRunning;
		public bool IsSilentMode;
		public bool IsDarkThemeEnabled;
		public bool IsIconsVisible;
		public bool IsKeyProtected;
		public bool IsBridgeSizesChecked;
		public bool IsConsoleWide;
		public bool IsSaveCacheEnabled;
		public bool IsSaveIpEnabled;
		private bool isWaitingForDevice;
		private bool isPortAutoDetected;
		private bool isLogCatActive;
		private bool IconsCache;
		public bool IsUsbDebuggingOn;
		public bool IsWirelessAdb;
		/// <summary>
		/// An int field, so it reads 0 until a count is stored.
		/// </summary>
		public int AppCount;
		private int iconSize;
		private int searchMatchIndex;
		/// <summary>
		/// GrantBridgePermissions calls this directly for each grant, so it must be assigned before
		/// that method runs, or the first ExecuteCommand call throws NullReferenceException.
		/// </summary>
		public AdbIO Adb;
		/// <summary>
		/// Null until a loading form is created and stored here.
		/// </summary>
		public FormLoading loadingForm;
		/// <summary>
		/// An array field, so it is null rather than empty until assigned; a length check on it
		/// needs a null guard first.
		/// </summary>
		private int[] selectedRowIndices;
		private int historyIndex;
		private int retryCount;
		private char[] trimChars;
		/// <summary>
		/// BuildAppBase reads two strings from this object, so it must be set before that method
		/// runs, or the property access throws NullReferenceException.
		/// </summary>
		public Localisation Strings;
		private SwitchButton darkThemeSwitch;
		private SwitchButton autoUpdateSwitch;
		private SwitchButton showIconsSwitch;
		private SwitchButton saveCacheSwitch;
		private SwitchButton saveIpSwitch;
		private SwitchButton silentModeSwitch;
		private SwitchButton useSystemAdbSwitch;
		private SwitchButton killAdbSwitch;
		private SwitchButton switchKeyProtector;
		private SwitchButton keyProtectorSwitch;
		private SwitchButton bridgeSizesSwitch;
		private bool isUpdateAvailable;
		private bool isAppInstalling;
		private bool isBackupRunning;
		private string WizardBrand;
		private bool isScrcpyRunning;
		private bool isLicenseValid;
		private bool isTransferInProgress;
		private AndroidType androidType;
		private bool isDeviceOnline;
		private bool isLanguageRussian;
		private bool isRebootPending;
		private string installedPackageFilter;
		private bool isRenameApkVisible;
		private bool isPresetLoaded;
		private bool isTipShown;
		private bool isIpHistoryOpen;
		private int sortColumnIndex;
		private bool superSettingsNeedRestart;
		private int right_clicked_index;
		private bool left_click_locked_by_menu;
		private Point _rightClickedPoint;
		private Point _rightClickedRowPoint;
		private Thread testThread;
		private int click_counter;
		private bool isSearchPanelOpen;
		private bool consoleModeFastboot;
		private bool _isWizardApplied;
		private bool isTopMenuVisible;
		private bool isCaptchaChecked;
		private bool isScrcpyInstalled;
		private bool isExtended;
		private bool adbSettingsChanged;
		private bool isRestoringControls;
		private bool isStatusBarHidden;
		private bool isFilterApplied;
		private bool IsSettingsChangedDoubleCheck;
		/// <summary>
		/// The column and the direction below are separate fields, and nothing here keeps them in
		/// step.
		/// </summary>
		private DataGridViewColumn sortColumn;
		/// <summary>
		/// SortOrder is the WinForms enum, and its default is SortOrder.None, so no direction is
		/// set until code assigns one.
		/// </summary>
		private SortOrder sortDirection;
		private bool isAppListEmpty;
		private IContainer components;
		private Button buttonEnter;
		private RichTextBox consoleOutput;
		private TextBox commandBox;
		private RadioButton AutoRadio;
		private Panel panel2;
		private RadioButton radioAppTypeSystem;
		private RadioButton radioAppTypeAll;
		private RadioButton radioThemeLight;
		private TextBox ipAddressBox;
		private Button buttonDeviceConnect;
		private Label labelDeviceStatus;
		private Button buttonRefresh;
		private TabControl mainTabs;
		private TabPage installTab;
		private TabPage tabPageConsole;
		private TextBox SearchBox;
		private Label label1ADB;
		private Button buttonCheckSelected;
		private Button buttonSave;
		private Button buttonLoad;
		private OpenFileDialog openFileDialogPreset;
		private CheckBox checkBoxAutoStart;
		private Label labelAppsCountTitle;
		private Label labelAppCounter;
		private Panel panel1;
		private TabPage tabPageAbout;
		private Panel panelAppList;
		private ListBox listBoxItems;
		private Panel panelSettings;
		private Panel panelConsoleOutput;
		private Button buttonClearConsole;
		private Panel panelDeviceInfo;
		private Panel panelSearch;
		private Panel panelIpHistory;
		private RadioButton installRadio;
		private Panel panelAbout;
		private Label labelAbout0;
		private Label labelAbout1;
		private LinkLabel linkLabelAbout1;
		private LinkLabel linkLabelAbout2;
		private Label labelAboutVersion;
		private Label labelAboutGoodDay;
		private Panel panelOpacity;
		private CheckBox checkBoxUseSystemAdb;
		private Button buttonEnableDebug;
		private CheckedListBox checkedListBoxLogcatKeys;
		private Button buttonLogCat;
		private ContextMenuStrip contextMenuStrip1;
		private Panel panelLogCat;
		private ComboBoxColored comboBoxFastCmd;
		private Button buttonLogCatStop;
		private Button buttonFastCmdRemove;
		private Button buttonFastCmdAdd;
		private Label labelFastCmd;
		private Panel panelConsoleButtonEnter;
		private Button buttonConsoleEnter;
		private Button buttonHelp;
		private Button buttonConsoleWide;
		private LinkLabel linkLabelAbout3;
		private Panel panel5;
		private Button buttonCopyLog;
		private Button button4;
		private Button buttonConsoleClear;
		private Label labelCopyright;
		private Button buttonCloseSearch;
		private Label labelDescriptionMenu;
		private LinkLabel linkLabelAboutWeb;
		private Button buttonPortConfirm;
		private ComboBox comboBoxAppFilter;
		private TabPage tabPageSettings;
		private NumericUpDown numericRefreshInterval;
		private Button buttonScreenApply;
		private Label label2;
		private CheckBox checkBoxShowSystemApps;
		private CheckBox activatedCheckBox;
		private Label labelRamValue;
		private Label labelOpacity;
		private TrackBar opacityTrackBar;
		private Button buttonClearIP;
		private Button buttonIpConnect;
		private Label labelIpStatus;
		private DataGridView AppsGrid;
		private ToolTip toolTipMain;
		private RadioButton radioLocaleAuto;
		private Button button1;
		private TrackBar trackBarIconSize;
		private Label label5;
		private CheckBox checkBoxOption;
		private CheckBox autoUpdateCheckBox;
		private CheckBox checkBoxForceStop;
		private Button buttonReboot;
		private ComboBoxColored comboBoxReboot;
		private Button buttonUpload;
		private OpenFileDialog apkOpenDialog;
		private Button buttonLocale;
		private ContextMenuStrip contextMenuStrip3;
		private ToolStripMenuItem englishToolStripMenuItem;
		private ToolStripMenuItem russianToolStripMenuItem;
		private Label labelLocaleValue;
		private Button buttonUnderConstruction;
		private Button buttonEmpty;
		private Button buttonShowLogcat;
		private Label labelRootStatus;
		private Button button2;
		private Label label3;
		private Button buttonAutoPermissions;
		private Button button3;
		private Panel panelBackup;
		private Button button9;
		private Button button8;
		private Button button7;
		private ToolStripMenuItem dToolStripMenuItem;
		private Button buttonRemoveCache;
		private Button buttonGetExtended;
		private Label labelDeviceModel;
		private Panel panel4;
		private Label labelF1;
		private PictureBox pictureBox7;
		private Label labelF2;
		private Label labelF6;
		private Label labelF5;
		private Label labelF4;
		private Label labelF7;
		private Label labelF3;
		private Panel panel6;
		private Panel panel7;
		private Button buttonIPHistory;
		private CheckBox checkBoxIpSaveOnExit;
		private Button buttonHolyday;
		private Button buttonConsoleMode;
		private Button buttonScrcpyRecord;
		private Button ConnectButton;
		private Label StatusLabel;
		private Panel panelAdv;
		private Label labelAdvText;
		private Label labelAdvTitle;
		private Button buttonAdvClose;
		private Panel panelAdvExit;
		private Button buttonAdvDontShow;
		private Button buttonAdvPanelClose;
		private PictureBox pictureBoxAdvIcon;
		private LinkLabel linkLabelTransEmail;
		private LinkLabel linkLabelTransName;
		private Label labelTransAuthor;
		private Label labelLangName;
		private ToolStripMenuItem menuCopy;
		private ToolStripMenuItem menuCut;
		private ToolStripMenuItem menuPaste;
		private ToolStripMenuItem testToolStripMenuItem;
		private CheckBox checkBoxLogcatAutoScroll;
		private CheckBox useSystemAdbCheckBox;
		private Panel panelConsoleTop;
		private Panel panelTopMenu;
		private Button buttonApplySearch;
		private Panel panelSearchBar;
		private ComboBoxColored comboBoxSearchHistory;
		private Button buttonInstallApk;
		private LinkLabel linkLabelTm;
		private Panel panelTemp;
		private Button button10;
		private Button buttonTel;
		private Button buttonQr;
		private Button buttonTm;
		private Button RefreshButton;
		private CheckBox checkBoxLogCatToFile;
		private Button buttonEeDarkTheme;
		private Button buttonEeKillAdb;
		private Button buttonEeUseSystemAdb;
		private Button buttonEeSilentMode;
		private Button buttonEeSaveIp;
		private Button buttonEeSaveCache;
		private Button buttonEeShowIcons;
		private Button buttonEeAutoUpdate;
		private Button buttonSwitchSelectAll;
		private Button buttonSwitchClearData;
		private PictureBox pictureBoxLogo;
		private Button buttonEeIconSizeDown;
		private Button buttonEeIconSizeUp;
		private Label labelTestFontSize;
		private Button buttonResetDefault;
		private PictureBox pictureBox6;
		private PictureBox pictureBox5;
		private PictureBox pictureBox4;
		private PictureBox pictureBox3;
		private PictureBox pictureBox2;
		private PictureBox pictureBox1;
		private Label labelIconSize;
		private Button buttonEeApplyIcons;
		private Label labelKeyStatus;
		private Button buttonEeKeyProtector;
		private CheckBox checkBoxKeyProtector;
		private Button buttonTopKeyIndicator;
		private Label labelKeyFile;
		private Button buttonExportKey;
		private Label labelContinue;
		private Panel panelContinue;
		private PictureBox pictureBoxContinue;
		private Button buttonUrlYt;
		private Panel panelLinks;
		private Button buttonUrl4pda;
		private Button buttonUrlSite;
		private Button buttonUrlXda;
		private Label labelPortHint;
		private Label labelPort;
		private TextBox portTextBox;
		private Button buttonPortAuto;
		private Button buttonEeBridgeSizes;
		private CheckBox checkBoxBridgeSizes;
		private Button buttonSelectFolder;
		private Panel panelSelectFolder;
		private Button buttonSelectFolderOk;
		private Label labelInstall;
		private Panel panelRenameApk;
		private Label labelRenameApk;
		private TextBox textBoxRenameApk;
		private ToolTip toolTipAction;
		private Button buttonQuickInstall;
		private Panel panelTip;
		private Button buttonCloseTip;
		private RichTextBox richTextTip;
		private Panel panelScrcpyLog;
		private TabPage tabPageTools;
		private Button buttonScrcpy;
		private Button buttonScrcpyPow;
		private Button buttonScrcpyVolDown;
		private Button buttonScrcpyVolUp;
		private Button buttonScreenshot;
		private Button buttonScrcpyAudio;
		private Button buttonScrcpyDeviceBody;
		private Button button19;
		private Button button20;
		private Panel panelToolsMenu;
		private Button buttonToolsBack;
		private Button buttonToolsShowScreenRes;
		private Button buttonToolsStatusBar;
		private Button buttonToolsCapture;
		private Button buttonScrcpyInstall;
		private Label labelScrcpyInstalled;
		private Label labelScrcpyVersion;
		private Button buttonToolsMenu;
		private Button buttonToolsHome;
		private Button buttonScrcpyCam;
		private Label labelToolsStatus;
		private Label labelCaptureHint;
		private Label labelMenuHint;
		private Label labelHomeHint;
		private Label labelStatusHint;
		private GroupBox groupBoxResolution;
		private Label label12;
		private Label label11;
		private Label label10;
		private Label label9;
		private Label label8;
		private Label label13;
		private GroupBox groupBoxToolFastboot;
		private ComboBox comboBox1;
		private Panel panelDeviceStatus;
		private Panel panelProgress;
		private Label labelProgressRam;
		private Panel panelRam;
		private Label labelRam;
		private Panel panelScreenRes;
		private Button buttonCloseScrResPanel;
		private Label label6;
		private Button buttonToolSetScreenResolution;
		private Label labelToolsDensity;
		private Label labelToolsResolution;
		private TextBox textBoxResolutionWidth;
		private TextBox textBoxResolutionHeight;
		private TextBox textBoxDensity;
		private Button buttonToolResetScreen;
		private TextBox textBoxResolutionPreset;
		private Label label4;
		private Label label1;
		private Panel panelStatusBar;
		private CheckedListBox checkedListStatusItems;
		private Button buttonToolStatusBarClose;
		private Button buttonToolStatusBarReset;
		private Button buttonToolStatusBarHide;
		private Label labelToolStatusBarDesk;
		private Button buttonScreenClose;
		private TextBox textBoxScrcpyArgs;
		private Button buttonInstallBack;
		private Button buttonAddApk;
		private Button buttonRemoveApk;
		private CheckBox checkBox1;
		private Panel licensePanel;
		private Label labelOnlyFreeVersion;
		private TextBox textBoxProductKey;
		private Panel panelProductKey;
		private Button buttonInstallSavePreset;
		private Button buttonInstallLoadPreset;
		private Label labelToolsResolutionWarning;
		private Button buttonConsoleSearch;
		private Panel panelConsoleSearch;
		private Button buttonConsoleSearchApply;
		private TextBox textBoxConsoleSearch;
		private Button buttonConsoleSearchPrev;
		private Button buttonConsoleSearchNext;
		private Label labelConsoleSearchCount;
		private Button buttonConsoleSearchClose;
		private DataGridViewCheckBoxColumn ColumnCheck;
		private DataGridViewImageColumn Icons;
		private DataGridViewTextBoxColumn ColumnAppName;
		private DataGridViewTextBoxColumn ColumnPackage;
		private DataGridViewTextBoxColumn ColumnTotalSize;
		private DataGridViewTextBoxColumn ColumnMB;
		private DataGridViewTextBoxColumn ColumnVersion;
		private DataGridViewTextBoxColumn ColumnEmptySpace;
		private Button buttonScrcpyDelete;
		private Label labelScrcpyPath;
		private Button buttonUpdateScrcpy;
		private Panel panelScrcpyVersion;
		private Label label7;
		private CheckBox checkBoxScrcpyRecord;
		private Panel panelScrcpyControls;
		private Button buttonScrcpyWifi;
		private Button buttonPair;
		private bool isPairingActive;
		/// <summary>
		/// The default value of MessageBoxButtons is OK, so the field means a single OK button
		/// until reassigned.
		/// </summary>
		private MessageBoxButtons messageBoxButtons;
		private bool isConfirmDialogShown;

		/// <summary>
		/// Null until a profile is stored here.
		/// </summary>
		private PackageInfo deviceProfile;

		/// <summary>
		/// Null until an instance is stored here.
		/// </summary>
		private DevicePropertyNotifier shellRunner;
		private bool isDeviceAuthorized;

		/// <summary>
		/// Only shows a message box when SecureBridge.IsIntact is false. It does not throw, return
		/// a value or close the form, so whatever runs after it continues either way. When the
		/// check passes it does nothing.
		/// </summary>
		private void BuildAppBase()
		{
			if (!SecureBridge.IsIntact)
			{
				// string.Format places ProgramName into the localized message, and the header
				// string is the box title. MessageBox.Show blocks until the user dismisses the
				// box.
				MessageBox.Show(string.Format(Strings.Msg_Corrupted_Programm, ProgramName), Strings.Program_Name_Header);
			}
		}

		/// <summary>
		/// Read-only check, with no grant commands. It refreshes the permission data for the bridge
		/// package, then bases the result only on WRITE_EXTERNAL_STORAGE, so the other two
		/// permissions granted by GrantBridgePermissions never affect it.
		/// </summary>
		private bool HasStoragePermission()
		{
			// The Contains check below reads grantedPermissions after this call. Skipping the call
			// would test whatever was left from the last package queried.
			GetPackagePermissions("com.zalvavik.acbridge");
			// The result is the negation of this test. If grantedPermissions contains
			// WRITE_EXTERNAL_STORAGE, the method returns true; otherwise it returns false.
			if (!grantedPermissions.Contains("WRITE_EXTERNAL_STORAGE"))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Issues three pm grant commands through adb, one per permission, then re-reads the
		/// package's permissions and returns true only if WRITE_EXTERNAL_STORAGE is now present.
		/// Example: if the QUERY_ALL_PACKAGES grant fails but the storage grant succeeds, the
		/// method still returns true. If only the storage grant fails, it returns false even though
		/// the other two may have been granted.
		/// </summary>
		private bool GrantBridgePermissions()
		{
			// Each grant is a separate ExecuteCommand call, sent in order. The return value of
			// each call is discarded, so a single failing grant does not stop the later ones.
			Adb.ExecuteCommand("shell pm grant com.zalvavik.acbridge android.permission.WRITE_EXTERNAL_STORAGE", true);
			Adb.ExecuteCommand("shell pm grant com.zalvavik.acbridge android.permission.QUERY_ALL_PACKAGES", true);
			Adb.ExecuteCommand("shell pm grant com.zalvavik.acbridge android.permission.PACKAGE_USAGE_STATS", true);
			// The refresh must come after all three grants. Refreshing earlier would leave
			// grantedPermissions holding the state from before granting, and the check below could
			// report false for a permission that was just granted.
			GetPackagePermissions("com.zalvavik.acbridge");
			// Only storage is checked here, so this method and HasStoragePermission apply the same
			// success rule to the same package.
			if (!grantedPermissions.Contains("WRITE_EXTERNAL_STORAGE"))
			{
				return false;
			}
			return true;
		}
	}
}
