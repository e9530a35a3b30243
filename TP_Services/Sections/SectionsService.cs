using System.Collections.Generic;
using System.Linq;
using TP_Models.Sections;
using TP_Models.CustomExceptions;
using TP_Services.Files;
using TP_Services.UI;
using TP_Common.Section;
using System;
using TP_Common.Enums;
using QuadaRia.Sections;
using QuadaRia.Steel;

namespace TP_Services.Sections
{
    /// <summary>
    /// Wraps the section and steel-grade databases. Both managers and the sorted material cache
    /// live until Reset replaces them.
    /// </summary>
    public class SectionsService : ISectionsService
    {
        // Sections DataBase Manager Class
        private SectionsManager m_SectionsMan;
        // Steel Grades DataBase Manager Class
        private GradeManager m_GradeManager;
        // Sorted materials
        private List<Material> m_SortedMaterials;

        private IFilesService m_FilesSvc;
        private IResourcesService m_ResSvc;
        
        /// <summary>
        /// Reset builds the managers from whatever DB path the files service holds at this point.
        /// </summary>
        public SectionsService(IFilesService _FilesSvc, IResourcesService _ResSvc)
        {
            m_FilesSvc = _FilesSvc;
            m_ResSvc = _ResSvc;

            Reset();
        }

        #region Catalogues and Families

        /// <summary>
        ///     Gets a list of all section catalogues for the selected section type.
        /// </summary>
        /// <param name="secType">Section type : SectionTypes.CH2 for HEA/B/M, UNP-UNP, UPN-120/140/180 and UNP.BOC. SectionTypes.LU for all legs</param>
        /// <returns>A Dictionary with KeyValuePairs holding the ID and Name of each catalogue.</returns>
        public Dictionary<int, string> GetCatalogues(AppTypes.SectionTypes secType, bool removeSpaces = true)
        {
            switch (secType)
            {
                case AppTypes.SectionTypes.I: return m_SectionsMan.GetICatalogues(removeSpaces, false);
                case AppTypes.SectionTypes.DOUBLE_L: return m_SectionsMan.GetLCatalogues(removeSpaces, false);
            }
            return m_SectionsMan.GetICatalogues(removeSpaces, false);
        }

        #endregion

        #region Materials

        /// <summary>
        ///     Gets all available steel materials as a List of TP_Models.Section.Material.
        /// </summary>
        /// <returns>A List of all available TP_Models.Section.Material.</returns>
        public List<Material> GetAllMaterials()
        {
            // Grades are loaded from the database on first use only.
            if (m_GradeManager.Catalogues == null || m_GradeManager.Catalogues.Count == 0)
                m_GradeManager.LoadFromDB();

            // Once filled, the cached list itself is returned. Callers share it, and any changes
            // they make persist until Reset.
            if (m_SortedMaterials != null && m_SortedMaterials.Count > 0)
                return m_SortedMaterials;

            for (int c = 0; c < m_GradeManager.Catalogues.Count; c++)
                for (int mat = 0; mat < m_GradeManager.Catalogues[c].Materials.Count; mat++)
                    m_SortedMaterials.Add(m_GradeManager.Catalogues[c].Materials[mat]);

            // SORT THEM!
            for (int i = 0; i < m_SortedMaterials.Count; i++)
            {
                // Bubble sort by Grade, then by Curve for equal grades, using culture-aware
                // string.Compare. For example, S275 comes before S355, and within one grade curve
                // a comes before curve b.
                for (int j = 0; j < m_SortedMaterials.Count - 1; j++)
                {
                    var gstr1 = m_SortedMaterials[j].Grade;
                    var gstr2 = m_SortedMaterials[j + 1].Grade;
                    var cstr1 = m_SortedMaterials[j].Curve;
                    var cstr2 = m_SortedMaterials[j + 1].Curve;

                    if (string.Compare(gstr1, gstr2) > 0 ||
                        (string.Compare(gstr1, gstr2) == 0 && string.Compare(cstr1, cstr2) > 0))
                    {
                        var curr = m_SortedMaterials[j + 1].Clone() as Material;
                        m_SortedMaterials[j + 1] = m_SortedMaterials[j].Clone() as Material;
                        m_SortedMaterials[j] = curr;
                    }
                }
            }

            return m_SortedMaterials;
        }

        /// <summary>
        ///     Gets the Db Version for Steel Grades.
        /// </summary>
        /// <returns>Db version.</returns>
        public string GetIDbVersion()
        {
            return m_SectionsMan.GetIDBVersion();
        }

        /// <summary>
        ///     Gets the Db Version for Steel Grades.
        /// </summary>
        /// <returns>Db version.</returns>
        public string GetLDbVersion()
        {
            return m_SectionsMan.GetLDBVersion();
        }

        /// <summary>
        ///     Gets the Db Version for Steel Grades.
        /// </summary>
        /// <returns>Db version.</returns>
        public string GetSteelDbVersion()
        {
            return m_GradeManager.GetVersion();
        }

        /// <summary>
        ///     Gets material data of a <paramref name="Standard"/>, ,<paramref name="Grade"/>, <paramref name="Curve"/>, <paramref name="Label"/>.
        /// </summary>
        /// <param name="iStandard">EuroCode or BS (Araea).</param>
        /// <param name="Grade">S235, S275 etc.</param>
        /// <param name="Curve">a0, a, b, c, d.</param>
        /// <param name="Label">JR, J0, J2, K2 etc.</param>
        /// <returns>TP_Models.Section.Material class.</returns>
        public Material GetMaterialData(int iStandard, string Grade, string Curve, string Label)
        {
            if (m_SortedMaterials == null || m_SortedMaterials.Count == 0)
                GetAllMaterials();

            // SingleOrDefault throws if more than one material matches all four keys. With no
            // match, the first sorted material is returned instead, so an unknown grade yields the
            // lowest-sorting one. An empty list makes First() throw.
            return m_SortedMaterials.SingleOrDefault(material => material.iStandard.Equals(iStandard) && material.Curve.Equals(Curve)
                && material.Quality.Equals(Label) && material.Grade.Equals(Grade)) ?? m_SortedMaterials.First();
        }

        /// <summary>
        ///     Gets Fy for specific thickness to a specific grade.
        /// </summary>
        /// <param name="iStandard">EuroCode or BS (Araea).</param>
        /// <param name="Grade">S235, S275 etc.</param>
        /// <param name="Curve">a0, a, b, c, d.</param>
        /// <param name="Label">JR, J0, J2, K2 etc.</param>
        /// <param name="thick">Section thickness.</param>
        /// <returns>Sekction Fy.</returns>
        public double GetSectionFy(int iStandard, string Grade, string Curve, string Label, double thick)
        {
            int currGrIndx = -1;
            Material mat = GetMaterialData(iStandard, Grade, Curve, Label);

            // Grades are read as thickness bands in ascending order. The first band whose limit is
            // at or above thick wins, and a thicker section takes the last band. With limits 16,
            // 40 and 63, thick 20 gives the 40 band and thick 80 the 63 band. An empty Grades list
            // leaves the index at -1 and throws.
            for (int i = 0; i < mat.Grades.Count && currGrIndx < 0; i++)
            {
                if (thick <= mat.Grades[i].Thickness)
                    currGrIndx = i;
            }
            if (currGrIndx < 0)
                currGrIndx = mat.Grades.Count - 1;

            return mat.Grades[currGrIndx].Fy;
        }

        /// <summary>
        ///     Gets Fu for specific thickness to a specific grade.
        /// </summary>
        /// <param name="iStandard">EuroCode or BS (Araea).</param>
        /// <param name="Grade">S235, S275 etc.</param>
        /// <param name="Curve">a0, a, b, c, d.</param>
        /// <param name="Label">JR, J0, J2, K2 etc.</param>
        /// <param name="thick">Section thickness.</param>
        /// <returns>Sekction Fu.</returns>
        public double GetSectionFu(int iStandard, string Grade, string Curve, string Label, double thick)
        {
            int currGrIndx = -1;
            Material mat = GetMaterialData(iStandard, Grade, Curve, Label);

            // Same band selection as GetSectionFy, returning Fu instead of Fy.
            for (int i = 0; i < mat.Grades.Count && currGrIndx < 0; i++)
            {
                if (thick <= mat.Grades[i].Thickness)
                    currGrIndx = i;
            }
            if (currGrIndx < 0)
                currGrIndx = mat.Grades.Count - 1;

            return mat.Grades[currGrIndx].Fu;
        }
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
        public double GetSecAttribute(Section section, string attrName, int beta, AppTypes.SectionTypes secType)
        {
            // Returns -1 both for a missing attribute and for any exception, so the two cases look
            // the same to callers.
            try
            {
                double result = -1;

                // Any positive beta swaps the Iy and Iz lookups, and the angle's value is
                // otherwise unused. The swapped name also decides the unit scaling below.
                if (beta > 0)   // Adjust I and W in case of beta rotation
                {
                    if (attrName.Equals(SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iy])
                        || attrName == SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iz])
                    {
                        // swap IZ and WEL_Z
                        if (attrName.Equals(SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iy]))
                            attrName = SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iz]; // get IZ
                        else
                            attrName = SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iy]; // get WEL_Z
                    }
                }

                if (section.Data.ContainsKey(attrName))
                    result = section.Data[attrName];
                else
                    return -1;

                // Correct for Units of Measure
                if (attrName.Equals(SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A]) ||
                    attrName.Equals(SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax]))
                {
                    // Areas are scaled by 100. For DOUBLE_L they are also doubled, because the
                    // catalogue holds single angles: a stored 1.5 gives 150, or 300 for a pair.
                    result *= 100; // cm / centi-meters
                    // Double Angle adjustment
                    if (secType == AppTypes.SectionTypes.DOUBLE_L) result = 2 * result;
                }
                else if (attrName.Equals(SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iy]) ||
                    attrName.Equals(SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iz]) ||
                    attrName.Equals(SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.Iy]) ||
                    attrName.Equals(SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.Iz]))
                {
                    // Second moments are scaled by 10000 and are not doubled for DOUBLE_L.
                    result *= 10000; // cm^4 / centi - meters ^ 4
                }
                else if (attrName.Equals(SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.i_y]))
                {
                    result *= 10; // cm^2 / centi-meters^2
                }

                return result;
            }
            catch { return -1; }
        }

        /// <summary>
        /// Returns the stored value unscaled and formatted with the current culture. Returns "-"
        /// when the attribute is absent or the lookup throws.
        /// </summary>
        public string ReadSecAttribute(Section section, string attrName)
        {
            try
            {
                double result = -1;

                if (section.Data.ContainsKey(attrName))
                    result = section.Data[attrName];
                else
                    return "-";

                return result.ToString();
            }
            catch { return "-"; }
        }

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
        public List<Section> FilterSections(string FamilyName, int iStandard, string Grade, string Curve, string Label,
            AppTypes.SectionTypes secType)
        {
            // A negative iStandard returns the whole family unfiltered and skips the grade lookup.
            List<Section> catSections;
            List<Section> filteredSections = new List<Section>();

            // Read all sections of the Family
            if (secType == AppTypes.SectionTypes.I)
                catSections = m_SectionsMan.GetICatalogueProfiles(FamilyName.Trim(), false);
            else
                catSections = m_SectionsMan.GetLCatalogueProfiles(FamilyName.Trim(), false);

            // An unknown family becomes an exception carrying the localized message and the family
            // name.
            if (catSections == null)
            { throw new SectionSvcException(string.Format("{0} {1}", m_ResSvc.GetUIString("Err_Family_Locate"), FamilyName)); }

            // Check if the sections of the Family should be filtered (S355 +)
            if (iStandard < 0) // Or Grade == don't care
                return catSections;

            // The limit is the largest thickness band of the chosen material. Through
            // GetMaterialData's fallback, an unmatched grade uses the first sorted material's
            // bands.
            double maxT = GetMaterialData(iStandard, Grade, Curve, Label).Grades.Max(i => i.Thickness);

            double minT = 0;
            // SData holds one flag per standard, indexed from iStandard 1, so iStandard must be at
            // least 1 here; 0 would index SData[-1] and throw. Sections whose flag is not 1 are
            // dropped.
            foreach (Section sec in catSections)
            {
                // Check for Standards to suit the requested profile
                if (iStandard <= sec.SData.Count && sec.SData[iStandard - 1] == 1)
                {
                    // Get the properties from the array
                    if (secType == AppTypes.SectionTypes.DOUBLE_L)
                    {
                        // Double angles are judged by the single leg thickness t. The name then
                        // gets one "2" prefix, checked first so that repeated filtering never
                        // stacks it.
                        minT = GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.t], 0, secType);
                        // Add to the begining the s because Db works on single angles...
                        if (!sec.Name.StartsWith("2")) sec.Name = "2" + sec.Name;
                    }
                    else
                    {
                        double tw = GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.tw], 0, secType);
                        double tf = GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.tf], 0, secType);
                        minT = Math.Min(tw, tf);
                    }

                    // The comparison is strictly below, so a section whose governing thickness
                    // equals the top band limit is excluded: maxT 40 drops tf 40.
                    if (minT < maxT)
                        filteredSections.Add(sec);
                }
            }

            return filteredSections;
        }

        /// <summary>
        ///     Retrieves all the sections of the specified <paramref name="FamilyName"/> name.
        /// </summary>
        /// <param name="FamilyName">The section family name</param>
        /// <param name="secType">SectionTypes.CH2 for HEA/B/M, UNP-UNP, UPN-120/140/180 and UNP.BOC. SectionTypes.LU for all L Type sections</param>
        /// <returns>The sections of the specified Family as a List</returns>
        public List<Section> GetAllSections(string FamilyName, AppTypes.SectionTypes secType)
        {
            // Unlike FilterSections, whatever the manager returns for an unknown family is passed
            // through without an exception.
            return secType == AppTypes.SectionTypes.I ? m_SectionsMan.GetICatalogueProfiles(FamilyName.Trim(), false) :
                m_SectionsMan.GetLCatalogueProfiles(FamilyName.Trim(), false);
        }

        /// <summary>
        ///     Gets a section by an id or name in the specified catalogue.
        /// </summary>
        /// <param name="FamilyName">The family name, to find.</param>
        /// <param name="secid">The section id.</param>
        /// <param name="sec_name">The section name.</param>
        /// <param name="secType">SectionTypes.CH2 for HEA/B/M, UNP-UNP, UPN-120/140/180 and UNP.BOC. SectionTypes.LU for all L Type sections</param>
        /// <returns>Section by Name or id from a Family</returns>
        public Section FetchProperSec(string FamilyName, int secid, string sec_name, AppTypes.SectionTypes secType)
        {
            // With neither a non-negative id nor a name there is nothing to match, so null is
            // returned before the catalogue is read.
            if (secid < 0 && string.IsNullOrEmpty(sec_name))
                return null;

            List<Section> currProfiles;

            // Read all sections of the Family
            if (secType == AppTypes.SectionTypes.I)
                currProfiles = m_SectionsMan.GetICatalogueProfiles(FamilyName.Trim(), false);
            else
                currProfiles = m_SectionsMan.GetLCatalogueProfiles(FamilyName.Trim(), false);

            if (currProfiles == null)
            { throw new SectionSvcException(string.Format("{0} {1}", m_ResSvc.GetUIString("Err_Family_Locate"), FamilyName)); }

            Section res = null;
            // Precedence is id and name together, then id alone. When an id is given the name is
            // never tried on its own, so an unmatched id returns null even if the name exists.
            if (secid >= 0)
            {
                // Firstly, try getting by full name and id...
                if (!string.IsNullOrEmpty(sec_name))
                    res = currProfiles.FirstOrDefault(i => i.Id == secid && i.Name.Equals(sec_name));

                // Search by Id only or else
                if (res == null)
                    res = currProfiles.FirstOrDefault(i => i.Id == secid);
            }
            else if (!string.IsNullOrEmpty(sec_name))
                res = currProfiles.FirstOrDefault(i => i.Name.Equals(sec_name));

            return res;
        }

        #endregion

        /// <summary>
        /// Rebuilds both managers from the current DB path and empties the material cache. Call
        /// this after SetDbPath so that later lookups read the new files.
        /// </summary>
        public void Reset()
        {
            m_SortedMaterials = new List<Material>();
            m_SectionsMan = new SectionsManager(m_FilesSvc.GetDbPath(), m_FilesSvc.GetISecFileName(), m_FilesSvc.GetLSecFileName());
            m_GradeManager = new GradeManager(m_FilesSvc.GetDbPath(), m_FilesSvc.GetSteelsFileName());
        }
    }
}
