/*
 * Prints a single page holding a small card that lists fit-test results for one person, one row
 * per record. OnBeginPrint cancels the job when there are no records, and otherwise fixes the
 * protocol caption and the print action before any page is drawn. OnPrintPage derives the page box
 * from paper, orientation and margins into shared fields, and DrawMultiCard reads those fields to
 * center the card and lay out its text. Column widths come from the widest header or value, so
 * every record's row lines up.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace FitTestReportModule
{
	public class FitTestMultiCardDocument:PrintDocument 
	{
		public const int MaximumRecords = 5; 

		/// <summary>
		/// Printer settings are taken from the page settings passed in. OriginAtMargins is false,
		/// so the drawing code adds the margins itself.
		/// </summary>
		public FitTestMultiCardDocument(FitTestData.FitTestDataRecord[] records, PageSettings pageSettings, string companyInfo)
		{
			this.records = records;
			this.OriginAtMargins = false;
			this.CompanyInfo = companyInfo;
			this.PrinterSettings = pageSettings.PrinterSettings;
			this.DefaultPageSettings = pageSettings;
		}

		private string companyInfo = string.Empty;
		public string CompanyInfo
		{
			get
			{
				return companyInfo;
			}
			set
			{
				companyInfo = value;
			}
		}
		
		private FitTestData.FitTestDataRecord[] records;
		public FitTestData.FitTestDataRecord[] Records
		{
			get
			{
				return records;
			}
			set
			{
				records = value;
			}
		}
		/// <summary>
		/// Caption for the card's protocol line, set in OnBeginPrint from the records.
		/// </summary>
		string protocolText = string.Empty;
		/// <summary>
		/// Kept so that OnPrintPage can tell a preview from printer output. It holds the preview
		/// value until a print run starts.
		/// </summary>
		PrintAction printAction = PrintAction.PrintToPreview;
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			// With no records there is nothing to draw and records[0] could not be read, so the
			// whole job is cancelled.
			if(records == null || records.Length == 0)
			{
				e.Cancel = true;
			}
			else
			{
				printAction = e.PrintAction;
				// The caption starts as the first record's protocol name and becomes the
				// translated "On File" once any record differs. Later records then only reassign
				// that same text. For example, protocols A, A, B give "On File", while A, A give
				// A.
				this.protocolText = records[0].Protocol.Name;
				foreach (FitTestData.FitTestDataRecord rec in records)
				{
					if (rec.Protocol.Name != protocolText)
					{
						this.protocolText =ReportTranslation.ReportTranslationExtentions.Translate("On File");
					}
				}
			}
			base.OnBeginPrint (e);
		}

		int PageLeft;
		int PageTop;
		int PageWidth;
		int PageHeight;

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			// The printable size is swapped for landscape, so width is always the horizontal
			// extent as drawn.
			int width = !e.PageSettings.Landscape ? (int)e.PageSettings.PrintableAreaOrPaper().Width : (int)e.PageSettings.PrintableAreaOrPaper().Height;
			int height = !e.PageSettings.Landscape ? (int)e.PageSettings.PrintableAreaOrPaper().Height : (int)e.PageSettings.PrintableAreaOrPaper().Width;

			// Only a preview shifts the origin to the printable area's corner and clips to its
			// size. Printer output is drawn unshifted.
			if (printAction == PrintAction.PrintToPreview)
			{
				e.Graphics.TranslateTransform(e.PageSettings.PrintableAreaOrPaper().X, e.PageSettings.PrintableAreaOrPaper().Y);
				e.Graphics.SetClip(new Rectangle(0, 0, width, height));
			}

            // These fields are shared with DrawMultiCard and must be set before it runs. PageWidth
            // is the span between the left and right margins, while PageHeight keeps the full
            // height.
            PageLeft = e.PageSettings.Margins.Left;
			PageTop = e.PageSettings.Margins.Top;
			PageWidth = (width - (PageLeft + e.PageSettings.Margins.Right));
			PageHeight = height;
			
			DrawMultiCard (e);
            // Everything is drawn on one page, so printing stops after it.
            e.HasMorePages = false;
            base.OnPrintPage (e);
		}

		int ToPage;

		private void DrawMultiCard(PrintPageEventArgs e)
		{
			// The card has a fixed width and is centered between the margins. For example,
			// PageLeft 100 and PageWidth 650 give a center of 425 and a card left edge of 258.
			const int cardwidth = 334;
			int centerCard = PageLeft + PageWidth / 2;
			int leftCard = centerCard - cardwidth / 2;
			int cardCenter = cardwidth / 2;
			
			int top = PageTop;

			// Vertical positions are fixed offsets from the top margin. Only text heights come
			// from measurement.
			int top2 = top + 12;
			int topOffset = 16;
			int height = topOffset;
			int gap = 10;
			int left2 = leftCard + gap;
			Font f1 = new Font("Arial", 10, FontStyle.Bold);
			Font f2Cn = new Font("Arial", 10, FontStyle.Regular);
			Font f3 = new Font("Arial", 8, FontStyle.Regular);
			Font f4 = new Font("Arial", 9, FontStyle.Regular);
			Font smallF = new Font("Arial", 6, FontStyle.Regular);

			// The inner text width leaves a 10-unit gap on each side: 334 - 20 = 314.
			int width = cardwidth - gap * 2;
			StringFormat sf = new StringFormat(StringFormatFlags.NoClip); // NoClip: Mono printer graphics clip layout-rectangle text away
			sf.Trimming = StringTrimming.EllipsisCharacter;
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Near;

            String mrCardTitle = ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_TITLE");
            // The title is centered across the full card width, and its box is at least 16 high
            // even if the measured text is shorter.
            height = Math.Max(topOffset, (int)Math.Round(e.Graphics.MeasureString(mrCardTitle, f1, cardwidth, sf).Height + 0));
			Rectangle r = new Rectangle(leftCard, top2, cardwidth, height);
			e.Graphics.DrawString(mrCardTitle, f1, Brushes.Black, r, sf);
			
			top2 = top + 35;
			// Name and ID are taken from the first record only.
			string text = string.Format("{0} {1} {2}",records[0].Person.FirstName,records[0].Person.LastName, records[0].Person.IdNumber); 
			sf.Alignment = StringAlignment.Near;
			SizeF szf = e.Graphics.MeasureString(text, f2Cn, cardwidth,sf);
			height = (int)Math.Round(szf.Height+0);
			r = new Rectangle(left2,top2,width,height);
            e.Graphics.DrawString(text, f2Cn, Brushes.Black, r, sf);

			sf.Alignment = StringAlignment.Near;
			// The table row height is the measured height of sample text in the 6-point font. It
			// is used for the header row and for each data row.
			szf = e.Graphics.MeasureString("WQ", smallF, cardwidth,sf);
			height = (int)Math.Round(szf.Height+0);

			int colOffsetExpr = 0;
			int colOffsetMfg = 0;
			int colOffsetModel = 0;
			int colOffsetStyle = 0;
			int colOffsetSize = 0; 
			int colOffsetFF = 0; 

			// Each column starts as wide as its translated header plus 2 units of padding. The
			// loop below then widens it to fit the widest value in any record.
			colOffsetExpr = Math.Max(colOffsetExpr, (int)(e.Graphics.MeasureString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_EXP"), smallF, cardwidth,sf).Width + 2));
			colOffsetMfg = Math.Max(colOffsetMfg, (int)(e.Graphics.MeasureString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_MFG"), smallF, cardwidth,sf).Width + 2));
			colOffsetModel = Math.Max(colOffsetModel, (int)(e.Graphics.MeasureString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_MODEL"), smallF, cardwidth,sf).Width + 2));
			colOffsetStyle = Math.Max(colOffsetStyle, (int)(e.Graphics.MeasureString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_STYLE"), smallF, cardwidth,sf).Width + 2));
			colOffsetSize = Math.Max(colOffsetSize, (int)(e.Graphics.MeasureString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_SIZE"), smallF, cardwidth,sf).Width + 2));
			colOffsetFF = Math.Max(colOffsetFF, (int)(e.Graphics.MeasureString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_FF_SHORT"), smallF, cardwidth, sf).Width + 2));

			foreach(FitTestData.FitTestDataRecord ftdr in records)
			{
				colOffsetExpr = Math.Max(colOffsetExpr, (int)(e.Graphics.MeasureString(ftdr.RetestDueDate.ToShortDateString(), smallF, cardwidth,sf).Width + 2));
				colOffsetMfg = Math.Max(colOffsetMfg, (int)(e.Graphics.MeasureString(ftdr.Mask.Manufacturer, smallF, cardwidth,sf).Width + 2));
				colOffsetModel = Math.Max(colOffsetModel, (int)(e.Graphics.MeasureString(ftdr.Mask.Model, smallF, cardwidth,sf).Width + 2));
				colOffsetStyle = Math.Max(colOffsetStyle, (int)(e.Graphics.MeasureString(ftdr.Mask.Style, smallF, cardwidth,sf).Width + 2));
				colOffsetSize= Math.Max(colOffsetSize, (int)(e.Graphics.MeasureString(ftdr.MaskSize, smallF, cardwidth,sf).Width + 2));
				colOffsetFF = Math.Max(colOffsetFF, (int)(e.Graphics.MeasureString(ftdr.OverallFitFactor.ToString(), smallF, cardwidth,sf).Width + 2));
			}
			// If the six columns together are narrower than the 314-unit inner width, each grows
			// by a sixth of the slack; a total of 254 gives delta 10. Otherwise delta is zero or
			// negative, and only model, style and size change, by a third each; a total of 344
			// gives (314 - 344) / 3 = -10. Integer division drops remainders, so the final sum can
			// differ from the inner width by a few units.
			int total = colOffsetExpr + colOffsetMfg + colOffsetModel + colOffsetStyle + colOffsetSize + colOffsetFF;
			int delta = 0;
			if(total < width)
			{
				delta = (width - total) / 6;
				colOffsetExpr += delta;
				colOffsetMfg += delta;
				colOffsetModel += delta;
				colOffsetStyle += delta;
				colOffsetSize+=delta;
				colOffsetFF+=delta;
			}
			else
			{
				delta = (width - total) / 3;
				colOffsetModel+=delta;
				colOffsetStyle+=delta;
				colOffsetSize +=delta;
			}
			
			// Column edges are running sums of the widths, starting at the card's left edge rather
			// than at the inner gap.
			int left = leftCard;
			int left3 = left + colOffsetExpr;
			int left4 = left3 + colOffsetMfg;
			int left5 = left4 + colOffsetModel;
			int left6 = left5 + colOffsetStyle;
			int left7 = left6 + colOffsetSize;
			
			top2 = top + 60;
			r = new Rectangle(left, top2, colOffsetExpr, height);
			e.Graphics.DrawString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_EXP"), smallF, Brushes.Black, r ,sf);

			r = new Rectangle(left3, top2, colOffsetMfg, height);
			e.Graphics.DrawString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_MFG"), smallF, Brushes.Black, r ,sf);

			r = new Rectangle(left4, top2, colOffsetModel, height);
			e.Graphics.DrawString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_MODEL"), smallF, Brushes.Black, r, sf);

			r = new Rectangle(left5, top2, colOffsetStyle, height);
			e.Graphics.DrawString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_STYLE"), smallF, Brushes.Black, r, sf);

			r = new Rectangle(left6, top2, colOffsetSize, height);
			e.Graphics.DrawString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_SIZE"), smallF, Brushes.Black, r, sf);

            // Only the fit factor header is centered; the other headers stay left-aligned.
            sf.Alignment = StringAlignment.Center;
			r = new Rectangle(left7, top2, colOffsetFF, height);
            e.Graphics.DrawString(ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_FF_SHORT"), smallF, Brushes.Black, r, sf);

			top2 = top + 70;
			// The rule under the header spans the inner width.
			e.Graphics.DrawLine(Pens.Black, left2, top2, left2 + width, top2);
			top2 = top + 72;

			foreach(FitTestData.FitTestDataRecord ftdr in records)
			{			
				// Alignment is reset on each pass because the fit factor cell switches it to
				// centered.
				sf.Alignment = StringAlignment.Near;
				r = new Rectangle(left, top2, colOffsetExpr, height);
				e.Graphics.DrawString(ftdr.RetestDueDate.ToShortDateString(), smallF, Brushes.Black, r, sf);

				r = new Rectangle(left3, top2, colOffsetMfg, height);
				e.Graphics.DrawString(ftdr.Mask.Manufacturer, smallF, Brushes.Black, r, sf);
			
				r = new Rectangle(left4, top2, colOffsetModel, height);
				e.Graphics.DrawString(ftdr.Mask.Model, smallF, Brushes.Black, r, sf);
			
				r = new Rectangle(left5, top2, colOffsetStyle, height);
				e.Graphics.DrawString(ftdr.Mask.Style, smallF, Brushes.Black, r, sf);
			
				r = new Rectangle(left6, top2, colOffsetSize, height);
				e.Graphics.DrawString(ftdr.MaskSize, smallF, Brushes.Black, r, sf);
			
				r = new Rectangle(left7, top2, colOffsetFF, height);
				sf.Alignment = StringAlignment.Center;
				// For masks flagged N95Class, fit factors above 200 print as "200+". For example,
				// 350 prints "200+", while 200 prints "200".
				if (ftdr.Mask.N95Class && ftdr.OverallFitFactor> 200)
				{
					text = "200+";
				}
				else
				{	
				    text = ftdr.OverallFitFactor.ToString();
			    }
				e.Graphics.DrawString(text, smallF, Brushes.Black, r, sf);
				// Each record moves the next row down by the measured row height.
				top2 += height;
			}
			// The divider and footer lines sit at fixed offsets, whatever the number of rows drawn
			// above them.
			top2 = top + 126;
			e.Graphics.DrawLine(Pens.Black, left2, top2, left2 + width, top2);
			top2 = top + 130;
			// The caption comes from OnBeginPrint: one shared protocol name, or the translated "On
			// File" text.
			text = string.Format("{0} {1}", ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_PROTOCOL"), protocolText);
			sf.Alignment = StringAlignment.Near;
			szf = e.Graphics.MeasureString(text, f4, cardwidth,sf);
			height = (int)Math.Round(szf.Height+0);
			r = new Rectangle(left2,top2,width,height);
			e.Graphics.DrawString(text, f4, Brushes.Black, r, sf);

			top2 = top + 146;
			// The method line joins two translated strings. Neither depends on the records.
			text = string.Format("{0} {1}", ReportTranslation.ReportTranslationExtentions.Translate("MRCARD_METHOD"), ReportTranslation.ReportTranslationExtentions.Translate("QNFT using TELDEVIA PortaCount"));
			sf.Alignment = StringAlignment.Near;
			szf = e.Graphics.MeasureString(text, f4, cardwidth,sf);
			height = (int)Math.Round(szf.Height+0);
			r = new Rectangle(left2,top2,width,height);
			e.Graphics.DrawString(text, f4, Brushes.Black, r, sf);
				
			top2 = top + 172;
			// Company info is centered across the full card width as the last line of the card.
			text = string.Format("{0}", companyInfo);	
			sf.Alignment = StringAlignment.Center;
			height = (int)Math.Round(e.Graphics.MeasureString(text, f4, cardwidth,sf).Height + 0);
			r = new Rectangle(leftCard, top2, cardwidth, height);
            e.Graphics.DrawString(text, f4, Brushes.Black, r, sf);
		}
	}
}
