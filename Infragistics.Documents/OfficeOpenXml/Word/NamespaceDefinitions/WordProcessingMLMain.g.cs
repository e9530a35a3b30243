namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions {
    
    
    /// <summary>
    /// Represents the definition for the 'WordProcessingMLMain' XML namespace within a document.
    /// </summary>
    internal sealed partial class WordProcessingMLMain : Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions.XmlNamespaceDefinitionBase {
        
        #region ReadSettingsElement Method
        
        [System.Diagnostics.Conditional("DEBUG")]
        public static void ReadSettingsElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager) {
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attrName = attr.AttributeName;
                attrName.GetStrictQualifiedName(partManager.DocumentManager);
			}
        }
        
		#endregion // ReadSettingsElement Method
		
		#region WriteSettingsElement Method
		
		public static void WriteSettingsElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager) {
			partManager.XmlWriteManager.WriteStartElement(settings, "w");
			partManager.XmlWriteManager.WriteNamespaceDeclaration(WordProcessingMLMain.Instance, false);
		}
		
		#endregion // WriteSettingsElement Method
		#region ReadShadowElement Method
        
        public static void ReadShadowElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out bool valValue) {
            WordProcessingMLMain.ReadCT_OnOffElement(partManager, shadow, out valValue);
        }
        
		#endregion // ReadShadowElement Method
		
		#region WriteShadowElement Method
		
		public static void WriteShadowElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, bool valValue) {
			WriteCT_OnOffElement(partManager, shadow, valValue);
		}
		
		#endregion // WriteShadowElement Method
		#region ReadShdElement Method
        
        public static void ReadShdElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out ST_Shd valValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_HexColor> colorValue, out System.Nullable<ST_ThemeColor> themeColorValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeTintValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeShadeValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_HexColor> fillValue, out System.Nullable<ST_ThemeColor> themeFillValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeFillTintValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeFillShadeValue) {
            valValue = ST_Shd.nil;
            colorValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_HexColor>();
            themeColorValue = new System.Nullable<ST_ThemeColor>();
            themeTintValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber>();
            themeShadeValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber>();
            fillValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_HexColor>();
            themeFillValue = new System.Nullable<ST_ThemeColor>();
            themeFillTintValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber>();
            themeFillShadeValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber>();
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attrName = attr.AttributeName;
                string attrNameValue;
                attrNameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                if ((attrNameValue != null)) {
                    if ((attrNameValue == val)) {
                        valValue = WordProcessingMLMain.ParseAttributeEnumValue<ST_Shd>(attr.Value, valValue);
                    }
                    else if ((attrNameValue == color)) {
                        colorValue = Infragistics.Documents.OfficeOpenXml.Core.ST_HexColor.Parse(attr.Value);
                    }
                    else if ((attrNameValue == themeColor)) {
                        themeColorValue = WordProcessingMLMain.ParseAttributeEnumValue<ST_ThemeColor>(attr.Value, ST_ThemeColor.none);
                    }
                    else if ((attrNameValue == themeTint)) {
                        themeTintValue = Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber.Parse(attr.Value);
                    }
                    else if ((attrNameValue == themeShade)) {
                        themeShadeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber.Parse(attr.Value);
                    }
                    else if ((attrNameValue == fill)) {
                        fillValue = Infragistics.Documents.OfficeOpenXml.Core.ST_HexColor.Parse(attr.Value);
                    }
                    else if ((attrNameValue == themeFill)) {
                        themeFillValue = WordProcessingMLMain.ParseAttributeEnumValue<ST_ThemeColor>(attr.Value, ST_ThemeColor.none);
                    }
                    else if ((attrNameValue == themeFillTint)) {
                        themeFillTintValue = Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber.Parse(attr.Value);
                    }
                    else if ((attrNameValue == themeFillShade)) {
                        themeFillShadeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber.Parse(attr.Value);
                    }
                }
			}
        }
        
		#endregion // ReadShdElement Method
		
		#region WriteShdElement Method
		
		public static void WriteShdElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, ST_Shd valValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_HexColor> colorValue, System.Nullable<ST_ThemeColor> themeColorValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeTintValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeShadeValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_HexColor> fillValue, System.Nullable<ST_ThemeColor> themeFillValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeFillTintValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeFillShadeValue) {
			partManager.XmlWriteManager.WriteStartElement(shd, "w");
			string strValue;
			strValue = WordProcessingMLMain.GetEnumAttributeString<ST_Shd>(valValue);
			partManager.XmlWriteManager.WriteAttribute(val, strValue);
			if ((colorValue.HasValue == true)) {
				strValue = colorValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(color, strValue);
			}
			if ((themeColorValue.HasValue == true)) {
				strValue = WordProcessingMLMain.GetEnumAttributeString<ST_ThemeColor>(themeColorValue.Value);
				partManager.XmlWriteManager.WriteAttribute(themeColor, strValue);
			}
			if (((System.Nullable<int>)(themeTintValue)).HasValue) {
				strValue = themeTintValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(themeTint, strValue);
			}
			if (((System.Nullable<int>)(themeShadeValue)).HasValue) {
				strValue = themeShadeValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(themeShade, strValue);
			}
			if ((fillValue.HasValue == true)) {
				strValue = fillValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(fill, strValue);
			}
			if ((themeFillValue.HasValue == true)) {
				strValue = WordProcessingMLMain.GetEnumAttributeString<ST_ThemeColor>(themeFillValue.Value);
				partManager.XmlWriteManager.WriteAttribute(themeFill, strValue);
			}
			if (((System.Nullable<int>)(themeFillTintValue)).HasValue) {
				strValue = themeFillTintValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(themeFillTint, strValue);
			}
			if (((System.Nullable<int>)(themeFillShadeValue)).HasValue) {
				strValue = themeFillShadeValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(themeFillShade, strValue);
			}
		}
		
		#endregion // WriteShdElement Method
		#region ReadSmallCapsElement Method
        
        public static void ReadSmallCapsElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out bool valValue) {
            WordProcessingMLMain.ReadCT_OnOffElement(partManager, smallCaps, out valValue);
        }
        
		#endregion // ReadSmallCapsElement Method
		
		#region WriteSmallCapsElement Method
		
		public static void WriteSmallCapsElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, bool valValue) {
			WriteCT_OnOffElement(partManager, smallCaps, valValue);
		}
		
		#endregion // WriteSmallCapsElement Method
		#region ReadSnapToGridElement Method
        
        public static void ReadSnapToGridElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out bool valValue) {
            WordProcessingMLMain.ReadCT_OnOffElement(partManager, snapToGrid, out valValue);
        }
        
		#endregion // ReadSnapToGridElement Method
		
		#region WriteSnapToGridElement Method
		
		public static void WriteSnapToGridElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, bool valValue) {
			WriteCT_OnOffElement(partManager, snapToGrid, valValue);
		}
		
		#endregion // WriteSnapToGridElement Method
		#region ReadSpacingElement Method
        
        public static void ReadSpacingElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out Infragistics.Documents.OfficeOpenXml.Core.ST_SignedTwipsMeasure valValue) {
            WordProcessingMLMain.ReadCT_SignedTwipsMeasureElement(partManager, spacing, out valValue);
        }
        
		#endregion // ReadSpacingElement Method
		
		#region WriteSpacingElement Method
		
		public static void WriteSpacingElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, Infragistics.Documents.OfficeOpenXml.Core.ST_SignedTwipsMeasure valValue) {
			WriteCT_SignedTwipsMeasureElement(partManager, spacing, valValue);
		}
		
		#endregion // WriteSpacingElement Method
		#region ReadSpacingElement Method
        
        public static void ReadSpacingElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_TwipsMeasure> beforeValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber> beforeLinesValue, out System.Nullable<bool> beforeAutospacingValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_TwipsMeasure> afterValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber> afterLinesValue, out System.Nullable<bool> afterAutospacingValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_SignedTwipsMeasure> lineValue, out System.Nullable<ST_LineSpacingRule> lineRuleValue) {
            beforeValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_TwipsMeasure>();
            beforeLinesValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber>();
            beforeAutospacingValue = new System.Nullable<bool>();
            afterValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_TwipsMeasure>();
            afterLinesValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber>();
            afterAutospacingValue = new System.Nullable<bool>();
            lineValue = new System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_SignedTwipsMeasure>();
            lineRuleValue = new System.Nullable<ST_LineSpacingRule>();
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attrName = attr.AttributeName;
                string attrNameValue;
                attrNameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                if ((attrNameValue != null)) {
                    if ((attrNameValue == before)) {
                        beforeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_TwipsMeasure.Parse(attr.Value);
                    }
                    else if ((attrNameValue == beforeLines)) {
                        beforeLinesValue = Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber.Parse(attr.Value);
                    }
                    else if ((attrNameValue == beforeAutospacing)) {
                        beforeAutospacingValue = ((bool)(Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attr.Value)));
                    }
                    else if ((attrNameValue == after)) {
                        afterValue = Infragistics.Documents.OfficeOpenXml.Core.ST_TwipsMeasure.Parse(attr.Value);
                    }
                    else if ((attrNameValue == afterLines)) {
                        afterLinesValue = Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber.Parse(attr.Value);
                    }
                    else if ((attrNameValue == afterAutospacing)) {
                        afterAutospacingValue = ((bool)(Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attr.Value)));
                    }
                    else if ((attrNameValue == line)) {
                        lineValue = Infragistics.Documents.OfficeOpenXml.Core.ST_SignedTwipsMeasure.Parse(attr.Value);
                    }
                    else if ((attrNameValue == lineRule)) {
                        lineRuleValue = WordProcessingMLMain.ParseAttributeEnumValue<ST_LineSpacingRule>(attr.Value, ST_LineSpacingRule.auto);
                    }
                }
			}
        }
        
		#endregion // ReadSpacingElement Method
		
		#region WriteSpacingElement Method
		
		public static void WriteSpacingElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_TwipsMeasure> beforeValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber> beforeLinesValue, System.Nullable<bool> beforeAutospacingValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_TwipsMeasure> afterValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber> afterLinesValue, System.Nullable<bool> afterAutospacingValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_SignedTwipsMeasure> lineValue, System.Nullable<ST_LineSpacingRule> lineRuleValue) {
			partManager.XmlWriteManager.WriteStartElement(spacing, "w");
			string strValue;
			if (((System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_TwipsMeasure>)(beforeValue)).HasValue) {
				strValue = beforeValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(before, strValue);
			}
			if (((System.Nullable<int>)(beforeLinesValue)).HasValue) {
				strValue = beforeLinesValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(beforeLines, strValue);
			}
			if ((beforeAutospacingValue.HasValue == true)) {
				strValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(((Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff)(beforeAutospacingValue.Value)));
				partManager.XmlWriteManager.WriteAttribute(beforeAutospacing, strValue);
			}
			if (((System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_TwipsMeasure>)(afterValue)).HasValue) {
				strValue = afterValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(after, strValue);
			}
			if (((System.Nullable<int>)(afterLinesValue)).HasValue) {
				strValue = afterLinesValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(afterLines, strValue);
			}
			if ((afterAutospacingValue.HasValue == true)) {
				strValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(((Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff)(afterAutospacingValue.Value)));
				partManager.XmlWriteManager.WriteAttribute(afterAutospacing, strValue);
			}
			if (((System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_SignedTwipsMeasure>)(lineValue)).HasValue) {
				strValue = lineValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(line, strValue);
			}
			if ((lineRuleValue.HasValue == true)) {
				strValue = WordProcessingMLMain.GetEnumAttributeString<ST_LineSpacingRule>(lineRuleValue.GetValueOrDefault());
				partManager.XmlWriteManager.WriteAttribute(lineRule, strValue);
			}
		}
		
		#endregion // WriteSpacingElement Method
		#region ReadSpecVanishElement Method
        
        public static void ReadSpecVanishElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out bool valValue) {
            WordProcessingMLMain.ReadCT_OnOffElement(partManager, specVanish, out valValue);
        }
        
		#endregion // ReadSpecVanishElement Method
		
		#region WriteSpecVanishElement Method
		
		public static void WriteSpecVanishElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, bool valValue) {
			WriteCT_OnOffElement(partManager, specVanish, valValue);
		}
		
		#endregion // WriteSpecVanishElement Method
		#region ReadStartElement Method
        
        public static void ReadStartElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber valValue) {
            WordProcessingMLMain.ReadCT_DecimalNumberElement(partManager, start, out valValue);
        }
        
		#endregion // ReadStartElement Method
		
		#region WriteStartElement Method
		
		public static void WriteStartElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber valValue) {
			WriteCT_DecimalNumberElement(partManager, start, valValue);
		}
		
		#endregion // WriteStartElement Method
		#region ReadStartElement Method
        
        public static void ReadStartElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out Infragistics.Documents.OfficeOpenXml.Core.ST_MeasurementOrPercent wValue, out ST_TblWidth typeValue, bool verifyElementName = true) {
            WordProcessingMLMain.ReadCT_TblWidthElement(partManager, start, out wValue, out typeValue, verifyElementName);
        }
        
		#endregion // ReadStartElement Method
		
		#region WriteStartElement Method
		
		public static void WriteStartElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, Infragistics.Documents.OfficeOpenXml.Core.ST_MeasurementOrPercent wValue, ST_TblWidth typeValue) {
			WriteCT_TblWidthElement(partManager, start, wValue, typeValue);
		}
		
		#endregion // WriteStartElement Method
		#region ReadStartElement Method
        
        public static void ReadStartElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out ST_Border valValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_HexColor> colorValue, out System.Nullable<ST_ThemeColor> themeColorValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeTintValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeShadeValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_EighthPointMeasure> szValue, out System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_PointMeasure> spaceValue, out System.Nullable<bool> shadowValue, out System.Nullable<bool> frameValue, bool verifyElementName = true) {
            WordProcessingMLMain.ReadCT_BorderElement(partManager, start, out valValue, out colorValue, out themeColorValue, out themeTintValue, out themeShadeValue, out szValue, out spaceValue, out shadowValue, out frameValue, verifyElementName);
        }
        
		#endregion // ReadStartElement Method
		
		#region WriteStartElement Method
		
		public static void WriteStartElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, ST_Border valValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_HexColor> colorValue, System.Nullable<ST_ThemeColor> themeColorValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeTintValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_UcharHexNumber> themeShadeValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_EighthPointMeasure> szValue, System.Nullable<Infragistics.Documents.OfficeOpenXml.Core.ST_PointMeasure> spaceValue, System.Nullable<bool> shadowValue, System.Nullable<bool> frameValue) {
			string elemName = start;
			if ((partManager.DocumentManager.Conformance == Infragistics.Documents.OfficeOpenXml.Core.ST_ConformanceClass.transitional)) {
				// The conformance of the document requires the use of the other possible name.
				elemName = left;
			}
			WriteCT_BorderElement(partManager, elemName, valValue, colorValue, themeColorValue, themeTintValue, themeShadeValue, szValue, spaceValue, shadowValue, frameValue);
		}
		
		#endregion // WriteStartElement Method
		#region ReadStartOverrideElement Method
        
        public static void ReadStartOverrideElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber valValue) {
            WordProcessingMLMain.ReadCT_DecimalNumberElement(partManager, startOverride, out valValue);
        }
        
		#endregion // ReadStartOverrideElement Method
		
		#region WriteStartOverrideElement Method
		
		public static void WriteStartOverrideElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, Infragistics.Documents.OfficeOpenXml.Core.ST_DecimalNumber valValue) {
			WriteCT_DecimalNumberElement(partManager, startOverride, valValue);
		}
		
		#endregion // WriteStartOverrideElement Method
		#region ReadStrikeElement Method
        
        public static void ReadStrikeElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out bool valValue) {
            WordProcessingMLMain.ReadCT_OnOffElement(partManager, strike, out valValue);
        }
        
		#endregion // ReadStrikeElement Method
		
		#region WriteStrikeElement Method
		
		public static void WriteStrikeElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, bool valValue) {
			WriteCT_OnOffElement(partManager, strike, valValue);
		}
		
		#endregion // WriteStrikeElement Method
		#region ReadStyleElement Method
        
        public static void ReadStyleElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out ST_StyleType typeValue, out string styleIdValue, out bool defaultValue, out bool customStyleValue) {
            typeValue = ST_StyleType.paragraph;
            styleIdValue = null;
            defaultValue = false;
            customStyleValue = false;
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attrName = attr.AttributeName;
                string attrNameValue;
                attrNameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                if ((attrNameValue != null)) {
                    if ((attrNameValue == type)) {
                        typeValue = WordProcessingMLMain.ParseAttributeEnumValue<ST_StyleType>(attr.Value, typeValue);
                    }
                    else if ((attrNameValue == styleId)) {
                        styleIdValue = attr.Value;
                    }
                    else if ((attrNameValue == _default)) {
                        defaultValue = ((bool)(Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attr.Value)));
                    }
                    else if ((attrNameValue == customStyle)) {
                        customStyleValue = ((bool)(Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attr.Value)));
                    }
                }
			}
        }
        
		#endregion // ReadStyleElement Method
		
		#region WriteStyleElement Method
		
		public static void WriteStyleElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, ST_StyleType typeValue = ST_StyleType.paragraph, string styleIdValue = null, System.Nullable<bool> defaultValue = default, System.Nullable<bool> customStyleValue = default) {
			partManager.XmlWriteManager.WriteStartElement(style, "w");
			string strValue;
			// ISSUE: We should always write out this attribute, because there may be cases
			// where the attribute was omitted from the original XML file, but we have
			// determined a value for it because its a required attribute and have been using
			// a default. Because of this we always need to write the attribute out.
			strValue = WordProcessingMLMain.GetEnumAttributeString<ST_StyleType>(typeValue, default(ST_StyleType), false);
			partManager.XmlWriteManager.WriteAttribute(type, strValue);
			// ISSUE: We should always write out this attribute, because there may be cases
			// where the attribute was omitted from the original XML file, but we have
			// determined a value for it because its a required attribute and have been using
			// a default. Because of this we always need to write the attribute out.
			strValue = styleIdValue;
			partManager.XmlWriteManager.WriteAttribute(styleId, strValue);
			if ((defaultValue == true)) {
				strValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(((Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff)(defaultValue.Value)));
				partManager.XmlWriteManager.WriteAttribute(_default, strValue);
			}
			if ((customStyleValue == true)) {
				strValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(((Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff)(customStyleValue.Value)));
				partManager.XmlWriteManager.WriteAttribute(customStyle, strValue);
			}
		}
		
		#endregion // WriteStyleElement Method
		#region ReadStyleLinkElement Method
        
        public static void ReadStyleLinkElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out string valValue) {
            WordProcessingMLMain.ReadCT_StringElement(partManager, styleLink, out valValue);
        }
        
		#endregion // ReadStyleLinkElement Method
		
		#region WriteStyleLinkElement Method
		
		public static void WriteStyleLinkElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, string valValue) {
			WriteCT_StringElement(partManager, styleLink, valValue);
		}
		
		#endregion // WriteStyleLinkElement Method
		#region ReadStylesElement Method
        
        [System.Diagnostics.Conditional("DEBUG")]
        public static void ReadStylesElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager) {
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attrName = attr.AttributeName;
                attrName.GetStrictQualifiedName(partManager.DocumentManager);
			}
        }
        
		#endregion // ReadStylesElement Method
		
		#region WriteStylesElement Method
		
		public static void WriteStylesElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager) {
			partManager.XmlWriteManager.WriteStartElement(styles, "w");
			partManager.XmlWriteManager.WriteNamespaceDeclaration(WordProcessingMLMain.Instance, false);
		}
		
		#endregion // WriteStylesElement Method
		#region ReadSuffElement Method
        
        public static void ReadSuffElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out ST_LevelSuffix valValue) {
            valValue = ST_LevelSuffix.tab;
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attrName = attr.AttributeName;
                string attrNameValue;
                attrNameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                if ((attrNameValue != null)) {
                    if ((attrNameValue == val)) {
                        valValue = WordProcessingMLMain.ParseAttributeEnumValue<ST_LevelSuffix>(attr.Value, valValue);
                    }
                }
			}
        }
        
		#endregion // ReadSuffElement Method
		
		#region WriteSuffElement Method
		
		public static void WriteSuffElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, ST_LevelSuffix valValue) {
			partManager.XmlWriteManager.WriteStartElement(suff, "w");
			string strValue;
			// ISSUE: We should always write out this attribute, because there may be cases
			// where the attribute was omitted from the original XML file, but we have
			// determined a value for it because its a required attribute and have been using
			// a default. Because of this we always need to write the attribute out.
			strValue = WordProcessingMLMain.GetEnumAttributeString<ST_LevelSuffix>(valValue, default(ST_LevelSuffix), false);
			partManager.XmlWriteManager.WriteAttribute(val, strValue);
		}
		
		#endregion // WriteSuffElement Method
		#region ReadSuppressAutoHyphensElement Method
        
        public static void ReadSuppressAutoHyphensElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out bool valValue) {
            WordProcessingMLMain.ReadCT_OnOffElement(partManager, suppressAutoHyphens, out valValue);
        }
        
		#endregion // ReadSuppressAutoHyphensElement Method
		
		#region WriteSuppressAutoHyphensElement Method
		
		public static void WriteSuppressAutoHyphensElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, bool valValue) {
			WriteCT_OnOffElement(partManager, suppressAutoHyphens, valValue);
		}
		
		#endregion // WriteSuppressAutoHyphensElement Method
		#region ReadSuppressLineNumbersElement Method
        
        public static void ReadSuppressLineNumbersElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out bool valValue) {
            WordProcessingMLMain.ReadCT_OnOffElement(partManager, suppressLineNumbers, out valValue);
        }
        
		#endregion // ReadSuppressLineNumbersElement Method
		
		#region WriteSuppressLineNumbersElement Method
		
		public static void WriteSuppressLineNumbersElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, bool valValue) {
			WriteCT_OnOffElement(partManager, suppressLineNumbers, valValue);
		}
		
		#endregion // WriteSuppressLineNumbersElement Method
    }
}
