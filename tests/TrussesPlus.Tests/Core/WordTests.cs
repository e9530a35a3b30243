/*
 * Checks the Word field-code parser and a document built through WordDocumentWriter. Field codes
 * are parsed into typed fields and printed back in a normal form. Write builds a cover section,
 * then a body section with a header, footer and table, into a temp file. The second test opens
 * that file with System.IO.Packaging, follows relationships from the package to the main part and
 * from there to the header, footer and header image, and inspects their XML.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Linq;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Word;
using Infragistics.Documents.Word;
using TrussesPlus.Tests.Services;
using Xunit;

namespace TrussesPlus.Tests.Core
{
    public class WordTests
    {
        /// <summary>
        /// Namespaces of WordprocessingML, relationship ids and DrawingML, plus the prefix of
        /// relationship type names, to which Target appends the last segment.
        /// </summary>
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        private const string Relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";

        [Fact]
        public void Field_codes_parse_into_their_fields_with_their_switches_and_print_back()
        {
            // Quoted arguments lose their quotes; \o gives the screen tip and \t the target frame.
            // This code prints back unchanged.
            var link = Assert.IsType<HyperlinkField>(FieldParser.Parse(@"HYPERLINK ""http://example.com/truss"" \o ""Truss report"" \t _blank"));
            Assert.Equal("http://example.com/truss", link.Uri);
            Assert.Equal("Truss report", link.ScreenTip);
            Assert.Equal("_blank", link.TargetFrame);
            Assert.Equal(@"HYPERLINK ""http://example.com/truss"" \o ""Truss report"" \t _blank", link.ToString());

            // In the verbatim string the path has doubled backslashes, which the field code treats
            // as escapes, so PictureLocation holds single ones.
            var picture = Assert.IsType<IncludePictureField>(FieldParser.Parse(@"INCLUDEPICTURE ""C:\\img\\t1.png"" \d \* MERGEFORMAT"));
            Assert.Equal(@"C:\img\t1.png", picture.PictureLocation);
            Assert.True(picture.ExcludeGraphicsData);
            Assert.Equal(FormattingType.GeneralMergeFormat, picture.FormattingType);
            // Printing puts the \* format switch before \d, so the output differs from the input
            // only in the order of the switches.
            Assert.Equal(@"INCLUDEPICTURE ""C:\\img\\t1.png"" \* MERGEFORMAT \d", picture.ToString());

            // The two spaces before the switch collapse to one when printed.
            Assert.Equal(@"SHAPE \* MERGEFORMAT", Assert.IsType<ShapeField>(FieldParser.Parse(@"SHAPE  \* MERGEFORMAT")).ToString());

            // fields of the other categories are not supported
            Assert.Null(FieldParser.Parse(@"PAGE \* Arabic"));
        }

        [Fact]
        public void A_document_written_through_the_writer_holds_its_sections_tables_header_and_footer()
        {
            // The temp file is deleted in the finally block, whether or not the assertions pass.
            string file = TestData.TempFile(".docx");
            try
            {
                Write(file);

                using (Package package = Package.Open(file, FileMode.Open, FileAccess.Read))
                {
                    // The main part is the target of the single package-level officeDocument
                    // relationship.
                    PackagePart main = Target(package, null, "officeDocument");
                    Assert.Equal("application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml", main.ContentType);
                    XElement body = Xml(main).Element(W + "body");

                    // the cover's paragraphs: runs with their fonts; the first section ends in the last one
                    XElement[] paragraphs = body.Elements(W + "p").ToArray();
                    // The first paragraph holds two runs, and only the first was given the font,
                    // so its rPr is the one checked.
                    Assert.Equal(new[] { "Project: ", "T1" }, paragraphs[0].Descendants(W + "t").Select(t => t.Value));
                    XElement font = paragraphs[0].Element(W + "r").Element(W + "rPr");
                    Assert.Equal("Calibri", font.Element(W + "rFonts").Attribute(W + "ascii").Value);
                    Assert.NotNull(font.Element(W + "b"));
                    // With Unit set to Point, the 14-point font size is written in half points: 14
                    // × 2 = 28.
                    Assert.Equal("28", Val(font.Element(W + "sz")));
                    Assert.Equal("subscript", Val(font.Element(W + "vertAlign")));
                    Assert.Equal("center", Val(paragraphs[0].Element(W + "pPr").Element(W + "jc")));
                    Assert.NotNull(paragraphs[1].Element(W + "r").Element(W + "br"));
                    // DefineSection after the cover writes the section properties into the cover's
                    // last paragraph. That section has no header, because the header and footer
                    // were added after it.
                    XElement cover = paragraphs[1].Element(W + "pPr").Element(W + "sectPr");
                    Assert.Empty(cover.Elements(W + "headerReference"));

                    // the table: a header row with a cell over both columns, then a shaded cell
                    XElement table = body.Element(W + "tbl");
                    // Percentages are written in fiftieths of a percent, so the table's 50 becomes
                    // 50 × 50 = 2500.
                    Assert.Equal(new[] { "2500", "pct" }, Attributes(table.Element(W + "tblPr").Element(W + "tblW"), "w", "type"));
                    Assert.Equal(2, table.Element(W + "tblGrid").Elements(W + "gridCol").Count());
                    XElement[] rows = table.Elements(W + "tr").ToArray();
                    Assert.NotNull(rows[0].Element(W + "trPr").Element(W + "tblHeader"));
                    // Reset on the row properties after the first row leaves the second row with
                    // no trPr at all.
                    Assert.Null(rows[1].Element(W + "trPr"));
                    Assert.Equal("2", Val(rows[0].Element(W + "tc").Element(W + "tcPr").Element(W + "gridSpan")));
                    XElement shaded = rows[1].Elements(W + "tc").Last().Element(W + "tcPr");
                    Assert.Equal(new[] { "clear", "D3D3D3" }, Attributes(shaded.Element(W + "shd"), "val", "fill"));
                    // The shaded cell's 70 percent width becomes 70 × 50 = 3500.
                    Assert.Equal(new[] { "3500", "pct" }, Attributes(shaded.Element(W + "tcW"), "w", "type"));

                    // the second section, the body's: its header and footer are parts of their own
                    XElement last = body.Elements().Last();
                    // The body's own section is the last child of the body and holds the header
                    // and footer references.
                    Assert.Equal(W + "sectPr", last.Name);
                    // A paragraph sits between the final table and sectPr, although Write adds
                    // none after EndTable.
                    Assert.Equal(W + "p", last.ElementsBeforeSelf().Last().Name);
                    XElement headerReference = last.Element(W + "headerReference");
                    Assert.Equal("default", headerReference.Attribute(W + "type").Value);
                    // The header and footer are found through the main part's relationships, using
                    // the ids in their references.
                    PackagePart header = Target(package, main, "header", headerReference.Attribute(R + "id").Value);
                    Assert.Equal("application/vnd.openxmlformats-officedocument.wordprocessingml.header+xml", header.ContentType);
                    PackagePart footer = Target(package, main, "footer", last.Element(W + "footerReference").Attribute(R + "id").Value);
                    Assert.Equal("application/vnd.openxmlformats-officedocument.wordprocessingml.footer+xml", footer.ContentType);

                    // the header's picture is an image part of the header
                    XElement hdr = Xml(header);
                    Assert.Equal(W + "hdr", hdr.Name);
                    Assert.Equal("Version 1.0", hdr.Descendants(W + "t").Single().Value);
                    string embed = hdr.Descendants(A + "blip").Single().Attribute(R + "embed").Value;
                    // The image is related from the header part, not from the main part.
                    PackagePart image = Target(package, header, "image", embed);
                    Assert.Equal("image/png", image.ContentType);
                    // The image part keeps the Png bytes unchanged.
                    Assert.Equal(Png, ReadAll(image));

                    // the footer: the PAGE field in a table, and a paragraph after it
                    XElement ftr = Xml(footer);
                    // The PAGE field is a complex field: begin and separate fldChar runs around
                    // the instruction text, then end.
                    Assert.Equal(new[] { "begin", "separate", "end" }, ftr.Descendants(W + "fldChar").Select(f => f.Attribute(W + "fldCharType").Value));
                    Assert.Equal(@" PAGE \* Arabic ", ftr.Descendants(W + "instrText").Single().Value);
                    Assert.Equal(new[] { W + "tbl", W + "p" }, ftr.Elements().Select(e => e.Name));
                    // TableBorderSides.None writes each of the four cell borders as nil.
                    Assert.Equal(new[] { "nil", "nil", "nil", "nil" }, ftr.Descendants(W + "tcBorders").Single().Elements().Select(Val));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Image data for the header picture, compared back byte for byte.
        /// </summary>
        private static readonly byte[] Png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 1, 2, 3 };

        // what the report writes: a cover page, its section, then a header and footer for the body and a table
        private static void Write(string file)
        {
            WordDocumentWriter doc = WordDocumentWriter.Create(file);
            // Sizes given below, such as the font's 14, are taken in points.
            doc.Unit = UnitOfMeasurement.Point;
            doc.StartDocument();

            Font font = doc.CreateFont();
            font.Name = "Calibri";
            font.Size = 14;
            font.Bold = true;
            font.Effects.VerticalAlignment = FontVerticalAlignment.Subscript;
            ParagraphProperties center = doc.CreateParagraphProperties();
            center.Alignment = ParagraphAlignment.Center;
            doc.StartParagraph(center);
            doc.AddTextRun("Project: ", font);
            doc.AddTextRun("T1");
            doc.EndParagraph();
            // The same properties object is reset and reused for the paragraph that holds the line
            // break.
            center.Reset();
            doc.StartParagraph(center);
            doc.AddNewLine();
            doc.EndParagraph();
            // Ends the first section after the cover; everything written after this belongs to the
            // body's section.
            doc.DefineSection(doc.CreateSectionProperties());

            // Only the all-pages header and footer are requested, so the first-page header writer
            // is null.
            SectionHeaderFooterWriterSet set = doc.AddSectionHeaderFooter(SectionHeaderFooterParts.HeaderAllPages | SectionHeaderFooterParts.FooterAllPages);
            Assert.Null(set.HeaderWriterFirstPageOnly);
            WordHeaderFooterWriter header = set.HeaderWriterAllPages;
            // Open and Close bracket the header's content; the footer is written the same way
            // afterwards.
            header.Open();
            header.StartParagraph();
            header.AddAnchoredPicture(new AnchoredPicture(Png, 50, 22));
            header.AddTextRun("Version 1.0");
            header.EndParagraph();
            header.Close();

            WordHeaderFooterWriter footer = set.FooterWriterAllPages;
            TableCellProperties noBorders = doc.CreateTableCellProperties();
            noBorders.BorderProperties.Sides = TableBorderSides.None;
            footer.Open();
            // The footer holds a one-column table whose single borderless cell contains the page
            // number.
            footer.StartTable(1, doc.CreateTableProperties());
            footer.StartTableRow();
            footer.StartTableCell(noBorders);
            footer.StartParagraph();
            footer.AddPageNumberField(PageNumberFieldFormat.ArabicNumber, font);
            footer.EndParagraph();
            footer.EndTableCell();
            footer.EndTableRow();
            footer.EndTable();
            footer.Close();

            TableProperties table = doc.CreateTableProperties();
            table.PreferredWidthAsPercentage = 50;
            TableRowProperties headerRow = doc.CreateTableRowProperties();
            headerRow.IsHeaderRow = true;
            TableCellProperties spanned = doc.CreateTableCellProperties();
            spanned.ColumnSpan = 2;
            TableCellProperties shaded = doc.CreateTableCellProperties();
            shaded.BackColorValue = ST_HexColor.Parse("D3D3D3");  // BackColor = Colors.LightGray
            shaded.PreferredWidthAsPercentage = 70;
            // Two grid columns; the first row's single cell spans both.
            doc.StartTable(2, table);
            doc.StartTableRow(headerRow);
            Cell(doc, spanned, "Geometry");
            doc.EndTableRow();
            // Reset before the second row, so that row is written without header-row properties.
            headerRow.Reset();
            doc.StartTableRow(headerRow);
            Cell(doc, doc.CreateTableCellProperties(), "Span");
            Cell(doc, shaded, "20 m");
            doc.EndTableRow();
            doc.EndTable();

            doc.EndDocument();
            doc.Close();
        }

        /// <summary>
        /// Writes one cell holding one paragraph with one text run.
        /// </summary>
        private static void Cell(WordDocumentWriter doc, TableCellProperties properties, string text)
        {
            doc.StartTableCell(properties);
            doc.StartParagraph();
            doc.AddTextRun(text);
            doc.EndParagraph();
            doc.EndTableCell();
        }

        /// <summary>
        /// Without a source, takes the single package-level relationship of the type; with a
        /// source, takes that part's relationship with the given id. The type is checked, then the
        /// target URI is resolved against the package root or the source part's URI.
        /// </summary>
        private static PackagePart Target(Package package, PackagePart source, string type, string id = null)
        {
            PackageRelationship relationship = source == null
                ? package.GetRelationshipsByType(Relationships + type).Single()
                : source.GetRelationship(id);
            Assert.Equal(Relationships + type, relationship.RelationshipType);
            return package.GetPart(PackUriHelper.ResolvePartUri(source == null ? new Uri("/", UriKind.Relative) : source.Uri, relationship.TargetUri));
        }

        /// <summary>
        /// Returns the root element of the part's XML.
        /// </summary>
        private static XElement Xml(PackagePart part)
        {
            using (Stream stream = part.GetStream())
                return XDocument.Load(stream).Root;
        }

        /// <summary>
        /// Copies the part's stream into memory and returns its bytes.
        /// </summary>
        private static byte[] ReadAll(PackagePart part)
        {
            using (var stream = new MemoryStream())
            {
                using (Stream partStream = part.GetStream())
                    partStream.CopyTo(stream);
                return stream.ToArray();
            }
        }

        private static string Val(XElement element) => element.Attribute(W + "val").Value;

        /// <summary>
        /// Reads the named attributes, all in the WordprocessingML namespace, in the order given.
        /// </summary>
        private static string[] Attributes(XElement element, params string[] names) => names.Select(n => element.Attribute(W + n).Value).ToArray();
    }
}
