/*
 * Writes report sections on loads, safety factors, load combinations and truss geometry into the
 * shared PDF section. Each method opens a new chain on section, adds a heading and intro text
 * through the shared AddText, AddTable, AddHeader and AddCell helpers, then fills tables from the
 * shared Model. Localized labels come from _resSvc.GetRepString, and numbers are formatted by
 * ns.GetOutAccString or GetOutAccDouble with the shared m_UseAmDigitRule flag. The methods do not
 * use one another's results, but all of them append to the same section, so the order a caller
 * runs them in is the order of the sections in the PDF.
 */
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Text;
using Infragistics.Documents.Reports.Report.Table;
using System.Linq;
using t = Infragistics.Documents.Reports.Report.Text;
using tb = Infragistics.Documents.Reports.Report.Table;
using System;
using System.Windows.Media;
using ns = MathLib.Tools.Units;
using TC = TP_Common.Enums.Defaults;
using tl = TP_Common.Tools;
using MathLib.Tools;
using MathLib.Geom;
using Geometry = MathLib.Geom.Geometry;

namespace TrussesPlus.Reports
{
    partial class PDFReportsService
    {
        /// <summary>
        /// Writes the loads section. For the permanent, imposed, wind and snow cases it prints the
        /// uniform area load read from a fixed index of Model.DLoads. For the permanent and imposed
        /// cases it also adds a table of nodal loads when any exist. Model.DLoads must hold at
        /// least four entries, or the indexing throws.
        /// </summary>
        private void Create1_4()
        {
            var c = section.AddChain();
            AddText(_resSvc.GetRepString("Title_1_4"), header2Style, TextAlignment.Left, 2, c);
            AddText(_resSvc.GetRepString("Chap_1_4_Text1"), normalStyle, TextAlignment.Left, 0, c);
            AddText(_resSvc.GetRepString("Chap_1_4_Text2"), normalStyle, TextAlignment.Left, 0, c);
            AddText(string.Format("{0}: ", _resSvc.GetRepString("Note")), boldStyle, TextAlignment.Left, 0, c)
                .AddContent(_resSvc.GetRepString("Chap_1_4_Text3"), normalStyle);
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, c);

            // Permanent load
            AddText(_resSvc.GetRepString("PermanentLoad"), boldBigStyle, TextAlignment.Left, 2, c);
            // Index 0 of Model.DLoads is read as the permanent area load. AddContent appends a 2
            // in supNormalStyle directly after "kN/m", so the unit carries its exponent.
            AddText(string.Format("{0} : {1} = {2} kN/m", _resSvc.GetRepString("UniformAreaLoad"), _resSvc.GetRepString("Permanent"),
                ns.GetOutAccDouble(Model.DLoads[0].Load, m_UseAmDigitRule))
                , normalStyle, TextAlignment.Left, 0, c)
                .AddContent("2", supNormalStyle);
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, c);

            // Where is lazy, so Count() and the later foreach each walk Model.CLoads again. The
            // heading and table are written only when at least one permanent nodal load exists, so
            // an empty result leaves just the area-load line.
            var nClaods = Model.CLoads.Where(i => i.Type == TP_Common.Enums.AppTypes.LoadTypes.PERMANENT);
            if (nClaods != null && nClaods.Count() > 0)
            {
                AddText(_resSvc.GetRepString("NodalLoads"), italicBigStyle, TextAlignment.Left, 2, null);
                // The two columns split the width 40/60: node id, then nodal load value in kN.
                // There is one row per matching load, in Model.CLoads order.
                var myTable = AddTable(25, true, null);

                AddHeader(myTable, _resSvc.GetRepString("Node"),
                    TextAlignment.Center, 40, true);
                AddHeader(myTable, string.Format("{0} (kN)", _resSvc.GetRepString("NodalValue"))
                    , TextAlignment.Center, 60, true);

                foreach (var load in nClaods)
                {
                    var row = myTable.AddRow();
                    AddCell(row, load.NodeId.ToString()
                        , normalStyle, TextAlignment.Center, 40, true);
                    AddCell(row, ns.GetOutAccString(load.Load, m_UseAmDigitRule), normalStyle, TextAlignment.Center, 60, true);
                }
                AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);
            }

            // Imposed load
            AddText(_resSvc.GetRepString("ImposedLoad"), boldBigStyle, TextAlignment.Left, 2, null);
            // The imposed area load is read from index 1 of Model.DLoads.
            AddText(string.Format("{0} : {1} = {2} kN/m", _resSvc.GetRepString("UniformAreaLoad"), _resSvc.GetRepString("Imposed"),
                ns.GetOutAccDouble(Model.DLoads[1].Load, m_UseAmDigitRule))
                , normalStyle, TextAlignment.Left, 0, null)
                .AddContent("2", supNormalStyle);
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);

            // Same pattern as the permanent block, filtered to IMPOSED. A nodal load whose Type is
            // neither PERMANENT nor IMPOSED appears in neither table.
            nClaods = Model.CLoads.Where(i => i.Type == TP_Common.Enums.AppTypes.LoadTypes.IMPOSED);
            if (nClaods != null && nClaods.Count() > 0)
            {
                AddText(_resSvc.GetRepString("NodalLoads"), italicBigStyle, TextAlignment.Left, 2, null);
                var myTable = AddTable(25, true, null);

                AddHeader(myTable, _resSvc.GetRepString("Node"),
                    TextAlignment.Center, 40, true);
                AddHeader(myTable, string.Format("{0} (kN)", _resSvc.GetRepString("NodalValue"))
                    , TextAlignment.Center, 60, true);

                foreach (var load in nClaods)
                {
                    var row = myTable.AddRow();
                    AddCell(row, load.NodeId.ToString()
                        , normalStyle, TextAlignment.Center, 40, true);
                    AddCell(row, ns.GetOutAccString(load.Load, m_UseAmDigitRule), normalStyle, TextAlignment.Center, 60, true);
                }
                AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);
            }


            // Wind load
            AddText(_resSvc.GetRepString("WindLoad"), boldBigStyle, TextAlignment.Left, 2, null);
            // Wind reads index 3 and snow, below, reads index 2, so the printed order does not
            // follow the DLoads index order. Reordering DLoads means updating these indices. Wind
            // and snow print only their area load, with no nodal-load table.
            AddText(string.Format("{0} : {1} = {2} kN/m", _resSvc.GetRepString("UniformAreaLoad"), _resSvc.GetRepString("Wind"),
                ns.GetOutAccDouble(Model.DLoads[3].Load, m_UseAmDigitRule))
                , normalStyle, TextAlignment.Left, 0, null)
                .AddContent("2", supNormalStyle);
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);
            // Snow load
            AddText(_resSvc.GetRepString("SnowLoad"), boldBigStyle, TextAlignment.Left, 2, null);
            AddText(string.Format("{0} : {1} = {2} kN/m", _resSvc.GetRepString("UniformAreaLoad"), _resSvc.GetRepString("Snow"),
                ns.GetOutAccDouble(Model.DLoads[2].Load, m_UseAmDigitRule))
                , normalStyle, TextAlignment.Left, 0, null)
                .AddContent("2", supNormalStyle);
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);
        }

        /// <summary>
        /// Writes the safety-factor and material section: partial factors for actions, combination
        /// factors, material factors and steel properties. Each line is built in three steps: the
        /// label text, then the symbol added by AddSubText, then ": value" appended to the text
        /// object that AddSubText returns. This keeps the value on the same line, after the symbol.
        /// </summary>
        private void Create1_5()
        {
            var c = section.AddChain();
            AddText(_resSvc.GetRepString("Title_1_5"), header2Style, TextAlignment.Left, 2, c);
            AddText(_resSvc.GetRepString("Title_1_5_1"), header3Style, TextAlignment.Left, 2, c);
            AddText(_resSvc.GetRepString("Chap_1_5_1_Text1"), normalStyle, TextAlignment.Left, 0, c);
            AddText(_resSvc.GetRepString("Chap_1_5_1_Text2"), normalStyle, TextAlignment.Left, 0, c);
            AddText(_resSvc.GetRepString("Chap_1_5_1_Text3"), normalStyle, TextAlignment.Left, 2, c);

            AddText(_resSvc.GetRepString("Title_1_5_2"), header3Style, TextAlignment.Left, 2, c);

            var gG = _resSvc.GetRepString("gG");
            // Permanent load
            var t = AddText(string.Format("{0} ({1}) ", _resSvc.GetRepString("PermanentLoad"), _resSvc.GetRepString("Unfavorable")), normalStyle, TextAlignment.Left, 0, c);
            t = AddSubText(t, gG, sub: false);
            // Values are looked up by string key in Model.GetSafetyFactorValue, so each key must
            // match what the model stores. Here gGMax gives the unfavorable permanent factor and
            // gGMin, below, the favorable one.
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.GetSafetyFactorValue("gGMax"), m_UseAmDigitRule, 2)));
            t = AddText(string.Format("{0} ({1}) ", _resSvc.GetRepString("PermanentLoad"), _resSvc.GetRepString("Favorable")), normalStyle, TextAlignment.Left, 0, null);
            t = AddSubText(t, gG, sub: false);
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.GetSafetyFactorValue("gGMin"), m_UseAmDigitRule, 2)));

            var gQ = _resSvc.GetRepString("gQ");
            t = AddText(string.Format("{0} ({1}) ", _resSvc.GetRepString("VariableLoad"), _resSvc.GetRepString("Unfavorable")), normalStyle, TextAlignment.Left, 0, null);
            t = AddSubText(t, gQ, sub: false);
            // A single gQ factor is shown for variable loads; unlike the permanent case, there is
            // no favorable line.
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.GetSafetyFactorValue("gQ"), m_UseAmDigitRule, 2)));
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);

            AddText(_resSvc.GetRepString("Title_1_5_3"), header3Style, TextAlignment.Left, 2, null);

            // The same Y0 symbol labels three lines. They differ only by the keys VC0, WC0 and
            // SC0, read for the variable, wind and snow loads.
            var y0 = _resSvc.GetRepString("Y0");
            t = AddText(string.Format("{0} ", _resSvc.GetRepString("VariableLoad")), normalStyle, TextAlignment.Left, 0, null);
            t = AddSubText(t, y0, sub: false);
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.GetSafetyFactorValue("VC0"), m_UseAmDigitRule, 2)));
            t = AddText(string.Format("{0} ", _resSvc.GetRepString("WindLoad")), normalStyle, TextAlignment.Left, 0, null);
            t = AddSubText(t, y0, sub: false);
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.GetSafetyFactorValue("WC0"), m_UseAmDigitRule, 2)));
            t = AddText(string.Format("{0} ", _resSvc.GetRepString("SnowLoad")), normalStyle, TextAlignment.Left, 0, null);
            t = AddSubText(t, y0, sub: false);
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.GetSafetyFactorValue("SC0"), m_UseAmDigitRule, 2)));
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);

            AddText(_resSvc.GetRepString("Title_1_5_4"), header3Style, TextAlignment.Left, 2, null);
            var gM0 = _resSvc.GetRepString("gM0");
            // Each material-factor line pairs a localized description with its symbol and the
            // value for the key of the same name: gM0, gM1 or gM2.
            t = AddText(_resSvc.GetRepString("gM0Description") + " ", normalStyle, TextAlignment.Left, 0, null);
            t = AddSubText(t, gM0, sub: false);
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.GetSafetyFactorValue("gM0"), m_UseAmDigitRule, 2)));
            var gM1 = _resSvc.GetRepString("gM1");
            t = AddText(_resSvc.GetRepString("gM1Description") + " ", normalStyle, TextAlignment.Left, 0, null);
            t = AddSubText(t, gM1, sub: false);
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.GetSafetyFactorValue("gM1"), m_UseAmDigitRule, 2)));
            var gM2 = _resSvc.GetRepString("gM2");
            t = AddText(_resSvc.GetRepString("gM2Description") + " ", normalStyle, TextAlignment.Left, 0, null);
            t = AddSubText(t, gM2, sub: false);
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.GetSafetyFactorValue("gM2"), m_UseAmDigitRule, 2)));
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);

            AddText(_resSvc.GetRepString("Title_1_5_5"), header3Style, TextAlignment.Left, 2, null);
            var s = _resSvc.GetRepString("SteelE");
            t = AddText(s + " ", normalStyle, TextAlignment.Left, 0, null);
            // The unit string is handed to AddSupText with supStart at its last character. For
            // "N/mm2" (length 5), supStart is 4, the index of the closing 2.
            s = "N/mm2";
            t = AddSupText(t, s, sup: false, supStart: s.Length - 1);
            // E, v and rho come straight from Model.SteelMaterial rather than from the
            // safety-factor lookup. The v line has no unit and so skips AddSupText.
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.SteelMaterial.E, m_UseAmDigitRule, 1)));
            s = _resSvc.GetRepString("SteelV");
            t = AddText(s + " ", normalStyle, TextAlignment.Left, 0, null);
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.SteelMaterial.v, m_UseAmDigitRule, 2)));
            s = _resSvc.GetRepString("SteelRho");
            t = AddText(s + " ", normalStyle, TextAlignment.Left, 0, null);
            // For "kg/m3", supStart is likewise 4, pointing at the final 3.
            s = "kg/m3";
            t = AddSupText(t, s, sup: false, supStart: s.Length - 1);
            t.AddContent(string.Format(": {0}", ns.GetOutAccString(Model.SteelMaterial.rho, m_UseAmDigitRule, 1)));
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);
        }

        /// <summary>
        /// Writes the table of combinations whose Type equals TC.ST_COMB_ULS. Each row holds the
        /// combination's localized name and its G, Q, W and Sn values, shown under the Permanent,
        /// Imposed, Wind and Snow headers. The column widths are 40 plus four times 15, totalling
        /// 100.
        /// </summary>
        private void Create1_6()
        {
            var c = section.AddChain();
            AddText(_resSvc.GetRepString("Title_1_6"), header2Style, TextAlignment.Left, 2, c);
            AddText(_resSvc.GetRepString("Chap_1_6_Text1"), normalStyle, TextAlignment.Left, 0, c);
            AddText(_resSvc.GetRepString("Chap_1_6_Text2"), normalStyle, TextAlignment.Left, 2, c);

            var myTable = AddTable(50, true, c);

            AddHeader(myTable, _resSvc.GetRepString("Combination"),
                TextAlignment.Center, 40, true);
            AddHeader(myTable, _resSvc.GetRepString("Permanent"),
                TextAlignment.Center, 15, true);
            AddHeader(myTable, _resSvc.GetRepString("Imposed"),
                TextAlignment.Center, 15, true);
            AddHeader(myTable, _resSvc.GetRepString("Wind"),
                TextAlignment.Center, 15, true);
            AddHeader(myTable, _resSvc.GetRepString("Snow"),
                TextAlignment.Center, 15, true);

            // Type is compared with Equals, so only combinations of exactly this type are listed.
            // If none match, the table keeps only its headers.
            foreach (var con in Model.Results.Combinations.Where(comb => comb.Type.Equals(TC.ST_COMB_ULS)))
            {
                var row = myTable.AddRow();
                // The stored IdName is passed through GetLocalizedLoadingCaseName, so the row
                // label follows the report language.
                AddCell(row, _resSvc.GetLocalizedLoadingCaseName(con.IdName), normalStyle,
                    TextAlignment.Center, 40, true);
                AddCell(row, ns.GetOutAccString(con.G, m_UseAmDigitRule), normalStyle,
                    TextAlignment.Center, 15, true);
                AddCell(row, ns.GetOutAccString(con.Q, m_UseAmDigitRule), normalStyle,
                    TextAlignment.Center, 15, true);
                AddCell(row, ns.GetOutAccString(con.W, m_UseAmDigitRule), normalStyle,
                    TextAlignment.Center, 15, true);
                AddCell(row, ns.GetOutAccString(con.Sn, m_UseAmDigitRule), normalStyle,
                    TextAlignment.Center, 15, true);
            }

            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);
        }

        /// <summary>
        /// Mirrors Create1_6 with its own title and texts, but lists combinations whose Type equals
        /// TC.ST_COMB_SLS. Edit the two methods together to keep their column layouts the same.
        /// </summary>
        private void Create1_7()
        {
            var c = section.AddChain();
            AddText(_resSvc.GetRepString("Title_1_7"), header2Style, TextAlignment.Left, 2, c);
            AddText(_resSvc.GetRepString("Chap_1_7_Text1"), normalStyle, TextAlignment.Left, 0, c);
            AddText(_resSvc.GetRepString("Chap_1_7_Text2"), normalStyle, TextAlignment.Left, 2, c);

            var myTable = AddTable(50, true, c);

            AddHeader(myTable, _resSvc.GetRepString("Combination"),
                TextAlignment.Center, 40, true);
            AddHeader(myTable, _resSvc.GetRepString("Permanent"),
                TextAlignment.Center, 15, true);
            AddHeader(myTable, _resSvc.GetRepString("Imposed"),
                TextAlignment.Center, 15, true);
            AddHeader(myTable, _resSvc.GetRepString("Wind"),
                TextAlignment.Center, 15, true);
            AddHeader(myTable, _resSvc.GetRepString("Snow"),
                TextAlignment.Center, 15, true);

            foreach (var con in Model.Results.Combinations.Where(comb => comb.Type.Equals(TC.ST_COMB_SLS)))
            {
                var row = myTable.AddRow();
                AddCell(row, _resSvc.GetLocalizedLoadingCaseName(con.IdName), normalStyle,
                    TextAlignment.Center, 40, true);
                AddCell(row, ns.GetOutAccString(con.G, m_UseAmDigitRule), normalStyle,
                    TextAlignment.Center, 15, true);
                AddCell(row, ns.GetOutAccString(con.Q, m_UseAmDigitRule), normalStyle,
                    TextAlignment.Center, 15, true);
                AddCell(row, ns.GetOutAccString(con.W, m_UseAmDigitRule), normalStyle,
                    TextAlignment.Center, 15, true);
                AddCell(row, ns.GetOutAccString(con.Sn, m_UseAmDigitRule), normalStyle,
                    TextAlignment.Center, 15, true);
            }

            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);
        }

        /// <summary>
        /// Writes the geometry section. A node table lists coordinates in metres. A beam table
        /// lists physical bar, name, length, cross-section area and section name, in Model.Nodes
        /// and Model.Beams order.
        /// </summary>
        private void Create1_8()
        {
            var c = section.AddChain();
            AddText(_resSvc.GetRepString("Title_1_8"), header2Style, TextAlignment.Left, 2, c);
            AddText(_resSvc.GetRepString("Chap_1_8_Text1"), boldBigStyle, TextAlignment.Left, 1, c);
            AddText(_resSvc.GetRepString("Chap_1_8_Text2"), normalStyle, TextAlignment.Left, 2, c);

            var myTable = AddTable(30, true, c);

            // These headers and cells pass no widths, unlike the beam table below, so column
            // sizing is left to the helper overloads.
            AddHeader(myTable, _resSvc.GetRepString("Node"), TextAlignment.Center);
            AddHeader(myTable, string.Format("{0} (m)",_resSvc.GetRepString("NodeX")), TextAlignment.Center);
            AddHeader(myTable, string.Format("{0} (m)", _resSvc.GetRepString("NodeZ")), TextAlignment.Center);

            foreach (var node in Model.Nodes)
            {
                var row = myTable.AddRow();
                AddCell(row, node.Name, normalStyle, TextAlignment.Center);
                AddCell(row, ns.GetOutAccString(node.X, m_UseAmDigitRule), normalStyle, TextAlignment.Center);
                // node.Y is printed under the NodeZ header, so the model's second coordinate
                // appears as the report's Z axis.
                AddCell(row, ns.GetOutAccString(node.Y, m_UseAmDigitRule), normalStyle, TextAlignment.Center);
            }

            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);
            AddText(_resSvc.GetRepString("Beams"), boldBigStyle, TextAlignment.Left, 1, null);
            AddText(_resSvc.GetRepString("Chap_1_8_Text3"), normalStyle, TextAlignment.Left, 2, null);

            // The beam columns take 26, 12, 18, 14 and 30 of the width, totalling 100. Each
            // AddCell below must use the same width as its matching header.
            myTable = AddTable(70, true);
            AddHeader(myTable, _resSvc.GetRepString("PhysicalBar"),
                TextAlignment.Center, 26, true);
            AddHeader(myTable, _resSvc.GetRepString("Beam"),
                TextAlignment.Center, 12, true);
            AddHeader(myTable, string.Format("{0} (m)",_resSvc.GetRepString("Length")),
                TextAlignment.Center, 18, true);
            AddUnitsHeader(myTable, _resSvc.GetRepString("Area"), "cm", 2,
                TextAlignment.Center, 14, true);
            AddHeader(myTable, _resSvc.GetRepString("Section"),
                TextAlignment.Center, 30, true);

            // type is passed by ref to AddPhyCell, so its value carries from one row to the next;
            // it starts as UPPER_CHORD before the first beam.
            var type = TP_Common.Enums.AppTypes.MemberType.UPPER_CHORD;
            var sectId = -1;
            var area = 0.0;
            var blLabel = _resSvc.GetRepString("LowerChord");
            foreach (var elem in Model.Beams)
            {
                var row = myTable.AddRow();
                var start = Model.GetNode(elem.Start);
                var end = Model.GetNode(elem.End);
                AddPhyCell(row, elem.Type, ref type, 26, true);
                AddCell(row, elem.FullName, normalStyle, TextAlignment.Center, 12, true);
                // Length is derived from the coordinates of the start and end nodes, not stored. A
                // beam from (0,0) to (3,4) prints 5.
                AddCell(row, ns.GetOutAccString(Geometry.LineLength(start.X, start.Y, end.X, end.Y),
                    m_UseAmDigitRule), normalStyle, TextAlignment.Center, 18, true);
                // The area is recomputed only when the beam's section id differs from sectId;
                // otherwise the area from the previous row is reused. Since sectId starts at -1,
                // the first beam with any other id computes it. GetSectionArea is called with
                // SectionTypes.I for every beam, whatever its section.
                if (sectId != elem.Section.Id)
                {
                    area = GetSectionArea(elem.Section, TP_Common.Enums.AppTypes.SectionTypes.I);
                }
                AddCell(row, ns.GetOutAccString(area, m_UseAmDigitRule), normalStyle, TextAlignment.Center, 14, true);
                AddCell(row, elem.Section.Name, normalStyle, TextAlignment.Center, 30, true);

            }

            AddText(string.Empty, normalStyle, TextAlignment.Left, 2, null);
        }
    }
}
