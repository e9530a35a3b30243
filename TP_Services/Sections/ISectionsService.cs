using System.Collections.Generic;
using TP_Common.Enums;
using TP_Models.Sections;

namespace TP_Services.Sections
{
    /// <summary>
    /// Gives access to section catalogues, steel materials and section data. Lookups signal a miss
    /// by value, not by exception: GetSecAttribute returns -1 and ReadSecAttribute returns a dash,
    /// so callers must check these before using the result. GetMaterialData falls back to the first
    /// available material, so getting a material back does not prove the requested grade matched.
    /// iStandard is 1 for EuroCode and 2 for BS. The X and Y axes of attributes are swapped
    /// relative to their real values.
    /// </summary>
    public interface ISectionsService
    {
        #region Catalogues and Families

        /// <summary>
        ///     Gets a list of all section catalogues for the selected section type.
        /// </summary>
        /// <param name="secType">Section type : SectionTypes.CH2 for HEA/B/M, UNP-UNP, UPN-120/140/180 and UNP.BOC. SectionTypes.LU for all legs</param>
        /// <returns>A Dictionary with KeyValuePairs holding the ID and Name of each catalogue.</returns>
        Dictionary<int, string> GetCatalogues(AppTypes.SectionTypes secType, bool removeSpaces = true);

        #endregion

        #region Materials

        /// <summary>
        ///     Gets all available steel materials as a List of TP_Models.Section.Material.
        /// </summary>
        /// <returns>A List of all available TP_Models.Section.Material.</returns>
        List<Material> GetAllMaterials();
        
        /// <summary>
        ///     Gets the Db Version for Steel Grades.
        /// </summary>
        /// <returns>Db version.</returns>
        string GetSteelDbVersion();
        /// <summary>
        ///     Gets the Db Version for Steel Grades.
        /// </summary>
        /// <returns>Db version.</returns>
        string GetIDbVersion();
        /// <summary>
        ///     Gets the Db Version for Steel Grades.
        /// </summary>
        /// <returns>Db version.</returns>
        string GetLDbVersion();

        /// <summary>
        ///     Gets material data of a <paramref name="iStandard"/>, ,<paramref name="Grade"/>, <paramref name="Curve"/>, <paramref name="Label"/>.
        ///     Returns the first available as a fallback.
        /// </summary>
        /// <param name="iStandard">EuroCode or BS (Araea).</param>
        /// <param name="Grade">S235, S275 etc.</param>
        /// <param name="Curve">a0, a, b, c, d.</param>
        /// <param name="Label">JR, J0, J2, K2 etc.</param>
        /// <returns>TP_Models.Section.Material class.</returns>
        Material GetMaterialData(int iStandard, string Grade, string Curve, string Label);
        
        /// <summary>
        ///     Gets Fy for specific thickness to a specific grade.
        /// </summary>
        /// <param name="iStandard">EuroCode or BS (Araea).</param>
        /// <param name="Grade">S235, S275 etc.</param>
        /// <param name="Curve">a0, a, b, c, d.</param>
        /// <param name="Label">JR, J0, J2, K2 etc.</param>
        /// <param name="thick">Section thickness.</param>
        /// <returns>Sekction Fy.</returns>
        double GetSectionFy(int iStandard, string Grade, string Curve, string Label, double thick);
        /// <summary>
        ///     Gets Fu for specific thickness to a specific grade.
        /// </summary>
        /// <param name="iStandard">EuroCode or BS (Araea).</param>
        /// <param name="Grade">S235, S275 etc.</param>
        /// <param name="Curve">a0, a, b, c, d.</param>
        /// <param name="Label">JR, J0, J2, K2 etc.</param>
        /// <param name="thick">Section thickness.</param>
        /// <returns>Sekction Fu.</returns>
        double GetSectionFu(int iStandard, string Grade, string Curve, string Label, double thick);

        #endregion

        #region Section Data and Attributes

        /// <summary>
        ///     Gets the numerical value for the requested section attribute.
        ///     NOTE: CS X and Y axis are swapped in respect to their real values.
        /// </summary>
        /// <param name="section">The TP_Model.Sections.Section that has the attributes</param>
        /// <param name="attrName">The attribute name</param>
        /// <param name="beta">The Beta rotation angle in degrees for some attributes</param>
        /// <param name="secType">SectionTypes.CH2 for HEA/B/M, UNP-UNP, UPN-120 and UNP-120 BOC. SectionTypes.LU for all L Type sections</param>
        /// <returns>-1 if the requested attribute is not found in the array.</returns>
        double GetSecAttribute(Section section, string attrName, int beta, AppTypes.SectionTypes secType);
        /// <summary>
        ///     Gets the read value for the requested section attribute.
        /// </summary>
        /// <param name="section">The TP_Model.Sections.Section that has the attributes</param>
        /// <param name="attrName">The attribute name</param>
        /// <returns>Dash if the requested attribute is not found in the array.</returns>
        string ReadSecAttribute(Section section, string attrName);

        #endregion

        #region Retrieve Sections
        /// <summary>
        ///     Gets the sections of the specified <paramref name="FamilyName"/> by filtering 
        ///     based on <paramref name="iStandard"/>, <paramref name="Grade"/>, <paramref name="Curve"/>, 
        ///     <paramref name="Label"/> input or <paramref name="Grade"/> based for L type.
        ///     If a standard of the design (<paramref name="iStandard"/>) is not included in this Grade,
        ///     the function returns only those tables that conform to the design concept.
        /// </summary>
        /// <param name="FamilyName">Name of a cross section Family (IPE / HEA / HEB / HEM / UPN / L)</param>
        /// <param name="iStandard">ID of the selected window Standard:
        ///     <para>1 : EuroCode.</para>
        ///     <para>2 : BS (Araea).</para>
        /// </param>
        /// <param name="Grade">S235 / S275 / S355 etc</param>
        /// <param name="Curve">a0 / a / b / c / d</param>
        /// <param name="Label">Label / JR / J0 / J2 / K2 / N / M / ML etc</param>
        /// <param name="secType">SectionTypes.CH2 for HEA/B/M, UNP-UNP, UPN-120/140/180 and UNP.BOC. SectionTypes.L2 for all legs</param>
        /// <returns>List of Sections of the specified <paramref name="FamilyName"/></returns>
        List<Section> FilterSections(string FamilyName, int iStandard, string Grade, string Curve, string Label,
            AppTypes.SectionTypes secType);

        /// <summary>
        ///     Retrieves all the sections of the specified <paramref name="FamilyName"/> name.
        /// </summary>
        /// <param name="FamilyName">The section family name</param>
        /// <param name="secType">SectionTypes.CH2 for HEA/B/M, UNP-UNP, UPN-120/140/180 and UNP.BOC. SectionTypes.LU for all L Type sections</param>
        /// <returns>The sections of the specified Family as a List</returns>
        List<Section> GetAllSections(string FamilyName, AppTypes.SectionTypes secType);
        /// <summary>
        ///     Gets a section by an id or name in the specified catalogue.
        /// </summary>
        /// <param name="FamilyName">The family name, to find.</param>
        /// <param name="secid">The section id.</param>
        /// <param name="sec_name">The section name.</param>
        /// <param name="secType">SectionTypes.CH2 for HEA/B/M, UNP-UNP, UPN-120/140/180 and UNP.BOC. SectionTypes.LU for all L Type sections</param>
        /// <returns>Section by Name or id from a Family</returns>
        Section FetchProperSec(string FamilyName, int secid, string sec_name, AppTypes.SectionTypes secType);

        #endregion

        /// <summary>
        /// Resets the service.
        /// </summary>
        void Reset();
    }
}
