/*
 * Writes the section 2.3 axial-force content of the Word report, plus the chapter 3 entry point.
 * Create2_3 reads per-beam values for each loading-case block and each ULS combination. Along the
 * way it keeps, per beam, the combinations giving the largest and smallest value. It then folds
 * these into one envelope per member type. Tables are split so none has more than
 * m_MaxCombinationsPerTable combination columns, and GetEffortOf is the shared lookup that finds a
 * beam's effort inside a combination. CreateChapter3 wraps its section builders so any exception
 * becomes a false return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;

using Infragistics.Documents.Word;

using MathLib.Tools;

using TP_Common.Enums;
using static TP_Common.Enums.AppTypes;
using TP_Common.Tools;

using TP_Models;
using TP_Models.Loads;
using TP_Models.Results;
using TP_Models.Results.Anasis;
using TP_Models.Results.Combinations;
using TP_Models.Structural;

namespace TrussesPlus.Reports
{
    public partial class WORDReportsService : BaseReporter
    {
        #region Create Chapters
        //*****************  CREATE CHAPTERS  ******************
        //

        private void Create2_3(ReportType RepType)
        {
            // Mtype is passed by reference to AddPhyCell in every table below, so whatever value
            // one table leaves in it carries into the next table's rows.
            Beam bObj;
            MemberType Mtype = MemberType.BRACING;
            string PosStr = string.Empty;
            // Only Detailed reports get the per-load-case, per-combination and per-beam tables and
            // the images; the per-member-type envelope table is written for every report type.
            bool ShowTables = RepType == ReportType.Detailed;

            AddParagraph(_resSvc.GetRepString("Title_2_3"), header2Style, 1, AddingToPage(_header2Weight + 3, 8));
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0}: ", _resSvc.GetRepString("Note")), boldStyle);
            m_Doc.AddTextRun(_resSvc.GetRepString("Chap_2_3_Text1"), normalStyle);
            m_Doc.EndParagraph();
            LeaveLinesSpace(1);

            //Table Beam Self Weight
            if (ShowTables)
            {
                // The table has six columns: bar type, beam name, and the four loading-case
                // headers. Each row adds one value cell per block in RECNUML, so the cells line up
                // with the headers in block order.
                AddTable(6, 75, ParagraphAlignment.Center);
                AddingToPage(_tblRow);
                m_Doc.StartTableRow(headerRowProps);
                AddHeader(_resSvc.GetRepString("LoadingCases"), 6);
                m_Doc.EndTableRow();

                AddingToPage(_tblRow);
                m_Doc.StartTableRow(headerRowProps);
                AddHeader(_resSvc.GetRepString("PhysicalBar"));
                AddHeader(_resSvc.GetRepString("Beam"));
                AddHeader(string.Format("{0} (kN)", _resSvc.GetRepString("Permanent")));
                AddHeader(string.Format("{0} (kN)", _resSvc.GetRepString("Imposed")));
                AddHeader(string.Format("{0} (kN)", _resSvc.GetRepString("Wind")));
                AddHeader(string.Format("{0} (kN)", _resSvc.GetRepString("Snow")));
                m_Doc.EndTableRow();
            }
            // Holds one dictionary per beam, indexed like Model.Beams, with keys "max" and "min".
            // It is filled even when tables are hidden, because the envelope tables below depend
            // on it.
            List<Dictionary<string, Combination>> limitCombByBeam = new List<Dictionary<string, Combination>>();
            for (int i = 0; i < Model.Beams.Count; i++)
            {
                limitCombByBeam.Add(new Dictionary<string, Combination>());

                if (ShowTables)
                {
                    AddingToPage(_tblRow);
                    m_Doc.StartTableRow();
                    AddPhyCell(Model.Beams[i].Type, ref Mtype, 25, centerProps, i == Model.Beams.Count - 1);
                    AddCell(Model.Beams[i].FullName, 12, centerProps);

                    Res_RecNumbe Rn;
                    foreach (Res_Block b in Model.Results.RECNUML)
                    {
                        // Block results are first read at the beam's own index. If that record
                        // belongs to another beam, the block is searched by JBR; First throws when
                        // no record matches.
                        Rn = b.RecNumbe[i];
                        if (Rn.JBR != Model.Beams[i].Id)
                        {
                            Rn = b.RecNumbe.First(delegate (Res_RecNumbe r) { return r.JBR == Model.Beams[i].Id; });
                        }
                        // Index 1 of the record's effort array is the value printed in every kN
                        // column of this section, here with three digits.
                        AddCell(Units.GetOutAccString(Units.ConvertTo(Units.Types.KN, Rn.EFFORE[1], Units.Types.KN), m_UseAmDigitRule, 3), -1, centerProps);
                    }
                    m_Doc.EndTableRow();
                }
            }
            if (ShowTables)
            {
                m_Doc.EndTable();
                LeaveLinesSpace(1, true);
            }

            //Table Combinations
            int combos = Model.Results.Combinations.Where(i => i.Type.Equals(Defaults.ST_COMB_ULS)).Count();
            // Rounds the table count up. For example, 10 ULS combinations with at most 4 per table
            // gives 10/4 = 2, and 2*4 = 8 < 10 raises it to 3.
            int tables = combos / m_MaxCombinationsPerTable;
            int currCombo = 0;

            while (tables * m_MaxCombinationsPerTable < combos) tables++;
            // The currCombo guard ends the loop once every ULS combination has been placed, even
            // if tables is larger.
            for (int tbl = 0; tbl < tables && currCombo < combos; tbl++)
            {
                List<Combination> CMBTable;
                // Each query re-filters and orders the ULS combinations by Id so that Skip pages
                // through them consistently. With 10 combinations and 4 per table, the pages are
                // 0–3, 4–7 and then the remaining 8–9.
                if (currCombo + m_MaxCombinationsPerTable < combos)
                {
                    CMBTable = Model.Results.Combinations.Where(c => c.Type.Equals(Defaults.ST_COMB_ULS)).OrderBy(c => c.Id).Skip(currCombo).Take(m_MaxCombinationsPerTable).ToList();
                }
                else
                {
                    CMBTable = Model.Results.Combinations.Where(c => c.Type.Equals(Defaults.ST_COMB_ULS)).OrderBy(c => c.Id).Skip(currCombo).ToList();
                }
                // Advancing by the actual page size keeps the next Skip aligned and lets the loop
                // guard stop after the last partial page.
                currCombo += CMBTable.Count;

                if (ShowTables)
                {
                    //Add Title Header
                    AddTable(CMBTable.Count + 2, 100, ParagraphAlignment.Center);
                    AddingToPage(_tblRow);
                    m_Doc.StartTableRow(headerRowProps);
                    AddHeader(_resSvc.GetRepString("ULSCombinations"), CMBTable.Count + 2);
                    m_Doc.EndTableRow();

                    AddingToPage(_tblRow);
                    m_Doc.StartTableRow(headerRowProps);
                    AddHeader(_resSvc.GetRepString("PhysicalBar"));
                    AddHeader(_resSvc.GetRepString("Beam"));
                    foreach (Combination cmb in CMBTable)
                    {
                        AddHeader(string.Format("{0} (kN)", _resSvc.GetLocalizedLoadingCaseName(cmb.IdName)));
                    }
                    m_Doc.EndTableRow();
                }

                for (int i = 0; i < Model.Beams.Count; i++)
                {
                    if (ShowTables)
                    {
                        AddingToPage(_tblRow);
                        m_Doc.StartTableRow();
                        AddPhyCell(Model.Beams[i].Type, ref Mtype, 17, centerProps, i == Model.Beams.Count - 1);
                        AddCell(Model.Beams[i].FullName, 10, centerProps);
                    }
                    foreach (Combination cmb in CMBTable)
                    {
                        // The per-beam max/min tracking below runs for every combination, whether
                        // or not the table cell is written.
                        Effort curEff = GetEffortOf(cmb, i, Model.Beams[i]);

                        // The first combination seen for a beam seeds both max and min. Later ones
                        // replace them only on a strictly larger or smaller value, so on a tie the
                        // earlier combination in Id order is kept. The stored winners are
                        // re-looked up through GetEffortOf on each comparison.
                        if (limitCombByBeam[i].Count == 0)
                        {
                            limitCombByBeam[i].Add("max", cmb);
                            limitCombByBeam[i].Add("min", cmb);
                        }
                        else
                        {
                            //Max
                            if (GetEffortOf(limitCombByBeam[i]["max"], i, Model.Beams[i]).Results[1] < curEff.Results[1])
                                limitCombByBeam[i]["max"] = cmb;
                            //Min
                            if (GetEffortOf(limitCombByBeam[i]["min"], i, Model.Beams[i]).Results[1] > curEff.Results[1])
                                limitCombByBeam[i]["min"] = cmb;
                        }

                        if (ShowTables)
                        {
                            AddCell(Units.GetOutAccString(Units.ConvertTo(Units.Types.KN, curEff.Results[1], Units.Types.KN), m_UseAmDigitRule, 3), -1, centerProps);
                        }
                    }
                    if (ShowTables)
                    {
                        m_Doc.EndTableRow();
                    }
                }
                if (ShowTables)
                {
                    m_Doc.EndTable();
                    LeaveLinesSpace(1, true);
                }
            }

            //Add ULS max and min values
            int curType;
            // One tuple per member type, indexed by the integer value of the beam's MemberType:
            // (max value, max combination name, min value, min combination name). The seeds
            // double.MinValue and double.MaxValue make the first beam of each type replace both
            // halves. A type with no beams keeps these seeds and empty names.
            List<Tuple<double, string, double, string>> MaxMinCombByCross = new List<Tuple<double, string, double, string>>{
                new Tuple<double, string, double, string>(double.MinValue, string.Empty, double.MaxValue, string.Empty),
                new Tuple<double, string, double, string>(double.MinValue, string.Empty, double.MaxValue, string.Empty),
                new Tuple<double, string, double, string>(double.MinValue, string.Empty, double.MaxValue, string.Empty),
            };

            //Add Table max/min per beam
            if (ShowTables)
            {
                // The per-beam envelope table has six columns. Its header uses two rows, and the
                // bar and beam header cells drop their inner top or bottom border so each looks
                // like one cell spanning both rows.
                AddTable(6, 80, ParagraphAlignment.Center);
                AddingToPage(_tblRow);
                m_Doc.StartTableRow(headerRowProps);
                AddHeader(string.Format("{0} {1}", _resSvc.GetRepString("EnvelopesULS"), _resSvc.GetRepString("PerBeam")), 6);
                m_Doc.EndTableRow();

                AddingToPage(_tblRow);
                m_Doc.StartTableRow(headerRowProps);
                AddHeader(_resSvc.GetRepString("PhysicalBar"), outBorders: TableBorderSides.Top | TableBorderSides.Left | TableBorderSides.Right);
                AddHeader(_resSvc.GetRepString("Beam"), outBorders: TableBorderSides.Top | TableBorderSides.Left | TableBorderSides.Right);
                AddHeader(_resSvc.GetRepString("Max"), 2);
                AddHeader(_resSvc.GetRepString("Min"), 2);
                m_Doc.EndTableRow();

                AddingToPage(_tblRow);
                m_Doc.StartTableRow(headerRowProps);
                AddHeader(string.Empty, outBorders: TableBorderSides.Left | TableBorderSides.Bottom | TableBorderSides.Right);
                AddHeader(string.Empty, outBorders: TableBorderSides.Left | TableBorderSides.Bottom | TableBorderSides.Right);
                AddHeader(string.Format("{0} (kN)", _resSvc.GetRepString("NValue")));
                AddHeader(_resSvc.GetRepString("Combination"));
                AddHeader(string.Format("{0} (kN)", _resSvc.GetRepString("NValue")));
                AddHeader(_resSvc.GetRepString("Combination"));
                m_Doc.EndTableRow();
            }

            // Expects every beam's dictionary to hold both "max" and "min", which the combination
            // loop sets as soon as at least one ULS combination exists.
            for (int iN = 0; iN < limitCombByBeam.Count; iN++)
            {
                // The beam object is fetched again by Id, but the position iN is still what
                // GetEffortOf tries first.
                bObj = Model.GetBeam(Model.Beams[iN].Id);
                Effort maxEff = GetEffortOf(limitCombByBeam[iN]["max"], iN, bObj);
                Effort minEff = GetEffortOf(limitCombByBeam[iN]["min"], iN, bObj);
                // The member type's integer value selects the tuple in MaxMinCombByCross.
                curType = (int)bObj.Type;
                if (ShowTables)
                {
                    AddingToPage(_tblRow);
                    m_Doc.StartTableRow();
                    AddPhyCell(bObj.Type, ref Mtype, 20, centerProps, iN == limitCombByBeam.Count - 1);
                    AddCell(bObj.FullName, -1, centerProps);

                    AddCell(Units.GetOutAccString(Units.ConvertTo(Units.Types.KN, maxEff.Results[1], Units.Types.KN), m_UseAmDigitRule, 3), -1, centerProps);
                    AddCell(_resSvc.GetLocalizedLoadingCaseName(limitCombByBeam[iN]["max"].IdName), 20, centerProps);

                    AddCell(Units.GetOutAccString(Units.ConvertTo(Units.Types.KN, minEff.Results[1], Units.Types.KN), m_UseAmDigitRule, 3), -1, centerProps);
                    AddCell(_resSvc.GetLocalizedLoadingCaseName(limitCombByBeam[iN]["min"].IdName), 20, centerProps);

                    m_Doc.EndTableRow();
                }
                // Max and min are updated independently. Each new tuple copies the other half
                // unchanged, since Tuple is immutable. For example, a chord beam with max 120 over
                // a stored 95 replaces only Item1 and Item2.
                if (MaxMinCombByCross[curType].Item1 < maxEff.Results[1])
                {
                    MaxMinCombByCross[curType] = new Tuple<double, string, double, string>(maxEff.Results[1], limitCombByBeam[iN]["max"].IdName, MaxMinCombByCross[curType].Item3, MaxMinCombByCross[curType].Item4);
                }
                if (MaxMinCombByCross[curType].Item3 > minEff.Results[1])
                {
                    MaxMinCombByCross[curType] = new Tuple<double, string, double, string>(MaxMinCombByCross[curType].Item1, MaxMinCombByCross[curType].Item2, minEff.Results[1], limitCombByBeam[iN]["min"].IdName);
                }
            }
            if (ShowTables)
            {
                m_Doc.EndTable();
                LeaveLinesSpace(1, true);
            }

            //Add Table max/min per physical bar type
            AddTable(5, 80, ParagraphAlignment.Center);
            AddingToPage(_tblRow);
            m_Doc.StartTableRow(headerRowProps);
            AddHeader(string.Format("{0} {1}", _resSvc.GetRepString("EnvelopesULS"), _resSvc.GetRepString("PerPhysical")), 5);
            m_Doc.EndTableRow();

            AddingToPage(_tblRow);
            m_Doc.StartTableRow(headerRowProps);
            AddHeader(_resSvc.GetRepString("PhysicalBars"));
            AddHeader(string.Format("{0} {1} (kN)", _resSvc.GetRepString("Max"), _resSvc.GetRepString("NValue")));
            AddHeader(_resSvc.GetRepString("Combination"));
            AddHeader(string.Format("{0} {1} (kN)", _resSvc.GetRepString("Min"), _resSvc.GetRepString("NValue")));
            AddHeader(_resSvc.GetRepString("Combination"));
            m_Doc.EndTableRow();
            for (int iN = 0; iN < MaxMinCombByCross.Count; iN++)
            {
                // The index is cast back to MemberType only to choose the row label. Rows come out
                // in list order, one per tuple.
                switch ((MemberType)iN)
                {
                    case MemberType.BRACING:
                        PosStr = _resSvc.GetRepString("Bracings");
                        break;
                    case MemberType.UPPER_CHORD:
                        PosStr = _resSvc.GetRepString("UpperChord");
                        break;
                    case MemberType.LOWER_CHORD:
                        PosStr = _resSvc.GetRepString("LowerChord");
                        break;
                }

                AddingToPage(_tblRow);
                m_Doc.StartTableRow();
                AddCell(PosStr, -1, centerProps);
                AddCell(Units.GetOutAccString(Units.ConvertTo(Units.Types.KN, MaxMinCombByCross[iN].Item1, Units.Types.KN), m_UseAmDigitRule, 3), -1, centerProps);
                AddCell(_resSvc.GetLocalizedLoadingCaseName(MaxMinCombByCross[iN].Item2), -1, centerProps);
                AddCell(Units.GetOutAccString(Units.ConvertTo(Units.Types.KN, MaxMinCombByCross[iN].Item3, Units.Types.KN), m_UseAmDigitRule, 3), -1, centerProps);
                AddCell(_resSvc.GetLocalizedLoadingCaseName(MaxMinCombByCross[iN].Item4), -1, centerProps);
                m_Doc.EndTableRow();
            }
            m_Doc.EndTable();
            LeaveLinesSpace(1, true);

            //ANALYSIS GRAPHS

            //Load Image
            if (ShowTables)
            {
                // Each envelope image is read from the template folder and added only if the file
                // exists; a missing image is skipped without a message.
                string imgPath = Path.Combine(_filesSvc.GetTemplFolderPath(), TP_Common.Enums.Defaults.IMG_AXIAL_MAX_NAME);
                if (File.Exists(imgPath))
                {
                    BitmapImage imgObj = new BitmapImage(new Uri(imgPath, UriKind.Absolute));
                    InlinePicture imgHand = m_Doc.CreateInlinePicture(imgObj);
                    // The same fixed 500 by 230 size is used for both images, whatever the source
                    // bitmap's proportions.
                    imgHand.Size = new Size(500, 230); //Width and Height In Device-Independent Pixels

                    m_Doc.StartParagraph(centerProps);
                    m_Doc.AddInlinePicture(imgHand);
                    m_Doc.AddTextRun(string.Format("{0} {1}", _resSvc.GetRepString("EnvelopesULS"), _resSvc.GetRepString("Max")));
                    m_Doc.EndParagraph();
                    LeaveLinesSpace(1);
                    AddingToPage(25);
                }

                imgPath = Path.Combine(_filesSvc.GetTemplFolderPath(), TP_Common.Enums.Defaults.IMG_AXIAL_MIN_NAME);
                if (File.Exists(imgPath))
                {
                    BitmapImage imgObj = new BitmapImage(new Uri(imgPath, UriKind.Absolute));
                    InlinePicture imgHand = m_Doc.CreateInlinePicture(imgObj);
                    imgHand.Size = new Size(500, 230); //Width and Height In Device-Independent Pixels

                    m_Doc.StartParagraph(centerProps);
                    m_Doc.AddInlinePicture(imgHand);
                    m_Doc.AddTextRun(string.Format("{0} {1}", _resSvc.GetRepString("EnvelopesULS"), _resSvc.GetRepString("Min")));
                    m_Doc.EndParagraph();
                    LeaveLinesSpace(2);
                    AddingToPage(26);
                }
            }
        }

        /// <summary>
        /// Tries the effort at the beam's list position first and falls back to searching by BeamId
        /// when the entry there belongs to another beam. First throws when the combination holds no
        /// effort for that beam, and the positional read throws if idx is past the end of Efforts.
        /// </summary>
        private static Effort GetEffortOf(Combination cmb, int idx, Beam beam)
        {
            Effort eff = cmb.Efforts[idx];
            if (eff.BeamId != beam.Id)
            {
                eff = cmb.Efforts.First(delegate (Effort r) { return r.BeamId == beam.Id; });
            }
            return eff;
        }

        /// <summary>
        /// Returns true only when every section builder finishes. Anything already written to m_Doc
        /// before an exception stays in the document.
        /// </summary>
        protected override Boolean CreateChapter3(ReportType RepType)
        {
            try
            {
                Create3_1(RepType);

                // The 3.2 warnings section, with its introduction and one subsection per member
                // type, is written only for Detailed reports.
                if (RepType == ReportType.Detailed)
                {
                    //3.2 Warnings
                    AddParagraph(_resSvc.GetRepString("Title_3_2"), header2Style, 1, AddingToPage(_header2Weight + _header3Weight + 1, 8));
                    AddParagraph(_resSvc.GetRepString("Title_3_2_1"), header3Style, 1);
                    AddParagraph(_resSvc.GetRepString("Chap_3_2_1_Text1"), normalStyle, 1);
                    // Subsections are written in this fixed order: upper chord, lower chord, then
                    // bracing. Reordering these calls reorders the report.
                    Create3_2(MemberType.UPPER_CHORD, _resSvc.GetRepString("Title_3_2_2"));
                    Create3_2(MemberType.LOWER_CHORD, _resSvc.GetRepString("Title_3_2_3"));
                    Create3_2(MemberType.BRACING, _resSvc.GetRepString("Title_3_2_4"));
                }

                return true;
            }
            catch (Exception e)
            {
                // The error window is shown only in debug mode. Otherwise the failure surfaces to
                // the caller only as the false return value.
                if (_settSvc.IsDebugMode())
                {
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -Chap3-", "", Errors.GetError(e, true, false), false);
                }
                return false;
            }
        }

        #endregion
    }
}
