namespace AdbAppControl {
    public partial class FormWizard
    {
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) ) {
                components.Dispose(  );
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            trackBar1 = new System.Windows.Forms.TrackBar();
            labelSafe = new System.Windows.Forms.Label();
            labelMed = new System.Windows.Forms.Label();
            labelMax = new System.Windows.Forms.Label();
            labelSetLevel = new System.Windows.Forms.Label();
            labelDescr = new System.Windows.Forms.Label();
            labelTitle = new System.Windows.Forms.Label();
            buttonLoad = new System.Windows.Forms.Button();
            labelWelcome = new System.Windows.Forms.Label();
            buttonMore = new System.Windows.Forms.Button();
            labelBasic = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            buttonExt = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            labelBuild = new System.Windows.Forms.Label();
            labelNEW = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            ( ( System.ComponentModel.ISupportInitialize ) ( trackBar1 ) ).BeginInit(  );
            ( ( System.ComponentModel.ISupportInitialize ) ( pictureBox1 ) ).BeginInit(  );
            panel1.SuspendLayout(  );
            SuspendLayout(  );

            trackBar1.AutoSize = false;
            trackBar1.LargeChange = 1;
            trackBar1.Location = new System.Drawing.Point( 17, 69 );
            trackBar1.Maximum = 3;
            trackBar1.Name = "trackBar1";
            trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            trackBar1.Size = new System.Drawing.Size( 31, 310 );
            trackBar1.TabIndex = 1;
            trackBar1.Scroll += new System.EventHandler( trackBar1_Scroll );

            labelSafe.BackColor = System.Drawing.Color.Transparent;
            labelSafe.Font = new System.Drawing.Font( "Calibri", 14.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            labelSafe.ForeColor = System.Drawing.Color.SpringGreen;
            labelSafe.Location = new System.Drawing.Point( 48, 259 );
            labelSafe.Name = "labelSafe";
            labelSafe.Size = new System.Drawing.Size( 144, 23 );
            labelSafe.TabIndex = 5;
            labelSafe.Text = "Safe";
            labelSafe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelSafe.Click += new System.EventHandler( labelSafe_Click );

            labelMed.BackColor = System.Drawing.Color.Transparent;
            labelMed.Font = new System.Drawing.Font( "Calibri", 14.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            labelMed.ForeColor = System.Drawing.Color.Yellow;
            labelMed.Location = new System.Drawing.Point( 48, 165 );
            labelMed.Name = "labelMed";
            labelMed.Size = new System.Drawing.Size( 144, 21 );
            labelMed.TabIndex = 6;
            labelMed.Text = "Medium";
            labelMed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelMed.Click += new System.EventHandler( labelMed_Click );

            labelMax.BackColor = System.Drawing.Color.Transparent;
            labelMax.Font = new System.Drawing.Font( "Calibri", 14.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            labelMax.ForeColor = System.Drawing.Color.OrangeRed;
            labelMax.Location = new System.Drawing.Point( 48, 71 );
            labelMax.Name = "labelMax";
            labelMax.Size = new System.Drawing.Size( 144, 21 );
            labelMax.TabIndex = 7;
            labelMax.Text = "Maximum";
            labelMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelMax.Click += new System.EventHandler( labelMax_Click );

            labelSetLevel.BackColor = System.Drawing.Color.Transparent;
            labelSetLevel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            labelSetLevel.ForeColor = System.Drawing.Color.White;
            labelSetLevel.Location = new System.Drawing.Point( 14, 15 );
            labelSetLevel.Name = "labelSetLevel";
            labelSetLevel.Size = new System.Drawing.Size( 178, 31 );
            labelSetLevel.TabIndex = 3;
            labelSetLevel.Text = "Select the cleaning level";
            labelSetLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            labelDescr.BackColor = System.Drawing.Color.Transparent;
            labelDescr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            labelDescr.Font = new System.Drawing.Font( "Calibri", 14.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            labelDescr.ForeColor = System.Drawing.Color.PowderBlue;
            labelDescr.Location = new System.Drawing.Point( 208, 231 );
            labelDescr.Name = "labelDescr";
            labelDescr.Size = new System.Drawing.Size( 282, 97 );
            labelDescr.TabIndex = 8;
            labelDescr.Text = "Cleaning level descriptions";
            labelDescr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            labelTitle.BackColor = System.Drawing.Color.Transparent;
            labelTitle.Font = new System.Drawing.Font( "Segoe UI", 12F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            labelTitle.ForeColor = System.Drawing.Color.SpringGreen;
            labelTitle.Location = new System.Drawing.Point( 202, 0 );
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new System.Drawing.Size( 219, 41 );
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Bloatware disable Wizard";
            labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            buttonLoad.BackColor = System.Drawing.Color.DeepSkyBlue;
            buttonLoad.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonLoad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonLoad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonLoad.Font = new System.Drawing.Font( "Calibri", 12F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            buttonLoad.ForeColor = System.Drawing.Color.Black;
            buttonLoad.Location = new System.Drawing.Point( 265, 346 );
            buttonLoad.Name = "buttonLoad";
            buttonLoad.Size = new System.Drawing.Size( 179, 58 );
            buttonLoad.TabIndex = 0;
            buttonLoad.Text = "LOAD";
            buttonLoad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonLoad.UseVisualStyleBackColor = false;
            buttonLoad.Click += new System.EventHandler( button11_Click );

            labelWelcome.BackColor = System.Drawing.Color.Transparent;
            labelWelcome.Font = new System.Drawing.Font( "Segoe UI", 9.75F,
                System.Drawing.FontStyle.Italic,
                System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            labelWelcome.ForeColor = System.Drawing.Color.White;
            labelWelcome.Location = new System.Drawing.Point( 205, 44 );
            labelWelcome.Name = "labelWelcome";
            labelWelcome.Size = new System.Drawing.Size( 289, 184 );
            labelWelcome.TabIndex = 2;
            labelWelcome.Text = "Select the cleaning depth level";
            labelWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            buttonMore.AutoSize = true;
            buttonMore.BackColor = System.Drawing.Color.Transparent;
            buttonMore.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            buttonMore.FlatAppearance.BorderSize = 0;
            buttonMore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Cyan;
            buttonMore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PaleTurquoise;
            buttonMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonMore.Font = new System.Drawing.Font( "Calibri", 9F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204) ) );
            buttonMore.ForeColor = System.Drawing.Color.Silver;
            buttonMore.Location = new System.Drawing.Point( 414, 0 );
            buttonMore.Name = "buttonMore";
            buttonMore.Size = new System.Drawing.Size( 90, 41 );
            buttonMore.TabIndex = 1;
            buttonMore.Text = "Read more...";
            buttonMore.UseVisualStyleBackColor = false;
            buttonMore.Click += new System.EventHandler( buttonMore_Click );

            labelBasic.BackColor = System.Drawing.Color.Transparent;
            labelBasic.Font = new System.Drawing.Font( "Calibri", 14.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            labelBasic.ForeColor = System.Drawing.Color.White;
            labelBasic.Location = new System.Drawing.Point( 48, 353 );
            labelBasic.Name = "labelBasic";
            labelBasic.Size = new System.Drawing.Size( 119, 23 );
            labelBasic.TabIndex = 4;
            labelBasic.Text = "Basic";
            labelBasic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelBasic.Click += new System.EventHandler( labelBasic_Click );

            pictureBox1.BackgroundImage = ( ( System.Drawing.Image ) ( AdbAppControl.Properties.Resources.debloat4 ) );
            pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom ;
            pictureBox1.Location = new System.Drawing.Point( 465, 195 );
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size( 39, 33 );
            pictureBox1.TabIndex = 37;
            pictureBox1.TabStop = false;
            pictureBox1.Visible = false;

            buttonExt.FlatAppearance.BorderSize = 2;
            buttonExt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonExt.Font = new System.Drawing.Font( "Segoe UI", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            buttonExt.ForeColor = System.Drawing.Color.Red;
            buttonExt.Location = new System.Drawing.Point( 217, 359 );
            buttonExt.Name = "buttonExt";
            buttonExt.Size = new System.Drawing.Size( 267, 34 );
            buttonExt.TabIndex = 38;
            buttonExt.Text = "buttonExt";
            buttonExt.UseVisualStyleBackColor = true;
            buttonExt.Visible = false;
            buttonExt.Click += new System.EventHandler( buttonExt_Click );

            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font( "Calibri", 12F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            label1.ForeColor = System.Drawing.Color.Red;
            label1.Location = new System.Drawing.Point( 444, 0 );
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size( 46, 18 );
            label1.TabIndex = 39;
            label1.Text = "BETA";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label1.Visible = false;

            labelBuild.BackColor = System.Drawing.Color.Transparent;
            labelBuild.Font = new System.Drawing.Font( "Calibri", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            labelBuild.ForeColor = System.Drawing.Color.White;
            labelBuild.Location = new System.Drawing.Point( 27, 405 );
            labelBuild.Name = "labelBuild";
            labelBuild.Size = new System.Drawing.Size( 115, 24 );
            labelBuild.TabIndex = 40;
            labelBuild.Text = "ver. 2020.12.12";
            labelBuild.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            labelNEW.AutoSize = true;
            labelNEW.BackColor = System.Drawing.Color.Transparent;
            labelNEW.Font = new System.Drawing.Font( "Calibri", 9.75F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            labelNEW.ForeColor = System.Drawing.Color.Red;
            labelNEW.Location = new System.Drawing.Point( 60, 390 );
            labelNEW.Name = "labelNEW";
            labelNEW.Size = new System.Drawing.Size( 38, 15 );
            labelNEW.TabIndex = 41;
            labelNEW.Text = "NEW!";
            labelNEW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelNEW.Visible = false;

            panel1.BackColor = System.Drawing.Color.FromArgb( ( ( System.Int32 ) ( ( ( System.Byte ) ( 40 ) ) ) ),
                ( ( System.Int32 ) ( ( ( System.Byte ) ( 80 ) ) ) ), ( ( System.Int32 ) ( ( ( System.Byte ) ( 120 ) ) ) ) );
            panel1.Controls.Add( trackBar1 );
            panel1.Controls.Add( labelBasic );
            panel1.Controls.Add( labelSetLevel );
            panel1.Controls.Add( labelNEW );
            panel1.Controls.Add( labelSafe );
            panel1.Controls.Add( labelMed );
            panel1.Controls.Add( labelBuild );
            panel1.Controls.Add( labelMax );
            panel1.Location = new System.Drawing.Point( 0, -9 );
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size( 195, 429 );
            panel1.TabIndex = 42;

            AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb( ( ( System.Int32 ) ( ( ( System.Byte ) ( 64 ) ) ) ),
                ( ( System.Int32 ) ( ( ( System.Byte ) ( 64 ) ) ) ), ( ( System.Int32 ) ( ( ( System.Byte ) ( 64 ) ) ) ) );
            ClientSize = new System.Drawing.Size( 506, 418 );
            Controls.Add( pictureBox1 );
            Controls.Add( label1 );
            Controls.Add( buttonExt );
            Controls.Add( labelDescr );
            Controls.Add( panel1 );
            Controls.Add( buttonLoad );
            Controls.Add( buttonMore );
            Controls.Add( labelWelcome );
            Controls.Add( labelTitle );
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormWizard";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "FormWizard";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler( FormWizard_FormClosing );
            ( ( System.ComponentModel.ISupportInitialize ) ( trackBar1 ) ).EndInit(  );
            ( ( System.ComponentModel.ISupportInitialize ) ( pictureBox1 ) ).EndInit(  );
            panel1.ResumeLayout( false );
            panel1.PerformLayout(  );
            ResumeLayout( false );
            PerformLayout(  );
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label labelSafe;
        private System.Windows.Forms.Label labelMed;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.Label labelSetLevel;
        private System.Windows.Forms.Label labelDescr;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Label labelWelcome;
        private System.Windows.Forms.Button buttonMore;
        private System.Windows.Forms.Label labelBasic;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonExt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelBuild;
        private System.Windows.Forms.Label labelNEW;
        private System.Windows.Forms.Panel panel1;
    }
}
