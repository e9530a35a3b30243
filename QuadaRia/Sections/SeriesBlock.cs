/*
 * Reads one series: a two-byte profile count (nProf), a four-byte record size (TPRO), and then
 * nProf ProfileBlock records placed TPRO bytes apart after those six bytes. ReadSerieData reads
 * the two header values and ReadProfilesData reads the profiles. ReadProfilesData depends on the
 * first two nReadErrors entries and on nProf and TPRO, so ReadSerieData must run first, as Read
 * does. nReadErrors holds the count result at 0, the size result at 1, and one result per profile
 * from 2 on.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

using MathLib.Tools;

namespace QuadaRia.Sections
{
    public class SeriesBlock : BaseBlock
    {
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public enum MEMBERS_DEF
        {
            Mem_nProf = 0,
            Mem_TPRO = 1,
            Mem_Profiles = 2
        }
        //
        public override void Reset()
        {
            base.Reset();
            
            nProf = 0;
            TPRO = 0;
            Profiles = new List<ProfileBlock>();
        }
        //
        public override Int64 ReadError(int mem, int i = -1)
        {
            int index = mem;
            switch ((MEMBERS_DEF)mem)
            {
                default:
                    return -1;
                case MEMBERS_DEF.Mem_nProf:
                case MEMBERS_DEF.Mem_TPRO:
                    break;
                case MEMBERS_DEF.Mem_Profiles:
                    if (i < 0)
                    {
                        return -1;
                    }
                    index += i;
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
        public Int16 nProf;
        public Int32 TPRO;
        public List<ProfileBlock> Profiles;
        #endregion
        // ============================================================================== //
        #region ================================================== CONSTRUCTORS & OPERATORS
        public SeriesBlock()
        {
            Reset();
        }
        #endregion
        // ============================================================================== //
        #region ================================================== OPERATIONS
        //
        public Int64 ReadSerieData(FileStream f, Int64 ASBi)
        {
            try
            {
                // Reset also empties the profile list, so reading the series data discards any
                // profiles already loaded.
                Reset();

                // Get nProf //
                byte[] dataBuff = EmptyBuffer(BitConverter.GetBytes(nProf));
                nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, ASBi - 1));
                nProf = BitConverter.ToInt16(dataBuff, 0);

                // Get TPRO //
                dataBuff = EmptyBuffer(BitConverter.GetBytes(TPRO));
                nReadErrors.Add(FReadBuff(f, dataBuff, dataBuff.Length, 0));
                TPRO = BitConverter.ToInt32(dataBuff, 0);
                // A record size of zero or less would make records overlap, so a successfully read
                // but non-positive TPRO has its entry overwritten with 0x452, and that code is
                // returned.
                if (nReadErrors[1] == 0 && TPRO <= 0)
                {
                    nReadErrors[1] = 0x452;
                    return nReadErrors[1];
                }
                return 0;
            }
            catch
            {
                return 0xA0;
            }
        }
        /// <summary>
        /// Returns 0 once every profile has been attempted, even if some failed, since each
        /// profile's own result is in nReadErrors. Returns the stored count or size result if
        /// either is not valid, 0x3EE if the stream cannot be positioned at ASBi, and 0xA0 on an
        /// exception.
        /// </summary>
        public Int64 ReadProfilesData(FileStream f, Int64 ASBi, int nCp, int nbDelivery, int nbStandards, ProfileBlock.PROFILE_TYPE type)
        {
            try
            {
                Profiles.Clear();
                // Entries after the first two belong to an earlier profile read and are dropped,
                // so profile k again maps to entry 2 + k.
                if (nReadErrors.Count > 2)
                {
                    nReadErrors.RemoveRange(2, nReadErrors.Count - 2);
                }

                if (!IsValidMember((int)SeriesBlock.MEMBERS_DEF.Mem_nProf))
                {
                    return nReadErrors[0];
                }
                if (!IsValidMember((int)SeriesBlock.MEMBERS_DEF.Mem_TPRO))
                {
                    return nReadErrors[1];
                }

                if (FileSetPositionAt(f, ASBi) != 0)
                {
                    return 0x3EE;
                }

                Int64 error = 0;
                for (int kProf = 1; kProf <= nProf; ++kProf)
                {
                    // Records start after the two-byte count and the four-byte size; with ASBi =
                    // 1000 and TPRO = 120, profile 1 starts at 1006 and profile 3 at 1246. The
                    // cast to Int64 keeps the product from overflowing Int32.
                    Int64 offsetAp = ASBi + 2 + 4 + (kProf - 1) * (Int64)TPRO;

                    ProfileBlock currProfile = new ProfileBlock(type);

                    error = FileSetPositionAt(f, offsetAp - 1);
                    if (error == 0)
                    {
                        error = currProfile.Read(f, offsetAp, nCp, nbDelivery, nbStandards);
                    }
                    nReadErrors.Add(error);

                    // Profiles that failed are still added, with a generated label when none was
                    // read, so Profiles keeps nProf entries in file order.
                    if (string.IsNullOrEmpty(currProfile.Label))
                    {
                        currProfile.Label = string.Format("Profile {0}", kProf);
                    }

                    Profiles.Add(currProfile);
                }

                return 0;
            }
            catch
            {
                return 0xA0;
            }
        }
        //
        public Int64 Read(FileStream f, Int64 ASBi, int nCp, int nbDelivery, int nbStandards, ProfileBlock.PROFILE_TYPE type)
        {
            try
            {
                // Stops at the first non-zero result, so profiles are never read after a failed or
                // rejected series header.
                Int64 error = ReadSerieData(f, ASBi);
                if (error != 0)
                {
                    return error;
                }

                return ReadProfilesData(f, ASBi, nCp, nbDelivery, nbStandards, type);
            }
            catch
            {
                return 0xA0;
            }
        }
        #endregion
    }
}
