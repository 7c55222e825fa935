/*
 * Shows a dialog where the user picks a cleaning level from 0 to 3, either by dragging the
 * vertical track bar or by clicking one of the level labels, and reports the result through
 * SelectedLevel and LoadRequested. The constructor builds the controls, recolours them from
 * ThemeColors, replaces designer text with localised strings, and then compares the build version
 * with the stored last-seen version. Scrolling and label clicks both end in UpdateLevelSelection,
 * which bolds one label, sets SelectedLevel and the description, and gates the load button.
 * SelectedLevel keeps its value only when the load button confirmed; any other close sets it back
 * to -1.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using AdbAppControl.Properties;
using System.Threading.Tasks;
using AdbAppControl.Infrastructure;

namespace AdbAppControl {
    public partial class FormWizard : Form
    {
        Localisation localisation;
        /// <summary>
        /// Set only by the load button, after any privacy consent; FormClosing reads it to decide
        /// whether SelectedLevel survives the close.
        /// </summary>
        private bool loadConfirmed = false;
        private bool isExtended;
        public bool LoadRequested { get; set; }
        string buildVersion = "";
        /// <summary>
        /// -1 means nothing was chosen or the dialog was cancelled; 0 to 3 match the track bar
        /// range. It stays -1 until a selection or load happens, even though the track bar starts
        /// at 0.
        /// </summary>
        public int SelectedLevel = -1;

        public FormWizard( Localisation localisation, bool isExtended, string version )
        {
            // InitializeComponent has to run first because the theme and localisation steps write
            // into its controls. CheckVersion runs last because it may overwrite labelBuild and
            // subscribe to Shown.
            InitializeComponent(  );
            DoubleBuffered = true;
            this.localisation = localisation;
            this.isExtended = isExtended;
            buildVersion = version;
            ApplyTheme(  );
            ApplyLocalisation(  );
            CheckVersion(  );
        }

        private void ApplyTheme()
        {
            BackColor = ThemeColors.Instance.PanelBackColor;
            panel1.BackColor = ThemeColors.Instance.HeaderBackColor;
            labelSetLevel.BackColor = ThemeColors.Instance.HeaderBackColor;
            ForeColor = ThemeColors.Instance.ForeColor;
            labelWelcome.ForeColor = ThemeColors.Instance.ForeColor;
            labelTitle.ForeColor = ThemeColors.Instance.ForeColor;
            labelDescr.ForeColor = ThemeColors.Instance.ForeColor;
            buttonLoad.BackColor = ThemeColors.Instance.SuccessColor;
            buttonLoad.ForeColor = ThemeColors.Instance.SuccessTextColor;
            buttonLoad.FlatAppearance.MouseOverBackColor = ThemeColors.Instance.ButtonOverColor;
            buttonMore.FlatAppearance.MouseOverBackColor = ThemeColors.Instance.ButtonOverColor;
        }

        private void ApplyLocalisation()
        {
            Text = localisation.Txt_Wizard_Title;
            labelDescr.Text = localisation.Txt_Wizard_Basic + ": " + localisation.Txt_Wizard_Descr_Basic;
            labelBasic.Text = localisation.Txt_Wizard_Basic;
            labelSafe.Text = localisation.Txt_Wizard_Safe;
            labelMed.Text = localisation.Txt_Wizard_Medium;
            labelMax.Text = localisation.Txt_Wizard_Max;
            labelTitle.Text = localisation.Txt_Wizard_Title;
            labelSetLevel.Text = localisation.Txt_Wizard_Select_Level;
            labelWelcome.Text = localisation.Txt_Wizard_Welcome;
            buttonExt.Text = localisation.Txt_Extended_Only;
            buttonLoad.Text = localisation.Btn_Wizard_Load;
            buttonMore.Text = localisation.Txt_Want_Know_More;
        }

        /// <summary>
        /// First restores the normal state, then, for any level above Basic when not in extended
        /// mode, disables loading and shows the extended-only button. For example, value 2 with
        /// isExtended false gives a disabled Load button and a visible buttonExt.
        /// </summary>
        private void UpdateExtendedState()
        {
            buttonExt.Visible = false;
            buttonLoad.Enabled = true;
            if( trackBar1.Value > 0 && !isExtended )
            {
                buttonLoad.Enabled = false;
                buttonExt.Visible = true;
            }
        }

        /// <summary>
        /// All four labels are reset to regular before one is bolded, so only one label is ever
        /// bold. A track bar value outside 0 to 3 would leave SelectedLevel and the description
        /// unchanged.
        /// </summary>
        private void UpdateLevelSelection()
        {
            int fontSize = 14;
            string fontName = "Calibri";
            labelBasic.Font = new Font( fontName, fontSize, FontStyle.Regular );
            labelSafe.Font = new Font( fontName, fontSize, FontStyle.Regular );
            labelMed.Font = new Font( fontName, fontSize, FontStyle.Regular );
            labelMax.Font = new Font( fontName, fontSize, FontStyle.Regular );
            UpdateExtendedState(  );
            if( trackBar1.Value == 0 )
            {
                labelBasic.Font = new Font( fontName, fontSize, FontStyle.Bold );
                SelectedLevel = 0;
                labelDescr.Text = localisation.Txt_Wizard_Basic + ": " + localisation.Txt_Wizard_Descr_Basic;
            }
            else if( trackBar1.Value == 1 )
            {
                labelSafe.Font = new Font( fontName, fontSize, FontStyle.Bold );
                SelectedLevel = 1;
                labelDescr.Text = localisation.Txt_Wizard_Safe + ": " + localisation.Txt_Wizard_Descr_Safe;
            }
            else if( trackBar1.Value == 2 )
            {
                labelMed.Font = new Font( fontName, fontSize, FontStyle.Bold );
                SelectedLevel = 2;
                labelDescr.Text = localisation.Txt_Wizard_Medium + ": " + localisation.Txt_Wizard_Descr_Medium;
            }
            else if( trackBar1.Value == 3 )
            {
                labelMax.Font = new Font( fontName, fontSize, FontStyle.Bold );
                SelectedLevel = 3;
                labelDescr.Text = localisation.Txt_Wizard_Max + ": " + localisation.Txt_Wizard_Descr_Max;
            }
        }

        /// <summary>
        /// Setting Value from code does not raise Scroll, so the refresh has to be called here
        /// explicitly.
        /// </summary>
        private void SelectLevel( int level )
        {
            trackBar1.Value = level;
            UpdateLevelSelection(  );
        }

        private void trackBar1_Scroll( object sender, EventArgs e )
        {
            UpdateLevelSelection(  );
        }

        /// <summary>
        /// Takes the level from the track bar itself, not from the previous SelectedLevel. Any
        /// level above 0 asks for privacy consent once; storing "YES" skips the prompt on later
        /// loads. Declining returns with the dialog still open and loadConfirmed false.
        /// </summary>
        private void button11_Click( object sender, EventArgs e )
        {
            SelectedLevel = trackBar1.Value;
            if( SelectedLevel > 0 && Settings.PrivacyConsent == null )
            {
                if( MessageBox.Show( localisation.Msg_Wizard_Privacy,
                                      localisation.Program_Name_Header, MessageBoxButtons.YesNo ) == DialogResult.Yes )
                {
                    Settings.PrivacyConsent = "YES";
                }
                else
                {
                    return;
                }
            }
            // Must be set before Close, because Close raises FormClosing right away, and that
            // handler would otherwise reset SelectedLevel to -1.
            loadConfirmed = true;
            LoadRequested = true;
            Close(  );
        }

        private void FormWizard_FormClosing( object sender, FormClosingEventArgs e )
        {
            // Closing from the title bar or through the outdated-version path reaches here with
            // loadConfirmed false, so the caller sees -1.
            if( !loadConfirmed )
            {
                SelectedLevel = -1;
            }
        }

        private void labelBasic_Click( object sender, EventArgs e )
            => SelectLevel( 0 );

        private void labelSafe_Click( object sender, EventArgs e )
            => SelectLevel( 1 );

        private void labelMed_Click( object sender, EventArgs e )
            => SelectLevel( 2 );

        private void labelMax_Click( object sender, EventArgs e )
            => SelectLevel( 3 );

        private void buttonExt_Click( object sender, EventArgs e )
        {
            if( MessageBox.Show( localisation.Msg_Extended_Function_Only, localisation.Program_Name_Header, MessageBoxButtons.YesNo ) == DialogResult.Yes )
            {
                // Any language other than "ru", compared case-insensitively, is sent as "en".
                string lang = localisation.Language.ToLower(  ) == "ru" ? "ru" : "en";
                new Client( Form1.Instance.ServerIp, Form1.Instance.ServerPort, "#info_msg_click=donate_wizard|" + lang, 1000 );
                Form1.ShowDonatePage( "wizard" );
            }
        }

        private void buttonMore_Click( object sender, EventArgs e )
        {
            Process.Start( localisation.Url_Documentation );
        }

        /// <summary>
        /// A null buildVersion means no version was passed in, so the label falls back to the
        /// stored last-seen version or to "unknown". "outdated" is a special value. A first run,
        /// with no stored version, or a changed version goes to MarkNewVersion; for example, stored
        /// "1.2" with build "1.3" highlights the label and stores "1.3".
        /// </summary>
        private async void CheckVersion()
        {
            if( buildVersion != null )
            {
                if( buildVersion == "outdated" )
                {
                    MessageBox.Show(localisation.Msg_Version_Outdated,
                        localisation.Program_Name_Header );
                    labelBuild.Text = "outdated!";
                    SelectedLevel = -1;
                    // Closed once shown: a close inside the constructor would dispose the form
                    // before its caller shows it.
                    Shown += ( s, e ) => Close(  );
                    return;
                }
                else if( Settings.LastSeenVersion != null )
                {
                    if( Settings.LastSeenVersion != buildVersion )
                    {
                        MarkNewVersion();
                    }
                    else
                    {
                        labelBuild.Text = "ver. " + buildVersion;
                    }
                }
                else
                {
                    MarkNewVersion();
                }
                // Nothing follows this delay, so every label change above is made synchronously
                // inside the constructor, before the first await.
                await Task.Delay( 10 );
            }
            else if( Settings.LastSeenVersion != null )
            {
                labelBuild.Text = "ver. " + Settings.LastSeenVersion;
            }
            else
            {
                labelBuild.Text = "ver. unknown";
            }
        }

        /// <summary>
        /// The version is stored first, so the NEW highlight appears only on the first open after a
        /// version change. A failure while resetting the wizard levels is logged and does not stop
        /// construction of the dialog.
        /// </summary>
        private void MarkNewVersion()
        {
            Settings.LastSeenVersion = buildVersion;
            labelBuild.Text = "ver. " + buildVersion;
            labelBuild.ForeColor = Color.Cyan;
            labelBuild.BackColor = Color.Black;
            labelNEW.Visible = true;
            try
            {
                Form1.Instance.ResetWizardLevels();
            }
            catch( Exception ex )
            {
                Logger.LogException( ex, null );
            }
        }
    }
}
