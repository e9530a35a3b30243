using TP_Common.Enums;
using TP_Models.Structural;

namespace TP_Services.Reports
{
    /// <summary>
    /// Builds reports from a structure model. UseAMDigitRule defaults to true, so callers that omit
    /// it get results with the last decimal digit cropped.
    /// </summary>
    public interface IReportsService
    {
        /// <summary>
        ///     Creates the specified report.
        /// </summary>
        /// <param name="RepType">The report type.</param>
        /// <param name="TheModel">The Structure Model.</param>
        /// <param name="solveMode">The SolveMode of the report.</param>
        /// <param name="AppVersion">The App Version for cover page.</param>
        /// <param name="UseAMDigitRule">True to crop the last number of the decimal part of the results.</param>
        /// <returns></returns>
        bool CreateReport(AppTypes.ReportType RepType, Structure TheModel, AppTypes.SolveMode solveMode, string AppVersion, bool UseAMDigitRule = true);
    }
}
