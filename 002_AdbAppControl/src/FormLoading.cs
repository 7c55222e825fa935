using System;
using System.Drawing;
using System.Windows.Forms;
using AdbAppControl.Infrastructure;

namespace AdbAppControl
{
    /// <summary>
    /// The small window shown while the main form loads or works: a title line, a progress text
    /// and, during a load of several steps, a bar that advances one step per progress text.
    /// Every method may be called from any thread.
    /// </summary>
    public class FormLoading : Form
    {
        private readonly Label labelText;
        private readonly Label labelProgress;
        private readonly ProgressBar progressBar;

        public FormLoading()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 90);

            labelText = new Label { Location = new Point(10, 10), Size = new Size(300, 24), Font = new Font(Font.FontFamily, 11F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
            labelProgress = new Label { Location = new Point(10, 36), Size = new Size(300, 20), TextAlign = ContentAlignment.MiddleCenter };
            progressBar = new ProgressBar { Location = new Point(10, 62), Size = new Size(300, 14), Visible = false };
            Controls.AddRange(new Control[] { labelText, labelProgress, progressBar });

            if (ThemeColors.Instance != null)
            {
                BackColor = ThemeColors.Instance.HeaderBackColor;
                ForeColor = ThemeColors.Instance.HeaderForeColor;
            }
        }

        public void SetLabelText(string text)
        {
            OnUiThread(() => labelText.Text = text);
        }

        /// <summary>
        /// Shows the text of the current step; while the bar is visible it also moves one step on,
        /// stopping at its last step.
        /// </summary>
        public void SetProgress(string text)
        {
            OnUiThread(() =>
            {
                labelProgress.Text = text;
                if (progressBar.Visible && progressBar.Value < progressBar.Maximum)
                    progressBar.Value++;
            });
        }

        /// <summary>
        /// Shows the bar with the given number of steps, starting at none done, or hides it.
        /// </summary>
        public void SetProgressVisible(bool visible, int n)
        {
            OnUiThread(() =>
            {
                progressBar.Maximum = Math.Max(n, 1);
                progressBar.Value = 0;
                progressBar.Visible = visible;
            });
        }

        private void OnUiThread(Action action)
        {
            if (IsHandleCreated && InvokeRequired)
                Invoke(action);
            else
                action();
        }
    }
}
