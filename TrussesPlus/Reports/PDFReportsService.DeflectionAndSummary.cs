/*
 * Builds the deflection chapter and the summary chapter of the PDF report on the shared section,
 * using report strings from _resSvc and the model's results. Create4 scans the displacements of
 * every non-ULS combination and, when write is true, fills a per-combination check table. In both
 * modes it accumulates the largest absolute deflections maxW and maxW3 along with their
 * combination names. CreateChapter5 then writes the strength summary from Max and a deflection and
 * frequency summary that reads those accumulated values, so that summary reflects only
 * combinations Create4 has already scanned.
 */
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Report.Text;
using MathLib.Tools;
using System;
using TrussesPlus.Properties;
using TP_Common.Enums;
using static TP_Common.Enums.AppTypes;
using TP_Common.Tools;
using TP_Models.Loads;
using TP_Models.Results.Combinations;
using TP_Services.Reports;

namespace TrussesPlus.Reports
{
    public partial class PDFReportsService : BaseReporter
    {
        #region Methods

        /// <summary>
        /// With write false, all text and the table are skipped, but maxW, maxW3 and their
        /// combination names are still updated, so the summary can be computed without printing
        /// this chapter. The blank text at the end is added in both modes.
        /// </summary>
        private void Create4(bool write)
        {
            ITable tb = null;
            IChain chain;
            bool okW, okN;
            double curW, minW, maxw, minw;
            ITableRow r;

            if (write)
            {
                chain = section.AddChain();

                AddText(_resSvc.GetRepString("Title_4"), header1Style,
                    TextAlignment.Left, 2, chain);
                AddText(_resSvc.GetRepString("Chap_4_Title1"), boldBigStyle,
                    TextAlignment.Left, 2, chain);
                // Each formula is assembled run by run: base text in normalStyle and subscripts in
                // subNormalStyle, e.g. "|W" + max + "| <= L/n" + 1.
                IText sr = AddText("|W", normalStyle, TextAlignment.Left, 0, chain);
                sr.AddContent(_resSvc.GetRepString("Max").ToLower(), subNormalStyle);
                sr.AddContent("| <= L/n", normalStyle);
                sr.AddContent("1", subNormalStyle);
                IText sr2 = AddText("|W", normalStyle, TextAlignment.Left, 0, chain);
                sr2.AddContent("3" + _resSvc.GetRepString("Max").ToLower(), subNormalStyle);
                sr2.AddContent("| <= L/n", normalStyle);
                sr2.AddContent("2", subNormalStyle);
                AddText(_resSvc.GetRepString("Chap_4_Text1") + ":",
                    normalStyle, TextAlignment.Left, 2, chain);
                IText sr3 = AddText("W", normalStyle, TextAlignment.Left, 0, chain);
                sr3.AddContent(_resSvc.GetRepString("Max").ToLower(), subNormalStyle);
                sr3.AddContent(string.Format(": {0}", _resSvc.GetRepString("Chap_4_Text2"))
                    , normalStyle);
                AddText(string.Empty, normalStyle, TextAlignment.Left, 0, chain);
                IText sr4 = AddText("W", normalStyle, TextAlignment.Left, 0, chain);
                sr4.AddContent("3" + _resSvc.GetRepString("Max").ToLower(), subNormalStyle);
                sr4.AddContent(string.Format(": {0}",
                    _resSvc.GetRepString("Chap_4_Text3")), normalStyle);
                AddText(string.Empty, normalStyle, TextAlignment.Left, 0, chain);
                AddText(string.Format("L: {0}", _resSvc.GetRepString("Chap_4_Text4")),
                    normalStyle, TextAlignment.Left, 1, chain);
                IText sr5 = AddText("n", normalStyle, TextAlignment.Left, 0, chain);
                sr5.AddContent(@"1", subNormalStyle);
                sr5.AddContent(string.Format(" = {0}",
                    Model.N1.GetOutAccString(m_UseAmDigitRule), normalStyle));
                IText sr6 = AddText("n", normalStyle, TextAlignment.Left, 0, chain);
                sr6.AddContent(@"2", subNormalStyle);
                sr6.AddContent(string.Format(" = {0}"
                    , Model.N2.GetOutAccString(m_UseAmDigitRule), normalStyle));
                AddText(string.Empty, normalStyle, TextAlignment.Left, 1);
                IText sr7 = AddText(@"L / n", normalStyle, TextAlignment.Left, 0, chain);
                sr7.AddContent(@"1", subNormalStyle);
                // L/n1 and L/n2 are printed from the model length converted by Units.ConvertTo
                // between the M and MM unit types, then divided by N1 and by N2.
                sr7.AddContent(string.Format(" = {0}",
                    (Units.ConvertTo(Units.Types.M, Model.InternalLength, Units.Types.MM) / Model.N1).GetOutAccString(m_UseAmDigitRule),
                    normalStyle));
                sr7.AddContent(string.Format(@"  L / n"), normalStyle);
                sr7.AddContent(@"2", subNormalStyle);
                sr7.AddContent(string.Format(" = {0}",
                    (Units.ConvertTo(Units.Types.M, Model.InternalLength, Units.Types.MM) / Model.N2).GetOutAccString(m_UseAmDigitRule),
                    normalStyle));
                AddText(string.Empty, normalStyle, TextAlignment.Left, 1, chain);
                // The table has five header cells: combination, W, check against L/n1, W3, and
                // check against L/n2. Each row added below must supply the same five cells in that
                // order.
                tb = AddTable(75f, keepWithNext: true);
                AddHeader(tb, _resSvc.GetRepString("Combination"), TextAlignment.Center, 0f);
                AddHeader(tb, "W (mm)", TextAlignment.Center, 0f);
                IText ss5 = AddHeader(tb, string.Empty, TextAlignment.Center, 0f).AddText();
                ss5.AddContent(@"|W| <= L/n", boldStyle);
                ss5.AddContent(@"1", subBoldStyle);
                ss5.Alignment = TextAlignment.Center;
                IText ss6 = AddHeader(tb, string.Empty, TextAlignment.Center, 0f).AddText();
                ss6.AddContent(@"W", boldStyle);
                ss6.AddContent(@"3", subBoldStyle);
                ss6.AddContent(@" (mm)", boldStyle);
                ss6.Alignment = TextAlignment.Center;
                IText ss7 = AddHeader(tb, string.Empty, TextAlignment.Center, 0f).AddText();
                ss7.AddContent(@"|W", boldStyle);
                ss7.AddContent(@"3", subBoldStyle);
                ss7.AddContent(@"| <= L/n", boldStyle);
                ss7.AddContent(@"2", subBoldStyle);
                ss7.Alignment = TextAlignment.Center;
            }

            //Create Rows
            okW = true;
            // okW and okN start true once for the whole loop and change only when a combination
            // yields a new per-combination maximum.
            okN = true;
            foreach (Combination comb in Model.Results.Combinations)
            {
                // ULS combinations are left out; only the remaining ones enter the table and the
                // maxima.
                if (!comb.Type.Equals(Defaults.ST_COMB_ULS))
                {
                    // Per-combination extremes start at 0, so the first nonzero displacement
                    // becomes the maximum; if every displacement is 0, the row shows 0.
                    curW = 0;
                    minW = 0;

                    maxw = 0;
                    minw = 0;

                    foreach (Displacement d in comb.Disps)
                    {
                        // Keeps the value of component 2 of the displacement results with the
                        // largest magnitude, sign included; e.g. -4 followed by 3 leaves maxw =
                        // -4. The check compares its converted magnitude with InternalLength / N1.
                        if (Math.Abs(d.Results[2]) > Math.Abs(maxw))
                        {
                            maxw = d.Results[2];
                            okW = Math.Abs(Units.ConvertTo(Units.Types.MM, maxw, Units.Types.M))
                                <= Model.InternalLength / Model.N1;
                            curW = maxw.GetOutAccDouble(Settings.Default.AMDigitRule);
                        }

                        // W3 is the same component minus V[2] of the matching node in the first
                        // RECNUML entry; NodeId is 1-based, hence the -1 index.
                        if (Math.Abs(d.Results[2] - Model.Results.RECNUML[0].RecNumn[d.NodeId - 1].V[2])
                            > Math.Abs(minw))
                        {
                            minw = d.Results[2] - Model.Results.RECNUML[0].RecNumn[d.NodeId - 1].V[2];
                            okN = Math.Abs(Units.ConvertTo(Units.Types.MM, minw, Units.Types.M))
                                <= Model.InternalLength / Model.N2;
                            minW = minw.GetOutAccDouble(Settings.Default.AMDigitRule);
                        }
                    }

                    // Across combinations only magnitudes are kept, and the strict > means a tie
                    // keeps the earlier combination's name.
                    if (Math.Abs(maxw) > maxW)
                    {
                        maxWComb = comb.IdName;
                        maxW = Math.Abs(maxw);
                    }

                    if (Math.Abs(minw) > maxW3)
                    {
                        maxW3 = Math.Abs(minw);
                        maxW3Comb = comb.IdName;
                    }

                    if (write)
                    {
                        // tb was created above only when write is true, and rows are added only in
                        // that mode.
                        r = tb.AddRow();
                        AddCell(r, _resSvc.GetLocalizedLoadingCaseName(comb.IdName, false),
                            normalStyle, TextAlignment.Center, 0f);
                        AddCell(r, curW.ToString(), normalStyle, TextAlignment.Center, 0f);
                        AddCell(r, okW ? _resSvc.GetUIString("Yes") : _resSvc.GetUIString("No"),
                            normalStyle, TextAlignment.Center, 0f);
                        AddCell(r, minW.ToString(), normalStyle, TextAlignment.Center, 0f);
                        AddCell(r, okN ? _resSvc.GetUIString("Yes") : _resSvc.GetUIString("No"),
                            normalStyle, TextAlignment.Center, 0f);
                    }
                }
            }
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
        }

        /// <summary>
        /// Writes sections 5.1 and 5.2, numbering them as 1.x in the synthesis report. Any
        /// exception ends the chapter with false, and the error window appears only in debug mode.
        /// </summary>
        protected override bool CreateChapter5(ReportType RepType)
        {
            try
            {
                bool isSynhtesis = RepType == ReportType.Synthesis;

                //Sec. 5.1
                Create5_1(isSynhtesis);

                //Sec.5.2
                Create5_2(isSynhtesis);

                return true;
            }
            catch (Exception ex)
            {
                if (_settSvc.IsDebugMode())
                {
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -Chap5-",
                        "", Errors.GetError(ex), false);
                }

                return false;
            }
        }

        private void Create5_1(bool isSynthesis)
        {
            IChain chain = section.AddChain();

            string txt = _resSvc.GetRepString("Title_5");
            if (isSynthesis)
            {
                // Replace changes every '5' in the title, so "5.1 ..." becomes "1.1 ..."; any
                // other 5 in the text changes too.
                txt = txt.Replace("5", "1");
            }
            AddText(txt, header1Style, TextAlignment.Left, 2, chain);

            txt = _resSvc.GetRepString("Title_5_1");
            if (isSynthesis)
            {
                txt = txt.Replace("5", "1");
            }

            AddText(txt, header2Style,
                TextAlignment.Left, 2, chain);

            if (isSynthesis)
            {
                // Synthesis reports also list the section and steel database versions ahead of the
                // table.
                WriteSecDbs(Model.ISecDbVersion, Model.LSecDbVersion, Model.SteelDbVersion, chain);
            }

            ITableRow r;
            // The outer table carries the four top-level headings. Its single row holds a nested
            // table whose column widths of 20/20/22/22/16 split the member-resistance heading into
            // in-plane and out-of-plane buckling.
            ITable tsec = AddTable(0f, true, chain);
            AddHeader(tsec, _resSvc.GetRepString("PhysicalBars"),
                TextAlignment.Center, 20f).Borders = new Borders(Pens.Black, Pens.Black,
                Pens.Black, null);
            AddHeader(tsec, _resSvc.GetRepString("CrossSecRes"), TextAlignment.Center,
                20f).Borders = new Borders(Pens.Black, Pens.Black,
                Pens.Black, null);
            AddHeader(tsec, _resSvc.GetRepString("MemberRes"), TextAlignment.Center, 44f);
            AddHeader(tsec, string.Format("{0}: {1} < 1",
                _resSvc.GetRepString("Resistance"),
                _resSvc.GetRepString("Criterion")),
                TextAlignment.Center, 16f).Borders = new Borders(Pens.Black, Pens.Black,
                Pens.Black, null);

            r = tsec.AddRow();
            tsec = r.AddCell().AddTable();
            tsec.Borders = new Borders(null);

            AddHeader(tsec, "", TextAlignment.Center, 20f).Borders = new Borders(Pens.Black,
                Pens.Black, null, Pens.Black);
            AddHeader(tsec, "", TextAlignment.Center, 20f).Borders = new Borders(Pens.Black,
                Pens.Black, null, Pens.Black);
            AddHeader(tsec, _resSvc.GetRepString("BucklingIn"), TextAlignment.Center,
                22f);
            AddHeader(tsec, _resSvc.GetRepString("BucklingOut"), TextAlignment.Center,
                22f);
            AddHeader(tsec, "", TextAlignment.Center, 16f).Borders = new Borders(Pens.Black,
                Pens.Black, null, Pens.Black);

            // Max holds one entry per bar group: index 0 is the upper chord, 1 the lower chord,
            // and every later index bracings. Each entry maps "sec", "in" and "out" to a pair
            // whose Item2 is the printed ratio.
            for (int i = 0; i < Max.Count; i++)
            {
                r = tsec.AddRow();

                if (i == 0)
                {
                    AddCell(r, _resSvc.GetRepString("UpperChord"),
                        normalStyle, TextAlignment.Center, 20f);
                }
                else if (i == 1)
                {
                    AddCell(r, _resSvc.GetRepString("LowerChord"),
                         normalStyle, TextAlignment.Center, 20f);
                }
                else
                {
                    AddCell(r, _resSvc.GetRepString("Bracings"),
                        normalStyle, TextAlignment.Center, 20f);
                }

                AddCell(r, Max[i]["sec"].Item2.GetOutAccString(m_UseAmDigitRule), normalStyle,
                    TextAlignment.Center, 20f);
                // Negative buckling ratios print as "-".
                AddCell(r, Max[i]["in"].Item2 >= 0 ?
                    Max[i]["in"].Item2.GetOutAccString(m_UseAmDigitRule) : "-",
                    normalStyle, TextAlignment.Center, 22f);
                AddCell(r, Max[i]["out"].Item2 >= 0 ?
                    Max[i]["out"].Item2.GetOutAccString(m_UseAmDigitRule) : "-",
                    normalStyle, TextAlignment.Center, 22f);

                // OK requires all three ratios to be at most 1. A negative ratio shown as "-"
                // passes this test, so sec 0.8, in -1, out 0.95 gives OK.
                if (Max[i]["sec"].Item2 <= 1 &&
                    Max[i]["in"].Item2 <= 1 &&
                    Max[i]["out"].Item2 <= 1)
                {
                    AddCell(r, _resSvc.GetRepString("OK"),
                        normalStyle, TextAlignment.Center, 16f);
                }
                else
                {
                    AddCell(r, _resSvc.GetRepString("NotOK"),
                        redBoldStyle, TextAlignment.Center, 16f);
                }
            }

            AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
        }

        private void Create5_2(bool isSynhtesis)
        {
            IChain c = section.AddChain();

            ITableRow r;
            string txt = _resSvc.GetRepString("Title_5_2");
            if (isSynhtesis)
            {
                txt = txt.Replace("5", "1");
            }
            AddText(txt,
                header2Style, TextAlignment.Left, 2, c);

            AddText(_resSvc.GetRepString("Chap_5_2_Text1"), boldBigStyle,
                TextAlignment.Left, 2, c);

            // L is the model length after Units.ConvertTo between M and MM, the same conversion
            // Create4 uses for L/n.
            double L = Units.ConvertTo(Units.Types.M, Model.InternalLength, Units.Types.MM);

            // phi is the span ratio: L = 10000 and maxW = 25 give phi = 400, and with N1 = 300,
            // 400 >= 300 prints "<=" because L/400 <= L/300. A maxW of 0 divides to infinity
            // rather than throwing.
            double phi = L / maxW;
            double phi3 = L / maxW3;

            IText sr = AddText("|W", normalStyle, TextAlignment.Left, 0, c);
            sr.AddContent(_resSvc.GetRepString("Max").ToLower(), subNormalStyle);
            sr.AddContent(string.Format("| = {0} mm",
                maxW.GetOutAccString(m_UseAmDigitRule), normalStyle));
            sr.AddContent(string.Format(" = L/{0} {1}", phi.GetOutAccString(m_UseAmDigitRule),
                phi >= Model.N1 ? "<=" : ">", normalStyle));
            sr.AddContent(string.Format(" L/{0} ({1})", Model.N1.GetOutAccString(m_UseAmDigitRule),
                maxWComb, normalStyle));

            IText sr2 = AddText(@"|W", normalStyle, TextAlignment.Left, 0, c);
            sr2.AddContent(@"3" + _resSvc.GetRepString("Max").ToLower(), subNormalStyle);
            sr2.AddContent(string.Format("| = {0} mm",
                maxW3.GetOutAccString(m_UseAmDigitRule), normalStyle));
            sr2.AddContent(string.Format(" = L/{0} {1}", phi3.GetOutAccString(m_UseAmDigitRule),
                phi3 >= Model.N2 ? "<=" : ">", normalStyle));
            sr2.AddContent(string.Format(" L/{0} ({1})", Model.N2.GetOutAccString(m_UseAmDigitRule),
                maxW3Comb, normalStyle));

            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, c);

            //Check Rules
            AddText(_resSvc.GetRepString("Chap_5_2_Text2")
                , boldBigStyle, TextAlignment.Left, 2, c);

            // Both values scale with 1/sqrt(|maxW|) using the constants 15.8 and 18; e.g. maxW = 4
            // gives 7.9 and 9. Only the governing combination, maxWComb, gets a row.
            double phien1 = 15.8 / Math.Sqrt(Math.Abs(maxW));
            double phien2 = 18d / Math.Sqrt(Math.Abs(maxW));

            ITable t = AddTable(80f, true, c);
            AddHeader(t, _resSvc.GetRepString("Combination"), TextAlignment.Center, 20f);
            AddHeader(t, string.Format("{0} (Hz)", _resSvc.GetRepString("Chap_5_2_Text3")),
                TextAlignment.Center, 40f);
            AddHeader(t, string.Format("{0} (Hz)", _resSvc.GetRepString("Chap_5_2_Text4")),
                TextAlignment.Center, 40f);

            r = t.AddRow();
            AddCell(r, maxWComb, normalStyle, TextAlignment.Center, 20f);
            AddCell(r, phien1.GetOutAccString(m_UseAmDigitRule), normalStyle,
                TextAlignment.Center, 40f);
            AddCell(r, phien2.GetOutAccString(m_UseAmDigitRule), normalStyle,
                TextAlignment.Center, 40f);

            // The page break closes the chapter, so whatever follows starts on a new page.
            section.AddPageBreak();
        }
        #endregion
    }
}
