/*
 * Builds the PDF report with the Infragistics report library. CreateReport sets the model and the
 * target file, and has Initialize create a fresh report and its styles. It then writes the first
 * page and opens a second section that carries the page header and footer and receives the
 * chapters. The helpers below add paragraphs and tables either to the current section or to a
 * chain when one is given, and fill header cells with the light grey brush. The report is
 * published even when a step fails, but it is opened only when every step succeeded.
 */
using System;
using System.IO;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Report.Text;
using TP_Models.Structural;
using TP_Services.Files;
using TP_Services.Sections;
using TP_Services.UI;
using Errors = TP_Common.Tools.Errors;
using MemberType = TP_Common.Enums.AppTypes.MemberType;
using ReportType = TP_Common.Enums.AppTypes.ReportType;
using SolveMode = TP_Common.Enums.AppTypes.SolveMode;

namespace TrussesPlus.Reports
{
    /// <summary>
    /// The PDF report: the document, its styles and the helpers the chapters write with
    /// </summary>
    public partial class PDFReportsService : BaseReporter
    {
        #region Attributes

        // Document
        private Report report;
        /// <summary>
        /// The section that AddText and AddTable write into when no chain is given; CreateReport
        /// replaces it after the first page, so everything added later lands in the chapters'
        /// section.
        /// </summary>
        private ISection section;

        // Styles
        private Style normalStyle;
        private Style normaBigStyle;
        private Style normaBigCyanStyle;
        private Style normaSubBigCyanStyle;
        private Style boldStyle;
        private Style boldBigStyle;
        private Style italicBigStyle;
        private Style pageHeaderFooter;

        private Style titleStyle;
        private Style header1Style;
        private Style header2Style;
        private Style header3Style;

        private Style redStyle;
        private Style redBoldStyle;
        private Style redBigStyle;
        private Style greenStyle;
        private Style greenBigStyle;

        private Style subNormalStyle;
        private Style supNormalStyle;
        private Style subBoldStyle;
        private Style supBoldStyle;

        /// <summary>
        /// Both brushes are built once in the constructor, so SetupStyles can use the cyan one for
        /// the title and header styles; headerBrush fills the header cells and the physical member
        /// cells.
        /// </summary>
        private Brush MyCyanBrush;
        private Brush headerBrush;

        #endregion

        #region Constructor

        public PDFReportsService(ISettingsService settSvc, IResourcesService resSvc, ISectionsService secSvc,
            IFilesService filesSvc, IWindowService winSvc) : base(settSvc, resSvc, secSvc, filesSvc, winSvc)
        {
            MyCyanBrush = new SolidColorBrush(new Color(_MyCyan.Color.R, _MyCyan.Color.G, _MyCyan.Color.B));
            headerBrush = new SolidColorBrush(Colors.LightGray);
        }

        #endregion

        #region Public methods

        public override bool CreateReport(ReportType RepType, Structure TheModel, SolveMode solveMode,
            string AppVersion, bool UseAMDigitRule = true)
        {
            bool Success = true;
            try
            {
                // Cultures are set before anything is formatted, and Model is set before
                // Initialize because the file name, title and author are read from it.
                SetCultures();
                m_UseAmDigitRule = UseAMDigitRule;
                Model = TheModel;
                //Creates directory if does not exist
                string fileDir = Path.Combine(_settSvc.GetWorkingDirectory(), "Reports");
                Directory.CreateDirectory(fileDir);
                //File Path
                ReportFileName = Path.Combine(fileDir, string.Format("{0}.pdf", Model.Name));
                Initialize(Model.Name, Model.Engineer, Model.Engineer);

                Success = CreateFirstPage(solveMode, AppVersion);

                // the chapters start a new section, with the page header and footer
                section = report.AddSection();

                // Each step runs only while all earlier ones succeeded: once one returns false, &&
                // skips the later chapters and the last page.
                Success = Success && CreatePageHeaderFooter(AppVersion, Model.Name);
                // A synthesis report leaves out chapters 1 and 2 and starts with chapter 3.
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
                // The error is shown only in debug mode; otherwise the failure is silent and only
                // the false result tells the caller.
                if (_settSvc.IsDebugMode())
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report"), "-Main-",
                        Errors.GetError(ex, true, false), false);
                Success = false;
            }
            _resSvc.CleanReportStrings();
            try
            {
                // Publishing is attempted even after a failed step, so a partial report can still
                // be written; an exception here only makes the result false.
                report.Publish(ReportFileName, FileFormat.PDF);
            }
            catch
            {
                Success = false;
            }

            if (Success)
                OpenReport();
            return Success;
        }

        #endregion

        #region Private Functions

        protected override void Initialize(string Title, string Author, string Creator)
        {
            // Each report starts from a new document and first section, so nothing from a previous
            // report carries over; the styles are built here, before the base initialisation runs.
            report = new Report();
            section = report.AddSection();
            SetupStyles();
            base.Initialize(Title, Author, Creator);
        }

        protected override void SetupStyles()
        {
            // Font sizes come from the base class's constants; only the title uses a fixed size of
            // 24.
            Brush black = new SolidColorBrush(Colors.Black);
            Brush red = new SolidColorBrush(Colors.Red);
            Brush green = new SolidColorBrush(Colors.Green);

            pageHeaderFooter = new Style(new Font(FontName, HeaderFooterSize, FontStyle.Italic), black);

            normalStyle = new Style(new Font(FontName, NormalFontSize), black);
            normaBigStyle = new Style(new Font(FontName, BigFontSize), black);
            normaBigCyanStyle = new Style(new Font(FontName, BigFontSize), MyCyanBrush);
            normaSubBigCyanStyle = new Style(new Font(FontName, NormalFontSize), MyCyanBrush);
            boldStyle = new Style(new Font(FontName, NormalFontSize, FontStyle.Bold), black);
            boldBigStyle = new Style(new Font(FontName, BigFontSize, FontStyle.Bold), black);
            italicBigStyle = new Style(new Font(FontName, BigFontSize, FontStyle.Italic), black);

            redStyle = new Style(new Font(FontName, NormalFontSize), red);
            redBoldStyle = new Style(new Font(FontName, NormalFontSize, FontStyle.Bold), red);
            redBigStyle = new Style(new Font(FontName, BigFontSize), red);
            greenStyle = new Style(new Font(FontName, NormalFontSize), green);
            greenBigStyle = new Style(new Font(FontName, BigFontSize), green);

            titleStyle = new Style(new Font(FontName, 24), MyCyanBrush);
            header1Style = new Style(new Font(FontName, Header1FontSize), new SolidColorBrush(Colors.DarkBlue));
            header2Style = new Style(new Font(FontName, Header2FontSize), MyCyanBrush);
            header3Style = new Style(new Font(FontName, Header3FontSize), black);

            // These subscript and superscript styles write unit powers and indices; AddSubText,
            // AddSupText and AddUnitsHeader choose the bold or plain one by their flag.
            subNormalStyle = new Style(new Font(FontName, NormalFontSize), black) { FontVariant = FontVariant.Subscript };
            supNormalStyle = new Style(new Font(FontName, NormalFontSize), black) { FontVariant = FontVariant.Superscript };
            subBoldStyle = new Style(new Font(FontName, NormalFontSize, FontStyle.Bold), black) { FontVariant = FontVariant.Subscript };
            supBoldStyle = new Style(new Font(FontName, NormalFontSize, FontStyle.Bold), black) { FontVariant = FontVariant.Superscript };
        }

        /// <summary>
        /// A paragraph with the text, followed by linesAfter line breaks; in the chain if one is given
        /// </summary>
        private IText AddText(string text, Style style, TextAlignment align = TextAlignment.Left, int linesAfter = 0,
            IChain chain = null)
        {
            IText MyText = chain != null ? chain.AddText() : section.AddText();
            MyText.Style = style;
            MyText.Alignment = align;
            MyText.AddContent(text);
            // The breaks go inside the same paragraph after its text, so linesAfter 2 leaves two
            // line breaks and no new paragraph; zero or less adds none.
            for (int i = 0; i < linesAfter; i++)
            {
                MyText.AddLineBreak();
            }
            return MyText;
        }

        /// <summary>
        /// A new paragraph with the text, whose characters from subIndex (or mainLen) on are subscript
        /// </summary>
        private IText AddSubText(string text, bool isBold, TextAlignment align, int mainLen, int subIndex = 0)
        {
            // An empty paragraph in the bold or normal style is created first, and the text is
            // then added to it in two runs.
            return AddSubText(AddText(string.Empty, isBold ? boldStyle : normalStyle, align), text, isBold, mainLen, subIndex);
        }

        /// <summary>
        /// Adds the text to the paragraph, its characters from subIndex (or mainLen) on subscript; sub writes it bold
        /// </summary>
        private IText AddSubText(IText MyText, string text, bool sub, int mainLen = 1, int subIndex = 0)
        {
            // A subIndex of zero or less means the subscript starts right after the main part. The
            // characters between mainLen and subIndex are written in neither run: with text
            // "A_net", mainLen 1 and subIndex 2, the result is "A" followed by a subscript "net".
            // A text shorter than mainLen or subIndex makes Substring throw.
            if (subIndex <= 0) subIndex = mainLen;
            MyText.AddContent(text.Substring(0, mainLen), sub ? boldStyle : normalStyle);
            MyText.AddContent(text.Substring(subIndex), sub ? subBoldStyle : subNormalStyle);
            return MyText;
        }

        /// <summary>
        /// Adds the text to the paragraph, its characters from supStart on superscript; sup writes it bold
        /// </summary>
        private IText AddSupText(IText MyText, string text, bool sup, int supStart)
        {
            // With "cm2" and supStart 2, the run "cm" is followed by a superscript "2"; a supStart
            // past the end of the text makes Substring throw.
            MyText.AddContent(text.Substring(0, supStart), sup ? boldStyle : normalStyle);
            MyText.AddContent(text.Substring(supStart), sup ? supBoldStyle : supNormalStyle);
            return MyText;
        }

        /// <summary>
        /// A table of width percent of the page (0: the whole width); in the chain if one is given
        /// </summary>
        private ITable AddTable(float width, bool keepWithNext, IChain chain = null)
        {
            ITable MyTable = chain != null ? chain.AddTable() : section.AddTable();
            // A width of zero or less leaves the table at the library's default width.
            if (width > 0) MyTable.Width = new RelativeWidth(width);
            return MyTable;
        }

        /// <summary>
        /// A table under a title header: the title heads a table whose one row holds the table returned
        /// </summary>
        private ITable Add2HeaderTable(string title, float width = 100, bool keepWithNext = false, IChain chain = null)
        {
            // The outer table gets only the title header and one row whose single cell holds the
            // inner table. Callers add their columns and rows to the inner table, which has no
            // border of its own.
            ITable MyTable = AddTable(width, keepWithNext, chain);
            AddHeader(MyTable, title, TextAlignment.Center);
            MyTable = MyTable.AddRow().AddCell().AddTable();
            MyTable.Borders = new Borders((Pen)null);
            return MyTable;
        }

        /// <summary>
        /// A header cell of the table: bold text on grey, width percent of the row (0: an even share)
        /// </summary>
        private ITableCell AddHeader(ITable table, string text, TextAlignment align, float width = 0, bool borders = true)
        {
            // The header cell is always greyed and sized; an empty or null text leaves it without
            // a paragraph, which lets AddUnitsHeader write its own mixed-style text.
            ITableCell MyCell = table.Header.AddCell();
            MyCell.Background = headerBrush;
            SetCell(MyCell, width, borders);
            if (!string.IsNullOrEmpty(text))
            {
                IText MyText = MyCell.AddText();
                MyText.Style = boldStyle;
                MyText.Alignment = align;
                MyText.AddContent(text);
            }
            return MyCell;
        }

        /// <summary>
        /// A header cell "text (units^power)"
        /// </summary>
        private void AddUnitsHeader(ITable table, string text, string units, int power, TextAlignment align, float width = 0,
            bool borders = true)
        {
            IText MyText = AddHeader(table, string.Empty, align, width, borders).AddText();
            MyText.Style = boldStyle;
            MyText.Alignment = align;
            // Power 0 gives "Area (cm)"; power 2 gives "Area (cm", then a bold superscript "2",
            // then a closing ")" in the paragraph's bold style.
            if (power == 0)
            {
                MyText.AddContent(string.Format("{0} ({1})", text, units));
            }
            else
            {
                MyText.AddContent(string.Format("{0} ({1}", text, units));
                MyText.AddContent(power.ToString(), supBoldStyle);
                MyText.AddContent(")");
            }
        }

        /// <summary>
        /// One cell of a data row with the text in the given style, centred by default; SetCell
        /// handles width and borders as in the header cells.
        /// </summary>
        private void AddCell(ITableRow row, string text, Style style, TextAlignment align = TextAlignment.Center, float width = 0,
            bool borders = true)
        {
            ITableCell MyCell = row.AddCell();
            SetCell(MyCell, width, borders);
            IText MyText = MyCell.AddText();
            MyText.Style = style;
            MyText.Alignment = align;
            MyText.AddContent(text);
        }

        /// <summary>
        /// The cell naming the physical member (upper chord, lower chord, bracings) of the row's beam, written on the
        /// first row of each member
        /// </summary>
        private void AddPhyCell(ITableRow row, MemberType beamType, ref MemberType curType, float width, bool borders = true)
        {
            string text = string.Empty;
            // The name is written only when the row's type differs from curType, which is updated
            // through ref, so the following rows of the same member get an empty grey cell. A type
            // other than the three named ones also gets an empty cell, but it still becomes the
            // current type.
            if (beamType != curType)
            {
                curType = beamType;
                switch (beamType)
                {
                    case MemberType.BRACING:
                        text = _resSvc.GetRepString("Bracings");
                        break;
                    case MemberType.UPPER_CHORD:
                        text = _resSvc.GetRepString("UpperChord");
                        break;
                    case MemberType.LOWER_CHORD:
                        text = _resSvc.GetRepString("LowerChord");
                        break;
                }
            }

            ITableCell MyCell = row.AddCell();
            MyCell.Background = headerBrush;
            SetCell(MyCell, width, borders);
            IText MyText = MyCell.AddText();
            MyText.Style = normalStyle;
            MyText.Alignment = TextAlignment.Center;
            MyText.AddContent(text);
        }

        private void SetCell(ITableCell cell, float width, bool borders)
        {
            // A width of zero or less leaves the cell's width to the table's layout; borders draw
            // the cell with the black pen.
            if (width > 0) cell.Width = new RelativeWidth(width);
            if (borders) cell.Borders = new Borders(Pens.Black);
        }

        #endregion
    }
}
