/*
 * Supplies the FileStream reads the database blocks build on, and each read returns an int status
 * instead of throwing: 0 on success, 160 when seeking or reading throws, and 1160 for a
 * non-positive string length. A negative position skips the seek, so consecutive fields can be
 * read one after another. The path, name and default extension of the file being handled are kept
 * alongside.
 */
using System.IO;
using System.Text;

namespace QuadaRia
{
    public class CFileBase
    {
        public string FilePath { get; private set; }
        public string FileName { get; private set; }
        public string FileExtension { get; private set; }

        public int FileSetPositionAt(FileStream f, long pos)
        {
            try
            {
                f.Seek(pos, SeekOrigin.Begin);
            }
            catch { return 160; }

            return 0;
        }

        public int FReadBuff(FileStream f, byte[] pBuff, int cnt, int arrayOffset = 0)
        {
            try
            {
                if (cnt == 0 || pBuff == null || pBuff.Length == 0) return 0;

                // The byte count that Stream.Read returns is not checked, so callers zero the
                // buffer with EmptyBuffer before reading.
                f.Read(pBuff, arrayOffset, cnt);

                return 0;
            }
            catch { return 160; }
        }

        public int FReadBuffAtPos(FileStream f, byte[] pBuff, int cnt, long pos)
        {
            int eCode = 0;

            if (pos >= 0)
            {
                eCode = FileSetPositionAt(f, pos);
            }

            if (eCode != 0) return eCode;

            return FReadBuff(f, pBuff, cnt);
        }

        public int ReadType_C(FileStream f, long offset, int length, out string str)
        {
            str = string.Empty;

            try
            {
                int eCode = 0;
                // The all-'\0' chars encode to length + 1 zero bytes, and only length bytes are
                // read, so a zero stays at the end; decoded nulls are left for ClearStr to strip.
                char[] buffer = length > 0 ? new char[length + 1] : null;

                if (buffer != null)
                {
                    byte[] pBuff = Encoding.GetEncoding("UTF-8").GetBytes(buffer);
                    eCode = FReadBuffAtPos(f, pBuff, length, offset);

                    str = Encoding.UTF8.GetString(pBuff);
                }
                else
                {
                    eCode = 1160;
                }

                return eCode;
            }
            catch { return 160; }
        }

        public byte[] EmptyBuffer(byte[] byteArray)
        {
            for (int i = 0; i < byteArray.Length; i++)
            {
                byteArray[i] = 0;
            }

            return byteArray;
        }

        public void Init()
        {
            FilePath = string.Empty;
            FileName = string.Empty;
        }

        public bool SetFilePath(string fullPath, bool import = false)
        {
            Init();

            FilePath = fullPath;
            FileName = Path.GetFileName(fullPath);

            // Only an import requires the file to exist; otherwise any path is accepted and true
            // is returned.
            if (!import || File.Exists(FilePath))
                return true;
            else
                return false;
        }

        public void SetFileDefExt(string DefExt)
        {
            FileExtension = string.Empty;

            if (!string.IsNullOrEmpty(DefExt))
            { FileExtension = DefExt; }

            return;
        }

        public void Close()
        {
            Init();
        }
    }
}
