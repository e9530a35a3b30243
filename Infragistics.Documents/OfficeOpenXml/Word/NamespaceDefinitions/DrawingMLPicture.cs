using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
    /// <summary>
    /// This class represents the "Picture Part" of the DrawingML Framework. 
    /// You use the picture part to create a box on a page that holds a picture
    /// </summary>
    internal sealed class DrawingMLPicture : DrawingNamespaceDefinitionBase
    {
        #region Private Constants

        /// <summary>
        /// Both namespace URIs are kept so either conformance class can be served. The base class
        /// reaches them only through the protected overrides below. The prefix "pic" is the same
        /// for both.
        /// </summary>
        private const string _NamespaceTransitional = @"http://schemas.openxmlformats.org/drawingml/2006/picture"	; //ECMA transitional
        private const string _NamespaceStrict = @"http://purl.oclc.org/ooxml/drawingml/picture";                      //ECMA strict
        private const string _NamespacePrefix = "pic";

        #endregion // Private Constants

        #region Singleton
        /// <summary>
        /// A private constructor keeps Instance the only object of this class. It holds no state,
        /// so one shared instance serves every document.
        /// </summary>
        private DrawingMLPicture()
        {
        }

        /// <summary>
        /// Gets the singleton instance of the DrawingMLPicture class.
        /// </summary>
        public static readonly DrawingMLPicture Instance = new DrawingMLPicture();
        #endregion  // Singleton

        #region Methods

        #region Public

        #region NamespacePrefix
        /// <summary>
        /// Gets the prefix of the namespace.
        /// </summary>
        public override string NamespacePrefix { get { return _NamespacePrefix; } }
        #endregion // NamespacePrefix  

        #endregion // Public

        #endregion //Methods

        #region Properties

        #region NamespaceStrict

        /// <summary>
        /// Gets the strict namespace identifier
        /// </summary>
        protected override string NamespaceStrict
        {
            get { return _NamespaceStrict; }	//ECMA strict
        }
        #endregion // NamespaceStrict

        #region NamespaceTransitional

        /// <summary>
        /// Gets the transitional namespace identifier.
        /// </summary>
        protected override string NamespaceTransitional
        {
            get { return _NamespaceTransitional; }	//ECMA transitional
        }
        #endregion // NamespaceTransitional

        #endregion //Properties
    }
}
