using System;
using System.Drawing;
using System.Windows.Forms;

namespace FitTestGUI
{
    /// <summary>
    /// ComboBox whose drop-down can be widened to show its longest item in full.
    /// </summary>
    public class BetterComboBox : ComboBox
    {
        /// <summary>
        /// Sets DropDownWidth to the widest item text (as shown through DisplayMember), never
        /// narrower than the box itself.
        /// </summary>
        public void UpdateDropDownWidth()
        {
            int width = Width;
            int scrollBar = Items.Count > MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0;
            foreach (object item in Items)
            {
                int itemWidth = TextRenderer.MeasureText(GetItemText(item), Font).Width + scrollBar;
                if (itemWidth > width)
                {
                    width = itemWidth;
                }
            }
            DropDownWidth = width;
        }
    }
}
