/*
 * Reads one steel record: three fixed-length strings for grade, quality and reduction curve, four
 * numbers, and NbRanges triples of thickness Ep, fy and fu. Only the grade is read at an absolute
 * position. Every later field passes a negative position and so follows directly on the one
 * before. Each read appends a status to nReadErrors, eight record codes and then three per range,
 * and ReadError maps a member and range index back to one of them.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace QuadaRia.Steel
{
    public class MaterialSteelBlock : BaseBlock
    {
        public enum MEMBERS_DEF
        {
            Mem_Grade,
            Mem_Quality,
            Mem_ReductionCurv,
            Mem_iExpert,
            Mem_iBase,
            Mem_iStandard,
            Mem_EpLast,
            Mem_NbRanges,
            Mem_Ep,
            Mem_fy,
            Mem_fu
        }

        
        public string Grade;         // 0 max 255 chars; Grade der Work Hardened Variante wird nicht extra erfasst
        public string Quality;       // 29 max 255 chars; meist leer. Mit Eintrag waren unvollständige Informationen verbunden 
        public string ReductionCurv;  // 31 max 255 chars; Länge hier ist 4! HISTAR-Stähle komplett als "UNKNW" codiert
        public Int16 iExpert;        // 33 Experten-Stahl Tabellen? liegt außerhalb der blockweiten Tabelle
        public Int16 iBase;         // 35 von 100 .. von 299 Doppel-Nummern für Bemessungstabellen: relative Nummer!
        public Int16 iStandard;     // 37 Zeiger in Standards
        public float EpLast;        // 39 letzte Dicke in Ep, i.a. eben nur HISTAR-Stähle 
        public Int16 NbRanges;      // 41 Angabe der Anzahl
        public List<float> Ep;             // Vorher war die Maximaldimension auf 30 fix gesetzt 
        public List<float> fy;             // in der Nummerierung 50 .. 50+NbBasic-1
        public List<float> fu;
        
        public MaterialSteelBlock()
        {
            Ep = new List<float>();
            fy = new List<float>();
            fu = new List<float>();
        }

        public override void Reset()
        {
            base.Reset();

            Grade = Quality = ReductionCurv = string.Empty;
            iExpert = iBase = iStandard = -1;
            NbRanges = 0;
            EpLast = 0;
            Ep.Clear();
            fy.Clear();
            fu.Clear();
        }

        public override Int64 ReadError(int mem, int index = -1)
        {
            int read_index = mem;

            switch ((MEMBERS_DEF)mem)
            {
                case MEMBERS_DEF.Mem_Grade:
                case MEMBERS_DEF.Mem_Quality:
                case MEMBERS_DEF.Mem_ReductionCurv:
                case MEMBERS_DEF.Mem_iExpert:
                case MEMBERS_DEF.Mem_iBase:
                case MEMBERS_DEF.Mem_iStandard:
                case MEMBERS_DEF.Mem_EpLast:
                case MEMBERS_DEF.Mem_NbRanges:
                    break;
                case MEMBERS_DEF.Mem_Ep:

                    // Per-range members asked for without an index report 0, which counts as
                    // valid.
                    if (index < 0) return 0;
                    // Range i's Ep, fy and fu codes follow the eight record codes; for range 2, Ep
                    // is at 14, fy at 15 and fu at 16.
                    read_index = 3*index + 8;
                    
                    break;
                case MEMBERS_DEF.Mem_fy:

                    if (index < 0) return 0;
                    read_index = 3 * index + 9;

                    break;
                case MEMBERS_DEF.Mem_fu:

                    if (index < 0) return 0;
                    read_index = 3 * index + 10;

                    break;
                default:
                    return 0;
            }

            // An index past the ranges actually read gives -1, so IsValidMember fails.
            if (read_index < 0 || read_index >= nReadErrors.Count)
                return -1;

            return nReadErrors[read_index];
        }

        /// <summary>
        /// ASGi is one-based like the header addresses, and nCg, nCq and nCn are the string lengths
        /// from the header. The fields read span nCg + nCq + nCn + 12 bytes plus 12 per range,
        /// while the importer steps to the next record by TSTE.
        /// </summary>
        public Int64 Read(FileStream f, long ASGi, int nCg, int nCq, int nCn)
        {
            try
            {
                Reset();

                long FPos = ASGi - 1;

                // Grade
                nReadErrors.Add(ReadType_C(f, FPos, nCg, out Grade));
                Grade = ClearStr(Grade);

                // Quality
                nReadErrors.Add(ReadType_C(f, -1, nCq, out Quality));
                Quality = ClearStr(Quality);

                // ReductionCurv
                nReadErrors.Add(ReadType_C(f, -1, nCn, out ReductionCurv));
                ReductionCurv = ClearStr(ReductionCurv);

                // iExpert
                var bytes = EmptyBuffer(BitConverter.GetBytes(iExpert));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, -1));
                iExpert = BitConverter.ToInt16(bytes, 0);

                // iBase
                bytes = EmptyBuffer(BitConverter.GetBytes(iBase));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, -1));
                iBase = BitConverter.ToInt16(bytes, 0);

                // iStandard
                bytes = EmptyBuffer(BitConverter.GetBytes(iStandard));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, -1));
                iStandard = BitConverter.ToInt16(bytes, 0);

                // EpLast
                bytes = EmptyBuffer(BitConverter.GetBytes(EpLast));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, -1));
                EpLast = BitConverter.ToSingle(bytes, 0);

                // NbRanges
                bytes = EmptyBuffer(BitConverter.GetBytes(NbRanges));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, -1));
                NbRanges = BitConverter.ToInt16(bytes, 0);

                // Without a valid range count no ranges are read, which leaves Ep, fy and fu
                // empty, and GradeManager then skips the record.
                if (nReadErrors[(int)MEMBERS_DEF.Mem_NbRanges] != 0)
                    return nReadErrors[(int)MEMBERS_DEF.Mem_NbRanges];

                //Ep
                float flEp = 0;
                for (int index = 1; index <= NbRanges; index++)
                {
                    bytes = EmptyBuffer(BitConverter.GetBytes(flEp));
                    nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, -1));
                    flEp = BitConverter.ToSingle(bytes, 0);
                    Ep.Add(flEp);

                    //fy
                    bytes = EmptyBuffer(bytes);
                    nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, -1));
                    flEp = BitConverter.ToSingle(bytes, 0);
                    fy.Add(flEp);
                    
                    //fu
                    nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, -1));
                    flEp = BitConverter.ToSingle(bytes, 0);
                    fu.Add(flEp);
                }

                // Returns 0 even when a string or range read failed, and such failures show only
                // through ReadError; an exception yields 160.
                return 0;
            }
            catch { return 160; }
        }
    }
}
