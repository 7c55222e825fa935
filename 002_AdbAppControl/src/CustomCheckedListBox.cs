using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AdbAppControl
{
    /// <summary>
    /// Checked list box whose item text colour reflects each item's check state.
    /// </summary>
    public sealed class CustomCheckedListBox : CheckedListBox
    {
        /// <summary>
        /// Gets or sets the <see cref="Color"/> for unchecked items.
        /// </summary>
        public Color UncheckedColor { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Color"/> for checked items.
        /// </summary>
        public Color CheckedColor { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Color"/> for indeterminate items.
        /// </summary>
        public Color IndeterminateColor { get; set; }

        /// <summary>
        /// Overrides the native <see cref="CheckedListBox.ItemHeight"/> property.
        /// </summary>
        public override int ItemHeight { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomCheckedListBox"/> class.
        /// </summary>
        public CustomCheckedListBox()
        {
            UncheckedColor = Color.White;
            CheckedColor = Color.OrangeRed;
            IndeterminateColor = Color.Orange;
            // The parameterless constructor uses 20-pixel rows, the colour overload 40.
            ItemHeight = 20;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomCheckedListBox"/> class by using the specified <see cref="Color"/>s.
        /// </summary>
        /// <param name="uncheckedColor">unchecked item <see cref="Color"/></param>
        /// <param name="checkedColor">checked item <see cref="Color"/></param>
        /// <param name="indeterminateColor">indeterminate item <see cref="Color"/></param>
        public CustomCheckedListBox(Color uncheckedColor, Color checkedColor, Color indeterminateColor)
        {
            UncheckedColor = uncheckedColor;
            CheckedColor = checkedColor;
            IndeterminateColor = indeterminateColor;
            ItemHeight = 40;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The designer gets the stock drawing so custom colours do not depend on runtime item
            // state.
            if (DesignMode)
            {
                base.OnDrawItem(e);
                return;
            }

            Color foreColor = UncheckedColor;

            // Index is -1 when the list is empty, so the unchecked colour is used then.
            if (e.Index >= 0)
                foreColor = (GetItemCheckState(e.Index) == CheckState.Unchecked ? UncheckedColor :
                             (GetItemCheckState(e.Index) == CheckState.Checked ? CheckedColor : IndeterminateColor));

            // Only the Focus flag is kept, so selected items are not drawn with the system
            // highlight and keep their state colour and the control's back colour.
            DrawItemEventArgs ev = new DrawItemEventArgs(e.Graphics, e.Font,
                                                         new Rectangle(e.Bounds.Location, e.Bounds.Size),
                                                         e.Index,
                                                         (e.State & DrawItemState.Focus) == DrawItemState.Focus ? DrawItemState.Focus : 0,  // Remove other DrawItemStates
                                                         foreColor,
                                                         BackColor);
            base.OnDrawItem(ev);
        }
    }
}
