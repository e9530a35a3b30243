/*
 * Writes the deflection chapter and the summary chapter of the Word report through the shared
 * document writer m_Doc. Create4 walks every non-ULS combination, finds each combination's peak
 * deflections and optionally writes them as a table. It also raises the class-level fields maxW
 * and maxW3 and records the combination names that produced them. Create5_2 reads those fields to
 * report span ratios and frequency values, so Create4 must run earlier in the same report.
 * CreateChapter5 writes the resistance summary table through Create5_1 and then calls Create5_2,
 * turning any exception into a false return.
 */
using System;
using System.Windows.Media;
using Infragistics.Documents.Word;
using MathLib.Tools;
using TP_Common.Enums;
using TrussesPlus.Properties;

namespace TrussesPlus.Reports
{
    public partial class WORDReportsService : BaseReporter
    {
        #region Privates

        /// <summary>
        /// When write is false nothing is added to the document, but the combination loop still
        /// runs so the maxima used later by Create5_2 are filled. This method only raises those
        /// fields and never resets them.
        /// </summary>
        private void Create4(bool write)
        {
            // Pass/fail flags for the L/n1 and L/n2 limits. They change only when a new peak is
            // recorded inside a combination, and each table row prints them as Yes/No.
            bool wch = true;
            bool w3ch = true;

            // Writes the heading, the definitions of W, W3, L, n1 and n2, the limits L/n1 and L/n2
            // in mm, and a five-column table header that matches the five cells written for each
            // combination below.
            if (write)
            {
                AddParagraph(_resSvc.GetRepString("Title_4"), header1Style, 2, AddingToPage(_header1Weight + 13, 10f));
                AddParagraph(_resSvc.GetRepString("Chap_4_Title1"), boldBigStyle);
                m_Doc.StartParagraph();
                m_Doc.AddTextRun("|W", normalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("Max").ToLower(), subNormalStyle);
                m_Doc.AddTextRun("| <= L/n", normalStyle);
                m_Doc.AddTextRun("1", subNormalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun("|W", normalStyle);
                m_Doc.AddTextRun("3" + _resSvc.GetRepString("Max").ToLower(), subNormalStyle);
                m_Doc.AddTextRun("| <= L/n", normalStyle);
                m_Doc.AddTextRun("2", subNormalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun(_resSvc.GetRepString("Chap_4_Text1") + ":", normalStyle);
                m_Doc.EndParagraph();
                LeaveLinesSpace(1, false);
                m_Doc.StartParagraph();
                m_Doc.AddTextRun("W", normalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("Max").ToLower(), subNormalStyle);
                m_Doc.AddTextRun(String.Format(": {0}", _resSvc.GetRepString("Chap_4_Text2")), normalStyle);
                m_Doc.EndParagraph();
                m_Doc.StartParagraph();
                m_Doc.AddTextRun("W", normalStyle);
                m_Doc.AddTextRun("3" + _resSvc.GetRepString("Max").ToLower(), subNormalStyle);
                m_Doc.AddTextRun(String.Format(": {0}", _resSvc.GetRepString("Chap_4_Text3")), normalStyle);
                m_Doc.EndParagraph();
                AddParagraph(String.Format("L: {0}", _resSvc.GetRepString("Chap_4_Text4")), normalStyle, 1);
                m_Doc.StartParagraph();
                m_Doc.AddTextRun("n", normalStyle);
                m_Doc.AddTextRun("1", subNormalStyle);
                m_Doc.AddTextRun(String.Format("= {0}", Units.GetOutAccString(Model.N1, m_UseAmDigitRule), normalStyle));
                m_Doc.AddNewLine();
                m_Doc.AddTextRun("n", normalStyle);
                m_Doc.AddTextRun("2", subNormalStyle);
                m_Doc.AddTextRun(String.Format("= {0}", Units.GetOutAccString(Model.N2, m_UseAmDigitRule), normalStyle));
                m_Doc.EndParagraph();
                m_Doc.StartParagraph();
                m_Doc.AddTextRun("L / n", normalStyle);
                m_Doc.AddTextRun("1", subNormalStyle);
                // L is converted from metres to millimetres before dividing, so InternalLength 12
                // with N1 = 300 prints 12000 / 300 = 40.
                m_Doc.AddTextRun(String.Format("= {0}", Units.GetOutAccString(Units.ConvertTo(Units.Types.M, Model.InternalLength, Units.Types.MM) / Model.N1, m_UseAmDigitRule), normalStyle));
                m_Doc.AddTextRun(" L / n", normalStyle);
                m_Doc.AddTextRun("2", subNormalStyle);
                m_Doc.AddTextRun(String.Format("= {0}", Units.GetOutAccString(Units.ConvertTo(Units.Types.M, Model.InternalLength, Units.Types.MM) / Model.N2, m_UseAmDigitRule), normalStyle));
                m_Doc.EndParagraph();
                LeaveLinesSpace(1, false);
                AddTable(5, 80f, ParagraphAlignment.Distributed);
                AddingToPage(_tblRow);
                m_Doc.StartTableRow(headerRowProps);
                AddHeader(_resSvc.GetRepString("Combination"));
                AddHeader("W (mm)");
                ParagraphProperties headerPProps = m_Doc.CreateParagraphProperties();
                headerPProps.Alignment = ParagraphAlignment.Center;
                TableCellProperties headerProps = m_Doc.CreateTableCellProperties();
                headerProps.BackColor = Colors.LightGray;
                m_Doc.StartTableCell(headerProps);
                m_Doc.StartParagraph(headerPProps);
                m_Doc.AddTextRun("|W| <= L/n", boldStyle);
                m_Doc.AddTextRun("1", supBoldStyle);
                m_Doc.EndParagraph();
                m_Doc.EndTableCell();
                m_Doc.StartTableCell(headerProps);
                m_Doc.StartParagraph(headerPProps);
                m_Doc.AddTextRun("W", boldStyle);
                m_Doc.AddTextRun("3", supBoldStyle);
                m_Doc.AddTextRun(" (mm)", boldStyle);
                m_Doc.EndParagraph();
                m_Doc.EndTableCell();
                m_Doc.StartTableCell(headerProps);
                m_Doc.StartParagraph(headerPProps);
                m_Doc.AddTextRun("|W", boldStyle);
                m_Doc.AddTextRun("3", supBoldStyle);
                m_Doc.AddTextRun("| <= L/n", boldStyle);
                m_Doc.AddTextRun("2", supBoldStyle);
                m_Doc.EndParagraph();
                m_Doc.EndTableCell();
                m_Doc.EndTableRow();
            }
            foreach (var comb in Model.Results.Combinations)
            {
                // Combinations of type ST_COMB_ULS are skipped, so only the remaining combinations
                // take part in the deflection checks and the maxima.
                if (comb.Type.Equals(Defaults.ST_COMB_ULS))
                    continue;
                double w = 0.0;
                double w3 = 0.0;
                double wMax2 = 0.0;
                double w3Max2 = 0.0;
                // For each combination this keeps the signed value with the largest magnitude.
                // Displacements -3.2 and 2.5 at index 2 leave wMax2 at -3.2, and a later value of
                // equal magnitude does not replace it because the comparison is strict.
                foreach (var disp in comb.Disps)
                {
                    if (Math.Abs(disp.Results[2]) > Math.Abs(wMax2))
                    {
                        wMax2 = disp.Results[2];
                        // The peak is converted from millimetres to metres, using the same
                        // argument order as the length conversion in the header, so it can be
                        // compared with InternalLength / N1 in metres. w is the rounded value
                        // shown in the table.
                        wch = Math.Abs(Units.ConvertTo(Units.Types.MM, wMax2, Units.Types.M)) <= (double)(Model.InternalLength / Model.N1);
                        w = Units.GetOutAccDouble(wMax2, Settings.Default.AMDigitRule);
                    }
                    // W3 is the node's displacement minus V[2] of the same node in the first
                    // RECNUML entry. NodeId is used as a 1-based index into RecNumn, hence the
                    // minus one.
                    if (Math.Abs(disp.Results[2] - (double)Model.Results.RECNUML[0].RecNumn[disp.NodeId - 1].V[2]) > Math.Abs(w3Max2))
                    {
                        w3Max2 = disp.Results[2] - (double)Model.Results.RECNUML[0].RecNumn[disp.NodeId - 1].V[2];
                        // The same test as for W, against InternalLength / N2 instead of N1.
                        w3ch = Math.Abs(Units.ConvertTo(Units.Types.MM, w3Max2, Units.Types.M)) <= (double)(Model.InternalLength / Model.N2);
                        w3 = Units.GetOutAccDouble(w3Max2, Settings.Default.AMDigitRule);
                    }
                }
                // The class-level maxima hold absolute values. Because the comparison is strict,
                // the first combination that reaches a given peak keeps its name.
                if (Math.Abs(wMax2) > maxW)
                {
                    maxWComb = comb.IdName;
                    maxW = Math.Abs(wMax2);
                }
                if (Math.Abs(w3Max2) > maxW3)
                {
                    maxW3 = Math.Abs(w3Max2);
                    maxW3Comb = comb.IdName;
                }
                if (write)
                {
                    AddingToPage(_tblRow);
                    m_Doc.StartTableRow();
                    // Combination names are localized with the report language rather than the UI
                    // language, while the Yes/No cells use UI strings.
                    AddCell(_resSvc.GetLocalizedLoadingCaseName(comb.IdName, useUiLang: false), -1f, centerProps);
                    AddCell(w.ToString(), -1f, centerProps);
                    AddCell(wch ? _resSvc.GetUIString("Yes") : _resSvc.GetUIString("No"), -1f, centerProps);
                    AddCell(w3.ToString(), -1f, centerProps);
                    AddCell(w3ch ? _resSvc.GetUIString("Yes") : _resSvc.GetUIString("No"), -1f, centerProps);
                    m_Doc.EndTableRow();
                }
            }

            // Closes the table, which was opened only when write is true.
            if (write)
            {
                m_Doc.EndTable();
                LeaveLinesSpace();
            }
        }

        /// <summary>
        /// Writes the resistance summary as a two-row header followed by one row for each entry in
        /// Max.
        /// </summary>
        private void Create5_1(bool isSynthesis)
        {
            string title = _resSvc.GetRepString("Title_5");
            // Replace changes every "5" in the localized title to "1", which renumbers the chapter
            // for the synthesis report.
            if (isSynthesis)
                title = title.Replace("5", "1");
            AddParagraph(title, header1Style, 1, AddingToPage(_header1Weight + _header2Weight, 10f));
            title = _resSvc.GetRepString("Title_5_1");
            if (isSynthesis)
                title = title.Replace("5", "1");
            AddParagraph(title, header2Style);
            if (isSynthesis)
            {
                WriteSecDbs(Model.ISecDbVersion, Model.LSecDbVersion, Model.SteelDbVersion);
            }
            AddTable(5, -1f, ParagraphAlignment.Distributed);
            AddingToPage(_tblRow);
            m_Doc.StartTableRow(headerRowProps);
            // The first header row leaves the bottom border off the single-column headers and the
            // second row leaves the top border off. Each pair therefore reads as one tall cell,
            // and MemberRes spans the two buckling columns written in the second row.
            AddHeader(_resSvc.GetRepString("PhysicalBars"), -1, TableBorderSides.Top | TableBorderSides.Left | TableBorderSides.Right);
            AddHeader(_resSvc.GetRepString("CrossSecRes"), -1, TableBorderSides.Top | TableBorderSides.Left | TableBorderSides.Right);
            AddHeader(_resSvc.GetRepString("MemberRes"), 2);
            AddHeader(String.Format("{0}: {1} < 1", _resSvc.GetRepString("Resistance"), _resSvc.GetRepString("Criterion")), -1, TableBorderSides.Top | TableBorderSides.Left | TableBorderSides.Right);
            m_Doc.EndTableRow();
            AddingToPage(_tblRow);
            m_Doc.StartTableRow(headerRowProps);
            AddHeader(string.Empty, -1, TableBorderSides.Left | TableBorderSides.Bottom | TableBorderSides.Right);
            AddHeader(string.Empty, -1, TableBorderSides.Left | TableBorderSides.Bottom | TableBorderSides.Right);
            AddHeader(_resSvc.GetRepString("BucklingIn"), -1);
            AddHeader(_resSvc.GetRepString("BucklingOut"), -1);
            AddHeader(string.Empty, -1, TableBorderSides.Left | TableBorderSides.Bottom | TableBorderSides.Right);
            m_Doc.EndTableRow();
            // Each Max entry is looked up by the keys "sec", "in" and "out", and Item2 holds the
            // ratio printed in the cell.
            for (int i = 0; i < Max.Count; i++)
            {
                AddingToPage(_tblRow);
                m_Doc.StartTableRow();
                // Row 0 is labelled upper chord, row 1 lower chord, and every later row bracings.
                // The column widths 20, 20, 22, 22 and 16 add up to 100.
                if (i == 0)
                    AddCell(_resSvc.GetRepString("UpperChord"), 20f, centerProps);
                else if (i == 1)
                    AddCell(_resSvc.GetRepString("LowerChord"), 20f, centerProps);
                else
                    AddCell(_resSvc.GetRepString("Bracings"), 20f, centerProps);
                AddCell(Units.GetOutAccString(Max[i]["sec"].Item2, m_UseAmDigitRule), 20f, centerProps);
                // A negative buckling ratio is printed as a dash instead of a number.
                AddCell(Max[i]["in"].Item2 >= 0.0 ? Units.GetOutAccString(Max[i]["in"].Item2, m_UseAmDigitRule) : "-", 22f, centerProps);
                AddCell(Max[i]["out"].Item2 >= 0.0 ? Units.GetOutAccString(Max[i]["out"].Item2, m_UseAmDigitRule) : "-", 22f, centerProps);
                // OK requires all three ratios to be at most 1.0, so exactly 1.0 passes. A
                // negative buckling ratio also satisfies the test: sec 0.8, in -1 and out 0.95
                // give OK. Any other case writes NotOK in red bold.
                if (Max[i]["sec"].Item2 <= 1.0 && Max[i]["in"].Item2 <= 1.0 && Max[i]["out"].Item2 <= 1.0)
                    AddCell(_resSvc.GetRepString("OK"), 16f, centerProps);
                else
                    AddCell(_resSvc.GetRepString("NotOK"), 16f, centerProps, redBoldStyle);
                m_Doc.EndTableRow();
            }
            m_Doc.EndTable();
            LeaveLinesSpace();
        }
        /// <summary>
        /// Writes the overall deflection ratios and two frequency values, using the maxima and
        /// combination names that Create4 stored.
        /// </summary>
        private void Create5_2(bool isSynhtesis)
        {
            string title = _resSvc.GetRepString("Title_5_2");
            if (isSynhtesis)
                title = title.Replace("5", "1");
            AddParagraph(title, header2Style, 2, AddingToPage(_header2Weight + 4, 8f));
            AddParagraph(_resSvc.GetRepString("Chap_5_2_Text1"), boldBigStyle, 2);
            // L is taken in millimetres because the maxima it divides are in millimetres.
            double l = Units.ConvertTo(Units.Types.M, Model.InternalLength, Units.Types.MM);
            // This is the achieved span ratio. With L = 12000 mm and maxW = 30 mm, n3max is 400,
            // and it passes when not below N1, so against N1 = 300 the line reads "L/400 <=
            // L/300". A maxW of zero gives positive infinity, because double division does not
            // throw.
            double n3max = l / maxW;
            double n3max2 = l / maxW3;
            AddingToPage(2f);
            m_Doc.StartParagraph();
            m_Doc.AddTextRun("|W", normalStyle);
            m_Doc.AddTextRun(_resSvc.GetRepString("Max").ToLower(), subNormalStyle);
            m_Doc.AddTextRun(String.Format("| = {0} mm", Units.GetOutAccString(maxW, m_UseAmDigitRule), normalStyle));
            m_Doc.AddTextRun(String.Format(" = L/{0} {1}", Units.GetOutAccString(n3max, m_UseAmDigitRule), (n3max >= (double)Model.N1) ? "<=" : ">", normalStyle));
            m_Doc.AddTextRun(String.Format(" L/{0} ({1})", Units.GetOutAccString(Model.N1, m_UseAmDigitRule), maxWComb, normalStyle));
            m_Doc.AddNewLine();
            m_Doc.AddTextRun("|W", normalStyle);
            m_Doc.AddTextRun("3" + _resSvc.GetRepString("Max").ToLower(), subNormalStyle);
            m_Doc.AddTextRun(String.Format("| = {0} mm", Units.GetOutAccString(maxW3, m_UseAmDigitRule), normalStyle));
            m_Doc.AddTextRun(String.Format(" = L/{0} {1}", Units.GetOutAccString(n3max2, m_UseAmDigitRule), (n3max2 >= (double)Model.N2) ? "<=" : ">", normalStyle));
            m_Doc.AddTextRun(String.Format(" L/{0} ({1})", Units.GetOutAccString(Model.N2, m_UseAmDigitRule), maxW3Comb, normalStyle));
            m_Doc.EndParagraph();
            AddParagraph(string.Empty, normalStyle, 2);
            AddParagraph(_resSvc.GetRepString("Chap_5_2_Text2"), boldBigStyle, 2);
            // Both values scale with one over the square root of the largest |W|. For maxW = 16
            // mm, v = 15.8 / 4 = 3.95 and v2 = 18 / 4 = 4.5.
            double v = 15.8 / Math.Sqrt(Math.Abs(maxW));
            double v2 = 18.0 / Math.Sqrt(Math.Abs(maxW));
            AddTable(3, 80f, ParagraphAlignment.Distributed);
            AddingToPage(_tblRow);
            m_Doc.StartTableRow(headerRowProps);
            AddHeader(_resSvc.GetRepString("Combination"));
            AddHeader(String.Format("{0} (Hz)", _resSvc.GetRepString("Chap_5_2_Text3")));
            AddHeader(String.Format("{0} (Hz)", _resSvc.GetRepString("Chap_5_2_Text4")));
            m_Doc.EndTableRow();
            AddingToPage(_tblRow);
            m_Doc.StartTableRow();
            // There is a single row, for the combination that produced maxW. It shows the stored
            // name as is, not passed through GetLocalizedLoadingCaseName as in Create4.
            AddCell(maxWComb, 20f, centerProps);
            AddCell(Units.GetOutAccString(v, m_UseAmDigitRule), 40f, centerProps);
            AddCell(Units.GetOutAccString(v2, m_UseAmDigitRule), 40f, centerProps);
            m_Doc.EndTableRow();
            m_Doc.EndTable();
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Returns true only when both parts finish. An exception stops the chapter part-way, and
        /// content written before it is not removed here.
        /// </summary>
        protected override bool CreateChapter5(TP_Common.Enums.AppTypes.ReportType RepType)
        {
            try
            {
                bool isSynthesis = RepType == TP_Common.Enums.AppTypes.ReportType.Synthesis;
                Create5_1(isSynthesis);
                Create5_2(isSynthesis);
                return true;
            }
            catch (Exception ex)
            {
                // Outside debug mode the failure is reported only through the false return value.
                if (_settSvc.IsDebugMode())
                {
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -Chap5-", "", TP_Common.Tools.Errors.GetError(ex, true));
                }
                return false;
            }
        }
        #endregion
    }
}
