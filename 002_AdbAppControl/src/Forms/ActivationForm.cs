/*
 * Shows a small fixed dialog that asks for a key, then applies the shared theme and localised text
 * over the designer layout. The button rejects text of five characters or fewer. Otherwise it
 * keeps the part after the last colon in EnteredKey and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AdbAppControl.Infrastructure;
using static AdbAppControl.Localisation;


namespace AdbAppControl.Forms
{
    public class ActivationForm : Form
    {
        private IContainer components = null;
        private Label labelEEActivate;
        private TextBox textBoxEEActivate;
        private Button buttonEEActivate;

        public string EnteredKey { get; set; }
        public ActivationForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since it overwrites the designer's SteelBlue and
            // White colours with the shared theme.
            ApplyTheme();
            labelEEActivate.Text = Locale.Lbl_EE_Activate;
            this.Text = Locale.Btn_EE_Activate;
        }

        private void ApplyTheme()
        {
            this.BackColor = ThemeColors.Instance.PanelBackColor;
            labelEEActivate.ForeColor = ThemeColors.Instance.ForeColor;
            buttonEEActivate.BackColor = ThemeColors.Instance.PanelBackColor;
            buttonEEActivate.ForeColor = ThemeColors.Instance.ForeColor;
        }

        private void buttonEEActivate_Click(object sender, EventArgs e)
        {
            // The length test covers the whole text, so "abc:12345" passes and yields the key
            // "12345".
            if (textBoxEEActivate.Text == null || textBoxEEActivate.Text.Length <= 5)
            {
                MessageBox.Show(Locale.Txt_Act_Incorrect_Key, Locale.Program_Name_Header);
                return;
            }
            var arr = textBoxEEActivate.Text.Split(':');
            // Without a colon, Split returns one element, so the whole input becomes the key.
            var str = arr[arr.Length - 1];
            this.EnteredKey = str;
            // EnteredKey is set only on this path, so it stays null if the dialog is closed any
            // other way.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelEEActivate = new Label();
            this.textBoxEEActivate = new System.Windows.Forms.TextBox();
            this.buttonEEActivate = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.labelEEActivate.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            this.labelEEActivate.ForeColor = Color.White;
            this.labelEEActivate.Location = new Point(6, 9);
            this.labelEEActivate.Name = "labelEEActivate";
            this.labelEEActivate.Size = new Size(384, 26);
            this.labelEEActivate.TabIndex = 50;
            this.labelEEActivate.Text = "Enter key";
            this.labelEEActivate.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // textBoxEEActivate
            // 
            this.textBoxEEActivate.BackColor = System.Drawing.Color.White;
            this.textBoxEEActivate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxEEActivate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.textBoxEEActivate.ForeColor = System.Drawing.Color.Navy;
            this.textBoxEEActivate.Location = new System.Drawing.Point(6, 38);
            this.textBoxEEActivate.MaxLength = 200;
            this.textBoxEEActivate.Name = "textBoxEEActivate";
            this.textBoxEEActivate.Size = new System.Drawing.Size(384, 22);
            this.textBoxEEActivate.TabIndex = 45;
            this.textBoxEEActivate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonEEActivate
            // 
            this.buttonEEActivate.BackColor = System.Drawing.Color.Transparent;
            this.buttonEEActivate.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonEEActivate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PowderBlue;
            this.buttonEEActivate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEEActivate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonEEActivate.ForeColor = System.Drawing.Color.White;
            this.buttonEEActivate.Location = new System.Drawing.Point(118, 77);
            this.buttonEEActivate.Name = "buttonEEActivate";
            this.buttonEEActivate.Size = new System.Drawing.Size(160, 28);
            this.buttonEEActivate.TabIndex = 51;
            this.buttonEEActivate.Text = "OK";
            this.buttonEEActivate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonEEActivate.UseVisualStyleBackColor = false;
            this.buttonEEActivate.Click += new System.EventHandler(this.buttonEEActivate_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(396, 122);
            this.Controls.Add(this.labelEEActivate);
            this.Controls.Add(this.textBoxEEActivate);
            this.Controls.Add(this.buttonEEActivate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ActivationForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
