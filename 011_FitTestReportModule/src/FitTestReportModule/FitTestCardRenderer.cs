/*
 * Draws one fit test record as a card 334 units wide, centered across the given bounds and built
 * downward from their top. Drawing runs top to bottom: a title, label and value rows in four
 * columns, two section headers, a label and value row for mask size and operator, then full-width
 * centered lines. A single y cursor and one shared StringFormat carry from row to row, so the
 * order of the steps matters. Most rows are as tall as the tallest string measured in them, and
 * label rows are at least 16 high.
 */
namespace FitTestReportModule
{
    using System;
    using System.Linq;
    using System.Drawing;
    using System.Drawing.Printing;
    using FitTestData;
    using ReportTranslation;

    /// <summary>
    /// Draws a 4 x 3 (inch) card containing one test
    /// </summary>
    public class FitTestCardRenderer
    {
        /// <summary>
        /// Draws the card onto a 4 x 3 document.
        /// </summary>
        /// <param name="record"></param>
        /// <param name="companyContactInfo"></param>
        /// <param name="offsets"></param>
        /// <param name="PageBounds"></param>
        /// <param name="e"></param>
        public static void DrawCard(FitTestDataRecord record,  string companyContactInfo,
            Point offsets, System.Drawing.Rectangle PageBounds, PrintPageEventArgs e)
        {
            // Horizontal placement comes from these values: the card is centered in the width, and
            // drawing starts at the top.
            int pageLeft = PageBounds.Left;
            int pageTop = PageBounds.Top;
            int pageWidth = PageBounds.Width;

            // Fixed card width in the page's drawing units. Every column below is laid out from
            // it, so the card keeps this width whatever the page size.
            const int CardWidth = 334;

            // Example: Left 25 and Width 350 give xMiddle 200, leftMargin 33 and rightMargin 367.
            // Integer division drops the half, so a Width of 351 gives the same xMiddle.
            int xMiddle = pageLeft + pageWidth / 2;
            int leftMargin = xMiddle - CardWidth/2;
            int rightMargin = xMiddle + CardWidth/2;

            // This starting value only pads the top: yPos begins 4 below pageTop plus offsets.Y.
            int lineHeight = 4;
            int yPos = pageTop + offsets.Y + lineHeight;

            //Minimum line height used for the label rows below.
            const int minLineHeight = 16;
            // From here on, lineHeight holds the height of the current row and is recomputed for
            // each row.
            lineHeight = minLineHeight;
            
            int xPos = leftMargin;
            // The label column is 50 wide, so values start at fieldLeft = leftMargin + 50, which
            // is 83 in the example.
            const int leftCol1 = 50;
            int fieldLeft = xPos + leftCol1;

            // The four columns are label [xPos, fieldLeft), value [fieldLeft, lb1), second label
            // [lb1, lb3) and second value [lb3, rightMargin). In the example lb1 is 164 and wb1 is
            // 81.
            int lb1 = xMiddle - 36;
            int wb1 = lb1 - fieldLeft;

            // lb3 always lies 263 right of leftMargin, so wb2 is always 334 - 263 = 71. In the
            // example lb3 is 296 and wb3 is 132.
            int lb3 = xPos + 263;
            int wb3 = lb3 - lb1;
            int wb2 = rightMargin - lb3;

            String text;

            Font titleFont = new Font("Arial", 10, FontStyle.Bold | FontStyle.Underline);
            Font fieldFont = new Font("Arial", 8, FontStyle.Regular);
            Font labelFont = new Font("Arial", 9, FontStyle.Regular);
            Font respFont = new Font("Arial", 8, FontStyle.Regular);

            // One StringFormat is shared by every row, so each draw sets its own Alignment,
            // Trimming and FormatFlags before use; NoWrap is added and removed so that NoClip stays.
            StringFormat Style = new StringFormat(StringFormatFlags.NoClip); // NoClip: Mono printer graphics clip layout-rectangle text away

            // Rows 1 and 2 rely on this setting. Row 2 sets it again before its ID label, and from
            // the ID value onward EllipsisCharacter stays in place for the rest of the card.
            Style.Trimming = StringTrimming.None;

            Style.Alignment = StringAlignment.Center; //Asume one line width is page width - left + rigtht margins.
            Style.LineAlignment = StringAlignment.Near;

            // Draw the card title.
            text = ReportTranslationExtentions.Translate("CARD_TITLE");
            // Measuring at CardWidth gives the height of the title after wrapping. The row is
            // never shorter than 16.
            lineHeight = Math.Max(minLineHeight, (int)Math.Round(e.Graphics.MeasureString(text, titleFont, CardWidth, Style).Height)); 
            Rectangle box = new Rectangle(leftMargin, yPos, CardWidth, lineHeight);

            e.Graphics.DrawString(text, titleFont, System.Drawing.Brushes.Black, box, Style);
            // Each row moves the cursor down by its own height, and the next row's boxes start
            // there.
            yPos += lineHeight;

            Style.LineAlignment = StringAlignment.Center;
            
            //Adjust for variable label width left and center    
            lb1 = xMiddle - 36 + 61;
            // Row 1 moves the middle boundary 61 right of its default, to lb1 = 225 in the
            // example. This widens wb1 to 142 and narrows wb3 to 71 for the date label.
            wb1 = lb1 - fieldLeft; 
            wb3 = lb3 - lb1;
            // gap lets the name box run 10 past lb1 into the date label's column. The date label
            // is right aligned, so a short label leaves that space empty.
            int gap = 10;

            //row 1 name
            text = ReportTranslationExtentions.Translate("CARD_NAME");
            // The row height is the largest of the four measured strings in the row, and at least
            // 16. It is computed before anything is drawn, so every box in the row gets the same
            // height.
            lineHeight = Math.Max(minLineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, leftCol1, Style).Height)); 

            // The name is neither trimmed nor held to one line here, so a long name wraps and the
            // measured height makes the row taller.
            string tbNameInfo = string.Format("{0} {1}", record.Person.FirstName, record.Person.LastName);
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(tbNameInfo, fieldFont, wb1 + gap, Style).Height)); 

            //row 1 text box date
            String tbDateLabel = String.Format("{0}", ReportTranslationExtentions.Translate("CARD_TEST_DATE"));
            //nb middle of label and wb1 table entry
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(tbDateLabel, labelFont, wb3, Style).Height)); 
            // ToShortDateString uses the current culture's short date pattern.
            String tbDateInfo = record.TestDateTime.ToShortDateString();

            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(tbDateInfo, fieldFont, wb2, Style).Height)); 

            // Labels are right aligned against their value column and values are left aligned.
            // Because Style is shared, Alignment is set again before each draw.
            Style.Alignment = StringAlignment.Far;
            box = new Rectangle(xPos, yPos, leftCol1, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            Style.Alignment = StringAlignment.Near;
            box = new Rectangle(fieldLeft, yPos, wb1 + gap, lineHeight);
            e.Graphics.DrawString(tbNameInfo, fieldFont, Brushes.Black, box, Style);
            Style.Alignment = StringAlignment.Far;
            box = new Rectangle(lb1, yPos, wb3, lineHeight);
            e.Graphics.DrawString(tbDateLabel, labelFont, Brushes.Black, box, Style);
            Style.Alignment = StringAlignment.Near;
            box = new Rectangle(lb3, yPos, wb2, lineHeight);
            e.Graphics.DrawString(tbDateInfo, fieldFont, Brushes.Black, box, Style);
            yPos += lineHeight;

            // Row 2 ID and due Date  
            lb1 = xMiddle - 32;
            // Row 2 sets lb1 = xMiddle - 32, which is 168 in the example, giving wb1 85 and wb3
            // 128.
            wb1 = lb1 - fieldLeft;
            wb3 = lb3 - lb1;
            text = ReportTranslationExtentions.Translate("CARD_ID");
            //ID
            Style.Alignment = StringAlignment.Far;
            // Override any settnigs.
            Style.Trimming = StringTrimming.None;
            // The row height starts again from this label and does not carry over row 1's height.
            lineHeight = Math.Max(minLineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, leftCol1, Style).Height));
            box = new Rectangle(xPos, yPos, leftCol1, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            text = record.Person.IdNumber;
            Style.Alignment = StringAlignment.Near;
            // The ID is held to one line and cut with an ellipsis if it is wider than wb1. It is
            // never measured, so it cannot make the row taller.
            Style.Trimming = StringTrimming.EllipsisCharacter;
            Style.FormatFlags |= StringFormatFlags.NoWrap;
            box = new Rectangle(fieldLeft, yPos, wb1, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
            // NoWrap is cleared right away so that later measures can wrap again, while the NoClip
            // flag from the constructor stays set.
            Style.FormatFlags &= ~StringFormatFlags.NoWrap;
            //Due Date
            text = ReportTranslationExtentions.Translate("CARD_DUE_DATE");
            Style.Alignment = StringAlignment.Far;
            // Next string uses maximum width of due Date which does not wrap
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, wb3, Style).Height));
            box = new Rectangle(lb1, yPos, wb3, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            // The retest due date goes into the narrow 71-wide last column, formatted the same way
            // as the test date.
            text = record.RetestDueDate.ToShortDateString();
            Style.Alignment = StringAlignment.Near;
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(text, fieldFont, wb2, Style).Height));
            box = new Rectangle(lb3, yPos, wb2, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
            yPos += lineHeight;

            //Respirator Results Label
            Style.Alignment = StringAlignment.Center;
            // Two headers split the card into halves 167 wide each. Their heights are not raised
            // to 16.
            text = ReportTranslationExtentions.Translate("Respirator");
            SizeF sizeF = e.Graphics.MeasureString(text, titleFont, CardWidth / 2, Style);
            lineHeight = (int)Math.Round(sizeF.Height); 
            box = new Rectangle(leftMargin, yPos, CardWidth / 2, lineHeight);
            e.Graphics.DrawString(text, titleFont, Brushes.Black, box, Style);
            //Center Results Label
            text = ReportTranslationExtentions.Translate("Results");
            sizeF = e.Graphics.MeasureString(text, titleFont, CardWidth / 2, Style);
            // This overwrites the Respirator height, so yPos advances by the Results header's
            // measured height alone.
            lineHeight = (int)Math.Round(sizeF.Height); 
            box = new Rectangle(leftMargin+CardWidth/2, yPos, CardWidth / 2, lineHeight);
            e.Graphics.DrawString(text, titleFont, Brushes.Black, box, Style);
            yPos += lineHeight;

            // Row 3 Manufacturer and overall fit factor
            lb1 = xMiddle;
            // Rows 3 and 5 put lb1 at xMiddle, which in the example gives wb1 117 and wb3 96.
            wb1 = lb1 - fieldLeft;
            wb3 = lb3 - lb1;
            Style.Alignment = StringAlignment.Far;
            text = ReportTranslationExtentions.Translate("CARD_MFG");
            lineHeight = Math.Max(minLineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, leftCol1, Style).Height)); 
            box = new Rectangle(xPos, yPos, leftCol1, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            // The manufacturer uses the same one-line ellipsis treatment as the ID, with the same
            // reset of NoWrap afterwards.
            text = record.Mask.Manufacturer;
            Style.Alignment = StringAlignment.Near;
            Style.Trimming = StringTrimming.EllipsisCharacter;
            Style.FormatFlags |= StringFormatFlags.NoWrap;
            box = new Rectangle(fieldLeft, yPos, wb1, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
            Style.FormatFlags &= ~StringFormatFlags.NoWrap;
            // Overall Fit Factor
            text = ReportTranslationExtentions.Translate("CARD_OVERALL_FF");
            Style.Alignment = StringAlignment.Far;
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, wb3, Style).Height)); 
            box = new Rectangle(lb1, yPos, wb3, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            // For an N95-class mask, a factor above 200 shows as "200+": 350 prints "200+" while
            // 150 prints "150". For any other mask the number is printed as it is, so 350 prints
            // "350".
            if (record.Mask.N95Class && record.OverallFitFactor >200)
                text = "200+";
            else
                text = record.OverallFitFactor.ToString(); 
            Style.Alignment = StringAlignment.Near;
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(text, fieldFont, wb2, Style).Height)); 
            box = new Rectangle(lb3, yPos, wb2, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
            yPos += lineHeight;

            // Row 4 Model and fit factor required to pass
            lb1 = xMiddle - 32;
            // Row 4 uses the same columns as row 2.
            wb1 = lb1 - fieldLeft;
            wb3 = lb3 - lb1;
            text = ReportTranslationExtentions.Translate("CARD_MODEL");
            Style.Alignment = StringAlignment.Far;
            lineHeight = Math.Max(minLineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, leftCol1, Style).Height)); 
            box = new Rectangle(xPos, yPos, leftCol1, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            text = record.Mask.Model;
            Style.Alignment = StringAlignment.Near;
            Style.Trimming = StringTrimming.EllipsisCharacter;
            Style.FormatFlags |= StringFormatFlags.NoWrap;
            box = new Rectangle(fieldLeft, yPos, wb1, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
            Style.FormatFlags &= ~StringFormatFlags.NoWrap;
            // FF Required to Pass
            text = ReportTranslationExtentions.Translate("CARD_FF_PASS");
            Style.Alignment = StringAlignment.Far;
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, wb3, Style).Height)); 
            box = new Rectangle(lb1, yPos, wb3, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            // The required pass level is printed with its own ToString, without a cap like the
            // overall factor's.
            text = record.Mask.PassLevel.ToString();
            Style.Alignment = StringAlignment.Near;
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(text, fieldFont, wb2, Style).Height)); 
            box = new Rectangle(lb3, yPos, wb2, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
            yPos += lineHeight;

            // Row 5 Style and pass result
            lb1 = xMiddle;
            wb1 = lb1 - fieldLeft;
            wb3 = lb3 - lb1;
            text = ReportTranslationExtentions.Translate("CARD_STYLE");
            Style.Alignment = StringAlignment.Far;
            lineHeight = Math.Max(minLineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, leftCol1, Style).Height)); 
            box = new Rectangle(xPos, yPos, leftCol1, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            text = record.Mask.Style;
            Style.Alignment = StringAlignment.Near;
            Style.Trimming = StringTrimming.EllipsisCharacter;
            Style.FormatFlags |= StringFormatFlags.NoWrap;
            box = new Rectangle(fieldLeft, yPos, wb1, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
            Style.FormatFlags &= ~StringFormatFlags.NoWrap;
            text = ReportTranslationExtentions.Translate("CARD_PASS");
            Style.Alignment = StringAlignment.Far;
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, wb3, Style).Height));
            box = new Rectangle(lb1, yPos, wb3, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            // The pass result is the translated Y or N key, chosen by TestPassed.
            text = record.TestPassed ? ReportTranslationExtentions.Translate("Y") : ReportTranslationExtentions.Translate("N");
            Style.Alignment = StringAlignment.Near;
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(text, fieldFont, wb2, Style).Height));
            box = new Rectangle(lb3, yPos, wb2, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
            yPos += lineHeight;

            // Row 6 Mask size and operator
            text = ReportTranslationExtentions.Translate("CARD_MASK_SIZE");
            // Row 6 keeps the lb1, wb1 and wb3 values from row 5, since nothing recomputes them
            // here.
            Style.Alignment = StringAlignment.Far;
            lineHeight = Math.Max(minLineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, leftCol1, Style).Height)); 
            box = new Rectangle(xPos, yPos, leftCol1, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            text = record.MaskSize;
            Style.Alignment = StringAlignment.Near;
            Style.Trimming = StringTrimming.EllipsisCharacter;
            Style.FormatFlags |= StringFormatFlags.NoWrap;
            box = new Rectangle(fieldLeft, yPos, wb1, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
            Style.FormatFlags &= ~StringFormatFlags.NoWrap;
            text = ReportTranslationExtentions.Translate("CARD_OPERATOR");
            Style.Alignment = StringAlignment.Far;
            lineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(text, labelFont, wb3, Style).Height)); 
            box = new Rectangle(lb1, yPos, wb3, lineHeight);
            e.Graphics.DrawString(text, labelFont, Brushes.Black, box, Style);
            // The operator name sits in the 71-wide last column and is also held to one line with
            // an ellipsis.
            text = record.TestOperator;
            Style.Alignment = StringAlignment.Near;
            Style.Trimming = StringTrimming.EllipsisCharacter;
            Style.FormatFlags |= StringFormatFlags.NoWrap;
            box = new Rectangle(lb3, yPos, wb2, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
            Style.FormatFlags &= ~StringFormatFlags.NoWrap;
            yPos += lineHeight;

            // Row 7 Protocol
            text = string.Format("{0} {1}", ReportTranslationExtentions.Translate("CARD_PROTOCOL"), record.Protocol.Name);
            // The protocol label and name are joined and centered across the whole card. NoWrap
            // was cleared above, so a long protocol name wraps, and its height is not raised to
            // 16.
            Style.Alignment = StringAlignment.Center;
            sizeF = e.Graphics.MeasureString(text, respFont, CardWidth, Style);
            lineHeight = (int)Math.Round(sizeF.Height); 
            box = new Rectangle(leftMargin, yPos, CardWidth, lineHeight);
            e.Graphics.DrawString(text, respFont, Brushes.Black, box, Style);
            yPos += lineHeight;

            // Row 8 Test method
            text = string.Format("{0} {1}", ReportTranslationExtentions.Translate("CARD_METHOD"), ReportTranslationExtentions.Translate("QNFT using TELDEVIA PortaCount"));
            // The method line is built from two translated keys and is drawn the same way as the
            // protocol line.
            Style.Alignment = StringAlignment.Center;
            sizeF = e.Graphics.MeasureString(text, respFont, CardWidth, Style);
            lineHeight = (int)Math.Round(sizeF.Height); 
            box = new Rectangle(leftMargin, yPos, CardWidth, lineHeight);
            e.Graphics.DrawString(text, respFont, Brushes.Black, box, Style);
            yPos += lineHeight;

            // Row 9 Company contact info
            text = string.Format("{0}", companyContactInfo);                        
            // Company contact info is the last line and wraps across the full card width. yPos is
            // not advanced afterward because nothing else is drawn below it.
            Style.Alignment = StringAlignment.Center;
            lineHeight = (int)Math.Round(e.Graphics.MeasureString(text, fieldFont, CardWidth, Style).Height); 
            box = new Rectangle(leftMargin, yPos, CardWidth, lineHeight);
            e.Graphics.DrawString(text, fieldFont, Brushes.Black, box, Style);
        }
    } //End of class FitTestCardRenderer
}
