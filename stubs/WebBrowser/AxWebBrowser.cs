// Stand-in for AxSHDocVw.AxWebBrowser (the Internet Explorer ActiveX control, Windows only) and
// its event types: a plain control that loads the HTML file it is navigated to, shows the
// page's text, raises NavigateComplete2 and DocumentComplete, and prints or previews that text
// through a PrintDocument on the printer named by the user's registry Device value (the
// Windows default printer that IE prints to), else the default printer.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using SHDocVw;

namespace AxSHDocVw
{
    public class DWebBrowserEvents2_NavigateComplete2Event
    {
        public object pDisp;
        public object uRL;

        public DWebBrowserEvents2_NavigateComplete2Event(object pDisp, object uRL)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
        }
    }

    public class DWebBrowserEvents2_DocumentCompleteEvent
    {
        public object pDisp;
        public object uRL;

        public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
        }
    }

    public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);

    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);

    public class AxWebBrowser : Control, ISupportInitialize
    {
        readonly TextBox view = new TextBox
        {
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Both,
            Dock = DockStyle.Fill,
            BackColor = SystemColors.Window,
        };
        HtmlDocument document;
        string url;
        bool eventsPending;
        string printText;
        int printPos;

        public AxWebBrowser()
        {
            Controls.Add(view);
        }

        public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;
        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

        /// <summary>Saved ActiveX state from the form's resources; kept, not used.</summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>The loaded page (mshtml.IHTMLDocument2 / IHTMLDocument3), or null.</summary>
        public object Document => document;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Loads the HTML file and shows its text. The events are raised later, from the message
        /// loop, as the browser does.
        /// </summary>
        public void Navigate(string URL)
        {
            url = URL;
            document = new HtmlDocument(File.ReadAllText(URL));
            view.Text = document.Text;
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(RaiseLoaded));
            else
                eventsPending = true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (eventsPending)
            {
                eventsPending = false;
                BeginInvoke(new MethodInvoker(RaiseLoaded));
            }
        }

        void RaiseLoaded()
        {
            NavigateComplete2?.Invoke(this, new DWebBrowserEvents2_NavigateComplete2Event(this, url));
            DocumentComplete?.Invoke(this, new DWebBrowserEvents2_DocumentCompleteEvent(this, url));
        }

        /// <summary>Prints or previews the text of the loaded page (with the element values set since).</summary>
        public void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
        {
            if (document == null)
                return;
            using (var pd = new PrintDocument())
            {
                pd.DocumentName = Path.GetFileName(url);
                string device = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Windows")?.GetValue("Device") as string;
                if (!string.IsNullOrEmpty(device))
                    pd.PrinterSettings.PrinterName = device.Split(',')[0];
                if (!pd.PrinterSettings.IsValid)
                    pd.PrinterSettings = new PrinterSettings();
                pd.BeginPrint += (s, e) => { printText = document.Text; printPos = 0; };
                pd.PrintPage += PrintPage;
                if (cmdID == OLECMDID.OLECMDID_PRINTPREVIEW)
                {
                    using (var preview = new PrintPreviewDialog { Document = pd })
                        preview.ShowDialog(this);
                }
                else if (cmdexecopt == OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER)
                {
                    using (var dlg = new PrintDialog { Document = pd })
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                            pd.Print();
                }
                else
                    pd.Print();
            }
        }

        void PrintPage(object sender, PrintPageEventArgs e)
        {
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            {
                var format = new StringFormat();
                format.SetTabStops(0, new float[] { 100 });
                string rest = printText.Substring(printPos);
                e.Graphics.MeasureString(rest, font, e.MarginBounds.Size, format, out int chars, out int lines);
                e.Graphics.DrawString(rest.Substring(0, chars), font, Brushes.Black, e.MarginBounds, format);
                printPos += Math.Max(chars, 1);
                e.HasMorePages = printPos < printText.Length;
            }
        }
    }
}
