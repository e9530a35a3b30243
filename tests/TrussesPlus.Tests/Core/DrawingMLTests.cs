/*
 * Tests that DrawingML content (an a:graphic holding a shape and a picture) loads into its typed
 * element objects and saves back to equivalent XML, and how bad attribute values are handled. For
 * each load or save, a test part is cloned onto a memory stream. Its Load registers the drawing
 * load callbacks, and its SaveCore writes the graphic. The manager supplies a spreadsheet drawing
 * namespace for the shape elements. Round trips compare elements and attributes after namespace
 * declarations are removed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Infragistics.Documents.Core.Packaging;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Xunit;

namespace TrussesPlus.Tests.Core
{
    public class DrawingMLTests
    {
        // a:graphic holding a shape and a picture, as the Save methods write it
        private const string Fragment =
            "<a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">" +
            "<a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">" +
            "<xdr:sp xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\">" +
            "<xdr:nvSpPr><xdr:cNvPr id=\"2\" name=\"Node 1\" /><xdr:cNvSpPr /></xdr:nvSpPr>" +
            "<xdr:spPr>" +
            "<a:xfrm><a:off x=\"100\" y=\"200\" /><a:ext cx=\"3000\" cy=\"4000\" /></a:xfrm>" +
            "<a:prstGeom prst=\"ellipse\"><a:avLst /></a:prstGeom>" +
            "<a:solidFill><a:schemeClr val=\"accent2\"><a:lumMod val=\"75000\" /><a:alpha val=\"50000\" /></a:schemeClr></a:solidFill>" +
            "</xdr:spPr>" +
            "<xdr:txBody><a:bodyPr anchor=\"ctr\" /><a:p><a:r><a:rPr lang=\"en-GB\" sz=\"1100\" b=\"1\" /><a:t>N1</a:t></a:r></a:p></xdr:txBody>" +
            "</xdr:sp>" +
            "<xdr:pic xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" macro=\"\">" +
            "<xdr:nvPicPr><xdr:cNvPr id=\"3\" name=\"Truss\" /><xdr:cNvPicPr /></xdr:nvPicPr>" +
            "<xdr:blipFill><a:blip xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:embed=\"rId5\" />" +
            "<a:stretch><a:fillRect /></a:stretch></xdr:blipFill>" +
            "<xdr:spPr><a:prstGeom prst=\"rect\"><a:avLst /></a:prstGeom></xdr:spPr>" +
            "</xdr:pic>" +
            "</a:graphicData>" +
            "</a:graphic>";

        [Fact]
        public void A_drawing_loads_into_its_elements_and_saves_back_the_same()
        {
            TestDocumentManager manager = CreateManager();
            CT_GraphicalObject graphic = Load(manager, Fragment);

            Assert.Equal("http://schemas.openxmlformats.org/drawingml/2006/picture", graphic.GraphicData.Uri);
            // Content comes in document order, named by strict element names even though the
            // fragment uses the transitional namespace.
            Assert.Equal(new[] { SpreadsheetDrawing.Instance.sp, SpreadsheetDrawing.Instance.pic },
                graphic.GraphicData.ContentByStrictElementName.Select(c => c.Item1));

            // Each entry pairs an element name with its object, and Item2 holds the typed element.
            var shape = (CT_Shape)graphic.GraphicData.ContentByStrictElementName[0].Item2;
            Assert.Equal("Node 1", shape.NvSpPr.CNvPr.Name);
            Assert.Equal(2u, (uint)shape.NvSpPr.CNvPr.Id);
            // Offsets and extents are in EMUs, taken as written.
            Assert.Equal(100, shape.SpPr.Xfrm.Offset.X.GetEmus());
            Assert.Equal(4000, (long)shape.SpPr.Xfrm.Extents.CY);
            Assert.Equal(ST_ShapeType.ellipse, ((CT_PresetGeometry2D)shape.SpPr.Geom).Prst);
            var color = (CT_SchemeColor)((CT_SolidFillProperties)shape.SpPr.Fill).Value;
            Assert.Equal(ST_SchemeColorVal.accent2, color.Value);
            // lumMod and alpha are stored in thousandths of a percent: 75000 / 1000 = 75 and 50000
            // / 1000 = 50.
            Assert.Equal(75, (double)Assert.IsType<ColorTransform_LumMod>(color.ColorTransforms[0]).Value);
            Assert.Equal(50, (double)Assert.IsType<ColorTransform_Alpha>(color.ColorTransforms[1]).Value);
            Assert.Equal(ST_TextAnchoringType.ctr, shape.TxBody.BodyProperties.Anchor);
            var run = (CT_RegularTextRun)shape.TxBody.P.Single().R.Single();
            Assert.Equal("N1", run.T);
            Assert.Equal("en-GB", run.RPr.Lang);
            // sz is kept as written, and b="1" reads as true.
            Assert.Equal(1100, run.RPr.Sz);
            Assert.True(run.RPr.B);

            var picture = (CT_Picture)graphic.GraphicData.ContentByStrictElementName[1].Item2;
            Assert.Equal("Truss", picture.NvPicPr.CNvPr.Name);
            Assert.Equal("rId5", picture.BlipFill.Blip.Embed);
            Assert.IsType<CT_StretchInfoProperties>(picture.BlipFill.FillMode);
            Assert.Equal(ST_ShapeType.rect, ((CT_PresetGeometry2D)picture.SpPr.Geom).Prst);

            // The save must reproduce every element and attribute; only where namespaces are
            // declared may differ.
            Assert.True(XNode.DeepEquals(Canonical(Fragment), Canonical(Save(manager, graphic))));
        }

        [Fact]
        public void An_unknown_value_reads_as_the_readers_default_and_a_malformed_one_stops_the_load()
        {
            TestDocumentManager manager = CreateManager();

            // 'truss' and 'accent9' are not valid enumeration values, so they read as the reader's
            // defaults, line and bg1, without stopping the load.
            CT_GraphicalObject graphic = Load(manager, Fragment.Replace("prst=\"ellipse\"", "prst=\"truss\"").Replace("\"accent2\"", "\"accent9\""));
            var shape = (CT_Shape)graphic.GraphicData.ContentByStrictElementName[0].Item2;
            Assert.Equal(ST_ShapeType.line, ((CT_PresetGeometry2D)shape.SpPr.Geom).Prst);
            Assert.Equal(ST_SchemeColorVal.bg1, ((CT_SchemeColor)((CT_SolidFillProperties)shape.SpPr.Fill).Value).Value);

            // A value that cannot parse as a percentage throws, and the message names the
            // ST_Percentage type.
            FormatException error = Assert.Throws<FormatException>(() => Load(manager, Fragment.Replace("\"75000\"", "\"75x\"")));
            Assert.Contains("ST_Percentage", error.Message);
        }

        private static TestDocumentManager CreateManager()
        {
            var manager = new TestDocumentManager();
            // Initialize runs before any part is cloned from this manager.
            manager.Initialize();
            return manager;
        }

        private static CT_GraphicalObject Load(OfficeDocumentManager manager, string xml)
        {
            var part = DrawingPart.Instance.CloneForSerialization(manager, new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            // Load returns the root object built by the callbacks, here the graphic.
            return (CT_GraphicalObject)part.Load();
        }

        private static string Save(OfficeDocumentManager manager, CT_GraphicalObject graphic)
        {
            var stream = new MemoryStream();
            // The graphic object goes to the part as its save data.
            DrawingPart.Instance.CloneForSerialization(manager, stream).Save(graphic);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        // the elements and attributes, wherever the namespaces are declared
        private static XElement Canonical(string xml)
        {
            XElement root = XElement.Parse(xml);
            // Removing the declarations from every element lets equal trees compare equal whether
            // a namespace was declared on the root or on each child.
            root.DescendantsAndSelf().Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            return root;
        }

        // The shapes' own namespace, as a document's drawing part names it (here SpreadsheetML's).
        private sealed class SpreadsheetDrawing : DrawingNamespaceDefinitionBase
        {
            /// <summary>
            /// The manager offers this definition as its drawing namespace, and the first test
            /// checks the content's element names against its sp and pic.
            /// </summary>
            public static readonly SpreadsheetDrawing Instance = new SpreadsheetDrawing();

            protected override string NamespaceStrict => "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing";

            protected override string NamespaceTransitional => "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";

            public override string NamespacePrefix => "xdr";
        }

        private sealed class TestDocumentManager : OfficeDocumentManager
        {
            /// <summary>
            /// No stream and not loading, because parts get their own streams.
            /// </summary>
            public TestDocumentManager() : base(PackageFactory.Instance, null, false, ST_ConformanceClass.transitional)
            {
            }

            public override OfficeApplication Application => OfficeApplication.Excel;

            public override DrawingNamespaceDefinitionBase DrawingPropertiesNamespace => SpreadsheetDrawing.Instance;

            protected override ST_ConformanceClass GetConformance() => ST_ConformanceClass.transitional;

            /// <summary>
            /// Only individual parts are saved in these tests.
            /// </summary>
            protected override void SaveCore() => throw new NotSupportedException();
        }

        // A part whose content is an a:graphic, loaded through the drawing callbacks and written with SaveGraphicElement.
        private sealed class DrawingPart : XmlPartManagerBase
        {
            public static readonly DrawingPart Instance = new DrawingPart();

            public override string ContentType => "application/vnd.test+xml";

            public override string GetPartName(OfficeApplication application) => "/xl/drawings/drawing.xml";

            public override string GetRelationshipType(ST_ConformanceClass conformance) => "urn:test/drawing";

            public override bool IsNumbered => true;

            public override object Load()
            {
                // Callbacks are registered on each loaded part before base.Load reads the content.
                DrawingPartManagerHelpers.RegisterLoadCallbacks(this);
                return base.Load();
            }

            /// <summary>
            /// Casts the save data back to the graphic object and writes it as an a:graphic
            /// element.
            /// </summary>
            protected override void SaveCore(object context) => this.SaveGraphicElement((CT_GraphicalObject)context);
        }
    }
}
