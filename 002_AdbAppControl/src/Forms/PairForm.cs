/*
 * Collects an IP address, port and pairing code for wireless device pairing, checks them, and
 * passes them to the supplied PairingManager. The constructor builds the controls, applies theme
 * colours and localized text, and fills the IP from the saved setting, or from a given
 * PairingModel, which overrides it. Clicking PAIR, or pressing Enter in any of the three text
 * boxes, resets colours, validates, and on success saves the IP, calls Pair and closes the form.
 * Validation stops at the first bad field and marks it red.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AdbAppControl.Infrastructure;
using static AdbAppControl.Localisation;
using AdbAppControl.Pairing;

namespace AdbAppControl.Forms
{
    public partial class PairForm : Form
    {
        private readonly PairingManager _manager;
        
        public PairForm(PairingManager manager, PairingModel model = null)
        {
            this.InitializeComponent();

            // Pins the largest size to the designed size so the window cannot be enlarged.
            this.MaximumSize = this.Size;

            this.ApplyTheme();
            this.ApplyLocale();

            this.textBoxIP.Text = Settings.LastIp ?? "192.168.1.1";
            _manager = manager;

            if (model != null)
                this.ApplyPairingModel(model);

            this.ActiveControl = buttonPair;
        }
        
        private void ApplyPairingModel(PairingModel model)
        {
            this.textBoxIP.Text = model.Ip;
            this.textBoxPort.Text = model.Port;
            this.textBoxCode.Text = model.Code;
        }

        private void ApplyTheme()
        {
            this.BackColor = ThemeColors.Instance.PanelBackColor;

            panel1.BackColor = ThemeColors.Instance.HeaderBackColor;
            buttonPair.FlatAppearance.MouseOverBackColor = ThemeColors.Instance.HoverColor;
            buttonPair.FlatAppearance.MouseDownBackColor = ThemeColors.Instance.PressedColor;
            buttonPair.BackColor = ThemeColors.Instance.ControlBackColor;
            buttonPair.ForeColor = ThemeColors.Instance.HeaderTextColor;
            buttonPair.FlatAppearance.BorderColor = ThemeColors.Instance.ControlBorderColor;

            buttonHelp.ForeColor = ThemeColors.Instance.HeaderTextColor;
            buttonHelp.FlatAppearance.MouseOverBackColor = ThemeColors.Instance.HoverColor;
            buttonHelp.FlatAppearance.MouseDownBackColor = ThemeColors.Instance.PressedColor;

            labelTips.ForeColor = ThemeColors.Instance.HeaderTextColor;

            // Only text boxes inside panel1 are recoloured; this also clears any red set by
            // ValidateModel.
            foreach (var text in panel1.Controls.OfType<TextBox>())
            {
                text.ForeColor = ThemeColors.Instance.ForeColor;
                text.BackColor = ThemeColors.Instance.PanelBackColor;
            }
        }

        private void ApplyLocale()
        {
            this.Text = Locale.Txt_Pairing;
            this.labelHelp.Text = Locale.Txt_Pair_Desc;
            this.labelIp.Text = Locale.Txt_Ip;
            this.labelPort.Text = Locale.Txt_Port;
            this.labelCode.Text = Locale.Txt_Code;
            this.labelTips.Text = Locale.Pairing_Tips;
            this.buttonPair.Text = Locale.Btn_Pair;
            this.buttonHelp.Text = Locale.Btn_Need_Help;
        }
        
        private PairingModel GetModel()
        {
            return new PairingModel() { Ip = textBoxIP.Text, Port = textBoxPort.Text, Code = textBoxCode.Text };
        }

        private bool ValidateModel(PairingModel model)
        {
            Regex ipRegex = new Regex(@"^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)){3}$");
            if (!ipRegex.Match(model.Ip).Success)
            {
                textBoxIP.ForeColor = System.Drawing.Color.Red;
                return false;
            }

            // All-digit check comes before int.Parse so that input like "3a" returns false instead
            // of throwing; an empty port fails here too.
            if (string.IsNullOrEmpty(model.Port) || !model.Port.All(c => c >= '0' && c <= '9'))
            {
                textBoxPort.ForeColor = System.Drawing.Color.Red;
                return false;
            }

            var portNum = int.Parse(model.Port);
            // Ports under 30000 are rejected, so "5555" turns the port box red.
            if (portNum < 30000)
            {
                textBoxPort.ForeColor = System.Drawing.Color.Red;
                return false;
            }

            // Only length is checked; any six characters pass, e.g. "abc123".
            if (string.IsNullOrEmpty(model.Code) || model.Code.Length < 6)
            {
                textBoxCode.ForeColor = System.Drawing.Color.Red;
                return false;
            }

            return true;
        }

        private void buttonPair_Click(object sender, EventArgs e)
        {
            // Restores theme colours first so a field marked red by an earlier failed attempt is
            // cleared before checking again.
            this.ApplyTheme();
            
            var model = GetModel();
            if (!ValidateModel(model))
                return;

            // The IP is stored only after validation passes, so the next dialog is prefilled with
            // a well-formed address.
            Settings.LastIp = model.Ip;
            _manager.Pair(model);
            this.Close();
        }

        /// <summary>
        /// Enter here, and in the port and IP boxes below, acts as a click on PAIR.
        /// </summary>
        private void textBoxCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.buttonPair.PerformClick();
        }

        private void textBoxPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.buttonPair.PerformClick();
        }

        private void textBoxIP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.buttonPair.PerformClick();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the documentation URL from the main form; any failure is logged and
                // otherwise ignored.
                Process.Start(Form1.Instance.DocumentationUrl);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
        }
    }
}
