/*
 * Reads the head of the steel grades section, which gives the steel count and the byte size of
 * each steel record, and holds the records that the importer reads afterwards. nReadErrors keeps
 * the two head codes at positions 0 and 1, and the importer appends one code per record. ReadError
 * therefore maps record i of Mem_SteelData to position 2 + i.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace QuadaRia.Steel
{
    public class MaterialGradesBlock : BaseBlock
    {
        public enum MEMBERS_DEF
        {
            Mem_nSteels,
            Mem_TSTE,
            Mem_SteelData,
        }

        public Int16 nSteels;         // 0 anzahl S t a h l e r 
        public Int32 TSTE;            // 2 Länge des Stahl-Blocks in Bytes
        public List<MaterialSteelBlock> SteelData;

        public MaterialGradesBlock()
        {
            SteelData = new List<MaterialSteelBlock>();
        }

        public override void Reset()
        {
            base.Reset();

            nSteels = 0;
            TSTE = 0;
            SteelData.Clear();
        }

        public override Int64 ReadError(int mem, int index = -1)
        {
            int read_index = mem;

            switch ((MEMBERS_DEF)mem)
            {
                case MEMBERS_DEF.Mem_nSteels:
                case MEMBERS_DEF.Mem_TSTE:
                    break;
                case MEMBERS_DEF.Mem_SteelData:

                    if (read_index < 0) return 0;
                    read_index = mem + index;

                    break;
                default:
                    return 0;
            }

            // Positions not yet filled give -1, which IsValidMember treats as invalid; members
            // outside the enum return 0 earlier.
            if (read_index < 0 || read_index >= nReadErrors.Count)
                return -1;

            return nReadErrors[read_index];
        }

        public override Int64 Read(FileStream f, long offset = 0)
        {
            try
            {
                Reset();

                // offset is one-based, so one is subtracted before seeking. nSteels takes the
                // first two bytes and TSTE the next four.
                long Fpos = offset - 1;
                var bytes = EmptyBuffer(BitConverter.GetBytes(nSteels));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, Fpos));
                nSteels = BitConverter.ToInt16(bytes, 0);

                bytes = EmptyBuffer(BitConverter.GetBytes(TSTE));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, Fpos + 2));
                TSTE = BitConverter.ToInt32(bytes, 0);

                // A non-positive record size is marked 1160, so IsValidMember(Mem_TSTE) fails and
                // the importer reads no steel records.
                if (nReadErrors[(int)MEMBERS_DEF.Mem_TSTE] == 0 && TSTE <= 0)
                {
                    nReadErrors[(int)MEMBERS_DEF.Mem_TSTE] = 1160; // Bytes per Stahlblock ist ungültig
                }

                if (nReadErrors[(int)MEMBERS_DEF.Mem_TSTE] != 0)
                    return nReadErrors[(int)MEMBERS_DEF.Mem_TSTE];

                return 0;
            }
            catch { return 160; }
        }
    }
}
