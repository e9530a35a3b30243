/*
 * Loads a section database file (default extension pdb) into a header, delivery, standards and
 * catalogue block, plus one SeriesBlock per catalogue entry. The header is read first because its
 * addresses (ADB, ANB, AGB) and sizes (nCs, nCp) drive every other read; the catalogue then
 * supplies each series address, and the delivery and standard counts size each profile record.
 * Import reads everything in one pass. ImportByParams works on the path set by an earlier NewFile
 * or Import and reads stage by stage, skipping stages whose results are still valid unless forced.
 * The section type given at construction decides which profile layout is used.
 */
using System;
using System.IO;
using System.Collections.Generic;

using MathLib.Tools;

namespace QuadaRia.Sections
{
    public class DBImporterSection : CFileBase
    {
        // ============================================================================== //
        #region ================================================== PUBLIC MEMBERS
        public enum SectionType
        {
            I_Sections = 0,
            L_Sections = 1,
        }
        // 
        public enum ImportParams
        {
            IMPORT_HEADER = 0,
            IMPORT_CATALOGUES = 1,
            IMPORT_SERIES = 2,
            IMPORT_PROFILES = 3,
            IMPORT_SERIES_BY_FILTER = 4,
            IMPORT_PROFILES_BY_FILTER = 5,
            IMPORT_ALL = 6,
            IMPORT_ALL_BY_FILTER = 7,
        }
        // 
        public SectionType SecType
        {
            get;
            private set;
        }
        // 
        public HeaderBlock Header;
        public DeliveryBlock Deliveries;
        public StandardsBlock Standards;
        public CatalogueBlock Catalogue;
        public List<SeriesBlock> Series;
        #endregion
        // ============================================================================== //
        #region ================================================== PRIVATE MEMBERS
        private ProfileBlock.PROFILE_TYPE pBlockSecType;
        #endregion
        // ============================================================================== //
        #region ================================================== CONSTRUCTORS & OPERATORS
        public DBImporterSection(SectionType type)
        {
            SecType = type;
            // I_Sections maps to the H profile layout and any other value to the L layout, which
            // fixes how many values each ProfileBlock reads.
            pBlockSecType = type == SectionType.I_Sections ? ProfileBlock.PROFILE_TYPE.PROFILE_H_SECTIONS : ProfileBlock.PROFILE_TYPE.PROFILE_L_SECTIONS;

            SetFileDefExt("pdb");

            Header = new HeaderBlock();
            Deliveries = new DeliveryBlock();
            Standards = new StandardsBlock();
            Catalogue = new CatalogueBlock();
            Series = new List<SeriesBlock>();
        }
        #endregion
        // ============================================================================== //
        #region ================================================== OPERATIONS & TRANSFORMATIONS
        public bool NewFile(string FullPath)
        {
            // Closes any open file and clears every block, so nothing from a previous file
            // survives; the path is then set with false passed to SetFilePath, and that result is
            // returned. A null or empty path returns false after the reset.
            Close();

            Header.Reset();
            Deliveries.Reset();
            Standards.Reset();
            Catalogue.Reset();
            Series.Clear();

            if (!string.IsNullOrEmpty(FullPath))
            {
                return SetFilePath(FullPath, false);
            }

            return false;
        }
        //
        public bool Import(string FullPath)
        {
            // NewFile resets all blocks first, so an import that fails at any of these checks
            // leaves them empty.
            if (!NewFile(FullPath))
            {
                return false;
            }

            if (!File.Exists(FullPath))
            {
                return false;
            }

            if (!SetFilePath(FullPath, true))
            {
                return false;
            }

            // Read results from the blocks are not checked here; Import returns true once the file
            // has been opened, even if some blocks failed.
            using (FileStream fileStream = new FileStream(FullPath, FileMode.Open, FileAccess.Read))
            {
                Header.Read(fileStream);
                Deliveries.Read(fileStream, Header.ADB);
                Standards.Read(fileStream, Header.ANB);
                // The catalogue and the series are read only if the stream can be positioned at
                // AGB.
                if (FileSetPositionAt(fileStream, Header.AGB) == 0)
                {
                    Catalogue.Read(fileStream, Header.AGB, Header.nCs);

                    for (int kSerie = 0; kSerie < Catalogue.nSeries; ++kSerie)
                    {
                        var currSerie = new SeriesBlock();
                        // A series whose address cannot be reached is still added as an empty,
                        // reset block, so Series stays index-aligned with the catalogue.
                        if (FileSetPositionAt(fileStream, Catalogue.ASBi[kSerie]) == 0)
                        {
                            currSerie.Read(fileStream, Catalogue.ASBi[kSerie], Header.nCp, Deliveries.nDelivery, Standards.nStandards, pBlockSecType);
                        }
                        else
                        {
                            currSerie.Reset();
                        }
                        Series.Add(currSerie);
                    }
                }
            }

            return true;
        }
        //
        public bool ImportByParams(ImportParams parameteres, int SerieNumber = 0, bool bForce = false)
        {
            // FilePath comes from an earlier NewFile or Import; if that file does not exist
            // nothing is read and false is returned.
            if (!File.Exists(FilePath))
            {
                return false;
            }

            using (FileStream fileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
            {
                // The header stage is redone when forced or when the AGB entry is not valid.
                // Deliveries, standards, catalogue and series are cleared first because they all
                // depend on header values, and deliveries and standards are read only if their
                // addresses were read correctly.
                if (bForce || !Header.IsValidMember((int)HeaderBlock.MEMBERS_DEF.Mem_AGB))
                {
                    // Import Full Header and Header-buildings
                    Deliveries.Reset();
                    Standards.Reset();
                    Catalogue.Reset();
                    Series.Clear();

                    Header.Read(fileStream);
                    if (Header.IsValidMember((int)HeaderBlock.MEMBERS_DEF.Mem_ADB))
                    {
                        Deliveries.Read(fileStream, Header.ADB);
                    }
                    if (Header.IsValidMember((int)HeaderBlock.MEMBERS_DEF.Mem_ANB))
                    {
                        Standards.Read(fileStream, Header.ANB);
                    }
                }
                // Each parameter stops after its own stage, so IMPORT_HEADER returns here and
                // IMPORT_CATALOGUES returns after the catalogue stage.
                if (parameteres == ImportParams.IMPORT_HEADER)
                {
                    return true;
                }

                // The catalogue is re-read when forced or when its count entry is not valid, and
                // only if the header's AGB is valid; Series is cleared because it is built from
                // the catalogue.
                if (bForce || !Catalogue.IsValidMember((int)CatalogueBlock.MEMBERS_DEF.Mem_nSeries))
                {
                    if (Header.IsValidMember((int)HeaderBlock.MEMBERS_DEF.Mem_AGB))
                    {
                        Series.Clear();
                        Catalogue.Read(fileStream, Header.AGB, Header.nCs);
                    }
                }
                if (parameteres == ImportParams.IMPORT_CATALOGUES)
                {
                    return true;
                }

                // Series are rebuilt from the catalogue: IMPORT_ALL reads each series with its
                // profiles, while IMPORT_SERIES reads only its count and record size.
                if (parameteres == ImportParams.IMPORT_SERIES || parameteres == ImportParams.IMPORT_ALL)
                {
                    if (Catalogue.IsValidMember((int)CatalogueBlock.MEMBERS_DEF.Mem_nSeries))
                    {
                        Series.Clear();
                        // The loop count is the smaller of nSeries and the number of addresses
                        // actually read; with nSeries = 5 and three addresses, only three series
                        // are built.
                        int nSeries = Math.Min(Catalogue.nSeries, Catalogue.ASBi.Count);
                        for (int kSerie = 0; kSerie < nSeries; ++kSerie)
                        {
                            SeriesBlock currSerie = new SeriesBlock();
                            // A series whose name or address entry is not valid is added empty,
                            // which keeps indices aligned with the catalogue.
                            if (Catalogue.IsValidMember((int)CatalogueBlock.MEMBERS_DEF.Mem_SeriesNames, kSerie))
                            {
                                if (Catalogue.IsValidMember((int)CatalogueBlock.MEMBERS_DEF.Mem_ASBi, kSerie))
                                {
                                    if (parameteres == ImportParams.IMPORT_ALL)
                                    {
                                        currSerie.Read(fileStream, Catalogue.ASBi[kSerie], Header.nCp, Deliveries.nDelivery, Standards.nStandards, pBlockSecType);
                                    }
                                    else
                                    {
                                        currSerie.ReadSerieData(fileStream, Catalogue.ASBi[kSerie]);
                                    }
                                }
                            }
                            Series.Add(currSerie);
                        }
                        // If the catalogue count is not valid, control falls through the remaining
                        // checks and the method still returns true at the end.
                        return true;
                    }
                }

                if (parameteres == ImportParams.IMPORT_SERIES_BY_FILTER || parameteres == ImportParams.IMPORT_ALL_BY_FILTER)
                {
                    Catalogue.IsValidMember((int)CatalogueBlock.MEMBERS_DEF.Mem_nSeries);
                }
                // Loads profiles for one series or, when SerieNumber is negative, for all of them,
                // with the range capped by both the address list and the series list. With
                // SerieNumber = 2 only index 2 is read; with -1, indices from 0 up to that cap are
                // read; with an empty Series list nothing is read.
                if (parameteres == ImportParams.IMPORT_PROFILES)
                {
                    int kStart = Math.Max(0, SerieNumber);
                    int kEnd = Math.Min(SerieNumber < 0 ? int.MaxValue : SerieNumber + 1, Math.Min(Catalogue.ASBi.Count, Series.Count));

                    for (int kSerie = kStart; kSerie < kEnd; ++kSerie)
                    {
                        // Profiles are read only where IsValidMember reports the Mem_Profiles
                        // entry for kSerie as not valid.
                        if (!Series[kSerie].IsValidMember((int)SeriesBlock.MEMBERS_DEF.Mem_Profiles, kSerie))
                        {
                            Series[kSerie].ReadProfilesData(fileStream, Catalogue.ASBi[kSerie], Header.nCp, Deliveries.nDelivery, Standards.nStandards, pBlockSecType);
                        }
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
