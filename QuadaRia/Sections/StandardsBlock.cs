/*
 * Reads the standards section at the header's ANB address: a two-byte count, that many two-byte
 * indices, and then one length-prefixed name per standard. Values are read one after another from
 * the first position, and results are appended to nReadErrors in the order count, indices, names;
 * the name lengths stored in LTexti add no entries. ReadError uses nStandards to map member ids
 * onto that order. DBImporterSection also passes the count on to size each profile's standard
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

using MathLib.Tools;

namespace QuadaRia.Sections
{
    public class StandardsBlock : BaseBlock
    {
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public enum MEMBERS_DEF
        {
            Mem_nStandards = 0,
            Mem_nIndices = 1,
            Mem_StandardNames = 2
        }
        // 
        public override void Reset()
        {
            base.Reset();
            
            nStandards = 0;
            nIndices = new List<Int16>();
            LTexti = new List<Int16>();
            StandardNames = new List<string>();
        }
        /// <summary>
        /// Index i maps to entry i + 1 and name i to entry i + nStandards + 1; with nStandards = 3,
        /// index 0 is entry 1 and names 0 to 2 are entries 4 to 6. Unknown members, a negative i or
        /// an index past the list give -1.
        /// </summary>
        public override long ReadError(int mem, int i = -1)
        {
            int index = mem;
            switch ((MEMBERS_DEF)mem)
            {
                default: return -1;
                case MEMBERS_DEF.Mem_nIndices:
                    if (i < 0)
                    {
                        return -1;
                    }
                    index = i + 1;
                    break;
                case MEMBERS_DEF.Mem_StandardNames:
                    if (i < 0)
                    {
                        return -1;
                    }
                    index = i + nStandards + 1;
                    break;
                case MEMBERS_DEF.Mem_nStandards:
                    break;
            }
            if (index < 0 || index >= nReadErrors.Count)
            {
                return -1;
            }

            return nReadErrors[index];
        }
        #endregion
        // ============================================================================== //
        #region ================================================== PUBLIC MEMBERS
        //
        public Int16 nStandards;
        public List<Int16> nIndices;
        public List<Int16> LTexti;
        public List<string> StandardNames;
        #endregion
        // ============================================================================== //
        #region ================================================== CONSTRUCTORS & OPERATORS
        public StandardsBlock()
        {
            Reset();
        }
        #endregion
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public override Int64 Read(FileStream f, Int64 ANB = 0)
        {
            try
            {
                Reset();

                // Get nStandards //
                byte[] dataBuff = EmptyBuffer(BitConverter.GetBytes(nStandards));
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, ANB - 1));
                nStandards = BitConverter.ToInt16(dataBuff, 0);
                // If the count cannot be read, nothing else is read and the count's result is
                // returned.
                if (nReadErrors[0] != 0)
                {
                    return nReadErrors[0];
                }

                // Get nIndices //
                Int16 index = 0;
                for (int kStandardIndex = 1; kStandardIndex <= nStandards; ++kStandardIndex)
                {
                    dataBuff = EmptyBuffer(BitConverter.GetBytes(index));
                    nReadErrors.Add(FReadBuff(f, dataBuff, dataBuff.Length, 0));
                    index = BitConverter.ToInt16(dataBuff, 0);
                    nIndices.Add(index);
                }
                // Get standard names //
                for (int kStandardName = 1; kStandardName <= nStandards; ++kStandardName)
                {
                    dataBuff = EmptyBuffer(BitConverter.GetBytes(index));
                    // A failed length read returns 0x3EE at once without adding an entry, keeping
                    // the names read so far.
                    if (FReadBuff(f, dataBuff, dataBuff.Length, 0) != 0)
                    {
                        return 0x3EE;
                    }
                    index = BitConverter.ToInt16(dataBuff, 0);
                    LTexti.Add(index);

                    // The length gives the name's byte count; a length of zero or less records
                    // 0x452 in the name's slot and uses a generated name, so StandardNames keeps
                    // one entry per standard.
                    char[] symb = (index > 0)? new char[index] : null;
                    if (symb != null)
                    {
                        dataBuff = EmptyBuffer(Encoding.GetEncoding("UTF-8").GetBytes(symb));
                        nReadErrors.Add(FReadBuff(f, dataBuff, dataBuff.Length, 0));
                        StandardNames.Add(ClearStr(Encoding.UTF8.GetString(dataBuff)));
                    }
                    else
                    {
                        nReadErrors.Add(0x452);
                        string strreplace = string.Format("Standard {0}", kStandardName);
                        StandardNames.Add(strreplace);
                    }
                }
                return 0;
            }
            catch
            {
                return 0xA0;
            }
        }
        //
        private string GetStandardName(int index, bool bGenerateByIndex = false)
        {
            // Takes a one-based index: entry index - 1 must be valid, and index must pass
            // CompareHelpers.BetweenEqual against 1 and the name count. bGenerateByIndex then
            // gives a short S-prefixed label instead of the stored name, and otherwise the
            // fallback text matches the one Read uses for a missing name.
            string name;
            if (IsValidMember((int)StandardsBlock.MEMBERS_DEF.Mem_StandardNames, index - 1) && CompareHelpers.BetweenEqual(1, index, StandardNames.Count))
            {
                name = bGenerateByIndex ? string.Format("S{0}", index) : StandardNames[index - 1];
            }
            else
            {
                name = string.Format("Standard {0}", index);
            }
            
            return name;
        }
        #endregion
    }
}
