/*
 * Defines the spreadsheet drawing namespace (prefix xdr) as a single shared instance, along with
 * static helpers that read and write its anchor and marker elements. Part managers call the
 * readers while positioned on an element, and the readers inspect that element's attributes or
 * text through XmlReadManager. The writers open an element with the xdr prefix, then add
 * attributes or a text value, and leave the element open for the caller's children. Attributes
 * that hold their default value are not written, and the readers assume those same defaults when
 * the attributes are absent, so a round trip keeps the values. Several readers are compiled only
 * in DEBUG builds, so calls to them disappear from release builds.
 */
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core;
using System.Diagnostics;
using System.Linq;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
	internal sealed class DrawingMLSpreadsheetDrawing : DrawingNamespaceDefinitionBase
	{
		#region Member Variables

		/// <summary>
		/// The two namespace URIs are supplied to the base class through NamespaceTransitional and
		/// NamespaceStrict; every writer uses the xdr prefix.
		/// </summary>
		private const string _NamespaceTransitional = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";
		private const string _NamespaceStrict = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing";
		private const string _NamespacePrefix = "xdr";

		/// <summary>
		/// Element names are the strict namespace URI plus "/" plus the local name. The same
		/// constants identify elements when reading and are passed to WriteStartElement when
		/// writing.
		/// </summary>
		public const string absoluteAnchor = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/absoluteAnchor";
		public const string clientData = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/clientData";
		public const string col = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/col";
		public const string colOff = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/colOff";
		public const string ext = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/ext";
		public const string from = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/from";
		public const string oneCellAnchor = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/oneCellAnchor";
		public const string pos = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/pos";
		public const string row = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/row";
		public const string rowOff = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/rowOff";
		public const string to = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/to";
		public const string twoCellAnchor = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/twoCellAnchor";
		public const string wsDr = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/wsDr";
		public const string cxnSp = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/cxnSp";
		public const string graphicFrame = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/graphicFrame";
		public const string grpSp = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/grpSp";
		public const string pic = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/pic";
		public const string sp = "http://purl.oclc.org/ooxml/drawingml/spreadsheetDrawing/sp";

		/// <summary>
		/// Attribute names are bare local names, matched in the switches against each attribute's
		/// strict qualified name.
		/// </summary>
		private const string editAs_Attribute = "editAs";
		private const string fLocksWithSheet_Attribute = "fLocksWithSheet";
		private const string fPrintsWithSheet_Attribute = "fPrintsWithSheet";

		/// <summary>
		/// This is the only instance, since the constructor is private; Initialize in the document
		/// manager registers it.
		/// </summary>
		public static readonly DrawingMLSpreadsheetDrawing Instance = new DrawingMLSpreadsheetDrawing();

		#endregion //Member Variables

		#region Constructor

		private DrawingMLSpreadsheetDrawing()
		{
		}

		#endregion //Constructor

		#region Base Class Overrides

		public override string NamespacePrefix
		{
			get { return _NamespacePrefix; }
		}
		
		protected override string NamespaceStrict
		{
			get { return _NamespaceStrict; }
		}

		protected override string NamespaceTransitional
		{
			get { return _NamespaceTransitional; }
		}

		#endregion //Base Class Overrides

		#region Methods

		#region CT_Marker element

		/// <summary>
		/// Only the DEBUG build compiles calls to this method. Because the switch has only a
		/// default case, any attribute on the marker element trips the assertion.
		/// </summary>
		[Conditional("DEBUG")]
		private static void ReadCT_MarkerElement(XmlPartManagerBase partManager, string elementName)
		{
			// just ignore these elements in release.
			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attributeValue.AttributeName;

				string strictName = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (strictName)
				{
					default:
						Debug.Assert(false, "Unknown strict qualified name: " + strictName);
						break;
				}
			}
		}

		/// <summary>
		/// Writes only the start tag of the marker (from or to). The col, colOff, row and rowOff
		/// children are written into it afterwards.
		/// </summary>
		private static void WriteCT_MarkerElement(XmlPartManagerBase partManager, string elementName)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, _NamespacePrefix);
		}

		#endregion //CT_Marker element

		#region ST_Coordinate element

		/// <summary>
		/// Used for colOff and rowOff. The element's text becomes the coordinate, and attributes
		/// are only checked by a debug assertion.
		/// </summary>
		private static void ReadST_CoordinateElement( XmlPartManagerBase partManager, string elementName, out ST_Coordinate value )
		{
			// all attributes should be parsed inside this method and the ones we don't care about should just be discarded since we should only come here from elements which don't
			// have any attributes we care about, such as the colOff and rowOff elements - but they could still have a namespace declaration on them which should be ignored
			// without an exception being thrown
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				QualifiedNameInfo qualifiedName = attributeValue.AttributeName;

				string strictName = qualifiedName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictName )
				{
					default:
						// Debug.Assert is compiled out of release builds, so there any attribute
						// here is skipped silently.
						Debug.Assert( false, "Unknown strict qualified name: " + strictName );
						break;
				}
			}

			// The coordinate is parsed from the element text, not from an attribute.
			value = ST_Coordinate.Parse( partManager.XmlReadManager.CurrentElementValue );
		}

		/// <summary>
		/// Writes the start tag and the coordinate text, and leaves the element open for the caller
		/// to close.
		/// </summary>
		private static void WriteST_CoordinateElement( XmlPartManagerBase partManager, string elementName, ST_Coordinate value )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			partManager.XmlWriteManager.WriteValue( value.ToString() );
		}

		#endregion //ST_Coordinate element

		#region CT_AbsoluteAnchor

		/// <summary>
		/// DEBUG-only check: any attribute on absoluteAnchor trips the assertion, and release
		/// builds drop the call entirely.
		/// </summary>
		[Conditional( "DEBUG" )]
		public static void ReadAbsoluteAnchorElement( XmlPartManagerBase partManager )
		{
			// just ignore these elements in release.
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				QualifiedNameInfo qualifiedName = attributeValue.AttributeName;

				string strictName = qualifiedName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictName )
				{
					default:
						Debug.Assert( false, "Unknown strict qualified name: " + strictName );
						break;
				}
			}
		}

		public static void WriteAbsoluteAnchorElement( XmlPartManagerBase partManager )
		{
			partManager.XmlWriteManager.WriteStartElement( DrawingMLSpreadsheetDrawing.absoluteAnchor, _NamespacePrefix );
		}

		#endregion

		#region CT_ClientData

		/// <summary>
		/// Both flags start as true, so an element with neither attribute reads as true and true.
		/// Attributes other than the two flags match no case and are ignored.
		/// </summary>
		public static void ReadClientDataElement( XmlPartManagerBase partManager, out bool fLocksWithSheetValue, out bool fPrintsWithSheetValue )
		{
			// initialize out params
			fLocksWithSheetValue = true;
			fPrintsWithSheetValue = true;

			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				QualifiedNameInfo qualifiedName = attributeValue.AttributeName;

				string strictName = qualifiedName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictName )
				{
					case fLocksWithSheet_Attribute:
						// The attribute value is parsed as an on/off value and then cast to bool.
						fLocksWithSheetValue = (bool)ST_OnOff.Parse( attributeValue.Value );
						break;

					case fPrintsWithSheet_Attribute:
						fPrintsWithSheetValue = (bool)ST_OnOff.Parse( attributeValue.Value );
						break;
				}
			}
		}

		/// <summary>
		/// Only false flags are written, because true is the default the reader assumes. For
		/// example, (true, false) writes just the fPrintsWithSheet attribute, and (true, true)
		/// writes a bare clientData element.
		/// </summary>
		public static void WriteClientDataElement( XmlPartManagerBase partManager, bool fLocksWithSheetValue = true, bool fPrintsWithSheetValue = true )
		{
			partManager.XmlWriteManager.WriteStartElement( clientData, _NamespacePrefix );

			string attributeValue;
			if ( fLocksWithSheetValue == false )
			{
				attributeValue = ST_OnOff.ToString( (ST_OnOff)fLocksWithSheetValue );
				partManager.XmlWriteManager.WriteAttribute( fLocksWithSheet_Attribute, attributeValue );
			}

			if ( fPrintsWithSheetValue == false )
			{
				attributeValue = ST_OnOff.ToString( (ST_OnOff)fPrintsWithSheetValue );
				partManager.XmlWriteManager.WriteAttribute( fPrintsWithSheet_Attribute, attributeValue );
			}
		}

		#endregion //CT_ClientData

		#region col Element

		public static void ReadColElement( XmlPartManagerBase partManager, out int value )
		{
			// col is a plain integer element, handled by the shared base helper under this
			// namespace's name.
			XmlNamespaceDefinitionBase.ReadXmlIntElement( partManager, DrawingMLSpreadsheetDrawing.col, out value );
		}

		public static void WriteColElement( XmlPartManagerBase partManager, int value )
		{
			XmlNamespaceDefinitionBase.WriteXmlIntElement( partManager, DrawingMLSpreadsheetDrawing.col, _NamespacePrefix, value );
		}

		#endregion //col Element

		#region colOff Element

		public static void ReadColOffElement( XmlPartManagerBase partManager, out ST_Coordinate value )
		{
			// colOff shares the coordinate reader with rowOff; only the element name differs.
			ReadST_CoordinateElement( partManager, colOff, out value );
		}

		public static void WriteColOffElement( XmlPartManagerBase partManager, ST_Coordinate value )
		{
			WriteST_CoordinateElement( partManager, colOff, value );
		}

		#endregion //colOff Element

		#region ext Element

		/// <summary>
		/// ext reuses the DrawingML positive 2D size layout under the xdr ext name, returning its
		/// width and height.
		/// </summary>
		public static void ReadExtElement( XmlPartManagerBase partManager, out ST_PositiveCoordinate cxValue, out ST_PositiveCoordinate cyValue )
		{
			DrawingMLMain.ReadCT_PositiveSize2DElement( partManager, ext, out cxValue, out cyValue );
		}

		public static void WriteExtElement( XmlPartManagerBase partManager, ST_PositiveCoordinate cxValue, ST_PositiveCoordinate cyValue )
		{
			DrawingMLMain.WriteCT_PositiveSize2DElement( partManager, ext, cxValue, cyValue );
		}

		#endregion //ext Element

		#region from Element

		/// <summary>
		/// An empty DEBUG-only hook: from has nothing to check here, and release builds remove the
		/// call.
		/// </summary>
		[Conditional( "DEBUG" )]
		public static void ReadFromElement( XmlPartManagerBase partManager )
		{
		}

		public static void WriteFromElement( XmlPartManagerBase partManager )
		{
			// from and to are both markers and differ only in the element name passed.
			WriteCT_MarkerElement( partManager, from );
		}

		#endregion //from Element

		#region oneCellAnchor

		/// <summary>
		/// DEBUG-only check: any attribute on oneCellAnchor trips the assertion.
		/// </summary>
		[Conditional( "DEBUG" )]
		public static void ReadOneCellAnchorElement( XmlPartManagerBase partManager )
		{
			// just ignore these elements in release.
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				QualifiedNameInfo qualifiedName = attributeValue.AttributeName;

				string strictName = qualifiedName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictName )
				{
					default:
						Debug.Assert( false, "Unknown strict qualified name: " + strictName );
						break;
				}
			}
		}

		public static void WriteOneCellAnchorElement( XmlPartManagerBase partManager )
		{
			partManager.XmlWriteManager.WriteStartElement( DrawingMLSpreadsheetDrawing.oneCellAnchor, _NamespacePrefix );
		}

		#endregion //oneCellAnchor

		#region pos Element

		/// <summary>
		/// pos reuses the DrawingML 2D point layout, giving its x and y coordinates.
		/// </summary>
		public static void ReadPosElement( XmlPartManagerBase partManager, out ST_Coordinate xValue, out ST_Coordinate yValue )
		{
			DrawingMLMain.ReadCT_Point2DElement( partManager, pos, out xValue, out yValue );
		}

		public static void WritePosElement( XmlPartManagerBase partManager, ST_Coordinate xValue, ST_Coordinate yValue )
		{
			DrawingMLMain.WriteCT_Point2DElement( partManager, pos, xValue, yValue );
		}

		#endregion //pos Element

		#region row Element

		public static void ReadRowElement( XmlPartManagerBase partManager, out int value )
		{
			// row mirrors col: a plain integer element written with the xdr prefix.
			XmlNamespaceDefinitionBase.ReadXmlIntElement( partManager, DrawingMLSpreadsheetDrawing.row, out value );
		}

		public static void WriteRowElement( XmlPartManagerBase partManager, int value )
		{
			XmlNamespaceDefinitionBase.WriteXmlIntElement( partManager, DrawingMLSpreadsheetDrawing.row, _NamespacePrefix, value );
		}

		#endregion //row Element

		#region rowOff Element

		public static void ReadRowOffElement( XmlPartManagerBase partManager, out ST_Coordinate value )
		{
			ReadST_CoordinateElement( partManager, rowOff, out value );
		}

		public static void WriteRowOffElement( XmlPartManagerBase partManager, ST_Coordinate value )
		{
			WriteST_CoordinateElement( partManager, rowOff, value );
		}

		#endregion //rowOff Element

		#region to Element

		/// <summary>
		/// An empty DEBUG-only hook, the counterpart of ReadFromElement for the to marker.
		/// </summary>
		[Conditional( "DEBUG" )]
		public static void ReadToElement( XmlPartManagerBase partManager )
		{
		}

		public static void WriteToElement( XmlPartManagerBase partManager )
		{
			WriteCT_MarkerElement( partManager, to );
		}

		#endregion //to Element

		#region twoCellAnchor

		/// <summary>
		/// editAs defaults to twoCell when the attribute is absent. Any other attribute matches no
		/// case and is skipped.
		/// </summary>
		public static void ReadTwoCellAnchorElement( XmlPartManagerBase partManager, out ST_EditAs editAsValue )
		{
			editAsValue = ST_EditAs.twoCell;

			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				QualifiedNameInfo qualifiedName = attributeValue.AttributeName;

				string strictName = qualifiedName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictName )
				{
					case editAs_Attribute:
						// just ignore unknown values
						editAsValue = ParseAttributeEnumValue<ST_EditAs>( attributeValue.Value, editAsValue );
						break;
				}
			}
		}

		/// <summary>
		/// editAs is written only when it differs from twoCell, which mirrors the reader's default.
		/// For example, passing oneCell writes editAs with the enum's attribute string, while
		/// twoCell writes no attribute.
		/// </summary>
		public static void WriteTwoCellAnchorElement( XmlPartManagerBase partManager, ST_EditAs editAsValue = ST_EditAs.twoCell )
		{
			partManager.XmlWriteManager.WriteStartElement( DrawingMLSpreadsheetDrawing.twoCellAnchor, _NamespacePrefix );

			if ( editAsValue != ST_EditAs.twoCell )
			{
				string editAsValueString = GetEnumAttributeString<ST_EditAs>( editAsValue );
				partManager.XmlWriteManager.WriteAttribute( editAs_Attribute, editAsValueString );
			}
		}

		#endregion //twoCellAnchor

		#region wsDr

		/// <summary>
		/// DEBUG-only check: any attribute on the wsDr root trips the assertion.
		/// </summary>
		[Conditional( "DEBUG" )]
		public static void ReadWsDrElement( XmlPartManagerBase partManager )
		{
			// just ignore these elements in release.
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				QualifiedNameInfo qualifiedName = attributeValue.AttributeName;

				string strictName = qualifiedName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictName )
				{
					default:
						Debug.Assert( false, "Unknown strict qualified name: " + strictName );
						break;
				}
			}
		}

		/// <summary>
		/// Opens the drawing part's root element and declares the namespaces on it, so that
		/// descendants can use their prefixes.
		/// </summary>
		public static void WriteWsDrElement( XmlPartManagerBase partManager )
		{
			partManager.XmlWriteManager.WriteStartElement( DrawingMLSpreadsheetDrawing.wsDr, _NamespacePrefix );

			ST_ConformanceClass conformance = partManager.DocumentManager.Conformance;
			// The switch has only a default case, so every conformance class declares both the
			// DrawingML main namespace and this one.
			switch ( conformance )
			{
				default:
					partManager.XmlWriteManager.WriteNamespaceDeclaration( DrawingMLMain.Instance, false );
					partManager.XmlWriteManager.WriteNamespaceDeclaration( DrawingMLSpreadsheetDrawing.Instance, false );
					break;
			}
		}

		#endregion //wsDr

		#endregion //Methods
	}
}
