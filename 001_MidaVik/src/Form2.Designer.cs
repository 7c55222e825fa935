namespace MidaVik
{
    partial class Form2
    {
        private System.ComponentModel.IContainer components = null;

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
            this.labelPath = new System.Windows.Forms.Label();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.labelVerification = new System.Windows.Forms.Label();
            this.labelCode = new System.Windows.Forms.Label();
            this.labelEntered = new System.Windows.Forms.Label();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPath
            // 
            this.labelPath.Location = new System.Drawing.Point(12, 15);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(290, 34);
            this.labelPath.TabIndex = 0;
            // 
            // buttonFolder
            // 
            this.buttonFolder.Location = new System.Drawing.Point(308, 12);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new System.Drawing.Size(100, 25);
            this.buttonFolder.TabIndex = 1;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // labelVerification
            // 
            this.labelVerification.Location = new System.Drawing.Point(12, 55);
            this.labelVerification.Name = "labelVerification";
            this.labelVerification.Size = new System.Drawing.Size(396, 20);
            this.labelVerification.TabIndex = 2;
            // 
            // labelCode
            // 
            this.labelCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.labelCode.Location = new System.Drawing.Point(12, 85);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(130, 30);
            this.labelCode.TabIndex = 3;
            this.labelCode.UseMnemonic = false;
            // 
            // labelEntered
            // 
            this.labelEntered.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.labelEntered.Location = new System.Drawing.Point(12, 120);
            this.labelEntered.Name = "labelEntered";
            this.labelEntered.Size = new System.Drawing.Size(130, 30);
            this.labelEntered.TabIndex = 4;
            // 
            // buttonInstall
            // 
            this.buttonInstall.Location = new System.Drawing.Point(202, 225);
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.Size = new System.Drawing.Size(100, 25);
            this.buttonInstall.TabIndex = 5;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(308, 225);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 25);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 262);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonInstall);
            this.Controls.Add(this.labelEntered);
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.labelVerification);
            this.Controls.Add(this.buttonFolder);
            this.Controls.Add(this.labelPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.Form2_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.Button buttonFolder;
        private System.Windows.Forms.Label labelVerification;
        private System.Windows.Forms.Label labelCode;
        private System.Windows.Forms.Label labelEntered;
        private System.Windows.Forms.Button buttonInstall;
        private System.Windows.Forms.Button buttonCancel;
    }
}
