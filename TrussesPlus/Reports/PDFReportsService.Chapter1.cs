/*
 * Builds the opening parts of a PDF truss calculation report with Infragistics report objects.
 * These parts are the cover page, a closing warning page, a repeating page header and footer, and
 * chapter 1, which lists member sections, support restraints and lateral brace nodes. Every
 * element is appended to the shared `section` field as it is created, so the order of calls
 * decides the order in the document. Labels come from `_resSvc` localized strings and values come
 * from `Model`. Each protected override wraps its work in try/catch and returns true on success or
 * false on any exception, showing an error window only when debug mode is on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Shapes;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Report.Text;
using System.Windows.Forms;
//
using TP_Common.Extensions;
using TP_Common.Enums;
using TP_Common.Tools;
using TP_Models.Sections;
using TP_Models.Structural;
//
using MathLib.Tools;
using Microsoft.Practices.ServiceLocation;

namespace TrussesPlus.Reports
{
    public partial class PDFReportsService : BaseReporter
    {
        #region Methods

        /// <summary>
        /// Builds the cover page. It adds the logo, the product title, a ruled title band, the
        /// calculation mode with a pass/fail tag, the project and template names, the structure
        /// picture, a geometry table, and the version and date.
        /// </summary>
        protected override bool CreateFirstPage(AppTypes.SolveMode solveMode, string AppVersion)
        {
            try
            {
                //logo
                Image logoImg = new Image(Images.GetImage(new Uri(_filesSvc.GetAppLogoUri(), UriKind.Absolute)));
                // The logo gets a fixed width of 100 and a left margin of 225, so its place is set
                // by hand rather than by alignment.
                Infragistics.Documents.Reports.Report.IImage MyLogo =  section.AddImage(logoImg);
                MyLogo.Width = new FixedWidth(100);
                MyLogo.Margins.Top = 20;
                MyLogo.Margins.Left = 225;
                //
                //
                IText MyText = AddText("Trusses+", titleStyle, TextAlignment.Center);
                //
                //title
                ISite MyTitleSite =  section.AddSite();
                // A site is a free drawing area: the lines and label below use absolute
                // coordinates inside this box, which is 45 high with 10 padding.
                MyTitleSite.Paddings.All = 10;
                MyTitleSite.Height = new FixedHeight(45);
                ILine MyBaseLine = MyTitleSite.Shapes.AddLine();
                MyBaseLine.Pen = new Pen(Infragistics.Documents.Reports.Graphics.Colors.Black, 1);
                // The top rule runs from x 0 to 600 at y 0; the lower rule at y 30 ends at 550.
                MyBaseLine.X1 = 0; MyBaseLine.Y1 = 0; MyBaseLine.X2 = 600; MyBaseLine.Y2 = 0;
                ILabel MyReportTitle = MyTitleSite.Shapes.AddLabel();
                // Measures the title with WinForms TextRenderer in the same font name and size as
                // the label, so its width can be used to center the label by hand.
                System.Drawing.Size MySize1 =  System.Windows.Forms.TextRenderer.MeasureText(_resSvc.GetRepString("ReportTitle"), new System.Drawing.Font(FontName, 20));
                MyReportTitle.Font = new Font(FontName,20);
                MyReportTitle.Brush = MyCyanBrush;
                MyReportTitle.Text = _resSvc.GetRepString("ReportTitle");
                // Width is an int, so the division is integer before the cast: a 301-wide title
                // gives X = (620 - 301) / 2 = 159.
                MyReportTitle.X = (float)((620 - MySize1.Width) / 2); MyReportTitle.Y = 5;
                ILine MyTitleLine = MyTitleSite.Shapes.AddLine();
                MyTitleLine.Pen = new Pen(Infragistics.Documents.Reports.Graphics.Colors.Black, 1);
                MyTitleLine.X1 = 0; MyTitleLine.Y1 = 30; MyTitleLine.X2 = 550; MyTitleLine.Y2 = 30;
                //
                MyText.AddLineBreak();
                //
                if (solveMode == AppTypes.SolveMode.OPTIMIZE_ADVANCE)
                {
                    // In both optimize modes a heading and a description line are written, each
                    // ending in a line break. The pass/fail tag below is then appended to the
                    // description text, because MyText always holds the last text created.
                    MyText = AddText(string.Format("{0} ", _resSvc.GetRepString("CalculationOptAdvance")), normaBigCyanStyle, TextAlignment.Center);
                    MyText.AddLineBreak();
                    MyText = AddText(string.Format("{0} ", _resSvc.GetRepString("OptAdvanceDescr")), normaSubBigCyanStyle, TextAlignment.Center);
                    MyText.AddLineBreak();
                }
                else if (solveMode == AppTypes.SolveMode.OPTIMIZE_NORMAL)
                {
                    MyText = AddText(string.Format("{0} ", _resSvc.GetRepString("CalculationOptSimple")), normaBigCyanStyle, TextAlignment.Center);
                    MyText.AddLineBreak();
                    MyText = AddText(string.Format("{0} ", _resSvc.GetRepString("OptSimpleDescr")), normaSubBigCyanStyle, TextAlignment.Center);
                    MyText.AddLineBreak();
                }
                else
                {
                    // In verify mode there is no description and no break, so the pass/fail tag
                    // below lands on the same line as this heading.
                    MyText = AddText(string.Format("{0} ", _resSvc.GetRepString("CalculationVerify")), normaBigCyanStyle, TextAlignment.Center);
                }
                //
                if (Model.Results.RatioG1)
                {
                    // When the RatioG1 flag is set, the run is tagged Failed in red; otherwise it
                    // is tagged Success in green.
                    MyText.AddContent(string.Format("({0}) ", _resSvc.GetRepString("Failed")), redBigStyle);
                }
                else
                {
                    MyText.AddContent(string.Format("({0}) ", _resSvc.GetRepString("Success")), greenBigStyle);
                }
                //
                MyText.AddLineBreak();
                // Two breaks leave a blank line before the project block.
                MyText.AddLineBreak();
                //
                //
                //Project Name
                //
                MyText = AddText(string.Format("{0}: ", _resSvc.GetRepString("Project")), boldBigStyle, TextAlignment.Center);
                // The project name goes into the same text as its bold label, so both sit on one
                // centered line.
                MyText.AddContent(Model.Name, normaBigStyle);
                //template
                MyText = AddText(string.Format("{0}: ", _resSvc.GetRepString("Template")), boldBigStyle, TextAlignment.Center);
                // The template line shows the name returned by GetTemplateName for Model.Template.
                MyText.AddContent(GetTemplateName(Model.Template), normaBigStyle);
                //structure image
                Image structureImg = new Image(Images.GetImage(new Uri(System.IO.Path.Combine(_filesSvc.GetTemplFolderPath(), Defaults.IMG_STRUCTURE_NAME), UriKind.Absolute)));
                // The structure picture is read from the template folder under the file name
                // Defaults.IMG_STRUCTURE_NAME. It is given a fixed height of 280 and a relative
                // width of 100.
                Infragistics.Documents.Reports.Report.IImage MyStructure = section.AddImage(structureImg);
                MyStructure.Height = new FixedHeight(280);
                MyStructure.Width = new RelativeWidth(100);
                MyStructure.Margins.All = 10;

                #region truss data

                // The geometry table is indented 120 from the left. Each row below splits into a
                // 70-wide label cell and a 30-wide value cell.
                ITable MyTable = AddTable(70, true);
                MyTable.Margins.Top = 5;
                MyTable.Margins.Bottom = 5;
                MyTable.Margins.Left = 120;
                ITableRow MyRow;
                AddHeader(MyTable, _resSvc.GetRepString("Geometry"), TextAlignment.Center, 0, true);

                MyRow = MyTable.AddRow();
                AddCell(MyRow, _resSvc.GetRepString("Span"), normalStyle, TextAlignment.Center, 70, true);
                // Values are formatted by Units.GetOutAccString with 3 as the last argument, then
                // AddUnits appends the unit text.
                AddCell(MyRow, Units.GetOutAccString(Model.InternalLength, m_UseAmDigitRule, 3).AddUnits("m"), normalStyle, TextAlignment.Center, 30, true);

                MyRow = MyTable.AddRow();
                AddCell(MyRow, _resSvc.GetRepString("Height"), normalStyle, TextAlignment.Center, 70, true);
                // The height row passes true directly where the other rows pass m_UseAmDigitRule.
                AddCell(MyRow, Units.GetOutAccString(Model.InternalHeigth, true, 3).AddUnits("m"), normalStyle, TextAlignment.Center, 30, true);

                // The apex height row appears only when InternalD is positive and greater than
                // InternalHeigth. For example, D 2.5 with height 1.8 adds the row, while D 1.8
                // with height 1.8 omits it.
                if (Model.InternalD > 0 & Model.InternalD > Model.InternalHeigth)
                {
                    MyRow = MyTable.AddRow();
                    AddCell(MyRow, _resSvc.GetRepString("ApexHeight"), normalStyle, TextAlignment.Center, 70, true);
                    AddCell(MyRow, Units.GetOutAccString(Model.InternalD, m_UseAmDigitRule, 3).AddUnits("m"), normalStyle, TextAlignment.Center, 30, true);

                }
                //
                MyRow = MyTable.AddRow();
                AddCell(MyRow, _resSvc.GetRepString("Panels"), normalStyle, TextAlignment.Center, 70, true);
                // The panel count is printed with plain ToString and no units.
                AddCell(MyRow, Model.Panels.ToString(), normalStyle, TextAlignment.Center, 30, true);
                //
                MyRow = MyTable.AddRow();
                AddCell(MyRow, _resSvc.GetRepString("Bay"), normalStyle, TextAlignment.Center, 70, true);
                AddCell(MyRow, Units.GetOutAccString(Model.InternalBay, m_UseAmDigitRule, 3).AddUnits("m"), normalStyle, TextAlignment.Center, 30, true);
                //
                //
                //                
                MyRow = MyTable.AddRow();
                AddCell(MyRow, _resSvc.GetRepString("Weight"), normalStyle, TextAlignment.Center, 70, true);
                // The weight is shown in kg with the same formatting as the lengths.
                AddCell(MyRow, Units.GetOutAccString(Model.Weight, m_UseAmDigitRule, 3).AddUnits("kg"), normalStyle, TextAlignment.Center, 30, true);

                #endregion truss data

                //version
                MyText = AddText(string.Empty, normalStyle, TextAlignment.Center, 2);
                MyText = AddText(string.Format("{0}: ", _resSvc.GetRepString("Version")), boldStyle, TextAlignment.Center);
                MyText.AddContent(AppVersion, normalStyle);
                //date
                MyText = AddText(string.Format("{0}: ", _resSvc.GetRepString("Date")), boldStyle, TextAlignment.Center);
                // In a custom .NET format the "/" is replaced by the current culture's date
                // separator, so the printed separator depends on the machine's culture.
                MyText.AddContent(DateTime.Now.Date.ToString("dd/MM/yyyy"), normalStyle);
                //
                return true;
            }
            catch (Exception ex)
            {
                // The exception is swallowed. Only in debug mode is it shown, tagged " -Page1-" so
                // the failing part can be told apart; the caller only sees false.
                if (_settSvc.IsDebugMode())
                {
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -Page1-", "", Errors.GetError(ex, true));
                }
                return false;
            }
        }

        /// <summary>
        /// Writes the closing page: a bold warning heading followed by four localized paragraphs,
        /// each added with 2 as the last AddText argument.
        /// </summary>
        protected override bool CreateLastPage()
        {
            try
            {
                //text
                IText MyText = AddText(_resSvc.GetRepString("Warning"), boldStyle, TextAlignment.Left, 2);
                MyText = AddText(_resSvc.GetRepString("LstPage_Text1"), normalStyle, TextAlignment.Left, 2);
                MyText = AddText(_resSvc.GetRepString("LstPage_Text2"), normalStyle, TextAlignment.Left, 2);
                MyText = AddText(_resSvc.GetRepString("LstPage_Text3"), normalStyle, TextAlignment.Left, 2);
                MyText = AddText(_resSvc.GetRepString("LstPage_Text4"), normalStyle, TextAlignment.Left, 2);
            }
            catch (Exception ex)
            {
                // Same error handling as the cover page, tagged " -PageLast-".
                if (_settSvc.IsDebugMode())
                {
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -PageLast-", "", Errors.GetError(ex, true));
                }
                return false;
            }
            // Returns true only when all five texts were added without an exception.
            return true;
        }

        /// <summary>
        /// Adds a page header and footer with Repeat set to true, so both are reused on following
        /// pages. The header is 40 high and the footer 15.
        /// </summary>
        protected override bool CreatePageHeaderFooter(string AppVersion, string ModelName)
        {
            try
            {
                //Logo pic
                ISectionHeader MyHeader =  section.AddHeader();
                MyHeader.Height = 40; MyHeader.Repeat = true;
                Image logoImg = new Image(Images.GetImage(new Uri(_filesSvc.GetAppLogoUri(), UriKind.Absolute)));
                // The header logo sits at offset (5, 0) with a fixed width of 65, smaller than the
                // 100 used on the cover.
                MyHeader.AddImage(logoImg, 5, 0).Width = new FixedWidth(65);

                //
                //logo text and page#
                ITable MyTable =  MyHeader.AddTable(0, 0);
                // A Borders built from a null pen gives the header table no visible borders.
                MyTable.Borders = new Borders((Pen)null);
                ITableRow MyRow = MyTable.AddRow();
                ITableCell MyCell = MyRow.AddCell();
                IText MyCellText = MyCell.AddText();
                MyCellText.Style = pageHeaderFooter;
                MyCellText.Alignment = TextAlignment.Right;
                // Version and project name share one right-aligned text, separated by three
                // spaces.
                MyCellText.AddContent(_resSvc.GetRepString("Version") + " " + AppVersion);
                MyCellText.AddContent("   ");
                MyCellText.AddContent(_resSvc.GetRepString("Project") + ": " + ModelName);
                //                
                ISectionFooter MyFooter =  section.AddFooter();
                MyFooter.Height = 15; MyFooter.Repeat = true;
                // The footer text starts at offset (10, 0) and shows the current date, three
                // spaces, then the localized footer warning.
                IText MyText = MyFooter.AddText(10, 0);
                MyText.Style = pageHeaderFooter;
                MyText.AddContent(DateTime.Now.Date.ToString("dd/MM/yyyy"));
                MyText.AddContent("   ");
                MyText.AddContent(_resSvc.GetRepString("WarningFooterMsg"));
                //
                return true;
            }
            catch (Exception ex)
            {
                if (_settSvc.IsDebugMode())
                {
                    // Same error handling as the cover page, tagged " -HeadFoot-".
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -HeadFoot-", "", Errors.GetError(ex, true));
                }
                return false;
            }
        }

        /// <summary>
        /// Writes the chapter 1 title, then subchapters 1.1 to 1.8 in fixed order. An exception in
        /// any subchapter skips the rest and returns false, while content already added stays in
        /// the section.
        /// </summary>
        protected override bool CreateChapter1(AppTypes.ReportType RepType, string H_DbVersion, string L_DbVersion, string SteelVersion)
        {
            try
            {
                //Chapter1 - section 0
                IText MyText = AddText(_resSvc.GetRepString("Title_1"), header1Style, TextAlignment.Left, 2);
                //chapter 1 
                Create1_1(H_DbVersion, L_DbVersion, SteelVersion);
                // From here on each subchapter takes no arguments and reads only Model and the
                // services; only Create1_1 needs the database version strings.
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
                {
                    // Same error handling as the cover page, tagged " -Chap1-".
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -Chap1-", "", Errors.GetError(ex, true));
                }
                return false;
            }
        }

        /// <summary>
        /// Writes the section and steel database versions, each passed through to AddText together
        /// with the optional chain. The L-section database line is written only when the bracings
        /// are DOUBLE_L, and the last line passes 2 instead of 1 to AddText.
        /// </summary>
        private void WriteSecDbs(string H_DbVersion, string L_DbVersion, string SteelVersion, IChain chain = null)
        {
            // An empty bold text opens the block as spacing.
            IText MyText = AddText(string.Empty, boldStyle, TextAlignment.Left, 1, chain);

            MyText = AddText(string.Format("{0}: {1}", _resSvc.GetRepString("SectionHDatabase"), H_DbVersion), normalStyle, TextAlignment.Left, 1, chain);
            if (Model.BracingSec.Type == AppTypes.SectionTypes.DOUBLE_L)
            {
                MyText = AddText(string.Format("{0}: {1}", _resSvc.GetRepString("SectionLDatabase"), L_DbVersion), normalStyle, TextAlignment.Left, 1, chain);
            }
            MyText = AddText(string.Format("{0}: {1}", _resSvc.GetRepString("SteelDatabase"), SteelVersion), normalStyle, TextAlignment.Left, 2, chain);
        }
        /// <summary>
        /// Structure Sections Chapter
        /// </summary>
        private void Create1_1(string H_DbVersion, string L_DbVersion, string SteelVersion)
        {
            // Begins subchapter 1.1 with its heading, a bold "Note:" line and the database
            // versions.
            IText MyText = AddText(_resSvc.GetRepString("Title_1_1"), header2Style, TextAlignment.Left, 2);
            //
            MyText = AddText(string.Format("{0}: ", _resSvc.GetRepString("Note")), boldStyle);
            MyText.AddContent(_resSvc.GetRepString("Chap_1_1_Text1"), normalStyle);
            //version
            WriteSecDbs(H_DbVersion, L_DbVersion, SteelVersion);
            //
            ITable MyUpperChordTable;
            ITable MyBraceTable;
            ITable MyLowerChordTable;
            string MyFam1;
            // All three tables are created first, each followed by its orientation line, so each
            // line appears below its table. The columns are added afterwards, in the same order
            // for each table.
            MyUpperChordTable = Add2HeaderTable(_resSvc.GetRepString("UpperChord"), 90);
            // STRONG orientation prints the Section0Degrees string, and any other orientation
            // prints Section90Degrees.
            MyFam1 = _resSvc.GetRepString(Model.UpperSec.Orientation == AppTypes.SecOrientation.STRONG ? "Section0Degrees" : "Section90Degrees");
            AddText(MyFam1, pageHeaderFooter, TextAlignment.Left, 2);
            //
            MyBraceTable = Add2HeaderTable(_resSvc.GetRepString("Bracings"), 90);
            // Double-angle bracings get a blank line in place of the orientation text.
            if (Model.BracingSec.Type == AppTypes.SectionTypes.DOUBLE_L)
            {
                AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
            }
            else
            {
                MyFam1 = _resSvc.GetRepString(Model.BracingSec.Orientation == AppTypes.SecOrientation.STRONG ? "Section0Degrees" : "Section90Degrees");
                AddText(MyFam1, pageHeaderFooter, TextAlignment.Left, 2);
            }
            //
            MyLowerChordTable = Add2HeaderTable(_resSvc.GetRepString("LowerChord"), 90);
            MyFam1 = _resSvc.GetRepString(Model.LowerSec.Orientation == AppTypes.SecOrientation.STRONG ? "Section0Degrees" : "Section90Degrees");
            AddText(MyFam1, pageHeaderFooter, TextAlignment.Left, 2);
            //sections
            //           
            AddHeader(MyUpperChordTable, _resSvc.GetRepString("Section"), TextAlignment.Center, 25, true);
            AddHeader(MyBraceTable, _resSvc.GetRepString("Section"), TextAlignment.Center, 25, true);
            AddHeader(MyLowerChordTable, _resSvc.GetRepString("Section"), TextAlignment.Center, 25, true);
            //
            AddUnitsHeader(MyUpperChordTable, _resSvc.GetRepString("Area"), "cm", 2, TextAlignment.Center, 12);
            AddUnitsHeader(MyBraceTable, _resSvc.GetRepString("Area"), "cm", 2, TextAlignment.Center, 12);
            AddUnitsHeader(MyLowerChordTable, _resSvc.GetRepString("Area"), "cm", 2, TextAlignment.Center, 12);
            //
            AddUnitsHeader(MyUpperChordTable, _resSvc.GetRepString("Iy"), "cm", 4, TextAlignment.Center, 12);
            AddUnitsHeader(MyBraceTable, _resSvc.GetRepString("Iy"), "cm", 4, TextAlignment.Center, 12);
            AddUnitsHeader(MyLowerChordTable, _resSvc.GetRepString("Iy"), "cm", 4, TextAlignment.Center, 12);
            //
            AddUnitsHeader(MyUpperChordTable, _resSvc.GetRepString("Iz"), "cm", 4, TextAlignment.Center, 12);
            AddUnitsHeader(MyBraceTable, _resSvc.GetRepString("Iz"), "cm", 4, TextAlignment.Center, 12);
            AddUnitsHeader(MyLowerChordTable, _resSvc.GetRepString("Iz"), "cm", 4, TextAlignment.Center, 12);
            //
            AddHeader(MyUpperChordTable, _resSvc.GetRepString("SteelGrade"), TextAlignment.Center, 28, true);
            AddHeader(MyBraceTable, _resSvc.GetRepString("SteelGrade"), TextAlignment.Center, 28, true);
            AddHeader(MyLowerChordTable, _resSvc.GetRepString("SteelGrade"), TextAlignment.Center, 28, true);
            //
            AddUnitsHeader(MyUpperChordTable, _resSvc.GetRepString("Fy"), "N/mm", 2, TextAlignment.Center, 14);
            AddUnitsHeader(MyBraceTable, _resSvc.GetRepString("Fy"), "N/mm", 2, TextAlignment.Center, 14);
            AddUnitsHeader(MyLowerChordTable, _resSvc.GetRepString("Fy"), "N/mm", 2, TextAlignment.Center, 14);
            //info
            List<int> MySecUpper = new List<int>();
            List<int> MySecBrace = new List<int>();
            List<int> MySecLower = new List<int>();
            SectionFamily MySec = null;
            ITableRow MyRow = null;
            double ScArea = 0, Iy = 0, Iz = 0;
            foreach (Beam MyBeam in Model.Beams)
            {
                // Resetting MyRow means a beam whose section is already listed adds no row.
                MyRow = null;
                if (MyBeam.Type == AppTypes.MemberType.BRACING && !MySecBrace.Contains(MyBeam.Section.Id))
                {
                    MySecBrace.Add(MyBeam.Section.Id);
                    MyRow = MyBraceTable.AddRow();
                    // MySec is the family for the member type; it supplies the section type for
                    // GetSectionData and the grade name in the steel grade column.
                    MySec = Model.BracingSec;
                }
                else if (MyBeam.Type == AppTypes.MemberType.UPPER_CHORD && !MySecUpper.Contains(MyBeam.Section.Id))
                {
                    MySecUpper.Add(MyBeam.Section.Id);
                    MyRow = MyUpperChordTable.AddRow();
                    MySec = Model.UpperSec;
                }
                else if (MyBeam.Type == AppTypes.MemberType.LOWER_CHORD && !MySecLower.Contains(MyBeam.Section.Id))
                {
                    MySecLower.Add(MyBeam.Section.Id);
                    MyRow = MyLowerChordTable.AddRow();
                    MySec = Model.LowerSec;
                }
                if (MyRow != null)
                {
                    // GetSectionData fills area, Iy and Iz from the beam section and family type.
                    // They are printed with plain ToString, so no rounding is applied here.
                    GetSectionData(MyBeam.Section,MySec.Type, out ScArea, out Iy, out Iz);
                    //
                    AddCell(MyRow, MyBeam.Section.Name, normalStyle, TextAlignment.Center, 25, true);
                    AddCell(MyRow, ScArea.ToString(), normalStyle, TextAlignment.Center, 12, true);
                    AddCell(MyRow, Iy.ToString(), normalStyle, TextAlignment.Center, 12, true);
                    AddCell(MyRow, Iz.ToString(), normalStyle, TextAlignment.Center, 12, true);
                    AddCell(MyRow, MySec.SName, normalStyle, TextAlignment.Center, 28, true);
                    // Fy comes from the beam's own section, not from the family.
                    AddCell(MyRow, MyBeam.Section.Fy.ToString(), normalStyle, TextAlignment.Center, 14, true);
                }
            }
        }
        /// <summary>
        /// Restraint chapter
        /// </summary>
        private void Create1_2()
        {
            // The title and restraint table are added to a new chain rather than straight to the
            // section.
            IChain MyChain =  section.AddChain();
            IText MyText =  AddText(_resSvc.GetRepString("Title_1_2"), header2Style, TextAlignment.Left, 2, MyChain);        
            //
            ITable MyTable =  AddTable(40, true, MyChain);            
            AddHeader(MyTable, _resSvc.GetRepString("Support"), TextAlignment.Center);
            AddHeader(MyTable, _resSvc.GetRepString("Dz"), TextAlignment.Center);
            AddHeader(MyTable, _resSvc.GetRepString("Dx"), TextAlignment.Center);
            //           
            bool IsFixed = true;
            foreach (Node N in Model.Nodes.Where(n => n.IsSupport))
            {
                ITableRow row = MyTable.AddRow();
                AddCell(row, N.Name, normalStyle, TextAlignment.Center);
                AddCell(row, _resSvc.GetRepString("Fixed"), normalStyle, TextAlignment.Center);
                AddCell(row, IsFixed ? _resSvc.GetRepString("Fixed") : _resSvc.GetRepString("Free"), normalStyle, TextAlignment.Center);
                //
                IsFixed = !IsFixed;
            }
            // This spacing text is added to the section, outside the chain.
            MyText=AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
        }

        /// <summary>
        /// Lateral braces chapter
        /// </summary>
        private void Create1_3()
        {
            // Subchapter 1.3 lists lateral brace nodes split into lower and upper chord groups.
            IChain MyChain = section.AddChain();
            IText MyText = AddText(_resSvc.GetRepString("Title_1_3"), header2Style, TextAlignment.Left, 2, MyChain);
            StringBuilder MyUpperNodes = new StringBuilder();
            StringBuilder MyLowerNodes = new StringBuilder();

            // Lateral nodes go to the lower list until a lateral node of type CHORD_END is met.
            // That node is still listed as lower, and every later one goes to upper. For example,
            // L1, L2 (CHORD_END), U1, U2 give lower "L1,L2" and upper "U1,U2".
            bool isUpper = false;
            foreach (Node N in Model.Nodes.Where(n => n.IsLateral))
            {
                if (isUpper)
                {
                    // Names are joined with commas and no spaces; the length check avoids a
                    // leading comma.
                    if (MyUpperNodes.Length > 0)
                    {
                        MyUpperNodes.AppendFormat(",{0}", N.Name);
                    }
                    else
                    {
                        MyUpperNodes.Append(N.Name);
                    }
                }
                else
                {
                    if (MyLowerNodes.Length > 0)
                    {
                        MyLowerNodes.AppendFormat(",{0}", N.Name);
                    }
                    else
                    {
                        MyLowerNodes.Append(N.Name);
                    }
                }
                // Only lateral nodes are checked here, so a CHORD_END node that is not lateral
                // never switches the group.
                if (N.Type == AppTypes.PointTypes.CHORD_END)
                {
                    isUpper = true;
                }
            }

            // The upper list is printed before the lower one. If a list is empty, only its label
            // is shown.
            MyText = AddText(string.Format("{0}: ", _resSvc.GetRepString("UpperChordNodes")), normalStyle, TextAlignment.Left, 0, MyChain);
            MyText.AddContent(MyUpperNodes.ToString());
            //
            MyText = AddText(string.Format("{0}: ", _resSvc.GetRepString("LowerChordNodes")), normalStyle, TextAlignment.Left, 0, MyChain);
            MyText.AddContent(MyLowerNodes.ToString());
            //          
            AddText(_resSvc.GetRepString("BracingNodes"), normalStyle, TextAlignment.Left, 2, MyChain);
        }
        #endregion
    }
}
