using System;
using System.Windows.Forms;
using AdbAppControl.Infrastructure;

namespace AdbAppControl
{
    public partial class Form1 : Form
    {
        #region Log and loading view

        /// <summary>
        /// Writes a line to the console view and/or the log file. Safe from any thread.
        /// </summary>
        internal void WriteLog(string text, bool toConsole, bool toFile)
        {
            if (text == null)
                return;
            if (toConsole)
                AddResult(text.TrimEnd() + "\r\n");
            if (toFile)
                AddMessLog(text);
        }

        /// <summary>
        /// Appends text to the console output and keeps its end in view.
        /// </summary>
        private void AddResult(string s)
        {
            if (consoleOutput == null || consoleOutput.IsDisposed)
                return;
            if (consoleOutput.InvokeRequired)
            {
                consoleOutput.BeginInvoke(new Action<string>(AddResult), s);
                return;
            }
            consoleOutput.AppendText(s);
            consoleOutput.SelectionStart = consoleOutput.TextLength;
            consoleOutput.ScrollToCaret();
        }

        /// <summary>
        /// Adds text to the log file (Logger; written while logging is on).
        /// </summary>
        private void AddMessLog(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return;
            Logger.LogMessage(s, null);
        }

        /// <summary>
        /// Busy cursor for the running command; CommandDone (set after the command) takes it away.
        /// </summary>
        internal void ShowWaitCursor()
        {
            CommandDone = false;
            Cursor.Current = Cursors.WaitCursor;
        }

        private void ShowLoading(string text)
        {
            StatusLabelText = text;
            loadingForm.SetLabelText(text);
            if (!loadingForm.Visible)
                loadingForm.Show(this);
            loadingForm.Refresh();
        }

        /// <summary>
        /// Closes the loading view and gives the window back to the user; the operation has ended,
        /// so adb counts as idle again (the device watch resumes).
        /// </summary>
        private void CloseLoading()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(CloseLoading));
                return;
            }
            Adb.IsIdle = true;
            loadingForm.SetProgressVisible(false, 0);
            UnlockForm();
        }

        private void UnlockForm()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UnlockForm));
                return;
            }
            if (loadingForm.Visible)
                loadingForm.Hide();
            Enabled = true;
            CommandDone = true;
        }

        /// <summary>
        /// Shows the loading view with LoadingText for the operation now running on the UI
        /// thread; it is hidden again when that operation has returned. A second call while it is
        /// shown hides it.
        /// </summary>
        private void ShowHideLoadingPanel()
        {
            if (loadingForm.Visible)
            {
                loadingForm.Hide();
                return;
            }
            ShowLoading(LoadingText);
            BeginInvoke(new MethodInvoker(() => { if (Adb.IsIdle) loadingForm.Hide(); }));
        }

        /// <summary>
        /// The wizard's result line under the list.
        /// </summary>
        private void ProgressMessage(bool show)
        {
            StatusLabel.Visible = show;
            if (!show)
                StatusLabel.Text = Strings.Txt_Wizard_New_Update;
        }

        /// <summary>
        /// Gives back the buttons the wizard took (connect is off while a request runs, saving a
        /// preset is off while the wizard's ticks are shown).
        /// </summary>
        private void RestoreWizardButtons()
        {
            ConnectButton.Enabled = true;
            buttonSave.Enabled = true;
        }

        #endregion
    }
}
