/*
 * Reads the file header from fixed byte offsets: a seven-byte version string, a format number,
 * four section addresses (AGB, ADB, ANB, ASF) and three sizes (nCs, nCp, nCSoft). Every other
 * block depends on these values: DBImporterSection passes the addresses as start positions, and
 * nCs and nCp as the name and label lengths for catalogue and profile records. Read appends one
 * read result per member in MEMBERS_DEF order, so each member id is also its index in nReadErrors.
 */
using System;
using System.Text;

using System.IO;

namespace QuadaRia.Sections
{
    public class HeaderBlock : BaseBlock
    {
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public enum MEMBERS_DEF
        {
            Mem_Version = 0,
            Mem_Format = 1,
            Mem_AGB = 2,
            Mem_ADB = 3,
            Mem_ANB = 4,
            Mem_ASF = 5,
            Mem_nCs = 6,
            Mem_nCp = 7,
            Mem_nCSoft = 8
        }
        //
        public override void Reset()
        {
            base.Reset();

            Version = new char[7];
            Format = 0;
            AGB = 0;
            ADB = 0;
            ANB = 0;
            ASF = 0;
            nCs = 0;
            nCp = 0;
            nCSoft = 0;
        }
        #endregion
        // ============================================================================== //
        #region ================================================== PUBLIC MEMBERS
        //
        public char[] Version;
        public short Format;
        public int AGB;
        public int ADB;
        public int ANB;
        public int ASF;
        public short nCs;
        public short nCp;
        public short nCSoft;
        #endregion
        // ============================================================================== //
        #region ================================================== CONSTRUCTORS & OPERATORS
        public HeaderBlock()
        {
            Reset();
        }
        #endregion
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public override Int64 ReadError(int mem, int index = -1)
        {
            // Because entries are appended in member order, the member id indexes nReadErrors
            // directly and the second argument plays no part; ids outside the list give -1.
            if (mem < 0 || mem >= nReadErrors.Count)
            {
                return -1;
            }

            return nReadErrors[mem];
        }
        //
        public override Int64 Read(FileStream f, Int64 offset = 0)
        {
            try
            {
                Reset();

                byte[] dataBuff;
                // Get version //
                char[] symb = new char[7];
                // UTF-8 encodes the seven default chars as seven bytes, so the buffer matches the
                // version field.
                dataBuff = EmptyBuffer(System.Text.Encoding.GetEncoding("UTF-8").GetBytes(symb));
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, symb.Length, 0));
                // After ClearStr the array may hold fewer than the seven chars set by Reset.
                Version = ClearStr(System.Text.Encoding.UTF8.GetString(dataBuff)).ToCharArray();

                // Get format //
                dataBuff = EmptyBuffer(BitConverter.GetBytes(Format));
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, 7));
                Format = BitConverter.ToInt16(dataBuff, 0);

                // Get AGB //
                dataBuff = EmptyBuffer(BitConverter.GetBytes(AGB));
                // The four addresses are consecutive four-byte values: 0x1D, 0x21, 0x25 and 0x29
                // are each four apart.
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, 0x1D));
                AGB = BitConverter.ToInt32(dataBuff, 0);

                // Get ADB //
                dataBuff = EmptyBuffer(BitConverter.GetBytes(ADB));
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, 0x21));
                ADB = BitConverter.ToInt32(dataBuff, 0);

                // Get ANB //
                dataBuff = EmptyBuffer(BitConverter.GetBytes(ANB));
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, 0x25));
                ANB = BitConverter.ToInt32(dataBuff, 0);

                // Get ASF //
                dataBuff = EmptyBuffer(BitConverter.GetBytes(ASF));
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, 0x29));
                ASF = BitConverter.ToInt32(dataBuff, 0);

                // Get nCs //
                dataBuff = EmptyBuffer(BitConverter.GetBytes(nCs));
                // The three sizes are consecutive two-byte values at 0x3B, 0x3D and 0x3F.
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, 0x3B));
                nCs = BitConverter.ToInt16(dataBuff, 0);

                // Get nCp //
                dataBuff = EmptyBuffer(BitConverter.GetBytes(nCp));
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, 0x3D));
                nCp = BitConverter.ToInt16(dataBuff, 0);

                // Get nCSoft //
                dataBuff = EmptyBuffer(BitConverter.GetBytes(nCSoft));
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, 0x3F));
                nCSoft = BitConverter.ToInt16(dataBuff, 0);

                return 0;
            }
            catch
            {
                // Any exception yields 0xA0; entries already appended stay in nReadErrors, so
                // ReadError gives -1 only for members that were not reached.
                return 0xA0;
            }
        }
        #endregion
    }
}
