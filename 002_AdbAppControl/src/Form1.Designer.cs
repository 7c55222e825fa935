using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdbAppControl
{
    public partial class Form1
    {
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
