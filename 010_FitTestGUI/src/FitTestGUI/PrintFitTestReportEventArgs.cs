/*
 * Carries a fit test record and two print flags to handlers of a report print request; all three
 * are set once here and only read afterwards.
 */
using System;
using System.Drawing.Printing;
using PortaCountModule;
using FitTestCommon;
using FitTestData;

namespace FitTestGUI
{
    public class PrintFitTestReportEventArgs : EventArgs
    {
        FitTestDataRecord fitTest;
        public FitTestDataRecord FitTest { get { return fitTest; } }

        bool manualPrint;
        public bool ManualPrint { get { return manualPrint; } }
        
        bool printOneCard; // only print 1 card
        public bool PrintOneCard { get { return printOneCard; } }

        /// <summary>
        /// Arguments map in order: ft to FitTest, mp to ManualPrint, pc to PrintOneCard.
        /// </summary>
        public PrintFitTestReportEventArgs(FitTestDataRecord ft, bool mp, bool pc)
        {
            fitTest = ft;
            manualPrint = mp;
            printOneCard = pc;
        }

    }
}
