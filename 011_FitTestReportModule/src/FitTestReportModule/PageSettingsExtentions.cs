using System.Drawing;
using System.Drawing.Printing;

namespace FitTestReportModule
{
    internal static class PageSettingsExtentions
    {
        /// <summary>
        /// PrintableArea, or, where the platform reports it empty (Mono on Linux), the whole
        /// paper in portrait orientation as PrintableArea would give it.
        /// </summary>
        public static RectangleF PrintableAreaOrPaper(this PageSettings pageSettings)
        {
            RectangleF area = pageSettings.PrintableArea;
            if (area.Width > 0 && area.Height > 0)
            {
                return area;
            }
            return new RectangleF(0, 0, pageSettings.PaperSize.Width, pageSettings.PaperSize.Height);
        }
    }
}
