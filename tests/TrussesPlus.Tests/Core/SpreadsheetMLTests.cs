/*
 * Writes worksheet and drawing XML through the generated SpreadsheetMLMain and
 * DrawingMLSpreadsheetDrawing write methods, then reads it back through their read methods. Write
 * clones a part prototype over a memory stream and hands the test's action to Save; SaveCore
 * writes the root, runs the action and closes the root. Each Write* call opens an element and
 * leaves it open, so End must close them in nesting order. Read clones the prototype over the XML
 * and calls Load, which pushes a collector onto the ContextStack. The registered element callbacks
 * then read attributes and add a line or an object to that collector.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Infragistics.Documents.Core.Packaging;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Excel;
using Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Excel.PartManagers;
using Xunit;

namespace TrussesPlus.Tests.Core
{
    public class SpreadsheetMLTests
    {
        /// <summary>
        /// Main namespaces of the strict and transitional conformance classes; the first test
        /// expects the root in the one that matches the manager's class.
        /// </summary>
        private const string Strict = "http://purl.oclc.org/ooxml/spreadsheetml/main";
        private const string Transitional = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        // The worksheet the first test writes, in the namespace of the document's conformance class (NS).
        private const string Sheet =
            "<worksheet xmlns=\"NS\"><sheetViews><sheetView showGridLines=\"0\" tabSelected=\"1\" zoomScale=\"85\" workbookViewId=\"0\">" +
            "<pane xSplit=\"1\" ySplit=\"2\" topLeftCell=\"B3\" activePane=\"bottomRight\" state=\"frozen\" /></sheetView></sheetViews>" +
            "<sheetData><row r=\"1\" ht=\"20.25\" customHeight=\"1\">" +
            "<c r=\"A1\"><v>3.5</v></c><c r=\"B1\" s=\"2\" t=\"s\"><v>0</v></c><c r=\"C1\" t=\"b\"><v>1</v></c>" +
            "<c r=\"D1\" t=\"str\"><f>A1*2</f><v>7</v></c><c r=\"E1\" t=\"inlineStr\"><is><t>Truss_x005F_x0031_ T1</t></is></c>" +
            "</row></sheetData><mergeCells count=\"1\"><mergeCell ref=\"A2:C2\" /></mergeCells></worksheet>";

        [Theory]
        [InlineData(false, Transitional)]
        [InlineData(true, Strict)]
        public void Worksheet_elements_written_with_the_write_methods_read_back_the_same_in_the_documents_namespace(bool strict, string ns)
        {
            var manager = new TestExcelDocumentManager(strict ? ST_ConformanceClass.strict : ST_ConformanceClass.transitional);

            string xml = Write(manager, WorksheetPart.Instance, pm =>
            {
                SpreadsheetMLMain.WriteSheetViewsElement(pm);
                SpreadsheetMLMain.WriteSheetViewElement(pm, 0, showGridLinesValue: false, tabSelectedValue: true, zoomScaleValue: 85);
                SpreadsheetMLMain.WritePaneElement(pm, 1, 2, "B3", ST_Pane.bottomRight, ST_PaneState.frozen);
                // Closes pane, sheetView and sheetViews.
                End(pm, 3);
                SpreadsheetMLMain.WriteSheetDataElement(pm);
                SpreadsheetMLMain.WriteRowElement(pm, rValue: 1, htValue: 20.25, customHeightValue: true);
                SpreadsheetMLMain.WriteCElement(pm, "A1");
                SpreadsheetMLMain.WriteVElement(pm, "3.5");
                // Closes v and c; each cell with a value ends with these two closes.
                End(pm, 2);
                SpreadsheetMLMain.WriteCElement(pm, "B1", 2, ST_CellType.s);
                // The fast variant must produce the same v element as WriteVElement, since the
                // expected XML has only one form.
                SpreadsheetMLMain.WriteVElementFast(pm, "0");
                End(pm, 2);
                SpreadsheetMLMain.WriteCElement(pm, "C1", tValue: ST_CellType.b);
                SpreadsheetMLMain.WriteVElement(pm, "1");
                End(pm, 2);
                SpreadsheetMLMain.WriteCElement(pm, "D1", tValue: ST_CellType.str);
                SpreadsheetMLMain.WriteFElement(pm, "A1*2");
                // Closes f only, leaving c open, so that the cached value v becomes a sibling of
                // f.
                End(pm, 1);
                SpreadsheetMLMain.WriteVElement(pm, "7");
                End(pm, 2);
                SpreadsheetMLMain.WriteCElement(pm, "E1", tValue: ST_CellType.inlineStr);
                SpreadsheetMLMain.WriteIsElement(pm);
                // The text holds an _xHHHH_ sequence. The expected XML shows the writer escaping
                // its leading underscore as _x005F_, and the read side returns the text unchanged.
                SpreadsheetMLMain.WriteTElement(pm, "Truss_x0031_ T1");
                // Closes t, is, c, row and sheetData, in that order.
                End(pm, 5);
                SpreadsheetMLMain.WriteMergeCellsElement(pm, 1);
                SpreadsheetMLMain.WriteMergeCellElement(pm, "A2:C2");
                // Closes mergeCell and mergeCells; SaveCore closes the worksheet root.
                End(pm, 2);
            });

            // Normal removes whitespace differences but keeps attribute order. Each write method
            // must therefore emit its attributes in the order of the expected string, whatever the
            // order of its parameters; for example, workbookViewId is passed first but written
            // last.
            Assert.Equal(Normal(Sheet.Replace("NS", ns)), Normal(xml));
            // Cells written without s or t read back with the defaults 0 and n.
            Assert.Equal(new[]
            {
                "sheetView 0 tabSelected=True showGridLines=False zoom=85",
                "pane 1 2 B3 bottomRight frozen",
                "row 1 20.25 True",
                "c A1 0 n", "v 3.5",
                "c B1 2 s", "v 0",
                "c C1 0 b", "v 1",
                "c D1 0 str", "f A1*2", "v 7",
                "c E1 0 inlineStr", "t Truss_x0031_ T1",
                "mergeCells 1", "mergeCell A2:C2",
            }, Read(manager, WorksheetPart.Instance, xml));
        }

        [Fact]
        public void Attributes_left_at_their_defaults_are_not_written_and_read_back_as_the_defaults()
        {
            var manager = new TestExcelDocumentManager(ST_ConformanceClass.transitional);

            string xml = Write(manager, WorksheetPart.Instance, pm =>
            {
                // Only workbookViewId is given. Every other sheetView attribute and every pane
                // attribute stays at its default, so none of them may appear in the XML.
                SpreadsheetMLMain.WriteSheetViewElement(pm, 0);
                SpreadsheetMLMain.WritePaneElement(pm);
                End(pm, 2);
                SpreadsheetMLMain.WriteCElement(pm, "A1");
                End(pm, 1);
            });

            Assert.Equal(Normal("<worksheet xmlns=\"" + Transitional + "\"><sheetView workbookViewId=\"0\"><pane /></sheetView><c r=\"A1\" /></worksheet>"), Normal(xml));
            // The defaults read back as: tabSelected false, gridlines shown, zoom 100, pane splits
            // 0, an empty top-left cell, active pane topLeft and state split.
            Assert.Equal(new[]
            {
                "sheetView 0 tabSelected=False showGridLines=True zoom=100",
                "pane 0 0  topLeft split",
                "c A1 0 n",
            }, Read(manager, WorksheetPart.Instance, xml));
        }

        [Fact]
        public void Drawing_anchors_read_from_a_drawing_part_reach_their_own_visit_method()
        {
            var manager = new TestExcelDocumentManager(ST_ConformanceClass.transitional);

            string xml = Write(manager, DrawingPart.Instance, pm =>
            {
                // Three anchors, one of each kind, each ending with clientData. Only the first
                // sets fPrintsWithSheet, so the other two read back as True.
                DrawingMLSpreadsheetDrawing.WriteTwoCellAnchorElement(pm, ST_EditAs.oneCell);
                WriteMarker(pm, true, 1, 12700, 2, 0);
                WriteMarker(pm, false, 5, 0, 10, 25400);
                DrawingMLSpreadsheetDrawing.WriteClientDataElement(pm, fPrintsWithSheetValue: false);
                // Closes clientData and the two-cell anchor.
                End(pm, 2);
                DrawingMLSpreadsheetDrawing.WriteOneCellAnchorElement(pm);
                WriteMarker(pm, true, 3, 0, 4, 0);
                DrawingMLSpreadsheetDrawing.WriteExtElement(pm, new ST_PositiveCoordinate(3000), new ST_PositiveCoordinate(4000));
                End(pm, 1);
                DrawingMLSpreadsheetDrawing.WriteClientDataElement(pm);
                End(pm, 2);
                DrawingMLSpreadsheetDrawing.WriteAbsoluteAnchorElement(pm);
                DrawingMLSpreadsheetDrawing.WritePosElement(pm, 100, 200);
                End(pm, 1);
                DrawingMLSpreadsheetDrawing.WriteExtElement(pm, new ST_PositiveCoordinate(500), new ST_PositiveCoordinate(600));
                // Closes ext. The absolute anchor holds pos and ext directly, with no marker.
                End(pm, 1);
                DrawingMLSpreadsheetDrawing.WriteClientDataElement(pm);
                End(pm, 2);
            });

            // Load returns the List<EG_Anchor> that DrawingPart.Load pushed, filled in document
            // order.
            var anchors = (List<EG_Anchor>)DrawingPart.Instance.CloneForSerialization(manager, Stream(xml)).Load();
            // Each anchor is described by visiting it, so an element loaded as the wrong CT_* type
            // would show up as a wrong prefix.
            Assert.Equal(new[]
            {
                "two-cell oneCell from 1,12700 2,0 to 5,0 10,25400 prints=False",
                "one-cell from 3,0 4,0 ext 3000x4000 prints=True",
                "absolute at 100,200 ext 500x600 prints=True",
            }, anchors.Select(a => a.Accept(new AnchorDescriber())));
        }

        /// <summary>
        /// Writes a from or to marker with its four children. Each child is closed at once, and the
        /// final End closes both rowOff and the marker.
        /// </summary>
        private static void WriteMarker(XmlPartManagerBase pm, bool from, int col, long colOff, int row, long rowOff)
        {
            if (from)
                DrawingMLSpreadsheetDrawing.WriteFromElement(pm);
            else
                DrawingMLSpreadsheetDrawing.WriteToElement(pm);
            DrawingMLSpreadsheetDrawing.WriteColElement(pm, col);
            End(pm, 1);
            DrawingMLSpreadsheetDrawing.WriteColOffElement(pm, colOff);
            End(pm, 1);
            DrawingMLSpreadsheetDrawing.WriteRowElement(pm, row);
            End(pm, 1);
            DrawingMLSpreadsheetDrawing.WriteRowOffElement(pm, rowOff);
            End(pm, 2);
        }

        /// <summary>
        /// Closes count open elements on the part's XmlWriteManager, innermost first.
        /// </summary>
        private static void End(XmlPartManagerBase pm, int count)
        {
            for (int i = 0; i < count; i++)
                pm.XmlWriteManager.WriteEndElement();
        }

        /// <summary>
        /// Reparses the XML and prints it without indentation, so both sides compare in the same
        /// text form.
        /// </summary>
        private static string Normal(string xml) => XElement.Parse(xml).ToString(SaveOptions.DisableFormatting);

        private static MemoryStream Stream(string xml) => new MemoryStream(Encoding.UTF8.GetBytes(xml));

        /// <summary>
        /// Clones the shared prototype over a new stream, so each call writes its own part; content
        /// reaches SaveCore as its context object.
        /// </summary>
        private static string Write(OfficeDocumentManager manager, XmlPartManagerBase prototype, Action<XmlPartManagerBase> content)
        {
            var stream = new MemoryStream();
            prototype.CloneForSerialization(manager, stream).Save(content);
            // The part is written as UTF-8, so it is decoded with the same encoding.
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private static List<string> Read(OfficeDocumentManager manager, XmlPartManagerBase prototype, string xml)
        {
            // The result is whatever Load returns; for WorksheetPart that is its list of lines.
            return (List<string>)prototype.CloneForSerialization(manager, Stream(xml)).Load();
        }

        /// <summary>
        /// Turns each anchor kind into one line, reading the object graph that DrawingPart's
        /// callbacks built; the visitor argument is not used.
        /// </summary>
        private sealed class AnchorDescriber : IEG_AnchorVisitor<object, string>
        {
            public string VisitCT_TwoCellAnchor(CT_TwoCellAnchor value, object argument) =>
                $"two-cell {value.EditAs} from {Marker(value.From)} to {Marker(value.To)} prints={value.ClientData.FPrintsWithSheet}";

            public string VisitCT_OneCellAnchor(CT_OneCellAnchor value, object argument) =>
                $"one-cell from {Marker(value.From)} ext {Size(value.Ext)} prints={value.ClientData.FPrintsWithSheet}";

            public string VisitCT_AbsoluteAnchor(CT_AbsoluteAnchor value, object argument) =>
                $"absolute at {value.Pos.X.GetEmus()},{value.Pos.Y.GetEmus()} ext {Size(value.Ext)} prints={value.ClientData.FPrintsWithSheet}";

            /// <summary>
            /// Offsets print as EMUs, giving the form col,colOff row,rowOff.
            /// </summary>
            private static string Marker(CT_Marker m) => $"{m.Col},{m.ColOff.GetEmus()} {m.Row},{m.RowOff.GetEmus()}";

            private static string Size(CT_PositiveSize2D s) => $"{s.CX.GetEmus()}x{s.CY.GetEmus()}";
        }

        /// <summary>
        /// Minimal document manager that carries the conformance class the part managers consult.
        /// SaveCore throws, because only individual parts are written here.
        /// </summary>
        private sealed class TestExcelDocumentManager : ExcelDocumentManager
        {
            public TestExcelDocumentManager(ST_ConformanceClass conformance) : base(PackageFactory.Instance, null, false, conformance)
            {
                // Initialize runs in the constructor, before any part is cloned against this
                // manager.
                Initialize();
            }

            protected override void SaveCore() => throw new NotSupportedException();
        }

        // A worksheet part: written by the action given as its data under a worksheet root; read into one line per element.
        private sealed class WorksheetPart : WorksheetPartManager
        {
            /// <summary>
            /// Shared prototype whose constructor registers every callback; the tests clone it for
            /// each stream.
            /// </summary>
            public static readonly WorksheetPart Instance = new WorksheetPart();

            private WorksheetPart()
            {
                // The root and the c element are keyed by strict-namespace names. The transitional
                // case still expects c lines, so reading a transitional document must reach these
                // keys too.
                RegisterOnElementLoadedCallback(Strict + "/worksheet", pm => { });
                // Container elements get empty callbacks, so they add no line.
                RegisterOnElementLoadedCallback(SpreadsheetMLMain.sheetViews, pm => { });
                RegisterOnElementLoadedCallback(SpreadsheetMLMain.sheetView, pm =>
                {
                    // Keeps only the view id, showGridLines, tabSelected and zoomScale; the other
                    // out values are discarded.
                    SpreadsheetMLMain.ReadSheetViewElement(pm, out uint id, out _, out _, out bool gridLines, out _, out _, out _, out bool tabSelected,
                        out _, out _, out _, out _, out _, out _, out _, out uint zoom, out _, out _, out _);
                    Add(pm, $"sheetView {id} tabSelected={tabSelected} showGridLines={gridLines} zoom={zoom}");
                });
                RegisterOnElementLoadedCallback(SpreadsheetMLMain.pane, pm =>
                {
                    SpreadsheetMLMain.ReadPaneElement(pm, out double x, out double y, out string topLeft, out ST_Pane active, out ST_PaneState state);
                    Add(pm, $"pane {x} {y} {topLeft} {active} {state}");
                });
                RegisterOnElementLoadedCallback(SpreadsheetMLMain.sheetData, pm => { });
                RegisterOnElementLoadedCallback(SpreadsheetMLMain.row, pm =>
                {
                    SpreadsheetMLMain.ReadRowElement(pm, out uint? r, out _, out _, out _, out double? ht, out _, out bool customHeight, out _, out _, out _, out _, out _);
                    // Invariant formatting prints 20.25 with a dot in any current culture, which
                    // the expected line needs.
                    Add(pm, FormattableString.Invariant($"row {r} {ht} {customHeight}"));
                });
                RegisterOnElementLoadedCallback(Strict + "/c", pm =>
                {
                    SpreadsheetMLMain.ReadCElement(pm, out string r, out uint s, out ST_CellType t, out _, out _, out _);
                    Add(pm, $"c {r} {s} {t}");
                });
                RegisterOnElementLoadedCallback(SpreadsheetMLMain.v, pm => { SpreadsheetMLMain.ReadVElement(pm, out string v); Add(pm, "v " + v); });
                RegisterOnElementLoadedCallback(SpreadsheetMLMain.f, pm =>
                {
                    SpreadsheetMLMain.ReadFElement(pm, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out string f);
                    Add(pm, "f " + f);
                });
                // is adds no line; its text is reported by the nested t element.
                RegisterOnElementLoadedCallback(SpreadsheetMLMain._is, pm => SpreadsheetMLMain.ReadIsElement(pm));
                RegisterOnElementLoadedCallback(SpreadsheetMLMain.t, pm => { SpreadsheetMLMain.ReadTElement(pm, out string t); Add(pm, "t " + t); });
                RegisterOnElementLoadedCallback(SpreadsheetMLMain.mergeCells, pm => { SpreadsheetMLMain.ReadMergeCellsElement(pm, out uint? count); Add(pm, $"mergeCells {count}"); });
                RegisterOnElementLoadedCallback(SpreadsheetMLMain.mergeCell, pm => { SpreadsheetMLMain.ReadMergeCellElement(pm, out string r); Add(pm, "mergeCell " + r); });
            }

            /// <summary>
            /// Appends to the List&lt;string&gt; that Load pushed onto the context stack, so the
            /// callbacks work only during a Load started through this class.
            /// </summary>
            private static void Add(XmlPartManagerBase pm, string line) => pm.ContextStack.Get<List<string>>().Add(line);

            public override object Load()
            {
                // The list is pushed before base.Load, so every callback can find it.
                ContextStack.Push(new List<string>());
                return base.Load();
            }

            protected override void SaveCore(object context)
            {
                // The root namespace follows the manager's conformance class; this is what
                // separates the two cases of the first test.
                XmlWriteManager.WriteStartElement(null, "worksheet", SpreadsheetMLMain.Instance.GetNamespaceUri(DocumentManager.Conformance));
                ((Action<XmlPartManagerBase>)context)(this);
                XmlWriteManager.WriteEndElement();
            }
        }

        // A drawing part: anchors written by the action given as its data under xdr:wsDr; read into CT_* anchors.
        private sealed class DrawingPart : DrawingPartManager
        {
            public static readonly DrawingPart Instance = new DrawingPart();

            private DrawingPart()
            {
                // The wsDr root is read by its generated read method; the callbacks below collect
                // the anchors.
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.wsDr, pm => DrawingMLSpreadsheetDrawing.ReadWsDrElement(pm));
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.twoCellAnchor, pm =>
                {
                    DrawingMLSpreadsheetDrawing.ReadTwoCellAnchorElement(pm, out ST_EditAs editAs);
                    // editAs is the only attribute read from the two-cell anchor.
                    Add(pm, new CT_TwoCellAnchor { EditAs = editAs });
                });
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.oneCellAnchor, pm => Add(pm, new CT_OneCellAnchor()));
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.absoluteAnchor, pm => Add(pm, new CT_AbsoluteAnchor()));
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.from, pm =>
                {
                    var marker = new CT_Marker();
                    // from occurs in both two-cell and one-cell anchors. When the current context
                    // is not a two-cell anchor it must be a one-cell anchor, or Get fails.
                    if (pm.ContextStack.Current is CT_TwoCellAnchor twoCell)
                        twoCell.From = marker;
                    else
                        pm.ContextStack.Get<CT_OneCellAnchor>().From = marker;
                    // The marker is pushed so that the col, colOff, row and rowOff callbacks write
                    // into it.
                    pm.ContextStack.Push(marker);
                });
                // to occurs only in two-cell anchors. The new marker is stored as To and pushed in
                // the same expression.
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.to, pm => pm.ContextStack.Push(pm.ContextStack.Get<CT_TwoCellAnchor>().To = new CT_Marker()));
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.col, pm => { DrawingMLSpreadsheetDrawing.ReadColElement(pm, out int v); pm.ContextStack.Get<CT_Marker>().Col = v; });
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.colOff, pm => { DrawingMLSpreadsheetDrawing.ReadColOffElement(pm, out ST_Coordinate v); pm.ContextStack.Get<CT_Marker>().ColOff = v; });
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.row, pm => { DrawingMLSpreadsheetDrawing.ReadRowElement(pm, out int v); pm.ContextStack.Get<CT_Marker>().Row = v; });
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.rowOff, pm => { DrawingMLSpreadsheetDrawing.ReadRowOffElement(pm, out ST_Coordinate v); pm.ContextStack.Get<CT_Marker>().RowOff = v; });
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.ext, pm =>
                {
                    DrawingMLSpreadsheetDrawing.ReadExtElement(pm, out ST_PositiveCoordinate cx, out ST_PositiveCoordinate cy);
                    var ext = new CT_PositiveSize2D { CX = cx, CY = cy };
                    // The one-cell anchor must be at the top of the stack when its ext is read.
                    // The expected ext 3000x4000 therefore requires the marker pushed by from to
                    // be off the top by then.
                    if (pm.ContextStack.Current is CT_OneCellAnchor oneCell)
                        oneCell.Ext = ext;
                    else
                        pm.ContextStack.Get<CT_AbsoluteAnchor>().Ext = ext;
                });
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.pos, pm =>
                {
                    DrawingMLSpreadsheetDrawing.ReadPosElement(pm, out ST_Coordinate x, out ST_Coordinate y);
                    pm.ContextStack.Get<CT_AbsoluteAnchor>().Pos = new CT_Point2D { X = x, Y = y };
                });
                RegisterOnElementLoadedCallback(DrawingMLSpreadsheetDrawing.clientData, pm =>
                {
                    DrawingMLSpreadsheetDrawing.ReadClientDataElement(pm, out bool locks, out bool prints);
                    // Get<EG_Anchor> finds whichever anchor kind is on the stack, so one callback
                    // serves all three.
                    pm.ContextStack.Get<EG_Anchor>().ClientData = new CT_AnchorClientData { FLocksWithSheet = locks, FPrintsWithSheet = prints };
                });
            }

            /// <summary>
            /// Records the anchor in the result list and pushes it, so that the callbacks of its
            /// children can reach it.
            /// </summary>
            private static void Add(XmlPartManagerBase pm, EG_Anchor anchor)
            {
                pm.ContextStack.Get<List<EG_Anchor>>().Add(anchor);
                pm.ContextStack.Push(anchor);
            }

            public override object Load()
            {
                // Pushed before base.Load so the anchor callbacks find the list; the test casts
                // Load's result to this list type.
                ContextStack.Push(new List<EG_Anchor>());
                return base.Load();
            }

            protected override void SaveCore(object context)
            {
                // WriteWsDrElement opens the root, and the WriteEndElement after the action closes
                // it.
                DrawingMLSpreadsheetDrawing.WriteWsDrElement(this);
                ((Action<XmlPartManagerBase>)context)(this);
                XmlWriteManager.WriteEndElement();
            }
        }
    }
}
