/*
 * Builds the axial-force section (2.3) of the PDF report's chapter 2 and the entry point of
 * chapter 3. Create2_3 reads loading-case results and ultimate-limit-state combinations from
 * Model.Results and tracks, for each beam index, which combination gives the largest and the
 * smallest axial value. It then folds those into one envelope per member type. Detailed reports
 * also get per-case, per-combination and per-beam tables and two diagram images, while the
 * per-member-type envelope table is written for every report type. The loading-case loop must run
 * before the combination loop, because it sizes the maxMin list that the combination loop indexes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TP_Common.Enums;
using TP_Models.Loads;
using TP_Models.Results.Anasis;
using TP_Models.Structural;
using TP_Common.Tools;
using MathLib.Tools;
using static TP_Common.Enums.AppTypes;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Report.Text;

namespace TrussesPlus.Reports
{    
    using Paragraph = Infragistics.Documents.Reports.Report.Text.Paragraph;
    using Size = Infragistics.Documents.Reports.Graphics.Size;

    public partial class PDFReportsService : BaseReporter
    {
        #region CreateChapter2

        /// <summary>
        /// Writes section 2.3. In every kN column, the value shown is index 1 of the effort array:
        /// EFFORE for loading cases and Results for combinations.
        /// </summary>
        private void Create2_3(ReportType RepType)
        {
            // Only the title, note and spacer below go into this chain; every later AddText call
            // and table uses the overloads without it.
            IChain chain = section.AddChain(); // A new chain just for this section            
            Beam tmpBeam;
            // ty is passed by ref, so AddPhyCell can carry its state from row to row; it starts at
            // BRACING and is never reset between the tables built here.
            var ty = MemberType.BRACING;
            var phyStr = string.Empty;
            var calcRep = RepType==ReportType.Detailed;
            ITable tabLc = null;            
            ITableRow tabLcRow;
            List<ITableRow> rows = new List<ITableRow>();
            // One dictionary per beam index, holding under the keys "max" and "min" the
            // combination with the extreme value for that index; the loading-case loop decides how
            // many entries there are.
            List<Dictionary<string, Combination>> maxMin = new List<Dictionary<string, Combination>>();
            int it, jt, startCount;
            float colW;
            List<Combination> cmbs;
            int memType;
            // Each tuple holds the max value, its combination name, the min value and its
            // combination name for one member type.
            List<Tuple<double, string, double, string>> envelopes;

            AddText(_resSvc.GetRepString("Title_2_3"), header2Style, TextAlignment.Left, 2, chain);            
            // AddContent appends the note text in normal style after the bold "Note: " label on
            // the same paragraph.
            AddText($"{_resSvc.GetRepString("Note")}: ", boldStyle, TextAlignment.Left, 0, chain).AddContent(_resSvc.GetRepString("Chap_2_3_Text1"), normalStyle);
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, chain);
            
            if (calcRep) 
            {
                // Column widths add up to 100: 25 + 12 + 4 × 15.75.
                tabLc = Add2HeaderTable(_resSvc.GetRepString("LoadingCases"),75,true);
                AddHeader(tabLc, _resSvc.GetRepString("PhysicalBar"),TextAlignment.Center,25, true);
                AddHeader(tabLc, _resSvc.GetRepString("Beam"),TextAlignment.Center,12, true);
                AddHeader(tabLc, $"{_resSvc.GetRepString("Permanent")} (kN)",TextAlignment.Center,15.75f, true);
                AddHeader(tabLc, $"{_resSvc.GetRepString("Imposed")} (kN)",TextAlignment.Center,15.75f, true);
                AddHeader(tabLc, $"{_resSvc.GetRepString("Wind")} (kN)",TextAlignment.Center,15.75f, true);
                AddHeader(tabLc, $"{_resSvc.GetRepString("Snow")} (kN)", TextAlignment.Center, 15.75f, true);
            }

            // Loading Cases
            foreach (var res in Model.Results.RECNUML)
            {
                // i is the beam index, and each result set in RECNUML appends one column to row i.
                for (int i = 0; i < res.RecNumbe.Count; i++)
                {
                    // Rows and maxMin grow only when i first reaches their length. A first set
                    // with 5 entries creates 5 of each, and a later set with 7 adds only the last
                    // 2.
                    if (i == rows.Count)
                    {
                        maxMin.Add(new Dictionary<string, Combination>());

                        if (calcRep)
                        {
                            rows.Add(tabLc.AddRow());
                            tmpBeam = Model.GetBeam(res.RecNumbe[i].JBR);
                            AddPhyCell(rows[i], tmpBeam.Type, ref ty, 25, true);
                            AddCell(rows[i],tmpBeam.FullName,normalStyle,TextAlignment.Center,12,true);
                        }
                        else
                        {
                            // The null placeholder keeps rows.Count in step with maxMin, so the i
                            // == rows.Count test still works when no table is built.
                            rows.Add(null);
                        }
                    }

                    if (calcRep)
                    {
                        AddCell(rows[i],
                            Units.GetOutAccString(
                                Units.ConvertTo(
                                    Units.Types.KN,
                                    res.RecNumbe[i].EFFORE[1],
                                    Units.Types.KN),
                                m_UseAmDigitRule),
                            normalStyle,
                            TextAlignment.Center,
                            15.75f,
                            true);
                    }
                }
            }

            // it counts the ULS combinations; jt starts as the number of full tables.
            it = Model.Results.Combinations.Where(i => i.Type.Equals(Defaults.ST_COMB_ULS)).Count();
            jt = it/m_MaxCombinationsPerTable;
            startCount = 0;
            colW = 10;

            // Rounds jt up to a whole number of tables. With 25 combinations and 10 per table, jt
            // goes from 2 to 3; with 20 it stays 2; with 0 no table is built.
            for (; jt * m_MaxCombinationsPerTable < it; jt++) ;

            for (int i = 0; i < jt && startCount < it; i++)
            {
                // While more than a full table remains, exactly m_MaxCombinationsPerTable are
                // taken; otherwise the rest are taken. Ordering by Id keeps the chunks consecutive
                // and non-overlapping.
                if (startCount + m_MaxCombinationsPerTable < it)
                {                    
                    cmbs = Model.Results.Combinations
                        .Where(c => c.Type.Equals(Defaults.ST_COMB_ULS))
                        .OrderBy(c => c.Id)
                        .Skip(startCount)
                        .Take(m_MaxCombinationsPerTable)
                        .ToList();
                }
                else
                {
                    cmbs = Model.Results.Combinations
                        .Where(c => c.Type.Equals(Defaults.ST_COMB_ULS))
                        .OrderBy(c => c.Id)
                        .Skip(startCount)
                        .ToList();
                }

                startCount = startCount + cmbs.Count;
                
                if (calcRep)
                {
                    // rows restarts for each chunk, because each chunk gets its own table, while
                    // maxMin keeps accumulating across all chunks.
                    rows = new List<ITableRow>();
                    AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
                    tabLc = Add2HeaderTable(_resSvc.GetRepString("ULSCombinations"),90,true);
                    AddHeader(tabLc, _resSvc.GetRepString("PhysicalBar"),TextAlignment.Center,20, true);
                    AddHeader(tabLc, _resSvc.GetRepString("Beam"),TextAlignment.Center,10, true);
                    // 20 + 10 + 70 fills the width. Both operands are integers, so 3 combinations
                    // give 23 per column.
                    colW = 70 / cmbs.Count;
                }

                foreach (var cmb in cmbs)
                {                    
                    if (calcRep)
                    {
                        AddHeader(tabLc, $"{_resSvc.GetLocalizedLoadingCaseName(cmb.IdName, false)} (kN)",
                            TextAlignment.Center, colW, true);
                    }

                    // Efforts are matched to maxMin and rows by position j, so each combination
                    // must list beams in the same order and have no more entries than maxMin.
                    for (int j = 0; j < cmb.Efforts.Count; j++)
                    {
                        // The first combination seen for a beam seeds both the max and the min.
                        if (maxMin[j].Count == 0)
                        {
                            maxMin[j].Add("max",cmb);
                            maxMin[j].Add("min",cmb);
                        }
                        else
                        {
                            // The comparisons are strict, so on a tie the earlier, lower-Id
                            // combination is kept. If C1 and C3 both give 12.0, C1 stays as the
                            // max.
                            if (maxMin[j]["max"].Efforts[j].Results[1] < cmb.Efforts[j].Results[1])
                            {
                                maxMin[j]["max"] = cmb;
                            }
                            if (maxMin[j]["min"].Efforts[j].Results[1] > cmb.Efforts[j].Results[1])
                            {
                                maxMin[j]["min"] = cmb;
                            }
                        }

                        if (calcRep)
                        {
                            // Only the first chunk's table reaches this with j equal to the row
                            // count for each beam; later chunks start with an empty rows list and
                            // add their own beam cells.
                            if (j == rows.Count)
                            {
                                rows.Add(tabLc.AddRow());
                                tmpBeam = Model.GetBeam(cmb.Efforts[j].BeamId);
                                AddPhyCell(rows[j], tmpBeam.Type, ref ty, 20, true);
                                AddCell(rows[j], tmpBeam.FullName, normalStyle, TextAlignment.Center, 10, true);
                            }

                            AddCell(rows[j],
                                Units.GetOutAccString(
                                    Units.ConvertTo(
                                        Units.Types.KN,
                                        cmb.Efforts[j].Results[1],
                                        Units.Types.KN),
                                    m_UseAmDigitRule),
                                normalStyle,
                                TextAlignment.Center,
                                colW,
                                true);
                        }
                    }
                }
            }

            memType = 0;
            // Seeds of MinValue and MaxValue make the first real value replace them. The list is
            // indexed by (int)MemberType, so types must map to 0, 1 and 2.
            envelopes = new List<Tuple<double, string, double, string>>()
            {
                new Tuple<double, string, double, string>(double.MinValue,"",double.MaxValue,""),
                new Tuple<double, string, double, string>(double.MinValue,"",double.MaxValue,""),
                new Tuple<double, string, double, string>(double.MinValue,"",double.MaxValue,"")
            };

            // Beams envelopes
            if (calcRep)
            {
                AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
                tabLc = Add2HeaderTable($"{_resSvc.GetRepString("EnvelopesULS")} {_resSvc.GetRepString("PerBeam")}", 70, true);
                // One border of the first header's physical-bar cell is dropped, and likewise on
                // the blank nested headers below, so the two header rows read as joined cells.
                AddHeader(tabLc,_resSvc.GetRepString("PhysicalBar"), TextAlignment.Center, 25, true).Borders = new Borders(Pens.Black, Pens.Black, Pens.Black, null);
                AddHeader(tabLc,_resSvc.GetRepString("Beam"), TextAlignment.Center, 12, true);                
                AddHeader(tabLc,_resSvc.GetRepString("Max"), TextAlignment.Center, 31.5f, true);
                AddHeader(tabLc,_resSvc.GetRepString("Min"), TextAlignment.Center, 31.5f, true);
                tabLcRow = tabLc.AddRow();
                // The second header row lives in a table nested inside one cell of the outer
                // table. From here on, tabLc points at that nested table, and every per-beam row
                // goes into it.
                tabLc = tabLcRow.AddCell().AddTable();
                tabLc.Borders = new Borders(null);
                AddHeader(tabLc,string.Empty,TextAlignment.Center,25,true).Borders = new Borders(Pens.Black, Pens.Black, null, Pens.Black);
                AddHeader(tabLc, string.Empty, TextAlignment.Center, 12, true).Borders = new Borders(Pens.Black, Pens.Black, null, Pens.Black);
                AddHeader(tabLc, $"{_resSvc.GetRepString("NValue")} (kN)", TextAlignment.Center, 14, true);
                AddHeader(tabLc, _resSvc.GetRepString("Combination"), TextAlignment.Center, 17.5f, true);
                AddHeader(tabLc, $"{_resSvc.GetRepString("NValue")} (kN)", TextAlignment.Center, 14, true);
                AddHeader(tabLc, _resSvc.GetRepString("Combination"), TextAlignment.Center, 17.5f, true);
            }
            // Each maxMin entry must already hold "max" and "min" keys, which the combination loop
            // sets on the first combination it sees for that index.
            for (int i = 0; i < maxMin.Count; i++)
            {
                // The beam is identified through the max combination's effort at index i, which is
                // the same beam as for the min by the positional rule above.
                tmpBeam = Model.GetBeam(maxMin[i]["max"].Efforts[i].BeamId);
                memType = (int)tmpBeam.Type;

                if (calcRep)
                {
                    tabLcRow = tabLc.AddRow();
                    AddPhyCell(tabLcRow, tmpBeam.Type, ref ty, 25, true);
                    AddCell(tabLcRow, 
                        tmpBeam.FullName,
                        normalStyle,
                        TextAlignment.Center, 
                        12, 
                        true);
                    AddCell(tabLcRow,
                        Units.GetOutAccString(Units.ConvertTo(Units.Types.KN,
                            maxMin[i]["max"].Efforts[i].Results[1],
                            Units.Types.KN),
                            m_UseAmDigitRule),
                        normalStyle,
                        TextAlignment.Center,
                        14,
                        true);
                    AddCell(tabLcRow,
                        _resSvc.GetLocalizedLoadingCaseName(
                            maxMin[i]["max"].IdName, 
                            false),
                        normalStyle,
                        TextAlignment.Center,
                        17.5f, true);
                    AddCell(tabLcRow,
                        Units.GetOutAccString(
                            Units.ConvertTo(
                                Units.Types.KN,
                                maxMin[i]["min"].Efforts[i].Results[1],
                                Units.Types.KN),
                            m_UseAmDigitRule),
                        normalStyle,
                        TextAlignment.Center,
                        14,
                        true);
                    AddCell(tabLcRow,
                        _resSvc.GetLocalizedLoadingCaseName(
                            maxMin[i]["min"].IdName,
                            false),
                        normalStyle,
                        TextAlignment.Center,
                        17.5f,
                        true);
                }

                // Tuples are immutable, so each update rebuilds the whole tuple and carries over
                // the side it does not change. A beam max of 45.2 beats a stored 30.0 and replaces
                // both the value and its combination name.
                if (envelopes[memType].Item1 < maxMin[i]["max"].Efforts[i].Results[1])
                {
                    envelopes[memType] = new Tuple<double, string, double, string>(
                        maxMin[i]["max"].Efforts[i].Results[1],
                        maxMin[i]["max"].IdName,
                        envelopes[memType].Item3,
                        envelopes[memType].Item4);
                }
                if (envelopes[memType].Item3 > maxMin[i]["min"].Efforts[i].Results[1])
                {
                    envelopes[memType] = new Tuple<double, string, double, string>(
                        envelopes[memType].Item1,
                        envelopes[memType].Item2,
                        maxMin[i]["min"].Efforts[i].Results[1],
                        maxMin[i]["min"].IdName);
                }
            }
            
            if (calcRep)
            {
                AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
            }

            // Envelopes
            tabLc = Add2HeaderTable($"{_resSvc.GetRepString("EnvelopesULS")} {_resSvc.GetRepString("PerPhysical")}",65,true);
            AddHeader(tabLc, _resSvc.GetRepString("PhysicalBars"), TextAlignment.Center, 0, true);
            AddHeader(tabLc,$"{_resSvc.GetRepString("Max")} {_resSvc.GetRepString("NValue")} (kN)",TextAlignment.Center, 0, true);
            AddHeader(tabLc, _resSvc.GetRepString("Combination"), TextAlignment.Center, 0, true);
            AddHeader(tabLc,$"{_resSvc.GetRepString("Min")} {_resSvc.GetRepString("NValue")} (kN)",TextAlignment.Center, 0, true);
            AddHeader(tabLc, _resSvc.GetRepString("Combination"), TextAlignment.Center, 0, true);
            for (int i = 0; i < envelopes.Count; i++)
            {                
                // The envelope index is cast back to MemberType to choose the row label.
                switch ((MemberType)i)
                {
                    case MemberType.BRACING:
                        phyStr = _resSvc.GetRepString("Bracings");
                        break;
                    case MemberType.UPPER_CHORD:
                        phyStr = _resSvc.GetRepString("UpperChord");
                        break;
                    case MemberType.LOWER_CHORD:
                        phyStr = _resSvc.GetRepString("LowerChord");
                        break;
                }
                
                // A member type with no beams keeps its double.MinValue and MaxValue seeds and
                // empty combination names in this row.
                tabLcRow = tabLc.AddRow();
                AddCell(tabLcRow,phyStr,normalStyle,TextAlignment.Center,0,true);
                AddCell(tabLcRow,Units.GetOutAccString(Units.ConvertTo(Units.Types.KN,envelopes[i].Item1,Units.Types.KN),m_UseAmDigitRule),normalStyle,TextAlignment.Center,0,true);
                AddCell(tabLcRow,_resSvc.GetLocalizedLoadingCaseName(envelopes[i].Item2,false),normalStyle,TextAlignment.Center,0,true);
                AddCell(tabLcRow,Units.GetOutAccString(Units.ConvertTo(Units.Types.KN,envelopes[i].Item3,Units.Types.KN),m_UseAmDigitRule),normalStyle,TextAlignment.Center,0,true);
                AddCell(tabLcRow,_resSvc.GetLocalizedLoadingCaseName(envelopes[i].Item4,false),normalStyle,TextAlignment.Center,0,true);
            }

            AddText(string.Empty, normalStyle, TextAlignment.Left, 2);

            if (calcRep)
            {
                // The diagram images are read from the template folder, and each is skipped
                // silently when its file does not exist.
                string imgFilePath = Path.Combine(_filesSvc.GetTemplFolderPath(), Defaults.IMG_AXIAL_MAX_NAME);
                IImage img;

                // Diagrams images
                if (File.Exists(imgFilePath))
                {
                    Image pic = new Image(Images.GetImage(new Uri(imgFilePath, UriKind.Absolute)));
                    img = section.AddImage(pic);
                    // Each image is 280 units high, spans the full relative width and has a
                    // caption added under it.
                    img.Height = new FixedHeight(280);
                    img.Width = new RelativeWidth(100);
                    img.Margins.All = 10;
                    AddText($"{_resSvc.GetRepString("EnvelopesULS")} {_resSvc.GetRepString("Max")}", normalStyle,TextAlignment.Center, 2);
                }

                imgFilePath = Path.Combine(_filesSvc.GetTemplFolderPath(), Defaults.IMG_AXIAL_MIN_NAME);
                if (File.Exists(imgFilePath))
                {
                    Image pic = new Image(Images.GetImage(new Uri(imgFilePath, UriKind.Absolute)));
                    img = section.AddImage(pic);
                    img.Height = new FixedHeight(280);
                    img.Width = new RelativeWidth(100);
                    img.Margins.All = 10;
                    AddText($"{_resSvc.GetRepString("EnvelopesULS")} {_resSvc.GetRepString("Min")}", normalStyle, TextAlignment.Center, 4);
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns true when every step completes, and false if any step throws.
        /// </summary>
        protected override bool CreateChapter3(ReportType RepType)
        {
            try
            {
                // Create3_1 runs for every report type; the 3.2 sub-sections are added only for
                // detailed reports.
                Create3_1(RepType);
                if (RepType == ReportType.Detailed)
                {
                    AddText(
                        _resSvc.GetRepString("Title_3_2"),
                        header2Style,
                        TextAlignment.Left,
                        2);
                    AddText(
                        _resSvc.GetRepString("Title_3_2_1"),
                        header3Style,
                        TextAlignment.Left,
                        2);
                    AddText(
                        _resSvc.GetRepString("Chap_3_2_1_Text1"),
                        normalStyle,
                        TextAlignment.Left,
                        2);

                    // The sub-sections follow upper chord, lower chord, then bracing, which is the
                    // order of their titles 3.2.2 to 3.2.4.
                    Create3_2(MemberType.UPPER_CHORD, _resSvc.GetRepString("Title_3_2_2"));
                    Create3_2(MemberType.LOWER_CHORD, _resSvc.GetRepString("Title_3_2_3"));
                    Create3_2(MemberType.BRACING, _resSvc.GetRepString("Title_3_2_4"));
                }

                return true; // It went OK
            }
            catch (Exception e)
            {
                // The error window is shown only in debug mode; otherwise the failure shows up
                // solely as the false return.
                if (_settSvc.IsDebugMode())
                {
                    _winSvc.ShowErrorWindow($"{_resSvc.GetRepString("Err_Report")} -Chap3-", "", Errors.GetError(e));
                }

                // Content added before the exception stays in the section, since nothing here
                // removes it.
                return false;
            }
        }
    }
}
