/*
 * A combo box that can be switched into a read-only mode while it stays enabled. Turning ReadOnly
 * on saves the current colours, installs an empty context menu, forces the DropDown style and a
 * height of 21, and applies the read-only colours. Turning it off restores the saved colours and
 * the stored style. While read-only, the key overrides swallow typed characters and the Up, Down
 * and Delete keys, so the user cannot change the selection or the text.
 */
using System.Windows.Forms;
using System.Drawing;

namespace FitTestGUI
{
    public class ReadOnlyComboBox : ComboBox
    {
        /// <summary>
        /// Style put back when ReadOnly is turned off.
        /// </summary>
        private ComboBoxStyle dropDownStyle = ComboBoxStyle.DropDown;
        private bool readOnly;
        private Color tBackColor;
        private Color tForeColor;
        private Color readOnlyBackColor = SystemColors.Control;
        private Color readOnlyForeColor = SystemColors.WindowText;

        /// <summary>
        /// Assigned while read-only, so a right-click shows this empty menu in place of the default
        /// one.
        /// </summary>
        private ContextMenu cmnuEmpty;

        public ReadOnlyComboBox()
        {
            cmnuEmpty = new ContextMenu();
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                // Without this guard, setting true twice would save the read-only colours over the
                // originals, and turning it off would not restore them.
                if(readOnly != value)
                {
                    readOnly = value;
                    if (value == true)
                    {
                        this.ContextMenu = cmnuEmpty;
                        DropDownStyle = ComboBoxStyle.DropDown;
                        this.Height = 21; 
                        // Saved before they are replaced so the else branch can restore them,
                        // which makes this order required.
                        tBackColor = this.BackColor;
                        tForeColor = this.ForeColor;


                        // The read-only colours are read only at this moment, so changing them
                        // later has no effect until ReadOnly is toggled again.
                        this.BackColor = this.ReadOnlyBackColor;
                        this.ForeColor = this.ReadOnlyForeColor;
                    }
                    else
                    {
                        this.ContextMenu = null;
                        DropDownStyle = dropDownStyle;
                        this.BackColor = tBackColor;
                        this.ForeColor = tForeColor;
                    }
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.ReadOnly)
            {
                // Up and Down would change the selected item and Delete would remove text, even
                // though character input is blocked in OnKeyPress.
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete)
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);
        }


        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Marks every typed character as handled, including Backspace, so the text cannot be
            // edited.
            if (this.ReadOnly)
                e.Handled = true;
            else
                base.OnKeyPress(e);
        }

        public Color ReadOnlyBackColor
        {
            get { return readOnlyBackColor; }
            set { readOnlyBackColor = value; }
        }

        public Color ReadOnlyForeColor
        {
            get { return readOnlyForeColor; }
            set { readOnlyForeColor = value; }
        }
    }
}
