using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AdbAppControl.Infrastructure
{
    /// <summary>
    /// Shows a settings CheckBox as an on/off switch drawn on a Button: a click on the button
    /// toggles the box, and the picture follows the box's Checked and Enabled state.
    /// </summary>
    public class SwitchButton
    {
        public class Styles
        {
            /// <summary>
            /// The colour scheme in use (ThemeColors.Theme).
            /// </summary>
            public enum ThemeStyle
            {
                Light,
                Dark
            }
        }

        /// <summary>
        /// The switch's look for a theme. Current follows the program's current colour scheme
        /// (ThemeColors.Instance), so a redraw after a scheme change takes the new colours.
        /// </summary>
        public class SwitchStyle
        {
            public enum SwitchTheme
            {
                Current
            }

            public SwitchStyle(SwitchTheme theme)
            {
                Theme = theme;
            }

            public SwitchTheme Theme { get; }

            public Color OnColor => ThemeColors.Instance?.ActiveColor ?? Color.SpringGreen;
            public Color OffColor => ThemeColors.Instance?.InactiveColor ?? Color.Gray;
            public Color BorderColor => ThemeColors.Instance?.ControlBorderColor ?? Color.Gray;
            public Color KnobColor => ThemeColors.Instance?.Theme == Styles.ThemeStyle.Dark ? Color.Silver : Color.White;
        }

        private readonly Button button;
        private readonly CheckBox checkBox;
        private SwitchStyle style;

        public SwitchButton(Button button, CheckBox checkBox, SwitchStyle.SwitchTheme theme)
        {
            this.button = button;
            this.checkBox = checkBox;
            style = new SwitchStyle(theme);
            button.Enabled = checkBox.Enabled;
            button.Click += (s, e) =>
            {
                if (checkBox.Enabled)
                    checkBox.Checked = !checkBox.Checked;
            };
            checkBox.CheckedChanged += (s, e) => Draw();
            checkBox.EnabledChanged += (s, e) =>
            {
                button.Enabled = checkBox.Enabled;
                Draw();
            };
            Draw();
        }

        /// <summary>
        /// The look the switch is drawn with; setting it redraws the switch.
        /// </summary>
        public SwitchStyle Style
        {
            get => style;
            set
            {
                style = value;
                Draw();
            }
        }

        /// <summary>
        /// Applies a theme and redraws with the current colour scheme.
        /// </summary>
        public void ApplyTheme(SwitchStyle.SwitchTheme theme)
        {
            Style = new SwitchStyle(theme);
        }

        private void Draw()
        {
            const int width = 36, height = 18;
            var image = new Bitmap(width + 1, height + 1);
            using (var g = Graphics.FromImage(image))
            using (var track = new GraphicsPath())
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                track.AddArc(0, 0, height, height, 90, 180);
                track.AddArc(width - height, 0, height, height, 270, 180);
                track.CloseFigure();
                Color fill = checkBox.Checked ? style.OnColor : style.OffColor;
                if (!checkBox.Enabled)
                    fill = Color.FromArgb(110, fill);
                using (var brush = new SolidBrush(fill))
                    g.FillPath(brush, track);
                using (var pen = new Pen(style.BorderColor))
                    g.DrawPath(pen, track);
                int knobX = checkBox.Checked ? width - height + 2 : 2;
                using (var knob = new SolidBrush(style.KnobColor))
                    g.FillEllipse(knob, knobX, 2, height - 4, height - 4);
            }
            var old = button.Image;
            button.Image = image;
            old?.Dispose();
        }
    }
}
