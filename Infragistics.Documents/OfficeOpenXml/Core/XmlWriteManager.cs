namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml;

    using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
    using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;


    /// <summary>
    /// Helper class used to write xml within a part.
    /// </summary>
    internal class XmlWriteManager
    {
        #region Member Variables
        private readonly OfficeDocumentManager _documentManager;
        /// <summary>
        /// Holds the prefixes declared ignorable on the open start tag until they are written as
        /// one mc:Ignorable attribute.
        /// </summary>
        private readonly List<string> _ignorablePrefixes;
        private readonly XmlPartManagerBase _partManager;
        private readonly XmlWriter _writer;
        #endregion Member Variables

        #region Constructor
        public XmlWriteManager(XmlPartManagerBase partManager, XmlWriter writer)
        {
            _ignorablePrefixes = new List<string>();

            _documentManager = partManager.DocumentManager;
            _partManager = partManager;
            _writer = writer;
        }
        #endregion Constructor

        #region Public Methods

        public string LookupPrefix(XmlNamespaceDefinitionBase namespaceDefinition)
        {
            return _writer.LookupPrefix(namespaceDefinition.GetNamespaceUri(_documentManager.Conformance));
        }

        /// <summary>
        /// Strict names have the form "namespaceUri/localName" and are split at the last '/'. For
        /// example, ".../markup-compatibility/2006/Choice" gives the namespace ".../2006" and the
        /// local name "Choice". The prefix comes from the writer's in-scope declarations and can be
        /// null or empty when none matches.
        /// </summary>
        private void ParseQualifiedName(string strictQualifiedName, out string prefix, out string localName, out string namespaceName)
        {
            int length = strictQualifiedName.LastIndexOf('/');

            // Without a namespace part the name is used as it is.
            if (length < 0)
            {
                localName = strictQualifiedName;
                namespaceName = string.Empty;
                prefix = string.Empty;
                return;
            }

            // Split the qualified name into a local name and a namespace-uri.
            localName = strictQualifiedName.Substring(length + 1);
            namespaceName = strictQualifiedName.Substring(0, length);

            // All documents are converted to strict so that the api can work
            // off of a single conformance. Therefore any string namespaces need to be looked up
            // to verify and retrieve the appropriate namespace for the internal conformance.
            if (this._documentManager.Conformance != ST_ConformanceClass.strict)
            {
                var definition = this._documentManager.GetNamespaceDefinition(namespaceName);

                if (definition != null)
                    namespaceName = definition.GetNamespaceUri(this._documentManager.Conformance);
            }

            // The qualified name will be noted using a prefix (no angle brackets) rather
            // than having the name local to an element in angle brackets.  The prefix is
            // then bound to a namespace-uri declaration located in the parent element of
            // the qualified name.
            prefix = this._writer.LookupPrefix(namespaceName);

            // Splitting at '/' drops a trailing slash that some namespace URIs end with, so the
            // lookup is retried with the slash restored.
            if (string.IsNullOrEmpty(prefix))
            {
                // If it wasn't found, try looking up the prefix again with '/' appended.
                string ns = string.Concat(namespaceName, "/");
                prefix = this._writer.LookupPrefix(ns);

                if (!string.IsNullOrEmpty(prefix))
                    namespaceName = ns;
            }
        }

        /// <summary>
        /// Every member that writes a tag or content calls this first, so the pending mc:Ignorable
        /// is written while the start tag is still open. For example, prefixes "a" and "b" give
        /// Ignorable="a b". The list is then cleared so the attribute is written once.
        /// </summary>
        private void VerifyIgnorableAttribute()
        {
            // TFS75213 - WriteAttributeString only allowed directly after WriteStartElement
            if (_ignorablePrefixes.Count == 0)
                return;

            // The declaration uses isIgnorable false, so mc itself is never added to the list
            // being written.
            WriteNamespaceDeclaration(MarkupCompatibility2006.Instance, isIgnorable: false);
            WriteAttribute("http://schemas.openxmlformats.org/markup-compatibility/2006/Ignorable", string.Join(" ", _ignorablePrefixes));
            _ignorablePrefixes.Clear();
        }

        /// <summary>
        /// choices is enumerated twice, so it must yield the same items both times. Each
        /// ChoiceContent, and fallbackContent, writes only what goes between its own start and end
        /// tags.
        /// </summary>
        public void WriteAlternateContentElement(IEnumerable<AlternateContentChoice> choices, Action fallbackContent = null)
        {
            #region Declare namespaces found on choices, but not found in ancestors
            // These are collected before AlternateContent starts, so lookups see only the
            // ancestors. Declaring them on AlternateContent lets each Choice's Requires prefixes
            // resolve.
            HashSet<XmlNamespaceDefinitionBase> missingNamespaces = new HashSet<XmlNamespaceDefinitionBase>();
            foreach (AlternateContentChoice choice in choices)
            {
                foreach (var requiredNamespace in choice.RequiredNamespaces.Where((n) => LookupPrefix(n) == null).ToList())
                {
                    missingNamespaces.Add(requiredNamespace);
                }
            }
            MarkupCompatibility2006.WriteAlternateContentElement(_partManager);
            foreach(XmlNamespaceDefinitionBase missingNamespace in missingNamespaces)
            {
                WriteNamespaceDeclaration(missingNamespace);
            }
          #endregion Declare namespaces found on choices, but not found in ancestors

            #region Choice elements
            foreach (AlternateContentChoice choice in choices)
            {
                MarkupCompatibility2006.WriteChoiceElement(_partManager, choice.RequiredNamespaces);
                choice.ChoiceContent();
                WriteEndElement();
            }
            #endregion //Choice elements
	        #region Fallback element
            if (fallbackContent != null)
            {
                MarkupCompatibility2006.WriteFallbackElement(_partManager);
                fallbackContent();
                WriteEndElement();
            }
            #endregion //Fallback element
            WriteEndElement(); //AlternateContent
        }

        /// <summary>
        /// Writes a standard xml attribute.
        /// </summary>
        public void WriteAttribute(string strictAttributeName, string value)
        {
            // A null value writes no attribute, so optional values can be passed straight through.
            // An empty string is still written.
            if (value == null)
                return;

            string prefix, localName, namespaceName;
            this.ParseQualifiedName(strictAttributeName, out prefix, out localName, out namespaceName);
            this.WriteAttribute(prefix, localName, namespaceName, value);
        }

        public void WriteAttribute(string prefix, string localName, string namespaceUri, string value)
        {
            _writer.WriteAttributeString(prefix, localName, namespaceUri, value);
        }

        /// <summary>
        /// Writes an attribute which uses its parent nodes namespace.
        /// </summary>
        public void WriteAttributeLocal(string localName, string value)
        {
            _writer.WriteAttributeString(localName, value);
        }

        public void WriteEndElement()
        {
            VerifyIgnorableAttribute();
            
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the start of an element with the specified qualified name.
        /// </summary>
        public void WriteStartElement(string strictAttributeName)
        {
            this.WriteStartElement(strictAttributeName, null);
        }

        /// <summary>
        /// defaultPrefix applies only when no prefix is bound (null). An empty prefix that comes
        /// from a default-namespace binding is kept.
        /// </summary>
        public void WriteStartElement(string strictElementName, string defaultPrefix)
        {
            string prefix;
            string localName;
            string namespaceName;

            this.ParseQualifiedName(strictElementName, out prefix, out localName, out namespaceName);
            this.WriteStartElement(prefix ?? defaultPrefix, localName, namespaceName);
        }

        public void WriteStartElement(string prefix, string localName, string namespaceUri)
        {
            VerifyIgnorableAttribute();
            
            _writer.WriteStartElement(prefix, localName, namespaceUri);
        }

        /// <summary>
        /// Writes an element which uses the parent namespace.
        /// </summary>
        public void WriteStartElementLocal(string localName)
        {
            VerifyIgnorableAttribute();

            _writer.WriteStartElement(localName);
        }

        public void WriteNamespaceDeclaration(XmlNamespaceDefinitionBase namespaceDefinition, bool isIgnorable = false)
        {
            Debug.Assert(!string.IsNullOrEmpty(namespaceDefinition.NamespacePrefix), "Namespace prefix was empty.");
            this.WriteNamespaceDeclaration(namespaceDefinition.NamespacePrefix, namespaceDefinition.GetNamespaceUri(_documentManager.Conformance), isIgnorable);
        }

        /// <summary>
        /// Namespace declarations are attributes, so this must follow the start element and come
        /// before any content.
        /// </summary>
        private void WriteNamespaceDeclaration(string namespacePrefix, string strictNamespaceUri, bool isIgnorable = false)
        {
            Debug.Assert(!string.IsNullOrEmpty(namespacePrefix), "Namespace prefix was empty.");
            Debug.Assert(!string.IsNullOrEmpty(strictNamespaceUri), "Namespace URI was null or empty.");

            var namespaceUri = strictNamespaceUri;

            // All documents are converted to strict so that the api can work
            // off of a single conformance. Therefore any string namespaces need to be looked up
            // to verify and retrieve the appropriate namespace for the internal conformance.
            if (this._documentManager.Conformance != ST_ConformanceClass.strict)
            {
                var definition = this._documentManager.GetNamespaceDefinition(strictNamespaceUri);

                if (definition != null)
                    namespaceUri = definition.GetNamespaceUri(this._documentManager.Conformance);
            }
            
            // In order to declare a namespace without uncertainty the 'xmlns' naming
            // is used with the prefix of 'xmlns', the desired prefix and the valid namespace uri.
            this._writer.WriteAttributeString("xmlns", namespacePrefix, "http://www.w3.org/2000/xmlns/", namespaceUri);

            // The prefix is listed in mc:Ignorable when the start tag closes.
            if (isIgnorable)
                _ignorablePrefixes.Add(namespacePrefix);
        }

        public void WriteRawXml(string xml)
        {
            VerifyIgnorableAttribute();
            
            _writer.WriteRaw(xml);
        }

        /// <summary>
        /// The ancestor stack lets the part manager see each element's path when it decides whether
        /// to replace round-trip data.
        /// </summary>
        public void WriteUnknownStructure(UnknownStructure unknownStructure)
        {
            VerifyIgnorableAttribute();
            
            Stack<UnknownElementCache> ancestorStack = new Stack<UnknownElementCache>();
            WriteUnknownElement(unknownStructure.RootElement, ancestorStack);
        }

        private void WriteUnknownElement(UnknownElementCache elementData, Stack<UnknownElementCache> ancestorStack)
        {
            #region Check for overwriting of roundtrip data from unknown part writer
            var writeResult = this._partManager.TryOverwriteRoundTripData(elementData, ancestorStack);
            #endregion //Check for overwriting of roundtrip data from unknown part writer

            if (writeResult == OverwriteRoundTripDataResult.ElementAndDescendantsWritten)
                return;

            // ElementStartWritten means the part manager already wrote the start tag, so only the
            // children and the end tag are written here. Stored strict names are converted back to
            // the document's conformance.
            if (writeResult != OverwriteRoundTripDataResult.ElementStartWritten)
            {
                QualifiedNameInfo qualifiedName = elementData.ElementName.ToCurrentConformance(_documentManager);
                WriteStartElement(qualifiedName.Prefix, qualifiedName.LocalName, qualifiedName.NamespaceURI);
                if (elementData.HasAttributes)
                {
                    foreach (AttributeValue attributeNode in elementData.Attributes)
                    {
                        QualifiedNameInfo attributeQualifiedName = attributeNode.AttributeName.ToCurrentConformance(_documentManager);  
                        WriteAttribute(attributeQualifiedName.Prefix, attributeQualifiedName.LocalName, attributeQualifiedName.NamespaceURI, attributeNode.Value);
                    }
                }

                // The cached text is written before the children.
                if (elementData.Value != null)
                    WriteValue(elementData.Value);
            }

            if (elementData.HasChildren)
            {
                ancestorStack.Push(elementData);
                foreach (UnknownElementCache childElementData in elementData.Children)
                {
                    WriteUnknownElement(childElementData, ancestorStack);
                }
                ancestorStack.Pop();
            }
            WriteEndElement();
        }

        public void WriteValue(string value)
        {
            VerifyIgnorableAttribute();
            
            _writer.WriteString(value);
        }

        /// <summary>
        /// Encoding and standalone are left out when empty. For example, "1.0", "UTF-8" and "yes"
        /// give version="1.0" encoding="UTF-8" standalone="yes".
        /// </summary>
        public void WriteXmlDeclaration(string version, string encoding, string standalone)
        {
            VerifyIgnorableAttribute();
            
            System.Text.StringBuilder declaration = new System.Text.StringBuilder("version=\"" + version + "\"");

            if (encoding.Length > 0)
            {
                declaration.Append(" encoding=\"");
                declaration.Append(encoding);
                declaration.Append("\"");
            }

            if (standalone.Length > 0)
            {
                declaration.Append(" standalone=\"");
                declaration.Append(standalone);
                declaration.Append("\"");
            }

            // The method signature details the need for only the content to be passed.
            _writer.WriteProcessingInstruction("xml", declaration.ToString());
        }
        #endregion Public Methods

    }
}
