/*
 * Reads the fixed header at the start of the steel database. It holds a version string, a format
 * number, the one-based addresses of the grades and standards sections, and the byte lengths of
 * the grade, quality and curve strings in each steel record. Each field is read at an absolute
 * byte position, and its status is appended in MEMBERS_DEF order, so ReadError indexes nReadErrors
 * directly by member.
 */
using System;
using System.IO;
using System.Text;

namespace QuadaRia.Steel
{
    public class MaterialHeaderBlock : BaseBlock
    {
        public enum MEMBERS_DEF
        {
            Mem_Version,
            Mem_Format,
            Mem_ASG,
            Mem_ASB,
            Mem_nCg,
            Mem_nCq,
            Mem_nCn,
        }

        public char[] Version;      // 0 Längen 7; TCHAR-Feld
        public Int16 Format;        // 7
        public Int32 ASG;           // 9 Adresse für Steel Grades
        public Int32 ASB;           // 13 Adresse für Steel Standards
        public Int16 nCg;           // 29 Length of Grade string
        public Int16 nCq;           // 31 Length of Quality string
        public Int16 nCn;           // 33 Length of Curve String

        public MaterialHeaderBlock()
        {
            Version = new char[7];
        }

        public override void Reset()
        {
            base.Reset();

            Version = new char[7];
            Format = 0;
            ASG = ASB = 0;
            nCg = nCq = nCn = 0;
        }

        public override Int64 ReadError(int mem, int index = -1)
        {
            // Returns -1 for a member whose read was not recorded, which makes IsValidMember
            // false.
            if (mem < 0 || mem >= nReadErrors.Count)
                return -1;

            return nReadErrors[mem];
        }

        public override Int64 Read(FileStream f, long offset = 0)
        {
            try
            {
                Reset();

                // FPos= 0;  Versionsstring 7 Bytes lang, U8-Encoding mit 0 abgeschlossen
                var bytes = EmptyBuffer(Encoding.GetEncoding("UTF-8").GetBytes(Version));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, 7, 0));
                Version = ClearStr(Encoding.UTF8.GetString(bytes)).ToCharArray();

                // FPos= 7; Format-Nummer, Int16
                bytes = EmptyBuffer(BitConverter.GetBytes(Format));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, 7));
                Format = BitConverter.ToInt16(bytes, 0);

                // FPos= 9
                bytes = EmptyBuffer(BitConverter.GetBytes(ASG));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, 9));
                ASG = BitConverter.ToInt32(bytes, 0);

                // FPos=13
                bytes = EmptyBuffer(BitConverter.GetBytes(ASB));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, 13));
                ASB = BitConverter.ToInt32(bytes, 0);

                // FPos=29
                bytes = EmptyBuffer(BitConverter.GetBytes(nCg));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, 29));
                nCg = BitConverter.ToInt16(bytes, 0);

                // FPos=31
                bytes = EmptyBuffer(BitConverter.GetBytes(nCq));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, 31));
                nCq = BitConverter.ToInt16(bytes, 0);

                // FPos=33
                bytes = EmptyBuffer(BitConverter.GetBytes(nCn));
                nReadErrors.Add(FReadBuffAtPos(f, bytes, bytes.Length, 33));
                nCn = BitConverter.ToInt16(bytes, 0);

                // Returns 0 even when single fields failed, and callers check those through
                // ReadError; an exception yields 1 instead.
                return 0;
            }
            catch { return 1; }
        }
    }
}
