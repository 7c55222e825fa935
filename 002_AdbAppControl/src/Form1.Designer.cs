using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AdbAppControl
{
    public partial class Form1
    {
        /// <summary>
        /// Creates and lays out the main window. Part1 creates every control and the window frame
        /// (top menu, device status, tabs), Part2 fills the tabs, Part3 the Tools tab and the
        /// console panels; the rest of the console panels follows Part3 here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            InitializeComponentPart1();
            InitializeComponentPart2();
            InitializeComponentPart3();
            checkedListBoxLogcatKeys.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            checkedListBoxLogcatKeys.ForeColor = Color.Cyan;
            checkedListBoxLogcatKeys.FormattingEnabled = true;
            checkedListBoxLogcatKeys.Items.AddRange(new object[] { "*:V", "*:D", "*:I", "*:W", "*:E", "*:F" });
            checkedListBoxLogcatKeys.Location = new Point(8, 4);
            checkedListBoxLogcatKeys.MultiColumn = true;
            checkedListBoxLogcatKeys.Name = "checkedListBoxLogcatKeys";
            checkedListBoxLogcatKeys.Size = new Size(240, 56);
            checkedListBoxLogcatKeys.TabIndex = 14;
            // The reboot mode list covers the lower half of the reboot button (Part3), so its text sits on top.
            buttonReboot.TextAlign = ContentAlignment.TopCenter;
            comboBoxReboot.SelectedIndex = 0;
            // The keys of the phone mock-up send their key codes.
            buttonToolsBack.Tag = "4";
            buttonToolsBack.Click += buttonPhoneKey_Click;
            buttonToolsHome.Tag = "3";
            buttonToolsHome.Click += buttonPhoneKey_Click;
            buttonToolsMenu.Tag = "82";
            buttonToolsMenu.Click += buttonPhoneKey_Click;
            buttonScrcpyVolUp.Tag = "24";
            buttonScrcpyVolUp.Click += buttonPhoneKey_Click;
            buttonScrcpyVolDown.Tag = "25";
            buttonScrcpyVolDown.Click += buttonPhoneKey_Click;
            buttonScrcpyCam.Tag = "27";
            buttonScrcpyCam.Click += buttonPhoneKey_Click;
            // 
            // consoleOutput
            // 
            consoleOutput.BackColor = Color.FromArgb(30, 30, 30);
            consoleOutput.BorderStyle = BorderStyle.None;
            consoleOutput.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            consoleOutput.ForeColor = Color.Gainsboro;
            consoleOutput.Location = new Point(3, 3);
            consoleOutput.Name = "consoleOutput";
            consoleOutput.ReadOnly = true;
            consoleOutput.Size = new Size(840, 470);
            consoleOutput.TabIndex = 0;
            consoleOutput.Text = "";
            // 
            // panelIpHistory
            // 
            panelIpHistory.Controls.Add(labelFastCmd);
            panelIpHistory.Controls.Add(comboBoxFastCmd);
            panelIpHistory.Controls.Add(buttonFastCmdAdd);
            panelIpHistory.Controls.Add(buttonFastCmdRemove);
            panelIpHistory.Controls.Add(buttonIPHistory);
            panelIpHistory.Controls.Add(comboBoxAppFilter);
            panelIpHistory.BackColor = Color.FromArgb(64, 64, 64);
            panelIpHistory.Location = new Point(870, 3);
            panelIpHistory.Name = "panelIpHistory";
            panelIpHistory.Size = new Size(270, 470);
            panelIpHistory.TabIndex = 0;
            // 
            // panelSearch
            // 
            panelSearch.Controls.Add(label1ADB);
            panelSearch.Controls.Add(commandBox);
            panelSearch.Controls.Add(panelConsoleButtonEnter);
            panelSearch.Controls.Add(buttonCopyLog);
            panelSearch.Controls.Add(buttonClearConsole);
            panelSearch.Controls.Add(buttonConsoleWide);
            panelSearch.Controls.Add(button4);
            panelSearch.Controls.Add(buttonConsoleSearch);
            panelSearch.Controls.Add(buttonShowLogcat);
            panelSearch.Controls.Add(buttonScrcpyRecord);
            panelSearch.BackColor = Color.FromArgb(64, 64, 64);
            panelSearch.Location = new Point(-1, 482);
            panelSearch.Name = "panelSearch";
            panelSearch.Size = new Size(1135, 74);
            panelSearch.TabIndex = 0;
            // 
            // buttonLogCat
            // 
            buttonLogCat.BackColor = Color.Transparent;
            buttonLogCat.FlatStyle = FlatStyle.Flat;
            buttonLogCat.Font = new Font("Consolas", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonLogCat.ForeColor = Color.LimeGreen;
            buttonLogCat.Location = new Point(16, 63);
            buttonLogCat.Name = "buttonLogCat";
            buttonLogCat.Size = new Size(86, 43);
            buttonLogCat.TabIndex = 0;
            buttonLogCat.Text = "Start";
            buttonLogCat.UseVisualStyleBackColor = false;
            buttonLogCat.Click += buttonLogCat_Click;
            // 
            // toolTipMain, toolTipAction
            // 
            toolTipMain.AutoPopDelay = 10000;
            toolTipMain.InitialDelay = 500;
            toolTipMain.ReshowDelay = 100;
            toolTipAction.AutoPopDelay = 10000;
            toolTipAction.InitialDelay = 300;
            toolTipAction.ReshowDelay = 100;
            // 
            // Form1
            // 
            AllowDrop = true;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(1140, 696);
            Controls.Add(panelTopMenu);
            Controls.Add(panelDeviceStatus);
            Controls.Add(buttonEnableDebug);
            Controls.Add(panelConsoleTop);
            Controls.Add(panelSearchBar);
            Controls.Add(panelTip);
            Controls.Add(panelContinue);
            Controls.Add(mainTabs);
            Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            Icon = Properties.Resources.ADAC;
            MinimumSize = new Size(1000, 650);
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            // ComboActions (Form1.ConsoleAndConnection.cs) compares this tag with ReorderChars(Separators), using AppsGrid.Tag.
            Tag = "ADB AppControl";
            Text = "ADB AppControl";
            DragDrop += Form1_DragDrop;
            DragEnter += Form1_DragEnter;
            ((ISupportInitialize)numericRefreshInterval).EndInit();
            ((ISupportInitialize)opacityTrackBar).EndInit();
            ((ISupportInitialize)AppsGrid).EndInit();
            ((ISupportInitialize)trackBarIconSize).EndInit();
            ((ISupportInitialize)pictureBox7).EndInit();
            ((ISupportInitialize)pictureBoxAdvIcon).EndInit();
            ((ISupportInitialize)pictureBoxLogo).EndInit();
            ((ISupportInitialize)pictureBox6).EndInit();
            ((ISupportInitialize)pictureBox5).EndInit();
            ((ISupportInitialize)pictureBox4).EndInit();
            ((ISupportInitialize)pictureBox3).EndInit();
            ((ISupportInitialize)pictureBox2).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ((ISupportInitialize)pictureBoxContinue).EndInit();
            panelScrcpyControls.ResumeLayout(false);
            panelScrcpyControls.PerformLayout();
            panelScrcpyVersion.ResumeLayout(false);
            panelScrcpyVersion.PerformLayout();
            panelConsoleSearch.ResumeLayout(false);
            panelConsoleSearch.PerformLayout();
            panelProductKey.ResumeLayout(false);
            panelProductKey.PerformLayout();
            licensePanel.ResumeLayout(false);
            licensePanel.PerformLayout();
            panelStatusBar.ResumeLayout(false);
            panelStatusBar.PerformLayout();
            panelScreenRes.ResumeLayout(false);
            panelScreenRes.PerformLayout();
            panelRam.ResumeLayout(false);
            panelRam.PerformLayout();
            panelProgress.ResumeLayout(false);
            panelProgress.PerformLayout();
            panelDeviceStatus.ResumeLayout(false);
            panelDeviceStatus.PerformLayout();
            groupBoxToolFastboot.ResumeLayout(false);
            groupBoxToolFastboot.PerformLayout();
            groupBoxResolution.ResumeLayout(false);
            groupBoxResolution.PerformLayout();
            panelToolsMenu.ResumeLayout(false);
            panelToolsMenu.PerformLayout();
            tabPageTools.ResumeLayout(false);
            tabPageTools.PerformLayout();
            panelScrcpyLog.ResumeLayout(false);
            panelScrcpyLog.PerformLayout();
            panelTip.ResumeLayout(false);
            panelTip.PerformLayout();
            panelRenameApk.ResumeLayout(false);
            panelRenameApk.PerformLayout();
            panelSelectFolder.ResumeLayout(false);
            panelSelectFolder.PerformLayout();
            panelLinks.ResumeLayout(false);
            panelLinks.PerformLayout();
            panelContinue.ResumeLayout(false);
            panelContinue.PerformLayout();
            panelTemp.ResumeLayout(false);
            panelTemp.PerformLayout();
            panelSearchBar.ResumeLayout(false);
            panelSearchBar.PerformLayout();
            panelTopMenu.ResumeLayout(false);
            panelTopMenu.PerformLayout();
            panelConsoleTop.ResumeLayout(false);
            panelConsoleTop.PerformLayout();
            panelAdvExit.ResumeLayout(false);
            panelAdvExit.PerformLayout();
            panelAdv.ResumeLayout(false);
            panelAdv.PerformLayout();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panelBackup.ResumeLayout(false);
            panelBackup.PerformLayout();
            contextMenuStrip3.ResumeLayout(false);
            tabPageSettings.ResumeLayout(false);
            tabPageSettings.PerformLayout();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panelConsoleButtonEnter.ResumeLayout(false);
            panelConsoleButtonEnter.PerformLayout();
            panelLogCat.ResumeLayout(false);
            panelLogCat.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            panelOpacity.ResumeLayout(false);
            panelOpacity.PerformLayout();
            panelAbout.ResumeLayout(false);
            panelAbout.PerformLayout();
            panelIpHistory.ResumeLayout(false);
            panelIpHistory.PerformLayout();
            panelSearch.ResumeLayout(false);
            panelSearch.PerformLayout();
            panelDeviceInfo.ResumeLayout(false);
            panelDeviceInfo.PerformLayout();
            panelConsoleOutput.ResumeLayout(false);
            panelConsoleOutput.PerformLayout();
            panelSettings.ResumeLayout(false);
            panelSettings.PerformLayout();
            panelAppList.ResumeLayout(false);
            panelAppList.PerformLayout();
            tabPageAbout.ResumeLayout(false);
            tabPageAbout.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            tabPageConsole.ResumeLayout(false);
            tabPageConsole.PerformLayout();
            installTab.ResumeLayout(false);
            installTab.PerformLayout();
            mainTabs.ResumeLayout(false);
            mainTabs.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void InitializeComponentPart1()
        {
            buttonEnter = new Button();
            consoleOutput = new RichTextBox();
            commandBox = new TextBox();
            AutoRadio = new RadioButton();
            panel2 = new Panel();
            radioAppTypeSystem = new RadioButton();
            radioAppTypeAll = new RadioButton();
            radioThemeLight = new RadioButton();
            ipAddressBox = new TextBox();
            buttonDeviceConnect = new Button();
            labelDeviceStatus = new Label();
            buttonRefresh = new Button();
            mainTabs = new TabControl();
            installTab = new TabPage();
            tabPageConsole = new TabPage();
            SearchBox = new TextBox();
            label1ADB = new Label();
            buttonCheckSelected = new Button();
            buttonSave = new Button();
            buttonLoad = new Button();
            openFileDialogPreset = new OpenFileDialog();
            checkBoxAutoStart = new CheckBox();
            labelAppsCountTitle = new Label();
            labelAppCounter = new Label();
            panel1 = new Panel();
            tabPageAbout = new TabPage();
            panelAppList = new Panel();
            listBoxItems = new ListBox();
            panelSettings = new Panel();
            panelConsoleOutput = new Panel();
            buttonClearConsole = new Button();
            panelDeviceInfo = new Panel();
            panelSearch = new Panel();
            panelIpHistory = new Panel();
            installRadio = new RadioButton();
            panelAbout = new Panel();
            labelAbout0 = new Label();
            labelAbout1 = new Label();
            linkLabelAbout1 = new LinkLabel();
            linkLabelAbout2 = new LinkLabel();
            labelAboutVersion = new Label();
            labelAboutGoodDay = new Label();
            panelOpacity = new Panel();
            checkBoxUseSystemAdb = new CheckBox();
            buttonEnableDebug = new Button();
            checkedListBoxLogcatKeys = new CheckedListBox();
            buttonLogCat = new Button();
            contextMenuStrip1 = new ContextMenuStrip(components);
            panelLogCat = new Panel();
            comboBoxFastCmd = new ComboBoxColored();
            buttonLogCatStop = new Button();
            buttonFastCmdRemove = new Button();
            buttonFastCmdAdd = new Button();
            labelFastCmd = new Label();
            panelConsoleButtonEnter = new Panel();
            buttonConsoleEnter = new Button();
            buttonHelp = new Button();
            buttonConsoleWide = new Button();
            linkLabelAbout3 = new LinkLabel();
            panel5 = new Panel();
            buttonCopyLog = new Button();
            button4 = new Button();
            buttonConsoleClear = new Button();
            labelCopyright = new Label();
            buttonCloseSearch = new Button();
            labelDescriptionMenu = new Label();
            linkLabelAboutWeb = new LinkLabel();
            buttonPortConfirm = new Button();
            comboBoxAppFilter = new ComboBox();
            tabPageSettings = new TabPage();
            numericRefreshInterval = new NumericUpDown();
            buttonScreenApply = new Button();
            label2 = new Label();
            checkBoxShowSystemApps = new CheckBox();
            activatedCheckBox = new CheckBox();
            labelRamValue = new Label();
            labelOpacity = new Label();
            opacityTrackBar = new TrackBar();
            buttonClearIP = new Button();
            buttonIpConnect = new Button();
            labelIpStatus = new Label();
            AppsGrid = new DataGridView();
            toolTipMain = new ToolTip(components);
            radioLocaleAuto = new RadioButton();
            button1 = new Button();
            trackBarIconSize = new TrackBar();
            label5 = new Label();
            checkBoxOption = new CheckBox();
            autoUpdateCheckBox = new CheckBox();
            checkBoxForceStop = new CheckBox();
            buttonReboot = new Button();
            comboBoxReboot = new ComboBoxColored();
            buttonUpload = new Button();
            apkOpenDialog = new OpenFileDialog();
            buttonLocale = new Button();
            contextMenuStrip3 = new ContextMenuStrip(components);
            englishToolStripMenuItem = new ToolStripMenuItem();
            russianToolStripMenuItem = new ToolStripMenuItem();
            labelLocaleValue = new Label();
            buttonUnderConstruction = new Button();
            buttonEmpty = new Button();
            buttonShowLogcat = new Button();
            labelRootStatus = new Label();
            button2 = new Button();
            label3 = new Label();
            buttonAutoPermissions = new Button();
            button3 = new Button();
            panelBackup = new Panel();
            button9 = new Button();
            button8 = new Button();
            button7 = new Button();
            dToolStripMenuItem = new ToolStripMenuItem();
            buttonRemoveCache = new Button();
            buttonGetExtended = new Button();
            labelDeviceModel = new Label();
            panel4 = new Panel();
            labelF1 = new Label();
            pictureBox7 = new PictureBox();
            labelF2 = new Label();
            labelF6 = new Label();
            labelF5 = new Label();
            labelF4 = new Label();
            labelF7 = new Label();
            labelF3 = new Label();
            panel6 = new Panel();
            panel7 = new Panel();
            buttonIPHistory = new Button();
            checkBoxIpSaveOnExit = new CheckBox();
            buttonHolyday = new Button();
            buttonConsoleMode = new Button();
            buttonScrcpyRecord = new Button();
            ConnectButton = new Button();
            StatusLabel = new Label();
            panelAdv = new Panel();
            labelAdvText = new Label();
            labelAdvTitle = new Label();
            buttonAdvClose = new Button();
            panelAdvExit = new Panel();
            buttonAdvDontShow = new Button();
            buttonAdvPanelClose = new Button();
            pictureBoxAdvIcon = new PictureBox();
            linkLabelTransEmail = new LinkLabel();
            linkLabelTransName = new LinkLabel();
            labelTransAuthor = new Label();
            labelLangName = new Label();
            menuCopy = new ToolStripMenuItem();
            menuCut = new ToolStripMenuItem();
            menuPaste = new ToolStripMenuItem();
            testToolStripMenuItem = new ToolStripMenuItem();
            checkBoxLogcatAutoScroll = new CheckBox();
            useSystemAdbCheckBox = new CheckBox();
            panelConsoleTop = new Panel();
            panelTopMenu = new Panel();
            buttonApplySearch = new Button();
            panelSearchBar = new Panel();
            comboBoxSearchHistory = new ComboBoxColored();
            buttonInstallApk = new Button();
            linkLabelTm = new LinkLabel();
            panelTemp = new Panel();
            button10 = new Button();
            buttonTel = new Button();
            buttonQr = new Button();
            buttonTm = new Button();
            RefreshButton = new Button();
            checkBoxLogCatToFile = new CheckBox();
            buttonEeDarkTheme = new Button();
            buttonEeKillAdb = new Button();
            buttonEeUseSystemAdb = new Button();
            buttonEeSilentMode = new Button();
            buttonEeSaveIp = new Button();
            buttonEeSaveCache = new Button();
            buttonEeShowIcons = new Button();
            buttonEeAutoUpdate = new Button();
            buttonSwitchSelectAll = new Button();
            buttonSwitchClearData = new Button();
            pictureBoxLogo = new PictureBox();
            buttonEeIconSizeDown = new Button();
            buttonEeIconSizeUp = new Button();
            labelTestFontSize = new Label();
            buttonResetDefault = new Button();
            pictureBox6 = new PictureBox();
            pictureBox5 = new PictureBox();
            pictureBox4 = new PictureBox();
            pictureBox3 = new PictureBox();
            pictureBox2 = new PictureBox();
            pictureBox1 = new PictureBox();
            labelIconSize = new Label();
            buttonEeApplyIcons = new Button();
            labelKeyStatus = new Label();
            buttonEeKeyProtector = new Button();
            checkBoxKeyProtector = new CheckBox();
            buttonTopKeyIndicator = new Button();
            labelKeyFile = new Label();
            buttonExportKey = new Button();
            labelContinue = new Label();
            panelContinue = new Panel();
            pictureBoxContinue = new PictureBox();
            buttonUrlYt = new Button();
            panelLinks = new Panel();
            buttonUrl4pda = new Button();
            buttonUrlSite = new Button();
            buttonUrlXda = new Button();
            labelPortHint = new Label();
            labelPort = new Label();
            portTextBox = new TextBox();
            buttonPortAuto = new Button();
            buttonEeBridgeSizes = new Button();
            checkBoxBridgeSizes = new CheckBox();
            buttonSelectFolder = new Button();
            panelSelectFolder = new Panel();
            buttonSelectFolderOk = new Button();
            labelInstall = new Label();
            panelRenameApk = new Panel();
            labelRenameApk = new Label();
            textBoxRenameApk = new TextBox();
            toolTipAction = new ToolTip(components);
            buttonQuickInstall = new Button();
            panelTip = new Panel();
            buttonCloseTip = new Button();
            richTextTip = new RichTextBox();
            panelScrcpyLog = new Panel();
            tabPageTools = new TabPage();
            buttonScrcpy = new Button();
            buttonScrcpyPow = new Button();
            buttonScrcpyVolDown = new Button();
            buttonScrcpyVolUp = new Button();
            buttonScreenshot = new Button();
            buttonScrcpyAudio = new Button();
            buttonScrcpyDeviceBody = new Button();
            button19 = new Button();
            button20 = new Button();
            panelToolsMenu = new Panel();
            buttonToolsBack = new Button();
            buttonToolsShowScreenRes = new Button();
            buttonToolsStatusBar = new Button();
            buttonToolsCapture = new Button();
            buttonScrcpyInstall = new Button();
            labelScrcpyInstalled = new Label();
            labelScrcpyVersion = new Label();
            buttonToolsMenu = new Button();
            buttonToolsHome = new Button();
            buttonScrcpyCam = new Button();
            labelToolsStatus = new Label();
            labelCaptureHint = new Label();
            labelMenuHint = new Label();
            labelHomeHint = new Label();
            labelStatusHint = new Label();
            groupBoxResolution = new GroupBox();
            label12 = new Label();
            label11 = new Label();
            label10 = new Label();
            label9 = new Label();
            label8 = new Label();
            label13 = new Label();
            groupBoxToolFastboot = new GroupBox();
            comboBox1 = new ComboBox();
            panelDeviceStatus = new Panel();
            panelProgress = new Panel();
            labelProgressRam = new Label();
            panelRam = new Panel();
            labelRam = new Label();
            panelScreenRes = new Panel();
            buttonCloseScrResPanel = new Button();
            label6 = new Label();
            buttonToolSetScreenResolution = new Button();
            labelToolsDensity = new Label();
            labelToolsResolution = new Label();
            textBoxResolutionWidth = new TextBox();
            textBoxResolutionHeight = new TextBox();
            textBoxDensity = new TextBox();
            buttonToolResetScreen = new Button();
            textBoxResolutionPreset = new TextBox();
            label4 = new Label();
            label1 = new Label();
            panelStatusBar = new Panel();
            checkedListStatusItems = new CheckedListBox();
            buttonToolStatusBarClose = new Button();
            buttonToolStatusBarReset = new Button();
            buttonToolStatusBarHide = new Button();
            labelToolStatusBarDesk = new Label();
            buttonScreenClose = new Button();
            textBoxScrcpyArgs = new TextBox();
            buttonInstallBack = new Button();
            buttonAddApk = new Button();
            buttonRemoveApk = new Button();
            checkBox1 = new CheckBox();
            licensePanel = new Panel();
            labelOnlyFreeVersion = new Label();
            textBoxProductKey = new TextBox();
            panelProductKey = new Panel();
            buttonInstallSavePreset = new Button();
            buttonInstallLoadPreset = new Button();
            labelToolsResolutionWarning = new Label();
            buttonConsoleSearch = new Button();
            panelConsoleSearch = new Panel();
            buttonConsoleSearchApply = new Button();
            textBoxConsoleSearch = new TextBox();
            buttonConsoleSearchPrev = new Button();
            buttonConsoleSearchNext = new Button();
            labelConsoleSearchCount = new Label();
            buttonConsoleSearchClose = new Button();
            ColumnCheck = new DataGridViewCheckBoxColumn();
            Icons = new DataGridViewImageColumn();
            ColumnAppName = new DataGridViewTextBoxColumn();
            ColumnPackage = new DataGridViewTextBoxColumn();
            ColumnTotalSize = new DataGridViewTextBoxColumn();
            ColumnMB = new DataGridViewTextBoxColumn();
            ColumnVersion = new DataGridViewTextBoxColumn();
            ColumnEmptySpace = new DataGridViewTextBoxColumn();
            buttonScrcpyDelete = new Button();
            labelScrcpyPath = new Label();
            buttonUpdateScrcpy = new Button();
            panelScrcpyVersion = new Panel();
            label7 = new Label();
            checkBoxScrcpyRecord = new CheckBox();
            panelScrcpyControls = new Panel();
            buttonScrcpyWifi = new Button();
            buttonPair = new Button();
            panel2.SuspendLayout();
            mainTabs.SuspendLayout();
            installTab.SuspendLayout();
            tabPageConsole.SuspendLayout();
            panel1.SuspendLayout();
            tabPageAbout.SuspendLayout();
            panelAppList.SuspendLayout();
            panelSettings.SuspendLayout();
            panelConsoleOutput.SuspendLayout();
            panelDeviceInfo.SuspendLayout();
            panelSearch.SuspendLayout();
            panelIpHistory.SuspendLayout();
            panelAbout.SuspendLayout();
            panelOpacity.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            panelLogCat.SuspendLayout();
            panelConsoleButtonEnter.SuspendLayout();
            panel5.SuspendLayout();
            tabPageSettings.SuspendLayout();
            contextMenuStrip3.SuspendLayout();
            panelBackup.SuspendLayout();
            panel4.SuspendLayout();
            panel6.SuspendLayout();
            panel7.SuspendLayout();
            panelAdv.SuspendLayout();
            panelAdvExit.SuspendLayout();
            panelConsoleTop.SuspendLayout();
            panelTopMenu.SuspendLayout();
            panelSearchBar.SuspendLayout();
            panelTemp.SuspendLayout();
            panelContinue.SuspendLayout();
            panelLinks.SuspendLayout();
            panelSelectFolder.SuspendLayout();
            panelRenameApk.SuspendLayout();
            panelTip.SuspendLayout();
            panelScrcpyLog.SuspendLayout();
            tabPageTools.SuspendLayout();
            panelToolsMenu.SuspendLayout();
            groupBoxResolution.SuspendLayout();
            groupBoxToolFastboot.SuspendLayout();
            panelDeviceStatus.SuspendLayout();
            panelProgress.SuspendLayout();
            panelRam.SuspendLayout();
            panelScreenRes.SuspendLayout();
            panelStatusBar.SuspendLayout();
            licensePanel.SuspendLayout();
            panelProductKey.SuspendLayout();
            panelConsoleSearch.SuspendLayout();
            panelScrcpyVersion.SuspendLayout();
            panelScrcpyControls.SuspendLayout();
            ((ISupportInitialize)numericRefreshInterval).BeginInit();
            ((ISupportInitialize)opacityTrackBar).BeginInit();
            ((ISupportInitialize)AppsGrid).BeginInit();
            ((ISupportInitialize)trackBarIconSize).BeginInit();
            ((ISupportInitialize)pictureBox7).BeginInit();
            ((ISupportInitialize)pictureBoxAdvIcon).BeginInit();
            ((ISupportInitialize)pictureBoxLogo).BeginInit();
            ((ISupportInitialize)pictureBox6).BeginInit();
            ((ISupportInitialize)pictureBox5).BeginInit();
            ((ISupportInitialize)pictureBox4).BeginInit();
            ((ISupportInitialize)pictureBox3).BeginInit();
            ((ISupportInitialize)pictureBox2).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)pictureBoxContinue).BeginInit();
            SuspendLayout();
            // 
            // panelTopMenu
            // 
            panelTopMenu.Controls.Add(button1);
            panelTopMenu.Controls.Add(buttonHelp);
            panelTopMenu.Controls.Add(buttonConsoleEnter);
            panelTopMenu.Controls.Add(buttonCloseSearch);
            panelTopMenu.Controls.Add(buttonLocale);
            panelTopMenu.Controls.Add(buttonPortConfirm);
            panelTopMenu.Controls.Add(buttonTel);
            panelTopMenu.Controls.Add(buttonScrcpyWifi);
            panelTopMenu.Controls.Add(labelDescriptionMenu);
            panelTopMenu.Location = new Point(0, 0);
            panelTopMenu.Name = "panelTopMenu";
            panelTopMenu.Size = new Size(470, 95);
            panelTopMenu.TabIndex = 0;
            // 
            // button1
            // 
            button1.BackColor = Color.White;
            button1.BackgroundImageLayout = ImageLayout.Zoom;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point, 204);
            button1.Location = new Point(5, 5);
            button1.Name = "button1";
            button1.Size = new Size(85, 85);
            button1.TabIndex = 0;
            button1.Text = "ADB AppControl";
            button1.UseVisualStyleBackColor = false;
            // 
            // buttonHelp
            // 
            buttonHelp.BackColor = Color.White;
            buttonHelp.FlatStyle = FlatStyle.Flat;
            buttonHelp.Location = new Point(95, 6);
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Size = new Size(89, 38);
            buttonHelp.TabIndex = 1;
            buttonHelp.Text = "Help";
            buttonHelp.UseVisualStyleBackColor = false;
            buttonHelp.Click += buttonHelp_Click;
            // 
            // buttonConsoleEnter
            // 
            buttonConsoleEnter.BackColor = Color.White;
            buttonConsoleEnter.FlatStyle = FlatStyle.Flat;
            buttonConsoleEnter.Location = new Point(188, 6);
            buttonConsoleEnter.Name = "buttonConsoleEnter";
            buttonConsoleEnter.Size = new Size(89, 38);
            buttonConsoleEnter.TabIndex = 2;
            buttonConsoleEnter.Text = "Folder";
            buttonConsoleEnter.UseVisualStyleBackColor = false;
            buttonConsoleEnter.Click += buttonConsoleEnter_Click;
            // 
            // buttonCloseSearch
            // 
            buttonCloseSearch.BackColor = Color.White;
            buttonCloseSearch.FlatStyle = FlatStyle.Flat;
            buttonCloseSearch.Location = new Point(281, 6);
            buttonCloseSearch.Name = "buttonCloseSearch";
            buttonCloseSearch.Size = new Size(89, 38);
            buttonCloseSearch.TabIndex = 3;
            buttonCloseSearch.Text = "Version";
            buttonCloseSearch.UseVisualStyleBackColor = false;
            buttonCloseSearch.Click += buttonCloseSearch_Click;
            // 
            // buttonLocale
            // 
            buttonLocale.BackColor = Color.White;
            buttonLocale.ContextMenuStrip = contextMenuStrip3;
            buttonLocale.FlatStyle = FlatStyle.Flat;
            buttonLocale.Location = new Point(374, 6);
            buttonLocale.Name = "buttonLocale";
            buttonLocale.Size = new Size(89, 38);
            buttonLocale.TabIndex = 4;
            buttonLocale.Text = "Language";
            buttonLocale.UseVisualStyleBackColor = false;
            buttonLocale.Click += buttonLocale_Click;
            // 
            // buttonPortConfirm
            // 
            buttonPortConfirm.BackColor = Color.White;
            buttonPortConfirm.BackgroundImageLayout = ImageLayout.Zoom;
            buttonPortConfirm.FlatStyle = FlatStyle.Flat;
            buttonPortConfirm.Location = new Point(95, 52);
            buttonPortConfirm.Name = "buttonPortConfirm";
            buttonPortConfirm.Size = new Size(89, 38);
            buttonPortConfirm.TabIndex = 5;
            buttonPortConfirm.Text = "Donate";
            buttonPortConfirm.UseVisualStyleBackColor = false;
            buttonPortConfirm.Click += button5_Click_1;
            // 
            // buttonTel
            // 
            buttonTel.BackColor = Color.White;
            buttonTel.FlatStyle = FlatStyle.Flat;
            buttonTel.Location = new Point(188, 52);
            buttonTel.Name = "buttonTel";
            buttonTel.Size = new Size(89, 38);
            buttonTel.TabIndex = 6;
            buttonTel.Text = "Telegram";
            buttonTel.UseVisualStyleBackColor = false;
            buttonTel.Click += Button10_Click_4;
            // 
            // buttonScrcpyWifi
            // 
            buttonScrcpyWifi.BackColor = Color.White;
            buttonScrcpyWifi.FlatStyle = FlatStyle.Flat;
            buttonScrcpyWifi.Location = new Point(281, 52);
            buttonScrcpyWifi.Name = "buttonScrcpyWifi";
            buttonScrcpyWifi.Size = new Size(182, 38);
            buttonScrcpyWifi.TabIndex = 7;
            buttonScrcpyWifi.Text = "Process manager";
            buttonScrcpyWifi.UseVisualStyleBackColor = false;
            buttonScrcpyWifi.Click += buttonScrcpyWifi_Click;
            // 
            // labelDescriptionMenu
            // 
            labelDescriptionMenu.ForeColor = Color.Gray;
            labelDescriptionMenu.Location = new Point(95, 90);
            labelDescriptionMenu.Name = "labelDescriptionMenu";
            labelDescriptionMenu.Size = new Size(368, 4);
            labelDescriptionMenu.TabIndex = 8;
            labelDescriptionMenu.Text = "";
            labelDescriptionMenu.Visible = false;
            // 
            // panelDeviceStatus
            // 
            panelDeviceStatus.Controls.Add(labelDeviceStatus);
            panelDeviceStatus.Controls.Add(ipAddressBox);
            panelDeviceStatus.Controls.Add(labelPort);
            panelDeviceStatus.Controls.Add(portTextBox);
            panelDeviceStatus.Controls.Add(buttonDeviceConnect);
            panelDeviceStatus.Controls.Add(panelProgress);
            panelDeviceStatus.Controls.Add(buttonPortAuto);
            panelDeviceStatus.Controls.Add(buttonPair);
            panelDeviceStatus.Controls.Add(labelIpStatus);
            panelDeviceStatus.Location = new Point(475, 0);
            panelDeviceStatus.Name = "panelDeviceStatus";
            panelDeviceStatus.Size = new Size(335, 95);
            panelDeviceStatus.TabIndex = 1;
            // 
            // labelDeviceStatus
            // 
            labelDeviceStatus.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
            labelDeviceStatus.Location = new Point(5, 2);
            labelDeviceStatus.Name = "labelDeviceStatus";
            labelDeviceStatus.Size = new Size(325, 28);
            labelDeviceStatus.TabIndex = 0;
            labelDeviceStatus.Text = "No device";
            // 
            // ipAddressBox
            // 
            ipAddressBox.BorderStyle = BorderStyle.FixedSingle;
            ipAddressBox.Font = new Font("Consolas", 11F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ipAddressBox.Location = new Point(5, 32);
            ipAddressBox.MaxLength = 15;
            ipAddressBox.Name = "ipAddressBox";
            ipAddressBox.Size = new Size(105, 25);
            ipAddressBox.TabIndex = 1;
            ipAddressBox.Text = "192.168.0.1";
            // 
            // labelPort
            // 
            labelPort.Location = new Point(112, 35);
            labelPort.Name = "labelPort";
            labelPort.Size = new Size(36, 20);
            labelPort.TabIndex = 2;
            labelPort.Text = "Port";
            labelPort.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // portTextBox
            // 
            portTextBox.BorderStyle = BorderStyle.FixedSingle;
            portTextBox.Font = new Font("Consolas", 11F, FontStyle.Regular, GraphicsUnit.Point, 204);
            portTextBox.Location = new Point(150, 32);
            portTextBox.MaxLength = 5;
            portTextBox.Name = "portTextBox";
            portTextBox.Size = new Size(50, 25);
            portTextBox.TabIndex = 3;
            portTextBox.Text = "5555";
            // 
            // buttonDeviceConnect
            // 
            buttonDeviceConnect.BackColor = Color.White;
            buttonDeviceConnect.FlatStyle = FlatStyle.Flat;
            buttonDeviceConnect.Location = new Point(235, 30);
            buttonDeviceConnect.Name = "buttonDeviceConnect";
            buttonDeviceConnect.Size = new Size(95, 29);
            buttonDeviceConnect.TabIndex = 4;
            buttonDeviceConnect.Text = "Connect";
            buttonDeviceConnect.UseVisualStyleBackColor = false;
            buttonDeviceConnect.Click += buttonDeviceConnect_Click;
            // 
            // panelProgress
            // 
            panelProgress.Controls.Add(labelRam);
            panelProgress.Controls.Add(panelRam);
            panelProgress.Controls.Add(labelProgressRam);
            panelProgress.Location = new Point(5, 64);
            panelProgress.Name = "panelProgress";
            panelProgress.Size = new Size(140, 24);
            panelProgress.TabIndex = 5;
            // 
            // labelRam
            // 
            labelRam.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelRam.Location = new Point(0, 3);
            labelRam.Name = "labelRam";
            labelRam.Size = new Size(36, 18);
            labelRam.TabIndex = 0;
            labelRam.Text = "RAM";
            // 
            // panelRam
            // 
            panelRam.BackColor = Color.PaleGreen;
            panelRam.BorderStyle = BorderStyle.FixedSingle;
            panelRam.Location = new Point(38, 6);
            panelRam.Name = "panelRam";
            panelRam.Size = new Size(50, 12);
            panelRam.TabIndex = 1;
            // 
            // labelProgressRam
            // 
            labelProgressRam.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelProgressRam.Location = new Point(90, 3);
            labelProgressRam.Name = "labelProgressRam";
            labelProgressRam.Size = new Size(50, 18);
            labelProgressRam.TabIndex = 2;
            labelProgressRam.Text = "";
            // 
            // buttonPortAuto
            // 
            buttonPortAuto.BackColor = Color.White;
            buttonPortAuto.FlatStyle = FlatStyle.Flat;
            buttonPortAuto.Location = new Point(150, 62);
            buttonPortAuto.Name = "buttonPortAuto";
            buttonPortAuto.Size = new Size(80, 26);
            buttonPortAuto.TabIndex = 6;
            buttonPortAuto.Text = "Auto 5555";
            buttonPortAuto.UseVisualStyleBackColor = false;
            buttonPortAuto.Visible = false;
            buttonPortAuto.Click += ButtonPortAuto_Click;
            // 
            // buttonPair
            // 
            buttonPair.BackColor = Color.White;
            buttonPair.FlatStyle = FlatStyle.Flat;
            buttonPair.Location = new Point(235, 62);
            buttonPair.Name = "buttonPair";
            buttonPair.Size = new Size(95, 29);
            buttonPair.TabIndex = 7;
            buttonPair.Text = "Pair";
            buttonPair.UseVisualStyleBackColor = false;
            buttonPair.Click += buttonPair_Click;
            // 
            // buttonEnableDebug
            // 
            buttonEnableDebug.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonEnableDebug.BackColor = Color.White;
            buttonEnableDebug.FlatStyle = FlatStyle.Flat;
            buttonEnableDebug.Location = new Point(955, 4);
            buttonEnableDebug.Name = "buttonEnableDebug";
            buttonEnableDebug.Size = new Size(150, 26);
            buttonEnableDebug.TabIndex = 2;
            buttonEnableDebug.Text = "Enable Wi-Fi debug";
            buttonEnableDebug.UseVisualStyleBackColor = false;
            buttonEnableDebug.Click += buttonEnableDebug_Click;
            // 
            // panelConsoleTop
            // 
            panelConsoleTop.Controls.Add(buttonRefresh);
            panelConsoleTop.Controls.Add(buttonTopKeyIndicator);
            panelConsoleTop.Controls.Add(buttonHolyday);
            panelConsoleTop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panelConsoleTop.Location = new Point(980, 33);
            panelConsoleTop.Name = "panelConsoleTop";
            panelConsoleTop.Size = new Size(150, 26);
            panelConsoleTop.TabIndex = 3;
            // 
            // buttonRefresh
            // 
            buttonRefresh.BackColor = Color.White;
            buttonRefresh.FlatStyle = FlatStyle.Flat;
            buttonRefresh.Location = new Point(0, 0);
            buttonRefresh.Name = "buttonRefresh";
            buttonRefresh.Size = new Size(90, 26);
            buttonRefresh.TabIndex = 0;
            buttonRefresh.Text = "Refresh";
            buttonRefresh.UseVisualStyleBackColor = false;
            buttonRefresh.Click += buttonRefresh_Click;
            // 
            // buttonTopKeyIndicator
            // 
            buttonTopKeyIndicator.BackColor = Color.White;
            buttonTopKeyIndicator.BackgroundImage = Properties.Resources.nokey_icon;
            buttonTopKeyIndicator.BackgroundImageLayout = ImageLayout.Zoom;
            buttonTopKeyIndicator.FlatStyle = FlatStyle.Flat;
            buttonTopKeyIndicator.Location = new Point(96, 0);
            buttonTopKeyIndicator.Name = "buttonTopKeyIndicator";
            buttonTopKeyIndicator.Size = new Size(26, 26);
            buttonTopKeyIndicator.TabIndex = 1;
            buttonTopKeyIndicator.UseVisualStyleBackColor = false;
            buttonTopKeyIndicator.Visible = false;
            buttonTopKeyIndicator.Click += Button12_Click_2;
            // 
            // buttonHolyday
            // 
            buttonHolyday.BackColor = Color.White;
            buttonHolyday.FlatStyle = FlatStyle.Flat;
            buttonHolyday.Location = new Point(124, 0);
            buttonHolyday.Name = "buttonHolyday";
            buttonHolyday.Size = new Size(26, 26);
            buttonHolyday.TabIndex = 2;
            buttonHolyday.UseVisualStyleBackColor = false;
            buttonHolyday.Visible = false;
            // 
            // panelSearchBar
            // 
            panelSearchBar.Controls.Add(SearchBox);
            panelSearchBar.Controls.Add(buttonApplySearch);
            panelSearchBar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panelSearchBar.Location = new Point(818, 62);
            panelSearchBar.Name = "panelSearchBar";
            panelSearchBar.Size = new Size(300, 30);
            panelSearchBar.TabIndex = 4;
            // 
            // SearchBox
            // 
            SearchBox.BorderStyle = BorderStyle.FixedSingle;
            SearchBox.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, 204);
            SearchBox.Location = new Point(0, 2);
            SearchBox.Name = "SearchBox";
            SearchBox.Size = new Size(230, 26);
            SearchBox.TabIndex = 0;
            SearchBox.Text = "Search...";
            SearchBox.MouseClick += TextBoxSearch_MouseClick;
            // 
            // buttonApplySearch
            // 
            buttonApplySearch.BackColor = Color.White;
            buttonApplySearch.FlatStyle = FlatStyle.Flat;
            buttonApplySearch.Location = new Point(235, 1);
            buttonApplySearch.Name = "buttonApplySearch";
            buttonApplySearch.Size = new Size(65, 28);
            buttonApplySearch.TabIndex = 1;
            buttonApplySearch.Text = "Find";
            buttonApplySearch.UseVisualStyleBackColor = false;
            buttonApplySearch.Click += ButtonApplySearch_Click;
            // 
            // panelAdv
            // 
            panelAdv.Controls.Add(panelAdvExit);
            panelAdv.Controls.Add(pictureBoxAdvIcon);
            panelAdv.Controls.Add(labelAdvTitle);
            panelAdv.Controls.Add(labelAdvText);
            panelAdv.Controls.Add(buttonAdvClose);
            panelAdv.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panelAdv.BackColor = Color.White;
            panelAdv.BorderStyle = BorderStyle.FixedSingle;
            panelAdv.Location = new Point(873, 238);
            panelAdv.Name = "panelAdv";
            panelAdv.Size = new Size(250, 120);
            panelAdv.TabIndex = 5;
            panelAdv.Visible = false;
            // 
            // panelAdvExit
            // 
            panelAdvExit.Controls.Add(buttonAdvDontShow);
            panelAdvExit.Controls.Add(buttonAdvPanelClose);
            panelAdvExit.BackColor = Color.White;
            panelAdvExit.Location = new Point(64, 28);
            panelAdvExit.Name = "panelAdvExit";
            panelAdvExit.Size = new Size(180, 85);
            panelAdvExit.TabIndex = 0;
            panelAdvExit.Visible = false;
            // 
            // buttonAdvDontShow
            // 
            buttonAdvDontShow.BackColor = Color.White;
            buttonAdvDontShow.FlatStyle = FlatStyle.Flat;
            buttonAdvDontShow.Location = new Point(5, 8);
            buttonAdvDontShow.Name = "buttonAdvDontShow";
            buttonAdvDontShow.Size = new Size(170, 30);
            buttonAdvDontShow.TabIndex = 0;
            buttonAdvDontShow.Text = "Don't show again";
            buttonAdvDontShow.UseVisualStyleBackColor = false;
            buttonAdvDontShow.Click += buttonAdvDontShow_Click;
            // 
            // buttonAdvPanelClose
            // 
            buttonAdvPanelClose.BackColor = Color.White;
            buttonAdvPanelClose.FlatStyle = FlatStyle.Flat;
            buttonAdvPanelClose.Location = new Point(5, 46);
            buttonAdvPanelClose.Name = "buttonAdvPanelClose";
            buttonAdvPanelClose.Size = new Size(170, 30);
            buttonAdvPanelClose.TabIndex = 1;
            buttonAdvPanelClose.Text = "Close";
            buttonAdvPanelClose.UseVisualStyleBackColor = false;
            buttonAdvPanelClose.Click += buttonAdvPanelClose_Click;
            // 
            // pictureBoxAdvIcon
            // 
            pictureBoxAdvIcon.Location = new Point(8, 8);
            pictureBoxAdvIcon.Name = "pictureBoxAdvIcon";
            pictureBoxAdvIcon.Size = new Size(48, 48);
            pictureBoxAdvIcon.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxAdvIcon.TabIndex = 1;
            pictureBoxAdvIcon.TabStop = false;
            // 
            // labelAdvTitle
            // 
            labelAdvTitle.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 204);
            labelAdvTitle.Location = new Point(64, 6);
            labelAdvTitle.Name = "labelAdvTitle";
            labelAdvTitle.Size = new Size(154, 20);
            labelAdvTitle.TabIndex = 2;
            labelAdvTitle.Text = "";
            // 
            // labelAdvText
            // 
            labelAdvText.Location = new Point(64, 28);
            labelAdvText.Name = "labelAdvText";
            labelAdvText.Size = new Size(180, 85);
            labelAdvText.TabIndex = 3;
            labelAdvText.Text = "";
            // 
            // buttonAdvClose
            // 
            buttonAdvClose.BackColor = Color.Gray;
            buttonAdvClose.BackgroundImage = Properties.Resources.close_white1;
            buttonAdvClose.BackgroundImageLayout = ImageLayout.Stretch;
            buttonAdvClose.FlatStyle = FlatStyle.Flat;
            buttonAdvClose.Location = new Point(222, 2);
            buttonAdvClose.Name = "buttonAdvClose";
            buttonAdvClose.Size = new Size(24, 24);
            buttonAdvClose.TabIndex = 4;
            buttonAdvClose.UseVisualStyleBackColor = false;
            buttonAdvClose.Click += buttonAdvClose_Click;
            // 
            // panelTip
            // 
            panelTip.Controls.Add(buttonCloseTip);
            panelTip.Controls.Add(richTextTip);
            panelTip.BackColor = Color.White;
            panelTip.BorderStyle = BorderStyle.FixedSingle;
            panelTip.Location = new Point(370, 200);
            panelTip.Name = "panelTip";
            panelTip.Size = new Size(400, 200);
            panelTip.TabIndex = 6;
            panelTip.Visible = false;
            // 
            // buttonCloseTip
            // 
            buttonCloseTip.BackColor = Color.Gray;
            buttonCloseTip.BackgroundImage = Properties.Resources.close_white1;
            buttonCloseTip.BackgroundImageLayout = ImageLayout.Stretch;
            buttonCloseTip.FlatStyle = FlatStyle.Flat;
            buttonCloseTip.Location = new Point(372, 3);
            buttonCloseTip.Name = "buttonCloseTip";
            buttonCloseTip.Size = new Size(24, 24);
            buttonCloseTip.TabIndex = 0;
            buttonCloseTip.UseVisualStyleBackColor = false;
            // 
            // richTextTip
            // 
            richTextTip.BorderStyle = BorderStyle.None;
            richTextTip.Location = new Point(5, 30);
            richTextTip.Name = "richTextTip";
            richTextTip.ReadOnly = true;
            richTextTip.Size = new Size(390, 165);
            richTextTip.TabIndex = 1;
            richTextTip.Text = "";
            // 
            // panelContinue
            // 
            panelContinue.Controls.Add(labelContinue);
            panelContinue.Controls.Add(pictureBoxContinue);
            panelContinue.Location = new Point(470, 300);
            panelContinue.Name = "panelContinue";
            panelContinue.Size = new Size(200, 40);
            panelContinue.TabIndex = 7;
            panelContinue.Visible = false;
            // 
            // labelContinue
            // 
            labelContinue.AutoSize = true;
            labelContinue.Location = new Point(5, 10);
            labelContinue.Name = "labelContinue";
            labelContinue.Size = new Size(150, 20);
            labelContinue.TabIndex = 0;
            labelContinue.Text = "Continue";
            // 
            // pictureBoxContinue
            // 
            pictureBoxContinue.Location = new Point(160, 4);
            pictureBoxContinue.Name = "pictureBoxContinue";
            pictureBoxContinue.Size = new Size(32, 32);
            pictureBoxContinue.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxContinue.TabIndex = 1;
            pictureBoxContinue.TabStop = false;
            // 
            // mainTabs
            // 
            mainTabs.Controls.Add(installTab);
            mainTabs.Controls.Add(tabPageConsole);
            mainTabs.Controls.Add(tabPageTools);
            mainTabs.Controls.Add(tabPageSettings);
            mainTabs.Controls.Add(tabPageAbout);
            mainTabs.Location = new Point(0, 95);
            mainTabs.Name = "mainTabs";
            mainTabs.SelectedIndex = 0;
            mainTabs.Size = new Size(1135, 600);
            mainTabs.TabIndex = 8;
            // 
            // installTab
            // 
            installTab.Controls.Add(panelAdv);
            installTab.Controls.Add(labelLocaleValue);
            installTab.Controls.Add(panelRenameApk);
            installTab.Controls.Add(panel1);
            installTab.Controls.Add(panel2);
            installTab.Controls.Add(AppsGrid);
            installTab.Controls.Add(labelRootStatus);
            installTab.Controls.Add(labelPortHint);
            installTab.Location = new Point(4, 30);
            installTab.Name = "installTab";
            installTab.Size = new Size(1127, 566);
            installTab.TabIndex = 0;
            installTab.Text = "Applications";
            installTab.UseVisualStyleBackColor = true;
            // 
            // tabPageTools
            // 
            tabPageTools.Controls.Add(buttonToolsStatusBar);
            tabPageTools.Controls.Add(buttonToolsShowScreenRes);
            tabPageTools.Controls.Add(buttonToolsCapture);
            tabPageTools.Controls.Add(buttonScreenshot);
            tabPageTools.Controls.Add(comboBoxReboot);
            tabPageTools.Controls.Add(buttonReboot);
            tabPageTools.Controls.Add(panelStatusBar);
            tabPageTools.Controls.Add(panelScreenRes);
            tabPageTools.Controls.Add(buttonScreenClose);
            tabPageTools.Controls.Add(labelScrcpyVersion);
            tabPageTools.Controls.Add(buttonToolsBack);
            tabPageTools.Controls.Add(buttonToolsHome);
            tabPageTools.Controls.Add(buttonToolsMenu);
            tabPageTools.Controls.Add(buttonScrcpyVolUp);
            tabPageTools.Controls.Add(buttonScrcpyVolDown);
            tabPageTools.Controls.Add(buttonScrcpyPow);
            tabPageTools.Controls.Add(buttonScrcpyCam);
            tabPageTools.Controls.Add(buttonScrcpyAudio);
            tabPageTools.Controls.Add(buttonScrcpyDeviceBody);
            tabPageTools.Controls.Add(panelScrcpyControls);
            tabPageTools.Controls.Add(button20);
            tabPageTools.Controls.Add(buttonScrcpyInstall);
            tabPageTools.Controls.Add(labelToolsStatus);
            tabPageTools.Controls.Add(labelStatusHint);
            tabPageTools.Controls.Add(labelHomeHint);
            tabPageTools.Controls.Add(labelMenuHint);
            tabPageTools.Controls.Add(panelToolsMenu);
            tabPageTools.Controls.Add(panelScrcpyLog);
            tabPageTools.Controls.Add(groupBoxResolution);
            tabPageTools.Controls.Add(groupBoxToolFastboot);
            tabPageTools.Location = new Point(4, 30);
            tabPageTools.Name = "tabPageTools";
            tabPageTools.Size = new Size(1127, 566);
            tabPageTools.TabIndex = 2;
            tabPageTools.Text = "Tools";
            tabPageTools.UseVisualStyleBackColor = true;
            tabPageTools.Enter += tabPageTools_Enter;
            // 
            // tabPageSettings
            // 
            tabPageSettings.Controls.Add(panel6);
            tabPageSettings.Controls.Add(labelDeviceModel);
            tabPageSettings.Controls.Add(labelOnlyFreeVersion);
            tabPageSettings.Controls.Add(buttonGetExtended);
            tabPageSettings.Controls.Add(buttonEeApplyIcons);
            tabPageSettings.Controls.Add(labelCaptureHint);
            tabPageSettings.Controls.Add(licensePanel);
            tabPageSettings.Controls.Add(panel4);
            tabPageSettings.Controls.Add(panel7);
            tabPageSettings.Controls.Add(panelProductKey);
            tabPageSettings.Location = new Point(4, 30);
            tabPageSettings.Name = "tabPageSettings";
            tabPageSettings.Size = new Size(1127, 566);
            tabPageSettings.TabIndex = 3;
            tabPageSettings.Text = "Settings";
            tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // tabPageAbout
            // 
            tabPageAbout.Controls.Add(panelAbout);
            tabPageAbout.Location = new Point(4, 30);
            tabPageAbout.Name = "tabPageAbout";
            tabPageAbout.Size = new Size(1127, 566);
            tabPageAbout.TabIndex = 4;
            tabPageAbout.Text = "About";
            tabPageAbout.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { menuCopy, menuCut, menuPaste, testToolStripMenuItem, dToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(181, 114);
            // 
            // menuCopy
            // 
            menuCopy.Name = "menuCopy";
            menuCopy.Size = new Size(180, 22);
            menuCopy.Text = "Copy";
            menuCopy.Click += menuCopy_Click;
            // 
            // menuCut
            // 
            menuCut.Name = "menuCut";
            menuCut.Size = new Size(180, 22);
            menuCut.Text = "Cut";
            menuCut.Click += menuCut_Click;
            // 
            // menuPaste
            // 
            menuPaste.Name = "menuPaste";
            menuPaste.Size = new Size(180, 22);
            menuPaste.Text = "Paste";
            menuPaste.Click += menuPaste_Click;
            // 
            // testToolStripMenuItem
            // 
            testToolStripMenuItem.Name = "testToolStripMenuItem";
            testToolStripMenuItem.Size = new Size(180, 22);
            testToolStripMenuItem.Text = "Test";
            testToolStripMenuItem.Visible = false;
            // 
            // dToolStripMenuItem
            // 
            dToolStripMenuItem.Name = "dToolStripMenuItem";
            dToolStripMenuItem.Size = new Size(180, 22);
            dToolStripMenuItem.Text = "d";
            dToolStripMenuItem.Visible = false;
            // 
            // contextMenuStrip3
            // 
            contextMenuStrip3.Items.AddRange(new ToolStripItem[] { englishToolStripMenuItem, russianToolStripMenuItem });
            contextMenuStrip3.Name = "contextMenuStrip3";
            contextMenuStrip3.Size = new Size(181, 48);
            // 
            // englishToolStripMenuItem
            // 
            englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            englishToolStripMenuItem.Size = new Size(180, 22);
            englishToolStripMenuItem.Text = "English";
            englishToolStripMenuItem.Click += englishToolStripMenuItem_Click;
            // 
            // russianToolStripMenuItem
            // 
            russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            russianToolStripMenuItem.Size = new Size(180, 22);
            russianToolStripMenuItem.Text = "Русский";
            russianToolStripMenuItem.Click += russianToolStripMenuItem_Click;
        }

        private void InitializeComponentPart2()
        {
            // 
            // labelLocaleValue
            // 
            labelLocaleValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelLocaleValue.AutoSize = true;
            labelLocaleValue.ForeColor = Color.Gray;
            labelLocaleValue.Location = new Point(300, 540);
            labelLocaleValue.Name = "labelLocaleValue";
            labelLocaleValue.Size = new Size(260, 18);
            labelLocaleValue.TabIndex = 0;
            labelLocaleValue.Text = "Drag and drop APK files here";
            // 
            // panelRenameApk
            // 
            panelRenameApk.Controls.Add(labelRenameApk);
            panelRenameApk.Controls.Add(textBoxRenameApk);
            panelRenameApk.BackColor = Color.White;
            panelRenameApk.BorderStyle = BorderStyle.FixedSingle;
            panelRenameApk.Location = new Point(220, 200);
            panelRenameApk.Name = "panelRenameApk";
            panelRenameApk.Size = new Size(400, 80);
            panelRenameApk.TabIndex = 1;
            panelRenameApk.Visible = false;
            // 
            // labelRenameApk
            // 
            labelRenameApk.Location = new Point(5, 5);
            labelRenameApk.Name = "labelRenameApk";
            labelRenameApk.Size = new Size(390, 20);
            labelRenameApk.TabIndex = 0;
            labelRenameApk.Text = "New APK file name:";
            // 
            // textBoxRenameApk
            // 
            textBoxRenameApk.BorderStyle = BorderStyle.FixedSingle;
            textBoxRenameApk.Location = new Point(5, 30);
            textBoxRenameApk.Name = "textBoxRenameApk";
            textBoxRenameApk.Size = new Size(390, 25);
            textBoxRenameApk.TabIndex = 1;
            textBoxRenameApk.Text = "";
            // 
            // panel1
            // 
            panel1.Controls.Add(panelSelectFolder);
            panel1.Controls.Add(RefreshButton);
            panel1.Controls.Add(ConnectButton);
            panel1.Controls.Add(StatusLabel);
            panel1.Controls.Add(buttonIpConnect);
            panel1.Controls.Add(buttonLoad);
            panel1.Controls.Add(buttonSave);
            panel1.Controls.Add(buttonAutoPermissions);
            panel1.Controls.Add(buttonUpload);
            panel1.Controls.Add(buttonInstallApk);
            panel1.Controls.Add(buttonQuickInstall);
            panel1.Controls.Add(panelBackup);
            panel1.Controls.Add(panelConsoleOutput);
            panel1.Controls.Add(panelSettings);
            panel1.Controls.Add(buttonUnderConstruction);
            panel1.Controls.Add(buttonEmpty);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(button3);
            panel1.Controls.Add(buttonRemoveCache);
            panel1.Location = new Point(855, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(270, 560);
            panel1.TabIndex = 2;
            // 
            // panelSelectFolder
            // 
            panelSelectFolder.Controls.Add(labelInstall);
            panelSelectFolder.Controls.Add(buttonSelectFolder);
            panelSelectFolder.Controls.Add(buttonSelectFolderOk);
            panelSelectFolder.Controls.Add(buttonAddApk);
            panelSelectFolder.Controls.Add(buttonRemoveApk);
            panelSelectFolder.Controls.Add(buttonInstallLoadPreset);
            panelSelectFolder.Controls.Add(buttonInstallSavePreset);
            panelSelectFolder.Controls.Add(buttonInstallBack);
            panelSelectFolder.BackColor = Color.White;
            panelSelectFolder.Location = new Point(2, 0);
            panelSelectFolder.Name = "panelSelectFolder";
            panelSelectFolder.Size = new Size(261, 410);
            panelSelectFolder.TabIndex = 0;
            panelSelectFolder.Visible = false;
            // 
            // labelInstall
            // 
            labelInstall.Location = new Point(5, 5);
            labelInstall.Name = "labelInstall";
            labelInstall.Size = new Size(250, 36);
            labelInstall.TabIndex = 0;
            labelInstall.Text = "Select the folder with APK files";
            labelInstall.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonSelectFolder
            // 
            buttonSelectFolder.BackColor = Color.White;
            buttonSelectFolder.FlatStyle = FlatStyle.Flat;
            buttonSelectFolder.Location = new Point(5, 45);
            buttonSelectFolder.Name = "buttonSelectFolder";
            buttonSelectFolder.Size = new Size(250, 36);
            buttonSelectFolder.TabIndex = 1;
            buttonSelectFolder.Text = "APK folder";
            buttonSelectFolder.UseVisualStyleBackColor = false;
            buttonSelectFolder.Click += buttonOpenInstallFolder_Click;
            // 
            // buttonSelectFolderOk
            // 
            buttonSelectFolderOk.BackColor = Color.White;
            buttonSelectFolderOk.FlatStyle = FlatStyle.Flat;
            buttonSelectFolderOk.Location = new Point(5, 85);
            buttonSelectFolderOk.Name = "buttonSelectFolderOk";
            buttonSelectFolderOk.Size = new Size(250, 36);
            buttonSelectFolderOk.TabIndex = 2;
            buttonSelectFolderOk.Text = "Device folder";
            buttonSelectFolderOk.UseVisualStyleBackColor = false;
            buttonSelectFolderOk.Click += buttonOpenDeviceFolder_Click;
            // 
            // buttonAddApk
            // 
            buttonAddApk.BackColor = Color.White;
            buttonAddApk.FlatStyle = FlatStyle.Flat;
            buttonAddApk.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonAddApk.Location = new Point(5, 135);
            buttonAddApk.Name = "buttonAddApk";
            buttonAddApk.Size = new Size(122, 36);
            buttonAddApk.TabIndex = 3;
            buttonAddApk.Text = "Add APK";
            buttonAddApk.UseVisualStyleBackColor = false;
            buttonAddApk.Click += buttonAddApk_Click;
            // 
            // buttonRemoveApk
            // 
            buttonRemoveApk.BackColor = Color.White;
            buttonRemoveApk.FlatStyle = FlatStyle.Flat;
            buttonRemoveApk.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonRemoveApk.Location = new Point(133, 135);
            buttonRemoveApk.Name = "buttonRemoveApk";
            buttonRemoveApk.Size = new Size(122, 36);
            buttonRemoveApk.TabIndex = 4;
            buttonRemoveApk.Text = "Remove APK";
            buttonRemoveApk.UseVisualStyleBackColor = false;
            buttonRemoveApk.Click += buttonRemoveApk_Click;
            // 
            // buttonInstallLoadPreset
            // 
            buttonInstallLoadPreset.BackColor = Color.White;
            buttonInstallLoadPreset.FlatStyle = FlatStyle.Flat;
            buttonInstallLoadPreset.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonInstallLoadPreset.Location = new Point(5, 175);
            buttonInstallLoadPreset.Name = "buttonInstallLoadPreset";
            buttonInstallLoadPreset.Size = new Size(122, 36);
            buttonInstallLoadPreset.TabIndex = 5;
            buttonInstallLoadPreset.Text = "Load preset";
            buttonInstallLoadPreset.UseVisualStyleBackColor = false;
            buttonInstallLoadPreset.Click += buttonLoad_Click;
            // 
            // buttonInstallSavePreset
            // 
            buttonInstallSavePreset.BackColor = Color.White;
            buttonInstallSavePreset.FlatStyle = FlatStyle.Flat;
            buttonInstallSavePreset.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonInstallSavePreset.Location = new Point(133, 175);
            buttonInstallSavePreset.Name = "buttonInstallSavePreset";
            buttonInstallSavePreset.Size = new Size(122, 36);
            buttonInstallSavePreset.TabIndex = 6;
            buttonInstallSavePreset.Text = "Save preset";
            buttonInstallSavePreset.UseVisualStyleBackColor = false;
            buttonInstallSavePreset.Click += buttonSave_Click;
            // 
            // buttonInstallBack
            // 
            buttonInstallBack.BackColor = Color.White;
            buttonInstallBack.FlatStyle = FlatStyle.Flat;
            buttonInstallBack.Location = new Point(5, 370);
            buttonInstallBack.Name = "buttonInstallBack";
            buttonInstallBack.Size = new Size(250, 34);
            buttonInstallBack.TabIndex = 7;
            buttonInstallBack.Text = "Back";
            buttonInstallBack.UseVisualStyleBackColor = false;
            buttonInstallBack.Click += buttonInstallBack_Click;
            // 
            // RefreshButton
            // 
            RefreshButton.BackColor = Color.White;
            RefreshButton.FlatStyle = FlatStyle.Flat;
            RefreshButton.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point, 204);
            RefreshButton.ForeColor = Color.OrangeRed;
            RefreshButton.Location = new Point(10, 5);
            RefreshButton.Name = "RefreshButton";
            RefreshButton.Size = new Size(250, 40);
            RefreshButton.TabIndex = 1;
            RefreshButton.Text = "CANCEL";
            RefreshButton.UseVisualStyleBackColor = false;
            RefreshButton.Visible = false;
            RefreshButton.Click += ButtonWizardCancel_Click;
            // 
            // ConnectButton
            // 
            ConnectButton.BackColor = Color.White;
            ConnectButton.FlatStyle = FlatStyle.Flat;
            ConnectButton.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point, 204);
            ConnectButton.Location = new Point(10, 5);
            ConnectButton.Name = "ConnectButton";
            ConnectButton.Size = new Size(250, 40);
            ConnectButton.TabIndex = 2;
            ConnectButton.Text = "Wizard";
            ConnectButton.UseVisualStyleBackColor = false;
            ConnectButton.Click += buttonWizard_Click;
            // 
            // StatusLabel
            // 
            StatusLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            StatusLabel.ForeColor = Color.OrangeRed;
            StatusLabel.Location = new Point(10, 48);
            StatusLabel.Name = "StatusLabel";
            StatusLabel.Size = new Size(250, 18);
            StatusLabel.TabIndex = 3;
            StatusLabel.Text = "New wizard data available";
            StatusLabel.TextAlign = ContentAlignment.MiddleCenter;
            StatusLabel.Visible = false;
            // 
            // buttonIpConnect
            // 
            buttonIpConnect.BackColor = Color.White;
            buttonIpConnect.FlatStyle = FlatStyle.Flat;
            buttonIpConnect.Location = new Point(10, 70);
            buttonIpConnect.Name = "buttonIpConnect";
            buttonIpConnect.Size = new Size(250, 36);
            buttonIpConnect.TabIndex = 4;
            buttonIpConnect.Text = "Update names";
            buttonIpConnect.UseVisualStyleBackColor = false;
            buttonIpConnect.Click += buttonIpConnect_Click;
            // 
            // buttonLoad
            // 
            buttonLoad.BackColor = Color.White;
            buttonLoad.FlatStyle = FlatStyle.Flat;
            buttonLoad.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonLoad.Location = new Point(10, 112);
            buttonLoad.Name = "buttonLoad";
            buttonLoad.Size = new Size(122, 36);
            buttonLoad.TabIndex = 5;
            buttonLoad.Text = "Load preset";
            buttonLoad.UseVisualStyleBackColor = false;
            buttonLoad.Click += buttonLoad_Click;
            // 
            // buttonSave
            // 
            buttonSave.BackColor = Color.White;
            buttonSave.FlatStyle = FlatStyle.Flat;
            buttonSave.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonSave.Location = new Point(138, 112);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new Size(122, 36);
            buttonSave.TabIndex = 6;
            buttonSave.Text = "Save preset";
            buttonSave.UseVisualStyleBackColor = false;
            buttonSave.Click += buttonSave_Click;
            // 
            // buttonAutoPermissions
            // 
            buttonAutoPermissions.BackColor = Color.White;
            buttonAutoPermissions.FlatStyle = FlatStyle.Flat;
            buttonAutoPermissions.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonAutoPermissions.Location = new Point(10, 152);
            buttonAutoPermissions.Name = "buttonAutoPermissions";
            buttonAutoPermissions.Size = new Size(122, 36);
            buttonAutoPermissions.TabIndex = 7;
            buttonAutoPermissions.Text = "Auto permissions";
            buttonAutoPermissions.UseVisualStyleBackColor = false;
            // 
            // buttonUpload
            // 
            buttonUpload.BackColor = Color.White;
            buttonUpload.FlatStyle = FlatStyle.Flat;
            buttonUpload.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonUpload.Location = new Point(138, 152);
            buttonUpload.Name = "buttonUpload";
            buttonUpload.Size = new Size(122, 36);
            buttonUpload.TabIndex = 8;
            buttonUpload.Text = "Upload";
            buttonUpload.UseVisualStyleBackColor = false;
            buttonUpload.Click += buttonUpload_Click;
            // 
            // buttonInstallApk
            // 
            buttonInstallApk.BackColor = Color.White;
            buttonInstallApk.FlatStyle = FlatStyle.Flat;
            buttonInstallApk.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonInstallApk.Location = new Point(10, 192);
            buttonInstallApk.Name = "buttonInstallApk";
            buttonInstallApk.Size = new Size(122, 36);
            buttonInstallApk.TabIndex = 9;
            buttonInstallApk.Text = "Install APK";
            buttonInstallApk.UseVisualStyleBackColor = false;
            buttonInstallApk.Click += ButtonInstallApk_Click;
            // 
            // buttonQuickInstall
            // 
            buttonQuickInstall.BackColor = Color.White;
            buttonQuickInstall.FlatStyle = FlatStyle.Flat;
            buttonQuickInstall.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonQuickInstall.Location = new Point(138, 192);
            buttonQuickInstall.Name = "buttonQuickInstall";
            buttonQuickInstall.Size = new Size(122, 36);
            buttonQuickInstall.TabIndex = 10;
            buttonQuickInstall.Text = "Select and install";
            buttonQuickInstall.UseVisualStyleBackColor = false;
            buttonQuickInstall.Click += buttonQuickInstall_Click;
            // 
            // panelBackup
            // 
            panelBackup.Controls.Add(button7);
            panelBackup.Controls.Add(button8);
            panelBackup.Controls.Add(button9);
            panelBackup.Location = new Point(10, 240);
            panelBackup.Name = "panelBackup";
            panelBackup.Size = new Size(250, 40);
            panelBackup.TabIndex = 11;
            panelBackup.Visible = false;
            // 
            // button7
            // 
            button7.BackColor = Color.White;
            button7.FlatStyle = FlatStyle.Flat;
            button7.Location = new Point(0, 4);
            button7.Name = "button7";
            button7.Size = new Size(80, 32);
            button7.TabIndex = 0;
            button7.Text = "Backup 1";
            button7.UseVisualStyleBackColor = false;
            // 
            // button8
            // 
            button8.BackColor = Color.White;
            button8.FlatStyle = FlatStyle.Flat;
            button8.Location = new Point(84, 4);
            button8.Name = "button8";
            button8.Size = new Size(80, 32);
            button8.TabIndex = 1;
            button8.Text = "Backup 2";
            button8.UseVisualStyleBackColor = false;
            // 
            // button9
            // 
            button9.BackColor = Color.White;
            button9.FlatStyle = FlatStyle.Flat;
            button9.Location = new Point(168, 4);
            button9.Name = "button9";
            button9.Size = new Size(80, 32);
            button9.TabIndex = 2;
            button9.Text = "Backup 3";
            button9.UseVisualStyleBackColor = false;
            // 
            // panelConsoleOutput
            // 
            panelConsoleOutput.Controls.Add(listBoxItems);
            panelConsoleOutput.Location = new Point(0, 406);
            panelConsoleOutput.Name = "panelConsoleOutput";
            panelConsoleOutput.Size = new Size(270, 0);
            panelConsoleOutput.TabIndex = 12;
            // 
            // listBoxItems
            // 
            listBoxItems.Dock = DockStyle.Fill;
            listBoxItems.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            listBoxItems.FormattingEnabled = true;
            listBoxItems.IntegralHeight = false;
            listBoxItems.Location = new Point(0, 0);
            listBoxItems.Name = "listBoxItems";
            listBoxItems.Size = new Size(270, 0);
            listBoxItems.TabIndex = 0;
            // 
            // panelSettings
            // 
            panelSettings.Controls.Add(comboBoxSearchHistory);
            panelSettings.Controls.Add(checkBoxUseSystemAdb);
            panelSettings.Controls.Add(buttonCheckSelected);
            panelSettings.Location = new Point(0, 406);
            panelSettings.Name = "panelSettings";
            panelSettings.Size = new Size(270, 120);
            panelSettings.TabIndex = 13;
            // 
            // comboBoxSearchHistory
            // 
            comboBoxSearchHistory.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSearchHistory.FlatStyle = FlatStyle.Flat;
            comboBoxSearchHistory.Items.AddRange(new object[] { "Choose action", "Disable", "Uninstall", "Save APK" });
            comboBoxSearchHistory.Location = new Point(10, 8);
            comboBoxSearchHistory.Name = "comboBoxSearchHistory";
            comboBoxSearchHistory.SelectedIndex = 0;
            comboBoxSearchHistory.Size = new Size(250, 25);
            comboBoxSearchHistory.TabIndex = 0;
            // 
            // checkBoxUseSystemAdb
            // 
            checkBoxUseSystemAdb.AutoSize = true;
            checkBoxUseSystemAdb.Location = new Point(10, 40);
            checkBoxUseSystemAdb.Name = "checkBoxUseSystemAdb";
            checkBoxUseSystemAdb.TabIndex = 1;
            checkBoxUseSystemAdb.Text = "Keep data";
            checkBoxUseSystemAdb.UseVisualStyleBackColor = true;
            checkBoxUseSystemAdb.CheckStateChanged += CheckBoxDeleteData_CheckStateChanged;
            checkBoxUseSystemAdb.Click += CheckBoxDeleteData_Click;
            checkBoxUseSystemAdb.VisibleChanged += checkBoxDeleteData_VisibleChanged;
            // 
            // buttonCheckSelected
            // 
            buttonCheckSelected.BackColor = Color.White;
            buttonCheckSelected.FlatStyle = FlatStyle.Flat;
            buttonCheckSelected.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point, 204);
            buttonCheckSelected.Location = new Point(10, 70);
            buttonCheckSelected.Name = "buttonCheckSelected";
            buttonCheckSelected.Size = new Size(250, 40);
            buttonCheckSelected.TabIndex = 2;
            buttonCheckSelected.Text = "Apply";
            buttonCheckSelected.UseVisualStyleBackColor = false;
            buttonCheckSelected.Click += buttonCheckSelected_Click;
            // 
            // panel2
            // 
            panel2.Controls.Add(labelAppsCountTitle);
            panel2.Controls.Add(labelAppCounter);
            panel2.Controls.Add(checkBoxAutoStart);
            panel2.Controls.Add(checkBox1);
            panel2.Controls.Add(panelAppList);
            panel2.Controls.Add(label3);
            panel2.Location = new Point(3, 3);
            panel2.Name = "panel2";
            panel2.Size = new Size(840, 62);
            panel2.TabIndex = 3;
            // 
            // labelAppsCountTitle
            // 
            labelAppsCountTitle.AutoSize = true;
            labelAppsCountTitle.Location = new Point(3, 8);
            labelAppsCountTitle.Name = "labelAppsCountTitle";
            labelAppsCountTitle.Size = new Size(120, 20);
            labelAppsCountTitle.TabIndex = 0;
            labelAppsCountTitle.Text = "Total applications:";
            // 
            // labelAppCounter
            // 
            labelAppCounter.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 204);
            labelAppCounter.Location = new Point(130, 8);
            labelAppCounter.Name = "labelAppCounter";
            labelAppCounter.Size = new Size(50, 20);
            labelAppCounter.TabIndex = 1;
            labelAppCounter.Text = "0";
            // 
            // checkBoxAutoStart
            // 
            checkBoxAutoStart.AutoSize = true;
            checkBoxAutoStart.Location = new Point(3, 36);
            checkBoxAutoStart.Name = "checkBoxAutoStart";
            checkBoxAutoStart.TabIndex = 2;
            checkBoxAutoStart.Text = "Select all";
            checkBoxAutoStart.UseVisualStyleBackColor = true;
            checkBoxAutoStart.Click += checkBoxAutoStart_Click;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(170, 36);
            checkBox1.Name = "checkBox1";
            checkBox1.TabIndex = 3;
            checkBox1.Text = "Full names";
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // panelAppList
            // 
            panelAppList.Controls.Add(installRadio);
            panelAppList.Controls.Add(AutoRadio);
            panelAppList.Controls.Add(radioAppTypeSystem);
            panelAppList.Controls.Add(radioThemeLight);
            panelAppList.Controls.Add(radioAppTypeAll);
            panelAppList.Controls.Add(radioLocaleAuto);
            panelAppList.Location = new Point(275, 2);
            panelAppList.Name = "panelAppList";
            panelAppList.Size = new Size(560, 30);
            panelAppList.TabIndex = 4;
            // 
            // installRadio
            // 
            installRadio.AutoSize = true;
            installRadio.Location = new Point(10, 6);
            installRadio.Name = "installRadio";
            installRadio.TabIndex = 0;
            installRadio.Text = "Install";
            installRadio.UseVisualStyleBackColor = true;
            installRadio.Visible = false;
            // 
            // AutoRadio
            // 
            AutoRadio.AutoSize = true;
            AutoRadio.Checked = true;
            AutoRadio.Location = new Point(10, 6);
            AutoRadio.Name = "AutoRadio";
            AutoRadio.TabIndex = 1;
            AutoRadio.Text = "Enabled";
            AutoRadio.UseVisualStyleBackColor = true;
            // 
            // radioAppTypeSystem
            // 
            radioAppTypeSystem.AutoSize = true;
            radioAppTypeSystem.Location = new Point(100, 6);
            radioAppTypeSystem.Name = "radioAppTypeSystem";
            radioAppTypeSystem.TabIndex = 2;
            radioAppTypeSystem.Text = "System";
            radioAppTypeSystem.UseVisualStyleBackColor = true;
            // 
            // radioThemeLight
            // 
            radioThemeLight.AutoSize = true;
            radioThemeLight.Location = new Point(190, 6);
            radioThemeLight.Name = "radioThemeLight";
            radioThemeLight.TabIndex = 3;
            radioThemeLight.Text = "User";
            radioThemeLight.UseVisualStyleBackColor = true;
            // 
            // radioAppTypeAll
            // 
            radioAppTypeAll.AutoSize = true;
            radioAppTypeAll.Location = new Point(280, 6);
            radioAppTypeAll.Name = "radioAppTypeAll";
            radioAppTypeAll.TabIndex = 4;
            radioAppTypeAll.Text = "Disabled";
            radioAppTypeAll.UseVisualStyleBackColor = true;
            // 
            // radioLocaleAuto
            // 
            radioLocaleAuto.AutoSize = true;
            radioLocaleAuto.Location = new Point(370, 6);
            radioLocaleAuto.Name = "radioLocaleAuto";
            radioLocaleAuto.TabIndex = 5;
            radioLocaleAuto.Text = "Deleted";
            radioLocaleAuto.UseVisualStyleBackColor = true;
            // 
            // AppsGrid
            // 
            AppsGrid.AllowUserToAddRows = false;
            AppsGrid.AllowUserToDeleteRows = false;
            AppsGrid.AllowUserToResizeRows = false;
            AppsGrid.BackgroundColor = Color.White;
            AppsGrid.BorderStyle = BorderStyle.None;
            AppsGrid.ColumnHeadersHeight = 30;
            AppsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            AppsGrid.Columns.AddRange(new DataGridViewColumn[] { ColumnCheck, Icons, ColumnAppName, ColumnPackage, ColumnTotalSize, ColumnMB, ColumnVersion, ColumnEmptySpace });
            AppsGrid.DefaultCellStyle.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            AppsGrid.DefaultCellStyle.SelectionBackColor = Color.PaleTurquoise;
            AppsGrid.DefaultCellStyle.SelectionForeColor = Color.Black;
            AppsGrid.Location = new Point(3, 68);
            AppsGrid.Name = "AppsGrid";
            AppsGrid.RowHeadersVisible = false;
            AppsGrid.RowTemplate.Height = 50;
            AppsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AppsGrid.Size = new Size(840, 434);
            AppsGrid.TabIndex = 4;
            // ComboActions (Form1.ConsoleAndConnection.cs) reads this tag as an integer offset into Separators.
            AppsGrid.Tag = "3";
            AppsGrid.MouseEnter += DataGridView1_MouseEnter;
            // 
            // ColumnCheck
            // 
            ColumnCheck.HeaderText = "";
            ColumnCheck.Name = "ColumnCheck";
            ColumnCheck.Resizable = DataGridViewTriState.False;
            ColumnCheck.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColumnCheck.Width = 30;
            // 
            // Icons
            // 
            Icons.DefaultCellStyle.NullValue = null;
            Icons.HeaderText = "";
            Icons.ImageLayout = DataGridViewImageCellLayout.Zoom;
            Icons.Name = "Icons";
            Icons.ReadOnly = true;
            Icons.Resizable = DataGridViewTriState.False;
            Icons.Width = 50;
            // 
            // ColumnAppName
            // 
            ColumnAppName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColumnAppName.DefaultCellStyle.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ColumnAppName.HeaderText = "App name";
            ColumnAppName.Name = "ColumnAppName";
            ColumnAppName.ReadOnly = true;
            ColumnAppName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnPackage
            // 
            ColumnPackage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColumnPackage.DefaultCellStyle.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ColumnPackage.DefaultCellStyle.ForeColor = Color.DimGray;
            ColumnPackage.HeaderText = "Package";
            ColumnPackage.Name = "ColumnPackage";
            ColumnPackage.ReadOnly = true;
            ColumnPackage.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnTotalSize
            // 
            ColumnTotalSize.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColumnTotalSize.DefaultCellStyle.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ColumnTotalSize.HeaderText = "Size";
            ColumnTotalSize.Name = "ColumnTotalSize";
            ColumnTotalSize.ReadOnly = true;
            ColumnTotalSize.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColumnTotalSize.Width = 70;
            // 
            // ColumnMB
            // 
            ColumnMB.DefaultCellStyle.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ColumnMB.HeaderText = "";
            ColumnMB.Name = "ColumnMB";
            ColumnMB.ReadOnly = true;
            ColumnMB.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColumnMB.Width = 30;
            // 
            // ColumnVersion
            // 
            ColumnVersion.HeaderText = "Version";
            ColumnVersion.Name = "ColumnVersion";
            ColumnVersion.ReadOnly = true;
            ColumnVersion.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColumnVersion.Visible = false;
            ColumnVersion.Width = 80;
            // 
            // ColumnEmptySpace
            // 
            ColumnEmptySpace.HeaderText = "";
            ColumnEmptySpace.MinimumWidth = 2;
            ColumnEmptySpace.Name = "ColumnEmptySpace";
            ColumnEmptySpace.ReadOnly = true;
            ColumnEmptySpace.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColumnEmptySpace.Width = 10;
            // 
            // labelRootStatus
            // 
            labelRootStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelRootStatus.AutoSize = true;
            labelRootStatus.ForeColor = Color.Gray;
            labelRootStatus.Location = new Point(5, 540);
            labelRootStatus.Name = "labelRootStatus";
            labelRootStatus.Size = new Size(180, 18);
            labelRootStatus.TabIndex = 5;
            labelRootStatus.Text = "";
            // 
            // labelPortHint
            // 
            labelPortHint.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelPortHint.AutoSize = true;
            labelPortHint.ForeColor = Color.Gray;
            labelPortHint.Location = new Point(190, 540);
            labelPortHint.Name = "labelPortHint";
            labelPortHint.Size = new Size(100, 18);
            labelPortHint.TabIndex = 6;
            labelPortHint.Text = "";
            // 
            // labelToolsStatus
            // 
            labelToolsStatus.ForeColor = Color.Gray;
            labelToolsStatus.Location = new Point(600, 20);
            labelToolsStatus.Name = "labelToolsStatus";
            labelToolsStatus.Size = new Size(400, 20);
            labelToolsStatus.TabIndex = 22;
            labelToolsStatus.Text = "";
            // 
            // labelStatusHint
            // 
            labelStatusHint.Location = new Point(150, 70);
            labelStatusHint.Name = "labelStatusHint";
            labelStatusHint.Size = new Size(100, 17);
            labelStatusHint.TabIndex = 23;
            labelStatusHint.Text = "";
            labelStatusHint.Visible = false;
            // 
            // labelHomeHint
            // 
            labelHomeHint.Location = new Point(240, 527);
            labelHomeHint.Name = "labelHomeHint";
            labelHomeHint.Size = new Size(100, 17);
            labelHomeHint.TabIndex = 24;
            labelHomeHint.Text = "";
            labelHomeHint.Visible = false;
            // 
            // labelMenuHint
            // 
            labelMenuHint.Location = new Point(300, 527);
            labelMenuHint.Name = "labelMenuHint";
            labelMenuHint.Size = new Size(100, 17);
            labelMenuHint.TabIndex = 25;
            labelMenuHint.Text = "";
            labelMenuHint.Visible = false;
            // 
            // panelToolsMenu
            // 
            panelToolsMenu.Controls.Add(button19);
            panelToolsMenu.Location = new Point(600, 50);
            panelToolsMenu.Name = "panelToolsMenu";
            panelToolsMenu.Size = new Size(200, 60);
            panelToolsMenu.TabIndex = 26;
            panelToolsMenu.Visible = false;
            // 
            // button19
            // 
            button19.BackColor = Color.White;
            button19.FlatStyle = FlatStyle.Flat;
            button19.Location = new Point(5, 5);
            button19.Name = "button19";
            button19.Size = new Size(190, 40);
            button19.TabIndex = 0;
            button19.Text = "Menu";
            button19.UseVisualStyleBackColor = false;
            // 
            // panelScrcpyLog
            // 
            panelScrcpyLog.BorderStyle = BorderStyle.FixedSingle;
            panelScrcpyLog.Location = new Point(600, 120);
            panelScrcpyLog.Name = "panelScrcpyLog";
            panelScrcpyLog.Size = new Size(400, 100);
            panelScrcpyLog.TabIndex = 27;
            panelScrcpyLog.Visible = false;
            // 
            // groupBoxResolution
            // 
            groupBoxResolution.Controls.Add(textBoxResolutionPreset);
            groupBoxResolution.Controls.Add(label8);
            groupBoxResolution.Controls.Add(label9);
            groupBoxResolution.Controls.Add(label10);
            groupBoxResolution.Controls.Add(label11);
            groupBoxResolution.Controls.Add(label12);
            groupBoxResolution.Controls.Add(label13);
            groupBoxResolution.Controls.Add(label4);
            groupBoxResolution.Controls.Add(label1);
            groupBoxResolution.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            groupBoxResolution.Location = new Point(600, 230);
            groupBoxResolution.Name = "groupBoxResolution";
            groupBoxResolution.Size = new Size(260, 200);
            groupBoxResolution.TabIndex = 28;
            groupBoxResolution.TabStop = false;
            groupBoxResolution.Text = "Resolution presets";
            groupBoxResolution.Visible = false;
            // 
            // textBoxResolutionPreset
            // 
            textBoxResolutionPreset.BorderStyle = BorderStyle.FixedSingle;
            textBoxResolutionPreset.Location = new Point(10, 22);
            textBoxResolutionPreset.Name = "textBoxResolutionPreset";
            textBoxResolutionPreset.Size = new Size(240, 23);
            textBoxResolutionPreset.TabIndex = 0;
            textBoxResolutionPreset.Text = "";
            // 
            // label8
            // 
            label8.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label8.Location = new Point(10, 52);
            label8.Name = "label8";
            label8.Size = new Size(115, 30);
            label8.TabIndex = 1;
            label8.Text = "";
            // 
            // label9
            // 
            label9.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label9.Location = new Point(130, 52);
            label9.Name = "label9";
            label9.Size = new Size(115, 30);
            label9.TabIndex = 2;
            label9.Text = "";
            // 
            // label10
            // 
            label10.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label10.Location = new Point(10, 86);
            label10.Name = "label10";
            label10.Size = new Size(115, 30);
            label10.TabIndex = 3;
            label10.Text = "";
            // 
            // label11
            // 
            label11.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label11.Location = new Point(130, 86);
            label11.Name = "label11";
            label11.Size = new Size(115, 30);
            label11.TabIndex = 4;
            label11.Text = "";
            // 
            // label12
            // 
            label12.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label12.Location = new Point(10, 120);
            label12.Name = "label12";
            label12.Size = new Size(115, 30);
            label12.TabIndex = 5;
            label12.Text = "";
            // 
            // label13
            // 
            label13.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label13.Location = new Point(130, 120);
            label13.Name = "label13";
            label13.Size = new Size(115, 30);
            label13.TabIndex = 6;
            label13.Text = "";
            // 
            // label4
            // 
            label4.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label4.Location = new Point(10, 154);
            label4.Name = "label4";
            label4.Size = new Size(115, 30);
            label4.TabIndex = 7;
            label4.Text = "";
            // 
            // label1
            // 
            label1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label1.Location = new Point(130, 154);
            label1.Name = "label1";
            label1.Size = new Size(115, 30);
            label1.TabIndex = 8;
            label1.Text = "";
            // 
            // groupBoxToolFastboot
            // 
            groupBoxToolFastboot.Controls.Add(comboBox1);
            groupBoxToolFastboot.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            groupBoxToolFastboot.Location = new Point(880, 230);
            groupBoxToolFastboot.Name = "groupBoxToolFastboot";
            groupBoxToolFastboot.Size = new Size(220, 70);
            groupBoxToolFastboot.TabIndex = 29;
            groupBoxToolFastboot.TabStop = false;
            groupBoxToolFastboot.Text = "Fastboot";
            groupBoxToolFastboot.Visible = false;
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(10, 28);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(200, 23);
            comboBox1.TabIndex = 0;
            // 
            // labelFastCmd
            // 
            labelFastCmd.ForeColor = Color.Cyan;
            labelFastCmd.Location = new Point(5, 5);
            labelFastCmd.Name = "labelFastCmd";
            labelFastCmd.Size = new Size(260, 20);
            labelFastCmd.TabIndex = 0;
            labelFastCmd.Text = "Fast commands";
            // 
            // comboBoxFastCmd
            // 
            comboBoxFastCmd.BackColor = Color.FromArgb(64, 64, 64);
            comboBoxFastCmd.BorderColor = Color.Cyan;
            comboBoxFastCmd.FlatStyle = FlatStyle.Flat;
            comboBoxFastCmd.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            comboBoxFastCmd.ForeColor = Color.Cyan;
            comboBoxFastCmd.FormattingEnabled = true;
            comboBoxFastCmd.Items.AddRange(new object[] { "devices -l", "shell getprop ro.product.model", "shell getprop ro.build.version.release", "shell wm size", "shell dumpsys battery" });
            comboBoxFastCmd.Location = new Point(5, 28);
            comboBoxFastCmd.Name = "comboBoxFastCmd";
            comboBoxFastCmd.Size = new Size(260, 24);
            comboBoxFastCmd.TabIndex = 1;
            comboBoxFastCmd.SelectionChangeCommitted += comboBoxFastCmd_SelectionChangeCommitted;
            // 
            // buttonFastCmdAdd
            // 
            buttonFastCmdAdd.BackColor = Color.White;
            buttonFastCmdAdd.FlatStyle = FlatStyle.Flat;
            buttonFastCmdAdd.Location = new Point(5, 58);
            buttonFastCmdAdd.Name = "buttonFastCmdAdd";
            buttonFastCmdAdd.Size = new Size(127, 28);
            buttonFastCmdAdd.TabIndex = 2;
            buttonFastCmdAdd.Text = "+";
            buttonFastCmdAdd.UseVisualStyleBackColor = false;
            buttonFastCmdAdd.Click += buttonFastCmdAdd_Click;
            // 
            // buttonFastCmdRemove
            // 
            buttonFastCmdRemove.BackColor = Color.White;
            buttonFastCmdRemove.FlatStyle = FlatStyle.Flat;
            buttonFastCmdRemove.Location = new Point(138, 58);
            buttonFastCmdRemove.Name = "buttonFastCmdRemove";
            buttonFastCmdRemove.Size = new Size(127, 28);
            buttonFastCmdRemove.TabIndex = 3;
            buttonFastCmdRemove.Text = "-";
            buttonFastCmdRemove.UseVisualStyleBackColor = false;
            buttonFastCmdRemove.Click += buttonFastCmdRemove_Click;
            // 
            // buttonIPHistory
            // 
            buttonIPHistory.BackColor = Color.White;
            buttonIPHistory.FlatStyle = FlatStyle.Flat;
            buttonIPHistory.Location = new Point(5, 100);
            buttonIPHistory.Name = "buttonIPHistory";
            buttonIPHistory.Size = new Size(260, 28);
            buttonIPHistory.TabIndex = 4;
            buttonIPHistory.Text = "IP history";
            buttonIPHistory.UseVisualStyleBackColor = false;
            buttonIPHistory.Click += buttonIPHistory_Click;
            // 
            // comboBoxAppFilter
            // 
            comboBoxAppFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAppFilter.Enabled = false;
            comboBoxAppFilter.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            comboBoxAppFilter.FormattingEnabled = true;
            comboBoxAppFilter.Location = new Point(5, 134);
            comboBoxAppFilter.Name = "comboBoxAppFilter";
            comboBoxAppFilter.Size = new Size(260, 24);
            comboBoxAppFilter.TabIndex = 5;
            comboBoxAppFilter.Visible = false;
            // 
            // label1ADB
            // 
            label1ADB.AutoSize = true;
            label1ADB.Font = new Font("Consolas", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);
            label1ADB.ForeColor = Color.Cyan;
            label1ADB.Location = new Point(5, 8);
            label1ADB.Name = "label1ADB";
            label1ADB.Size = new Size(45, 24);
            label1ADB.TabIndex = 0;
            label1ADB.Text = "adb";
            // 
            // commandBox
            // 
            commandBox.BackColor = Color.Black;
            commandBox.BorderStyle = BorderStyle.FixedSingle;
            commandBox.ContextMenuStrip = contextMenuStrip1;
            commandBox.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            commandBox.ForeColor = Color.White;
            commandBox.Location = new Point(53, 6);
            commandBox.Name = "commandBox";
            commandBox.Size = new Size(600, 26);
            commandBox.TabIndex = 1;
            commandBox.Text = "";
            commandBox.KeyDown += commandBox_KeyDown;
            // 
            // panelConsoleButtonEnter
            // 
            panelConsoleButtonEnter.Controls.Add(buttonEnter);
            panelConsoleButtonEnter.Controls.Add(buttonConsoleClear);
            panelConsoleButtonEnter.Controls.Add(buttonConsoleMode);
            panelConsoleButtonEnter.Location = new Point(860, 4);
            panelConsoleButtonEnter.Name = "panelConsoleButtonEnter";
            panelConsoleButtonEnter.Size = new Size(250, 30);
            panelConsoleButtonEnter.TabIndex = 2;
            // 
            // buttonEnter
            // 
            buttonEnter.BackColor = Color.White;
            buttonEnter.FlatStyle = FlatStyle.Flat;
            buttonEnter.Location = new Point(0, 0);
            buttonEnter.Name = "buttonEnter";
            buttonEnter.Size = new Size(120, 30);
            buttonEnter.TabIndex = 0;
            buttonEnter.Text = "Enter";
            buttonEnter.UseVisualStyleBackColor = false;
            buttonEnter.Click += buttonEnter_Click;
            // 
            // buttonConsoleClear
            // 
            buttonConsoleClear.BackColor = Color.White;
            buttonConsoleClear.FlatStyle = FlatStyle.Flat;
            buttonConsoleClear.Location = new Point(124, 0);
            buttonConsoleClear.Name = "buttonConsoleClear";
            buttonConsoleClear.Size = new Size(40, 30);
            buttonConsoleClear.TabIndex = 1;
            buttonConsoleClear.Text = "x";
            buttonConsoleClear.UseVisualStyleBackColor = false;
            buttonConsoleClear.Click += buttonConsoleClear_Click;
            // 
            // buttonConsoleMode
            // 
            buttonConsoleMode.BackColor = Color.White;
            buttonConsoleMode.FlatStyle = FlatStyle.Flat;
            buttonConsoleMode.Location = new Point(168, 0);
            buttonConsoleMode.Name = "buttonConsoleMode";
            buttonConsoleMode.Size = new Size(80, 30);
            buttonConsoleMode.TabIndex = 2;
            buttonConsoleMode.Text = "adb";
            buttonConsoleMode.UseVisualStyleBackColor = false;
            buttonConsoleMode.Click += buttonConsoleMode_Click;
            // 
            // buttonCopyLog
            // 
            buttonCopyLog.BackColor = Color.White;
            buttonCopyLog.FlatStyle = FlatStyle.Flat;
            buttonCopyLog.Location = new Point(5, 40);
            buttonCopyLog.Name = "buttonCopyLog";
            buttonCopyLog.Size = new Size(120, 28);
            buttonCopyLog.TabIndex = 3;
            buttonCopyLog.Text = "Copy log";
            buttonCopyLog.UseVisualStyleBackColor = false;
            buttonCopyLog.Click += buttonCopyLog_Click;
            // 
            // buttonClearConsole
            // 
            buttonClearConsole.BackColor = Color.White;
            buttonClearConsole.FlatStyle = FlatStyle.Flat;
            buttonClearConsole.Location = new Point(130, 40);
            buttonClearConsole.Name = "buttonClearConsole";
            buttonClearConsole.Size = new Size(120, 28);
            buttonClearConsole.TabIndex = 4;
            buttonClearConsole.Text = "Clear console";
            buttonClearConsole.UseVisualStyleBackColor = false;
            buttonClearConsole.Click += buttonClearConsole_Click;
            // 
            // buttonConsoleWide
            // 
            buttonConsoleWide.BackColor = Color.White;
            buttonConsoleWide.FlatStyle = FlatStyle.Flat;
            buttonConsoleWide.Location = new Point(255, 40);
            buttonConsoleWide.Name = "buttonConsoleWide";
            buttonConsoleWide.Size = new Size(50, 28);
            buttonConsoleWide.TabIndex = 5;
            buttonConsoleWide.Text = "<>";
            buttonConsoleWide.UseVisualStyleBackColor = false;
            buttonConsoleWide.Click += buttonConsoleWide_Click;
            // 
            // button4
            // 
            button4.BackColor = Color.White;
            button4.FlatStyle = FlatStyle.Flat;
            button4.Location = new Point(310, 40);
            button4.Name = "button4";
            button4.Size = new Size(50, 28);
            button4.TabIndex = 6;
            button4.Text = "Dark";
            button4.UseVisualStyleBackColor = false;
            button4.Click += button4_Click;
            // 
            // buttonConsoleSearch
            // 
            buttonConsoleSearch.BackColor = Color.White;
            buttonConsoleSearch.FlatStyle = FlatStyle.Flat;
            buttonConsoleSearch.Location = new Point(365, 40);
            buttonConsoleSearch.Name = "buttonConsoleSearch";
            buttonConsoleSearch.Size = new Size(120, 28);
            buttonConsoleSearch.TabIndex = 7;
            buttonConsoleSearch.Text = "Search";
            buttonConsoleSearch.UseVisualStyleBackColor = false;
            buttonConsoleSearch.Click += buttonConsoleSearch_Click;
            // 
            // buttonShowLogcat
            // 
            buttonShowLogcat.BackColor = Color.White;
            buttonShowLogcat.FlatStyle = FlatStyle.Flat;
            buttonShowLogcat.Location = new Point(490, 40);
            buttonShowLogcat.Name = "buttonShowLogcat";
            buttonShowLogcat.Size = new Size(120, 28);
            buttonShowLogcat.TabIndex = 8;
            buttonShowLogcat.Text = "Logcat";
            buttonShowLogcat.UseVisualStyleBackColor = false;
            buttonShowLogcat.Click += buttonShowLogcat_Click;
            // 
            // buttonScrcpyRecord
            // 
            buttonScrcpyRecord.BackColor = Color.White;
            buttonScrcpyRecord.FlatStyle = FlatStyle.Flat;
            buttonScrcpyRecord.Location = new Point(860, 40);
            buttonScrcpyRecord.Name = "buttonScrcpyRecord";
            buttonScrcpyRecord.Size = new Size(120, 28);
            buttonScrcpyRecord.TabIndex = 9;
            buttonScrcpyRecord.Text = "Record";
            buttonScrcpyRecord.UseVisualStyleBackColor = false;
            buttonScrcpyRecord.Visible = false;
            // 
            // labelDeviceModel
            // 
            labelDeviceModel.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);
            labelDeviceModel.Location = new Point(20, 12);
            labelDeviceModel.Name = "labelDeviceModel";
            labelDeviceModel.Size = new Size(520, 26);
            labelDeviceModel.TabIndex = 0;
            labelDeviceModel.Text = "Only in Extended Edition";
            // 
            // labelOnlyFreeVersion
            // 
            labelOnlyFreeVersion.ForeColor = Color.Gray;
            labelOnlyFreeVersion.Location = new Point(20, 40);
            labelOnlyFreeVersion.Name = "labelOnlyFreeVersion";
            labelOnlyFreeVersion.Size = new Size(520, 20);
            labelOnlyFreeVersion.TabIndex = 1;
            labelOnlyFreeVersion.Text = "These settings are saved and applied in the Extended Edition only";
            // 
            // buttonGetExtended
            // 
            buttonGetExtended.BackColor = Color.White;
            buttonGetExtended.FlatStyle = FlatStyle.Flat;
            buttonGetExtended.Location = new Point(560, 10);
            buttonGetExtended.Name = "buttonGetExtended";
            buttonGetExtended.Size = new Size(200, 36);
            buttonGetExtended.TabIndex = 2;
            buttonGetExtended.Text = "Become Extended";
            buttonGetExtended.UseVisualStyleBackColor = false;
            buttonGetExtended.Click += buttonGetExtended_Click;
            // 
            // buttonEeApplyIcons
            // 
            buttonEeApplyIcons.BackColor = Color.White;
            buttonEeApplyIcons.FlatStyle = FlatStyle.Flat;
            buttonEeApplyIcons.ImageAlign = ContentAlignment.MiddleLeft;
            buttonEeApplyIcons.Location = new Point(770, 10);
            buttonEeApplyIcons.Name = "buttonEeApplyIcons";
            buttonEeApplyIcons.Size = new Size(200, 36);
            buttonEeApplyIcons.TabIndex = 3;
            buttonEeApplyIcons.Text = "Activate";
            buttonEeApplyIcons.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonEeApplyIcons.UseVisualStyleBackColor = false;
            buttonEeApplyIcons.Click += Button12_Click_1;
            // 
            // labelCaptureHint
            // 
            labelCaptureHint.ForeColor = Color.Gray;
            labelCaptureHint.Location = new Point(560, 50);
            labelCaptureHint.Name = "labelCaptureHint";
            labelCaptureHint.Size = new Size(410, 20);
            labelCaptureHint.TabIndex = 4;
            labelCaptureHint.Text = "License key";
            labelCaptureHint.Visible = false;
            // 
            // licensePanel
            // 
            licensePanel.Controls.Add(buttonEeDarkTheme);
            licensePanel.Controls.Add(checkBoxShowSystemApps);
            licensePanel.Controls.Add(buttonEeAutoUpdate);
            licensePanel.Controls.Add(autoUpdateCheckBox);
            licensePanel.Controls.Add(buttonEeShowIcons);
            licensePanel.Controls.Add(checkBoxOption);
            licensePanel.Controls.Add(buttonEeSaveCache);
            licensePanel.Controls.Add(checkBoxForceStop);
            licensePanel.Controls.Add(buttonEeSaveIp);
            licensePanel.Controls.Add(activatedCheckBox);
            licensePanel.Controls.Add(buttonEeSilentMode);
            licensePanel.Controls.Add(checkBoxIpSaveOnExit);
            licensePanel.Controls.Add(buttonEeUseSystemAdb);
            licensePanel.Controls.Add(useSystemAdbCheckBox);
            licensePanel.Controls.Add(buttonEeKillAdb);
            licensePanel.Controls.Add(checkBoxLogcatAutoScroll);
            licensePanel.Controls.Add(buttonEeBridgeSizes);
            licensePanel.Controls.Add(checkBoxBridgeSizes);
            licensePanel.Controls.Add(buttonEeKeyProtector);
            licensePanel.Controls.Add(checkBoxKeyProtector);
            licensePanel.Controls.Add(buttonClearIP);
            licensePanel.Controls.Add(labelKeyStatus);
            licensePanel.Controls.Add(labelKeyFile);
            licensePanel.Controls.Add(buttonExportKey);
            licensePanel.Controls.Add(buttonSwitchSelectAll);
            licensePanel.Controls.Add(buttonSwitchClearData);
            licensePanel.Controls.Add(label2);
            licensePanel.Controls.Add(numericRefreshInterval);
            licensePanel.Controls.Add(label5);
            licensePanel.Controls.Add(buttonEeIconSizeDown);
            licensePanel.Controls.Add(labelIconSize);
            licensePanel.Controls.Add(buttonEeIconSizeUp);
            licensePanel.Controls.Add(trackBarIconSize);
            licensePanel.Controls.Add(pictureBoxLogo);
            licensePanel.Controls.Add(labelTestFontSize);
            licensePanel.Controls.Add(panelOpacity);
            licensePanel.Location = new Point(10, 70);
            licensePanel.Name = "licensePanel";
            licensePanel.Size = new Size(700, 480);
            licensePanel.TabIndex = 5;
            // 
            // buttonEeDarkTheme
            // 
            buttonEeDarkTheme.BackColor = Color.White;
            buttonEeDarkTheme.FlatStyle = FlatStyle.Flat;
            buttonEeDarkTheme.Location = new Point(10, 8);
            buttonEeDarkTheme.Name = "buttonEeDarkTheme";
            buttonEeDarkTheme.Size = new Size(50, 26);
            buttonEeDarkTheme.TabIndex = 0;
            buttonEeDarkTheme.UseVisualStyleBackColor = false;
            // 
            // checkBoxShowSystemApps
            // 
            checkBoxShowSystemApps.AutoSize = true;
            checkBoxShowSystemApps.Location = new Point(68, 11);
            checkBoxShowSystemApps.Name = "checkBoxShowSystemApps";
            checkBoxShowSystemApps.TabIndex = 1;
            checkBoxShowSystemApps.Text = "Dark theme";
            checkBoxShowSystemApps.UseVisualStyleBackColor = true;
            // 
            // buttonEeAutoUpdate
            // 
            buttonEeAutoUpdate.BackColor = Color.White;
            buttonEeAutoUpdate.FlatStyle = FlatStyle.Flat;
            buttonEeAutoUpdate.Location = new Point(10, 46);
            buttonEeAutoUpdate.Name = "buttonEeAutoUpdate";
            buttonEeAutoUpdate.Size = new Size(50, 26);
            buttonEeAutoUpdate.TabIndex = 2;
            buttonEeAutoUpdate.UseVisualStyleBackColor = false;
            // 
            // autoUpdateCheckBox
            // 
            autoUpdateCheckBox.AutoSize = true;
            autoUpdateCheckBox.CheckState = CheckState.Checked;
            autoUpdateCheckBox.Checked = true;
            autoUpdateCheckBox.Location = new Point(68, 49);
            autoUpdateCheckBox.Name = "autoUpdateCheckBox";
            autoUpdateCheckBox.TabIndex = 3;
            autoUpdateCheckBox.Text = "Auto-update names";
            autoUpdateCheckBox.UseVisualStyleBackColor = true;
            // 
            // buttonEeShowIcons
            // 
            buttonEeShowIcons.BackColor = Color.White;
            buttonEeShowIcons.FlatStyle = FlatStyle.Flat;
            buttonEeShowIcons.Location = new Point(10, 84);
            buttonEeShowIcons.Name = "buttonEeShowIcons";
            buttonEeShowIcons.Size = new Size(50, 26);
            buttonEeShowIcons.TabIndex = 4;
            buttonEeShowIcons.UseVisualStyleBackColor = false;
            // 
            // checkBoxOption
            // 
            checkBoxOption.AutoSize = true;
            checkBoxOption.CheckState = CheckState.Checked;
            checkBoxOption.Checked = true;
            checkBoxOption.Location = new Point(68, 87);
            checkBoxOption.Name = "checkBoxOption";
            checkBoxOption.TabIndex = 5;
            checkBoxOption.Text = "Show icons";
            checkBoxOption.UseVisualStyleBackColor = true;
            // 
            // buttonEeSaveCache
            // 
            buttonEeSaveCache.BackColor = Color.White;
            buttonEeSaveCache.FlatStyle = FlatStyle.Flat;
            buttonEeSaveCache.Location = new Point(10, 122);
            buttonEeSaveCache.Name = "buttonEeSaveCache";
            buttonEeSaveCache.Size = new Size(50, 26);
            buttonEeSaveCache.TabIndex = 6;
            buttonEeSaveCache.UseVisualStyleBackColor = false;
            // 
            // checkBoxForceStop
            // 
            checkBoxForceStop.AutoSize = true;
            checkBoxForceStop.Location = new Point(68, 125);
            checkBoxForceStop.Name = "checkBoxForceStop";
            checkBoxForceStop.TabIndex = 7;
            checkBoxForceStop.Text = "Save icons cache";
            checkBoxForceStop.UseVisualStyleBackColor = true;
            // 
            // buttonEeSaveIp
            // 
            buttonEeSaveIp.BackColor = Color.White;
            buttonEeSaveIp.FlatStyle = FlatStyle.Flat;
            buttonEeSaveIp.Location = new Point(10, 160);
            buttonEeSaveIp.Name = "buttonEeSaveIp";
            buttonEeSaveIp.Size = new Size(50, 26);
            buttonEeSaveIp.TabIndex = 8;
            buttonEeSaveIp.UseVisualStyleBackColor = false;
            // 
            // activatedCheckBox
            // 
            activatedCheckBox.AutoSize = true;
            activatedCheckBox.Location = new Point(68, 163);
            activatedCheckBox.Name = "activatedCheckBox";
            activatedCheckBox.TabIndex = 9;
            activatedCheckBox.Text = "Save IP history";
            activatedCheckBox.UseVisualStyleBackColor = true;
            // 
            // buttonEeSilentMode
            // 
            buttonEeSilentMode.BackColor = Color.White;
            buttonEeSilentMode.FlatStyle = FlatStyle.Flat;
            buttonEeSilentMode.Location = new Point(10, 198);
            buttonEeSilentMode.Name = "buttonEeSilentMode";
            buttonEeSilentMode.Size = new Size(50, 26);
            buttonEeSilentMode.TabIndex = 10;
            buttonEeSilentMode.UseVisualStyleBackColor = false;
            // 
            // checkBoxIpSaveOnExit
            // 
            checkBoxIpSaveOnExit.AutoSize = true;
            checkBoxIpSaveOnExit.Location = new Point(68, 201);
            checkBoxIpSaveOnExit.Name = "checkBoxIpSaveOnExit";
            checkBoxIpSaveOnExit.TabIndex = 11;
            checkBoxIpSaveOnExit.Text = "Silent mode";
            checkBoxIpSaveOnExit.UseVisualStyleBackColor = true;
            // 
            // buttonEeUseSystemAdb
            // 
            buttonEeUseSystemAdb.BackColor = Color.White;
            buttonEeUseSystemAdb.FlatStyle = FlatStyle.Flat;
            buttonEeUseSystemAdb.Location = new Point(10, 236);
            buttonEeUseSystemAdb.Name = "buttonEeUseSystemAdb";
            buttonEeUseSystemAdb.Size = new Size(50, 26);
            buttonEeUseSystemAdb.TabIndex = 12;
            buttonEeUseSystemAdb.UseVisualStyleBackColor = false;
            // 
            // useSystemAdbCheckBox
            // 
            useSystemAdbCheckBox.AutoSize = true;
            useSystemAdbCheckBox.Location = new Point(68, 239);
            useSystemAdbCheckBox.Name = "useSystemAdbCheckBox";
            useSystemAdbCheckBox.TabIndex = 13;
            useSystemAdbCheckBox.Text = "Use system adb";
            useSystemAdbCheckBox.UseVisualStyleBackColor = true;
            useSystemAdbCheckBox.CheckedChanged += CheckBoxUseSystemAdb_CheckedChanged;
            useSystemAdbCheckBox.Click += CheckBoxUseSystemAdb_Click;
            // 
            // buttonEeKillAdb
            // 
            buttonEeKillAdb.BackColor = Color.White;
            buttonEeKillAdb.FlatStyle = FlatStyle.Flat;
            buttonEeKillAdb.Location = new Point(10, 274);
            buttonEeKillAdb.Name = "buttonEeKillAdb";
            buttonEeKillAdb.Size = new Size(50, 26);
            buttonEeKillAdb.TabIndex = 14;
            buttonEeKillAdb.UseVisualStyleBackColor = false;
            // 
            // checkBoxLogcatAutoScroll
            // 
            checkBoxLogcatAutoScroll.AutoSize = true;
            checkBoxLogcatAutoScroll.CheckState = CheckState.Checked;
            checkBoxLogcatAutoScroll.Checked = true;
            checkBoxLogcatAutoScroll.Location = new Point(68, 277);
            checkBoxLogcatAutoScroll.Name = "checkBoxLogcatAutoScroll";
            checkBoxLogcatAutoScroll.TabIndex = 15;
            checkBoxLogcatAutoScroll.Text = "Kill adb server on exit";
            checkBoxLogcatAutoScroll.UseVisualStyleBackColor = true;
            checkBoxLogcatAutoScroll.Click += CheckBoxKillAdbServer_Click;
            // 
            // buttonEeBridgeSizes
            // 
            buttonEeBridgeSizes.BackColor = Color.White;
            buttonEeBridgeSizes.FlatStyle = FlatStyle.Flat;
            buttonEeBridgeSizes.Location = new Point(10, 312);
            buttonEeBridgeSizes.Name = "buttonEeBridgeSizes";
            buttonEeBridgeSizes.Size = new Size(50, 26);
            buttonEeBridgeSizes.TabIndex = 16;
            buttonEeBridgeSizes.UseVisualStyleBackColor = false;
            // 
            // checkBoxBridgeSizes
            // 
            checkBoxBridgeSizes.AutoSize = true;
            checkBoxBridgeSizes.Location = new Point(68, 315);
            checkBoxBridgeSizes.Name = "checkBoxBridgeSizes";
            checkBoxBridgeSizes.TabIndex = 17;
            checkBoxBridgeSizes.Text = "Accurate sizes (Android 8.0+)";
            checkBoxBridgeSizes.UseVisualStyleBackColor = true;
            // 
            // buttonEeKeyProtector
            // 
            buttonEeKeyProtector.BackColor = Color.White;
            buttonEeKeyProtector.FlatStyle = FlatStyle.Flat;
            buttonEeKeyProtector.Location = new Point(10, 350);
            buttonEeKeyProtector.Name = "buttonEeKeyProtector";
            buttonEeKeyProtector.Size = new Size(50, 26);
            buttonEeKeyProtector.TabIndex = 18;
            buttonEeKeyProtector.UseVisualStyleBackColor = false;
            // 
            // checkBoxKeyProtector
            // 
            checkBoxKeyProtector.AutoSize = true;
            checkBoxKeyProtector.Location = new Point(68, 353);
            checkBoxKeyProtector.Name = "checkBoxKeyProtector";
            checkBoxKeyProtector.TabIndex = 19;
            checkBoxKeyProtector.Text = "ADB key protection (Experimental)";
            checkBoxKeyProtector.UseVisualStyleBackColor = true;
            checkBoxKeyProtector.CheckedChanged += CheckBoxKeyProtector_CheckedChanged;
            checkBoxKeyProtector.Click += CheckBoxKeyProtector_Click;
            // 
            // buttonClearIP
            // 
            buttonClearIP.BackColor = Color.White;
            buttonClearIP.FlatStyle = FlatStyle.Flat;
            buttonClearIP.Location = new Point(340, 160);
            buttonClearIP.Name = "buttonClearIP";
            buttonClearIP.Size = new Size(150, 26);
            buttonClearIP.TabIndex = 20;
            buttonClearIP.Text = "Clear IP history";
            buttonClearIP.UseVisualStyleBackColor = false;
            buttonClearIP.Click += buttonClearIP_Click;
            // 
            // labelKeyStatus
            // 
            labelKeyStatus.ForeColor = Color.Gray;
            labelKeyStatus.Location = new Point(340, 354);
            labelKeyStatus.Name = "labelKeyStatus";
            labelKeyStatus.Size = new Size(150, 20);
            labelKeyStatus.TabIndex = 21;
            labelKeyStatus.Text = "Waiting";
            // 
            // labelKeyFile
            // 
            labelKeyFile.ForeColor = Color.Gray;
            labelKeyFile.Location = new Point(68, 392);
            labelKeyFile.Name = "labelKeyFile";
            labelKeyFile.Size = new Size(420, 20);
            labelKeyFile.TabIndex = 22;
            labelKeyFile.Text = "";
            labelKeyFile.Visible = false;
            // 
            // buttonExportKey
            // 
            buttonExportKey.BackColor = Color.White;
            buttonExportKey.FlatStyle = FlatStyle.Flat;
            buttonExportKey.Location = new Point(495, 388);
            buttonExportKey.Name = "buttonExportKey";
            buttonExportKey.Size = new Size(100, 26);
            buttonExportKey.TabIndex = 23;
            buttonExportKey.Text = "Export key";
            buttonExportKey.UseVisualStyleBackColor = false;
            buttonExportKey.Visible = false;
            buttonExportKey.Click += Button5_Click;
            // 
            // buttonSwitchSelectAll
            // 
            buttonSwitchSelectAll.BackColor = Color.White;
            buttonSwitchSelectAll.FlatStyle = FlatStyle.Flat;
            buttonSwitchSelectAll.Location = new Point(340, 8);
            buttonSwitchSelectAll.Name = "buttonSwitchSelectAll";
            buttonSwitchSelectAll.Size = new Size(50, 26);
            buttonSwitchSelectAll.TabIndex = 24;
            buttonSwitchSelectAll.UseVisualStyleBackColor = false;
            buttonSwitchSelectAll.Visible = false;
            // 
            // buttonSwitchClearData
            // 
            buttonSwitchClearData.BackColor = Color.White;
            buttonSwitchClearData.FlatStyle = FlatStyle.Flat;
            buttonSwitchClearData.Location = new Point(340, 46);
            buttonSwitchClearData.Name = "buttonSwitchClearData";
            buttonSwitchClearData.Size = new Size(50, 26);
            buttonSwitchClearData.TabIndex = 25;
            buttonSwitchClearData.UseVisualStyleBackColor = false;
            buttonSwitchClearData.Visible = false;
            // 
            // label2
            // 
            label2.Location = new Point(500, 10);
            label2.Name = "label2";
            label2.Size = new Size(110, 20);
            label2.TabIndex = 26;
            label2.Text = "Font size";
            // 
            // numericRefreshInterval
            // 
            numericRefreshInterval.Location = new Point(620, 8);
            numericRefreshInterval.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            numericRefreshInterval.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
            numericRefreshInterval.Name = "numericRefreshInterval";
            numericRefreshInterval.Size = new Size(60, 25);
            numericRefreshInterval.TabIndex = 27;
            numericRefreshInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            numericRefreshInterval.ValueChanged += NumericUpDownFontCBL_ValueChanged;
            // 
            // label5
            // 
            label5.Location = new Point(500, 46);
            label5.Name = "label5";
            label5.Size = new Size(90, 20);
            label5.TabIndex = 28;
            label5.Text = "Icons size";
            // 
            // buttonEeIconSizeDown
            // 
            buttonEeIconSizeDown.BackColor = Color.White;
            buttonEeIconSizeDown.FlatStyle = FlatStyle.Flat;
            buttonEeIconSizeDown.Location = new Point(590, 42);
            buttonEeIconSizeDown.Name = "buttonEeIconSizeDown";
            buttonEeIconSizeDown.Size = new Size(28, 28);
            buttonEeIconSizeDown.TabIndex = 29;
            buttonEeIconSizeDown.Text = "-";
            buttonEeIconSizeDown.UseVisualStyleBackColor = false;
            buttonEeIconSizeDown.Click += ButtonEeIconSizeDown_Click;
            // 
            // labelIconSize
            // 
            labelIconSize.Location = new Point(620, 46);
            labelIconSize.Name = "labelIconSize";
            labelIconSize.Size = new Size(30, 20);
            labelIconSize.TabIndex = 30;
            labelIconSize.Text = "4";
            labelIconSize.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonEeIconSizeUp
            // 
            buttonEeIconSizeUp.BackColor = Color.White;
            buttonEeIconSizeUp.FlatStyle = FlatStyle.Flat;
            buttonEeIconSizeUp.Location = new Point(652, 42);
            buttonEeIconSizeUp.Name = "buttonEeIconSizeUp";
            buttonEeIconSizeUp.Size = new Size(28, 28);
            buttonEeIconSizeUp.TabIndex = 31;
            buttonEeIconSizeUp.Text = "+";
            buttonEeIconSizeUp.UseVisualStyleBackColor = false;
            buttonEeIconSizeUp.Click += ButtonEeIconSizeUp_Click;
            // 
            // trackBarIconSize
            // 
            trackBarIconSize.Location = new Point(500, 72);
            trackBarIconSize.Maximum = 2;
            trackBarIconSize.Minimum = -3;
            trackBarIconSize.Name = "trackBarIconSize";
            trackBarIconSize.Size = new Size(180, 45);
            trackBarIconSize.TabIndex = 32;
            trackBarIconSize.Visible = false;
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.BackColor = Color.LightGray;
            pictureBoxLogo.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBoxLogo.Location = new Point(500, 80);
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Size(50, 50);
            pictureBoxLogo.TabIndex = 33;
            pictureBoxLogo.TabStop = false;
            // 
            // labelTestFontSize
            // 
            labelTestFontSize.AutoSize = true;
            labelTestFontSize.Location = new Point(560, 95);
            labelTestFontSize.Name = "labelTestFontSize";
            labelTestFontSize.Size = new Size(100, 20);
            labelTestFontSize.TabIndex = 34;
            labelTestFontSize.Text = "Aa Bb 123";
            // 
            // panelOpacity
            // 
            panelOpacity.Controls.Add(labelOpacity);
            panelOpacity.Controls.Add(labelRamValue);
            panelOpacity.Controls.Add(opacityTrackBar);
            panelOpacity.Controls.Add(buttonScreenApply);
            panelOpacity.Controls.Add(buttonResetDefault);
            panelOpacity.Location = new Point(495, 150);
            panelOpacity.Name = "panelOpacity";
            panelOpacity.Size = new Size(200, 150);
            panelOpacity.TabIndex = 35;
            // 
            // labelOpacity
            // 
            labelOpacity.Location = new Point(5, 5);
            labelOpacity.Name = "labelOpacity";
            labelOpacity.Size = new Size(140, 20);
            labelOpacity.TabIndex = 0;
            labelOpacity.Text = "Opacity";
            // 
            // labelRamValue
            // 
            labelRamValue.Location = new Point(150, 5);
            labelRamValue.Name = "labelRamValue";
            labelRamValue.Size = new Size(45, 20);
            labelRamValue.TabIndex = 1;
            labelRamValue.Text = "100%";
            // 
            // opacityTrackBar
            // 
            opacityTrackBar.Location = new Point(5, 28);
            opacityTrackBar.Maximum = 100;
            opacityTrackBar.Minimum = 30;
            opacityTrackBar.Name = "opacityTrackBar";
            opacityTrackBar.Size = new Size(190, 45);
            opacityTrackBar.TabIndex = 2;
            opacityTrackBar.TickFrequency = 10;
            opacityTrackBar.Value = 100;
            opacityTrackBar.ValueChanged += TrackBarOpacity_ValueChanged;
            // 
            // buttonScreenApply
            // 
            buttonScreenApply.BackColor = Color.White;
            buttonScreenApply.FlatStyle = FlatStyle.Flat;
            buttonScreenApply.Location = new Point(5, 75);
            buttonScreenApply.Name = "buttonScreenApply";
            buttonScreenApply.Size = new Size(190, 32);
            buttonScreenApply.TabIndex = 3;
            buttonScreenApply.Text = "Save settings";
            buttonScreenApply.UseVisualStyleBackColor = false;
            buttonScreenApply.Click += buttonScreenApply_Click;
            // 
            // buttonResetDefault
            // 
            buttonResetDefault.BackColor = Color.White;
            buttonResetDefault.FlatStyle = FlatStyle.Flat;
            buttonResetDefault.Location = new Point(5, 112);
            buttonResetDefault.Name = "buttonResetDefault";
            buttonResetDefault.Size = new Size(190, 32);
            buttonResetDefault.TabIndex = 4;
            buttonResetDefault.Text = "Default";
            buttonResetDefault.UseVisualStyleBackColor = false;
            buttonResetDefault.Click += Button12_Click;
            // 
            // panel6
            // 
            panel6.Controls.Add(pictureBox1);
            panel6.Controls.Add(labelF1);
            panel6.Controls.Add(pictureBox2);
            panel6.Controls.Add(labelF2);
            panel6.Controls.Add(pictureBox3);
            panel6.Controls.Add(labelF3);
            panel6.Controls.Add(pictureBox4);
            panel6.Controls.Add(labelF4);
            panel6.Controls.Add(pictureBox5);
            panel6.Controls.Add(labelF5);
            panel6.Controls.Add(pictureBox6);
            panel6.Controls.Add(labelF6);
            panel6.Controls.Add(pictureBox7);
            panel6.Controls.Add(labelF7);
            panel6.Location = new Point(730, 70);
            panel6.Name = "panel6";
            panel6.Size = new Size(380, 300);
            panel6.TabIndex = 6;
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox1.Location = new Point(5, 14);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(20, 20);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // labelF1
            // 
            labelF1.Location = new Point(30, 8);
            labelF1.Name = "labelF1";
            labelF1.Size = new Size(345, 32);
            labelF1.TabIndex = 1;
            labelF1.Text = "";
            labelF1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            pictureBox2.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox2.Location = new Point(5, 52);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(20, 20);
            pictureBox2.TabIndex = 2;
            pictureBox2.TabStop = false;
            // 
            // labelF2
            // 
            labelF2.Location = new Point(30, 46);
            labelF2.Name = "labelF2";
            labelF2.Size = new Size(345, 32);
            labelF2.TabIndex = 3;
            labelF2.Text = "";
            labelF2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox3
            // 
            pictureBox3.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox3.Location = new Point(5, 90);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(20, 20);
            pictureBox3.TabIndex = 4;
            pictureBox3.TabStop = false;
            // 
            // labelF3
            // 
            labelF3.Location = new Point(30, 84);
            labelF3.Name = "labelF3";
            labelF3.Size = new Size(345, 32);
            labelF3.TabIndex = 5;
            labelF3.Text = "";
            labelF3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox4
            // 
            pictureBox4.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox4.Location = new Point(5, 128);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(20, 20);
            pictureBox4.TabIndex = 6;
            pictureBox4.TabStop = false;
            // 
            // labelF4
            // 
            labelF4.Location = new Point(30, 122);
            labelF4.Name = "labelF4";
            labelF4.Size = new Size(345, 32);
            labelF4.TabIndex = 7;
            labelF4.Text = "";
            labelF4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox5
            // 
            pictureBox5.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox5.Location = new Point(5, 166);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new Size(20, 20);
            pictureBox5.TabIndex = 8;
            pictureBox5.TabStop = false;
            // 
            // labelF5
            // 
            labelF5.Location = new Point(30, 160);
            labelF5.Name = "labelF5";
            labelF5.Size = new Size(345, 32);
            labelF5.TabIndex = 9;
            labelF5.Text = "";
            labelF5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox6
            // 
            pictureBox6.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox6.Location = new Point(5, 204);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new Size(20, 20);
            pictureBox6.TabIndex = 10;
            pictureBox6.TabStop = false;
            // 
            // labelF6
            // 
            labelF6.Location = new Point(30, 198);
            labelF6.Name = "labelF6";
            labelF6.Size = new Size(345, 32);
            labelF6.TabIndex = 11;
            labelF6.Text = "";
            labelF6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox7
            // 
            pictureBox7.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox7.Location = new Point(5, 242);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new Size(20, 20);
            pictureBox7.TabIndex = 12;
            pictureBox7.TabStop = false;
            // 
            // labelF7
            // 
            labelF7.Location = new Point(30, 236);
            labelF7.Name = "labelF7";
            labelF7.Size = new Size(345, 32);
            labelF7.TabIndex = 13;
            labelF7.Text = "";
            labelF7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            panel4.Location = new Point(730, 380);
            panel4.Name = "panel4";
            panel4.Size = new Size(380, 40);
            panel4.TabIndex = 7;
            panel4.Visible = false;
            // 
            // panel7
            // 
            panel7.Location = new Point(730, 425);
            panel7.Name = "panel7";
            panel7.Size = new Size(380, 40);
            panel7.TabIndex = 8;
            panel7.Visible = false;
            // 
            // panelProductKey
            // 
            panelProductKey.Controls.Add(textBoxProductKey);
            panelProductKey.Location = new Point(730, 470);
            panelProductKey.Name = "panelProductKey";
            panelProductKey.Size = new Size(380, 40);
            panelProductKey.TabIndex = 9;
            panelProductKey.Visible = false;
            // 
            // textBoxProductKey
            // 
            textBoxProductKey.BorderStyle = BorderStyle.FixedSingle;
            textBoxProductKey.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            textBoxProductKey.Location = new Point(5, 8);
            textBoxProductKey.Name = "textBoxProductKey";
            textBoxProductKey.Size = new Size(370, 25);
            textBoxProductKey.TabIndex = 0;
            textBoxProductKey.Text = "";
            // 
            // panelAbout
            // 
            panelAbout.Controls.Add(panel5);
            panelAbout.Controls.Add(panelTemp);
            panelAbout.BackColor = Color.White;
            panelAbout.Location = new Point(0, 0);
            panelAbout.Name = "panelAbout";
            panelAbout.Size = new Size(1127, 566);
            panelAbout.TabIndex = 0;
            // 
            // panel5
            // 
            panel5.Controls.Add(labelAbout0);
            panel5.Controls.Add(labelAbout1);
            panel5.Controls.Add(labelAboutVersion);
            panel5.Controls.Add(linkLabelAbout1);
            panel5.Controls.Add(linkLabelAbout2);
            panel5.Controls.Add(linkLabelAboutWeb);
            panel5.Controls.Add(linkLabelAbout3);
            panel5.Controls.Add(labelAboutGoodDay);
            panel5.Controls.Add(panelLinks);
            panel5.Controls.Add(buttonTm);
            panel5.Controls.Add(linkLabelTm);
            panel5.Controls.Add(buttonQr);
            panel5.Controls.Add(labelTransAuthor);
            panel5.Controls.Add(linkLabelTransName);
            panel5.Controls.Add(linkLabelTransEmail);
            panel5.Controls.Add(labelLangName);
            panel5.Controls.Add(labelCopyright);
            panel5.Location = new Point(263, 5);
            panel5.Name = "panel5";
            panel5.Size = new Size(600, 555);
            panel5.TabIndex = 0;
            // 
            // labelAbout0
            // 
            labelAbout0.Font = new Font("Segoe UI", 20F, FontStyle.Bold, GraphicsUnit.Point, 204);
            labelAbout0.Location = new Point(40, 10);
            labelAbout0.Name = "labelAbout0";
            labelAbout0.Size = new Size(560, 40);
            labelAbout0.TabIndex = 0;
            labelAbout0.Text = "ADB AppControl";
            labelAbout0.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelAbout1
            // 
            labelAbout1.Location = new Point(40, 52);
            labelAbout1.Name = "labelAbout1";
            labelAbout1.Size = new Size(560, 22);
            labelAbout1.TabIndex = 1;
            labelAbout1.Text = "Android application manager over ADB";
            labelAbout1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelAboutVersion
            // 
            labelAboutVersion.Location = new Point(40, 76);
            labelAboutVersion.Name = "labelAboutVersion";
            labelAboutVersion.Size = new Size(560, 22);
            labelAboutVersion.TabIndex = 2;
            labelAboutVersion.Text = "Version";
            labelAboutVersion.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // linkLabelAbout1
            // 
            linkLabelAbout1.AutoSize = true;
            linkLabelAbout1.Location = new Point(40, 102);
            linkLabelAbout1.Name = "linkLabelAbout1";
            linkLabelAbout1.TabIndex = 3;
            linkLabelAbout1.Text = "";
            // 
            // linkLabelAbout2
            // 
            linkLabelAbout2.AutoSize = true;
            linkLabelAbout2.Location = new Point(40, 126);
            linkLabelAbout2.Name = "linkLabelAbout2";
            linkLabelAbout2.TabIndex = 4;
            linkLabelAbout2.Text = "Discussion topic";
            // 
            // linkLabelAboutWeb
            // 
            linkLabelAboutWeb.AutoSize = true;
            linkLabelAboutWeb.Location = new Point(40, 150);
            linkLabelAboutWeb.Name = "linkLabelAboutWeb";
            linkLabelAboutWeb.TabIndex = 5;
            linkLabelAboutWeb.Text = "Official site";
            linkLabelAboutWeb.LinkClicked += linkLabelAboutWeb_LinkClicked;
            // 
            // linkLabelAbout3
            // 
            linkLabelAbout3.AutoSize = true;
            linkLabelAbout3.Location = new Point(40, 174);
            linkLabelAbout3.Name = "linkLabelAbout3";
            linkLabelAbout3.TabIndex = 6;
            linkLabelAbout3.Text = "";
            linkLabelAbout3.LinkClicked += linkLabelAbout3_LinkClicked;
            // 
            // labelAboutGoodDay
            // 
            labelAboutGoodDay.Location = new Point(40, 200);
            labelAboutGoodDay.Name = "labelAboutGoodDay";
            labelAboutGoodDay.Size = new Size(560, 22);
            labelAboutGoodDay.TabIndex = 7;
            labelAboutGoodDay.Text = "Have a good day!";
            labelAboutGoodDay.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelLinks
            // 
            panelLinks.Controls.Add(buttonUrlYt);
            panelLinks.Controls.Add(buttonUrl4pda);
            panelLinks.Controls.Add(buttonUrlSite);
            panelLinks.Controls.Add(buttonUrlXda);
            panelLinks.Location = new Point(40, 230);
            panelLinks.Name = "panelLinks";
            panelLinks.Size = new Size(300, 40);
            panelLinks.TabIndex = 8;
            // 
            // buttonUrlYt
            // 
            buttonUrlYt.BackColor = Color.White;
            buttonUrlYt.FlatStyle = FlatStyle.Flat;
            buttonUrlYt.Location = new Point(0, 4);
            buttonUrlYt.Name = "buttonUrlYt";
            buttonUrlYt.Size = new Size(70, 32);
            buttonUrlYt.TabIndex = 0;
            buttonUrlYt.Text = "YouTube";
            buttonUrlYt.UseVisualStyleBackColor = false;
            // 
            // buttonUrl4pda
            // 
            buttonUrl4pda.BackColor = Color.White;
            buttonUrl4pda.FlatStyle = FlatStyle.Flat;
            buttonUrl4pda.Location = new Point(76, 4);
            buttonUrl4pda.Name = "buttonUrl4pda";
            buttonUrl4pda.Size = new Size(70, 32);
            buttonUrl4pda.TabIndex = 1;
            buttonUrl4pda.Text = "4PDA";
            buttonUrl4pda.UseVisualStyleBackColor = false;
            // 
            // buttonUrlSite
            // 
            buttonUrlSite.BackColor = Color.White;
            buttonUrlSite.FlatStyle = FlatStyle.Flat;
            buttonUrlSite.Location = new Point(152, 4);
            buttonUrlSite.Name = "buttonUrlSite";
            buttonUrlSite.Size = new Size(70, 32);
            buttonUrlSite.TabIndex = 2;
            buttonUrlSite.Text = "Site";
            buttonUrlSite.UseVisualStyleBackColor = false;
            buttonUrlSite.Click += buttonUrlSite_Click;
            // 
            // buttonUrlXda
            // 
            buttonUrlXda.BackColor = Color.White;
            buttonUrlXda.FlatStyle = FlatStyle.Flat;
            buttonUrlXda.Location = new Point(228, 4);
            buttonUrlXda.Name = "buttonUrlXda";
            buttonUrlXda.Size = new Size(70, 32);
            buttonUrlXda.TabIndex = 3;
            buttonUrlXda.Text = "XDA";
            buttonUrlXda.UseVisualStyleBackColor = false;
            // 
            // buttonTm
            // 
            buttonTm.BackColor = Color.White;
            buttonTm.FlatStyle = FlatStyle.Flat;
            buttonTm.Font = new Font("Calibri", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonTm.Location = new Point(40, 282);
            buttonTm.Name = "buttonTm";
            buttonTm.Size = new Size(28, 28);
            buttonTm.TabIndex = 9;
            buttonTm.Text = "TG";
            buttonTm.UseVisualStyleBackColor = false;
            buttonTm.Click += Button11_Click_1;
            // 
            // linkLabelTm
            // 
            linkLabelTm.AutoSize = true;
            linkLabelTm.Location = new Point(76, 288);
            linkLabelTm.Name = "linkLabelTm";
            linkLabelTm.TabIndex = 10;
            linkLabelTm.Text = "t.me";
            linkLabelTm.LinkClicked += LinkLabel1_LinkClicked_1;
            // 
            // buttonQr
            // 
            buttonQr.BackColor = Color.White;
            buttonQr.FlatStyle = FlatStyle.Flat;
            buttonQr.Font = new Font("Calibri", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonQr.Location = new Point(40, 318);
            buttonQr.Name = "buttonQr";
            buttonQr.Size = new Size(29, 29);
            buttonQr.TabIndex = 11;
            buttonQr.Text = "QR";
            buttonQr.UseVisualStyleBackColor = false;
            buttonQr.Click += ButtonQr_Click_1;
            // 
            // labelTransAuthor
            // 
            labelTransAuthor.Location = new Point(40, 360);
            labelTransAuthor.Name = "labelTransAuthor";
            labelTransAuthor.Size = new Size(560, 20);
            labelTransAuthor.TabIndex = 12;
            labelTransAuthor.Text = "Translation author:";
            labelTransAuthor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // linkLabelTransName
            // 
            linkLabelTransName.AutoSize = true;
            linkLabelTransName.Location = new Point(40, 382);
            linkLabelTransName.Name = "linkLabelTransName";
            linkLabelTransName.TabIndex = 13;
            linkLabelTransName.Text = "";
            // 
            // linkLabelTransEmail
            // 
            linkLabelTransEmail.AutoSize = true;
            linkLabelTransEmail.Location = new Point(40, 404);
            linkLabelTransEmail.Name = "linkLabelTransEmail";
            linkLabelTransEmail.TabIndex = 14;
            linkLabelTransEmail.Text = "";
            linkLabelTransEmail.LinkClicked += linkLabelTransEmail_LinkClicked;
            // 
            // labelLangName
            // 
            labelLangName.Location = new Point(40, 426);
            labelLangName.Name = "labelLangName";
            labelLangName.Size = new Size(560, 20);
            labelLangName.TabIndex = 15;
            labelLangName.Text = "";
            labelLangName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelCopyright
            // 
            labelCopyright.ForeColor = Color.Gray;
            labelCopyright.Location = new Point(40, 525);
            labelCopyright.Name = "labelCopyright";
            labelCopyright.Size = new Size(560, 20);
            labelCopyright.TabIndex = 16;
            labelCopyright.Text = "ADB AppControl";
            labelCopyright.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelTemp
            // 
            panelTemp.Controls.Add(button10);
            panelTemp.Location = new Point(5, 5);
            panelTemp.Name = "panelTemp";
            panelTemp.Size = new Size(40, 40);
            panelTemp.TabIndex = 1;
            panelTemp.Visible = false;
            // 
            // button10
            // 
            button10.BackColor = Color.White;
            button10.FlatStyle = FlatStyle.Flat;
            button10.Font = new Font("Calibri", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            button10.Location = new Point(4, 4);
            button10.Name = "button10";
            button10.Size = new Size(30, 30);
            button10.TabIndex = 0;
            button10.Text = "TG";
            button10.UseVisualStyleBackColor = false;
            button10.Click += Button10_Click_4;
            // 
            // buttonUnderConstruction
            // 
            buttonUnderConstruction.BackColor = Color.White;
            buttonUnderConstruction.FlatStyle = FlatStyle.Flat;
            buttonUnderConstruction.Location = new Point(10, 280);
            buttonUnderConstruction.Name = "buttonUnderConstruction";
            buttonUnderConstruction.Size = new Size(122, 32);
            buttonUnderConstruction.TabIndex = 14;
            buttonUnderConstruction.UseVisualStyleBackColor = false;
            buttonUnderConstruction.Visible = false;
            // 
            // buttonEmpty
            // 
            buttonEmpty.BackColor = Color.White;
            buttonEmpty.FlatStyle = FlatStyle.Flat;
            buttonEmpty.Location = new Point(138, 280);
            buttonEmpty.Name = "buttonEmpty";
            buttonEmpty.Size = new Size(122, 32);
            buttonEmpty.TabIndex = 15;
            buttonEmpty.UseVisualStyleBackColor = false;
            buttonEmpty.Visible = false;
            // 
            // button2
            // 
            button2.BackColor = Color.White;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Location = new Point(10, 320);
            button2.Name = "button2";
            button2.Size = new Size(122, 32);
            button2.TabIndex = 16;
            button2.UseVisualStyleBackColor = false;
            button2.Visible = false;
            // 
            // button3
            // 
            button3.BackColor = Color.White;
            button3.FlatStyle = FlatStyle.Flat;
            button3.Location = new Point(138, 320);
            button3.Name = "button3";
            button3.Size = new Size(122, 32);
            button3.TabIndex = 17;
            button3.UseVisualStyleBackColor = false;
            button3.Visible = false;
            // 
            // buttonRemoveCache
            // 
            buttonRemoveCache.BackColor = Color.White;
            buttonRemoveCache.FlatStyle = FlatStyle.Flat;
            buttonRemoveCache.Location = new Point(10, 360);
            buttonRemoveCache.Name = "buttonRemoveCache";
            buttonRemoveCache.Size = new Size(122, 32);
            buttonRemoveCache.TabIndex = 18;
            buttonRemoveCache.UseVisualStyleBackColor = false;
            buttonRemoveCache.Visible = false;
            // 
            // label3
            // 
            label3.Location = new Point(0, 0);
            label3.Name = "label3";
            label3.Size = new Size(10, 10);
            label3.TabIndex = 5;
            label3.Text = "";
            label3.Visible = false;
            // 
            // labelIpStatus
            // 
            labelIpStatus.Location = new Point(112, 62);
            labelIpStatus.Name = "labelIpStatus";
            labelIpStatus.Size = new Size(36, 20);
            labelIpStatus.TabIndex = 8;
            labelIpStatus.Text = "";
            labelIpStatus.Visible = false;
            // 
            // openFileDialogPreset
            // 
            openFileDialogPreset.Filter = "Preset (*.txt)|*.txt";
            // 
            // apkOpenDialog
            // 
            apkOpenDialog.Filter = "APK (*.apk;*.apks)|*.apk;*.apks";
        }

        private void InitializeComponentPart3()
        {
            panelScrcpyControls.Controls.Add(label7);
            panelScrcpyControls.Controls.Add(textBoxScrcpyArgs);
            panelScrcpyControls.Controls.Add(buttonScrcpy);
            panelScrcpyControls.Controls.Add(checkBoxScrcpyRecord);
            panelScrcpyControls.Controls.Add(panelScrcpyVersion);
            panelScrcpyControls.Location = new System.Drawing.Point(393, 251);
            panelScrcpyControls.Name = "panelScrcpyControls";
            panelScrcpyControls.Size = new System.Drawing.Size(187, 256);
            panelScrcpyControls.TabIndex = 57;
            // 
            // label7
            // 
            label7.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label7.Location = new System.Drawing.Point(18, 182);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(150, 15);
            label7.TabIndex = 56;
            label7.Text = "Arguments:";
            label7.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // textBoxScrcpyArgs
            // 
            textBoxScrcpyArgs.BackColor = System.Drawing.Color.White;
            textBoxScrcpyArgs.BorderStyle = BorderStyle.FixedSingle;
            textBoxScrcpyArgs.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            textBoxScrcpyArgs.ForeColor = System.Drawing.Color.Red;
            textBoxScrcpyArgs.Location = new System.Drawing.Point(18, 199);
            textBoxScrcpyArgs.MaxLength = 100;
            textBoxScrcpyArgs.Multiline = true;
            textBoxScrcpyArgs.Name = "textBoxScrcpyArgs";
            textBoxScrcpyArgs.Size = new System.Drawing.Size(150, 39);
            textBoxScrcpyArgs.TabIndex = 51;
            textBoxScrcpyArgs.TextAlign = HorizontalAlignment.Center;
            textBoxScrcpyArgs.MouseClick += textBoxScrcpyArgs_MouseClick;
            textBoxScrcpyArgs.KeyDown += textBoxScrcpyArgs_KeyDown;
            // 
            // buttonScrcpy
            // 
            buttonScrcpy.BackColor = System.Drawing.Color.White;
            buttonScrcpy.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonScrcpy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonScrcpy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonScrcpy.FlatStyle = FlatStyle.Flat;
            buttonScrcpy.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonScrcpy.Location = new System.Drawing.Point(18, 48);
            buttonScrcpy.Name = "buttonScrcpy";
            buttonScrcpy.Size = new System.Drawing.Size(150, 80);
            buttonScrcpy.TabIndex = 6;
            buttonScrcpy.Text = "SCRCPY Devic screen control";
            buttonScrcpy.UseVisualStyleBackColor = false;
            buttonScrcpy.Click += button5_Click_3;
            // 
            // checkBoxScrcpyRecord
            // 
            checkBoxScrcpyRecord.AutoSize = true;
            checkBoxScrcpyRecord.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            checkBoxScrcpyRecord.Location = new System.Drawing.Point(18, 143);
            checkBoxScrcpyRecord.Name = "checkBoxScrcpyRecord";
            checkBoxScrcpyRecord.Size = new System.Drawing.Size(147, 21);
            checkBoxScrcpyRecord.TabIndex = 57;
            checkBoxScrcpyRecord.Text = "Record screen video";
            checkBoxScrcpyRecord.UseVisualStyleBackColor = true;
            // 
            // panelScrcpyVersion
            // 
            panelScrcpyVersion.Controls.Add(buttonScrcpyDelete);
            panelScrcpyVersion.Controls.Add(labelScrcpyInstalled);
            panelScrcpyVersion.Controls.Add(labelScrcpyPath);
            panelScrcpyVersion.Controls.Add(buttonUpdateScrcpy);
            panelScrcpyVersion.Location = new System.Drawing.Point(8, 3);
            panelScrcpyVersion.Name = "panelScrcpyVersion";
            panelScrcpyVersion.Size = new System.Drawing.Size(170, 50);
            panelScrcpyVersion.TabIndex = 56;
            // 
            // buttonScrcpyDelete
            // 
            buttonScrcpyDelete.BackColor = System.Drawing.Color.Transparent;
            buttonScrcpyDelete.BackgroundImage = Properties.Resources.cancel2sm;
            buttonScrcpyDelete.BackgroundImageLayout = ImageLayout.Stretch;
            buttonScrcpyDelete.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonScrcpyDelete.FlatAppearance.BorderSize = 0;
            buttonScrcpyDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonScrcpyDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonScrcpyDelete.FlatStyle = FlatStyle.Flat;
            buttonScrcpyDelete.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonScrcpyDelete.Location = new System.Drawing.Point(140, 19);
            buttonScrcpyDelete.Name = "buttonScrcpyDelete";
            buttonScrcpyDelete.Size = new System.Drawing.Size(20, 20);
            buttonScrcpyDelete.TabIndex = 54;
            buttonScrcpyDelete.UseVisualStyleBackColor = false;
            buttonScrcpyDelete.Click += buttonScrcpyDelete_Click;
            // 
            // labelScrcpyInstalled
            // 
            labelScrcpyInstalled.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelScrcpyInstalled.ForeColor = System.Drawing.Color.LimeGreen;
            labelScrcpyInstalled.Location = new System.Drawing.Point(3, 0);
            labelScrcpyInstalled.Name = "labelScrcpyInstalled";
            labelScrcpyInstalled.Size = new System.Drawing.Size(164, 17);
            labelScrcpyInstalled.TabIndex = 28;
            labelScrcpyInstalled.Text = "scrcpy installed";
            labelScrcpyInstalled.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelScrcpyPath
            // 
            labelScrcpyPath.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelScrcpyPath.Location = new System.Drawing.Point(43, 22);
            labelScrcpyPath.Name = "labelScrcpyPath";
            labelScrcpyPath.Size = new System.Drawing.Size(85, 15);
            labelScrcpyPath.TabIndex = 43;
            labelScrcpyPath.Text = "version: ??";
            labelScrcpyPath.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonUpdateScrcpy
            // 
            buttonUpdateScrcpy.BackColor = System.Drawing.Color.Transparent;
            buttonUpdateScrcpy.BackgroundImage = Properties.Resources.refresh11sm;
            buttonUpdateScrcpy.BackgroundImageLayout = ImageLayout.Stretch;
            buttonUpdateScrcpy.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonUpdateScrcpy.FlatAppearance.BorderSize = 0;
            buttonUpdateScrcpy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonUpdateScrcpy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonUpdateScrcpy.FlatStyle = FlatStyle.Flat;
            buttonUpdateScrcpy.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonUpdateScrcpy.Location = new System.Drawing.Point(10, 19);
            buttonUpdateScrcpy.Name = "buttonUpdateScrcpy";
            buttonUpdateScrcpy.Size = new System.Drawing.Size(20, 20);
            buttonUpdateScrcpy.TabIndex = 55;
            buttonUpdateScrcpy.UseVisualStyleBackColor = false;
            buttonUpdateScrcpy.Click += buttonUpdateScrcpy_Click;
            //
            // panelScreenRes
            //
            panelScreenRes.BorderStyle = BorderStyle.FixedSingle;
            panelScreenRes.Controls.Add(labelToolsResolutionWarning);
            panelScreenRes.Controls.Add(buttonToolResetScreen);
            panelScreenRes.Controls.Add(buttonCloseScrResPanel);
            panelScreenRes.Controls.Add(label6);
            panelScreenRes.Controls.Add(buttonToolSetScreenResolution);
            panelScreenRes.Controls.Add(labelToolsDensity);
            panelScreenRes.Controls.Add(labelToolsResolution);
            panelScreenRes.Controls.Add(textBoxResolutionWidth);
            panelScreenRes.Controls.Add(textBoxResolutionHeight);
            panelScreenRes.Controls.Add(textBoxDensity);
            panelScreenRes.Location = new System.Drawing.Point(175, 85);
            panelScreenRes.Name = "panelScreenRes";
            panelScreenRes.Size = new System.Drawing.Size(171, 75);
            panelScreenRes.TabIndex = 30;
            panelScreenRes.Visible = false;
            //
            // labelToolsResolutionWarning
            //
            labelToolsResolutionWarning.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelToolsResolutionWarning.ForeColor = System.Drawing.Color.OrangeRed;
            labelToolsResolutionWarning.Location = new System.Drawing.Point(2, 199);
            labelToolsResolutionWarning.Name = "labelToolsResolutionWarning";
            labelToolsResolutionWarning.Size = new System.Drawing.Size(163, 69);
            labelToolsResolutionWarning.TabIndex = 51;
            labelToolsResolutionWarning.Text = "Select the status bar icons to hide";
            labelToolsResolutionWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // buttonToolResetScreen
            //
            buttonToolResetScreen.BackColor = System.Drawing.Color.Transparent;
            buttonToolResetScreen.Cursor = Cursors.Hand;
            buttonToolResetScreen.FlatAppearance.BorderSize = 0;
            buttonToolResetScreen.FlatStyle = FlatStyle.Flat;
            buttonToolResetScreen.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolResetScreen.ForeColor = System.Drawing.Color.Black;
            buttonToolResetScreen.Location = new System.Drawing.Point(28, 170);
            buttonToolResetScreen.Name = "buttonToolResetScreen";
            buttonToolResetScreen.Size = new System.Drawing.Size(114, 24);
            buttonToolResetScreen.TabIndex = 50;
            buttonToolResetScreen.Text = "Reset";
            buttonToolResetScreen.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            buttonToolResetScreen.UseVisualStyleBackColor = false;
            buttonToolResetScreen.Click += button11_Click;
            //
            // buttonCloseScrResPanel
            //
            buttonCloseScrResPanel.BackColor = System.Drawing.Color.Transparent;
            buttonCloseScrResPanel.BackgroundImage = Properties.Resources.close_white1;
            buttonCloseScrResPanel.BackgroundImageLayout = ImageLayout.Stretch;
            buttonCloseScrResPanel.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonCloseScrResPanel.FlatAppearance.BorderSize = 0;
            buttonCloseScrResPanel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            buttonCloseScrResPanel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            buttonCloseScrResPanel.FlatStyle = FlatStyle.Flat;
            buttonCloseScrResPanel.Font = new Font("Calibri", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonCloseScrResPanel.ForeColor = System.Drawing.Color.White;
            buttonCloseScrResPanel.Location = new System.Drawing.Point(150, 1);
            buttonCloseScrResPanel.Name = "buttonCloseScrResPanel";
            buttonCloseScrResPanel.Size = new System.Drawing.Size(18, 18);
            buttonCloseScrResPanel.TabIndex = 48;
            buttonCloseScrResPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonCloseScrResPanel.UseVisualStyleBackColor = false;
            buttonCloseScrResPanel.Click += buttonCloseScrResPanel_Click;
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 204);
            label6.Location = new System.Drawing.Point(79, 45);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(15, 17);
            label6.TabIndex = 41;
            label6.Text = "x";
            //
            // buttonToolSetScreenResolution
            //
            buttonToolSetScreenResolution.BackColor = System.Drawing.Color.Transparent;
            buttonToolSetScreenResolution.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            buttonToolSetScreenResolution.FlatStyle = FlatStyle.Flat;
            buttonToolSetScreenResolution.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolSetScreenResolution.ForeColor = System.Drawing.Color.Black;
            buttonToolSetScreenResolution.Location = new System.Drawing.Point(28, 136);
            buttonToolSetScreenResolution.Name = "buttonToolSetScreenResolution";
            buttonToolSetScreenResolution.Size = new System.Drawing.Size(114, 32);
            buttonToolSetScreenResolution.TabIndex = 32;
            buttonToolSetScreenResolution.Text = "Set";
            buttonToolSetScreenResolution.UseVisualStyleBackColor = false;
            buttonToolSetScreenResolution.Click += buttonToolSetScreenResolution_Click;
            //
            // labelToolsDensity
            //
            labelToolsDensity.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelToolsDensity.Location = new System.Drawing.Point(5, 77);
            labelToolsDensity.Name = "labelToolsDensity";
            labelToolsDensity.Size = new System.Drawing.Size(161, 17);
            labelToolsDensity.TabIndex = 40;
            labelToolsDensity.Text = "Density";
            labelToolsDensity.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // labelToolsResolution
            //
            labelToolsResolution.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelToolsResolution.Location = new System.Drawing.Point(2, 19);
            labelToolsResolution.Name = "labelToolsResolution";
            labelToolsResolution.Size = new System.Drawing.Size(164, 17);
            labelToolsResolution.TabIndex = 39;
            labelToolsResolution.Text = "Resolution";
            labelToolsResolution.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // textBoxResolutionWidth
            //
            textBoxResolutionWidth.BackColor = System.Drawing.Color.Black;
            textBoxResolutionWidth.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 204);
            textBoxResolutionWidth.ForeColor = System.Drawing.Color.White;
            textBoxResolutionWidth.Location = new System.Drawing.Point(61, 97);
            textBoxResolutionWidth.MaxLength = 3;
            textBoxResolutionWidth.Name = "textBoxResolutionWidth";
            textBoxResolutionWidth.Size = new System.Drawing.Size(48, 23);
            textBoxResolutionWidth.TabIndex = 2;
            textBoxResolutionWidth.TextAlign = HorizontalAlignment.Center;
            //
            // textBoxResolutionHeight
            //
            textBoxResolutionHeight.BackColor = System.Drawing.Color.Black;
            textBoxResolutionHeight.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 204);
            textBoxResolutionHeight.ForeColor = System.Drawing.Color.White;
            textBoxResolutionHeight.Location = new System.Drawing.Point(94, 43);
            textBoxResolutionHeight.MaxLength = 4;
            textBoxResolutionHeight.Name = "textBoxResolutionHeight";
            textBoxResolutionHeight.Size = new System.Drawing.Size(48, 23);
            textBoxResolutionHeight.TabIndex = 1;
            textBoxResolutionHeight.TextAlign = HorizontalAlignment.Center;
            //
            // textBoxDensity
            //
            textBoxDensity.BackColor = System.Drawing.Color.Black;
            textBoxDensity.Font = new Font("Consolas", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 204);
            textBoxDensity.ForeColor = System.Drawing.Color.White;
            textBoxDensity.Location = new System.Drawing.Point(28, 43);
            textBoxDensity.MaxLength = 4;
            textBoxDensity.Name = "textBoxDensity";
            textBoxDensity.Size = new System.Drawing.Size(48, 23);
            textBoxDensity.TabIndex = 0;
            textBoxDensity.TextAlign = HorizontalAlignment.Center;
            //
            // panelStatusBar
            //
            panelStatusBar.BorderStyle = BorderStyle.FixedSingle;
            panelStatusBar.Controls.Add(labelToolStatusBarDesk);
            panelStatusBar.Controls.Add(buttonToolStatusBarReset);
            panelStatusBar.Controls.Add(checkedListStatusItems);
            panelStatusBar.Controls.Add(buttonToolStatusBarHide);
            panelStatusBar.Controls.Add(buttonToolStatusBarClose);
            panelStatusBar.Location = new System.Drawing.Point(164, 183);
            panelStatusBar.Name = "panelStatusBar";
            panelStatusBar.Size = new System.Drawing.Size(199, 121);
            panelStatusBar.TabIndex = 51;
            panelStatusBar.Visible = false;
            //
            // labelToolStatusBarDesk
            //
            labelToolStatusBarDesk.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelToolStatusBarDesk.ForeColor = System.Drawing.Color.OrangeRed;
            labelToolStatusBarDesk.Location = new System.Drawing.Point(9, 19);
            labelToolStatusBarDesk.Name = "labelToolStatusBarDesk";
            labelToolStatusBarDesk.Size = new System.Drawing.Size(174, 43);
            labelToolStatusBarDesk.TabIndex = 43;
            labelToolStatusBarDesk.Text = "Select the status bar icons to hide";
            labelToolStatusBarDesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // buttonToolStatusBarReset
            //
            buttonToolStatusBarReset.BackColor = System.Drawing.Color.Transparent;
            buttonToolStatusBarReset.Cursor = Cursors.Hand;
            buttonToolStatusBarReset.FlatAppearance.BorderSize = 0;
            buttonToolStatusBarReset.FlatStyle = FlatStyle.Flat;
            buttonToolStatusBarReset.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolStatusBarReset.ForeColor = System.Drawing.Color.Black;
            buttonToolStatusBarReset.Location = new System.Drawing.Point(47, 395);
            buttonToolStatusBarReset.Name = "buttonToolStatusBarReset";
            buttonToolStatusBarReset.Size = new System.Drawing.Size(114, 24);
            buttonToolStatusBarReset.TabIndex = 52;
            buttonToolStatusBarReset.Text = "Reset";
            buttonToolStatusBarReset.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            buttonToolStatusBarReset.UseVisualStyleBackColor = false;
            buttonToolStatusBarReset.Click += buttonToolStatusBarReset_Click;
            //
            // checkedListStatusItems
            //
            checkedListStatusItems.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            checkedListStatusItems.FormattingEnabled = true;
            checkedListStatusItems.Items.AddRange(new object[] { "airplane", "alarm clock", "battery", "bluetooth", "camera", "cast", "cdma eri", "clock", "com.samsung.rcs", "data connection", "data saver", "ethernet", "face", "felica lock", "femtoicon", "gesture", "glove", "gps", "headset", "hotspot", "ime", "ims volte", "keyguard wakeup", "knox container", "lbs", "location", "managed profile", "microphone", "mobile", "mute", "nfc", "nfc on", "phone evdo signal", "phone signal", "phone signal second sub", "popup", "power saver", "private mode", "rotate", "safezone", "screen record", "secure", "sensors off", "smart bonding", "smart network", "smart scroll", "speakerphone", "sync active", "sync failing", "toddler", "tty", "volte", "volume", "vowifi", "vpn", "wearable gear", "wifi", "wifi ap", "wifi oxygen", "wifi p2p", "wimax", "zen" });
            checkedListStatusItems.Location = new System.Drawing.Point(14, 67);
            checkedListStatusItems.Name = "checkedListStatusItems";
            checkedListStatusItems.Size = new System.Drawing.Size(170, 284);
            checkedListStatusItems.Sorted = true;
            checkedListStatusItems.TabIndex = 49;
            //
            // buttonToolStatusBarHide
            //
            buttonToolStatusBarHide.BackColor = System.Drawing.Color.Transparent;
            buttonToolStatusBarHide.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            buttonToolStatusBarHide.FlatStyle = FlatStyle.Flat;
            buttonToolStatusBarHide.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolStatusBarHide.ForeColor = System.Drawing.Color.Black;
            buttonToolStatusBarHide.Location = new System.Drawing.Point(47, 357);
            buttonToolStatusBarHide.Name = "buttonToolStatusBarHide";
            buttonToolStatusBarHide.Size = new System.Drawing.Size(114, 32);
            buttonToolStatusBarHide.TabIndex = 51;
            buttonToolStatusBarHide.Text = "Hide";
            buttonToolStatusBarHide.UseVisualStyleBackColor = false;
            buttonToolStatusBarHide.Click += button11_Click_2;
            //
            // buttonToolStatusBarClose
            //
            buttonToolStatusBarClose.BackColor = System.Drawing.Color.Transparent;
            buttonToolStatusBarClose.BackgroundImage = Properties.Resources.close_white1;
            buttonToolStatusBarClose.BackgroundImageLayout = ImageLayout.Stretch;
            buttonToolStatusBarClose.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonToolStatusBarClose.FlatAppearance.BorderSize = 0;
            buttonToolStatusBarClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            buttonToolStatusBarClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            buttonToolStatusBarClose.FlatStyle = FlatStyle.Flat;
            buttonToolStatusBarClose.Font = new Font("Calibri", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolStatusBarClose.ForeColor = System.Drawing.Color.White;
            buttonToolStatusBarClose.Location = new System.Drawing.Point(178, 1);
            buttonToolStatusBarClose.Name = "buttonToolStatusBarClose";
            buttonToolStatusBarClose.Size = new System.Drawing.Size(18, 18);
            buttonToolStatusBarClose.TabIndex = 48;
            buttonToolStatusBarClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonToolStatusBarClose.UseVisualStyleBackColor = false;
            buttonToolStatusBarClose.Click += buttonToolStatusBarClose_Click;
            //
            // buttonScreenClose
            //
            buttonScreenClose.BackColor = System.Drawing.Color.Red;
            buttonScreenClose.BackgroundImage = Properties.Resources.close_white1;
            buttonScreenClose.BackgroundImageLayout = ImageLayout.Stretch;
            buttonScreenClose.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonScreenClose.FlatAppearance.BorderSize = 0;
            buttonScreenClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            buttonScreenClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            buttonScreenClose.FlatStyle = FlatStyle.Flat;
            buttonScreenClose.Font = new Font("Calibri", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonScreenClose.ForeColor = System.Drawing.Color.White;
            buttonScreenClose.Location = new System.Drawing.Point(345, 61);
            buttonScreenClose.Name = "buttonScreenClose";
            buttonScreenClose.Size = new System.Drawing.Size(18, 18);
            buttonScreenClose.TabIndex = 53;
            buttonScreenClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonScreenClose.UseVisualStyleBackColor = false;
            buttonScreenClose.Visible = false;
            //
            // buttonScrcpyCam
            //
            buttonScrcpyCam.BackColor = System.Drawing.Color.White;
            buttonScrcpyCam.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonScrcpyCam.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonScrcpyCam.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonScrcpyCam.FlatStyle = FlatStyle.Flat;
            buttonScrcpyCam.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonScrcpyCam.Location = new System.Drawing.Point(371, 175);
            buttonScrcpyCam.Name = "buttonScrcpyCam";
            buttonScrcpyCam.Size = new System.Drawing.Size(44, 26);
            buttonScrcpyCam.TabIndex = 31;
            buttonScrcpyCam.Text = "Cam";
            buttonScrcpyCam.UseVisualStyleBackColor = false;
            //
            // buttonToolsMenu
            //
            buttonToolsMenu.BackColor = System.Drawing.Color.White;
            buttonToolsMenu.BackgroundImage = Properties.Resources.android_menu;
            buttonToolsMenu.BackgroundImageLayout = ImageLayout.Stretch;
            buttonToolsMenu.Cursor = Cursors.Hand;
            buttonToolsMenu.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonToolsMenu.FlatAppearance.BorderSize = 0;
            buttonToolsMenu.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonToolsMenu.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonToolsMenu.FlatStyle = FlatStyle.Flat;
            buttonToolsMenu.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolsMenu.Location = new System.Drawing.Point(308, 499);
            buttonToolsMenu.Name = "buttonToolsMenu";
            buttonToolsMenu.Size = new System.Drawing.Size(26, 26);
            buttonToolsMenu.TabIndex = 30;
            buttonToolsMenu.UseVisualStyleBackColor = false;
            //
            // buttonToolsHome
            //
            buttonToolsHome.BackColor = System.Drawing.Color.White;
            buttonToolsHome.BackgroundImage = Properties.Resources.android_home;
            buttonToolsHome.BackgroundImageLayout = ImageLayout.Stretch;
            buttonToolsHome.Cursor = Cursors.Hand;
            buttonToolsHome.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonToolsHome.FlatAppearance.BorderSize = 0;
            buttonToolsHome.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonToolsHome.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonToolsHome.FlatStyle = FlatStyle.Flat;
            buttonToolsHome.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolsHome.Location = new System.Drawing.Point(251, 499);
            buttonToolsHome.Name = "buttonToolsHome";
            buttonToolsHome.Size = new System.Drawing.Size(26, 26);
            buttonToolsHome.TabIndex = 29;
            buttonToolsHome.UseVisualStyleBackColor = false;
            //
            // labelScrcpyVersion
            //
            labelScrcpyVersion.BackColor = System.Drawing.Color.DimGray;
            labelScrcpyVersion.FlatStyle = FlatStyle.Flat;
            labelScrcpyVersion.Font = new Font("Calibri", 18F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelScrcpyVersion.ForeColor = System.Drawing.Color.White;
            labelScrcpyVersion.Location = new System.Drawing.Point(178, 163);
            labelScrcpyVersion.Name = "labelScrcpyVersion";
            labelScrcpyVersion.Size = new System.Drawing.Size(171, 106);
            labelScrcpyVersion.TabIndex = 28;
            labelScrcpyVersion.Text = "ANDROID";
            labelScrcpyVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // buttonReboot
            buttonReboot.BackColor = System.Drawing.Color.Transparent;
            buttonReboot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            buttonReboot.FlatStyle = FlatStyle.Flat;
            buttonReboot.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonReboot.ForeColor = System.Drawing.Color.Black;
            buttonReboot.Location = new System.Drawing.Point(2, 368);
            buttonReboot.Name = "buttonReboot";
            buttonReboot.Size = new System.Drawing.Size(119, 50);
            buttonReboot.TabIndex = 16;
            buttonReboot.Text = "Перезагрузка";
            buttonReboot.UseVisualStyleBackColor = false;
            buttonReboot.Click += buttonReboot_Click;
            // comboBoxReboot
            comboBoxReboot.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            comboBoxReboot.BorderColor = System.Drawing.Color.Cyan;
            comboBoxReboot.DisplayMember = "0";
            comboBoxReboot.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxReboot.FlatStyle = FlatStyle.Flat;
            comboBoxReboot.Font = new Font("Lucida Console", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            comboBoxReboot.ForeColor = System.Drawing.Color.Cyan;
            comboBoxReboot.Items.AddRange(new object[] { "system", "recovery", "bootloader", "download", "power off" });
            comboBoxReboot.Location = new System.Drawing.Point(3, 394);
            comboBoxReboot.Name = "comboBoxReboot";
            comboBoxReboot.Size = new System.Drawing.Size(118, 21);
            comboBoxReboot.TabIndex = 17;
            comboBoxReboot.SelectedIndexChanged += comboBoxReboot_SelectedIndexChanged;
            //
            // buttonToolsCapture
            //
            buttonToolsCapture.BackColor = System.Drawing.Color.Transparent;
            buttonToolsCapture.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            buttonToolsCapture.FlatStyle = FlatStyle.Flat;
            buttonToolsCapture.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolsCapture.ForeColor = System.Drawing.Color.Black;
            buttonToolsCapture.Location = new System.Drawing.Point(28, 198);
            buttonToolsCapture.Name = "buttonToolsCapture";
            buttonToolsCapture.Size = new System.Drawing.Size(100, 50);
            buttonToolsCapture.TabIndex = 26;
            buttonToolsCapture.Text = "Capture video";
            buttonToolsCapture.UseVisualStyleBackColor = false;
            buttonToolsCapture.Visible = false;
            buttonToolsCapture.Click += buttonToolsCapture_Click;
            //
            // buttonToolsBack
            //
            buttonToolsBack.BackColor = System.Drawing.Color.White;
            buttonToolsBack.BackgroundImage = Properties.Resources.android_back;
            buttonToolsBack.BackgroundImageLayout = ImageLayout.Stretch;
            buttonToolsBack.Cursor = Cursors.Hand;
            buttonToolsBack.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonToolsBack.FlatAppearance.BorderSize = 0;
            buttonToolsBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonToolsBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonToolsBack.FlatStyle = FlatStyle.Flat;
            buttonToolsBack.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolsBack.Location = new System.Drawing.Point(195, 499);
            buttonToolsBack.Name = "buttonToolsBack";
            buttonToolsBack.Size = new System.Drawing.Size(26, 26);
            buttonToolsBack.TabIndex = 23;
            buttonToolsBack.UseVisualStyleBackColor = false;
            //
            // buttonToolsShowScreenRes
            //
            buttonToolsShowScreenRes.BackColor = System.Drawing.Color.White;
            buttonToolsShowScreenRes.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonToolsShowScreenRes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonToolsShowScreenRes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonToolsShowScreenRes.FlatStyle = FlatStyle.Flat;
            buttonToolsShowScreenRes.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolsShowScreenRes.Location = new System.Drawing.Point(47, 122);
            buttonToolsShowScreenRes.Name = "buttonToolsShowScreenRes";
            buttonToolsShowScreenRes.Size = new System.Drawing.Size(100, 50);
            buttonToolsShowScreenRes.TabIndex = 22;
            buttonToolsShowScreenRes.Text = "Screeen Resolution";
            buttonToolsShowScreenRes.UseVisualStyleBackColor = false;
            buttonToolsShowScreenRes.Click += button15_Click;
            //
            // buttonToolsStatusBar
            //
            buttonToolsStatusBar.BackColor = System.Drawing.Color.White;
            buttonToolsStatusBar.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonToolsStatusBar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonToolsStatusBar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonToolsStatusBar.FlatStyle = FlatStyle.Flat;
            buttonToolsStatusBar.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonToolsStatusBar.Location = new System.Drawing.Point(47, 66);
            buttonToolsStatusBar.Name = "buttonToolsStatusBar";
            buttonToolsStatusBar.Size = new System.Drawing.Size(100, 50);
            buttonToolsStatusBar.TabIndex = 21;
            buttonToolsStatusBar.Text = "status bar icons";
            buttonToolsStatusBar.UseVisualStyleBackColor = false;
            buttonToolsStatusBar.Click += buttonToolsStatusBar_Click;
            //
            // buttonScrcpyVolDown
            //
            buttonScrcpyVolDown.BackColor = System.Drawing.Color.White;
            buttonScrcpyVolDown.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonScrcpyVolDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonScrcpyVolDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonScrcpyVolDown.FlatStyle = FlatStyle.Flat;
            buttonScrcpyVolDown.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonScrcpyVolDown.Location = new System.Drawing.Point(371, 98);
            buttonScrcpyVolDown.Name = "buttonScrcpyVolDown";
            buttonScrcpyVolDown.Size = new System.Drawing.Size(44, 26);
            buttonScrcpyVolDown.TabIndex = 10;
            buttonScrcpyVolDown.Text = "vol -";
            buttonScrcpyVolDown.UseVisualStyleBackColor = false;
            //
            // buttonScreenshot
            //
            buttonScreenshot.BackColor = System.Drawing.Color.Transparent;
            buttonScreenshot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            buttonScreenshot.FlatStyle = FlatStyle.Flat;
            buttonScreenshot.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonScreenshot.ForeColor = System.Drawing.Color.Black;
            buttonScreenshot.Location = new System.Drawing.Point(46, 287);
            buttonScreenshot.Name = "buttonScreenshot";
            buttonScreenshot.Size = new System.Drawing.Size(100, 50);
            buttonScreenshot.TabIndex = 15;
            buttonScreenshot.Text = "PrintScreen";
            buttonScreenshot.UseVisualStyleBackColor = false;
            buttonScreenshot.Click += buttonScreenshot_Click;
            //
            // buttonScrcpyVolUp
            //
            buttonScrcpyVolUp.BackColor = System.Drawing.Color.White;
            buttonScrcpyVolUp.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonScrcpyVolUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonScrcpyVolUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonScrcpyVolUp.FlatStyle = FlatStyle.Flat;
            buttonScrcpyVolUp.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonScrcpyVolUp.Location = new System.Drawing.Point(371, 66);
            buttonScrcpyVolUp.Name = "buttonScrcpyVolUp";
            buttonScrcpyVolUp.Size = new System.Drawing.Size(44, 26);
            buttonScrcpyVolUp.TabIndex = 9;
            buttonScrcpyVolUp.Text = "vol +";
            buttonScrcpyVolUp.UseVisualStyleBackColor = false;
            //
            // buttonScrcpyPow
            //
            buttonScrcpyPow.BackColor = System.Drawing.Color.White;
            buttonScrcpyPow.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonScrcpyPow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonScrcpyPow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonScrcpyPow.FlatStyle = FlatStyle.Flat;
            buttonScrcpyPow.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonScrcpyPow.Location = new System.Drawing.Point(371, 130);
            buttonScrcpyPow.Name = "buttonScrcpyPow";
            buttonScrcpyPow.Size = new System.Drawing.Size(44, 26);
            buttonScrcpyPow.TabIndex = 7;
            buttonScrcpyPow.Text = "Pow";
            buttonScrcpyPow.UseVisualStyleBackColor = false;
            buttonScrcpyPow.Click += button6_Click_1;
            //
            // buttonScrcpyAudio
            buttonScrcpyAudio.BackColor = System.Drawing.Color.DimGray;
            buttonScrcpyAudio.BackgroundImageLayout = ImageLayout.Stretch;
            buttonScrcpyAudio.Cursor = Cursors.Hand;
            buttonScrcpyAudio.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            buttonScrcpyAudio.FlatAppearance.BorderSize = 2;
            buttonScrcpyAudio.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            buttonScrcpyAudio.FlatStyle = FlatStyle.Flat;
            buttonScrcpyAudio.Location = new System.Drawing.Point(157, 58);
            buttonScrcpyAudio.Name = "buttonScrcpyAudio";
            buttonScrcpyAudio.Size = new System.Drawing.Size(208, 435);
            buttonScrcpyAudio.TabIndex = 19;
            buttonScrcpyAudio.UseVisualStyleBackColor = false;
            buttonScrcpyAudio.Click += buttonDeviceScreen_Click;
            //
            // buttonScrcpyDeviceBody
            buttonScrcpyDeviceBody.BackColor = System.Drawing.Color.Transparent;
            buttonScrcpyDeviceBody.BackgroundImage = Properties.Resources.device_vertical1;
            buttonScrcpyDeviceBody.BackgroundImageLayout = ImageLayout.Stretch;
            buttonScrcpyDeviceBody.Cursor = Cursors.Default;
            buttonScrcpyDeviceBody.FlatAppearance.BorderSize = 0;
            buttonScrcpyDeviceBody.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            buttonScrcpyDeviceBody.FlatStyle = FlatStyle.Flat;
            buttonScrcpyDeviceBody.Location = new System.Drawing.Point(134, 11);
            buttonScrcpyDeviceBody.Name = "buttonScrcpyDeviceBody";
            buttonScrcpyDeviceBody.Size = new System.Drawing.Size(253, 523);
            buttonScrcpyDeviceBody.TabIndex = 20;
            buttonScrcpyDeviceBody.UseVisualStyleBackColor = false;
            // 
            // button20
            // 
            button20.BackColor = System.Drawing.Color.White;
            button20.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            button20.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            button20.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            button20.FlatStyle = FlatStyle.Flat;
            button20.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            button20.Location = new System.Drawing.Point(1028, 453);
            button20.Name = "button20";
            button20.Size = new System.Drawing.Size(95, 43);
            button20.TabIndex = 27;
            button20.Text = "Load data";
            button20.UseVisualStyleBackColor = false;
            button20.Visible = false;
            // 
            // buttonScrcpyInstall
            // 
            buttonScrcpyInstall.BackColor = System.Drawing.Color.White;
            buttonScrcpyInstall.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonScrcpyInstall.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonScrcpyInstall.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonScrcpyInstall.FlatStyle = FlatStyle.Flat;
            buttonScrcpyInstall.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonScrcpyInstall.Location = new System.Drawing.Point(1006, 502);
            buttonScrcpyInstall.Name = "buttonScrcpyInstall";
            buttonScrcpyInstall.Size = new System.Drawing.Size(119, 35);
            buttonScrcpyInstall.TabIndex = 27;
            buttonScrcpyInstall.Text = "Install Scrcpy";
            buttonScrcpyInstall.UseVisualStyleBackColor = false;
            buttonScrcpyInstall.Visible = false;
            buttonScrcpyInstall.Click += button22_Click;
            // 
            // tabPageConsole
            // 
            tabPageConsole.BackColor = System.Drawing.Color.Transparent;
            tabPageConsole.Controls.Add(panelDeviceInfo);
            tabPageConsole.Location = new System.Drawing.Point(4, 30);
            tabPageConsole.Name = "tabPageConsole";
            tabPageConsole.Padding = new Padding(3);
            tabPageConsole.Size = new System.Drawing.Size(1175, 580);
            tabPageConsole.TabIndex = 1;
            tabPageConsole.Text = "Command line";
            // 
            // panelDeviceInfo
            // 
            panelDeviceInfo.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            panelDeviceInfo.Controls.Add(panelConsoleSearch);
            panelDeviceInfo.Controls.Add(panelLogCat);
            panelDeviceInfo.Controls.Add(consoleOutput);
            panelDeviceInfo.Controls.Add(panelIpHistory);
            panelDeviceInfo.Controls.Add(panelSearch);
            panelDeviceInfo.ForeColor = System.Drawing.Color.Cyan;
            panelDeviceInfo.Location = new System.Drawing.Point(2, 0);
            panelDeviceInfo.Name = "panelDeviceInfo";
            panelDeviceInfo.Size = new System.Drawing.Size(1173, 556);
            panelDeviceInfo.TabIndex = 10;
            // 
            // panelConsoleSearch
            // 
            panelConsoleSearch.BackColor = System.Drawing.Color.White;
            panelConsoleSearch.Controls.Add(buttonConsoleSearchNext);
            panelConsoleSearch.Controls.Add(labelConsoleSearchCount);
            panelConsoleSearch.Controls.Add(buttonConsoleSearchPrev);
            panelConsoleSearch.Controls.Add(buttonConsoleSearchClose);
            panelConsoleSearch.Controls.Add(textBoxConsoleSearch);
            panelConsoleSearch.Controls.Add(buttonConsoleSearchApply);
            panelConsoleSearch.Location = new System.Drawing.Point(797, 309);
            panelConsoleSearch.Name = "panelConsoleSearch";
            panelConsoleSearch.Size = new System.Drawing.Size(365, 109);
            panelConsoleSearch.TabIndex = 14;
            panelConsoleSearch.Visible = false;
            panelConsoleSearch.Paint += panelLogCat_Paint_1;
            // 
            // buttonConsoleSearchNext
            // 
            buttonConsoleSearchNext.BackColor = System.Drawing.Color.Transparent;
            buttonConsoleSearchNext.FlatAppearance.BorderSize = 0;
            buttonConsoleSearchNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            buttonConsoleSearchNext.FlatStyle = FlatStyle.Flat;
            buttonConsoleSearchNext.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonConsoleSearchNext.ForeColor = System.Drawing.Color.Black;
            buttonConsoleSearchNext.Location = new System.Drawing.Point(233, 69);
            buttonConsoleSearchNext.Name = "buttonConsoleSearchNext";
            buttonConsoleSearchNext.Size = new System.Drawing.Size(118, 35);
            buttonConsoleSearchNext.TabIndex = 47;
            buttonConsoleSearchNext.Text = ">";
            buttonConsoleSearchNext.UseVisualStyleBackColor = false;
            buttonConsoleSearchNext.Click += buttonConsoleSearchNext_Click;
            // 
            // labelConsoleSearchCount
            // 
            labelConsoleSearchCount.BackColor = System.Drawing.Color.Transparent;
            labelConsoleSearchCount.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelConsoleSearchCount.ForeColor = System.Drawing.SystemColors.ControlText;
            labelConsoleSearchCount.Location = new System.Drawing.Point(32, 12);
            labelConsoleSearchCount.Name = "labelConsoleSearchCount";
            labelConsoleSearchCount.Size = new System.Drawing.Size(294, 22);
            labelConsoleSearchCount.TabIndex = 22;
            labelConsoleSearchCount.Text = "0/0";
            labelConsoleSearchCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonConsoleSearchPrev
            // 
            buttonConsoleSearchPrev.BackColor = System.Drawing.Color.Transparent;
            buttonConsoleSearchPrev.FlatAppearance.BorderSize = 0;
            buttonConsoleSearchPrev.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            buttonConsoleSearchPrev.FlatStyle = FlatStyle.Flat;
            buttonConsoleSearchPrev.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonConsoleSearchPrev.ForeColor = System.Drawing.Color.Black;
            buttonConsoleSearchPrev.Location = new System.Drawing.Point(15, 69);
            buttonConsoleSearchPrev.Name = "buttonConsoleSearchPrev";
            buttonConsoleSearchPrev.Size = new System.Drawing.Size(118, 35);
            buttonConsoleSearchPrev.TabIndex = 48;
            buttonConsoleSearchPrev.Text = "<";
            buttonConsoleSearchPrev.UseVisualStyleBackColor = false;
            buttonConsoleSearchPrev.Click += buttonConsoleSearchPrev_Click;
            // 
            // buttonConsoleSearchClose
            // 
            buttonConsoleSearchClose.BackColor = System.Drawing.Color.Transparent;
            buttonConsoleSearchClose.FlatAppearance.BorderSize = 0;
            buttonConsoleSearchClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            buttonConsoleSearchClose.FlatStyle = FlatStyle.Flat;
            buttonConsoleSearchClose.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonConsoleSearchClose.ForeColor = System.Drawing.Color.Black;
            buttonConsoleSearchClose.Location = new System.Drawing.Point(330, 2);
            buttonConsoleSearchClose.Name = "buttonConsoleSearchClose";
            buttonConsoleSearchClose.Size = new System.Drawing.Size(33, 30);
            buttonConsoleSearchClose.TabIndex = 49;
            buttonConsoleSearchClose.Text = "x";
            buttonConsoleSearchClose.UseVisualStyleBackColor = false;
            buttonConsoleSearchClose.Click += buttonConsoleSearchClose_Click;
            // 
            // textBoxConsoleSearch
            // 
            textBoxConsoleSearch.BackColor = System.Drawing.Color.Silver;
            textBoxConsoleSearch.BorderStyle = BorderStyle.FixedSingle;
            textBoxConsoleSearch.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            textBoxConsoleSearch.ForeColor = System.Drawing.Color.Black;
            textBoxConsoleSearch.Location = new System.Drawing.Point(15, 37);
            textBoxConsoleSearch.MaxLength = 200;
            textBoxConsoleSearch.Name = "textBoxConsoleSearch";
            textBoxConsoleSearch.Size = new System.Drawing.Size(336, 26);
            textBoxConsoleSearch.TabIndex = 45;
            textBoxConsoleSearch.KeyDown += textBoxConsoleSearch_KeyDown;
            // 
            // buttonConsoleSearchApply
            // 
            buttonConsoleSearchApply.BackColor = System.Drawing.Color.Transparent;
            buttonConsoleSearchApply.FlatAppearance.BorderSize = 0;
            buttonConsoleSearchApply.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            buttonConsoleSearchApply.FlatStyle = FlatStyle.Flat;
            buttonConsoleSearchApply.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonConsoleSearchApply.ForeColor = System.Drawing.Color.Black;
            buttonConsoleSearchApply.Location = new System.Drawing.Point(136, 69);
            buttonConsoleSearchApply.Name = "buttonConsoleSearchApply";
            buttonConsoleSearchApply.Size = new System.Drawing.Size(97, 35);
            buttonConsoleSearchApply.TabIndex = 46;
            buttonConsoleSearchApply.Text = "Search";
            buttonConsoleSearchApply.UseVisualStyleBackColor = false;
            buttonConsoleSearchApply.Click += buttonConsoleSearchApply_Click;
            // 
            // panelLogCat
            // 
            panelLogCat.BackColor = System.Drawing.Color.Transparent;
            panelLogCat.Controls.Add(checkBoxLogCatToFile);
            panelLogCat.Controls.Add(buttonLogCatStop);
            panelLogCat.Controls.Add(checkedListBoxLogcatKeys);
            panelLogCat.Controls.Add(buttonLogCat);
            panelLogCat.Location = new System.Drawing.Point(797, 73);
            panelLogCat.Name = "panelLogCat";
            panelLogCat.Size = new System.Drawing.Size(256, 192);
            panelLogCat.TabIndex = 12;
            panelLogCat.Visible = false;
            panelLogCat.Paint += panelLogCat_Paint_1;
            // 
            // checkBoxLogCatToFile
            // 
            checkBoxLogCatToFile.AutoSize = true;
            checkBoxLogCatToFile.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            checkBoxLogCatToFile.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxLogCatToFile.Location = new System.Drawing.Point(16, 149);
            checkBoxLogCatToFile.Name = "checkBoxLogCatToFile";
            checkBoxLogCatToFile.Size = new System.Drawing.Size(138, 19);
            checkBoxLogCatToFile.TabIndex = 13;
            checkBoxLogCatToFile.Text = "Save log to file";
            checkBoxLogCatToFile.UseVisualStyleBackColor = true;
            checkBoxLogCatToFile.CheckedChanged += CheckBoxLogCatToFile_CheckedChanged;
            // 
            // buttonLogCatStop
            // 
            buttonLogCatStop.BackColor = System.Drawing.Color.Transparent;
            buttonLogCatStop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            buttonLogCatStop.FlatStyle = FlatStyle.Flat;
            buttonLogCatStop.Font = new Font("Consolas", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonLogCatStop.ForeColor = System.Drawing.Color.OrangeRed;
            buttonLogCatStop.Location = new System.Drawing.Point(153, 63);
            buttonLogCatStop.Name = "buttonLogCatStop";
            buttonLogCatStop.Size = new System.Drawing.Size(86, 43);
            buttonLogCatStop.TabIndex = 12;
            buttonLogCatStop.Text = "Stop";
            buttonLogCatStop.UseVisualStyleBackColor = false;
            buttonLogCatStop.Click += button2_Click;
            // 
            // checkedListBoxLogcatKeys
            // 
            checkedListBoxLogcatKeys.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            checkedListBoxLogcatKeys.BorderStyle = BorderStyle.None;
            checkedListBoxLogcatKeys.CheckOnClick = true;
            checkedListBoxLogcatKeys.ColumnWidth = 120;
        }
    }
}
