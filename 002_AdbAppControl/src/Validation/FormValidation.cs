/*
 * Shows a captcha dialog that applies localised text and theme colours on load, sometimes swaps
 * the refresh and help buttons, and shows an image from Captcha. Entering 3 to 10 characters
 * enables the enter button, and Return or a click sends the text through Captcha.SendCodeToServer.
 * Acceptance sets IsAuthorized and closes the form. A rejected code clears the input and loads a
 * new image. Captcha.ValidationFailed or a missing image shows a message and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AdbAppControl.Infrastructure;

namespace AdbAppControl.Validation
{
    public class FormValidation : Form
    {
        private Localisation Locale;
        private System.ComponentModel.IContainer components = null;
        private Panel panelCaptcha;
        private Label labelDesc;
        private Panel panel1;
        private Label labelC5;
        private Label labelC1;
        private Label labelC4;
        private Label labelC2;
        private Label labelC3;
        private ComboBox comboBox3;
        private ComboBox comboBox2;
        private ComboBox comboBox1;
        private Button buttonGo;
        private Label labelTitle;
        private Label labelC6;
        private PictureBox pictureBox1;
        private Button buttonRefresh;
        private TextBox textBox1;
        private ToolTip toolTip1;
        private Label label1;
        private Button buttonHelp;

        public FormValidation()
        {
            InitializeComponent();
            // Starts false, so any way of closing the dialog other than an accepted code leaves it
            // unauthorised.
            IsAuthorized = false;
            Locale = Localisation.Locale;
            Icon = Properties.Resources.ADAC;
        }

        public bool IsAuthorized { get; set; }

        private void FormValidation_Load(object sender, EventArgs e)
        {
            labelTitle.Text = Locale.Captcha_Title;
            labelDesc.Text = Locale.Captcha_Description;
            label1.Text = Locale.Captcha_Title_Extended;
            buttonGo.Text = Locale.Captcha_Btn_Enter;
            buttonGo.BackColor = ThemeColors.Instance.HeaderBackColor;
            buttonGo.ForeColor = ThemeColors.Instance.HeaderForeColor;
            buttonRefresh.BackColor = ThemeColors.Instance.PanelBackColor;
            buttonHelp.BackColor = ThemeColors.Instance.PanelBackColor;
            BackColor = ThemeColors.Instance.PanelBackColor;
            Text = Locale.Captcha_Head;
            toolTip1.SetToolTip(buttonRefresh, Locale.Captcha_Btn_Refresh);
            toolTip1.SetToolTip(buttonHelp, Locale.Menu_Top_Descr_Help);
            // Next(0,2) returns 0 or 1, so about half the time the refresh and help buttons trade
            // positions.
            if (new Random().Next(0,2) == 1)
            {
                var tmpL = buttonRefresh.Left;
                var tmpT = buttonRefresh.Top;
                buttonRefresh.Left = buttonHelp.Left;
                buttonRefresh.Top = buttonHelp.Top;
                buttonHelp.Left = tmpL;
                buttonHelp.Top = tmpT;
            }
            // The refresh button starts disabled in the layout and is enabled 3000 ms after load.
            RefreshTimer(buttonRefresh, 3000);
            LoadImage();
        }

        private void ButtonGo_Click(object sender, EventArgs e)
        {
            // The same 3 to 10 character range TextBox1_TextChanged uses; for example, a
            // 2-character entry returns without any server call.
            if (textBox1.Text.Length > 10 || textBox1.Text.Length < 3)
            {
                return;
            }
            var validated = Captcha.SendCodeToServer(textBox1.Text);
            // Both must hold: a true result with ValidationFailed set is still treated as a ban
            // below.
            if (validated && !Captcha.ValidationFailed)
            {
                IsAuthorized = true;
                Close();
            }
            else 
            {
                if (Captcha.ValidationFailed)
                {
                    MessageBox.Show(Locale.Captcha_Msg_Validation_Banned, Locale.Program_Name_Header);
                    Close();
                    return;
                }
                MessageBox.Show(Locale.Captcha_Msg_Validation_Failed, Locale.Program_Name_Header);
                textBox1.Text = "";
                // Clearing the cached image makes LoadImage fetch a new captcha instead of showing
                // the rejected one again.
                Captcha.CaptchaImage = null;
                LoadImage();
            }
        }

        private async void LoadImage()
        {
            // A cached Captcha.CaptchaImage is reused; only when it is null is GetCaptchaImage
            // called, synchronously on the UI thread.
            pictureBox1.BackgroundImage = Captcha.CaptchaImage == null
                ? Captcha.GetCaptchaImage()
                : Captcha.CaptchaImage;
            // This await lets the caller, such as the Load handler, return before a failure shows
            // its message and closes the form.
            await System.Threading.Tasks.Task.Delay(10);
            if (Captcha.ValidationFailed || pictureBox1.BackgroundImage == null)
            {
                ValidationFailed();
            }
        }

        private void ValidationFailed()
        {
            MessageBox.Show(Localisation.Locale.Msg_Cannot_Connect_To_Server, Localisation.Locale.Program_Name_Header);
            Close();
        }

        private void PictureBox1_Click(object sender, EventArgs e)
        {
        }

        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            Captcha.CaptchaImage = null;
            LoadImage();
            RefreshTimer(buttonRefresh, 3000);
        }

        /// <summary>
        /// Each call disables the button and re-enables it after timeoutMs without blocking the UI;
        /// overlapping calls are not cancelled, so the first delay to finish re-enables it.
        /// </summary>
        private async void RefreshTimer(Button button, int timeoutMs)
        {
            button.Enabled = false;
            await System.Threading.Tasks.Task.Delay(timeoutMs);
            button.Enabled = true;
        }

        private void TextBox1_TextChanged(object sender, EventArgs e)
        {
            // For example, "abc" enables the button, while "ab" or an 11-character entry disables
            // it.
            if (textBox1.Text.Length < 3 || textBox1.Text.Length > 10)
            {
                buttonGo.Enabled = false;
                return;
            }

            buttonGo.Enabled = true;
        }

        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure is logged and reported with a short message box instead of
                // propagating.
                System.Diagnostics.Process.Start(Locale.Url_Documentation);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
                MessageBox.Show(@":-(");
            }
            // Runs whether or not opening succeeded, blocking repeated clicks for 3 seconds.
            RefreshTimer(buttonHelp, 3000);
        }

        private void TextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Submits through the enter button, so ButtonGo_Click's length check still
                // applies.
                buttonGo.PerformClick();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. panel1, its digit labels and the three combo
        /// boxes sit at x 348 and beyond, past the 328-pixel client width, so they are created but
        /// lie outside the visible area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelCaptcha = new Panel();
            this.buttonHelp = new Button();
            this.label1 = new Label();
            this.buttonRefresh = new Button();
            this.textBox1 = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.labelDesc = new Label();
            this.panel1 = new Panel();
            this.labelC6 = new Label();
            this.labelC5 = new Label();
            this.labelC1 = new Label();
            this.labelC4 = new Label();
            this.labelC2 = new Label();
            this.labelC3 = new Label();
            this.comboBox3 = new ComboBox();
            this.comboBox2 = new ComboBox();
            this.comboBox1 = new ComboBox();
            this.buttonGo = new Button();
            this.labelTitle = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.panelCaptcha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCaptcha
            // 
            this.panelCaptcha.Controls.Add(this.buttonHelp);
            this.panelCaptcha.Controls.Add(this.label1);
            this.panelCaptcha.Controls.Add(this.buttonRefresh);
            this.panelCaptcha.Controls.Add(this.textBox1);
            this.panelCaptcha.Controls.Add(this.pictureBox1);
            this.panelCaptcha.Controls.Add(this.labelDesc);
            this.panelCaptcha.Location = new Point(1, 50);
            this.panelCaptcha.Name = "panelCaptcha";
            this.panelCaptcha.Size = new Size(327, 187);
            this.panelCaptcha.TabIndex = 43;
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonHelp.FlatStyle = FlatStyle.Flat;
            this.buttonHelp.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.buttonHelp.ForeColor = Color.DimGray;
            this.buttonHelp.Location = new Point(268, 52);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(31, 31);
            this.buttonHelp.TabIndex = 48;
            this.buttonHelp.TabStop = false;
            this.buttonHelp.Text = "?";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(this.ButtonHelp_Click);
            // 
            // label1
            // 
            this.label1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = Color.Gray;
            this.label1.Location = new Point(3, 151);
            this.label1.Name = "label1";
            this.label1.Size = new Size(321, 33);
            this.label1.TabIndex = 47;
            this.label1.Text = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackgroundImage = Properties.Resources.refresh11;
            this.buttonRefresh.BackgroundImageLayout = ImageLayout.Zoom;
            this.buttonRefresh.Enabled = false;
            this.buttonRefresh.FlatStyle = FlatStyle.Flat;
            this.buttonRefresh.Location = new Point(268, 3);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(31, 31);
            this.buttonRefresh.TabIndex = 46;
            this.buttonRefresh.TabStop = false;
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new EventHandler(this.ButtonRefresh_Click);
            // 
            // textBox1
            // 
            this.textBox1.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.textBox1.Location = new Point(62, 115);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(200, 33);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextAlign = HorizontalAlignment.Center;
            this.textBox1.TextChanged += new EventHandler(this.TextBox1_TextChanged);
            this.textBox1.KeyDown += new KeyEventHandler(this.TextBox1_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.DarkGray;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox1.Location = new Point(62, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(200, 80);
            this.pictureBox1.TabIndex = 44;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.PictureBox1_Click);
            // 
            // labelDesc
            // 
            this.labelDesc.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelDesc.Location = new Point(3, 86);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new Size(321, 26);
            this.labelDesc.TabIndex = 10;
            this.labelDesc.Text = "label1";
            this.labelDesc.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.DimGray;
            this.panel1.Controls.Add(this.labelC6);
            this.panel1.Controls.Add(this.labelC5);
            this.panel1.Controls.Add(this.labelC1);
            this.panel1.Controls.Add(this.labelC4);
            this.panel1.Controls.Add(this.labelC2);
            this.panel1.Controls.Add(this.labelC3);
            this.panel1.Location = new Point(348, 78);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(190, 40);
            this.panel1.TabIndex = 9;
            // 
            // labelC6
            // 
            this.labelC6.AutoSize = true;
            this.labelC6.BackColor = Color.Transparent;
            this.labelC6.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelC6.ForeColor = Color.White;
            this.labelC6.Location = new Point(153, 8);
            this.labelC6.Name = "labelC6";
            this.labelC6.Size = new Size(20, 24);
            this.labelC6.TabIndex = 9;
            this.labelC6.Text = "0";
            // 
            // labelC5
            // 
            this.labelC5.AutoSize = true;
            this.labelC5.BackColor = Color.Transparent;
            this.labelC5.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelC5.ForeColor = Color.White;
            this.labelC5.Location = new Point(127, 8);
            this.labelC5.Name = "labelC5";
            this.labelC5.Size = new Size(20, 24);
            this.labelC5.TabIndex = 8;
            this.labelC5.Text = "0";
            // 
            // labelC1
            // 
            this.labelC1.AutoSize = true;
            this.labelC1.BackColor = Color.Transparent;
            this.labelC1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelC1.ForeColor = Color.White;
            this.labelC1.Location = new Point(23, 8);
            this.labelC1.Name = "labelC1";
            this.labelC1.Size = new Size(20, 24);
            this.labelC1.TabIndex = 4;
            this.labelC1.Text = "0";
            // 
            // labelC4
            // 
            this.labelC4.AutoSize = true;
            this.labelC4.BackColor = Color.Transparent;
            this.labelC4.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelC4.ForeColor = Color.White;
            this.labelC4.Location = new Point(101, 8);
            this.labelC4.Name = "labelC4";
            this.labelC4.Size = new Size(20, 24);
            this.labelC4.TabIndex = 7;
            this.labelC4.Text = "0";
            // 
            // labelC2
            // 
            this.labelC2.AutoSize = true;
            this.labelC2.BackColor = Color.Transparent;
            this.labelC2.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelC2.ForeColor = Color.White;
            this.labelC2.Location = new Point(49, 8);
            this.labelC2.Name = "labelC2";
            this.labelC2.Size = new Size(20, 24);
            this.labelC2.TabIndex = 5;
            this.labelC2.Text = "0";
            // 
            // labelC3
            // 
            this.labelC3.AutoSize = true;
            this.labelC3.BackColor = Color.Transparent;
            this.labelC3.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelC3.ForeColor = Color.White;
            this.labelC3.Location = new Point(75, 8);
            this.labelC3.Name = "labelC3";
            this.labelC3.Size = new Size(20, 24);
            this.labelC3.TabIndex = 6;
            this.labelC3.Text = "0";
            // 
            // comboBox3
            // 
            this.comboBox3.BackColor = Color.White;
            this.comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.comboBox3.ForeColor = Color.Black;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new Point(469, 124);
            this.comboBox3.MaxDropDownItems = 10;
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new Size(40, 28);
            this.comboBox3.TabIndex = 3;
            this.comboBox3.TabStop = false;
            // 
            // comboBox2
            // 
            this.comboBox2.BackColor = Color.White;
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.comboBox2.ForeColor = Color.Black;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new Point(423, 124);
            this.comboBox2.MaxDropDownItems = 10;
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(40, 28);
            this.comboBox2.TabIndex = 2;
            this.comboBox2.TabStop = false;
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = Color.White;
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.comboBox1.ForeColor = Color.Black;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(377, 124);
            this.comboBox1.MaxDropDownItems = 10;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(40, 28);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.TabStop = false;
            // 
            // buttonGo
            // 
            this.buttonGo.Enabled = false;
            this.buttonGo.FlatStyle = FlatStyle.Flat;
            this.buttonGo.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.buttonGo.Location = new Point(12, 243);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new Size(304, 47);
            this.buttonGo.TabIndex = 1;
            this.buttonGo.Text = "button1";
            this.buttonGo.UseVisualStyleBackColor = true;
            this.buttonGo.Click += new EventHandler(this.ButtonGo_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelTitle.ForeColor = Color.Black;
            this.labelTitle.Location = new Point(12, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(293, 47);
            this.labelTitle.TabIndex = 12;
            this.labelTitle.Text = "label1";
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // FormValidation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(328, 302);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelCaptcha);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.buttonGo);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormValidation";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FormValidation";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormValidation_Load);
            this.panelCaptcha.ResumeLayout(false);
            this.panelCaptcha.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
