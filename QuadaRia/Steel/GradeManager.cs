/*
 * Builds steel material catalogues from the steel database file. DBImporterMaterial reads the
 * header, standards and grades sections into blocks. GradeManager then groups the valid steel
 * records into one catalogue per standard index and merges records with the same grade, curve and
 * quality into one Material. Each record's thickness ranges become an ordered list of SteelGrade
 * entries.
 */
using MathLib.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TP_Models;
using TP_Models.Sections;

namespace QuadaRia.Steel
{
    public class GradeManager
    {
        private string m_pathDB;
        private string m_SteelFile;
        private string m_VersionDB;

        public List<SData> Catalogues { get; private set; }
        
        public GradeManager(string DbPath, string SteelFile)
        {
            m_pathDB = DbPath;
            m_SteelFile = SteelFile;
            m_VersionDB = string.Empty;

            Catalogues = new List<SData>();
        }

        /// <summary>
        /// Materials with an index below ten get catalogueId * 10 + index; for example, catalogue 2
        /// with index 3 gives 23.
        /// </summary>
        private int CreateUniqueMaterialID(int catalogueId, int grade)
        {
            if (grade < 10)
                return (catalogueId * 10 + grade);

            // Materials beyond the tenth of a catalogue get distinct negative IDs from a pairing of catalogue and index
            int extra = grade - 10;
            int sum = catalogueId + extra;
            // For example, catalogue 2 with index 12 gives extra 2 and sum 4, and 4 * 5 / 2 + 2 =
            // 12, so the result is -13; the trailing - 1 keeps every result at -1 or below.
            return -(sum * (sum + 1) / 2 + extra) - 1;
        }

        /// <summary>
        /// Splits the first grade whose thickness is at least thick_min. A new grade with thickness
        /// thick_min takes over the old strengths, and the found grade, now one position later,
        /// gets fy and fu. For example, grades [{100, 235, 360}] with (40, 225, 340) become [{40,
        /// 235, 360}, {100, 225, 340}]. Returns false and changes nothing for zero inputs, for a
        /// thick_min above every grade, or when the strengths equal the found grade's.
        /// </summary>
        private bool SplitGradeValuesAt(Material material, double thick_min, double fy, double fu)
        {
            if (CompareHelpers.EqualF(thick_min, 0) ||
                CompareHelpers.EqualF(fy, 0) ||
                CompareHelpers.EqualF(fu, 0))
                return false;

            int index = -1;

            for (int i = 0; i<material.Grades.Count; i++)
            {
                if (thick_min <= material.Grades[i].Thickness)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1 ||
                index >= material.Grades.Count)
                return false;

            var grade = material.Grades[index];

            if (CompareHelpers.EqualF(grade.Fy, fy) &&
                CompareHelpers.EqualF(grade.Fu, fu))
                return false;

            material.Grades.Insert(index, new SteelGrade() { Thickness = thick_min, Fy = grade.Fy, Fu = grade.Fu });
            material.Grades[index + 1].Fu = fu;
            material.Grades[index + 1].Fy = fy;

            return true;
        }

        /// <summary>
        /// Finds the material by exact, case-sensitive match of grade, curve and quality, or else
        /// creates it. A new material's ID is taken from the catalogue's material count before it
        /// is added, so IDs follow insertion order.
        /// </summary>
        public Material GetMaterial(SData catalogue, string gradeName, string curve, string qualityName)
        {
            Material material = null;

            if (catalogue.Materials.Count > 0)
            {
                material = catalogue.Materials.FirstOrDefault(i => i.Grade.Equals(gradeName) && 
                                                                       i.Curve.Equals(curve) && 
                                                                       i.Quality.Equals(qualityName));
            }

            if (material == null)
            {
                material = new Material()
                {
                    Id = CreateUniqueMaterialID(catalogue.Id, catalogue.Materials.Count),
                    Curve = curve,
                    Quality = qualityName,
                    Grade = gradeName
                };

                catalogue.Materials.Add(material);
            }

            return material;
        }

        /// <summary>
        /// Loads the whole database when no version is held, which also replaces Catalogues. After
        /// a failed load the version stays empty, so the next call tries again.
        /// </summary>
        public string GetVersion()
        {
            if (string.IsNullOrEmpty(m_VersionDB))
            {
                LoadVALNETRO();
            }
            return m_VersionDB;
        }

        public bool LoadFromDB()
        {
            return LoadVALNETRO();
        }
        /// <summary>
        /// Catalogues is cleared only after a successful import, so a failed import keeps the
        /// previous catalogues.
        /// </summary>
        private bool LoadVALNETRO()
        {
            var file = Path.Combine(m_pathDB, m_SteelFile);
            DBImporterMaterial importer = new DBImporterMaterial();
            if (!importer.Import(file))
            {
                return false;
            }

            m_VersionDB = new string(importer.Header.Version);
            Catalogues.Clear();

            // id numbers the catalogues from 1 in order of first appearance of their standard.
            // grades counts the grade entries added, including splits.
            int id = 0;
            int grades = 0;
            if (importer.GradesBlock.IsValidMember((int)MaterialGradesBlock.MEMBERS_DEF.Mem_nSteels))
            {
                for(int index = 0; index < importer.GradesBlock.nSteels; index++)
                {
                    // A record needs a clean read status and at least one range with Ep, fy and fu
                    // values; other records are skipped.
                    if (importer.GradesBlock.IsValidMember((int)MaterialGradesBlock.MEMBERS_DEF.Mem_SteelData, index) &&
                        importer.GradesBlock.SteelData[index].NbRanges > 0 &&
                        importer.GradesBlock.SteelData[index].Ep.Count() > 0 &&
                        importer.GradesBlock.SteelData[index].fy.Count() > 0 &&
                        importer.GradesBlock.SteelData[index].fu.Count() > 0)
                    {
                        var iStandard = importer.GradesBlock.SteelData[index].iStandard;

                        string strStandard = CompareHelpers.BetweenEqual(1, iStandard, importer.Standards.Norms.Count())
                            ? importer.Standards.Norms[iStandard - 1]
                            : string.Format("Standard {0}", iStandard);


                        // Catalogues are keyed by the record's iStandard, which is used as a
                        // one-based index into Standards.Norms.
                        SData catalogue = Catalogues.FirstOrDefault(c => c.iStandard == iStandard);
                        if (catalogue == null)
                        {
                            id += 1;

                            catalogue = new SData(iStandard) { Id = id };

                            Catalogues.Add(catalogue);
                        }

                        string GradeName = importer.GradesBlock.SteelData[index].Grade;
                        string Curve = importer.GradesBlock.SteelData[index].ReductionCurv;
                        string QualityName = importer.GradesBlock.SteelData[index].Quality;

                        // Records marked HISTAR in quality or grade name get quality "/L", so they
                        // are looked up and merged under that quality.
                        if (QualityName.Equals("HISTAR") || GradeName.Contains("HISTAR"))
                        {
                            QualityName = "/L";
                        }

                        Material material = GetMaterial(catalogue, GradeName, Curve, QualityName);
                        material.iStandard = iStandard;

                        // The first grade reaches up to EpLast with the first range's strengths,
                        // and the ranges below then split it; records merged into one material
                        // append to the same list.
                        SteelGrade grade = new SteelGrade();
                        grade.Thickness = importer.GradesBlock.SteelData[index].EpLast;
                        grade.Fy = importer.GradesBlock.SteelData[index].fy[0];
                        grade.Fu = importer.GradesBlock.SteelData[index].fu[0];
                        material.Grades.Add(grade);
                        grades += 1;

                        // The loop stops at the shortest of NbRanges and the three value lists.
                        // Range 0 repeats fy[0] and fu[0], so it only splits when it meets a grade
                        // with different strengths.
                        for (int r =0; r < importer.GradesBlock.SteelData[index].NbRanges; r++)
                        {
                            if (importer.GradesBlock.SteelData[index].Ep.Count() <= r ||
                                importer.GradesBlock.SteelData[index].fy.Count() <= r || 
                                importer.GradesBlock.SteelData[index].fu.Count() <= r)
                            {
                                break;
                            }

                            if (SplitGradeValuesAt(material, 
                                                   importer.GradesBlock.SteelData[index].Ep[r], 
                                                   importer.GradesBlock.SteelData[index].fy[r], 
                                                   importer.GradesBlock.SteelData[index].fu[r])) 
                            {
                                grades += 1;
                            } 
                        }
                    }
                }
            }

            // Returns false when no grade was added, which includes an empty or unreadable grades
            // section.
            return grades > 0;
        }
    }

    /// <summary>
    /// Reads the steel database file into its three blocks. Each Import resets the blocks before
    /// reading them.
    /// </summary>
    public class DBImporterMaterial : CFileBase
    {
        public MaterialHeaderBlock Header;
        public MaterialStandardsBlock Standards;
        public MaterialGradesBlock GradesBlock;

        public DBImporterMaterial()
        {
            SetFileDefExt("pdb");
            Init();

            Header = new MaterialHeaderBlock();
            Standards = new MaterialStandardsBlock();
            GradesBlock = new MaterialGradesBlock();
        }

        public bool NewFile(string fullPath)
        {
            Close();

            Header.Reset();
            Standards.Reset();
            GradesBlock.Reset();

            if (string.IsNullOrEmpty(fullPath)) return true;

            return SetFilePath(fullPath);
        }

        public bool Import(string FullPath)
        {
            try
            {
                // An empty path passes NewFile but fails the existence check, so Import returns
                // false.
                if (!NewFile(FullPath) || !File.Exists(FullPath))
                    return false;

                using (var f = new FileStream(FullPath, FileMode.Open, System.IO.FileAccess.Read))
                {
                    //Read database header
                    Header.Read(f);
                    // The header is read first because it supplies the section addresses and
                    // string lengths the later reads need.
                    Standards.Read(f, Header.ASB);
                    GradesBlock.Read(f, Header.ASG);


                    //Check if loaded file is a valid database
                    if (GradesBlock.IsValidMember((int)MaterialGradesBlock.MEMBERS_DEF.Mem_nSteels) && GradesBlock.IsValidMember((int)MaterialGradesBlock.MEMBERS_DEF.Mem_TSTE))
                    {
                        GradesBlock.SteelData.Clear();

                        // ASG + 6 skips the two-byte count and the four-byte record size, and each
                        // following record starts TSTE bytes later. Each record's status goes
                        // after the two header codes, where ReadError(Mem_SteelData, i) looks for
                        // it.
                        long offset = Header.ASG + 6;
                        for (int index = 1; index <= GradesBlock.nSteels; index++)
                        {
                            MaterialSteelBlock steelBlock = new MaterialSteelBlock();
                            GradesBlock.nReadErrors.Add(steelBlock.Read(f, offset, Header.nCg, Header.nCq, Header.nCn));
                            GradesBlock.SteelData.Add(steelBlock);
                            offset += GradesBlock.TSTE;
                        }
                    }
                }

                // Returns true even when the grades section was invalid and no steel records were
                // read; callers check this through IsValidMember.
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Returns an empty string unless the record at index read cleanly, passes the range check
        /// and has a valid iBase. Otherwise the name comes from the record's one-based iStandard.
        /// </summary>
        public string GetStandardNameForGradeIndex(int index, bool bGenerateByIndex)
        {
            if (!GradesBlock.IsValidMember((int)MaterialGradesBlock.MEMBERS_DEF.Mem_SteelData, index) ||
               !CompareHelpers.Between(-1, index, GradesBlock.SteelData.Count) ||
               !GradesBlock.SteelData[index].IsValidMember((int)MaterialSteelBlock.MEMBERS_DEF.Mem_iBase))
            {
                return string.Empty;
            }

            return Standards.GetStandardName(GradesBlock.SteelData[index].iStandard, bGenerateByIndex);
        }
    }
}
