/*
 * Supplies the Word-specific side of an Office package manager: it reports Word as the
 * application, decides whether a package is transitional or strict, and registers the
 * WordprocessingML namespaces and image part prototypes. It also creates external hyperlink
 * relationships. GetConformance decides the conformance from the package relationships when
 * loading. GetHyperlinkRelationshipType reads the Conformance property to choose which hyperlink
 * URI to use.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.Core.Packaging;
using System.IO;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Word.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions;

namespace Infragistics.Documents.OfficeOpenXml.Word
{
    internal abstract class WordDocumentManager : OfficeDocumentManager
    {
        #region Member Variables

        /// <summary>
        /// Hyperlink relationship URIs for the two conformance classes.
        /// GetHyperlinkRelationshipType chooses between this one and the strict one below.
        /// </summary>
        public const string HyperlinkRelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink";
        public const string HyperlinkRelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/hyperlink";

        #endregion // Member Variables

        #region Constructor
        /// <summary>
        /// Forwards every argument unchanged to OfficeDocumentManager; no Word-specific setup
        /// happens here.
        /// </summary>
        protected WordDocumentManager(IPackageFactory packageFactory, Stream stream, bool isLoading, ST_ConformanceClass? conformance)
        : base(packageFactory, stream, isLoading, conformance)
        {
        }

        #endregion // Constructor

        #region Methods

        #region Application
        public sealed override OfficeApplication Application
        {
            get { return OfficeApplication.Word; }
        }
        #endregion // Application
        #region GetConformance
        /// <summary>
        /// When creating a file, returns transitional. When loading, takes the package-level
        /// relationships in list order and returns at the first one whose type is a main-document
        /// URI: the transitional URI gives transitional, the purl.oclc.org URI gives strict.
        /// Relationships of other types are skipped. A package with no match is treated as
        /// transitional.
        /// </summary>
        protected override ST_ConformanceClass GetConformance()
        {
            if (this.IsLoading == false)
            {
                // We are creating a new file.  Use the transitional namespaces.
                return ST_ConformanceClass.transitional;
            }

            IList<IPackageRelationship> relationships = this.ZipPackage.GetRelationships();

            foreach (IPackageRelationship relationship in relationships)
            {
                switch (relationship.RelationshipType)
                {
                    case DocumentPartManager.RelationshipTypeValueTransitional: return ST_ConformanceClass.transitional;
                    case DocumentPartManager.RelationshipTypeValueStrict: return ST_ConformanceClass.strict;
                }
            }

            return ST_ConformanceClass.transitional;
        }

        #endregion // GetConformance
        #region Initialize
        /// <summary>
        /// Runs the base initialization first, then registers the WordprocessingML and Word drawing
        /// namespace definitions and one prototype per image format, from BMP through WMF.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Register namespace managers
            this.RegisterNamespace(WordProcessingMLMain.Instance);
            this.RegisterNamespace(DrawingMLWordProcessingDrawing.Instance);

            // Register part managers in alphabetical order
            this.RegisterPartManagerPrototype(BmpPartManager.BmpInstance);
            this.RegisterPartManagerPrototype(EmfPartManager.Instance);
            this.RegisterPartManagerPrototype(GifPartManager.Instance);
            this.RegisterPartManagerPrototype(JpegPartManager.Instance);
            this.RegisterPartManagerPrototype(PngPartManager.Instance);
            this.RegisterPartManagerPrototype(TiffPartManager.Instance);
            this.RegisterPartManagerPrototype(WmfPartManager.Instance);
        }

        #endregion // Initialize
        #region DrawingPropertiesNamespace

        /// <summary>
        /// Gets the namespace to use for drawing properties.
        /// </summary>
        /// <value>The namespace to use for drawing properties.</value>
        public override DrawingNamespaceDefinitionBase DrawingPropertiesNamespace
        {
            // Word takes drawing properties from the DrawingML picture namespace definition.
            get { return DrawingMLPicture.Instance; }
        }

        #endregion // DrawingPropertiesNamespace
        #region CreateHyperlinkRelationship

        /// <summary>
        /// Returns whatever string CreateExternalRelationship produces for the target, using the
        /// hyperlink type that matches Conformance.
        /// </summary>
        public string CreateHyperlinkRelationship(Uri targetUri)
        {
            return this.CreateExternalRelationship(targetUri, this.GetHyperlinkRelationshipType());
        }

        #endregion // CreateHyperlinkRelationship
        #region GetHyperlinkRelationshipType

        /// <summary>
        /// Strict gets the purl.oclc.org URI. Transitional and any other value get the transitional
        /// one.
        /// </summary>
        private string GetHyperlinkRelationshipType()
        {
            switch (this.Conformance)
            {
                case ST_ConformanceClass.transitional: return WordDocumentManager.HyperlinkRelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict: return WordDocumentManager.HyperlinkRelationshipTypeValueStrict;
                default: return WordDocumentManager.HyperlinkRelationshipTypeValueTransitional;
            }
        }

        #endregion // GetHyperlinkRelationshipType

        #endregion // Methods
    }
}
