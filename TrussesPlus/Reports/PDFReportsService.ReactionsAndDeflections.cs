/*
 * Builds the reactions and deflections chapter of a PDF report. It adds titles, notes and tables
 * to the shared report section through the base reporter's AddText, Add2HeaderTable, AddHeader and
 * AddCell helpers. Create2_1 first walks the per-loading-case reaction blocks, which also creates
 * one max/min slot per support. It then pages the ULS combinations into tables while updating
 * those slots, and prints the ULS reaction envelope from them. Create2_2 scans every combination's
 * displacements once to build a per-node envelope and the overall largest and smallest vertical
 * value. The Detailed report type adds the per-case and per-combination tables; other types print
 * only the envelope summaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Reports.Document;
using Infragistics.Documents.Reports.Document.Pdf;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.List;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Report.Text;
using TP_Common.Enums;
using TP_Models.Results;
using MathLib.Tools;
using static TP_Common.Enums.AppTypes;
using TP_Models.Results.Anasis;
using TP_Models.Results.Combinations;

namespace TrussesPlus.Reports
{
    public partial class PDFReportsService : BaseReporter
    {
        /// <summary>
        /// Writes section 2.1 (support reactions). Both report types fill _sls with a max/min
        /// combination per support, and the envelope table at the end reads it. Only Detailed
        /// reports also print the loading-case and ULS combination tables.
        /// </summary>
        void Create2_1(ReportType RepType)
        {
            // The titles and note are added to a chain so they stay together. The first table
            // joins the same chain.
            var ch = section.AddChain();
            AddText(_resSvc.GetRepString("Title_2"), header1Style, TextAlignment.Left, 2, ch);
            AddText(_resSvc.GetRepString("Title_2_1"), header2Style, TextAlignment.Left, 2, ch);
            AddText(string.Format("{0}: ", _resSvc.GetRepString("Note")), boldStyle, TextAlignment.Left, 0, ch).
                AddContent(_resSvc.GetRepString("Chap_2_1_Text1"), normalStyle);
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, ch);

            #region LoadingCases
            //Table Header
            ITable t = null;
            // Only Detailed reports create the tables, so t stays null otherwise, and every
            // t.AddRow or AddHeader below is guarded by _Full.
            bool _Full = RepType == ReportType.Detailed;
            if (_Full)
            {
                t = Add2HeaderTable(_resSvc.GetRepString("LoadingCases"), 50f, true, ch);

                AddHeader(t, _resSvc.GetRepString("Support"), TextAlignment.Center);
                AddHeader(t, string.Format("{0} (kN)", _resSvc.GetRepString("Permanent")), TextAlignment.Center);
                AddHeader(t, string.Format("{0} (kN)", _resSvc.GetRepString("Imposed")), TextAlignment.Center);
                AddHeader(t, string.Format("{0} (kN)", _resSvc.GetRepString("Wind")), TextAlignment.Center);
                AddHeader(t, string.Format("{0} (kN)", _resSvc.GetRepString("Snow")), TextAlignment.Center);
            }

            //Data
            List<ITableRow> _rows = new List<ITableRow>();
            // Holds one dictionary per support position with "max" and "min" keys. It is created
            // empty here and filled by the ULS loop.
            List<Dictionary<string, TP_Models.Loads.Combination>> _sls = new List<Dictionary<string, TP_Models.Loads.Combination>>();
            // Each block adds one column (one loading case) to the table. A support's row is
            // created the first time its index appears, so later blocks append to existing rows.
            foreach (TP_Models.Results.Anasis.Res_Block item in Model.Results.RECNUML)
            {
                for (int i = 0; i < item.RecNumsp.Count; i++)
                {
                    // A new support index is detected by comparing it with _rows.Count. In summary
                    // mode a null is appended so the count still advances and _sls still gets
                    // exactly one entry per support.
                    if (i == _rows.Count)
                    {
                        _sls.Add(new Dictionary<string, TP_Models.Loads.Combination>());
                        if (_Full)
                        {
                            _rows.Add(t.AddRow());
                            // The node label from INOD is printed with every "N" removed.
                            AddCell(_rows[i], item.RecNumsp[i].INOD.Replace("N", string.Empty), normalStyle);
                        }
                        else _rows.Add(null);
                    }
                    if (_Full)
                    {
                        // Only component 2 of REAC is reported, formatted in kN with the
                        // m_UseAmDigitRule digit rule.
                        AddCell(_rows[i], Units.GetOutAccString(
                            Units.ConvertTo(
                            Units.Types.KN,
                            item.RecNumsp[i].REAC[2],
                            Units.Types.KN), m_UseAmDigitRule), normalStyle);
                    }
                }
            }
            #endregion

            #region ULS Combinations
            // Counts the ULS combinations so they can be split into tables of at most
            // m_MaxCombinationsPerTable columns each.
            var _As = (from i in Model.Results.Combinations
                       where i.Type.Equals(Defaults.ST_COMB_ULS)
                       select i).Count();
            // The loop below rounds the integer division up to a ceiling. With 25 combinations and
            // 10 per table, 25/10 = 2, then 2*10 < 25 raises it to 3 pages.
            var _Steps = _As / m_MaxCombinationsPerTable;
            int _Finished = 0;
            while (_Steps * m_MaxCombinationsPerTable < _As) _Steps += 1;
            for (int step = 0; step < _Steps && _Finished < _As; step++)
            {
                List<TP_Models.Loads.Combination> _ACombinations;
                // Both branches skip the combinations already printed in Id order. Only a page
                // that would not reach the end is capped with Take. In the 25/10 example, page 3
                // starts at _Finished = 20, and since 20+10 is not below 25 it takes the remaining
                // 5.
                if (_Finished + m_MaxCombinationsPerTable < _As)
                    _ACombinations = (from c in
                                          (from c in Model.Results.Combinations
                                           where c.Type.Equals(Defaults.ST_COMB_ULS)
                                           orderby c.Id
                                           select c).Skip(_Finished)
                                      select c).Take(m_MaxCombinationsPerTable).ToList();
                else
                    _ACombinations = (from c in
                                          (from c in Model.Results.Combinations
                                           where c.Type.Equals(Defaults.ST_COMB_ULS)
                                           orderby c.Id
                                           select c).Skip(_Finished)
                                      select c).ToList();
                _Finished += _ACombinations.Count;

                if (_Full)
                {
                    // Each page is a new table, so the row list is reset and support rows are
                    // created again for that table.
                    _rows = new List<ITableRow>();

                    AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
                    t = Add2HeaderTable(_resSvc.GetRepString("ULSCombinations"), 80f, true);

                    AddHeader(t, _resSvc.GetRepString("Support"), TextAlignment.Center);
                }

                foreach (TP_Models.Loads.Combination item in _ACombinations)
                {
                    if (_Full)
                        AddHeader(t, string.Format("{0} (kN)", _resSvc.GetLocalizedLoadingCaseName(item.IdName, false)), TextAlignment.Center);

                    // Index i is used as the support position in both RECNUML's RecNumsp and each
                    // combination's Reactions. _sls[i] must already exist from the loading-case
                    // pass.
                    for (int i = 0; i < item.Reactions.Count; i++)
                    {
                        // The first combination seen seeds both max and min for the support.
                        if (_sls[i].Count == 0)
                        {
                            _sls[i].Add("max", item);
                            _sls[i].Add("min", item);
                        }
                        else
                        {
                            // Strict comparisons keep the earlier combination on ties. For
                            // reactions 10, 12, 8 in C1, C2, C3, max ends as C2 and min as C3.
                            if (_sls[i]["max"].Reactions[i].Results[2] < item.Reactions[i].Results[2])
                                _sls[i]["max"] = item;
                            if (_sls[i]["min"].Reactions[i].Results[2] > item.Reactions[i].Results[2])
                                _sls[i]["min"] = item;
                        }

                        if (_Full)
                        {
                            if (i == _rows.Count)
                            {
                                _rows.Add(t.AddRow());
                                AddCell(_rows[i], item.Reactions[i].NodeId.ToString(), normalStyle);
                            }
                            AddCell(_rows[i], Units.GetOutAccString(
                            Units.ConvertTo(
                            Units.Types.KN,
                            item.Reactions[i].Results[2],
                            Units.Types.KN), m_UseAmDigitRule), normalStyle);
                        }
                    }
                }
            }
            #endregion
            #region ULS Envelopes

            // The ULS envelope table is built in both report types. Only the spacing line before
            // it depends on _Full.
            if (_Full)
                AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
            t = Add2HeaderTable(_resSvc.GetRepString("EnvelopesULS"), 65f, true);
            AddHeader(t, _resSvc.GetRepString("Support"), TextAlignment.Center, 20f).
                Borders = new Borders(Pens.Black, Pens.Black, Pens.Black, null);
            AddHeader(t, _resSvc.GetRepString("Max"), TextAlignment.Center, 40f);
            AddHeader(t, _resSvc.GetRepString("Min"), TextAlignment.Center, 40f);
            // The second header row is a table nested in a single cell of the outer table, so that
            // Max and Min each span a value column and a combination column. The first-column
            // header borders are set to drop one edge, so the two Support cells read as one.
            var r = t.AddRow();
            t = r.AddCell().AddTable();
            t.Borders = new Borders((Pen)null);
            //Table Second Header
            AddHeader(t, string.Empty, TextAlignment.Center, 20f).
                Borders = new Borders(Pens.Black, Pens.Black, null, Pens.Black);
            AddHeader(t, string.Format("{0} (kN)", _resSvc.GetRepString("RValue")), TextAlignment.Center, 20f);
            AddHeader(t, _resSvc.GetRepString("Combination"), TextAlignment.Center, 20f);
            AddHeader(t, string.Format("{0} (kN)", _resSvc.GetRepString("RValue")), TextAlignment.Center, 20f);
            AddHeader(t, _resSvc.GetRepString("Combination"), TextAlignment.Center, 20f);
            // Every support needs at least one ULS combination, because the "max" and "min" keys
            // exist only after the ULS loop has seeded them.
            for (int i = 0; i < _sls.Count; i++)
            {
                r = t.AddRow();
                // The support label comes from the max combination's reaction NodeId, which is a
                // different source from INOD used in the loading-case table.
                AddCell(r, _sls[i]["max"].Reactions[i].NodeId.ToString(), normalStyle, TextAlignment.Center, 20f);
                AddCell(r, Units.GetOutAccString(
                    Units.ConvertTo(
                    Units.Types.KN,
                    _sls[i]["max"].Reactions[i].Results[2],
                    Units.Types.KN), m_UseAmDigitRule), normalStyle, TextAlignment.Center, 20f);
                AddCell(r, _resSvc.GetLocalizedLoadingCaseName(_sls[i]["max"].IdName, false), normalStyle, TextAlignment.Center, 20f);
                AddCell(r, Units.GetOutAccString(
                    Units.ConvertTo(
                    Units.Types.KN,
                    _sls[i]["min"].Reactions[i].Results[2],
                    Units.Types.KN), m_UseAmDigitRule), normalStyle, TextAlignment.Center, 20f);
                AddCell(r, _resSvc.GetLocalizedLoadingCaseName(_sls[i]["min"].IdName, false), normalStyle, TextAlignment.Center, 20f);
            }

            AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
            #endregion
        }
        /// <summary>
        /// Writes section 2.2 (vertical deflections). Unlike 2.1, it considers all combinations
        /// without filtering by type. One pass builds both a per-node max/min envelope and the
        /// single overall extreme values.
        /// </summary>
        void Create2_2(ReportType RepType)
        {
            var ch = section.AddChain();
            AddText(_resSvc.GetRepString("Title_2_2"), header2Style, TextAlignment.Left, 2, ch);
            AddText(string.Format("{0}: ", _resSvc.GetRepString("Note")), boldStyle, TextAlignment.Left, 0, ch).
                AddContent(_resSvc.GetRepString("Chap_2_2_Text1"), normalStyle);
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, ch);
            //Data
            int _MinCombId = -1, _MaxCombId = -1, _MinNodeId = -1, _MaxNodeId = -1;
            // The extremes start at the opposite ends of the double range, so the first
            // displacement examined replaces both. The ids stay -1 until then.
            double _Min = double.MaxValue, _Max = double.MinValue;
            ITableRow row;
            ITable t = null;

            bool _Full = RepType == ReportType.Detailed;

            #region Envelope
            List<Dictionary<string, TP_Models.Loads.Combination>> _deflectionEnvelope = new List<Dictionary<string, TP_Models.Loads.Combination>>();
            // Displacement index i is treated as the same node position in every combination's
            // Disps list.
            foreach (TP_Models.Loads.Combination item in Model.Results.Combinations)
            {
                // The first combination creates one envelope entry per displacement and seeds both
                // max and min with itself. Its own comparisons in the loop below then change
                // nothing.
                if (_deflectionEnvelope.Count == 0)
                {
                    foreach (var i in item.Disps)
                    {
                        _deflectionEnvelope.Add(new Dictionary<string, TP_Models.Loads.Combination>());
                        _deflectionEnvelope[_deflectionEnvelope.Count - 1].Add("max", item);
                        _deflectionEnvelope[_deflectionEnvelope.Count - 1].Add("min", item);
                    }
                }
                // Component 2 of each displacement is compared. Strict comparisons keep the
                // earliest combination on ties, in the envelope and in the overall extremes alike.
                for (int i = 0; i < item.Disps.Count; i++)
                {
                    //Only the Vertical
                    if (_deflectionEnvelope[i]["max"].Disps[i].Results[2] < item.Disps[i].Results[2])
                        _deflectionEnvelope[i]["max"] = item;
                    if (_deflectionEnvelope[i]["min"].Disps[i].Results[2] > item.Disps[i].Results[2])
                        _deflectionEnvelope[i]["min"] = item;

                    // Along with the value, this records the combination Id and node Id. The
                    // summary table later looks up the displacement by those ids instead of
                    // storing it directly.
                    if (item.Disps[i].Results[2] > _Max)
                    {
                        _MaxCombId = item.Id;
                        _Max = item.Disps[i].Results[2];
                        _MaxNodeId = item.Disps[i].NodeId;
                    }
                    if (item.Disps[i].Results[2] < _Min)
                    {
                        _MinCombId = item.Id;
                        _Min = item.Disps[i].Results[2];
                        _MinNodeId = item.Disps[i].NodeId;
                    }
                }
            }
            #region Env Table
            // The per-node envelope table appears only in Detailed reports. It uses the same
            // nested-header layout as the ULS reaction envelope.
            if (_Full)
            {
                t = Add2HeaderTable(_resSvc.GetRepString("EnvelopesSLS"), 65f, true, ch);
                AddHeader(t, _resSvc.GetRepString("Node"), TextAlignment.Center, 20f).
                    Borders = new Borders(Pens.Black, Pens.Black, Pens.Black, null);
                AddHeader(t, _resSvc.GetRepString("Max"), TextAlignment.Center, 40f);
                AddHeader(t, _resSvc.GetRepString("Min"), TextAlignment.Center, 40f);
                row = t.AddRow();
                t = row.AddCell().AddTable();
                t.Borders = new Borders((Pen)null);
                //Table Second Header
                AddHeader(t, string.Empty, TextAlignment.Center, 20f).
                    Borders = new Borders(Pens.Black, Pens.Black, null, Pens.Black);
                AddHeader(t, string.Format("{0} (mm)", _resSvc.GetRepString("WValue")), TextAlignment.Center, 20f);
                AddHeader(t, _resSvc.GetRepString("Combination"), TextAlignment.Center, 20f);
                AddHeader(t, string.Format("{0} (mm)", _resSvc.GetRepString("WValue")), TextAlignment.Center, 20f);
                AddHeader(t, _resSvc.GetRepString("Combination"), TextAlignment.Center, 20f);
                for (int i = 0; i < _deflectionEnvelope.Count; i++)
                {
                    row = t.AddRow();
                    AddCell(row, _deflectionEnvelope[i]["max"].Disps[i].NodeId.ToString(), normalStyle, TextAlignment.Center, 20f);
                    // Deflections are printed as stored, with no unit conversion, under the mm
                    // header.
                    AddCell(row, Units.GetOutAccString(_deflectionEnvelope[i]["max"].Disps[i].Results[2], m_UseAmDigitRule), normalStyle, TextAlignment.Center, 20f);
                    AddCell(row, _resSvc.GetLocalizedLoadingCaseName(_deflectionEnvelope[i]["max"].IdName, false), normalStyle, TextAlignment.Center, 20f);
                    AddCell(row, Units.GetOutAccString(_deflectionEnvelope[i]["min"].Disps[i].Results[2], m_UseAmDigitRule), normalStyle, TextAlignment.Center, 20f);
                    AddCell(row, _resSvc.GetLocalizedLoadingCaseName(_deflectionEnvelope[i]["min"].IdName, false), normalStyle, TextAlignment.Center, 20f);
                }

                AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
            }

            #endregion
            #endregion
            #region Maximum & Minimum Deflections
            // In summary mode this table is the first one after the titles, so it joins their
            // chain. In Detailed mode the chain already holds the envelope table.
            t = Add2HeaderTable(_resSvc.GetRepString("EnvelopesSLS"), 50f, true, _Full ? null : ch);
            AddHeader(t, string.Format("{0}/{1}", _resSvc.GetRepString("Max"), _resSvc.GetRepString("Min")), TextAlignment.Center, 25f);
            AddHeader(t, string.Format("{0} (mm)", _resSvc.GetRepString("WValue")), TextAlignment.Center, 25f);
            AddHeader(t, _resSvc.GetRepString("Node"), TextAlignment.Center, 15f);
            AddHeader(t, _resSvc.GetRepString("Combination"), TextAlignment.Center, 35f);

            // First throws InvalidOperationException if no combination has the recorded Id. That
            // happens when there are no combinations or no displacements, because _MaxCombId is
            // then still -1.
            var Max = Model.Results.Combinations.First(i => i.Id == _MaxCombId);
            var _WMax = Max.Disps.First(i => i.NodeId == _MaxNodeId);
            row = t.AddRow();
            AddCell(row, _resSvc.GetRepString("Max"), normalStyle, TextAlignment.Center, 25f);
            AddCell(row, Units.GetOutAccString(_WMax.Results[2], m_UseAmDigitRule), normalStyle, TextAlignment.Center, 25f);
            AddCell(row, _WMax.NodeId.ToString(), normalStyle, TextAlignment.Center, 15f);
            AddCell(row, _resSvc.GetLocalizedLoadingCaseName(Max.IdName, false), normalStyle, TextAlignment.Center, 35f);

            var Min = Model.Results.Combinations.First(i => i.Id == _MinCombId);
            // The node is found by NodeId rather than by index, so it must be present in the Disps
            // list of the combination that produced the minimum.
            var _WMin = Min.Disps.First(i => i.NodeId == _MinNodeId);
            row = t.AddRow();
            AddCell(row, _resSvc.GetRepString("Min"), normalStyle, TextAlignment.Center, 25f);
            AddCell(row, Units.GetOutAccString(_WMin.Results[2], m_UseAmDigitRule), normalStyle, TextAlignment.Center, 25f);
            AddCell(row, _WMin.NodeId.ToString(), normalStyle, TextAlignment.Center, 15f);
            AddCell(row, _resSvc.GetLocalizedLoadingCaseName(Min.IdName, false), normalStyle, TextAlignment.Center, 35f);

            AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
            #endregion
        }
    }
}
