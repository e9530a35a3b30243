/*
 * Writes the first part of a truss design report as a Word .docx file. CreateReport resets the
 * writer state, builds the output path from the working directory and the model name, and opens
 * the shared document writer m_Doc. It then calls the first page, section, header/footer, chapter
 * and last-page builders in a fixed order. Each builder writes paragraphs and tables into m_Doc
 * and adds a layout estimate to _pageWeight through AddingToPage. Chapter 1 is assembled from the
 * Create1_x helpers, which read sections, nodes, loads, safety factors and combinations from
 * Model. Every builder that catches an exception reports it as a false result, and the document is
 * closed before the report is opened.
 */
using Infragistics.Documents.Word;
using MathLib;
using MathLib.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TP_Common.Enums;
using TP_Common.Tools;
using TP_Models.Loads;
using TP_Models.Sections;
using TP_Models.Structural;
using ReportType = TP_Common.Enums.AppTypes.ReportType;
using SolveMode = TP_Common.Enums.AppTypes.SolveMode;
using SectionTypes = TP_Common.Enums.AppTypes.SectionTypes;
using MemberType = TP_Common.Enums.AppTypes.MemberType;
using SecOrientation = TP_Common.Enums.AppTypes.SecOrientation;
using PointTypes = TP_Common.Enums.AppTypes.PointTypes;
using LoadTypes = TP_Common.Enums.AppTypes.LoadTypes;

namespace TrussesPlus.Reports
{
    /// <summary>
    /// To create a word document
    /// </summary>
    public partial class WORDReportsService : BaseReporter
    {
        #region Override Methods
        /// <summary>
        /// Writes the closing warning page: a bold heading that starts a new page, then four
        /// justified text paragraphs. Returns false on any exception and shows an error window only
        /// in debug mode.
        /// </summary>
        protected override bool CreateLastPage()
        {
            try
            {
                ParagraphProperties GrProps = m_Doc.CreateParagraphProperties();
                GrProps.Alignment = ParagraphAlignment.Justify;
                // The break is set only for the heading, so the warning begins on its own page
                // after the last chapter.
                GrProps.PageBreakBefore = true;
                AddParagraph(_resSvc.GetRepString("Warning"), boldStyle, 2,
                    style: GrProps);

                // The break is switched off before the body paragraphs so they follow the heading
                // on the same page.
                GrProps.PageBreakBefore = false;
                AddParagraph(_resSvc.GetRepString("LstPage_Text1"), normalStyle,
                    style: GrProps);
                AddParagraph(_resSvc.GetRepString("LstPage_Text2"), normalStyle,
                    style: GrProps);
                AddParagraph(_resSvc.GetRepString("LstPage_Text3"), normalStyle,
                    style: GrProps);
                AddParagraph(_resSvc.GetRepString("LstPage_Text4"), normalStyle,
                    style: GrProps);
            }
            catch (Exception ex)
            {
                // Outside debug mode the failure is silent and only the false result tells
                // CreateReport to stop the chain.
                if (_settSvc.IsDebugMode())
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") +
                    " -PageLast-", "", Errors.GetError(ex, true, false), false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the given weight to the running _pageWeight estimate. It does not read
        /// minAvailableSpace, and it always returns null. Callers that pass its result as the style
        /// argument of AddParagraph therefore give that paragraph no paragraph properties.
        /// </summary>
        private ParagraphProperties AddingToPage(float weight, float? minAvailableSpace = null)
        {
            _pageWeight += weight;
            return null;
        }

        /// <summary>
        /// Defines the document section using default section properties. CreateReport calls this
        /// after the first page and before the header and footer are written.
        /// </summary>
        private void SetupDefaultSection()
        {
            SectionProperties secProps = m_Doc.CreateSectionProperties();

            m_Doc.DefineSection(secProps);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Builds the whole report and returns true only if every step and the closing of the
        /// document succeed. A Synthesis report skips chapters 1 and 2, and every other report type
        /// writes all five chapters. The report file is opened only when the result is true.
        /// </summary>
        public override bool CreateReport(ReportType RepType, Structure TheModel, SolveMode solveMode,
            string AppVersion, bool UseAMDigitRule = true)
        {
            bool Success = true;
            // The started and initialized flags are cleared on each call, because the same service
            // instance can build more than one report.
            m_DocumentStarted = false;
            m_Initialized = false;
            try
            {
                SetCultures();
                m_UseAmDigitRule = UseAMDigitRule;
                Model = TheModel;
                //Creates directory if does not exist
                string fileDir = System.IO.Path.Combine(_settSvc.GetWorkingDirectory(), "Reports");
                // CreateDirectory does nothing if the Reports folder already exists, so a repeated
                // run does not fail here.
                System.IO.Directory.CreateDirectory(fileDir);
                //File Path
                ReportFileName = System.IO.Path.Combine(fileDir, string.Format("{0}.docx", Model.Name));
                m_Doc = WordDocumentWriter.Create(ReportFileName);
                Initialize(Model.Name, Model.Engineer, Model.Engineer);

                // The first page result seeds Success. Every later step is joined with &&, so once
                // any step returns false the remaining chapters are not called.
                Success = CreateFirstPage(solveMode, AppVersion);

                // start the default section
                SetupDefaultSection();

                Success = Success && CreatePageHeaderFooter(AppVersion, Model.Name);
                if (RepType != ReportType.Synthesis)
                {
                    Success = Success && CreateChapter1(RepType, TheModel.ISecDbVersion, TheModel.LSecDbVersion, TheModel.SteelDbVersion);
                    Success = Success && CreateChapter2(RepType);
                }
                Success = Success && CreateChapter3(RepType);
                Success = Success && CreateChapter4(RepType);
                Success = Success && CreateChapter5(RepType);
                Success = Success && CreateLastPage();
            }
            catch (Exception ex)
            {
                if (_settSvc.IsDebugMode())
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report"), "-Main-",
                        Errors.GetError(ex, true, false), false);
                Success = false;
            }
            // The report strings are cleaned and the document is ended even when an exception was
            // caught, so the writer is closed on every path.
            _resSvc.CleanReportStrings();
            // A failed EndDocument turns a successful run into a failure. A run that has already
            // failed stays false whatever EndDocument returns.
            if (!EndDocument() && Success) Success = false;

            if (Success)
                OpenReport();
            return Success;
        }

        #endregion

        #region Document Chapters
        /// <summary>
        /// <list type="number">
        /// 1.1.- Initial Data/Materials
        /// 1.2.- Supports
        /// 1.3.- Bracing Nodes
        /// 1.4.- Applied Loads
        /// 1.5.- Safety Factors
        /// 1.6.- Load cases
        /// 1.7.- Combinations
        /// 1.8.- Cforces
        /// </list>
        /// </summary>
        protected override bool CreateChapter1(ReportType RepType, string H_DbVersion, string L_DbVersion, string SteelVersion)
        {
            // Starts chapter 1 on a new page with its title, then writes sections 1.1 to 1.8 in
            // order. An exception in any subsection abandons the rest of the chapter and returns
            // false, which stops CreateReport from writing the later chapters.
            try
            {
                ParagraphProperties GrProps = m_Doc.CreateParagraphProperties();
                GrProps.PageBreakBefore = true;
                AddParagraph(_resSvc.GetRepString("Title_1"), header1Style, 2, style: GrProps);
                AddingToPage(_header1Weight);

                Create1_1(H_DbVersion, L_DbVersion, SteelVersion);
                Create1_2();
                Create1_3();
                Create1_4();
                Create1_5();
                Create1_6();
                Create1_7();
                Create1_8();
                return true;
            }
            catch (Exception ex)
            {
                if (_settSvc.IsDebugMode())
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") +
                    " -Chap1-", "", Errors.GetError(ex, true, false), false);
                return false;
            }
        }

        /// <summary>
        /// Writes one paragraph that lists the section and steel database versions, one per line.
        /// It counts two lines toward the page weight, whether or not the L-section line is
        /// included.
        /// </summary>
        private void WriteSecDbs(string H_DbVersion, string L_DbVersion, string SteelVersion)
        {
            AddingToPage(2);

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0}: {1}", _resSvc.GetRepString("SectionHDatabase"), H_DbVersion), normalStyle);
            m_Doc.AddNewLine();
            // The L-section database line is added only when the bracing family is DOUBLE_L,
            // because only then are L sections in use.
            if (Model.BracingSec.Type == SectionTypes.DOUBLE_L)
            {
                m_Doc.AddTextRun(string.Format("{0}: {1}", _resSvc.GetRepString("SectionLDatabase"), L_DbVersion), normalStyle);
                m_Doc.AddNewLine();
            }
            m_Doc.AddTextRun(string.Format("{0}: {1}", _resSvc.GetRepString("SteelDatabase"), SteelVersion), normalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1);
        }

        /// <summary>
        /// Writes section 1.1: a note, the database versions, and one section table each for the
        /// upper chord, the bracing and the lower chord. After each table a caption names the
        /// section orientation.
        /// </summary>
        private void Create1_1(string H_DbVersion, string L_DbVersion, string SteelVersion)
        {
            AddingToPage(_header2Weight + 2);
            AddParagraph(_resSvc.GetRepString("Title_1_1"), header2Style);

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0}: ", _resSvc.GetRepString("Note")), boldStyle);  
            m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_1_Text1"), normalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1);

            WriteSecDbs(H_DbVersion, L_DbVersion, SteelVersion);

            CreateSectionsTable(MemberType.UPPER_CHORD);
            AddingToPage(2);
            // A STRONG orientation gives the "Section0Degrees" caption, and any other orientation
            // gives "Section90Degrees".
            AddParagraph(_resSvc.GetRepString(Model.UpperSec.Orientation == SecOrientation.STRONG ? "Section0Degrees" : "Section90Degrees"), pageHeaderFooter);

            CreateSectionsTable(MemberType.BRACING);

            // DOUBLE_L bracing gets a blank line instead of an orientation caption.
            if (Model.BracingSec.Type == SectionTypes.DOUBLE_L)
            {
                LeaveLinesSpace(1);
            }
            else
            {
                AddingToPage(2);
                AddParagraph(_resSvc.GetRepString(Model.BracingSec.Orientation == SecOrientation.STRONG ? "Section0Degrees" : "Section90Degrees"), pageHeaderFooter);
            }

            CreateSectionsTable(MemberType.LOWER_CHORD);
            AddingToPage(2);
            AddParagraph(_resSvc.GetRepString(Model.LowerSec.Orientation == SecOrientation.STRONG ? "Section0Degrees" : "Section90Degrees"), pageHeaderFooter);
        }

        /// <summary>
        /// Writes a six-column table of the distinct sections used by members of one type. The
        /// first header row names the member group, the second row names the columns with their
        /// units, and then one row follows for each section.
        /// </summary>
        private void CreateSectionsTable(MemberType memType)
        {
            SectionFamily sec = null;    

            AddingToPage(_tblRow);
            AddTable(6, 90, ParagraphAlignment.Justify);

            m_Doc.StartTableRow(headerRowProps);
            // The member type chooses both the section family and the group title. Any type other
            // than UPPER_CHORD or LOWER_CHORD is treated as bracing.
            if (memType == MemberType.UPPER_CHORD)
            {
                sec = Model.UpperSec;
                AddHeader(_resSvc.GetRepString("UpperChord"), 6, TableBorderSides.All);
            }
            else if (memType == MemberType.LOWER_CHORD)
            {
                sec = Model.LowerSec;
                AddHeader(_resSvc.GetRepString("LowerChord"), 6, TableBorderSides.All);
            }
            else
            {
                sec = Model.BracingSec;
                AddHeader(_resSvc.GetRepString("Bracings"), 6, TableBorderSides.All);
            }

            m_Doc.EndTableRow();
            AddingToPage(_tblRow);
            

            m_Doc.StartTableRow(headerRowProps);
            AddHeader(_resSvc.GetRepString("Section"), -1, TableBorderSides.All);
            // The third argument is the unit exponent passed to AddUnitsHeader, with 2 for the
            // area and 4 for the inertias.
            AddUnitsHeader(_resSvc.GetRepString("Area"), "cm", 2);
            AddUnitsHeader(_resSvc.GetRepString("Iy"), "cm", 4);
            AddUnitsHeader(_resSvc.GetRepString("Iz"), "cm", 4);
            AddHeader(_resSvc.GetRepString("SteelGrade"), -1, TableBorderSides.All);
            AddUnitsHeader(_resSvc.GetRepString("Fy"), "N/mm", 2);

            m_Doc.EndTableRow();

            // secs holds the section Ids already written. If five members share section Id 7, only
            // the first of them adds a row.
            List<int> secs = new List<int>();
            double area = 0.0;
            double Iy = 0.0;
            double Iz = 0.0;
            foreach (Beam memb in Model.Beams)
            {
                if (memb.Type == memType)
                {
                    if (!secs.Contains(memb.Section.Id))
                    {
                        secs.Add(memb.Section.Id);
                        // GetSectionData overwrites area, Iy and Iz for each new section, using
                        // the family type to work out the properties.
                        GetSectionData(memb.Section, sec.Type, out area, out Iy, out Iz);

                        AddingToPage(_tblRow);
                        m_Doc.StartTableRow();
                        // The cell widths 22, 12, 12, 12, 27 and 15 add up to 100.
                        AddCell(memb.Section.Name, 22, centerProps);
                        AddCell(area.ToString(), 12, centerProps);
                        AddCell(Iy.ToString(), 12, centerProps);
                        AddCell(Iz.ToString(), 12, centerProps);
                        // The steel grade comes from the family's SName, while Fy comes from the
                        // individual member's section.
                        AddCell(sec.SName, 27, centerProps);
                        AddCell(memb.Section.Fy.ToString(), 15, centerProps);
                        m_Doc.EndTableRow();
                    }
                }
            }
            m_Doc.EndTable();
        }

        /// <summary>
        /// Writes section 1.2 as a three-column table of support nodes with their Dz and Dx
        /// restraint states. It reserves the heading plus three table rows of page weight.
        /// </summary>
        private void Create1_2()
        {
            AddingToPage(_header2Weight + 3 * _tblRow, 5);
            AddParagraph(_resSvc.GetRepString("Title_1_2"), header2Style);

            AddTable(3, 45, ParagraphAlignment.Justify);

            m_Doc.StartTableRow(headerRowProps);
            AddHeader(_resSvc.GetRepString("Support"), -1, TableBorderSides.All);
            AddHeader(_resSvc.GetRepString("Dz"), -1, TableBorderSides.All);
            AddHeader(_resSvc.GetRepString("Dx"), -1, TableBorderSides.All);
            m_Doc.EndTableRow();

            // Dz is always shown as fixed. Dx alternates between supports in node order, so the
            // first support is fixed, the second free, the third fixed, and so on.
            bool t = true;
            foreach (Node node in Model.Nodes.Where(n => n.IsSupport))
            {
                m_Doc.StartTableRow();
                AddCell(node.Name, -1, centerProps);
                AddCell(_resSvc.GetRepString("Fixed"), -1, centerProps);
                AddCell(t ? _resSvc.GetRepString("Fixed") : _resSvc.GetRepString("Free"), -1, centerProps);
                t = !t;
                m_Doc.EndTableRow();
            }
            m_Doc.EndTable();
            LeaveLinesSpace(1);
        }

        /// <summary>
        /// Writes section 1.3. It splits the laterally braced nodes into a lower chord list and an
        /// upper chord list, then writes both lists and a bracing-nodes line.
        /// </summary>
        private void Create1_3()
        {
            AddingToPage(_header2Weight + 3, 5);
            AddParagraph(_resSvc.GetRepString("Title_1_3"), header2Style);

            StringBuilder sb_upp = new StringBuilder();
            StringBuilder sb_low = new StringBuilder();
            // Nodes are assigned to the lower chord group until a CHORD_END node has been seen.
            // For lateral nodes A, B (CHORD_END) and C, the lower list is "A,B" and the upper list
            // is "C".
            bool isUppGroup = false;
            foreach (Node node in Model.Nodes.Where(n => n.IsLateral))
            {
                if (isUppGroup)
                {
                    // A comma goes before every name except the first, so each list reads
                    // "N1,N2,N3" with no leading or trailing comma.
                    if (sb_upp.Length > 0)
                        sb_upp.AppendFormat(",{0}", node.Name);
                    else
                        sb_upp.Append(node.Name);
                }
                else
                {
                    if (sb_low.Length > 0)
                        sb_low.AppendFormat(",{0}", node.Name);
                    else
                        sb_low.Append(node.Name);
                }

                // The switch is made after the current node is added, so the CHORD_END node itself
                // belongs to the lower group. Only lateral nodes are visited, so a CHORD_END node
                // that is not lateral never triggers the switch.
                if (node.Type == PointTypes.CHORD_END)
                    isUppGroup = true;
            }

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0}: {1}", _resSvc.GetRepString("UpperChordNodes"), sb_upp.ToString()), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(string.Format("{0}: {1}", _resSvc.GetRepString("LowerChordNodes"), sb_low.ToString()), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("BracingNodes"), normalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1);
        }

        /// <summary>
        /// Writes section 1.4. For each load type it gives the uniform area load, and for the
        /// permanent and imposed types it adds a table of their nodal loads when there are any.
        /// </summary>
        private void Create1_4()
        {
            AddingToPage(_header2Weight + 8, 5);
            AddParagraph(_resSvc.GetRepString("Title_1_4"), header2Style);

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_4_Text1"), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_4_Text2"), normalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1, false);


            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0}: ", _resSvc.GetRepString("Note")), boldStyle);
            m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_4_Text3"), normalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1, false);
            AddParagraph(_resSvc.GetRepString("PermanentLoad"), boldBigStyle);

            m_Doc.StartParagraph();
            // The value is formatted to 3 digits under the digit rule chosen in CreateReport.
            m_Doc.AddTextRun(string.Format("{0} : {1} = {2} kN/m", _resSvc.GetRepString("UniformAreaLoad"), _resSvc.GetRepString("Permanent"),
                Units.GetOutAccDouble(Model.DLoads[(int)LoadTypes.PERMANENT].Load, m_UseAmDigitRule, 3)), normalStyle);
            // The superscript "2" run follows "kN/m", so the unit reads kN/m².
            m_Doc.AddTextRun("2", supNormalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1, false);
            // Only permanent nodal loads are selected here, and the same variable is reused later
            // for the imposed loads.
            IEnumerable<CLoad> clPerms = Model.CLoads.Where(i => i.Type == LoadTypes.PERMANENT);
            if (clPerms != null && clPerms.Count() > 0)
            {
                // The weight reserves one header row plus one row for each load, plus one line.
                // For three loads this is 4 × _tblRow + 1.
                AddingToPage(_tblRow * (1 + clPerms.Count()) + 1);
                AddParagraph(_resSvc.GetRepString("NodalLoads"), italicBigStyle);

                AddTable(2, 35, ParagraphAlignment.Justify);

                m_Doc.StartTableRow(headerRowProps);
                AddHeader(_resSvc.GetRepString("Node"), -1, TableBorderSides.All);
                AddHeader(string.Format("{0} (kN)", _resSvc.GetRepString("NodalValue")), -1, TableBorderSides.All);
                m_Doc.EndTableRow();

                foreach (CLoad cl in clPerms)
                {
                    m_Doc.StartTableRow();
                    // The node column shows the load's NodeId number, not the node name. The
                    // widths 40 and 60 fill the table.
                    AddCell(cl.NodeId.ToString(), 40, centerProps);
                    AddCell(Units.GetOutAccString(cl.Load, m_UseAmDigitRule, 3), 60, centerProps);
                    m_Doc.EndTableRow();
                }
                m_Doc.EndTable();

                LeaveLinesSpace(1);
            }

            AddingToPage(2);
            AddParagraph(_resSvc.GetRepString("ImposedLoad"), boldBigStyle);

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} : {1} = {2} kN/m", _resSvc.GetRepString("UniformAreaLoad"), _resSvc.GetRepString("Imposed"),
                Units.GetOutAccDouble(Model.DLoads[(int)LoadTypes.IMPOSED].Load, m_UseAmDigitRule, 3)), normalStyle);
            m_Doc.AddTextRun("2", supNormalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1);
            // The same steps are repeated for the imposed nodal loads.
            clPerms = Model.CLoads.Where(i => i.Type == LoadTypes.IMPOSED);
            if (clPerms != null && clPerms.Count() > 0)
            {
                AddingToPage(_tblRow * (1 + clPerms.Count()) + 1);
                AddParagraph(_resSvc.GetRepString("NodalLoads"), italicBigStyle);

                AddTable(2, 35, ParagraphAlignment.Justify);

                m_Doc.StartTableRow(headerRowProps);
                AddHeader(_resSvc.GetRepString("Node"), -1, TableBorderSides.All);
                AddHeader(string.Format("{0} (kN)", _resSvc.GetRepString("NodalValue")), -1, TableBorderSides.All);
                m_Doc.EndTableRow();

                foreach (CLoad cl in clPerms)
                {
                    m_Doc.StartTableRow();
                    AddCell(cl.NodeId.ToString(), 40, centerProps);
                    AddCell(Units.GetOutAccString(cl.Load, m_UseAmDigitRule, 3), 60, centerProps);
                    m_Doc.EndTableRow();
                }
                m_Doc.EndTable();

                LeaveLinesSpace(1);
            }

            AddingToPage(2);
            AddParagraph(_resSvc.GetRepString("WindLoad"), boldBigStyle);

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} : {1} = {2} kN/m", _resSvc.GetRepString("UniformAreaLoad"), _resSvc.GetRepString("Wind"),
                Units.GetOutAccDouble(Model.DLoads[3].Load, m_UseAmDigitRule, 3)), normalStyle);
            m_Doc.AddTextRun("2", supNormalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1);
            AddingToPage(2);
            AddParagraph(_resSvc.GetRepString("SnowLoad"), boldBigStyle);

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} : {1} = {2} kN/m", _resSvc.GetRepString("UniformAreaLoad"), _resSvc.GetRepString("Snow"),
                Units.GetOutAccDouble(Model.DLoads[2].Load, m_UseAmDigitRule, 3)), normalStyle);
            m_Doc.AddTextRun("2", supNormalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1);
        
        }

        /// <summary>
        /// Writes section 1.5 in five subsections: the introductory text, partial factors on
        /// actions, combination factors, material factors and the steel properties. Each factor is
        /// read from the model by key and formatted to two digits.
        /// </summary>
        private void Create1_5()
        {
            AddingToPage(_header2Weight + _header3Weight + 4, 5);
            AddParagraph(_resSvc.GetRepString("Title_1_5"), header2Style);

            AddParagraph(_resSvc.GetRepString("Title_1_5_1"), header3Style);
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_5_1_Text1"), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_5_1_Text2"), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_5_1_Text3"), normalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1, false);

            AddingToPage(_header3Weight + 1);
            AddParagraph(_resSvc.GetRepString("Title_1_5_2"), header3Style);
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ({1}) ", _resSvc.GetRepString("PermanentLoad"), _resSvc.GetRepString("Unfavorable")), normalStyle);
            // The gG symbol is written through AddSubText and reused for both the unfavorable and
            // the favorable permanent factor. These read the gGMax and gGMin values respectively.
            string st = _resSvc.GetRepString("gG");
            AddSubText(st, false, 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.GetSafetyFactorValue("gGMax"), m_UseAmDigitRule, 2)), normalStyle);
            m_Doc.EndParagraph();
            AddingToPage(1);
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ({1}) ", _resSvc.GetRepString("PermanentLoad"), _resSvc.GetRepString("Favorable")), normalStyle);
            AddSubText(st, false, 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.GetSafetyFactorValue("gGMin"), m_UseAmDigitRule, 2)), normalStyle);
            m_Doc.EndParagraph();
            AddingToPage(1);
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ({1}) ", _resSvc.GetRepString("VariableLoad"), _resSvc.GetRepString("Unfavorable")), normalStyle);
            st = _resSvc.GetRepString("gQ");
            AddSubText(st, false, 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.GetSafetyFactorValue("gQ"), m_UseAmDigitRule, 2)), normalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1);

            // Here the weight is added while AddParagraph is being called, and the null it returns
            // is passed on as the heading style.
            AddParagraph(_resSvc.GetRepString("Title_1_5_3"), header3Style, style: AddingToPage(_header3Weight + 4, 1));
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("VariableLoad")), normalStyle);
            // The Y0 symbol is reused for the variable, wind and snow rows, whose values come from
            // the VC0, WC0 and SC0 keys.
            st = _resSvc.GetRepString("Y0");
            AddSubText(st, false, 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.GetSafetyFactorValue("VC0"), m_UseAmDigitRule, 2)), normalStyle);
            m_Doc.EndParagraph();
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("WindLoad")), normalStyle);
            AddSubText(st, false, 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.GetSafetyFactorValue("WC0"), m_UseAmDigitRule, 2)), normalStyle);
            m_Doc.EndParagraph();
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("SnowLoad")), normalStyle);
            AddSubText(st, false, 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.GetSafetyFactorValue("SC0"), m_UseAmDigitRule, 2)), normalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1, false);

            AddParagraph(_resSvc.GetRepString("Title_1_5_4"), header3Style, style: AddingToPage(_header3Weight + 4, 1));
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("gM0Description")), normalStyle);
            st = _resSvc.GetRepString("gM0");
            AddSubText(st, false, 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.GetSafetyFactorValue("gM0"), m_UseAmDigitRule, 2)), normalStyle);
            m_Doc.EndParagraph();
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("gM1Description")), normalStyle);
            st = _resSvc.GetRepString("gM1");
            AddSubText(st, false, 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.GetSafetyFactorValue("gM1"), m_UseAmDigitRule, 2)), normalStyle);
            m_Doc.EndParagraph();
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("gM2Description")), normalStyle);
            st = _resSvc.GetRepString("gM2");
            AddSubText(st, false, 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.GetSafetyFactorValue("gM2"), m_UseAmDigitRule, 2)), normalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1, false);

            AddParagraph(_resSvc.GetRepString("Title_1_5_5"), header3Style, style: AddingToPage(_header3Weight + 4, 1));
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("SteelE")), normalStyle);
            // The unit string is passed with its length minus one, which is 4 for "N/mm2". The
            // value E that follows is formatted to one digit.
            string unit = "N/mm2";
            AddSupText(unit, false, unit.Length - 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.SteelMaterial.E, m_UseAmDigitRule, 1)), normalStyle);
            m_Doc.EndParagraph();
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("SteelV")), normalStyle);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.SteelMaterial.v, m_UseAmDigitRule, 2)), normalStyle);
            m_Doc.EndParagraph();
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("SteelRho")), normalStyle);
            // The same call is made for the density unit "kg/m3", which also gives 4. Poisson's
            // ratio above it is written with no unit.
            unit = "kg/m3";
            AddSupText(unit, false, unit.Length - 1, 0);
            m_Doc.AddTextRun(string.Format(": {0}", Units.GetOutAccString(Model.SteelMaterial.rho, m_UseAmDigitRule, 1)), normalStyle);
            m_Doc.EndParagraph();
            LeaveLinesSpace(1, false);
        }

        /// <summary>
        /// Writes the introductory text and a five-column table with one row for each ULS
        /// combination. Each row gives the combination's factors on permanent, imposed, wind and
        /// snow loads.
        /// </summary>
        private void Create1_6()
        {
            AddingToPage(_header2Weight + 3, 5);
            AddParagraph(_resSvc.GetRepString("Title_1_6"), header2Style);

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_6_Text1"), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_6_Text2"), normalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1, false);

            AddTable(5, 50, ParagraphAlignment.Justify);

            AddingToPage(_tblRow);
            m_Doc.StartTableRow(headerRowProps);
            AddHeader(_resSvc.GetRepString("Combination"), -1, TableBorderSides.All);
            AddHeader(_resSvc.GetRepString("Permanent"), -1, TableBorderSides.All);
            AddHeader(_resSvc.GetRepString("Imposed"), -1, TableBorderSides.All);
            AddHeader(_resSvc.GetRepString("Wind"), -1, TableBorderSides.All);
            AddHeader(_resSvc.GetRepString("Snow"), -1, TableBorderSides.All);
            m_Doc.EndTableRow();
            // Only combinations whose Type equals Defaults.ST_COMB_ULS are listed. Combinations of
            // other types are left out of this table.
            foreach (Combination comb in Model.Results.Combinations.Where(c => c.Type.Equals(Defaults.ST_COMB_ULS)))
            {
                AddingToPage(_tblRow);
                m_Doc.StartTableRow();
                // The combination's IdName is turned into a localized name for display. The widths
                // 40 plus four columns of 15 add up to 100.
                AddCell(_resSvc.GetLocalizedLoadingCaseName(comb.IdName, false), 40, centerProps);
                AddCell(Units.GetOutAccString(comb.G, m_UseAmDigitRule, 3), 15, centerProps);
                AddCell(Units.GetOutAccString(comb.Q, m_UseAmDigitRule, 3), 15, centerProps);
                AddCell(Units.GetOutAccString(comb.W, m_UseAmDigitRule, 3), 15, centerProps);
                AddCell(Units.GetOutAccString(comb.Sn, m_UseAmDigitRule, 3), 15, centerProps);
                m_Doc.EndTableRow();
            }
            m_Doc.EndTable();
            LeaveLinesSpace(1);
        }
        #endregion
    }
}
