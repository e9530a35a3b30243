/*
 * Reads the standards section: a count, a table of one Int16 index per standard, and then a
 * length-prefixed name for each standard. nReadErrors holds the count's status first and then
 * three codes per standard, for index, length and name. ReadError maps these to positions 3 * i +
 * 1, + 2 and + 3 for zero-based standard i.
 */
using MathLib.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QuadaRia.Steel
{
    public class MaterialStandardsBlock : BaseBlock
    {
        public enum MEMBERS_DEF
        {
            Mem_nStandards,
            Mem_StIndiceI,
            Mem_LTextI,
            Mem_Norm
        }

        public Int16 nStandards;                      // 0 Anzahl der Normen
        public List<Int16> StIndiceI;                 // nStandards Indice der Normung in [0 .. StandardNb]
        public List<Int16> LTextI;                    // nStandards Length of next string Text1 ohne \0
        public List<string> Norms;                    // nStandards Max. 255 chars

        public MaterialStandardsBlock()
        {
            StIndiceI = new List<short>();
            LTextI = new List<short>();
            Norms = new List<string>();
        }

        public string GetStandardName(int index, bool bGenerateByIndex = false)
        {
            // index is one-based: the name's read status is looked up at index - 1, and index must
            // pass the BetweenEqual check against Norms.Count. Entries that are out of range or
            // badly read fall back to a generated "Standard n" label.
            if (IsValidMember((int)MEMBERS_DEF.Mem_Norm, index - 1) &&
                    CompareHelpers.BetweenEqual(1, index, Norms.Count()))
            {
                return bGenerateByIndex ? string.Format("S{0}", index) : Norms[index - 1];
            }

            return string.Format("Standard {0}", index);
        }

        public override void Reset()
        {
            base.Reset();

            nStandards = 0;
            StIndiceI.Clear();
            LTextI.Clear();
            Norms.Clear();
        }

        public override Int64 ReadError(int mem, int index = -1)
        {
            int read_index = mem;

            switch ((MEMBERS_DEF)mem)
            {
                case MEMBERS_DEF.Mem_nStandards:
                    break;
                case MEMBERS_DEF.Mem_StIndiceI:

                    // A negative index has no entry and reports -1, so the member counts as
                    // invalid.
                    if (index < 0) return -1;
                    read_index = 3 * index + 1;

                    break;
                case MEMBERS_DEF.Mem_LTextI:

                    if (index < 0) return -1;
                    read_index = 3 * index + 2;

                    break;
                case MEMBERS_DEF.Mem_Norm:

                    if (index < 0) return -1;
                    read_index = 3 * index + 3;

                    break;
                default:
                    return -1;
            }

            if (read_index < 0 || read_index >= nReadErrors.Count)
                return -1;

            return nReadErrors[read_index];
        }

        public override Int64 Read(FileStream f, long offset = 0)
        {
            try
            {
                Reset();

                string str = string.Empty;
                // offset is the one-based section address from the header, hence the subtraction.
                long Fpos = offset - 1;

                var bytes = EmptyBuffer(BitConverter.GetBytes(nStandards));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, Fpos));
                nStandards = BitConverter.ToInt16(bytes, 0);

                if (nReadErrors[(int)MEMBERS_DEF.Mem_nStandards] != 0)
                    return nReadErrors[(int)MEMBERS_DEF.Mem_nStandards];

                Int16 StIndexI = 0, TextI = 0;
                // The name records start right after the count and the nStandards index entries.
                // For ASB = 50 and two standards, Fpos is 49, the indices sit at 51 and 53, and
                // the first length is at 55.
                long pFDescText = Fpos + 0 + 2 * (nStandards + 1);

                for (int index = 1; index <= nStandards; index++)
                {
                    bytes = EmptyBuffer(BitConverter.GetBytes(StIndexI));
                    nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, Fpos + 2 + 2 * (index - 1)));
                    StIndexI = BitConverter.ToInt16(bytes, 0);
                    StIndiceI.Add(StIndexI);

                    bytes = EmptyBuffer(BitConverter.GetBytes(TextI));
                    nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, pFDescText));
                    TextI = BitConverter.ToInt16(bytes, 0);
                    LTextI.Add(TextI);

                    // A non-positive length returns 1160 with an empty str, which gets a "Norm n"
                    // placeholder below.
                    nReadErrors.Add(ReadType_C(f, pFDescText + 2, TextI, out str));

                    if (str.Length == 0)
                        str = string.Format("Norm {0}", index);

                    Norms.Add(ClearStr(str));

                    // Each name record is a two-byte length followed by that many bytes. With the
                    // first length at 55 and a 10-byte name, the next length is read at 67.
                    pFDescText = (pFDescText + 2) + TextI;
                }

                return 0;
            }
            catch { return 1; }
        }
    }
}
