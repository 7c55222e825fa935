/*
 * Dialog that protects the adb key with a new password or adopts an existing encrypted key file.
 * Create accepts the password only when both boxes match and are non-empty. It stores the outcome
 * of AdbKeyStore.BackupAdbKey in BackupEnabled and saves the default encrypted key path. The
 * existing-key button saves the chosen file as the settings path and opens AdbKeyDialog. A
 * successful login there deletes the plain key files and closes this form; any other result
 * restores the previous path.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AdbAppControl.Infrastructure;
using static AdbAppControl.Localisation;

namespace AdbAppControl.AdbKeys
{
    public class FormKeyProtector : Form
    {
        private IContainer components;
        private TextBox textBoxPass;
        private TextBox textBoxPassConfirm;
        private Label label1;
        private Label label2;
        private Button button1;
        private Label label3;
        private Button buttonHowIt;
        private Button button2;
        private OpenFileDialog openFileDialogKey;

        /// <summary>
        /// SetLocale and SetColorTheme must follow InitializeComponent, which creates the controls
        /// they change and sets the default texts they replace.
        /// </summary>
        public FormKeyProtector()
        {
            InitializeComponent();
            SetLocale();
            SetColorTheme();
        }

        private void SetColorTheme()
        {
            ThemeColors.SetControlForeColor(this, typeof(Label), ThemeColors.Instance.TextBoxForeColor);
            BackColor = ThemeColors.Instance.TextBoxBackColor;

            ThemeColors.SetButtonColor(button1);

            buttonHowIt.ForeColor = ThemeColors.Instance.TextBoxForeColor;
            buttonHowIt.FlatAppearance.MouseOverBackColor = ThemeColors.Instance.ButtonOverColor;

            ThemeColors.SetButtonColor(button2,
                ThemeColors.Instance.TextBoxForeColor,
                Color.Transparent,
                ThemeColors.Instance.ButtonOverColor,
                ThemeColors.Instance.ButtonDownColor);
        }

        private void SetLocale()
        {
            label1.Text = Locale.Lbl_AdbKey_Protect_NewPassword;
            label2.Text = Locale.Lbl_AdbKey_Protect_ConfirmPassword;
            label3.Text = Locale.Lbl_AdbKey_Protect;

            button1.Text = Locale.Btn_AdbKey_Protect;
            button2.Text = Locale.Btn_AdbKey_Protect_Load_Key;
            buttonHowIt.Text = Locale.Txt_Want_Know_More;
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            if (textBoxPass.Text == textBoxPassConfirm.Text && textBoxPass.Text.Length > 0)
            {
                // With no plain key yet, the adb server is stopped and started again with devices
                // before the backup; if the key is still missing afterwards, BackupAdbKey returns
                // false.
                if (!File.Exists(AdbKeyStore.AdbKeyPath))
                {
                    AdbIO.AdbShell.ExecuteCommand("kill-server", false);
                    AdbIO.AdbShell.ExecuteCommand("devices", false);
                }
                // A backup that failed leaves the plain key and protects nothing.
                AdbKeyStore.BackupEnabled = AdbKeyStore.BackupAdbKey(textBoxPass.Text);
                // The default path is saved whether or not the backup succeeded, replacing any
                // path chosen earlier through an existing key.
                Settings.EncryptedKeyPath = AdbKeyStore._adbEncryptedKeyPathDefault;
                Close();
            }
            else
            {
                MessageBox.Show(Locale.Msg_AdbKey_Protect_Passwords_Not_Equal);
            }
        }

        /// <summary>
        /// Wired to buttonHowIt, not button2; a failure to open the documentation link is ignored.
        /// </summary>
        private void Button2_Click(object s, EventArgs e)
        {
            try
            {
                Process.Start(Locale.Url_Documentation);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Wired to button2; cancelling the file dialog changes nothing.
        /// </summary>
        private void Button2_Click_1(object sender, EventArgs e)
        {
            if (openFileDialogKey.ShowDialog() == DialogResult.OK)
            {
                LoadExistingKey();
            }
        }

        private void LoadExistingKey()
        {
            // AdbEncryptedKeyPath prefers the saved path over its fallback, so the chosen file is
            // saved for the dialog. A login keeps it saved; otherwise the previous path is put back.
            var path = Settings.EncryptedKeyPath;
            Settings.EncryptedKeyPath = openFileDialogKey.FileName;
            var f = new AdbKeyDialog();
            f.ShowDialog();
            f.Dispose();
            // LoggedIn is read after Dispose, so it must be a plain property of the form object
            // rather than one that depends on its controls.
            if (f.LoggedIn)
            {
                AdbIO.AdbShell.ExecuteCommand("devices", false);
                AdbKeyStore.DeleteAdbKeyFiles();
                AdbKeyStore.BackupEnabled = true;
                Close();
            }
            else
            {
                // A null previous path is saved as an empty string; File.Exists is false for it,
                // so AdbEncryptedKeyPath falls back to its default.
                Settings.EncryptedKeyPath = path ?? "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The texts set here are defaults that SetLocale overwrites; button clicks are wired only
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            textBoxPass = new TextBox();
            textBoxPassConfirm = new TextBox();
            label1 = new Label();
            label2 = new Label();
            button1 = new Button();
            label3 = new Label();
            buttonHowIt = new Button();
            button2 = new Button();
            openFileDialogKey = new OpenFileDialog();
            SuspendLayout();
            textBoxPass.Font = new Font("Tahoma", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            textBoxPass.Location = new Point(15, 101);
            textBoxPass.MaxLength = 50;
            textBoxPass.Name = "textBoxPass";
            textBoxPass.PasswordChar = '*';
            textBoxPass.Size = new Size(317, 30);
            textBoxPass.TabIndex = 1;
            textBoxPassConfirm.Font = new Font("Tahoma", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            textBoxPassConfirm.Location = new Point(15, 158);
            textBoxPassConfirm.MaxLength = 50;
            textBoxPassConfirm.Name = "textBoxPassConfirm";
            textBoxPassConfirm.PasswordChar = '*';
            textBoxPassConfirm.Size = new Size(317, 30);
            textBoxPassConfirm.TabIndex = 2;
            label1.AutoSize = true;
            label1.Location = new Point(12, 85);
            label1.Name = "label1";
            label1.Size = new Size(78, 13);
            label1.TabIndex = 1;
            label1.Text = "New Password";
            label2.AutoSize = true;
            label2.Location = new Point(12, 142);
            label2.Name = "label2";
            label2.Size = new Size(113, 13);
            label2.TabIndex = 2;
            label2.Text = "Confirm new passowrd";
            button1.BackColor = Color.SteelBlue;
            button1.FlatAppearance.BorderColor = Color.SteelBlue;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            button1.ForeColor = Color.White;
            button1.Location = new Point(192, 227);
            button1.Name = "button1";
            button1.Size = new Size(140, 52);
            button1.TabIndex = 3;
            button1.Text = "Create";
            button1.UseVisualStyleBackColor = false;
            button1.Click += Button1_Click;
            label3.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            label3.ForeColor = Color.Black;
            label3.Location = new Point(12, 9);
            label3.Name = "label3";
            label3.Size = new Size(331, 76);
            label3.TabIndex = 0;
            label3.Text = "Create a password that you will need to enter each time to access";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            buttonHowIt.BackColor = Color.Transparent;
            buttonHowIt.FlatAppearance.BorderColor = Color.SteelBlue;
            buttonHowIt.FlatAppearance.BorderSize = 0;
            buttonHowIt.FlatStyle = FlatStyle.Flat;
            buttonHowIt.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            buttonHowIt.ForeColor = Color.Black;
            buttonHowIt.Location = new Point(12, 194);
            buttonHowIt.Name = "buttonHowIt";
            buttonHowIt.Size = new Size(320, 27);
            buttonHowIt.TabIndex = 4;
            buttonHowIt.Text = "How is it works?";
            buttonHowIt.UseVisualStyleBackColor = false;
            buttonHowIt.Click += Button2_Click;
            button2.BackColor = Color.Transparent;
            button2.FlatAppearance.BorderColor = Color.SteelBlue;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            button2.ForeColor = Color.SteelBlue;
            button2.Location = new Point(15, 228);
            button2.Name = "button2";
            button2.Size = new Size(140, 51);
            button2.TabIndex = 5;
            button2.Text = "Use an existing key";
            button2.UseVisualStyleBackColor = false;
            button2.Click += Button2_Click_1;
            openFileDialogKey.FileName = "adb.key";
            openFileDialogKey.Filter = "ADB Key File (*.key)|*.key|All Files|*.*";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(349, 291);
            Controls.Add(button2);
            Controls.Add(buttonHowIt);
            Controls.Add(label3);
            Controls.Add(button1);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(textBoxPassConfirm);
            Controls.Add(textBoxPass);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormKeyProtector";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ADB Key Protector";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
