/*
 * Writes a Word report through an Infragistics WordDocumentWriter held in m_Doc, as one part of a
 * reporter built on BaseReporter. Initialize must run first: it sets point units, starts the
 * document once, builds the shared fonts and paragraph/row properties in SetupStyles, and sets
 * m_Initialized. The private helpers then write paragraphs, table cells, header cells and
 * sub/superscript runs straight into the same writer, so callers must open and close tables, rows
 * and paragraphs in matching order around them. CreatePageHeaderFooter and CreateFirstPage compose
 * section headers, footers and the cover page from these helpers, and EndDocument ends and closes
 * the writer.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows;
using Infragistics.Documents.Word;
using Save = System.Windows.Forms.SaveFileDialog;
using MathLib.Tools;
using TP_Common.Tools;
using TP_Common.Enums;
using TP_Common.Extensions;
using TP_Services.UI;
using TP_Services.Sections;
using TP_Services.Files;
using MemberType = TP_Common.Enums.AppTypes.MemberType;
using SolveMode = TP_Common.Enums.AppTypes.SolveMode;
using Colors = System.Windows.Media.Colors;

namespace TrussesPlus.Reports
{
    public partial class WORDReportsService : BaseReporter
    {
        #region Attributes

        // File and writer
        private bool m_DocumentStarted;
        /// <summary>
        /// Set only by Initialize; CreatePageHeaderFooter returns false while it is still false.
        /// </summary>
        private bool m_Initialized;
        /// <summary>
        /// Running estimate of how full the current page is, fed by line counts through
        /// AddingToPage.
        /// </summary>
        private float _pageWeight;

        // Styles
        private Font normalStyle;
        /// <summary>
        /// Every Font below is created from m_Doc in SetupStyles, so each stays null until
        /// Initialize has run; all use FontName.
        /// </summary>
        private Font normaBigStyle;
        private Font normaBigCyanStyle;
        private Font normaSubBigCyanStyle;
        private Font boldStyle;
        private Font boldBigStyle;
        private Font italicStyle;
        private Font italicBigStyle;
        private Font pageHeaderFooter;

        private Font titleStyle;
        private Font header1Style;
        private Font header2Style;
        private Font header3Style;

        private Font redStyle;
        private Font redBoldStyle;
        private Font redBigStyle;
        private Font greenStyle;
        private Font greenBigStyle;

        /// <summary>
        /// Sub/superscript variants are used by AddSubText, AddSupText and AddUnitsHeader for
        /// trailing index or exponent runs.
        /// </summary>
        private Font subNormalStyle;
        private Font supNormalStyle;
        private Font subBoldStyle;
        private Font supBoldStyle;

        /// <summary>
        /// Cyan used for the title, the second-level header and the solve-mode lines on the cover
        /// page.
        /// </summary>
        private Color MyCyanColor;
        /// <summary>
        /// Shared centered paragraph properties and header-row properties, built once in
        /// SetupStyles and reused by callers.
        /// </summary>
        private ParagraphProperties centerProps;
        private TableRowProperties headerRowProps;
        private WordDocumentWriter m_Doc;

        /// <summary>
        /// Fixed weights for headers and table rows plus a page cap, kept in the same units as
        /// _pageWeight.
        /// </summary>
        private float _header1Weight = 4f;
        private float _header2Weight = 3f;
        private float _header3Weight = 2.5f;
        private float _tblRow = 1.1f;
        private float _maxPageWeight = 47f;

        #endregion

        #region Constructor

        public WORDReportsService(ISettingsService settSvc, IResourcesService resSvc, ISectionsService secSvc, 
            IFilesService filesSvc, TP_Services.UI.IWindowService winSvc) : base (settSvc,
            resSvc, secSvc, filesSvc, winSvc)
        {
            // Copies only the red, green and blue channels of _MyCyan into a
            // System.Windows.Media.Color, which is the color type the Word fonts take in
            // SetupStyles.
            MyCyanColor = new Color() { R = _MyCyan.Color.R, G = _MyCyan.Color.G, B = _MyCyan.Color.B };
        }

        #endregion

        #region Public Functions

        #endregion

        #region Private Functions

        /// <summary>
        /// Creates every font from m_Doc, so m_Doc must exist first; sizes run 10 for the page
        /// header and footer, 11 for body text, 14 for the big variants and 16, 18, 20, 24 for
        /// header3, header2, header1 and the title.
        /// </summary>
        protected override void SetupStyles()
        {
            pageHeaderFooter = m_Doc.CreateFont();
            pageHeaderFooter.Name = FontName;
            pageHeaderFooter.Size = 10;
            pageHeaderFooter.Italic = true;
            pageHeaderFooter.ForeColor = Colors.Black;

            normalStyle = m_Doc.CreateFont();
            normalStyle.Name = FontName;
            normalStyle.Size = 11;
            normalStyle.ForeColor = Colors.Black;

            normaBigStyle = m_Doc.CreateFont();
            normaBigStyle.Name = FontName;
            normaBigStyle.Size = 14;
            normaBigStyle.ForeColor = Colors.Black;

            normaBigCyanStyle = m_Doc.CreateFont();
            normaBigCyanStyle.Name = FontName;
            normaBigCyanStyle.Size = 14;
            normaBigCyanStyle.ForeColor = MyCyanColor;

            normaSubBigCyanStyle = m_Doc.CreateFont();
            normaSubBigCyanStyle.Name = FontName;
            normaSubBigCyanStyle.Size = 11;
            normaSubBigCyanStyle.ForeColor = MyCyanColor;

            boldStyle = m_Doc.CreateFont();
            boldStyle.Name = FontName;
            boldStyle.Bold = true;
            boldStyle.Size = 11;
            boldStyle.ForeColor = Colors.Black;

            boldBigStyle = m_Doc.CreateFont();
            boldBigStyle.Name = FontName;
            boldBigStyle.Bold = true;
            boldBigStyle.Size = 14;
            boldBigStyle.ForeColor = Colors.Black;

            italicStyle = m_Doc.CreateFont();
            italicStyle.Name = FontName;
            italicStyle.Italic = true;
            italicStyle.Size = 11;
            italicStyle.ForeColor = Colors.Black;

            italicBigStyle = m_Doc.CreateFont();
            italicBigStyle.Name = FontName;
            italicBigStyle.Italic = true;
            italicBigStyle.Size = 14;
            italicBigStyle.ForeColor = Colors.Black;

            redStyle = m_Doc.CreateFont();
            redStyle.Name = FontName;
            redStyle.Size = 11;
            redStyle.ForeColor = Colors.Red;

            redBoldStyle = m_Doc.CreateFont();
            redBoldStyle.Name = FontName;
            redBoldStyle.Bold = true;
            redBoldStyle.Size = 11;
            redBoldStyle.ForeColor = Colors.Red;

            redBigStyle = m_Doc.CreateFont();
            redBigStyle.Name = FontName;
            redBigStyle.Size = 14;
            redBigStyle.ForeColor = Colors.Red;

            greenStyle = m_Doc.CreateFont();
            greenStyle.Name = FontName;
            greenStyle.Size = 11;
            greenStyle.ForeColor = Colors.Green;

            greenBigStyle = m_Doc.CreateFont();
            greenBigStyle.Name = FontName;
            greenBigStyle.Size = 14;
            greenBigStyle.ForeColor = Colors.Green;

            titleStyle = m_Doc.CreateFont();
            titleStyle.Name = FontName;
            titleStyle.Size = 24;
            titleStyle.ForeColor = MyCyanColor;

            header1Style = m_Doc.CreateFont();
            header1Style.Name = FontName;
            header1Style.Size = 20;
            header1Style.ForeColor = Colors.DarkBlue;

            header2Style = m_Doc.CreateFont();
            header2Style.Name = FontName;
            header2Style.Size = 18;
            header2Style.ForeColor = MyCyanColor;

            header3Style = m_Doc.CreateFont();
            header3Style.Name = FontName;
            header3Style.Size = 16;
            header3Style.ForeColor = Colors.Black;

            // These four share the body size of 11 and differ only in bold and in the vertical
            // alignment effect, so a mixed run like "N" plus subscript "Ed" keeps a consistent
            // base size.
            subNormalStyle = m_Doc.CreateFont();
            subNormalStyle.Name = FontName;
            subNormalStyle.Size = 11;
            subNormalStyle.ForeColor = Colors.Black;
            subNormalStyle.Effects.VerticalAlignment = FontVerticalAlignment.Subscript;

            supNormalStyle = m_Doc.CreateFont();
            supNormalStyle.Name = FontName;
            supNormalStyle.Size = 11;
            supNormalStyle.ForeColor = Colors.Black;
            supNormalStyle.Effects.VerticalAlignment = FontVerticalAlignment.Superscript;

            subBoldStyle = m_Doc.CreateFont();
            subBoldStyle.Name = FontName;
            subBoldStyle.Bold = true;
            subBoldStyle.Size = 11;
            subBoldStyle.ForeColor = Colors.Black;
            subBoldStyle.Effects.VerticalAlignment = FontVerticalAlignment.Subscript;

            supBoldStyle = m_Doc.CreateFont();
            supBoldStyle.Name = FontName;
            supBoldStyle.Bold = true;
            supBoldStyle.Size = 11;
            supBoldStyle.ForeColor = Colors.Black;
            supBoldStyle.Effects.VerticalAlignment = FontVerticalAlignment.Superscript;

            // One shared instance: changing its alignment later would affect every paragraph that
            // reuses centerProps.
            centerProps = m_Doc.CreateParagraphProperties();
            centerProps.Alignment = ParagraphAlignment.Center;

            // Marks rows created with these properties as table header rows.
            headerRowProps = m_Doc.CreateTableRowProperties();
            headerRowProps.IsHeaderRow = true;
        }

        /// <summary>
        /// Guarded so that repeated calls start the writer only once; the flag is never cleared
        /// here.
        /// </summary>
        private void StartDocument()
        {
            if (!m_DocumentStarted)
            {
                m_Doc.StartDocument();
                m_DocumentStarted = true;
            }
        }

        /// <summary>
        /// Returns true when both ending and closing succeed; any exception from either call is
        /// swallowed and reported only as false, and Close is skipped if EndDocument throws.
        /// </summary>
        private bool EndDocument()
        {
            try
            {
                m_Doc.EndDocument();
                m_Doc.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one paragraph holding numberOfLines - 1 line breaks, since the empty paragraph
        /// itself already takes one line; for 3 it adds 2 breaks, and for 1 or less it adds none.
        /// </summary>
        private void LeaveLinesSpace(int numberOfLines = 1, bool countWeight = true)
        {
            m_Doc.StartParagraph();

            for (int i = 1; i < numberOfLines; i++)
            {
                m_Doc.AddNewLine();
            }

            m_Doc.EndParagraph();

            // Passes the requested count, not the breaks written, to AddingToPage, so
            // LeaveLinesSpace(3) counts 3 lines; pass countWeight false to add space without
            // counting it.
            if (countWeight)
            {
                AddingToPage(numberOfLines);
            }
        }

        /// <summary>
        /// Writes text as one run in the given font, then newLinesAfter line breaks inside the same
        /// paragraph; 0 gives the bare text, and a null style falls back to the writer's default
        /// paragraph.
        /// </summary>
        private void AddParagraph(string text, Font font, int newLinesAfter = 1, ParagraphProperties style = null)
        {
            if (style != null)
            {
                m_Doc.StartParagraph(style);
            }
            else
            {
                m_Doc.StartParagraph();
            }

            m_Doc.AddTextRun(text, font);

            for (int i = 0; i < newLinesAfter; i++)
            {
                m_Doc.AddNewLine();
            }

            m_Doc.EndParagraph();
        }

        /// <summary>
        /// Writes one bold, centered table cell on a light gray background, and must be called
        /// between StartTableRow and EndTableRow.
        /// </summary>
        private void AddHeader(string text, int columnSpan = -1, TableBorderSides outBorders = (TableBorderSides.LeftBorder |
            TableBorderSides.TopBorder | TableBorderSides.RightBorder | TableBorderSides.BottomBorder |
            TableBorderSides.InnerHorizontalBorder | TableBorderSides.InnerVerticalBorder))
        {
            // A fresh paragraph properties object per call, so the shared centerProps is left
            // untouched.
            var paraProps = m_Doc.CreateParagraphProperties();
            paraProps.Alignment = ParagraphAlignment.Center;

            var cellProps = m_Doc.CreateTableCellProperties();
            cellProps.BackColor = Colors.LightGray;

            // Only a positive span is applied; the default -1 or 0 leaves the cell spanning one
            // column, while 2 makes it cover two columns as in the cover-page geometry table.
            if (columnSpan > 0)
            {
                cellProps.ColumnSpan = columnSpan;
            }

            // The default covers all outer and inner sides; callers pass a narrower set to drop
            // lines between neighbouring header cells.
            cellProps.BorderProperties.Sides = outBorders;

            m_Doc.StartTableCell(cellProps);
            m_Doc.StartParagraph(paraProps);
            m_Doc.AddTextRun(text, boldStyle);
            m_Doc.EndParagraph();
            m_Doc.EndTableCell();
        }

        /// <summary>
        /// Header cell whose label is followed directly by the units in brackets, with no space
        /// between them; Power 0 gives "Area(m)", and Power 2 gives "Area(m", a superscript "2",
        /// then ")".
        /// </summary>
        private void AddUnitsHeader(string text, string Units, int Power)
        {
            var paraProps = m_Doc.CreateParagraphProperties();
            paraProps.Alignment = ParagraphAlignment.Center;

            var cellProps = m_Doc.CreateTableCellProperties();
            cellProps.BackColor = Colors.LightGray;

            m_Doc.StartTableCell(cellProps);
            m_Doc.StartParagraph(paraProps);
            m_Doc.AddTextRun(text, boldStyle);

            if (Power == 0)
            {
                m_Doc.AddTextRun(string.Format("({0})", Units), boldStyle);
            }
            else
            {
                // The bracket is split into three runs so only the exponent takes the superscript
                // font.
                m_Doc.AddTextRun(string.Format("({0}", Units), boldStyle);
                m_Doc.AddTextRun(Power.ToString(), supBoldStyle);
                m_Doc.AddTextRun(")", boldStyle);
            }

            m_Doc.EndParagraph();
            m_Doc.EndTableCell();
        }

        /// <summary>
        /// Opens a table with the given column count; the caller must add rows and close it with
        /// EndTable.
        /// </summary>
        private void AddTable(int columns, float widthPercent = -1, ParagraphAlignment align = ParagraphAlignment.Left)
        {
            var borderProps = m_Doc.CreateTableBorderProperties();
            borderProps.Sides = TableBorderSides.LeftBorder | TableBorderSides.TopBorder | TableBorderSides.RightBorder |
                TableBorderSides.BottomBorder | TableBorderSides.InnerHorizontalBorder | TableBorderSides.InnerVerticalBorder;
            borderProps.Style = TableBorderStyle.Single;

            var tableProps = m_Doc.CreateTableProperties();
            tableProps.Alignment = align;
            // A positive width switches to fixed layout at that percentage of the page; otherwise
            // the layout and width stay at the writer's defaults.
            if (widthPercent > 0)
            {
                tableProps.Layout = TableLayout.Fixed;
                tableProps.PreferredWidthAsPercentage = widthPercent;
            }

            m_Doc.StartTable(columns, tableProps);
        }

        /// <summary>
        /// Writes one complete table cell with a single run; a null font falls back to normalStyle
        /// and a non-positive width leaves the cell width unset.
        /// </summary>
        public void AddCell(string text, float widthPercent = -1, ParagraphProperties props = null, 
            Font font = null)
        {
            var cellProps = m_Doc.CreateTableCellProperties();
            if (widthPercent > 0)
            {
                    cellProps.PreferredWidthAsPercentage = widthPercent;
            }

            m_Doc.StartTableCell(cellProps);
            if (props != null)
            {
                m_Doc.StartParagraph(props);
            }
            else
            {
                m_Doc.StartParagraph();
            }

            m_Doc.AddTextRun(text, font == null ? normalStyle : font);
            m_Doc.EndParagraph();
            m_Doc.EndTableCell();
        }

        /// <summary>
        /// Splits Text into a normal run of its first MainPartLen characters and a subscript run
        /// from SubPartIndex to the end; with the defaults "Ned" becomes "N" plus subscript "ed".
        /// </summary>
        private void AddSubText(string Text, bool isBold = false, int MainPartLen = 1, int SubPartIndex = 0)
        {
            string MainPart = Text.Substring(0, MainPartLen);
            // A non-positive SubPartIndex means the subscript starts right after the main part; a
            // larger index skips characters, so "N_Ed" with MainPartLen 1 and SubPartIndex 2 gives
            // "N" plus subscript "Ed".
            if (SubPartIndex <= 0) SubPartIndex = MainPartLen;
            // Substring throws ArgumentOutOfRangeException when MainPartLen or SubPartIndex
            // exceeds the text length, and a null Text throws before anything is written.
            string SubPart = Text.Substring(SubPartIndex, Text.Length - SubPartIndex);

            m_Doc.AddTextRun(MainPart, isBold ? boldStyle : normalStyle);
            m_Doc.AddTextRun(SubPart, isBold ? subBoldStyle : subNormalStyle);
        }

        /// <summary>
        /// Same split as AddSubText but the tail is superscript, and isBold and MainPartLen have no
        /// defaults; "m2" with length 1 gives "m" plus superscript "2".
        /// </summary>
        private void AddSupText(string Text, bool isBold, int MainPartLen, int SupPartIndex = 0)
        {
            string MainPart = Text.Substring(0, MainPartLen);
            if (SupPartIndex <= 0) SupPartIndex = MainPartLen;
            string SupPart = Text.Substring(SupPartIndex, Text.Length - SupPartIndex);

            m_Doc.AddTextRun(MainPart, isBold ? boldStyle : normalStyle);
            m_Doc.AddTextRun(SupPart, isBold ? supBoldStyle : supNormalStyle);
        }

        /// <summary>
        /// Writes a gray grouping cell for a row of members; curType is passed by reference so the
        /// label appears only on the first row of each member type and later rows of the same type
        /// get an empty cell.
        /// </summary>
        private void AddPhyCell(MemberType beamType, ref MemberType curType, float widthPercent = 0,
            ParagraphProperties props = null, bool isLast = false)
        {
            var cellProps = m_Doc.CreateTableCellProperties();
            // Only the bottom border is drawn so stacked group cells read as one block; the last
            // column also gets a right border to close the table edge.
            cellProps.BorderProperties.Sides = TableBorderSides.BottomBorder;
            if (isLast)
            {
                cellProps.BorderProperties.Sides = TableBorderSides.BottomBorder | TableBorderSides.RightBorder;
            }

            cellProps.BackColor = Colors.LightGray;
            if (widthPercent > 0)
            {
                cellProps.PreferredWidthAsPercentage = widthPercent;
            }

            string text = string.Empty;
            // Any change of type updates curType, even to a type outside these three, which then
            // leaves the label empty.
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

            if (widthPercent > 0)
            {
                cellProps.PreferredWidthAsPercentage = widthPercent;
            }

            m_Doc.StartTableCell(cellProps);
            if (props != null)
            {
                m_Doc.StartParagraph(props);
            }
            else
            {
                m_Doc.StartParagraph();
            }

            m_Doc.AddTextRun(text, normalStyle);
            m_Doc.EndParagraph();
            m_Doc.EndTableCell();
        }

        /// <summary>
        /// Order matters: units are set to points before the document starts, and SetupStyles runs
        /// after StartDocument so every font comes from the started writer; m_Initialized is set
        /// before the base class continues.
        /// </summary>
        protected override void Initialize(string Title, string Author, string Creator)
        {
            m_Doc.Unit = UnitOfMeasurement.Point;
            StartDocument();
            SetupStyles();
            m_Initialized = true;
            base.Initialize(Title, Author, Creator);
        }

        /// <summary>
        /// Adds a first-page header and footer that each hold a single paragraph of two spaces, so
        /// the first page gets its own header and footer parts; returns false if any writer call
        /// throws.
        /// </summary>
        private bool CreateDummyHeaderFooter()
        {
            try
            {
                var Parts = SectionHeaderFooterParts.FirstPageHeader | SectionHeaderFooterParts.FirstPageFooter;
                SectionHeaderFooterWriterSet Writers = m_Doc.AddSectionHeaderFooter(Parts);

                // Each part's writer is opened, filled and closed before the next one is used.
                Writers.HeaderWriterFirstPageOnly.Open();
                Writers.HeaderWriterFirstPageOnly.StartParagraph();
                Writers.HeaderWriterFirstPageOnly.AddTextRun("  ");
                Writers.HeaderWriterFirstPageOnly.EndParagraph();
                Writers.HeaderWriterFirstPageOnly.Close();

                Writers.FooterWriterFirstPageOnly.Open();
                Writers.FooterWriterFirstPageOnly.StartParagraph();
                Writers.FooterWriterFirstPageOnly.AddTextRun("  ");
                Writers.FooterWriterFirstPageOnly.EndParagraph();
                Writers.FooterWriterFirstPageOnly.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the header and footer shown on every page; returns false without writing anything
        /// when Initialize has not run, and false on any exception.
        /// </summary>
        protected override bool CreatePageHeaderFooter(string AppVersion, string ModelName)
        {
            if (!m_Initialized) return false;

            try
            {
                // Header text is the "Version" label, the version, three spaces, then the
                // "Project" label, a colon and the model name.
                string firstHeaderText = string.Format("{0} {1}   {2}: {3}", _resSvc.GetRepString("Version"),
                    AppVersion, _resSvc.GetRepString("Project"), ModelName);
                // Footer text is today's date in day/month/year order with slashes, three spaces,
                // then the localized warning message.
                string secondFooterText = string.Format("{0}   {1}", DateTime.Now.Date.ToString("dd/MM/yyyy"), 
                    _resSvc.GetRepString("WarningFooterMsg"));

                // One paragraph properties object is reused for the header and both footer cells,
                // so its alignment is reset before each use.
                var paraProps = m_Doc.CreateParagraphProperties();
                SectionHeaderFooterParts Parts = SectionHeaderFooterParts.HeaderAllPages | SectionHeaderFooterParts.FooterAllPages;
                SectionHeaderFooterWriterSet writerSet = m_Doc.AddSectionHeaderFooter(Parts);

                // The logo is loaded from an absolute URI; a relative or invalid path throws here
                // and ends up in the catch as a false result.
                BitmapSource logoImage = new BitmapImage(new Uri(_filesSvc.GetAppLogoUri(), UriKind.Absolute));
                AnchoredPicture logoPicture = m_Doc.CreateAnchoredPicture(logoImage);
                logoPicture.Size = new System.Windows.Size(50, 22);

                writerSet.HeaderWriterAllPages.Open();
                // Right alignment puts the 50 by 22 logo and the version text at the right edge of
                // every page header.
                paraProps.Alignment = ParagraphAlignment.Right;
                writerSet.HeaderWriterAllPages.StartParagraph(paraProps);
                writerSet.HeaderWriterAllPages.AddAnchoredPicture(logoPicture);
                writerSet.HeaderWriterAllPages.AddTextRun(firstHeaderText);
                writerSet.HeaderWriterAllPages.EndParagraph();
                writerSet.HeaderWriterAllPages.Close();

                // Footer layout is a borderless two-column table at full page width, left cell for
                // the date and warning, right cell for the page number.
                var tableProps = m_Doc.CreateTableProperties();
                tableProps.Layout = TableLayout.Fixed;
                tableProps.PreferredWidthAsPercentage = 100;
                var cellProps = m_Doc.CreateTableCellProperties();
                cellProps.BorderProperties.Sides = TableBorderSides.None;

                paraProps.Alignment = ParagraphAlignment.Left;
                writerSet.FooterWriterAllPages.Open();
                writerSet.FooterWriterAllPages.StartTable(2, tableProps);
                writerSet.FooterWriterAllPages.StartTableRow();
                writerSet.FooterWriterAllPages.StartTableCell(cellProps);
                writerSet.FooterWriterAllPages.StartParagraph(paraProps);
                writerSet.FooterWriterAllPages.AddTextRun(secondFooterText);
                writerSet.FooterWriterAllPages.EndParagraph();
                writerSet.FooterWriterAllPages.EndTableCell();

                // Reset clears the left alignment set above before right alignment is applied to
                // the page-number paragraph.
                paraProps.Reset();
                paraProps.Alignment = ParagraphAlignment.Right;
                writerSet.FooterWriterAllPages.StartTableCell(cellProps);
                writerSet.FooterWriterAllPages.StartParagraph(paraProps);
                // Inserts a page number field, so each page shows its own number when the document
                // is viewed.
                writerSet.FooterWriterAllPages.AddPageNumberField(PageNumberFieldFormat.ArabicNumber, normalStyle);
                writerSet.FooterWriterAllPages.EndParagraph();
                writerSet.FooterWriterAllPages.EndTableCell();
                writerSet.FooterWriterAllPages.EndTableRow();
                writerSet.FooterWriterAllPages.EndTable();
                writerSet.FooterWriterAllPages.Close();

                return true;
            }
            catch(Exception ex)
            {
                // Errors are shown to the user only in debug mode; otherwise the failure is
                // reported only by the false result.
                if (_settSvc.IsDebugMode())
                {
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -HeadFoot-", "", Errors.GetError(ex, true));
                }
                return false;
            }
        }

        /// <summary>
        /// Writes the cover page in a fixed order: logo, product title, rule, report title, rule,
        /// solve mode with pass or fail status, project and template names, structure image,
        /// geometry table, then version and date.
        /// </summary>
        protected override bool CreateFirstPage(SolveMode solveMode, string AppVersion)
        {
            try
            {
                var paraProps = m_Doc.CreateParagraphProperties();
                paraProps.Alignment = ParagraphAlignment.Center;

                BitmapSource logoImage = new BitmapImage(new Uri(_filesSvc.GetAppLogoUri(), UriKind.Absolute));
                InlinePicture logoPicture = m_Doc.CreateInlinePicture(logoImage);
                logoPicture.Size = new System.Windows.Size(100, 50);
                m_Doc.StartParagraph(paraProps);
                m_Doc.AddInlinePicture(logoPicture);
                m_Doc.EndParagraph();

                // One line break follows the product title while the report title below gets none,
                // so the two rules sit at different distances from their titles.
                AddParagraph("Trusses+", titleStyle, 1, paraProps);
                // A horizontal rule drawn as an inline 500 by 2 line shape in its own paragraph; a
                // new shape is created for the second rule.
                VmlShape lineShape = VmlShape.Create(m_Doc, ShapeType.Line);
                lineShape.LineColor = Colors.Black;
                lineShape.Size = new System.Windows.Size(500, 2);
                m_Doc.StartParagraph();
                m_Doc.AddInlineShape(lineShape);
                m_Doc.EndParagraph();

                AddParagraph(_resSvc.GetRepString("ReportTitle"), titleStyle, 0, paraProps);
                lineShape = VmlShape.Create(m_Doc, ShapeType.Line);
                lineShape.LineColor = Colors.Black;
                lineShape.Size = new System.Windows.Size(500, 2);
                m_Doc.StartParagraph();
                m_Doc.AddInlineShape(lineShape);
                m_Doc.EndParagraph();

                // For the two optimize modes the mode name and its description each get their own
                // paragraph and a fresh one is opened for the status, while the verify and default
                // path leaves the status on the same line as the mode name.
                m_Doc.StartParagraph(paraProps);
                switch (solveMode)
                {
                    case SolveMode.OPTIMIZE_ADVANCE:
                        m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("CalculationOptAdvance")),
                            normaBigCyanStyle);
                        m_Doc.EndParagraph();
                        m_Doc.StartParagraph(paraProps);
                        m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("OptAdvanceDescr")),
                            normaSubBigCyanStyle);
                        m_Doc.EndParagraph();
                        m_Doc.StartParagraph(paraProps);
                        break;
                    case SolveMode.OPTIMIZE_NORMAL:
                        m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("CalculationOptSimple")),
                            normaBigCyanStyle);
                        m_Doc.EndParagraph();
                        m_Doc.StartParagraph(paraProps);
                        m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("OptSimpleDescr")),
                            normaSubBigCyanStyle);
                        m_Doc.EndParagraph();
                        m_Doc.StartParagraph(paraProps);
                        break;
                    case SolveMode.VERIFY:
                    default:
                        m_Doc.AddTextRun(string.Format("{0} ", _resSvc.GetRepString("CalculationVerify")),
                            normaBigCyanStyle);
                        break;
                }

                // RatioG1 true prints the red "Failed" label and false prints the green "Success"
                // label, both in brackets after the mode text.
                if (Model.Results.RatioG1)
                {
                    m_Doc.AddTextRun(string.Format("({0}) ", _resSvc.GetRepString("Failed")), redBigStyle);
                }
                else
                {
                    m_Doc.AddTextRun(string.Format("({0}) ", _resSvc.GetRepString("Success")), greenBigStyle);
                }
                m_Doc.EndParagraph();

                LeaveLinesSpace(1);

                m_Doc.StartParagraph(paraProps);
                m_Doc.AddTextRun(string.Format("{0}: ", _resSvc.GetRepString("Project")), boldBigStyle);
                m_Doc.AddTextRun(Model.Name, normaBigStyle);
                m_Doc.EndParagraph();

                m_Doc.StartParagraph(paraProps);
                m_Doc.AddTextRun(string.Format("{0}: ", _resSvc.GetRepString("Template")), boldBigStyle);
                m_Doc.AddTextRun(GetTemplateName(Model.Template), normaBigStyle);
                m_Doc.EndParagraph();

                LeaveLinesSpace(1);

                // The structure image is read from the template folder under
                // Defaults.IMG_STRUCTURE_NAME; if the file is missing the load throws and the
                // whole page returns false.
                BitmapSource structureImage = new BitmapImage(new Uri(Path.Combine(_filesSvc.GetTemplFolderPath(),
                    Defaults.IMG_STRUCTURE_NAME), UriKind.Absolute));
                InlinePicture structurePicture = m_Doc.CreateInlinePicture(structureImage);
                structurePicture.Size = new System.Windows.Size(500, 230);
                m_Doc.StartParagraph(paraProps);
                m_Doc.AddInlinePicture(structurePicture);
                m_Doc.EndParagraph();

                // Geometry table: two columns, half the page width, centered on the page.
                AddTable(2, 50, ParagraphAlignment.Center);
                var rowProps = m_Doc.CreateTableRowProperties();
                rowProps.IsHeaderRow = true;

                // The first row is a header row whose single cell spans both columns.
                m_Doc.StartTableRow(rowProps);
                AddHeader(_resSvc.GetRepString("Geometry"), 2);
                m_Doc.EndTableRow();

                // Reset clears IsHeaderRow so the data rows below are ordinary rows.
                rowProps.Reset();
                m_Doc.StartTableRow(rowProps);
                // Each data row puts the label at 70 percent and the value at 30 percent of the
                // table width, both centered through paraProps.
                AddCell(_resSvc.GetRepString("Span"), 70, paraProps);
                // Lengths are formatted by Units.GetOutAccString with 3 passed as its last
                // argument, then suffixed with "m" through AddUnits; weight uses "kg" the same
                // way.
                AddCell((Units.GetOutAccString(Model.InternalLength, m_UseAmDigitRule, 3)).AddUnits("m"), 30, paraProps);
                m_Doc.EndTableRow();

                m_Doc.StartTableRow(rowProps);
                AddCell(_resSvc.GetRepString("Height"), 70, paraProps);
                AddCell((Units.GetOutAccString(Model.InternalHeigth, m_UseAmDigitRule, 3)).AddUnits("m"), 30, paraProps);
                m_Doc.EndTableRow();

                // The apex height row is written only when InternalD is positive and above
                // InternalHeigth; a zero or lower value leaves the table with one row fewer.
                if (Model.InternalD > 0 && Model.InternalD > Model.InternalHeigth)
                {
                    m_Doc.StartTableRow(rowProps);
                    AddCell(_resSvc.GetRepString("ApexHeight"), 70, paraProps);
                    AddCell((Units.GetOutAccString(Model.InternalD, m_UseAmDigitRule, 3)).AddUnits("m"), 30, paraProps);
                    m_Doc.EndTableRow();
                }

                m_Doc.StartTableRow(rowProps);
                AddCell(_resSvc.GetRepString("Panels"), 70, paraProps);
                AddCell(Model.Panels.ToString(), 30, paraProps);
                m_Doc.EndTableRow();

                m_Doc.StartTableRow(rowProps);
                AddCell(_resSvc.GetRepString("Bay"), 70, paraProps);
                AddCell((Units.GetOutAccString(Model.InternalBay, m_UseAmDigitRule, 3)).AddUnits("m"), 30, paraProps);
                m_Doc.EndTableRow();

                m_Doc.StartTableRow(rowProps);
                AddCell(_resSvc.GetRepString("Weight"), 70, paraProps);
                AddCell((Units.GetOutAccString(Model.Weight, m_UseAmDigitRule, 3)).AddUnits("kg"), 30, paraProps);
                m_Doc.EndTableRow();

                m_Doc.EndTable();

                // A counted blank line separates the table from the version and date lines.
                LeaveLinesSpace(1);

                m_Doc.StartParagraph(paraProps);
                m_Doc.AddTextRun(string.Format("{0}: ", _resSvc.GetRepString("Version")), boldStyle);
                m_Doc.AddTextRun(AppVersion, normalStyle);
                m_Doc.EndParagraph();

                m_Doc.StartParagraph(paraProps);
                m_Doc.AddTextRun(string.Format("{0}: ", _resSvc.GetRepString("Date")), boldStyle);
                m_Doc.AddTextRun(DateTime.Now.Date.ToString("dd/MM/yyyy"), normalStyle);
                m_Doc.EndParagraph();

                return true;
            }
            catch (Exception ex)
            {
                // As in CreatePageHeaderFooter, the error window appears only in debug mode and
                // callers otherwise see just false.
                if (_settSvc.IsDebugMode())
                {
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -Page1-", "", Errors.GetError(ex, true));
                }
                return false;
            }
        }

        #endregion
    }
}
