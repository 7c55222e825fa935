namespace AdbAppControl.Forms
{
    partial class PairForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            textBoxPort = new System.Windows.Forms.TextBox();
            labelHelp = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            labelCode = new System.Windows.Forms.Label();
            labelPort = new System.Windows.Forms.Label();
            labelIp = new System.Windows.Forms.Label();
            textBoxCode = new System.Windows.Forms.TextBox();
            textBoxIP = new System.Windows.Forms.TextBox();
            labelTips = new System.Windows.Forms.Label();
            buttonPair = new System.Windows.Forms.Button();
            buttonHelp = new System.Windows.Forms.Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(40, 80, 120);
            panel1.Controls.Add(textBoxPort);
            panel1.Controls.Add(labelHelp);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(labelCode);
            panel1.Controls.Add(labelPort);
            panel1.Controls.Add(labelIp);
            panel1.Controls.Add(textBoxCode);
            panel1.Controls.Add(textBoxIP);
            panel1.Location = new System.Drawing.Point(-7, -10);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(387, 240);
            panel1.TabIndex = 0;
            // 
            // textBoxPort
            // 
            textBoxPort.BackColor = System.Drawing.Color.White;
            textBoxPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxPort.Font = new System.Drawing.Font("Consolas", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            textBoxPort.ForeColor = System.Drawing.Color.Black;
            textBoxPort.Location = new System.Drawing.Point(234, 196);
            textBoxPort.MaxLength = 5;
            textBoxPort.Name = "textBoxPort";
            textBoxPort.Size = new System.Drawing.Size(98, 23);
            textBoxPort.TabIndex = 2;
            textBoxPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            textBoxPort.KeyDown += textBoxPort_KeyDown;
            // 
            // labelHelp
            // 
            labelHelp.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            labelHelp.ForeColor = System.Drawing.Color.White;
            labelHelp.Location = new System.Drawing.Point(9, 19);
            labelHelp.Name = "labelHelp";
            labelHelp.Size = new System.Drawing.Size(370, 71);
            labelHelp.TabIndex = 21;
            labelHelp.Text = "Open device settings - Developer's options - Debug over Wi-Fi. Click pairing with a code.";
            labelHelp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            label3.ForeColor = System.Drawing.Color.White;
            label3.Location = new System.Drawing.Point(210, 182);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(26, 45);
            label3.TabIndex = 20;
            label3.Text = ":";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCode
            // 
            labelCode.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            labelCode.ForeColor = System.Drawing.Color.White;
            labelCode.Location = new System.Drawing.Point(122, 90);
            labelCode.Name = "labelCode";
            labelCode.Size = new System.Drawing.Size(149, 27);
            labelCode.TabIndex = 19;
            labelCode.Text = "Code";
            labelCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPort
            // 
            labelPort.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            labelPort.ForeColor = System.Drawing.Color.White;
            labelPort.Location = new System.Drawing.Point(234, 166);
            labelPort.Name = "labelPort";
            labelPort.Size = new System.Drawing.Size(98, 27);
            labelPort.TabIndex = 18;
            labelPort.Text = "Port";
            labelPort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelIp
            // 
            labelIp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            labelIp.ForeColor = System.Drawing.Color.White;
            labelIp.Location = new System.Drawing.Point(54, 166);
            labelIp.Name = "labelIp";
            labelIp.Size = new System.Drawing.Size(157, 27);
            labelIp.TabIndex = 17;
            labelIp.Text = "IP";
            labelIp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxCode
            // 
            textBoxCode.BackColor = System.Drawing.Color.White;
            textBoxCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxCode.Font = new System.Drawing.Font("Consolas", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            textBoxCode.ForeColor = System.Drawing.Color.Black;
            textBoxCode.Location = new System.Drawing.Point(122, 120);
            textBoxCode.MaxLength = 6;
            textBoxCode.Name = "textBoxCode";
            textBoxCode.Size = new System.Drawing.Size(149, 32);
            textBoxCode.TabIndex = 0;
            textBoxCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            textBoxCode.KeyDown += textBoxCode_KeyDown;
            // 
            // textBoxIP
            // 
            textBoxIP.BackColor = System.Drawing.Color.White;
            textBoxIP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxIP.Font = new System.Drawing.Font("Consolas", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            textBoxIP.ForeColor = System.Drawing.Color.Black;
            textBoxIP.Location = new System.Drawing.Point(54, 197);
            textBoxIP.MaxLength = 15;
            textBoxIP.Name = "textBoxIP";
            textBoxIP.Size = new System.Drawing.Size(160, 23);
            textBoxIP.TabIndex = 1;
            textBoxIP.Text = "192.168.1.1";
            textBoxIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            textBoxIP.KeyDown += textBoxIP_KeyDown;
            // 
            // labelTips
            // 
            labelTips.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            labelTips.ForeColor = System.Drawing.Color.Black;
            labelTips.Location = new System.Drawing.Point(14, 233);
            labelTips.Name = "labelTips";
            labelTips.Size = new System.Drawing.Size(347, 148);
            labelTips.TabIndex = 22;
            labelTips.Text = "- Devices in the same Wi-Fi network.\n- VPN should be disabled.";
            labelTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonPair
            // 
            buttonPair.BackColor = System.Drawing.Color.White;
            buttonPair.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            buttonPair.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonPair.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonPair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonPair.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            buttonPair.Location = new System.Drawing.Point(82, 384);
            buttonPair.Name = "buttonPair";
            buttonPair.Size = new System.Drawing.Size(200, 34);
            buttonPair.TabIndex = 3;
            buttonPair.Text = "PAIR";
            buttonPair.UseVisualStyleBackColor = false;
            buttonPair.Click += this.buttonPair_Click;
            // 
            // buttonHelp
            // 
            buttonHelp.BackColor = System.Drawing.Color.Transparent;
            buttonHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            buttonHelp.FlatAppearance.BorderSize = 0;
            buttonHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Black;
            buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonHelp.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            buttonHelp.ForeColor = System.Drawing.Color.Black;
            buttonHelp.Location = new System.Drawing.Point(11, 424);
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Size = new System.Drawing.Size(350, 28);
            buttonHelp.TabIndex = 4;
            buttonHelp.Text = "Do you need help?";
            buttonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonHelp.UseVisualStyleBackColor = false;
            buttonHelp.Click += this.buttonHelp_Click;
            // 
            // PairForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(373, 463);
            Controls.Add(labelTips);
            Controls.Add(buttonHelp);
            Controls.Add(buttonPair);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PairForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "PairForm";
            TopMost = true;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.TextBox textBoxCode;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Button buttonPair;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Label labelCode;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Label labelIp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelHelp;
        private System.Windows.Forms.Label labelTips;
    }
}
