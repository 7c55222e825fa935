using System;
using System.Drawing;
using System.Windows.Forms;

namespace MidaVik
{
    /// <summary>
    /// The installer: welcome and folder choice, the on-screen keyboard check, then Form1 installs
    /// into the chosen folder.
    /// </summary>
    public partial class Form2 : Form
    {
        string mode;
        string files;
        string lang;
        bool beta;
        Localization loc;
        RandomGenerator random = new RandomGenerator();
        string installPath = Environment.CurrentDirectory;
        internal string code;
        internal Button[] keys = new Button[9];

        /// <summary>
        /// Shows a message and returns the answer; a test answers in its place. Form1 gets it too.
        /// </summary>
        internal Func<string, string, MessageBoxButtons, DialogResult> Ask = MessageBox.Show;

        public Form2(string mode, string files, string lang, bool beta)
        {
            InitializeComponent();
            this.mode = mode;
            this.files = files;
            this.lang = lang;
            this.beta = beta;
            loc = new Localization(lang);
            Text = loc.Install;
            buttonFolder.Text = loc.Btn_Folder;
            buttonInstall.Text = loc.Btn_Install;
            buttonCancel.Text = loc.Btn_Cancel;
            labelVerification.Text = loc.Lbl_Verification;
            // Key caps as on a keyboard: the symbol over its digit. The code is shown in symbols
            // and entered as digits.
            for (int i = 0; i < keys.Length; i++)
            {
                int digit = i;
                keys[i] = new Button { Text = loc.symb[i] + "\n" + loc.nums[i], Size = new Size(40, 40),
                    Location = new Point(276 + i % 3 * 44, 85 + i / 3 * 44), UseMnemonic = false };
                keys[i].Click += (s, e) => { if (labelEntered.Text.Length < code.Length) labelEntered.Text += loc.nums[digit]; };
                Controls.Add(keys[i]);
            }
            NewCode();
            labelPath.Text = installPath;
        }

        void NewCode()
        {
            code = "";
            string shown = "";
            for (int i = 0; i < 4; i++)
            {
                int digit = random.Next(1, 10);
                code += loc.nums[digit - 1];
                shown += loc.symb[digit - 1];
            }
            labelCode.Text = shown;
            labelEntered.Text = "";
        }

        void Form2_Shown(object sender, EventArgs e)
        {
            // Yes installs into the current folder, No picks another one.
            if (Ask(loc.Install_Text, loc.Install, MessageBoxButtons.YesNo) != DialogResult.Yes) buttonFolder_Click(sender, e);
        }

        void buttonFolder_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = installPath })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) installPath = dialog.SelectedPath;
            }
            labelPath.Text = installPath;
        }

        void buttonInstall_Click(object sender, EventArgs e)
        {
            if (labelEntered.Text != code)
            {
                Ask(loc.Msg_Verification_Failed, loc.Msg_Header_Error, MessageBoxButtons.OK);
                NewCode();
                return;
            }
            Hide();
            using (var form = new Form1(mode, files, lang, beta, installPath) { Ask = Ask })
            {
                form.ShowDialog();
            }
            Close();
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
