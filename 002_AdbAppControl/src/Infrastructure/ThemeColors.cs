/*
 * Holds the interface palette as settable Color properties plus the switch-button theme style,
 * with a light and a dark preset that overwrite them in place. Creating an object registers it as
 * the static Instance and applies the light preset, so the static button helper reads whichever
 * preset was last applied. SetDarkConsoleTheme adjusts only the console colors. The remaining
 * static helpers build opaque colors from RGB values and push a fore color down a control tree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdbAppControl.Infrastructure
{
	class ThemeColors
	{
		#region 屬性

		public Color SuccessColor { get; set; }

		public Color SuccessTextColor { get; set; }

		public Color PanelBackColor { get; set; }

		public Color ForeColor { get; set; }

		public Color HeaderBackColor { get; set; }

		public Color HeaderForeColor { get; set; }

		public Color HeaderTextColor { get; set; }

		public Color ControlBackColor { get; set; }

		public Color ControlBorderColor { get; set; }

		public Color HighlightColor { get; set; }

		public Color SelectionColor { get; set; }

		public Color HoverColor { get; set; }

		public Color PressedColor { get; set; }

		public Color ActiveColor { get; set; }

		public Color WarningTextColor { get; set; }

		public Color WarningBorderColor { get; set; }

		public Color ListItemColor { get; set; }

		public Color FooterBackColor { get; set; }

		public Color FooterForeColor { get; set; }

		public Color ProgressColor { get; set; }

		public Color CriticalColor { get; set; }

		public Color LogForeColor { get; set; }

		public Color WarningColor { get; set; }

		public Color OkColor { get; set; }

		public Color OkTextColor { get; set; }

		public Color GridLineColor { get; set; }

		public Color TextBoxBackColor { get; set; }

		public Color TextBoxForeColor { get; set; }

		public Color ButtonBackColor { get; set; }

		public Color ButtonForeColor { get; set; }

		public Color TabBackColor { get; set; }

		public Color TabForeColor { get; set; }

		public Color ButtonOverColor { get; set; }

		public Color ButtonDownColor { get; set; }

		public Color SelectedRowColor { get; set; }

		public Color ActiveTabColor { get; set; }

		public Color ConsoleBackColor { get; set; }

		public Color ConsoleBorderColor { get; set; }

		public Color ConsoleTextColor { get; set; }

		public Color ConsoleErrorColor { get; set; }

		public Color ConsoleMutedColor { get; set; }

		public Color ConsoleSuccessColor { get; set; }

		public Color ConsoleWarningColor { get; set; }

		public Color ConsoleCommentColor { get; set; }

		public Color AlertColor { get; set; }

		public Color ConsoleHighlightColor { get; set; }

		public Color ConsoleKeywordColor { get; set; }

		public Color ConsoleNumberColor { get; set; }

		public Color ConsoleStringColor { get; set; }

		public Color LinkColor { get; set; }

		public Color DangerColor { get; set; }

		public Color ProgressDoneColor { get; set; }

		public Color SelectedTextColor { get; set; }

		public Color SelectedBackColor { get; set; }

		public Color InactiveColor { get; set; }

		public Color SeparatorColor { get; set; }

		/// <summary>
		/// 按鈕樣式(字體大小、背景、字體色…等等)
		/// </summary>
		public SwitchButton.Styles.ThemeStyle Theme {	get; set; }
		#endregion

		/// <summary>
		/// 介面顏色初始
		/// </summary>
		public static ThemeColors Instance { get; set; }

		/// <summary>
		/// 全域顏色初始化
		/// </summary>
		public ThemeColors()
		{
			// Each construction replaces the shared Instance, so the most recently created
			// ThemeColors is the one the static button helper reads.
			Instance = this;
			SetLightColors();
		}

		/// <summary>
		/// Assigns every color property plus Theme. The constructor runs it first, so properties
		/// the dark preset skips still hold these values.
		/// </summary>
		public void SetLightColors()
		{
			Theme = SwitchButton.Styles.ThemeStyle.Light;

			PanelBackColor = Color.White;

			ForeColor = Color.Black;

			HeaderBackColor = Rgb(30, 70, 110);
			HeaderForeColor = Color.White;
			HeaderTextColor = Color.Black;

			ControlBackColor = Color.White;
			ControlBorderColor = Color.Gray;
			HighlightColor = Color.LemonChiffon;
			SelectionColor = Color.Red;

			HoverColor = Rgb(204, 232, 254);
			ActiveColor = Color.SpringGreen;
			PressedColor = Color.LightSteelBlue;

			SuccessColor = Rgb(189, 255, 200);
			SuccessTextColor = Color.Black;
			WarningTextColor = Color.Black;
			WarningBorderColor = Color.Black;

			ListItemColor = Rgb(204, 232, 254);
			OkColor = Color.PaleGreen;
			OkTextColor = Color.Black;
			GridLineColor = Color.Gainsboro;

			FooterBackColor = Rgb(25, 60, 90);
			FooterForeColor = Color.White;
			ProgressColor = Color.SpringGreen;

			CriticalColor = Rgb(255, 83, 50);
			LogForeColor = Color.White;
			WarningColor = Rgb(255, 235, 101);

			TextBoxBackColor = Color.White;
			TextBoxForeColor = Color.Black;

			ButtonOverColor = Color.SteelBlue;
			ButtonDownColor = Color.LightBlue;

			SelectedRowColor = Color.SlateGray;
			ActiveTabColor = Color.LightBlue;

			ButtonBackColor = Rgb(45, 85, 123);
			ButtonForeColor = Color.White;
			TabBackColor = Rgb(45, 85, 123);
			TabForeColor = Color.White;

			ConsoleBackColor = Rgb(255, 255, 255);
			ConsoleBorderColor = Color.Silver;
			ConsoleTextColor = Color.Black;
			ConsoleHighlightColor = Color.Black;

			ConsoleSuccessColor = Color.Green;
			ConsoleErrorColor = Color.Red;
			ConsoleWarningColor = Color.Blue;
			ConsoleMutedColor = Color.Gray;

			ConsoleKeywordColor = Rgb(204, 232, 254);
			ConsoleNumberColor = Color.SpringGreen;
			AlertColor = Color.OrangeRed;

			ConsoleStringColor = Color.Black;
			ConsoleCommentColor = Color.Blue;
			LinkColor = Color.RoyalBlue;
			DangerColor = Color.Red;
			ProgressDoneColor = Color.Green;

			SelectedTextColor = Color.White;
			SelectedBackColor = Color.Blue;

			InactiveColor = Color.Gray;
			SeparatorColor = Color.Silver;
		}

		/// <summary>
		/// 切換至暗色介面
		/// </summary>
		public void SetDarkColors()
		{
			// Leaves ActiveColor, ProgressColor, CriticalColor, LogForeColor, WarningColor,
			// AlertColor and LinkColor untouched, so after switching they keep their light-preset
			// values unless they are set elsewhere.
			Theme = SwitchButton.Styles.ThemeStyle.Dark;

			// 一般字體
			PanelBackColor = Rgb(56, 59, 62);
			ForeColor = Color.White;

			HeaderBackColor = Rgb(34, 34, 44);
			HeaderForeColor = Color.White;
			HeaderTextColor = Color.Silver;

			ControlBackColor = Rgb(34, 34, 44);
			ControlBorderColor = Color.Gray;
			// Color is a struct, so these lines copy the dark ControlBackColor assigned just above
			// and must stay after that assignment.
			HighlightColor = ControlBackColor;
			SelectionColor = ControlBackColor;

			HoverColor = Color.SlateGray;
			PressedColor = Color.SlateGray;
			SuccessColor = Rgb(34, 34, 44);
			SuccessTextColor = Color.Silver;
			WarningTextColor = Color.White;
			WarningBorderColor = Color.Black;

			ListItemColor = Color.SlateGray;
			OkColor = Rgb(0, 166, 78);
			OkTextColor = Color.White;
			GridLineColor = Color.Black;

			ConsoleBackColor = Rgb(54, 54, 54);
			ConsoleBorderColor = Color.Black;

			// Copies the dark PanelBackColor set at the top of this method, so it depends on that
			// assignment running first.
			TextBoxBackColor = PanelBackColor;

			TextBoxForeColor = Color.White;

			FooterBackColor = Rgb(31, 31, 31);
			FooterForeColor = Color.Gray;

			ButtonOverColor = Color.SlateGray;
			ButtonDownColor = Color.SpringGreen;

			SelectedRowColor = Color.SpringGreen;
			ActiveTabColor = Color.SteelBlue;

			// Takes the dark HeaderBackColor value assigned earlier in this method.
			ButtonBackColor = HeaderBackColor;
			ButtonForeColor = Color.White;
			TabBackColor = Rgb(34, 34, 44);
			TabForeColor = Color.White;

			// These override the console colors assigned a few lines above, so the dark console
			// ends up Rgb(58, 60, 64) with a black border.
			ConsoleBackColor = Rgb(58, 60, 64);
			ConsoleBorderColor = Color.Black;

			// 監看訊息-Console區塊
			ConsoleTextColor = Color.Cyan;
			ConsoleHighlightColor = Color.Cyan;
			ConsoleSuccessColor = Color.SpringGreen;
			ConsoleErrorColor = Color.Red;
			ConsoleWarningColor = Color.Yellow;
			ConsoleMutedColor = Color.Silver;

			ConsoleKeywordColor = Color.SteelBlue;
			ConsoleNumberColor = Color.RoyalBlue;
			ConsoleStringColor = Color.White;
			ConsoleCommentColor = Color.White;
			DangerColor = Color.OrangeRed;
			ProgressDoneColor = Color.LimeGreen;

			InactiveColor = Color.Gray;
			SeparatorColor = Color.Silver;
			SelectedTextColor = Color.White;
			SelectedBackColor = Color.Blue;
		}

		/// <summary>
		/// 監看訊息-Console區塊
		/// </summary>
		public void SetDarkConsoleTheme()
		{
			// Recolors only the console area without changing Theme or other areas. Unlike
			// SetDarkColors, it sets ConsoleNumberColor to Cyan and leaves ConsoleBorderColor and
			// ConsoleCommentColor as they were.
			ConsoleBackColor = Rgb(58, 60, 64);
			ConsoleTextColor = Color.Cyan;
			ConsoleHighlightColor = Color.Cyan;
			ConsoleSuccessColor = Color.SpringGreen;
			ConsoleErrorColor = Color.Red;
			ConsoleWarningColor = Color.Yellow;
			ConsoleMutedColor = Color.Silver;

			ConsoleKeywordColor = Color.SteelBlue;
			ConsoleNumberColor = Color.Cyan;
			ConsoleStringColor = Color.White;
		}

		/// <summary>
		/// 建立自訂顏色
		/// </summary>
		public static Color Rgb(int R, int G, int B)
		{
			// Any component outside 0 to 255 makes the whole result black, e.g. Rgb(300, 0, 0)
			// gives Color.Black. After this check Convert.ToByte cannot overflow, and the
			// resulting color is fully opaque.
			foreach (int value in new int[] { R, G, B })
			{
				// RGB 色碼範圍 0~255, 超過 255 與低於 0 皆為黑色
				if (value < 0 || value > 255)
				{
					return Color.Black;
				}
			}

			return Color.FromArgb(Convert.ToByte(R), Convert.ToByte(G), Convert.ToByte(B));
		}

		/// <summary>
		/// 設定控制項前景顏色
		/// </summary>
		public static void SetControlForeColor(Control control, Type type, Color color)
		{
			// The given control is always recolored, but recursion only enters children whose
			// exact runtime type equals type. Subclasses, and everything beneath a non-matching
			// child, are skipped.
			control.ForeColor = color;

			foreach (Control item in control.Controls)
			{
				Type _type = item.GetType();

				if (_type == type)
				{
					SetControlForeColor(item, type, color);
				}
			}
		}

		/// <summary>
		/// 設定按鈕顏色
		/// </summary>
		public static void SetButtonColor(params Button[] buttons)
		{
			// Reads the shared Instance, so a ThemeColors must have been constructed before this
			// is called; the buttons get whichever preset was applied last.
			foreach (Button item in buttons)
			{
				SetButtonColor(item, Instance.ButtonForeColor,
										Instance.ButtonBackColor,
										Instance.ButtonOverColor,
										Instance.ButtonDownColor);
			}
		}

		/// <summary>
		/// 設定按鈕顏色
		/// </summary>
		public static void SetButtonColor(Button button, Color foreColor, Color backColor, Color overColor, Color downColor)
		{
			// The border follows the text color, and the FlatAppearance hover and press colors
			// only show when the button uses a flat style.
			button.ForeColor = foreColor;
			button.BackColor = backColor;
			button.FlatAppearance.BorderColor = foreColor;
			button.FlatAppearance.MouseOverBackColor = overColor;
			button.FlatAppearance.MouseDownBackColor = downColor;
		}
	}
}
