/*
 * Base for the file blocks: each Read appends one status code per field to nReadErrors, and
 * ReadError maps a member and element index to one of those codes, with 0 meaning the field read
 * cleanly.
 */
using System.Collections.Generic;
using System.IO;

namespace QuadaRia
{
    public class BaseBlock : CFileBase
    {
        public List<long> nReadErrors;

        public BaseBlock()
        {
            this.nReadErrors = new List<long>();
        }

        public virtual long ReadError(int mem, int i = -1) { return 0; }

        public virtual bool IsValidMember(int mem, int index = -1)
        {
            return this.ReadError(mem, index) == 0;
        }

        public virtual void Reset()
        {
            this.nReadErrors.Clear();
        }

        public virtual long Read(FileStream f, long offset = 0)
        {
            return 0;
        }

        public string ClearStr(string dirty)
        {
            return dirty.Replace("\0", "").Trim();
        }
    }
}
