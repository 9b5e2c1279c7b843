/*
 * Holds static colours shared across the interface for waiting, active, failed, passed and alert
 * states, and for pass and test text.
 */
using System.Drawing;

namespace FitTestGUI
{
    public static class FitTestGUIConstants
    {
        public static Color WaitColor = Color.White;
        public static Color ActiveColor = Color.LightYellow;
        public static Color FailColor = Color.FromArgb(255, 40, 40);
        public static Color PassColor = Color.LawnGreen;
        public static Color PassTextColor = Color.Green;
        public static Color TestTextColor = Color.Black;
        public static Color AlertColor = Color.Yellow;
    }
}
