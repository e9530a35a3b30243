/*
 * Reads and writes the attributes of three elements in the
 * "urn:schemas-microsoft-com:office:office" namespace (prefix "o"): idmap, lock and shapelayout.
 * The class is a singleton namespace definition that reports the same URI for every conformance
 * class. Each Read method first sets all its out parameters to null. It then walks the current
 * element's attributes from the part manager's read manager, normalizes each name through the
 * document manager, and keeps only the names it matches. Each Write method starts the element with
 * its qualified name and the "o" prefix, then writes the attributes in a fixed order, skipping
 * null values except idmap's data; none of them writes an end element.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
  using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

  internal sealed class OfficeNamespace : XmlNamespaceDefinitionBase
  {
    /// <summary>
    /// Returned by GetNamespaceUri for every conformance class, so strict and transitional output
    /// share this URI.
    /// </summary>
    const string Namespace = @"urn:schemas-microsoft-com:office:office";
    /// <summary>
    /// Passed with every WriteStartElement call so that written elements carry the "o" prefix.
    /// </summary>
    const string _NamespacePrefix = "o";

    /// <summary>
    /// Element names take the form namespace URI, a slash, then the local name, and are passed to
    /// WriteStartElement unchanged.
    /// </summary>
    public const string idmap = "urn:schemas-microsoft-com:office:office/idmap";
    public const string _lock = "urn:schemas-microsoft-com:office:office/lock";
    public const string shapelayout = "urn:schemas-microsoft-com:office:office/shapelayout";

    /// <summary>
    /// Bare attribute names, compared directly with the strict qualified names in the Read methods'
    /// switches and written as-is by the Write methods.
    /// </summary>
    const string adjusthandles_Attribute = "adjusthandles";
    const string aspectratio_Attribute = "aspectratio";
    const string cropping_Attribute = "cropping";
    const string data_Attribute = "data";
    const string grouping_Attribute = "grouping";
    const string position_Attribute = "position";
    const string rotation_Attribute = "rotation";
    const string selection_Attribute = "selection";
    const string shapetype_Attribute = "shapetype";
    const string text_Attribute = "text";
    const string ungrouping_Attribute = "ungrouping";
    const string verticies_Attribute = "verticies";

    /// <summary>
    /// Further qualified names in the same URI-slash-local-name form as idmap, lock and
    /// shapelayout.
    /// </summary>
    public const string allowincell = "urn:schemas-microsoft-com:office:office/allowincell";
    public const string althref = "urn:schemas-microsoft-com:office:office/althref";
    public const string allowoverlap = "urn:schemas-microsoft-com:office:office/allowoverlap";
    public const string bwmode = "urn:schemas-microsoft-com:office:office/bwmode";
    public const string bwnormal = "urn:schemas-microsoft-com:office:office/bwnormal";
    public const string bwpure = "urn:schemas-microsoft-com:office:office/bwpure";
    public const string borderbottomcolor = "urn:schemas-microsoft-com:office:office/borderbottomcolor";
    public const string borderleftcolor = "urn:schemas-microsoft-com:office:office/borderleftcolor";
    public const string borderrightcolor = "urn:schemas-microsoft-com:office:office/borderrightcolor";
    public const string bordertopcolor = "urn:schemas-microsoft-com:office:office/bordertopcolor";
    public const string bullet = "urn:schemas-microsoft-com:office:office/bullet";
    public const string button = "urn:schemas-microsoft-com:office:office/button";
    public const string clip = "urn:schemas-microsoft-com:office:office/clip";
    public const string cliptowrap = "urn:schemas-microsoft-com:office:office/cliptowrap";
    public const string connectangles = "urn:schemas-microsoft-com:office:office/connectangles";
    public const string connectlocs = "urn:schemas-microsoft-com:office:office/connectlocs";
    public const string connectortype = "urn:schemas-microsoft-com:office:office/connectortype";
    public const string connecttype = "urn:schemas-microsoft-com:office:office/connecttype";
    public const string detectmouseclick = "urn:schemas-microsoft-com:office:office/detectmouseclick";
    public const string dgmlayout = "urn:schemas-microsoft-com:office:office/dgmlayout";
    public const string dgmlayoutmru = "urn:schemas-microsoft-com:office:office/dgmlayoutmru";
    public const string dgmnodekind = "urn:schemas-microsoft-com:office:office/dgmnodekind";
    public const string doubleclicknotify = "urn:schemas-microsoft-com:office:office/doubleclicknotify";
    public const string extrusionok = "urn:schemas-microsoft-com:office:office/extrusionok";
    public const string forcedash = "urn:schemas-microsoft-com:office:office/forcedash";
    public const string gfxdata = "urn:schemas-microsoft-com:office:office/gfxdata";
    public const string hr = "urn:schemas-microsoft-com:office:office/hr";
    public const string hralign = "urn:schemas-microsoft-com:office:office/hralign";
    public const string href = "urn:schemas-microsoft-com:office:office/href";
    public const string hrnoshade = "urn:schemas-microsoft-com:office:office/hrnoshade";
    public const string hrpct = "urn:schemas-microsoft-com:office:office/hrpct";
    public const string hrstd = "urn:schemas-microsoft-com:office:office/hrstd";
    public const string insetmode = "urn:schemas-microsoft-com:office:office/insetmode";
    public const string movie = "urn:schemas-microsoft-com:office:office/movie";
    public const string ole = "urn:schemas-microsoft-com:office:office/ole";
    public const string oleicon = "urn:schemas-microsoft-com:office:office/oleicon";
    public const string oleid = "urn:schemas-microsoft-com:office:office/oleid";
    public const string oned = "urn:schemas-microsoft-com:office:office/oned";
    public const string opacity2 = "urn:schemas-microsoft-com:office:office/opacity2";
    public const string preferrelative = "urn:schemas-microsoft-com:office:office/preferrelative";
    public const string regroupid = "urn:schemas-microsoft-com:office:office/regroupid";
    public const string relid = "urn:schemas-microsoft-com:office:office/relid";
    public const string singleclick = "urn:schemas-microsoft-com:office:office/singleclick";
    public const string spid = "urn:schemas-microsoft-com:office:office/spid";
    public const string spt = "urn:schemas-microsoft-com:office:office/spt";
    public const string title = "urn:schemas-microsoft-com:office:office/title";
    public const string userdrawn = "urn:schemas-microsoft-com:office:office/userdrawn";
    public const string userhidden = "urn:schemas-microsoft-com:office:office/userhidden";



    /// <summary>
    /// Shared sole instance; the private constructor below keeps other code from creating more.
    /// </summary>
    public static readonly OfficeNamespace Instance = new OfficeNamespace();

    OfficeNamespace() { }

    /// <summary>
    /// Both listed cases and the fallthrough after the switch return the same URI, so an unlisted
    /// conformance value gets it as well.
    /// </summary>
    public override string GetNamespaceUri(ST_ConformanceClass conformance)
    {
      switch (conformance)
      {
        case ST_ConformanceClass.transitional:
        case ST_ConformanceClass.strict: 
          return Namespace;
      }
      return Namespace;
    }

    public override string NamespacePrefix { get { return _NamespacePrefix; } }
    /// <summary>
    /// Extracts the ext and data attributes of an idmap element that the read manager is currently
    /// positioned on.
    /// </summary>
    public static void ReadIdmapElement(XmlPartManagerBase partManager, 
      out ST_Ext? extValue, 
      out string dataValue)
    {
      // Out parameters must be assigned before returning, and starting at null lets callers tell
      // an absent attribute from a present one.
      extValue = default(ST_Ext?);
      dataValue = default(string);

      AttributeValueCollection attributeValueCollection = partManager.XmlReadManager.CurrentElementAttributes;
      foreach (AttributeValue attributeValue in attributeValueCollection)
      {
        QualifiedNameInfo attributeName = attributeValue.AttributeName;
        // The ext attribute is matched by its full VML-qualified name, while data is matched by
        // its bare name. Attributes that match neither case are ignored, and a repeated name
        // overwrites the earlier value because the last match wins.
        switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
        {

          case @"urn:schemas-microsoft-com:vml/ext":
            extValue = ParseAttributeEnumValue(attributeValue.Value, ST_Ext.view);
            break;
          case data_Attribute:
            // Stored as the raw attribute text, without parsing.
            dataValue = attributeValue.Value;
            break;
        }
      }
    }

    /// <summary>
    /// Arguments left at their null defaults are omitted, except data, which is always written.
    /// </summary>
    public static void WriteIdmapElement(XmlPartManagerBase partManager, 
      ST_Ext? extValue = default(ST_Ext?),
      string dataValue = default(string))
     {
      partManager.XmlWriteManager.WriteStartElement(idmap, _NamespacePrefix);

      string s;
      if (extValue != null)
      { s = GetEnumAttributeString(extValue.Value); partManager.XmlWriteManager.WriteAttribute(@"urn:schemas-microsoft-com:vml/ext", s); }
      // Unlike ext, data is written unconditionally, even when dataValue is still null. What
      // appears in the output for null depends on WriteAttribute.
      s = dataValue; partManager.XmlWriteManager.WriteAttribute(data_Attribute, s);
    }

    /// <summary>
    /// Extracts the optional ext and eleven boolean flags of a lock element from the current
    /// element's attributes. Each output stays null unless its attribute is present.
    /// </summary>
    public static void ReadLockElement(XmlPartManagerBase partManager, 
      out ST_Ext? extValue, 
      out bool? positionValue, 
      out bool? selectionValue, 
      out bool? groupingValue, 
      out bool? ungroupingValue, 
      out bool? rotationValue, 
      out bool? croppingValue, 
      out bool? verticiesValue, 
      out bool? adjusthandlesValue, 
      out bool? textValue, 
      out bool? aspectratioValue, 
      out bool? shapetypeValue)
    {
      // Every flag starts as null so that only attributes found below become true or false.
      extValue = default(ST_Ext?);
      positionValue = default(bool?);
      selectionValue = default(bool?);
      groupingValue = default(bool?);
      ungroupingValue = default(bool?);
      rotationValue = default(bool?);
      croppingValue = default(bool?);
      verticiesValue = default(bool?);
      adjusthandlesValue = default(bool?);
      textValue = default(bool?);
      aspectratioValue = default(bool?);
      shapetypeValue = default(bool?);

      AttributeValueCollection attributeValueCollection = partManager.XmlReadManager.CurrentElementAttributes;
      foreach (AttributeValue attributeValue in attributeValueCollection)
      {
        // The normalized name is computed once per attribute and then matched against the VML ext
        // name and the eleven bare flag names.
        string strictQualifiedName = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
        switch (strictQualifiedName)
        {
          case @"urn:schemas-microsoft-com:vml/ext":  extValue = ParseAttributeEnumValue(attributeValue.Value, ST_Ext.view); break;
          // Each flag's text is parsed as ST_TrueFalse and explicitly converted to bool, so a
          // present attribute always yields a non-null value. Parse errors surface from
          // ST_TrueFalse.Parse.
          case position_Attribute:  positionValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
          case selection_Attribute:  selectionValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
          case grouping_Attribute:  groupingValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
          case ungrouping_Attribute:  ungroupingValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
          case rotation_Attribute:  rotationValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
          case cropping_Attribute:  croppingValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
          case verticies_Attribute:  verticiesValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
          case adjusthandles_Attribute:  adjusthandlesValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
          case text_Attribute:  textValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
          case aspectratio_Attribute:  aspectratioValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
          case shapetype_Attribute:  shapetypeValue = (bool)ST_TrueFalse.Parse(attributeValue.Value); break;
        }
      }
    }

    /// <summary>
    /// Writes a lock element whose attributes appear in the parameter order, ext first and
    /// shapetype last. For example, passing only positionValue = true starts the lock element and
    /// writes a single position attribute whose text comes from ST_TrueFalse.ToString.
    /// </summary>
    public static void WriteLockElement(XmlPartManagerBase partManager, 
      ST_Ext? extValue = default(ST_Ext?), 
      bool? positionValue = default(bool?), 
      bool? selectionValue = default(bool?), 
      bool? groupingValue = default(bool?), 
      bool? ungroupingValue = default(bool?), 
      bool? rotationValue = default(bool?), 
      bool? croppingValue = default(bool?), 
      bool? verticiesValue = default(bool?), 
      bool? adjusthandlesValue = default(bool?), 
      bool? textValue = default(bool?), 
      bool? aspectratioValue = default(bool?), 
      bool? shapetypeValue = default(bool?))
     {
      // The element is started before any attribute is written, because WriteAttribute attaches
      // attributes to the element most recently started.
      partManager.XmlWriteManager.WriteStartElement(_lock, _NamespacePrefix);

      string s;
      // Each attribute below is written only when its argument is non-null, so a call with every
      // argument left at its default writes an empty lock element.
      if (extValue != null)
      { s = GetEnumAttributeString(extValue.Value); partManager.XmlWriteManager.WriteAttribute(@"urn:schemas-microsoft-com:vml/ext", s); }
      if (positionValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)positionValue.Value); partManager.XmlWriteManager.WriteAttribute(position_Attribute, s); }
      if (selectionValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)selectionValue.Value); partManager.XmlWriteManager.WriteAttribute(selection_Attribute, s); }
      if (groupingValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)groupingValue.Value); partManager.XmlWriteManager.WriteAttribute(grouping_Attribute, s); }
      if (ungroupingValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)ungroupingValue.Value); partManager.XmlWriteManager.WriteAttribute(ungrouping_Attribute, s); }
      if (rotationValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)rotationValue.Value); partManager.XmlWriteManager.WriteAttribute(rotation_Attribute, s); }
      if (croppingValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)croppingValue.Value); partManager.XmlWriteManager.WriteAttribute(cropping_Attribute, s); }
      if (verticiesValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)verticiesValue.Value); partManager.XmlWriteManager.WriteAttribute(verticies_Attribute, s); }
      if (adjusthandlesValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)adjusthandlesValue.Value); partManager.XmlWriteManager.WriteAttribute(adjusthandles_Attribute, s); }
      if (textValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)textValue.Value); partManager.XmlWriteManager.WriteAttribute(text_Attribute, s); }
      if (aspectratioValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)aspectratioValue.Value); partManager.XmlWriteManager.WriteAttribute(aspectratio_Attribute, s); }
      if (shapetypeValue!=null)
      { s = ST_TrueFalse.ToString((ST_TrueFalse)shapetypeValue.Value); partManager.XmlWriteManager.WriteAttribute(shapetype_Attribute, s); }
    }

    /// <summary>
    /// Reads a shapelayout element, whose only recognized attribute is the VML ext. Every other
    /// attribute is skipped.
    /// </summary>
    public static void ReadShapelayoutElement(XmlPartManagerBase partManager, 
      out ST_Ext? extValue)
    {
      // Null means no ext attribute was found among the current element's attributes.
      extValue = default(ST_Ext?);

      AttributeValueCollection attributeValueCollection = partManager.XmlReadManager.CurrentElementAttributes;
      foreach (AttributeValue attributeValue in attributeValueCollection)
      {
        QualifiedNameInfo attributeName = attributeValue.AttributeName;
        switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
        {
          case @"urn:schemas-microsoft-com:vml/ext":
            // As in the other Read methods, if ext appears more than once, the value parsed last
            // is kept.
            extValue = ParseAttributeEnumValue(attributeValue.Value, ST_Ext.view);
            break;
        }
      }
    }

    /// <summary>
    /// Starts a shapelayout element and adds ext only when a value is given. Child elements and the
    /// end of the element are not written here.
    /// </summary>
    public static void WriteShapelayoutElement(XmlPartManagerBase partManager, 
      ST_Ext? extValue = default(ST_Ext?))
     {
      partManager.XmlWriteManager.WriteStartElement(shapelayout, _NamespacePrefix);

      if (extValue != null)
      { var s = GetEnumAttributeString(extValue.Value); partManager.XmlWriteManager.WriteAttribute(@"urn:schemas-microsoft-com:vml/ext", s); }
    }
  }
}
