/*
 * Builds chapter 2 of the PDF report by writing its three sections in a fixed order, passing the
 * report type to each. Any exception from a section stops the remaining ones. In debug mode an
 * error window shows the message with its stack trace, and the method returns false instead of
 * rethrowing.
 */
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Text;
using Infragistics.Documents.Reports.Report.Table;
using t = Infragistics.Documents.Reports.Report.Text;
using tb = Infragistics.Documents.Reports.Report.Table;
using System;
using ns = MathLib.Tools.Units;
using TC = TP_Common.Enums.Defaults;
using tl = TP_Common.Tools;
using MathLib.Tools;

namespace TrussesPlus.Reports
{
    partial class PDFReportsService
    {
        /// <summary>
        /// Create all chapters of chapter 2
        /// </summary>
        /// <param name="RepType">The report type</param>
        /// <returns>true if all ok, false of not</returns>
        protected override bool CreateChapter2(TP_Common.Enums.AppTypes.ReportType RepType)
        {
            try
            {
                // Sections are appended in call order; output added before an exception is not
                // removed here.
                Create2_1(RepType);
                Create2_2(RepType);
                Create2_3(RepType);

                return true;
            }
            catch (System.Exception e)
            {
                if (_settSvc.IsDebugMode())
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -Chap2-", "", tl.Errors.GetError(e, includeStack: true), false);

                return false;
            }
        }
    }
}
