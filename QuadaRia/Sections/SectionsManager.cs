/*
 * Loads I-section and L-section profile data from two database files, each through its own
 * DBImporterSection, and turns it into catalogue-name dictionaries and lists of Section models.
 * The constructor opens both files, but no import runs until a getter asks for it. Each private
 * loader stores an import's success in a boolean flag, so later calls skip the import unless reset
 * is requested. Public getters also force a reload when a loaded flag is set but the imported data
 * is empty. Lookups by catalogue name load the catalogue first and then delegate to the
 * index-based profile getter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TP_Common.Section;
using TP_Models.Sections;

namespace QuadaRia.Sections
{
    public class SectionsManager
    {
        /// <summary>
        /// Folder joined with each file name in the constructor to form the two database paths.
        /// </summary>
        private string m_pathDB;
        private string m_ISecPdbFile;
        private string m_LSecPdbFile;
        /// <summary>
        /// One flag per import kind and importer; each holds the result of the last import of that
        /// kind, so a failed import leaves it false and the next call retries.
        /// </summary>
        private bool m_IHeadersLoaded;
        private bool m_LHeadersLoaded;
        private bool m_ICataloguesLoaded;
        private bool m_LCataloguesLoaded;
        private bool m_ISeriesLoaded;
        private bool m_LSeriesLoaded;
        /// <summary>
        /// Results of NewFile for the two files, set once in the constructor.
        /// </summary>
        private bool m_LInit;
        private bool m_IInit;

        private bool m_RemoveSpaces;
        /// <summary>
        /// One importer per section type; after the imports it exposes Header, Catalogue and Series
        /// for the getters to read.
        /// </summary>
        private DBImporterSection dbISec;
        private DBImporterSection dbLSec;

        public SectionsManager(string dbPath, string ISecPdbFile, string LSecPdbFile)
        {
            m_IHeadersLoaded = false;
            m_LHeadersLoaded = false;
            m_ICataloguesLoaded = false;
            m_LCataloguesLoaded = false;
            m_ISeriesLoaded = false;
            m_LSeriesLoaded = false;
            m_pathDB = dbPath;
            m_ISecPdbFile = ISecPdbFile;
            m_LSecPdbFile = LSecPdbFile;
            dbISec = new DBImporterSection(DBImporterSection.SectionType.I_Sections);
            dbLSec = new DBImporterSection(DBImporterSection.SectionType.L_Sections);

            // Only the files are opened here; headers, catalogues, series and profiles are
            // imported on demand by the getters.
            m_IInit = dbISec.NewFile(Path.Combine(m_pathDB, m_ISecPdbFile));
            m_LInit = dbLSec.NewFile(Path.Combine(m_pathDB, m_LSecPdbFile));
        }

        #region Private methods
        /// <summary>
        /// Imports when not yet loaded or when reset is true; both operands are plain bools, so the
        /// non-short-circuit | gives the same result as ||.
        /// </summary>
        private bool I_LoadHeaders(bool reset = false)
        {
            if (!m_IHeadersLoaded | reset)
            {
                m_IHeadersLoaded = dbISec.ImportByParams(DBImporterSection.ImportParams.IMPORT_HEADER, 0, reset);
            }
            return m_IHeadersLoaded;
        }
        /// <summary>
        /// Both branches import the series list; only a forced reload passes reset on to the
        /// importer.
        /// </summary>
        private bool I_LoadSeries(bool reset = false)
        {
            if (reset)
            {
                m_ISeriesLoaded = dbISec.ImportByParams(DBImporterSection.ImportParams.IMPORT_SERIES, 0, reset);
            }
            else if (!m_ISeriesLoaded)
            {
                m_ISeriesLoaded = dbISec.ImportByParams(DBImporterSection.ImportParams.IMPORT_SERIES, 0, false);
            }

            return m_ISeriesLoaded;
        }
        private bool I_LoadCatalogues(bool reset = false)
        {
            if (reset)
            {
                m_ICataloguesLoaded = dbISec.ImportByParams(DBImporterSection.ImportParams.IMPORT_CATALOGUES, 0, reset);
            }
            else if (!m_ICataloguesLoaded)
            {
                m_ICataloguesLoaded = dbISec.ImportByParams(DBImporterSection.ImportParams.IMPORT_CATALOGUES, 0, false);
            }

            return m_ICataloguesLoaded;
        }
        /// <summary>
        /// Rejects a negative index, then makes sure the series list is loaded before importing the
        /// profiles of one series. Profile imports are not cached, so every call imports again,
        /// always with reset false.
        /// </summary>
        private bool I_LoadSerie(int SerieNo, bool reset = false)
        {
            if (SerieNo < 0)
            {
                return false;
            }
            if (!I_LoadSeries(reset))
            {
                return false;
            }

            return dbISec.ImportByParams(DBImporterSection.ImportParams.IMPORT_PROFILES, SerieNo, false);
        }
        private bool L_LoadHeaders(bool reset = false)
        {
            if (!m_LHeadersLoaded | reset)
            {
                m_LHeadersLoaded = dbLSec.ImportByParams(DBImporterSection.ImportParams.IMPORT_HEADER, 0, reset);
            }
            return m_LHeadersLoaded;
        }
        private bool L_LoadSeries(bool reset = false)
        {
            if (reset)
            {
                m_LSeriesLoaded = dbLSec.ImportByParams(DBImporterSection.ImportParams.IMPORT_SERIES, 0, reset);
            }
            else if (!m_LSeriesLoaded)
            {
                m_LSeriesLoaded = dbLSec.ImportByParams(DBImporterSection.ImportParams.IMPORT_SERIES, 0, false);
            }

            return m_LSeriesLoaded;
        }
        private bool L_LoadCatalogues(bool reset = false)
        {
            if (reset)
            {
                m_LCataloguesLoaded = dbLSec.ImportByParams(DBImporterSection.ImportParams.IMPORT_CATALOGUES, 0, reset);
            }
            else if (!m_LCataloguesLoaded)
            {
                m_LCataloguesLoaded = dbLSec.ImportByParams(DBImporterSection.ImportParams.IMPORT_CATALOGUES, 0, false);
            }

            return m_LCataloguesLoaded;
        }
        private bool L_LoadSerie(int SerieNo, bool reset = false)
        {
            if (SerieNo < 0)
            {
                return false;
            }
            if (!L_LoadSeries(reset))
            {
                return false;
            }

            return dbLSec.ImportByParams(DBImporterSection.ImportParams.IMPORT_PROFILES, SerieNo, false);
        }
        #endregion

        #region Public methods
        public Dictionary<int, string> GetICatalogues(bool removeSpaces = true, bool reset = false)
        {
            if (m_RemoveSpaces != removeSpaces)
            {
                m_RemoveSpaces = removeSpaces;
                reset = true;
            }
            // A set flag with a null or empty name list counts as stale and triggers a reload.
            if (m_ICataloguesLoaded && !reset)
            {
                if (dbISec.Catalogue == null || dbISec.Catalogue.SeriesNames == null || dbISec.Catalogue.SeriesNames.Count == 0)
                {
                    reset = true;
                }
            }
            if (!I_LoadCatalogues(reset))
            {
                return null;
            }

            Dictionary<int, string> cats = new Dictionary<int, string>();
            for (int i = 0; i < dbISec.Catalogue.SeriesNames.Count; i++)
            {
                // The stripped name is written back into the importer's list, so a name such as "A
                // B" stays "AB" for later FamilyName values and name lookups.
                if (m_RemoveSpaces)
                {
                    dbISec.Catalogue.SeriesNames[i] = dbISec.Catalogue.SeriesNames[i].Replace(" ", string.Empty);
                }
                // Keys are positions in SeriesNames, the same index GetICatalogueProfiles(int)
                // uses to pick a series.
                cats.Add(i, dbISec.Catalogue.SeriesNames[i]);
            }

            return cats;
        }
        public List<Section> GetICatalogueProfiles(int CatalogueIndex, bool reset = false)
        {
            // Same stale-data check as for catalogues, applied to the series list.
            if (m_ISeriesLoaded && !reset)
            {
                if (dbISec.Series == null || dbISec.Series.Count == 0)
                {
                    reset = true;
                }
            }
            if (!I_LoadSerie(CatalogueIndex, reset))
            {
                return null;
            }

            List<Section> secs = new List<Section>();
            // A series with no profiles returns an empty list, while a failed load returns null.
            if (dbISec.Series[CatalogueIndex].Profiles == null || dbISec.Series[CatalogueIndex].Profiles.Count == 0)
            {
                return secs;
            }

            Section sec;
            foreach (ProfileBlock pb in dbISec.Series[CatalogueIndex].Profiles)
            {
                sec = new Section();
                sec.Name = pb.Label.Replace(" ", string.Empty);
                ((TP_Models.ModelBase)sec).Id = secs.Count;
                sec.FamilyId = CatalogueIndex;
                // Read from the catalogue names at the same index, so it carries any spaces
                // stripped earlier.
                sec.FamilyName = dbISec.Catalogue.SeriesNames[CatalogueIndex];
                // Value i is stored under the name of enum value i, so ProfileValues must follow
                // the ISecAttributes order.
                for (int i = 0; i < pb.ProfileValues.Length; i++)
                {
                    sec.Data.Add(SecAttributes.ISecAttrNames[(SecAttributes.ISecAttributes)i], pb.ProfileValues[i]);
                }
                for (int i = 0; i < pb.nStandards.Count; i++)
                {
                    sec.SData.Add((int)pb.nStandards[i]);
                }
                for (int i = 0; i < pb.nDeliveries.Count; i++)
                {
                    sec.DData.Add((int)pb.nDeliveries[i]);
                }

                secs.Add(sec);
            }

            return secs;
        }
        public List<Section> GetICatalogueProfiles(string CatalogueName, bool reset = false)
        {
            // The catalogue is loaded with space removal on, but only when it is not yet loaded or
            // reset is set. If it was loaded earlier with removeSpaces=false, the names compared
            // here keep their spaces.
            if (!m_ICataloguesLoaded | reset)
            {
                if (GetICatalogues(true, false) == null)
                {
                    return null;
                }
            }

            // The requested name is trimmed and lowercased but keeps its inner spaces, so "a b"
            // does not match a stored "AB".
            int catIndex = dbISec.Catalogue.SeriesNames.FindIndex(i => i.ToLower().Equals(CatalogueName.Trim().ToLower()));
            if (catIndex < 0)
            {
                return null;
            }

            // Reset is not passed on, so this call never forces a series reload.
            return GetICatalogueProfiles(catIndex, false);
        }
        public string GetIDBVersion()
        {
            // The load result is ignored; Version is a char array that is turned into a string.
            I_LoadHeaders();
            return new string(dbISec.Header.Version);
        }

        public Dictionary<int, string> GetLCatalogues(bool removeSpaces = true, bool reset = false)
        {
            if (m_RemoveSpaces != removeSpaces)
            {
                m_RemoveSpaces = removeSpaces;
                reset = true;
            }
            if (m_LCataloguesLoaded && !reset)
            {
                if (dbLSec.Catalogue == null || dbLSec.Catalogue.SeriesNames == null || dbLSec.Catalogue.SeriesNames.Count == 0)
                {
                    reset = true;
                }
            }
            if (!L_LoadCatalogues(reset))
            {
                return null;
            }

            Dictionary<int, string> cats = new Dictionary<int, string>();
            for (int i = 0; i < dbLSec.Catalogue.SeriesNames.Count; i++)
            {
                // Names starting with "US" are left out, and only the kept names have spaces
                // stripped.
                if (!dbLSec.Catalogue.SeriesNames[i].StartsWith("US"))
                {
                    if (m_RemoveSpaces)
                    {
                        dbLSec.Catalogue.SeriesNames[i] = dbLSec.Catalogue.SeriesNames[i].Replace(" ", string.Empty);
                    }
                    // Keys count only the kept names. For names [X, US1, Y] the result is {0: X,
                    // 1: Y}, while Y is at position 2 in SeriesNames, the index
                    // GetLCatalogueProfiles(int) uses.
                    cats.Add(cats.Count, dbLSec.Catalogue.SeriesNames[i]);
                }
            }

            return cats;
        }
        public List<Section> GetLCatalogueProfiles(int CatalogueIndex, bool reset = false)
        {
            if (m_LSeriesLoaded && !reset)
            {
                if (dbLSec.Series == null || dbLSec.Series.Count == 0)
                {
                    reset = true;
                }
            }
            if (!L_LoadSerie(CatalogueIndex, reset))
            {
                return null;
            }

            List<Section> secs = new List<Section>();
            if (dbLSec.Series[CatalogueIndex].Profiles == null || dbLSec.Series[CatalogueIndex].Profiles.Count == 0)
            {
                return secs;
            }

            Section sec;
            foreach (ProfileBlock pb in dbLSec.Series[CatalogueIndex].Profiles)
            {
                sec = new Section();
                sec.Name = pb.Label.Replace(" ", string.Empty);
                ((TP_Models.ModelBase)sec).Id = secs.Count;
                sec.FamilyId = CatalogueIndex;
                sec.FamilyName = dbLSec.Catalogue.SeriesNames[CatalogueIndex];
                for (int i = 0; i < pb.ProfileValues.Length; i++)
                {
                    // Value i is stored under the name of LSecAttributes value i, so ProfileValues
                    // must follow that enum's order.
                    sec.Data.Add(SecAttributes.LSecAttrNames[(SecAttributes.LSecAttributes)i], pb.ProfileValues[i]);
                }
                for (int i = 0; i < pb.nStandards.Count; i++)
                {
                    sec.SData.Add((int)pb.nStandards[i]);
                }
                for (int i = 0; i < pb.nDeliveries.Count; i++)
                {
                    sec.DData.Add((int)pb.nDeliveries[i]);
                }
                // When b and H hold equal values, b is set to -1; for example, b = 50 and H = 50
                // leave b = -1 and H = 50.
                if (sec.Data[SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.b]] == sec.Data[SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.H]])
                {
                    sec.Data[SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.b]] = -1;
                }
                secs.Add(sec);
            }

            return secs;
        }
        public List<Section> GetLCatalogueProfiles(string CatalogueName, bool reset = false)
        {
            if (!m_LCataloguesLoaded | reset)
            {
                if (GetLCatalogues(true, false) == null)
                {
                    return null;
                }
            }

            // This searches the full list, "US" entries included, and returns a raw position in
            // SeriesNames.
            int catIndex = dbLSec.Catalogue.SeriesNames.FindIndex(i => i.ToLower().Equals(CatalogueName.Trim().ToLower()));
            if (catIndex < 0)
            {
                return null;
            }

            return GetLCatalogueProfiles(catIndex, false);
        }
        public string GetLDBVersion()
        {
            L_LoadHeaders();
            return new string(dbLSec.Header.Version);
        }
        #endregion
    }
}
