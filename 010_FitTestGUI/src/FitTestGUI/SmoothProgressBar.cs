/*
 * A user-drawn progress bar: each property setter stores its value and calls Invalidate, and
 * OnPaint redraws the whole bar from those fields. The filled width is proportional to where Value
 * lies between Minimum and Maximum. The text is drawn centred on one line in its own size and
 * colour, with a gray border drawn last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmoothProgressBar
{
    /// <summary>
    /// Progress bar that fills from the left in ProgressBarColor over BackColor and draws its
    /// Text centred on top, e.g. "12/60 SEC".
    /// </summary>
    public class SmoothProgressBar : UserControl
    {
        private int minimum = 0;
        private int maximum = 100;
        private int value = 0;
        private float fontSize = 8;
        private Color progressBarColor = Color.LawnGreen;
        private Color fontColor = Color.Black;

        public SmoothProgressBar()
        {
            // UserPaint with AllPaintingInWmPaint lets OnPaint draw everything. Double buffering
            // stops flicker on frequent updates, and ResizeRedraw repaints after every size change
            // so the fill follows the new width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; Invalidate(); }
        }

        /// <summary>
        /// Kept within Minimum..Maximum.
        /// </summary>
        public int Value
        {
            get { return value; }
            // Out-of-range values are clamped; with 0..100, a value of 150 is stored as 100.
            // Changing Minimum or Maximum later does not re-clamp the current value.
            set { this.value = Math.Max(minimum, Math.Min(maximum, value)); Invalidate(); }
        }

        public float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; Invalidate(); }
        }

        public Color ProgressBarColor
        {
            get { return progressBarColor; }
            set { progressBarColor = value; Invalidate(); }
        }

        public Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; Invalidate(); }
        }

        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int range = maximum - minimum;
            // Width is scaled in long so the product cannot overflow, and an empty or reversed
            // range draws no fill. For example, width 200, range 0..60 and value 12 give 200*12/60
            // = 40 pixels.
            int filled = range > 0 ? (int)((long)ClientSize.Width * (value - minimum) / range) : 0;
            using (Brush bar = new SolidBrush(progressBarColor))
            {
                e.Graphics.FillRectangle(bar, 0, 0, filled, ClientSize.Height);
            }
            using (Font font = new Font(Font.FontFamily, fontSize))
            {
                TextRenderer.DrawText(e.Graphics, Text, font, ClientRectangle, fontColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
        }
    }
}
