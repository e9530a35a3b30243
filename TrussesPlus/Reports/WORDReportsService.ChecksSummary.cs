/*
 * Writes the checks chapter of the Word report. Create3_1 first scans every section check and
 * every in-plane and out-of-plane buckling check, and for each member type keeps the check with
 * the highest criterion in the shared Max list. The summary tables built here, and WriteSecData,
 * read from that list, so Create3_1 must run before them. Unless the report is a synthesis, it
 * writes the chapter titles and one summary table per member type; a detailed report adds tables
 * listing every section check and every buckling check. Each table row is counted with
 * AddingToPage before it is started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Word;
using MathLib.Tools;
using TP_Common.Enums;
using TP_Models.Results.Buckling;
using TP_Models.Sections;
using TP_Models.Structural;
using MaxValue = System.Tuple<int, double, double, string, string, string>;
using MemberType = TP_Common.Enums.AppTypes.MemberType;
using ReportType = TP_Common.Enums.AppTypes.ReportType;

namespace TrussesPlus.Reports
{
    /// <summary>
    /// Chapter 3.1 of the Word report, the summary of the checks, and the section data of chapter 3.2
    /// </summary>
    public partial class WORDReportsService : BaseReporter
    {
        #region Chapter 3

        /// <summary>
        /// 3.1.- Finds, for each physical member type, the most loaded beam of the cross-section check ("sec") and of the
        /// buckling checks in ("in") and out ("out") of plane (Max: beam id, criterion, Ned in N, combination, beams,
        /// section), which 3.2 and 5.1 write from; writes them as a summary, and every check in detailed reports.
        /// </summary>
        private void Create3_1(ReportType RepType)
        {
            // The placeholder has criterion -1, below any real criterion, so the first check of a
            // type with a higher criterion replaces it; AddMaxRow also uses that -1 to tell that
            // no compression check was found. One placeholder is shared by every entry because
            // tuples are immutable: entries are replaced, never changed.
            var none = new MaxValue(-1, -1, -1, "", "", "");
            Max = new List<Dictionary<string, MaxValue>>();
            // One dictionary per member type value from 0 to BRACING, indexed by the type's
            // integer value, so every beam type met below must be at most BRACING.
            for (int i = 0; i <= (int)MemberType.BRACING; i++)
            {
                Max.Add(new Dictionary<string, MaxValue> { { "sec", none }, { "in", none }, { "out", none } });
            }

            foreach (var res in Model.Results.SectionChecks)
            {
                Beam beam = Model.GetBeam(res.BeamId);
                // The strict comparison keeps the first of equal criteria: with criteria 0.8, 0.95
                // and 0.95, the beam of the first 0.95 is kept.
                if (Max[(int)beam.Type]["sec"].Item2 < res.MaxCriterion)
                {
                    // A check without a combination id falls back to the first ULS combination;
                    // First throws InvalidOperationException when no combination matches.
                    var comb = res.CombinationId > 0
                        ? Model.Results.Combinations.First(i => i.Id == res.CombinationId)
                        : Model.Results.Combinations.First(i => i.Type.Equals(Defaults.ST_COMB_ULS));
                    // the analysis gives kN, Ned is in N as in the buckling checks
                    double ned = comb.Efforts.First(i => i.BeamId == beam.Id).Results[1] * 1000.0;
                    Max[(int)beam.Type]["sec"] = new MaxValue(beam.Id, res.MaxCriterion, ned, comb.IdName, beam.FullName, beam.Section.Name);
                }
            }

            foreach (string part in new[] { "in", "out" })
            {
                // Checks with zero criterion and zero Ned are treated as members in tension and
                // skipped, so a type with only such checks keeps the placeholder.
                foreach (var res in GetBucklingChecks(part == "in").Where(i => i.Criterion != 0 || i.Ned != 0))
                {
                    // A check may span several beams; the first gives the member type and the
                    // stored id. Out of plane, the beams text runs from the first beam's start to
                    // the last beam's end, as "start , end".
                    Beam beam = Model.GetBeam(res.Beams.First());
                    if (Max[(int)beam.Type][part].Item2 < res.Criterion)
                    {
                        var comb = Model.Results.Combinations.First(i => i.Id == res.Combination);
                        string beams = part == "in" ? beam.FullName : string.Format("{0} , {1}", beam.Start, Model.GetBeam(res.Beams.Last()).End);
                        Max[(int)beam.Type][part] = new MaxValue(beam.Id, res.Criterion, res.Ned, comb.IdName, beams, beam.Section.Name);
                    }
                }
            }

            if (RepType != ReportType.Synthesis)
            {
                AddParagraph(_resSvc.GetRepString("Title_3"), header1Style, 1, AddingToPage(_header1Weight + _header2Weight + 4, 10));
                AddParagraph(_resSvc.GetRepString("Title_3_1"), header2Style);
                AddParagraph(_resSvc.GetRepString("Chap_3_1_Text1"), normalStyle);
                AddParagraph(string.Format("{0} = {1}", _resSvc.GetRepString("BucklingLenFactor"), Model.GetSafetyFactorValue("k")), boldStyle);

                WriteMaxTable(MemberType.UPPER_CHORD, _resSvc.GetRepString("UpperChord"));
                WriteMaxTable(MemberType.LOWER_CHORD, _resSvc.GetRepString("LowerChord"));
                WriteMaxTable(MemberType.BRACING, _resSvc.GetRepString("Bracings"));
            }

            if (RepType == ReportType.Detailed)
            {
                AddParagraph(_resSvc.GetRepString("Chap_3_1_Text2"), normalStyle);
                AddParagraph(_resSvc.GetRepString("Chap_3_1_Text3"), normalStyle);

                // The rows below give six cells of widths 17, 10, 17, 17, 24 and 15, which sum to
                // 100.
                AddTable(6, 100, ParagraphAlignment.Center);
                AddingToPage(2 * _tblRow);
                m_Doc.StartTableRow(headerRowProps);
                AddHeader(_resSvc.GetRepString("CrossSecRes"), 6);
                m_Doc.EndTableRow();
                m_Doc.StartTableRow(headerRowProps);
                AddHeader(_resSvc.GetRepString("PhysicalBar"));
                AddHeader(_resSvc.GetRepString("Beam"));
                AddHeader(_resSvc.GetRepString("Section"));
                AddHeader(_resSvc.GetRepString("Class"));
                AddHeader(_resSvc.GetRepString("CrossSecRes"));
                AddHeader(_resSvc.GetRepString("Combination"));
                m_Doc.EndTableRow();

                // Starting from None makes the first row name its member type; AddPhyCell updates
                // curType, so the name is written once per run of rows of one type.
                MemberType curType = MemberType.None;
                var checks = Model.Results.SectionChecks;
                for (int i = 0; i < checks.Count; i++)
                {
                    Beam beam = Model.GetBeam(checks[i].BeamId);
                    var comb = checks[i].CombinationId > 0
                        ? Model.Results.Combinations.First(c => c.Id == checks[i].CombinationId)
                        : Model.Results.Combinations.First(c => c.Type.Equals(Defaults.ST_COMB_ULS));

                    AddingToPage(_tblRow);
                    m_Doc.StartTableRow();
                    // The last flag is true only for the final row of the table.
                    AddPhyCell(beam.Type, ref curType, 17, centerProps, i == checks.Count - 1);
                    AddCell(beam.FullName, 10, centerProps);
                    AddCell(beam.Section.Name, 17, centerProps);
                    // A negative check type is written as a section in tension instead of its
                    // class.
                    AddCell(checks[i].Type < 0 ? _resSvc.GetRepString("SectionInTension") : checks[i].Classifier.Class.ToString(), 17, centerProps);
                    // Criteria above 1 are written in red; exactly 1 stays in the normal style.
                    AddCell(checks[i].MaxCriterion.GetOutAccString(m_UseAmDigitRule, 3), 24, centerProps, checks[i].MaxCriterion > 1 ? redStyle : normalStyle);
                    AddCell(_resSvc.GetLocalizedLoadingCaseName(comb.IdName, false), 15, centerProps);
                    m_Doc.EndTableRow();
                }
                m_Doc.EndTable();
                LeaveLinesSpace(1, true);

                WriteBucklingTable(_resSvc.GetRepString("InPlaneRes"), true);
                WriteBucklingTable(_resSvc.GetRepString("OutPlaneRes"), false);
            }
        }

        private List<BucklingLength> GetBucklingChecks(bool inPlane)
        {
            // Flattens the in-plane or out-of-plane lists of every member check, in member order,
            // into one list.
            return Model.Results.MemberChecks.SelectMany(ph => inPlane ? ph.InPlane : ph.OutPlane).ToList();
        }

        /// <summary>
        /// The summary of a physical member type: the most loaded beam of each check
        /// </summary>
        private void WriteMaxTable(MemberType memType, string memName)
        {
            // The maxima of this member type, filled earlier in Create3_1.
            var max = Max[(int)memType];

            AddTable(4, 90, ParagraphAlignment.Center);
            AddingToPage(2 * _tblRow);
            m_Doc.StartTableRow(headerRowProps);
            AddHeader(string.Format("{0}: {1}", _resSvc.GetRepString("PhysicalBar"), memName), 4);
            m_Doc.EndTableRow();
            m_Doc.StartTableRow(headerRowProps);
            AddHeader(_resSvc.GetRepString("Results"));
            AddHeader(_resSvc.GetRepString("CrossSecRes"));
            AddHeader(_resSvc.GetRepString("InPlaneRes"));
            AddHeader(_resSvc.GetRepString("OutPlaneRes"));
            m_Doc.EndTableRow();

            // Each row passes a selector for the tuple field it shows, and the text used when no
            // compression check was found: "-" for most rows, the member-in-tension text for the
            // resistance, and nothing for the verdict.
            AddMaxRow(max, _resSvc.GetRepString("CombinationULS"), m => _resSvc.GetLocalizedLoadingCaseName(m.Item4, false), "-");
            AddMaxRow(max, _resSvc.GetRepString("Beam"), m => m.Item5, "-");
            AddMaxRow(max, _resSvc.GetRepString("Section"), m => m.Item6, "-");
            AddMaxRow(max, string.Format("{0} (kN)", _resSvc.GetRepString("AxialRes")),
                m => Units.ConvertTo(Units.Types.N, m.Item3, Units.Types.KN).GetOutAccString(m_UseAmDigitRule, 3), "-");
            AddMaxRow(max, _resSvc.GetRepString("Resistance"), m => m.Item2.GetOutAccString(m_UseAmDigitRule, 3), _resSvc.GetRepString("MemberInTension"));
            AddMaxRow(max, string.Format("{0}: {1} < 1", _resSvc.GetRepString("Resistance"), _resSvc.GetRepString("Criterion")),
                m => m.Item2 <= 1 ? _resSvc.GetRepString("OK") : _resSvc.GetRepString("NotOK"), string.Empty);

            m_Doc.EndTable();
            LeaveLinesSpace(1, true);
        }

        /// <summary>
        /// A row of the summary: the value of the section check, and of the buckling checks when the member is in compression
        /// </summary>
        private void AddMaxRow(Dictionary<string, MaxValue> max, string title, Func<MaxValue, string> value, string inTension)
        {
            AddingToPage(_tblRow);
            m_Doc.StartTableRow();
            AddCell(title, 28, centerProps);
            // The section column is always filled from its entry; the buckling columns use the
            // inTension text while their criterion is still the placeholder's -1.
            AddCell(value(max["sec"]), 24, centerProps);
            AddCell(max["in"].Item2 >= 0 ? value(max["in"]) : inTension, 24, centerProps);
            AddCell(max["out"].Item2 >= 0 ? value(max["out"]) : inTension, 24, centerProps);
            m_Doc.EndTableRow();
        }

        /// <summary>
        /// Every buckling check in or out of plane
        /// </summary>
        private void WriteBucklingTable(string title, bool inPlane)
        {
            AddTable(6, 100, ParagraphAlignment.Center);
            AddingToPage(2 * _tblRow);
            m_Doc.StartTableRow(headerRowProps);
            AddHeader(title, 6);
            m_Doc.EndTableRow();
            m_Doc.StartTableRow(headerRowProps);
            AddHeader(_resSvc.GetRepString("PhysicalBar"));
            AddHeader(_resSvc.GetRepString("ConPositions"));
            AddHeader(_resSvc.GetRepString("Section"));
            AddHeader(string.Format("{0} (m)", _resSvc.GetRepString("BucklingLen")));
            AddHeader(_resSvc.GetRepString("BucklingRes"));
            AddHeader(_resSvc.GetRepString("Combination"));
            m_Doc.EndTableRow();

            MemberType curType = MemberType.None;
            var checks = GetBucklingChecks(inPlane);
            for (int i = 0; i < checks.Count; i++)
            {
                // The first beam of the check gives the member type and the section.
                Beam beam = Model.GetBeam(checks[i].Beams.First());

                AddingToPage(_tblRow);
                m_Doc.StartTableRow();
                AddPhyCell(beam.Type, ref curType, 17, centerProps, i == checks.Count - 1);
                // In plane, a hyphen in the beam's full name becomes a comma; out of plane, the
                // span runs from the first beam's start to the last beam's end.
                AddCell(inPlane ? beam.FullName.Replace("-", ",") : string.Format("{0} , {1}", beam.Start, Model.GetBeam(checks[i].Beams.Last()).End), 13, centerProps);
                AddCell(beam.Section.Name, 20, centerProps);
                AddCell(checks[i].Length.GetOutAccString(m_UseAmDigitRule, 3), 15, centerProps);
                // A check with zero criterion and zero Ned is written as a member in tension, and
                // no combination is looked up for it.
                if (checks[i].Criterion == 0 && checks[i].Ned == 0)
                {
                    AddCell(_resSvc.GetRepString("MemberInTension"), 20, centerProps);
                    AddCell("-", 15, centerProps);
                }
                else
                {
                    var comb = Model.Results.Combinations.First(c => c.Id == checks[i].Combination);
                    AddCell(checks[i].Criterion.GetOutAccString(m_UseAmDigitRule, 3), 20, centerProps, checks[i].Criterion > 1 ? redStyle : normalStyle);
                    AddCell(_resSvc.GetLocalizedLoadingCaseName(comb.IdName, false), 15, centerProps);
                }
                m_Doc.EndTableRow();
            }
            m_Doc.EndTable();
            LeaveLinesSpace(1, true);
        }

        /// <summary>
        /// The section of a beam of 3.2, its properties when <paramref name="full"/>, and its critical combination and axial force
        /// </summary>
        private void WriteSecData(Beam beam, SectionFamily family, bool full, string part)
        {
            // The maximum for this beam's type and the given part, so Create3_1 must have filled
            // Max before this runs.
            var max = Max[(int)beam.Type][part];

            AddingToPage(full ? 10 : 3);
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0}: {1}", _resSvc.GetRepString("Section"), beam.Section.Name), normalStyle);
            m_Doc.AddNewLine();
            if (full)
            {
                double area;
                double Iyy;
                double Izz;
                GetSectionData(beam.Section, family.Type, out area, out Iyy, out Izz);
                // family.Anet is a percentage of the gross area: an area of 20 cm² with Anet 85
                // gives 17 cm².
                double Anet = area * family.Anet / 100;

                // Each value is followed by its unit power as a separate superscript run, such as
                // "cm" then "2".
                m_Doc.AddTextRun(string.Format("{0} = {1} cm", _resSvc.GetRepString("Area"), area.GetOutAccString(m_UseAmDigitRule, 3)), normalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun(_resSvc.GetRepString("Area"), normalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("Net"), subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = {0} cm", Anet.GetOutAccString(m_UseAmDigitRule, 3)), normalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun(_resSvc.GetRepString("IValue"), normalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("yyValue"), subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = {0} cm", Iyy.GetOutAccString(m_UseAmDigitRule, 3)), normalStyle);
                m_Doc.AddTextRun("4", supNormalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun(_resSvc.GetRepString("IValue"), normalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("zzValue"), subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = {0} cm", Izz.GetOutAccString(m_UseAmDigitRule, 3)), normalStyle);
                m_Doc.AddTextRun("4", supNormalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun(string.Format("{0}: {1}", _resSvc.GetRepString("Material"), family.SName), normalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun(string.Format("{0} = {1} N/mm", _resSvc.GetRepString("Fy"), beam.Section.Fy.GetOutAccString(m_UseAmDigitRule, 3)), normalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun(string.Format("{0} = {1} N/mm", _resSvc.GetRepString("Fu"), beam.Section.Fu.GetOutAccString(m_UseAmDigitRule, 3)), normalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddNewLine();
            }

            m_Doc.AddTextRun(string.Format("{0}: {1}", _resSvc.GetRepString("CriticalComb"), _resSvc.GetLocalizedLoadingCaseName(max.Item4, false)), normalStyle);
            m_Doc.AddNewLine();
            AddSubText(_resSvc.GetRepString("Ned"));
            // Ned is stored in N and shown in kN; a negative value is labelled tension, and zero
            // or a positive value compression.
            m_Doc.AddTextRun(string.Format(" = {0} kN - {1}", Units.ConvertTo(Units.Types.N, max.Item3, Units.Types.KN).GetOutAccString(m_UseAmDigitRule, 3),
                max.Item3 < 0 ? _resSvc.GetRepString("Tension") : _resSvc.GetRepString("Compression")), normalStyle);
            m_Doc.EndParagraph();
            LeaveLinesSpace(1, true);
        }

        #endregion
    }
}
