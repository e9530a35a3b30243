/*
 * Reads and writes the attributes of the shared drawing-shape elements: shapes, pictures,
 * connectors, groups, graphic frames, their non-visual property children, locks, transforms and
 * connection endpoints. On the read side, each Read method starts from fixed defaults and scans
 * the current element's attributes, matching each attribute's strict qualified name against a bare
 * local-name constant. On the write side, each Write method opens the element under a qualified
 * name built once in the constructor. It then emits only the attributes whose values differ from
 * those read defaults, so a read followed by a write keeps the same values. A derived class
 * supplies the strict and transitional namespace URIs that the constructor and GetNamespaceUri
 * depend on.
 */
using System;
using System.Globalization;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	/// <summary>
	/// Abstract base shared by drawing namespaces that use the same element and attribute
	/// vocabulary but different namespace URIs. A subclass only has to provide the two URIs; every
	/// read and write routine lives here.
	/// </summary>
	internal abstract class DrawingNamespaceDefinitionBase : XmlNamespaceDefinitionBase
	{
		#region Constructor

		/// <summary>
		/// Builds every qualified element name as the strict URI, a slash and the local name. For
		/// example, if NamespaceStrict returned "ns", blipFill would become "ns/blipFill". The
		/// strict URI is used whatever conformance is later chosen, so these fields do not change
		/// between strict and transitional output.
		/// </summary>
		protected DrawingNamespaceDefinitionBase()
		{
			// NamespaceStrict is read while the base constructor runs, before any derived
			// constructor body. The override must therefore return its value without relying on
			// fields a derived constructor sets.
			this.blipFill = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.blipFill_ElementName;
			this.cNvCxnSpPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.cNvCxnSpPr_ElementName;
			this.cNvGraphicFramePr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.cNvGraphicFramePr_ElementName;
			this.cNvGrpSpPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.cNvGrpSpPr_ElementName;
			this.cNvPicPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.cNvPicPr_ElementName;
			this.cNvPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.cNvPr_ElementName;
			this.cNvSpPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.cNvSpPr_ElementName;
			this.cxnSp = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.cxnSp_ElementName;
			this.cxnSpLocks = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.cxnSpLocks_ElementName;
			this.endCxn = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.endCxn_ElementName;
			this.graphicFrame = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.graphicFrame_ElementName;
			this.grpSp = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.grpSp_ElementName;
			this.grpSpLocks = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.grpSpLocks_ElementName;
			this.grpSpPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.grpSpPr_ElementName;
			this.nvCxnSpPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.nvCxnSpPr_ElementName;
			this.nvGraphicFramePr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.nvGraphicFramePr_ElementName;
			this.nvGrpSpPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.nvGrpSpPr_ElementName;
			this.nvPicPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.nvPicPr_ElementName;
			this.nvSpPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.nvSpPr_ElementName;
			this.pic = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.pic_ElementName;
			this.sp = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.sp_ElementName;
			this.spPr = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.spPr_ElementName;
			this.stCxn = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.stCxn_ElementName;
			this.style = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.style_ElementName;
			this.txBody = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.txBody_ElementName;
			this.xfrm = NamespaceStrict + "/" + DrawingNamespaceDefinitionBase.xfrm_ElementName;
		}

		#endregion


		#region Constants

		#region Attribute

		/// <summary>
		/// Bare local attribute names. The Read methods compare them with the strict qualified name
		/// of each attribute, and the Write methods pass them as attribute names.
		/// </summary>
		private const string bwMode_Attribute = "bwMode";
		private const string dpi_Attribute = "dpi";
		private const string flipH_Attribute = "flipH";
		private const string flipV_Attribute = "flipV";
		private const string fLocksText_Attribute = "fLocksText";
		private const string fPublished_Attribute = "fPublished";
		private const string id_Attribute = "id";
		private const string idx_Attribute = "idx";
		private const string macro_Attribute = "macro";
		private const string noAdjustHandles_Attribute = "noAdjustHandles";
		private const string noChangeArrowheads_Attribute = "noChangeArrowheads";
		private const string noChangeAspect_Attribute = "noChangeAspect";
		private const string noChangeShapeType_Attribute = "noChangeShapeType";
		private const string noEditPoints_Attribute = "noEditPoints";
		private const string noGrp_Attribute = "noGrp";
		private const string noMove_Attribute = "noMove";
		private const string noResize_Attribute = "noResize";
		private const string noRot_Attribute = "noRot";
		private const string noSelect_Attribute = "noSelect";
		private const string noUngrp_Attribute = "noUngrp";
		private const string preferRelativeResize_Attribute = "preferRelativeResize";
		private const string rot_Attribute = "rot";
		private const string rotWithShape_Attribute = "rotWithShape";
		private const string textlink_Attribute = "textlink";
		private const string txBox_Attribute = "txBox";

		#endregion Attribute

		#region Element

		/// <summary>
		/// Bare local element names. They are used only by the constructor to build the public
		/// qualified-name fields below.
		/// </summary>
		private const string blipFill_ElementName = "blipFill";
		private const string cNvCxnSpPr_ElementName = "cNvCxnSpPr";
		private const string cNvGraphicFramePr_ElementName = "cNvGraphicFramePr";
		private const string cNvGrpSpPr_ElementName = "cNvGrpSpPr";
		private const string cNvPicPr_ElementName = "cNvPicPr";
		private const string cNvPr_ElementName = "cNvPr";
		private const string cNvSpPr_ElementName = "cNvSpPr";
		private const string cxnSp_ElementName = "cxnSp";
		private const string cxnSpLocks_ElementName = "cxnSpLocks";
		private const string endCxn_ElementName = "endCxn";
		private const string graphicFrame_ElementName = "graphicFrame";
		private const string grpSp_ElementName = "grpSp";
		private const string grpSpLocks_ElementName = "grpSpLocks";
		private const string grpSpPr_ElementName = "grpSpPr";
		private const string nvCxnSpPr_ElementName = "nvCxnSpPr";
		private const string nvGraphicFramePr_ElementName = "nvGraphicFramePr";
		private const string nvGrpSpPr_ElementName = "nvGrpSpPr";
		private const string nvPicPr_ElementName = "nvPicPr";
		private const string nvSpPr_ElementName = "nvSpPr";
		private const string pic_ElementName = "pic";
		private const string sp_ElementName = "sp";
		private const string spPr_ElementName = "spPr";
		private const string stCxn_ElementName = "stCxn";
		private const string style_ElementName = "style";
		private const string txBody_ElementName = "txBody";
		private const string xfrm_ElementName = "xfrm";

		#endregion Element
		#endregion Constants

		#region QualifiedNames

		/// <summary>
		/// Qualified element names, each set once in the constructor to the strict namespace URI
		/// plus "/" plus the local name. The Write methods pass them to WriteStartElement, and the
		/// cNvPr methods pass them on to DrawingMLMain.
		/// </summary>
		public readonly string blipFill;
		public readonly string cNvCxnSpPr;
		public readonly string cNvGraphicFramePr;
		public readonly string cNvGrpSpPr;
		public readonly string cNvPicPr;
		public readonly string cNvPr;
		public readonly string cNvSpPr;
		public readonly string cxnSp;
		public readonly string cxnSpLocks;
		public readonly string endCxn;
		public readonly string graphicFrame;
		public readonly string grpSp;
		public readonly string grpSpLocks;
		public readonly string grpSpPr;
		public readonly string nvCxnSpPr;
		public readonly string nvGraphicFramePr;
		public readonly string nvGrpSpPr;
		public readonly string nvPicPr;
		public readonly string nvSpPr;
		public readonly string pic;
		public readonly string sp;
		public readonly string spPr;
		public readonly string stCxn;
		public readonly string style;
		public readonly string txBody;
		public readonly string xfrm;

		#endregion QualifiedNames


		#region Properties

		/// <summary>
		/// URIs that the derived namespace provides. The strict one also forms the prefix of every
		/// qualified-name field.
		/// </summary>
		protected abstract string NamespaceStrict { get; }
		protected abstract string NamespaceTransitional { get; }

		#endregion Properties

		#region Methods

		#region GetNamespaceUri

		/// <summary>
		/// Maps a conformance class to the URI to emit. Strict gets the strict URI. Transitional,
		/// and any other enum value through the default branch, gets the transitional URI. Sealed
		/// so that every drawing namespace picks its URI the same way.
		/// </summary>
		public sealed override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			switch (conformance)
			{
				case ST_ConformanceClass.transitional:
					return this.NamespaceTransitional;
				case ST_ConformanceClass.strict:
					return this.NamespaceStrict;
				// Any value outside the two named cases falls back to transitional rather than
				// throwing.
				default:
					return this.NamespaceTransitional;
			}
		}

		#endregion GetNamespaceUri

		#region ReadCT_ConnectionElement

		/// <summary>
		/// Shared reader for the stCxn and endCxn connection elements. It returns the numeric id
		/// and idx attributes of the current element, and elementName plays no part in the result.
		/// An absent attribute reads as 0, so 0 and "missing" cannot be told apart.
		/// </summary>
		private void ReadCT_ConnectionElement(XmlPartManagerBase partManager, string elementName, out uint idValue, out uint idxValue)
		{
			idValue = 0;
			idxValue = 0;

			// Attributes are visited in document order, so if a name occurs twice, the last value
			// wins.
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				// Comparing the strict qualified name with a bare constant means that only
				// attributes whose strict name equals the local name are picked up. Any other
				// attribute is silently ignored.
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case id_Attribute:
						// uint.Parse with the invariant culture accepts only plain non-negative
						// digits. Text such as "-1" or "4294967296" throws instead of wrapping
						// around.
						idValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case idx_Attribute:
						idxValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
		}

		#endregion ReadCT_ConnectionElement

		#region WriteCT_ConnectionElement

		/// <summary>
		/// Opens a connection element and writes id and idx only when they are nonzero. For
		/// example, id 5 and idx 0 produce just the id attribute with the value "5", which reads
		/// back as id 5, idx 0.
		/// </summary>
		private void WriteCT_ConnectionElement(XmlPartManagerBase partManager, string elementName, uint idValue = 0, uint idxValue = 0)
		{
			// Only the start of the element is written. Nothing here ends it, so the caller has to
			// close it after any children.
			partManager.XmlWriteManager.WriteStartElement(elementName, this.NamespacePrefix);

			// A zero value is omitted because the reader already turns a missing attribute into 0,
			// so the round trip still gives the same number.
			if (idValue != 0)
			{
				string id_AttributeValue = idValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(id_Attribute, id_AttributeValue);
			}

			if (idxValue != 0)
			{
				string idx_AttributeValue = idxValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(idx_Attribute, idx_AttributeValue);
			}
		}

		#endregion WriteCT_ConnectionElement

		#region blipFill

		/// <summary>
		/// Reads dpi and rotWithShape into nullable outputs, where null means the attribute was
		/// absent. This keeps "not specified" apart from any explicit value, unlike the uint
		/// outputs of the connection reader.
		/// </summary>
		public void ReadBlipFillElement(XmlPartManagerBase partManager, out uint? dpiValue, out bool? rotWithShapeValue)
		{
			dpiValue = null;
			rotWithShapeValue = null;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case dpi_Attribute:
						// Throws on non-numeric or out-of-range text, because uint.Parse is used
						// without a try pattern.
						dpiValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case rotWithShape_Attribute:
						// On/off text is converted by ST_OnOff.Parse, and WriteBlipFillElement
						// uses the matching ST_OnOff.ToString, so both directions share one
						// encoding.
						rotWithShapeValue = ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Writes only the attributes that carry a value. Passing null for either argument leaves
		/// that attribute out, matching the null the reader returns for an absent one.
		/// </summary>
		public void WriteBlipFillElement(XmlPartManagerBase partManager, uint? dpiValue, bool? rotWithShapeValue)
		{
			partManager.XmlWriteManager.WriteStartElement(this.blipFill, this.NamespacePrefix);

			if (dpiValue != null)
			{
				string dpi_AttributeValue = dpiValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(dpi_Attribute, dpi_AttributeValue);
			}

			if (rotWithShapeValue != null)
			{
				string rotWithShape_AttributeValue = ST_OnOff.ToString(rotWithShapeValue.Value);
				partManager.XmlWriteManager.WriteAttribute(rotWithShape_Attribute, rotWithShape_AttributeValue);
			}
		}

		#endregion blipFill


		#region cNvCxnSpPr

		/// <summary>
		/// The Conditional attribute means that calls to this method exist only in builds where
		/// DEBUG is defined. In other builds, every call site is dropped.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadCNvCxnSpPrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				// The switch has no cases, so the loop only walks the attribute list and extracts
				// no values.
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		/// <summary>
		/// Writes only the start of the element. No attributes are emitted, and closing the element
		/// is left to the caller.
		/// </summary>
		public void WriteCNvCxnSpPrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.cNvCxnSpPr, this.NamespacePrefix);
		}

		#endregion cNvCxnSpPr

		#region cNvGraphicFramePr

		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadCNvGraphicFramePrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		public void WriteCNvGraphicFramePrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.cNvGraphicFramePr, this.NamespacePrefix);
		}

		#endregion cNvGraphicFramePr

		#region cNvGrpSpPr

		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadCNvGrpSpPrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		public void WriteCNvGrpSpPrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.cNvGrpSpPr, this.NamespacePrefix);
		}

		#endregion cNvGrpSpPr

		#region cNvPicPr

		/// <summary>
		/// Reads preferRelativeResize, which defaults to true when absent, unlike the lock flags,
		/// which default to false.
		/// </summary>
		public void ReadCNvPicPrElement(XmlPartManagerBase partManager, out bool preferRelativeResizeValue)
		{
			// The default is set before the loop, so an element without the attribute reports
			// true.
			preferRelativeResizeValue = true;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case preferRelativeResize_Attribute:
						preferRelativeResizeValue = ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}

		/// <summary>
		/// The attribute is emitted only when the value is false. True is the reader's default, so
		/// leaving it out still reads back as true.
		/// </summary>
		public void WriteCNvPicPrElement(XmlPartManagerBase partManager, bool preferRelativeResizeValue = true)
		{
			partManager.XmlWriteManager.WriteStartElement(this.cNvPicPr, this.NamespacePrefix);

			// Example: passing false writes preferRelativeResize with ST_OnOff.ToString(false),
			// and ReadCNvPicPrElement then parses it back to false. Passing true writes nothing.
			if (!preferRelativeResizeValue)
			{
				string preferRelativeResize_AttributeValue = ST_OnOff.ToString(preferRelativeResizeValue);
				partManager.XmlWriteManager.WriteAttribute(preferRelativeResize_Attribute, preferRelativeResize_AttributeValue);
			}
		}

		#endregion cNvPicPr


		#region cNvPr

		/// <summary>
		/// Delegates to the shared non-visual properties reader in DrawingMLMain, passing this
		/// namespace's qualified cNvPr name so the helper knows which element it is handling.
		/// </summary>
		public void ReadCNvPrElement(XmlPartManagerBase partManager, out ST_DrawingElementId idValue, out string nameValue, out string descrValue, out bool hiddenValue, out string titleValue)
		{
			DrawingMLMain.ReadCT_NonVisualDrawingPropsElement(partManager, this.cNvPr, out idValue, out nameValue, out descrValue, out hiddenValue, out titleValue);
		}

		/// <summary>
		/// Writes cNvPr through the shared DrawingMLMain helper with this namespace's qualified
		/// name. Descr, hidden and title default to null, false and null.
		/// </summary>
		public void WriteCNvPrElement(XmlPartManagerBase partManager, ST_DrawingElementId idValue, string nameValue, string descrValue = null, bool hiddenValue = false, string titleValue = null)
		{
			DrawingMLMain.WriteCT_NonVisualDrawingPropsElement(partManager, this.cNvPr, idValue, nameValue, descrValue, hiddenValue, titleValue);
		}

		#endregion cNvPr


		#region cNvSpPr

		/// <summary>
		/// Reads txBox, which defaults to false when the attribute is absent.
		/// </summary>
		public void ReadCNvSpPrElement(XmlPartManagerBase partManager, out bool txBoxValue)
		{
			txBoxValue = false;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case txBox_Attribute:
						txBoxValue = ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}

		/// <summary>
		/// txBox is written only when true, because false is what the reader assumes when it is
		/// missing.
		/// </summary>
		public void WriteCNvSpPrElement(XmlPartManagerBase partManager, bool txBoxValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(this.cNvSpPr, this.NamespacePrefix);

			if (txBoxValue)
			{
				string txBox_AttributeValue = ST_OnOff.ToString(txBoxValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.txBox_Attribute, txBox_AttributeValue);
			}
		}

		#endregion cNvSpPr


		#region cxnSp

		/// <summary>
		/// Reads macro and fPublished from a connector shape. Without the attributes, this gives a
		/// null macro and false fPublished.
		/// </summary>
		public void ReadCxnSpElement(XmlPartManagerBase partManager, out string macroValue, out bool fPublishedValue)
		{
			// The macro default here is null. ReadPicElement defaults macro to an empty string
			// instead, so the two readers differ when the attribute is missing.
			macroValue = null;
			fPublishedValue = false;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case macro_Attribute:
						macroValue = av.Value;
						break;
					case fPublished_Attribute:
						fPublishedValue = ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Opens a connector shape. macro is written on every call, while fPublished is written
		/// only when true.
		/// </summary>
		public void WriteCxnSpElement(XmlPartManagerBase partManager, string macroValue = null, bool fPublishedValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(this.cxnSp, this.NamespacePrefix);

			// macro is passed straight to WriteAttribute with no check, even when it is the
			// default null. Whatever WriteAttribute does with null decides what appears.
			string macro_AttributeValue = macroValue;
			partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.macro_Attribute, macro_AttributeValue);

			if (fPublishedValue)
			{
				string fPublished_AttributeValue = ST_OnOff.ToString(fPublishedValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.fPublished_Attribute, fPublished_AttributeValue);
			}
		}

		#endregion cxnSp


		#region cxnSpLocks

		/// <summary>
		/// Reads the ten connector lock flags. Each flag starts false and is set only by its own
		/// attribute, in any order. Attributes that do not match are ignored.
		/// </summary>
		public void ReadCxnSpLocksElement(XmlPartManagerBase partManager, out bool noGrpValue, out bool noSelectValue, out bool noRotValue, out bool noChangeAspectValue, out bool noMoveValue, out bool noResizeValue, out bool noEditPointsValue, out bool noAdjustHandlesValue, out bool noChangeArrowheadsValue, out bool noChangeShapeTypeValue)
		{
			// Every flag is reset before the loop because out parameters have to be assigned on
			// all paths, and false matches the writer's omission rule.
			noGrpValue = false;
			noSelectValue = false;
			noRotValue = false;
			noChangeAspectValue = false;
			noMoveValue = false;
			noResizeValue = false;
			noEditPointsValue = false;
			noAdjustHandlesValue = false;
			noChangeArrowheadsValue = false;
			noChangeShapeTypeValue = false;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				// Each case parses with ST_OnOff.Parse, so any text that ST_OnOff accepts as on or
				// off is handled the same way for every flag.
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case noGrp_Attribute:
						noGrpValue = ST_OnOff.Parse(av.Value);
						break;
					case noSelect_Attribute:
						noSelectValue = ST_OnOff.Parse(av.Value);
						break;
					case noRot_Attribute:
						noRotValue = ST_OnOff.Parse(av.Value);
						break;
					case noChangeAspect_Attribute:
						noChangeAspectValue = ST_OnOff.Parse(av.Value);
						break;
					case noMove_Attribute:
						noMoveValue = ST_OnOff.Parse(av.Value);
						break;
					case noResize_Attribute:
						noResizeValue = ST_OnOff.Parse(av.Value);
						break;
					case noEditPoints_Attribute:
						noEditPointsValue = ST_OnOff.Parse(av.Value);
						break;
					case noAdjustHandles_Attribute:
						noAdjustHandlesValue = ST_OnOff.Parse(av.Value);
						break;
					case noChangeArrowheads_Attribute:
						noChangeArrowheadsValue = ST_OnOff.Parse(av.Value);
						break;
					case noChangeShapeType_Attribute:
						noChangeShapeTypeValue = ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Writes the connector locks, emitting only the flags that are true, in the fixed order
		/// listed below. All parameters default to false, so a call with no flags opens an element
		/// with no attributes.
		/// </summary>
		public void WriteCxnSpLocksElement(XmlPartManagerBase partManager, bool noGrpValue = false, bool noSelectValue = false, bool noRotValue = false, bool noChangeAspectValue = false, bool noMoveValue = false, bool noResizeValue = false, bool noEditPointsValue = false, bool noAdjustHandlesValue = false, bool noChangeArrowheadsValue = false, bool noChangeShapeTypeValue = false)
		{
			// The element is opened before any attribute is written, because WriteAttribute
			// attaches to the element just started.
			partManager.XmlWriteManager.WriteStartElement(this.cxnSpLocks, this.NamespacePrefix);

			// The same pattern repeats for each flag: a false value is skipped because the reader
			// treats a missing attribute as false.
			if (noGrpValue)
			{
				string noGrp_AttributeValue = ST_OnOff.ToString(noGrpValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noGrp_Attribute, noGrp_AttributeValue);
			}

			if (noSelectValue)
			{
				string noSelect_AttributeValue = ST_OnOff.ToString(noSelectValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noSelect_Attribute, noSelect_AttributeValue);
			}

			if (noRotValue)
			{
				string noRot_AttributeValue = ST_OnOff.ToString(noRotValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noRot_Attribute, noRot_AttributeValue);
			}

			if (noChangeAspectValue)
			{
				string noChangeAspect_AttributeValue = ST_OnOff.ToString(noChangeAspectValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noChangeAspect_Attribute, noChangeAspect_AttributeValue);
			}

			if (noMoveValue)
			{
				string noMove_AttributeValue = ST_OnOff.ToString(noMoveValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noMove_Attribute, noMove_AttributeValue);
			}

			if (noResizeValue)
			{
				string noResize_AttributeValue = ST_OnOff.ToString(noResizeValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noResize_Attribute, noResize_AttributeValue);
			}

			if (noEditPointsValue)
			{
				string noEditPoints_AttributeValue = ST_OnOff.ToString(noEditPointsValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noEditPoints_Attribute, noEditPoints_AttributeValue);
			}

			if (noAdjustHandlesValue)
			{
				string noAdjustHandles_AttributeValue = ST_OnOff.ToString(noAdjustHandlesValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noAdjustHandles_Attribute, noAdjustHandles_AttributeValue);
			}

			if (noChangeArrowheadsValue)
			{
				string noChangeArrowheads_AttributeValue = ST_OnOff.ToString(noChangeArrowheadsValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noChangeArrowheads_Attribute, noChangeArrowheads_AttributeValue);
			}

			if (noChangeShapeTypeValue)
			{
				string noChangeShapeType_AttributeValue = ST_OnOff.ToString(noChangeShapeTypeValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noChangeShapeType_Attribute, noChangeShapeType_AttributeValue);
			}
		}

		#endregion cxnSpLocks


		#region endCxn

		/// <summary>
		/// Reads the end connection through the shared connection reader, so a missing id or idx
		/// comes back as 0.
		/// </summary>
		public void ReadEndCxnElement(XmlPartManagerBase partManager, out uint idValue, out uint idxValue)
		{
			this.ReadCT_ConnectionElement(partManager, this.endCxn, out idValue, out idxValue);
		}

		/// <summary>
		/// Writes the end connection through the shared writer. Zero id or idx values are left out
		/// of the output.
		/// </summary>
		public void WriteEndCxnElement(XmlPartManagerBase partManager, uint idValue = 0, uint idxValue = 0)
		{
			this.WriteCT_ConnectionElement(partManager, this.endCxn, idValue, idxValue);
		}

		#endregion endCxn


		#region graphicFrame

		/// <summary>
		/// Same attribute handling as ReadCxnSpElement, but for a graphic frame. With no
		/// attributes, macro is null and fPublished is false.
		/// </summary>
		public void ReadGraphicFrameElement(XmlPartManagerBase partManager, out string macroValue, out bool fPublishedValue)
		{
			macroValue = null;
			fPublishedValue = false;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case macro_Attribute:
						macroValue = av.Value;
						break;
					case fPublished_Attribute:
						fPublishedValue = ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Opens a graphic frame. macro is written on every call, and fPublished only when true.
		/// </summary>
		public void WriteGraphicFrameElement(XmlPartManagerBase partManager, string macroValue = null, bool fPublishedValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(this.graphicFrame, this.NamespacePrefix);

			// The macro attribute has no null or empty check, so the default null is handed to
			// WriteAttribute as it is.
			string macro_AttributeValue = macroValue;
			partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.macro_Attribute, macro_AttributeValue);

			if (fPublishedValue)
			{
				string fPublished_AttributeValue = ST_OnOff.ToString(fPublishedValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.fPublished_Attribute, fPublished_AttributeValue);
			}
		}

		#endregion graphicFrame


		#region grpSp

		/// <summary>
		/// Like the other Conditional("DEBUG") readers, the call exists only in DEBUG builds, and
		/// the empty switch extracts nothing.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadGrpSpElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		/// <summary>
		/// Opens a group shape with no attributes. Children and the closing tag are up to the
		/// caller.
		/// </summary>
		public void WriteGrpSpElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.grpSp, this.NamespacePrefix);
		}

		#endregion grpSp


		#region grpSpLocks

		/// <summary>
		/// Reads the seven group lock flags, each false unless its attribute is present. noUngrp is
		/// handled here but not in the connector locks, and the connector-only flags are ignored
		/// here.
		/// </summary>
		public void ReadGrpSpLocksElement(XmlPartManagerBase partManager, out bool noGrpValue, out bool noUngrpValue, out bool noSelectValue, out bool noRotValue, out bool noChangeAspectValue, out bool noMoveValue, out bool noResizeValue)
		{
			noGrpValue = false;
			noUngrpValue = false;
			noSelectValue = false;
			noRotValue = false;
			noChangeAspectValue = false;
			noMoveValue = false;
			noResizeValue = false;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case noGrp_Attribute:
						noGrpValue = ST_OnOff.Parse(av.Value);
						break;
					case noUngrp_Attribute:
						noUngrpValue = ST_OnOff.Parse(av.Value);
						break;
					case noSelect_Attribute:
						noSelectValue = ST_OnOff.Parse(av.Value);
						break;
					case noRot_Attribute:
						noRotValue = ST_OnOff.Parse(av.Value);
						break;
					case noChangeAspect_Attribute:
						noChangeAspectValue = ST_OnOff.Parse(av.Value);
						break;
					case noMove_Attribute:
						noMoveValue = ST_OnOff.Parse(av.Value);
						break;
					case noResize_Attribute:
						noResizeValue = ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Writes group locks, emitting only the flags that are true, in the order of the
		/// parameters. The defaults give an element with no attributes.
		/// </summary>
		public void WriteGrpSpLocksElement(XmlPartManagerBase partManager, bool noGrpValue = false, bool noUngrpValue = false, bool noSelectValue = false, bool noRotValue = false, bool noChangeAspectValue = false, bool noMoveValue = false, bool noResizeValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(this.grpSpLocks, this.NamespacePrefix);

			if (noGrpValue)
			{
				string noGrp_AttributeValue = ST_OnOff.ToString(noGrpValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noGrp_Attribute, noGrp_AttributeValue);
			}

			if (noUngrpValue)
			{
				string noUngrp_AttributeValue = ST_OnOff.ToString(noUngrpValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noUngrp_Attribute, noUngrp_AttributeValue);
			}

			if (noSelectValue)
			{
				string noSelect_AttributeValue = ST_OnOff.ToString(noSelectValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noSelect_Attribute, noSelect_AttributeValue);
			}

			if (noRotValue)
			{
				string noRot_AttributeValue = ST_OnOff.ToString(noRotValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noRot_Attribute, noRot_AttributeValue);
			}

			if (noChangeAspectValue)
			{
				string noChangeAspect_AttributeValue = ST_OnOff.ToString(noChangeAspectValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noChangeAspect_Attribute, noChangeAspect_AttributeValue);
			}

			if (noMoveValue)
			{
				string noMove_AttributeValue = ST_OnOff.ToString(noMoveValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noMove_Attribute, noMove_AttributeValue);
			}

			if (noResizeValue)
			{
				string noResize_AttributeValue = ST_OnOff.ToString(noResizeValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.noResize_Attribute, noResize_AttributeValue);
			}
		}

		#endregion grpSpLocks


		#region grpSpPr

		/// <summary>
		/// Reads bwMode into a nullable enum, where null means the attribute was absent.
		/// </summary>
		public void ReadGrpSpPrElement(XmlPartManagerBase partManager, out ST_BlackWhiteMode? bwModeValue)
		{
			bwModeValue = null;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case bwMode_Attribute:
						// The raw text and ST_BlackWhiteMode.clr are both passed to
						// ParseAttributeEnumValue, which turns the attribute text into the enum.
						bwModeValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_BlackWhiteMode>(av.Value, ST_BlackWhiteMode.clr);
						break;
				}
			}
		}

		/// <summary>
		/// bwMode is written only when a value is given, so a null from ReadGrpSpPrElement
		/// round-trips as an absent attribute.
		/// </summary>
		public void WriteGrpSpPrElement(XmlPartManagerBase partManager, ST_BlackWhiteMode? bwModeValue = null)
		{
			partManager.XmlWriteManager.WriteStartElement(this.grpSpPr, this.NamespacePrefix);

			// GetEnumAttributeString is the inverse of ParseAttributeEnumValue for this enum, so a
			// written value parses back to the same member.
			if (bwModeValue != null)
			{
				string bwMode_AttributeValue = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_BlackWhiteMode>(bwModeValue.Value);
				partManager.XmlWriteManager.WriteAttribute(bwMode_Attribute, bwMode_AttributeValue);
			}
		}

		#endregion grpSpPr


		#region nvCxnSpPr

		/// <summary>
		/// Exists only in DEBUG builds. The empty switch matches no attribute, so nothing is read.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadNvCxnSpPrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		/// <summary>
		/// Opens the connector's non-visual properties element. No attributes are written.
		/// </summary>
		public void WriteNvCxnSpPrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.nvCxnSpPr, this.NamespacePrefix);
		}

		#endregion nvCxnSpPr

		#region nvGraphicFramePr

		/// <summary>
		/// Exists only in DEBUG builds. The attribute loop has no cases and produces no values.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadNvGraphicFramePrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		/// <summary>
		/// Opens the graphic frame's non-visual properties element without attributes.
		/// </summary>
		public void WriteNvGraphicFramePrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.nvGraphicFramePr, this.NamespacePrefix);
		}

		#endregion nvGraphicFramePr

		#region nvGrpSpPr

		/// <summary>
		/// Exists only in DEBUG builds. It walks the attributes but matches none of them.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadNvGrpSpPrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		/// <summary>
		/// Opens the group's non-visual properties element without attributes.
		/// </summary>
		public void WriteNvGrpSpPrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.nvGrpSpPr, this.NamespacePrefix);
		}

		#endregion nvGrpSpPr

		#region nvPicPr

		/// <summary>
		/// Exists only in DEBUG builds. No attribute cases exist, so nothing is extracted.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadNvPicPrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		/// <summary>
		/// Opens the picture's non-visual properties element without attributes.
		/// </summary>
		public void WriteNvPicPrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.nvPicPr, this.NamespacePrefix);
		}

		#endregion nvPicPr

		#region nvSpPr

		/// <summary>
		/// Exists only in DEBUG builds. It visits each attribute and extracts nothing.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadNvSpPrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		/// <summary>
		/// Opens the shape's non-visual properties element without attributes.
		/// </summary>
		public void WriteNvSpPrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.nvSpPr, this.NamespacePrefix);
		}

		#endregion nvSpPr


		#region pic

		/// <summary>
		/// Reads macro and fPublished from a picture. Without a macro attribute, the result is an
		/// empty string, not null.
		/// </summary>
		public void ReadPicElement(XmlPartManagerBase partManager, out string macroValue, out bool fPublishedValue)
		{
			// The empty-string default matches the default of WritePicElement, so a picture
			// written with defaults reads back with the same macro value.
			macroValue = "";
			fPublishedValue = false;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case macro_Attribute:
						macroValue = av.Value;
						break;
					case fPublished_Attribute:
						fPublishedValue = ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Opens a picture. macro is written on every call, defaulting to an empty string rather
		/// than null, and fPublished only when true.
		/// </summary>
		public void WritePicElement(XmlPartManagerBase partManager, string macroValue = "", bool fPublishedValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(this.pic, this.NamespacePrefix);

			// No check is made on macro, so an empty string is still passed to WriteAttribute.
			string macro_AttributeValue = macroValue;
			partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.macro_Attribute, macro_AttributeValue);

			if (fPublishedValue)
			{
				string fPublished_AttributeValue = ST_OnOff.ToString(fPublishedValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.fPublished_Attribute, fPublished_AttributeValue);
			}
		}

		#endregion pic


		#region sp

		/// <summary>
		/// Reads the four shape attributes. The defaults are a null macro and textlink, fLocksText
		/// true and fPublished false.
		/// </summary>
		public void ReadSpElement(XmlPartManagerBase partManager, out string macroValue, out string textlinkValue, out bool fLocksTextValue, out bool fPublishedValue)
		{
			macroValue = null;
			textlinkValue = null;
			// fLocksText is the only shape flag that defaults to true, so a missing attribute
			// means the text is locked.
			fLocksTextValue = true;
			fPublishedValue = false;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case macro_Attribute:
						macroValue = av.Value;
						break;
					case textlink_Attribute:
						textlinkValue = av.Value;
						break;
					case fLocksText_Attribute:
						fLocksTextValue = ST_OnOff.Parse(av.Value);
						break;
					case fPublished_Attribute:
						fPublishedValue = ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Opens a shape. macro and textlink are written on every call, fLocksText only when false
		/// and fPublished only when true. Each flag is omitted at its reader default.
		/// </summary>
		public void WriteSpElement(XmlPartManagerBase partManager, string macroValue = null, string textlinkValue = null, bool fLocksTextValue = true, bool fPublishedValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(this.sp, this.NamespacePrefix);

			// macro and textlink are passed through with no null check, even at their null
			// defaults.
			string macro_AttributeValue = macroValue;
			partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.macro_Attribute, macro_AttributeValue);

			string textlink_AttributeValue = textlinkValue;
			partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.textlink_Attribute, textlink_AttributeValue);

			// Example: with fLocksText false and fPublished true, both flag attributes are
			// written. With the defaults (true, false), neither one is.
			if (!fLocksTextValue)
			{
				string fLocksText_AttributeValue = ST_OnOff.ToString(fLocksTextValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.fLocksText_Attribute, fLocksText_AttributeValue);
			}

			if (fPublishedValue)
			{
				string fPublished_AttributeValue = ST_OnOff.ToString(fPublishedValue);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.fPublished_Attribute, fPublished_AttributeValue);
			}
		}

		#endregion sp


		#region spPr

		/// <summary>
		/// Same as ReadGrpSpPrElement, but for shape properties: bwMode comes back as null when
		/// absent.
		/// </summary>
		public void ReadSpPrElement(XmlPartManagerBase partManager, out ST_BlackWhiteMode? bwModeValue)
		{
			bwModeValue = null;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case bwMode_Attribute:
						bwModeValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_BlackWhiteMode>(av.Value, ST_BlackWhiteMode.clr);
						break;
				}
			}
		}

		/// <summary>
		/// Writes bwMode only when a value is given, using the same enum-to-text helper as the
		/// group properties writer.
		/// </summary>
		public void WriteSpPrElement(XmlPartManagerBase partManager, ST_BlackWhiteMode? bwModeValue = null)
		{
			partManager.XmlWriteManager.WriteStartElement(this.spPr, this.NamespacePrefix);

			if (bwModeValue != null)
			{
				string bwMode_AttributeValue = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_BlackWhiteMode>(bwModeValue.Value);
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.bwMode_Attribute, bwMode_AttributeValue);
			}
		}

		#endregion spPr


		#region stCxn

		/// <summary>
		/// Reads the start connection through the shared connection reader, so a missing id or idx
		/// comes back as 0.
		/// </summary>
		public void ReadStCxnElement(XmlPartManagerBase partManager, out uint idValue, out uint idxValue)
		{
			this.ReadCT_ConnectionElement(partManager, this.stCxn, out idValue, out idxValue);
		}

		/// <summary>
		/// Writes the start connection, leaving out any id or idx that is zero.
		/// </summary>
		public void WriteStCxnElement(XmlPartManagerBase partManager, uint idValue = 0, uint idxValue = 0)
		{
			this.WriteCT_ConnectionElement(partManager, this.stCxn, idValue, idxValue);
		}

		#endregion stCxn


		#region style

		/// <summary>
		/// Exists only in DEBUG builds. The empty switch reads no attribute values.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadStyleElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		/// <summary>
		/// Opens the style element without attributes. Its content and end are written by the
		/// caller.
		/// </summary>
		public void WriteStyleElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.style, this.NamespacePrefix);
		}

		#endregion style


		#region txBody

		/// <summary>
		/// Exists only in DEBUG builds. It scans the attributes without matching any of them.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public void ReadTxBodyElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}

		/// <summary>
		/// Opens the text body element without attributes. Its content and end are written by the
		/// caller.
		/// </summary>
		public void WriteTxBodyElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(this.txBody, this.NamespacePrefix);
		}

		#endregion txBody


		#region xfrm

		/// <summary>
		/// Reads rotation and both flips from a transform. With no attributes, the result is a zero
		/// angle and no flipping.
		/// </summary>
		public void ReadXfrmElement(XmlPartManagerBase partManager, out ST_Angle rotValue, out bool flipHValue, out bool flipVValue)
		{
			// The angle starts at zero, the same value WriteXfrmElement compares against to decide
			// whether rot is omitted.
			rotValue = (ST_Angle)0f;
			flipHValue = false;
			flipVValue = false;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = av.AttributeName;

				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case rot_Attribute:
						// ST_Angle.Parse turns the raw attribute text into an angle, and the
						// writer's rotValue.ToString produces the text in the other direction.
						rotValue = ST_Angle.Parse(av.Value);
						break;
					case flipH_Attribute:
						flipHValue = ST_OnOff.Parse(av.Value);
						break;
					case flipV_Attribute:
						flipVValue = ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Opens a transform, writing rot only for a nonzero angle and each flip only when true.
		/// With all defaults, the element has no attributes.
		/// </summary>
		public void WriteXfrmElement(XmlPartManagerBase partManager, ST_Angle rotValue = default(ST_Angle), bool flipHValue = false, bool flipVValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(this.xfrm, this.NamespacePrefix);

			// A zero rotation is left out because the reader supplies zero when rot is missing.
			if (rotValue != (ST_Angle)0f)
			{
				string rot_AttributeValue = rotValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(DrawingNamespaceDefinitionBase.rot_Attribute, rot_AttributeValue);
			}

			// The flips follow the same omit-when-false rule as the lock flags, so false
			// round-trips as an absent attribute.
			if (flipHValue)
			{
				string flipH_AttributeValue = ST_OnOff.ToString(flipHValue);
				partManager.XmlWriteManager.WriteAttribute(flipH_Attribute, flipH_AttributeValue);
			}

			if (flipVValue)
			{
				string flipV_AttributeValue = ST_OnOff.ToString(flipVValue);
				partManager.XmlWriteManager.WriteAttribute(flipV_Attribute, flipV_AttributeValue);
			}
		}

		#endregion xfrm

		#endregion Methods
	}
}
