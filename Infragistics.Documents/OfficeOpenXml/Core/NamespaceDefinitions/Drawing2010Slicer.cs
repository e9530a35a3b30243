using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
    /// <summary>
    /// Singleton definition for the "sle" namespace. The private constructor makes Instance the
    /// only object.
    /// </summary>
    internal sealed class Drawing2010Slicer : XmlNamespaceDefinitionBase
    {
        private Drawing2010Slicer()
        {
        }

        /// <summary>
        /// (Fallback When Charset Not Specified Elsewhere) Specifies the character set the text language will use if no character set is specified.
        /// </summary>
        public const sbyte Default_CT_TextFont_CharsetValue = 1;

        private const string Namespace = "http://schemas.microsoft.com/office/drawing/2010/slicer";
        private const string _NamespacePrefix = "sle";

        #region GetNamespaceUri

        /// <summary>
        /// Gets the namespace URI that corresponds to the specified conformance.
        /// </summary>
        /// <param name="conformance">The conformance for which the namespace URI is returned.</param>
        /// <returns>The namespace URI that corresponds to the specified conformance.</returns>
        public override string GetNamespaceUri(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return Namespace;
                case ST_ConformanceClass.strict:
                    return Namespace;
                default:
                    return Namespace;
            }
        }

        #endregion //GetNamespaceUri

        #region NamespacePrefix

        /// <summary>
        /// Gets a prefix for the namespace.
        /// </summary>
        public override string NamespacePrefix
        {
            get { return _NamespacePrefix; }
        }

        #endregion //NamespacePrefix

        #region Element Names

        public const string slicer = Namespace + "/slicer";
        private const string name_Attribute = "name";

        #region slicer

        /// <summary>
        /// nameValue stays null when the element has no 'name' attribute. Other attributes are
        /// ignored, and if 'name' appears more than once the last value read wins.
        /// </summary>
        public static void ReadSlicerElement(XmlPartManagerBase partManager, out string nameValue)
        {
            nameValue = null;
            foreach (AttributeValue attrib in partManager.XmlReadManager.CurrentElementAttributes)
            {
                // Attributes are matched on the name returned by GetStrictQualifiedName, not on
                // the prefix written in the document.
                string name = attrib.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (name)
                {
                    case name_Attribute:
                        nameValue = attrib.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes only the start tag and the 'name' attribute. No end element is written in this
        /// method.
        /// </summary>
        public static void WriteSlicerElement(XmlPartManagerBase partManager, string nameValue)
        {
            partManager.XmlWriteManager.WriteStartElement(slicer, _NamespacePrefix);

            // Write the 'name' attribute of the 'slicer' element.
            string nameValue_String = nameValue;
            partManager.XmlWriteManager.WriteAttribute(name_Attribute, nameValue_String);

        }
        #endregion slicer

        #endregion Element Names

        /// <summary>
        /// An instance of the namespace.
        /// </summary>
        public static readonly Drawing2010Slicer Instance = new Drawing2010Slicer();
    }
}
