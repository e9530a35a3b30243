/*
 * Reads the catalogue section of the file: a two-byte series count followed by one fixed-size
 * record per series, each holding a name of nCs bytes and a four-byte address (ASBi) where that
 * series starts. Read resets the block, then fills SeriesNames and ASBi in step and appends one
 * read result per value to nReadErrors, which ReadError later indexes by member and series.
 * DBImporterSection calls Read with the header's AGB and nCs, then uses ASBi to find each
 * SeriesBlock.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

namespace QuadaRia.Sections
{
    public class CatalogueBlock : BaseBlock
    {
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public enum MEMBERS_DEF
        {
            Mem_nSeries = 0,
            Mem_SeriesNames = 1,
            Mem_ASBi = 2
        }
        //
        public override void Reset()
        {
            base.Reset();

            nSeries = 0;
            SeriesNames = new List<string>();
            ASBi = new List<Int32>();
        }
        /// <summary>
        /// nReadErrors holds the count result at 0, then a name/address pair per series, so series
        /// i maps to 2i+1 for its name and 2i+2 for its address; for i = 3 those are entries 7 and
        /// 8. Unknown members, a negative series index or an index past the list give -1.
        /// </summary>
        public override Int64 ReadError(int mem, int i = -1)
        {
            int index = mem;
            switch ((MEMBERS_DEF)mem)
            {
                default: return -1;
                case MEMBERS_DEF.Mem_SeriesNames:
                    if (i < 0)
                    {
                        return -1;
                    }
                    index = (2 * i + 1);
                    break;
                case MEMBERS_DEF.Mem_ASBi:
                    if (i < 0)
                    {
                        return -1;
                    }
                    index = (2 * i + 2);
                    break;
                case MEMBERS_DEF.Mem_nSeries:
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
        public Int16 nSeries;
        public List<string> SeriesNames;
        public List<Int32> ASBi;
        #endregion
        // ============================================================================== //
        #region ================================================== CONSTRUCTORS & OPERATORS
        public CatalogueBlock()
        {
            Reset();
        }
        #endregion
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public Int64 Read(FileStream f, Int64 AGB, int nCs)
        {
            try
            {
                Reset();

                // Get nSeries //
                byte[] dataBuff = EmptyBuffer(BitConverter.GetBytes(nSeries));
                // The stored address is used one less as the read position, and nSeries is taken
                // from the buffer even before the result is checked.
                nReadErrors.Add(FReadBuffAtPos(f,dataBuff, dataBuff.Length, AGB - 1));
                nSeries = BitConverter.ToInt16(dataBuff, 0);
                if (nReadErrors[0] != 0)
                {
                    return nReadErrors[0];
                }

                // A non-positive nCs leaves symb null, so no names are read and a generated name
                // is used instead.
                char[] symb = (nCs > 0)? new char[nCs] : null;
                Int32 currentASBi = 0;
                // Each record is nCs name bytes plus a four-byte address, and Math.Max keeps a
                // negative nCs from shrinking the stride below 4. With nCs = 10 the stride is 14,
                // so series 2's name is read at AGB + 15 and its address at AGB + 25.
                Int32 currentBlockSize = Math.Max(nCs, 0) + 4;

                // Get Serie Names and ASBi-s //
                for (int kSerie = 1; kSerie <= nSeries; ++kSerie)
                {
                    // Read Serie name //
                    if(symb != null)
                    {
                        // UTF-8 encodes each default char as one byte, so the buffer is nCs bytes
                        // long.
                        dataBuff = EmptyBuffer(Encoding.GetEncoding("UTF-8").GetBytes(symb));
                        nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, AGB + 2 + (kSerie - 1) * currentBlockSize - 1));
                        SeriesNames.Add(ClearStr(Encoding.UTF8.GetString(dataBuff)));
                    }
                    else
                    {
                        // The 0x452 code takes the name's slot in nReadErrors so the pairs used by
                        // ReadError stay aligned.
                        nReadErrors.Add(0x452);
                        string strreplace = string.Format("Serie {0}", kSerie);
                        SeriesNames.Add(strreplace);
                    }

                    // Read ASBi Serie //
                    dataBuff = EmptyBuffer(BitConverter.GetBytes(currentASBi));
                    // The address sits right after the nCs name bytes of the same record.
                    nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, AGB + 2 + (kSerie - 1) * currentBlockSize + nCs - 1));
                    currentASBi = BitConverter.ToInt32(dataBuff, 0);
                    ASBi.Add(currentASBi);
                }

                return 0;
            }
            catch
            {
                return 0xA0;
            }
        }
        #endregion
    }
}
