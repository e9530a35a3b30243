/*
 * Tests writing and reading Office Open XML packages through an OfficeDocumentManager subclass and
 * an XmlPartManagerBase subclass. The manager's SaveCore runs a callback given to its constructor.
 * The part's SaveCore runs the Action passed as its save data, so each test scripts the elements
 * it writes. On load, the part pushes a string dictionary that its element callbacks fill. Write
 * and Read clone the part prototype onto a memory stream, so elements can be checked as text and
 * read back without a whole package.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Text;
using Infragistics.Documents.Core.Packaging;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Xunit;

namespace TrussesPlus.Tests.Core
{
    public class DocumentPackageTests
    {
        /// <summary>
        /// The chart namespace in its strict and transitional forms; the theory expects the
        /// transitional one in transitional documents, and qualified names are compared in strict
        /// form.
        /// </summary>
        private const string ChartStrict = "http://purl.oclc.org/ooxml/drawingml/chart";
        private const string ChartTransitional = "http://schemas.openxmlformats.org/drawingml/2006/chart";

        [Fact]
        public void A_package_written_through_the_document_manager_reads_back_the_same()
        {
            byte[] png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 1, 2, 3 };
            byte[] jpeg = { 0xFF, 0xD8, 0xFF, 4, 5 };
            var stream = new MemoryStream();

            // Writes the item part's content: each Write method opens an element that the caller
            // closes, so the two WriteEndElement calls close the title and then coreProperties.
            Action<XmlPartManagerBase> item = pm =>
            {
                // a part created while another is written is targeted from that part
                Assert.Equal("/word/media/image1.png", pm.DocumentManager.CreatePart(PngPartManager.Instance, png).OriginalString);
                CoreProperties.WriteCorePropertiesElement(pm);
                DcElements.WriteTitleElement(pm, "Truss T1");
                pm.XmlWriteManager.WriteEndElement();
                pm.XmlWriteManager.WriteEndElement();
            };
            using (var writer = new TestDocumentManager(stream, false, manager =>
            {
                // Part names are numbered: the prototype's '/custom/item.xml' becomes item1, and
                // the images share one counter, so the JPEG written after the PNG is image2.
                Assert.Equal("/custom/item1.xml", manager.CreatePart(TestPart.Instance, item).OriginalString);
                Assert.Equal("/word/media/image2.jpeg", manager.CreatePart(JpegPartManager.Instance, jpeg).OriginalString);
                // Relationship ids from the package root run in creation order: rId1 for the item,
                // rId2 for the image, rId3 for the external link.
                Assert.Equal("rId3", manager.CreateExternalRelationship(new Uri("https://example.com/t1"), "urn:test/link"));
            }))
            {
                writer.Save();
            }

            // System.IO.Packaging reads the saved bytes on its own to check content types and
            // targets; the PNG link is relative to the item part's folder, hence '../'.
            stream.Position = 0;
            using (Package package = Package.Open(stream, FileMode.Open, FileAccess.Read))
            {
                Assert.Equal("image/jpeg", package.GetPart(new Uri("/word/media/image2.jpeg", UriKind.Relative)).ContentType);
                Assert.Equal("word/media/image2.jpeg", package.GetRelationship("rId2").TargetUri.OriginalString);
                PackageRelationship toPng = package.GetPart(new Uri("/custom/item1.xml", UriKind.Relative)).GetRelationship("rId1");
                Assert.Equal("../word/media/image1.png", toPng.TargetUri.OriginalString);
            }

            stream.Position = 0;
            // A loading manager: GetRelationshipDataFromActivePart gives each target's loaded data
            // (the item's dictionary, the JPEG bytes and the external URI) and null for an id with
            // no relationship.
            using (var reader = new TestDocumentManager(stream, true, null))
            {
                reader.Load();
                Assert.Equal("Truss T1", ((Dictionary<string, string>)reader.GetRelationshipDataFromActivePart("rId1"))["title"]);
                Assert.Equal(jpeg, reader.GetRelationshipDataFromActivePart("rId2"));
                Assert.Equal(new Uri("https://example.com/t1"), reader.GetRelationshipDataFromActivePart("rId3"));
                Assert.Null(reader.GetRelationshipDataFromActivePart("rId4"));
                IPackageRelationship toPng = reader.GetPart(new Uri("/custom/item1.xml", UriKind.Relative)).GetRelationship("rId1");
                Assert.Equal(png, reader.GetPartData(toPng));
            }
        }

        [Fact]
        public void Elements_written_through_the_write_manager_read_back_and_unknown_ones_round_trip()
        {
            // No stream is given here, because Write and Read give each part its own memory
            // stream.
            var manager = new TestDocumentManager(null, false, null);
            manager.Initialize();
            var created = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);

            string xml = Write(manager, pm =>
            {
                CoreProperties.WriteCorePropertiesElement(pm);
                DcElements.WriteTitleElement(pm, " Truss T1 ");
                pm.XmlWriteManager.WriteEndElement();
                DcElements.WriteCreatorElement(pm, "  Ann  ");
                pm.XmlWriteManager.WriteEndElement();
                DcTerms.WriteCreatedElement(pm, created);
                pm.XmlWriteManager.WriteEndElement();
                CoreProperties.WriteKeywordsElement(pm, "en-GB", "steel roof");
                pm.XmlWriteManager.WriteEndElement();
                pm.XmlWriteManager.WriteEndElement();
            });
            // Text with leading or trailing spaces is written with xml:space preserve, and a date
            // is written in W3CDTF form with a UTC 'Z'.
            Assert.Contains("<dc:creator xml:space=\"preserve\">  Ann  </dc:creator>", xml);
            Assert.Contains("<dcterms:created xsi:type=\"dcterms:W3CDTF\">2024-05-06T07:08:09Z</dcterms:created>", xml);

            // Reading back keeps the spaces, and the date returns to the same instant.
            TestPart part = Read(manager, xml);
            var values = (Dictionary<string, string>)part.ContextStack.Current;
            Assert.Equal(" Truss T1 ", values["title"]);
            Assert.Equal("  Ann  ", values["creator"]);
            Assert.Equal(created.ToString("o"), values["created"]);

            // cp:keywords has no callback: it is kept as an unknown structure and written back as read
            UnknownStructure keywords = Assert.Single(part.UnknownStructures);
            // The unknown structure keeps its root element's name, whose strict form matches the
            // keywords name.
            Assert.Equal(CoreProperties.keywords, keywords.RootElement.ElementName.GetStrictQualifiedName(manager));
            string written = Write(manager, pm =>
            {
                CoreProperties.WriteCorePropertiesElement(pm);
                pm.XmlWriteManager.WriteUnknownStructure(keywords);
                pm.XmlWriteManager.WriteEndElement();
            });
            Assert.Contains("<cp:keywords xml:lang=\"en-GB\">steel roof</cp:keywords>", written);
        }

        [Theory]
        [InlineData(false, ChartTransitional, "http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
        [InlineData(true, ChartStrict, "http://purl.oclc.org/ooxml/officeDocument/relationships")]
        public void Qualified_names_are_written_in_the_documents_conformance_and_read_as_strict(bool strict, string chartNamespace, string relationshipsNamespace)
        {
            // The conformance comes from the constructor argument: the transitional case writes
            // transitional namespaces and the strict case writes strict ones.
            var manager = new TestDocumentManager(null, false, null, strict ? ST_ConformanceClass.strict : ST_ConformanceClass.transitional);
            manager.Initialize();

            string xml = Write(manager, pm =>
            {
                DrawingMLChart.WriteChartElement(pm, "rId7");
                pm.XmlWriteManager.WriteEndElement();
            });
            // The c and r prefixes are declared on the chart element itself.
            Assert.Contains("<c:chart xmlns:c=\"" + chartNamespace + "\" xmlns:r=\"" + relationshipsNamespace + "\" r:id=\"rId7\"", xml);

            // GetStrictQualifiedName maps a known namespace to its strict form, leaves an unknown
            // one as it is, and gives the bare local name when there is no namespace; otherwise
            // the result is namespace + '/' + local name.
            Assert.Equal(ChartStrict + "/chart", new QualifiedNameInfo("c", chartNamespace, "chart").GetStrictQualifiedName(manager));
            Assert.Equal("urn:other/chart", new QualifiedNameInfo("o", "urn:other", "chart").GetStrictQualifiedName(manager));
            Assert.Equal("chart", new QualifiedNameInfo(string.Empty, string.Empty, "chart").GetStrictQualifiedName(manager));

            // the reader finds r:id under its strict name whatever the document's conformance
            TestPart part = Read(manager, xml);
            Assert.Equal("rId7", ((Dictionary<string, string>)part.ContextStack.Current)["chart"]);
        }

        private static string Write(OfficeDocumentManager manager, Action<XmlPartManagerBase> write)
        {
            var stream = new MemoryStream();
            // CloneForSerialization binds a copy of the prototype to this manager and stream, and
            // Save passes the action on as the part's save data.
            TestPart.Instance.CloneForSerialization(manager, stream).Save(write);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private static TestPart Read(OfficeDocumentManager manager, string xml)
        {
            // The cast back to TestPart lets the test reach ContextStack and UnknownStructures
            // after Load.
            TestPart part = (TestPart)TestPart.Instance.CloneForSerialization(manager, new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            part.Load();
            return part;
        }

        private sealed class TestDocumentManager : OfficeDocumentManager
        {
            private readonly Action<TestDocumentManager> _save;

            /// <summary>
            /// save runs when the manager saves; it is null for managers whose Save is not called.
            /// A null conformance is passed on to the base as it is.
            /// </summary>
            public TestDocumentManager(Stream stream, bool isLoading, Action<TestDocumentManager> save, ST_ConformanceClass? conformance = null)
                : base(PackageFactory.Instance, stream, isLoading, conformance)
            {
                _save = save;
            }

            public override OfficeApplication Application => OfficeApplication.Word;

            public override DrawingNamespaceDefinitionBase DrawingPropertiesNamespace => null;

            public override void Initialize()
            {
                base.Initialize();
                // The prototypes are registered after the base setup so that parts of these kinds
                // can be created and read.
                RegisterPartManagerPrototype(TestPart.Instance);
                RegisterPartManagerPrototype(PngPartManager.Instance);
                RegisterPartManagerPrototype(JpegPartManager.Instance);
            }

            protected override ST_ConformanceClass GetConformance() => ST_ConformanceClass.transitional;

            protected override void SaveCore() => _save(this);
        }

        // A part that loads string values through element callbacks and is written by the action given as its data.
        private sealed class TestPart : XmlPartManagerBase
        {
            public static readonly TestPart Instance = new TestPart();

            private TestPart()
            {
                // Each callback reads its element's value and stores it under a fixed key; the
                // root element gets an empty callback.
                RegisterOnElementLoadedCallback(CoreProperties.coreProperties, pm => { });
                RegisterOnElementLoadedCallback(DcElements.title, pm => { DcElements.ReadTitleElement(pm, out string v); Set(pm, "title", v); });
                RegisterOnElementLoadedCallback(DcElements.creator, pm => { DcElements.ReadCreatorElement(pm, out string v); Set(pm, "creator", v); });
                RegisterOnElementLoadedCallback(DcTerms.created, pm => { DcTerms.ReadCreatedElement(pm, out DateTime v); Set(pm, "created", v.ToString("o")); });
                RegisterOnElementLoadedCallback(DrawingMLChart.chart, pm => { DrawingMLChart.ReadChartElement(pm, out string v); Set(pm, "chart", v); });
            }

            /// <summary>
            /// Relies on Load having pushed the dictionary first.
            /// </summary>
            private static void Set(XmlPartManagerBase pm, string key, string value) => pm.ContextStack.Get<Dictionary<string, string>>()[key] = value;

            public override string ContentType => "application/vnd.test+xml";

            public override string GetPartName(OfficeApplication application) => "/custom/item.xml";

            public override string GetRelationshipType(ST_ConformanceClass conformance) => "urn:test/item";

            public override bool IsNumbered => true;

            public override object Load()
            {
                // The dictionary is pushed before base.Load so that the callbacks running during
                // it can find it.
                ContextStack.Push(new Dictionary<string, string>());
                return base.Load();
            }

            protected override void SaveCore(object context) => ((Action<XmlPartManagerBase>)context)(this);
        }
    }
}
