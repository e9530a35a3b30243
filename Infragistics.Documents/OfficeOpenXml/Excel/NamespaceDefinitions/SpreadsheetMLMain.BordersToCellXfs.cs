/*
 * Reads and writes the attributes of a set of SpreadsheetML elements: borders, bottom, brk,
 * calcPr, calculatedColumnFormula, c, cell, cellStyle and the count-only collection elements. Each
 * reader first sets its out values to defaults, then walks the current element's attributes and
 * parses each value it recognises with the invariant culture. Each writer that opens its element
 * here calls WriteStartElement and then writes only the attributes whose values differ from the
 * defaults its reader assumes, so an omitted attribute reads back as the same value. None of the
 * writers ends the element, so the caller must write any child content and then close it.
 */
using System;
using System.Globalization;
using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
	internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
	{
		/// <summary>
		/// A missing count attribute leaves countValue null, which is distinct from an explicit
		/// count of 0. Attributes that no case matches are skipped, because the switch has no
		/// default branch.
		/// </summary>
		public static void ReadBordersElement(XmlPartManagerBase partManager, out uint? countValue)
		{
			countValue = null;

			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case count_Attribute:
						// UInt32.Parse throws on text that is not a non-negative integer, or on a
						// value above 4294967295. For example, "-1" or "4294967296" makes the
						// whole read fail.
						countValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
		}

		/// <summary>
		/// The attribute is left out only when countValue is null. A count of 0 is still written as
		/// count="0", so a caller that wants no attribute must pass null.
		/// </summary>
		public static void WriteBordersElement(XmlPartManagerBase partManager, uint? countValue = null)
		{
			partManager.XmlWriteManager.WriteStartElement(borders);

			if (countValue != null)
			{
				string attVal = countValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(count_Attribute, attVal);
			}
		}

		/// <summary>
		/// Hands off to the shared border-property reader, passing the bottom element name so the
		/// same logic serves each border side.
		/// </summary>
		public static void ReadBottomElement(XmlPartManagerBase partManager, out ST_BorderStyle styleValue)
		{
			ReadCT_BorderPrElement(partManager, bottom, out styleValue);
		}

		/// <summary>
		/// The default of none matches the style value this writer's parameters treat as unset.
		/// </summary>
		public static void WriteBottomElement(XmlPartManagerBase partManager, ST_BorderStyle styleValue = ST_BorderStyle.none)
		{
			WriteCT_BorderPrElement(partManager, bottom, styleValue);
		}

		/// <summary>
		/// Every out value defaults to 0 or false, which are also the values WriteBrkElement leaves
		/// out. Because of this, an explicit id="0" and a missing id both read back as 0 and cannot
		/// be told apart.
		/// </summary>
		public static void ReadBrkElement
		(
			XmlPartManagerBase partManager,
			out uint idValue,
			out uint minValue,
			out uint maxValue,
			out bool manValue,
			out bool ptValue
		)
		{
			idValue = 0;
			minValue = 0;
			maxValue = 0;
			manValue = false;
			ptValue = false;

			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case id_Attribute:
						idValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case min_Attribute:
						minValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case max_Attribute:
						maxValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case man_Attribute:
						// ST_OnOff.Parse turns the attribute text into an on/off value, and the
						// explicit cast then converts that value to a plain bool.
						manValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;

					case pt_Attribute:
						ptValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Each parameter default matches the default that ReadBrkElement sets. A break written
		/// with only a non-zero id therefore round-trips exactly, with min, max, man and pt still
		/// reading as 0 and false.
		/// </summary>
		public static void WriteBrkElement
		(
			XmlPartManagerBase partManager,
			uint idValue = 0,
			uint minValue = 0,
			uint maxValue = 0,
			bool manValue = false,
			bool ptValue = false
		)
		{
			partManager.XmlWriteManager.WriteStartElement(brk);

			string attVal;
			if (idValue != 0)
			{
				attVal = idValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(id_Attribute, attVal);
			}

			if (minValue != 0)
			{
				attVal = minValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(min_Attribute, attVal);
			}

			if (maxValue != 0)
			{
				attVal = maxValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(max_Attribute, attVal);
			}

			if (manValue != false)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)manValue);
				partManager.XmlWriteManager.WriteAttribute(man_Attribute, attVal);
			}

			if (ptValue != false)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)ptValue);
				partManager.XmlWriteManager.WriteAttribute(pt_Attribute, attVal);
			}
		}

		/// <summary>
		/// The defaults set below must stay identical to the parameter defaults of
		/// WriteCalcPrElement. The writer skips any attribute that equals its default, so this
		/// reader has to supply that same value when the attribute is missing. The nullable outs
		/// stay null when their attribute is absent, which lets a caller tell a missing attribute
		/// apart from an explicit value.
		/// </summary>
		public static void ReadCalcPrElement
		(
			XmlPartManagerBase partManager,
			out uint? calcIdValue,
			out ST_CalcMode calcModeValue,
			out bool fullCalcOnLoadValue,
			out ST_RefMode refModeValue,
			out bool iterateValue,
			out uint iterateCountValue,
			out double iterateDeltaValue,
			out bool fullPrecisionValue,
			out bool calcCompletedValue,
			out bool calcOnSaveValue,
			out bool concurrentCalcValue,
			out uint? concurrentManualCountValue,
			out bool? forceFullCalcValue
		)
		{
			// Set attribute default values.
			calcIdValue = null;
			calcModeValue = ST_CalcMode.auto;
			fullCalcOnLoadValue = false;
			refModeValue = ST_RefMode.A1;
			iterateValue = false;
			iterateCountValue = defaultIterateCountValue;
			iterateDeltaValue = defaultIterateDeltaValue;
			fullPrecisionValue = true;
			calcCompletedValue = true;
			calcOnSaveValue = true;
			concurrentCalcValue = true;
			concurrentManualCountValue = null;
			forceFullCalcValue = null;

			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case calcId_Attribute:
						calcIdValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case calcMode_Attribute:
						// The second argument is calcModeValue, which still holds the default auto
						// that was set above.
						calcModeValue = ParseAttributeEnumValue<ST_CalcMode>(attribute.Value, calcModeValue);
						break;

					case fullCalcOnLoad_Attribute:
						fullCalcOnLoadValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;

					case refMode_Attribute:
						refModeValue = ParseAttributeEnumValue<ST_RefMode>(attribute.Value, refModeValue);
						break;

					case iterate_Attribute:
						iterateValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;

					case iterateCount_Attribute:
						iterateCountValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case iterateDelta_Attribute:
						// Double.Parse with the invariant culture expects a period as the decimal
						// separator. For example, "0,01" fails to parse as one hundredth.
						iterateDeltaValue = Double.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case fullPrecision_Attribute:
						fullPrecisionValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;

					case calcCompleted_Attribute:
						calcCompletedValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;

					case calcOnSave_Attribute:
						calcOnSaveValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;

					case concurrentCalc_Attribute:
						concurrentCalcValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;

					case concurrentManualCount_Attribute:
						concurrentManualCountValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case forceFullCalc_Attribute:
						forceFullCalcValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Attributes are written in a fixed order, and each one is skipped when it matches the
		/// default that ReadCalcPrElement assigns.
		/// </summary>
		public static void WriteCalcPrElement
		(
			XmlPartManagerBase partManager,
			uint? calcIdValue = null,
			ST_CalcMode calcModeValue = ST_CalcMode.auto,
			bool fullCalcOnLoadValue = false,
			ST_RefMode refModeValue = ST_RefMode.A1,
			bool iterateValue = false,
			uint iterateCountValue = defaultIterateCountValue,
			double iterateDeltaValue = defaultIterateDeltaValue,
			bool fullPrecisionValue = true,
			bool calcCompletedValue = true,
			bool calcOnSaveValue = true,
			bool concurrentCalcValue = true,
			uint? concurrentManualCountValue = null,
			bool? forceFullCalcValue = null
		)
		{
			partManager.XmlWriteManager.WriteStartElement(calcPr);

			string attVal;
			// A null calcId writes no attribute, and the reader then returns null, so null
			// round-trips as absent.
			if (calcIdValue != null)
			{
				attVal = calcIdValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(calcId_Attribute, attVal);
			}

			// The default value for calcMode is auto, so only write it if it is not the default value.
			if (calcModeValue != ST_CalcMode.auto)
			{
				attVal = GetEnumAttributeString<ST_CalcMode>(calcModeValue);
				partManager.XmlWriteManager.WriteAttribute(calcMode_Attribute, attVal);
			}

			if (fullCalcOnLoadValue != false)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)fullCalcOnLoadValue);
				partManager.XmlWriteManager.WriteAttribute(fullCalcOnLoad_Attribute, attVal);
			}

			// The default value for refMode is A1, so only write it if it is not the default value.
			if (refModeValue != ST_RefMode.A1)
			{
				attVal = GetEnumAttributeString<ST_RefMode>(refModeValue);
				partManager.XmlWriteManager.WriteAttribute(refMode_Attribute, attVal);
			}

			if (iterateValue != false)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)iterateValue);
				partManager.XmlWriteManager.WriteAttribute(iterate_Attribute, attVal);
			}

			// The default value for iterateCount is 100, so only write it out if it is not the default value.
			if (iterateCountValue != defaultIterateCountValue)
			{
				attVal = iterateCountValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(iterateCount_Attribute, attVal);
			}

			// The default value for iterateDelta is 0.001, so only write it out if it is not the default value.
			if (iterateDeltaValue != defaultIterateDeltaValue)
			{
				// The "R" round-trip format makes Double.Parse in the reader give back the same
				// double. For example, 0.1 + 0.2 is written as "0.30000000000000004" rather than
				// "0.3".
				attVal = iterateDeltaValue.ToString("R", CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(iterateDelta_Attribute, attVal);
			}

			// fullPrecision, calcCompleted, calcOnSave and concurrentCalc default to true, so
			// these four attributes are only written when their value is false.
			if (fullPrecisionValue != true)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)fullPrecisionValue);
				partManager.XmlWriteManager.WriteAttribute(fullPrecision_Attribute, attVal);
			}

            if (calcCompletedValue != true)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)calcCompletedValue);
				partManager.XmlWriteManager.WriteAttribute(calcCompleted_Attribute, attVal);
			}

			if (calcOnSaveValue != true)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)calcOnSaveValue);
				partManager.XmlWriteManager.WriteAttribute(calcOnSave_Attribute, attVal);
			}

			if (concurrentCalcValue != true)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)concurrentCalcValue);
				partManager.XmlWriteManager.WriteAttribute(concurrentCalc_Attribute, attVal);
			}

			if (concurrentManualCountValue != null)
			{
				attVal = concurrentManualCountValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(concurrentManualCount_Attribute, attVal);
			}

			// Because forceFullCalc is a bool?, an explicit false is written here as an attribute,
			// while null leaves the attribute out altogether.
			if (forceFullCalcValue != null)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)forceFullCalcValue.Value);
				partManager.XmlWriteManager.WriteAttribute(forceFullCalc_Attribute, attVal);
			}
		}

		/// <summary>
		/// Hands off to the shared table-formula reader under the calculatedColumnFormula element
		/// name. That reader yields both the formula text and the array flag.
		/// </summary>
		public static void ReadCalculatedColumnFormulaElement(XmlPartManagerBase partManager, out string value, out bool arrayValue)
		{
			ReadCT_TableFormulaElement(partManager, calculatedColumnFormula, out value, out arrayValue);
		}

		public static void WriteCalculatedColumnFormulaElement(XmlPartManagerBase partManager, string value, bool arrayValue = false)
		{
			WriteCT_TableFormulaElement(partManager, calculatedColumnFormula, value, arrayValue);
		}

		/// <summary>
		/// The r, s and t attributes are matched against literal names, while cm, vm and ph use the
		/// shared attribute-name constants. A missing t leaves the type as n, the same default that
		/// WriteCElement omits.
		/// </summary>
		public static void ReadCElement
		(
			XmlPartManagerBase partManager,
			out string rValue,
			out uint sValue,
			out ST_CellType tValue,
			out uint cmValue,
			out uint vmValue,
			out bool phValue
		)
		{
			rValue = null;
			sValue = 0;
			tValue = ST_CellType.n;
			cmValue = 0;
			vmValue = 0;
			phValue = false;

			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case "r":
						rValue = attribute.Value;
						break;

					case "s":
						sValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case "t":
						// Parsing goes through the explicit string switch in
						// ParseST_CellTypeValue, not through the generic enum parser that
						// ReadCellElement uses.
						tValue = ParseST_CellTypeValue(attribute.Value);
						break;

					case cm_Attribute:
						cmValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case vm_Attribute:
						vmValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case ph_Attribute:
						phValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Matching is exact and case-sensitive. For example, "inlineStr" maps to inlineStr, while
		/// "InlineStr", "N" or an empty string all fall through to n.
		/// </summary>
		public static ST_CellType ParseST_CellTypeValue(string value)
		{
			switch (value)
			{
				case "b":
					return ST_CellType.b;

				case "d":
					return ST_CellType.d;

				case "e":
					return ST_CellType.e;

				case "n":
					return ST_CellType.n;

				case "s":
					return ST_CellType.s;

				case "str":
					return ST_CellType.str;

				case "inlineStr":
					return ST_CellType.inlineStr;

				default:
					// The SpreadsheeML reference specifies n as the default value, so if it is not on the attribute element, it will be n.
					return ST_CellType.n;
			}
		}

		/// <summary>
		/// Unlike the other writers here, this method uses the Local variants of the write calls
		/// and passes literal names. The r attribute is written unconditionally, while s, t, cm, vm
		/// and ph are written only when they differ from the defaults that ReadCElement sets.
		/// </summary>
		public static void WriteCElement
		(
			XmlPartManagerBase partManager,
			string rValue,
			uint sValue = 0,
			ST_CellType tValue = ST_CellType.n,
			uint cmValue = 0,
			uint vmValue = 0,
			bool phValue = false
		)
		{
			partManager.XmlWriteManager.WriteStartElementLocal("c");

			partManager.XmlWriteManager.WriteAttributeLocal("r", rValue);

			if (sValue != 0)
				partManager.XmlWriteManager.WriteAttributeLocal("s", sValue.ToString(CultureInfo.InvariantCulture));

			if (tValue != ST_CellType.n)
				partManager.XmlWriteManager.WriteAttributeLocal("t", tValue.ToStringFast());

			if (cmValue != 0)
				partManager.XmlWriteManager.WriteAttributeLocal(cm_Attribute, cmValue.ToString(CultureInfo.InvariantCulture));

			if (vmValue != 0)
				partManager.XmlWriteManager.WriteAttributeLocal(vm_Attribute, vmValue.ToString(CultureInfo.InvariantCulture));

			if (phValue != false)
				partManager.XmlWriteManager.WriteAttributeLocal(ph_Attribute, ST_OnOff.ToString((ST_OnOff)phValue));
		}

		/// <summary>
		/// This reader parses t with the generic ParseAttributeEnumValue and passes the default n
		/// as the current value.
		/// </summary>
		public static void ReadCellElement
		(
			XmlPartManagerBase partManager,
			out string rValue,
			out ST_CellType tValue,
			out uint vmValue
		)
		{
			rValue = null;
			tValue = ST_CellType.n;
			vmValue = 0;

			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case "r":
						rValue = attribute.Value;
						break;

					case "t":
						tValue = ParseAttributeEnumValue<ST_CellType>(attribute.Value, tValue);
						break;

					case vm_Attribute:
						vmValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
		}

		public static void WriteCellElement
		(
			XmlPartManagerBase partManager,
			string rValue = null,
			ST_CellType tValue = ST_CellType.n,
			uint vmValue = 0
		)
		{
			partManager.XmlWriteManager.WriteStartElement(cell);

			string attVal;
			attVal = rValue;
			// The r attribute is written whether or not rValue was given, because unlike the other
			// attributes it has no default-skipping check.
			partManager.XmlWriteManager.WriteAttribute("r", attVal);
			if (tValue != ST_CellType.n)
			{
				attVal = tValue.ToStringFast();
				partManager.XmlWriteManager.WriteAttribute("t", attVal);
			}
			if (vmValue != 0)
			{
				attVal = vmValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(vm_Attribute, attVal);
			}
		}

		/// <summary>
		/// A missing name attribute reads back as null, and a missing xfId reads back as 0.
		/// builtinId and iLevel are nullable, so their absence is kept as null rather than becoming
		/// 0.
		/// </summary>
		public static void ReadCellStyleElement
		(
			XmlPartManagerBase partManager,
			out uint xfIdValue,
			out string nameValue,
			out uint? builtinIdValue,
			out uint? iLevelValue,
			out bool hiddenValue,
			out bool customBuiltinValue
		)
		{
			nameValue = null;
			xfIdValue = 0;
			builtinIdValue = null;
			iLevelValue = null;
			hiddenValue = false;
			customBuiltinValue = false;

			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case name_Attribute:
						// The name is passed through UnescapeVString on read, and
						// WriteCellStyleElement passes it through EscapeVString on write. These
						// two calls must stay paired so that a style name round-trips unchanged.
						nameValue = UnescapeVString(attribute.Value, false);
						break;

					case xfId_Attribute:
						xfIdValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case builtinId_Attribute:
						builtinIdValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case iLevel_Attribute:
						iLevelValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;

					case hidden_Attribute:
						hiddenValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;

					case customBuiltin_Attribute:
						customBuiltinValue = (bool)ST_OnOff.Parse(attribute.Value);
						break;
				}
			}
		}

		/// <summary>
		/// The name and xfId attributes are always written, and each of the other four attributes
		/// is written only when it is non-null or true.
		/// </summary>
		public static void WriteCellStyleElement
		(
			XmlPartManagerBase partManager,
			uint xfIdValue,
			string nameValue = null,
			uint? builtinIdValue = null,
			uint? iLevelValue = null,
			bool hiddenValue = false,
			bool customBuiltinValue = false
		)
		{
			partManager.XmlWriteManager.WriteStartElement(cellStyle);

			string attVal;
			attVal = EscapeVString(nameValue);
			partManager.XmlWriteManager.WriteAttribute(name_Attribute, attVal);

			attVal = xfIdValue.ToString(CultureInfo.InvariantCulture);
			partManager.XmlWriteManager.WriteAttribute(xfId_Attribute, attVal);

			if (builtinIdValue != null)
			{
				attVal = builtinIdValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(builtinId_Attribute, attVal);
			}

			if (iLevelValue != null)
			{
				attVal = iLevelValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(iLevel_Attribute, attVal);
			}

			if (hiddenValue != false)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)hiddenValue);
				partManager.XmlWriteManager.WriteAttribute(hidden_Attribute, attVal);
			}

			if (customBuiltinValue != false)
			{
				attVal = ST_OnOff.ToString((ST_OnOff)customBuiltinValue);
				partManager.XmlWriteManager.WriteAttribute(customBuiltin_Attribute, attVal);
			}
		}

		/// <summary>
		/// This method has the same count-only pattern as ReadBordersElement: countValue stays null
		/// unless the attribute is present and parses.
		/// </summary>
		public static void ReadCellStylesElement(XmlPartManagerBase partManager, out uint? countValue)
		{
			countValue = null;

			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case count_Attribute:
						countValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
		}

		/// <summary>
		/// countValue is written whenever it is non-null, including when it is 0.
		/// </summary>
		public static void WriteCellStylesElement(XmlPartManagerBase partManager, uint? countValue = null)
		{
			partManager.XmlWriteManager.WriteStartElement(cellStyles);

			if (countValue != null)
			{
				string attVal = countValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(count_Attribute, attVal);
			}
		}

		/// <summary>
		/// countValue stays null when the count attribute is absent, and any other attribute is
		/// ignored.
		/// </summary>
		public static void ReadCellStyleXfsElement(XmlPartManagerBase partManager, out uint? countValue)
		{
			countValue = null;

			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case count_Attribute:
						countValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
		}

		/// <summary>
		/// The cellStyleXfs element is opened here with an optional count attribute, and the caller
		/// then writes the child entries and closes the element.
		/// </summary>
		public static void WriteCellStyleXfsElement(XmlPartManagerBase partManager, uint? countValue = null)
		{
			partManager.XmlWriteManager.WriteStartElement(cellStyleXfs);

			if (countValue != null)
			{
				string attVal = countValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(count_Attribute, attVal);
			}
		}

		/// <summary>
		/// The parse follows the same pattern as the other collection readers. Invalid or
		/// overflowing count text throws from UInt32.Parse instead of being skipped.
		/// </summary>
		public static void ReadCellXfsElement(XmlPartManagerBase partManager, out uint? countValue)
		{
			countValue = null;

			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case count_Attribute:
						countValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
		}

		/// <summary>
		/// The cellXfs start tag gets a count attribute only for a non-null value. Any count
		/// written should be consistent with the number of child entries the caller writes
		/// afterwards.
		/// </summary>
		public static void WriteCellXfsElement(XmlPartManagerBase partManager, uint? countValue = null)
		{
			partManager.XmlWriteManager.WriteStartElement(cellXfs);

			if (countValue != null)
			{
				string attVal = countValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(count_Attribute, attVal);
			}
		}
	}
}
