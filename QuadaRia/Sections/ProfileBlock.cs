/*
 * Reads one profile record: a label of nCp bytes, a fixed number of four-byte floating values
 * whose positions are named by H_PROFILE_VALUES or L_PROFILE_VALUES, and then one two-byte entry
 * per delivery and per standard. The profile type passed to the constructor is kept in mType, and
 * Reset uses it to size ProfileValues, so it must be set before Reset runs. SeriesBlock creates
 * one instance per profile, positions the stream and calls Read with the record address and counts
 * taken from the header, delivery and standards blocks. Read results are appended to nReadErrors
 * in reading order, and ReadError maps the label and the values onto that list.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

namespace QuadaRia.Sections
{
    public class ProfileBlock : BaseBlock
    {
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public enum MEMBERS_DEF
        {
            Mem_Label = 0,
            Mem_ProfileValues = 1,
        }
        public enum PROFILE_TYPE
        {
            PROFILE_H_SECTIONS = 0,
            PROFILE_L_SECTIONS = 1,
        }
        /// <summary>
        /// Indices into ProfileValues for the H layout; PBV_COUNT equals the 19 values Reset
        /// allocates.
        /// </summary>
        public enum H_PROFILE_VALUES
        {
            PBV_Ht = 0,
            PBV_Bf = 1,
            PBV_Tf = 2,
            PBV_Tw = 3,
            PBV_Rc = 4,
            PBV_G = 5,
            PBV_A = 6,
            PBV_d = 7,
            PBV_Iy = 8,
            PBV_Wely = 9,
            PBV_Wply = 10,
            PBV_iy = 11,
            PBV_AvZ = 12,
            PBV_Iz = 13,
            PBV_WelZ = 14,
            PBV_WplZ = 15,
            PBV_iz = 16,
            PBV_It = 17,
            PBV_Iw = 18,
            PBV_COUNT = 19
        }
        /// <summary>
        /// Indices into ProfileValues for the L layout; PBV_COUNT equals the 27 values Reset
        /// allocates.
        /// </summary>
        public enum L_PROFILE_VALUES
        {
            PBV_H = 0,
            PBV_B = 1,
            PBV_T = 2,
            PBV_R1 = 3,
            PBV_R2 = 4,
            PBV_R3 = 5,
            PBV_G = 6,
            PBV_A = 7,
            PBV_Zs = 8,
            PBV_Ys = 9,
            PBV_V1 = 10,
            PBV_V2 = 11,
            PBV_U1 = 12,
            PBV_U2 = 13,
            PBV_U3 = 14,
            PBV_Iy = 15,
            PBV_Wely = 16,
            PBV_iy = 17,
            PBV_Iz = 18,
            PBV_WelZ = 19,
            PBV_iz = 20,
            PBV_Iu = 21,
            PBV_iu = 22,
            PBV_Iv = 23,
            PBV_iv = 24,
            PBV_Iyz = 25,
            PBV_Alpha = 26,
            PBV_COUNT = 27
        }
        //
        public override void Reset()
        {
            base.Reset();

            Label = string.Empty;
            // The literal sizes 19 and 27 must stay equal to the PBV_COUNT entries of the two
            // enums.
            int numprofvalues = (mType == PROFILE_TYPE.PROFILE_H_SECTIONS) ? 19 : 27;
            ProfileValues = new double[numprofvalues];

            nDeliveries = new List<Int16>();
            nStandards = new List<Int16>();
            nSoftwares = new List<Int16>();
        }
        /// <summary>
        /// Entry 0 is the label and entry 1 + value is the value at that position, so value 0 maps
        /// to 1 and value 18 to 19; the delivery and standard entries that follow cannot be reached
        /// here. Unknown members, negative values or indices past the list give -1.
        /// </summary>
        public override Int64 ReadError(int mem, int value = -1)
        {
            int index = mem;
            switch ((MEMBERS_DEF)mem)
            {
                default:
                    return -1;
                case MEMBERS_DEF.Mem_ProfileValues:
                    if (value < 0)
                    {
                        return -1;
                    }
                    index = mem + value;
                    break;
                case MEMBERS_DEF.Mem_Label:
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
        public string Label;
        public double[] ProfileValues;
        public List<Int16> nDeliveries;
        public List<Int16> nStandards;
        public List<Int16> nSoftwares;
        #endregion
        // ============================================================================== //
        #region ================================================== CONSTRUCTORS & OPERATORS
        private PROFILE_TYPE mType;
        /// <summary>
        /// mType is assigned before Reset because Reset sizes ProfileValues from it.
        /// </summary>
        public ProfileBlock(PROFILE_TYPE type)
        {
            mType = type;
            Reset();
        }
        #endregion
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public Int64 Read(FileStream f, Int64 APBj, int nCp, int nbDelivery, int nbStandards)
        {
            // Returns 0 once all reads have run, even if some recorded failures, and 0xA0 on any
            // exception, keeping the entries added so far.
            try
            {
                Reset();

                // Get Label //
                char[] symb = (nCp > 0)? new char[nCp] : null;
                if (symb != null)
                {
                    byte[] dataBuff = EmptyBuffer(Encoding.GetEncoding("UTF-8").GetBytes(symb));
                    // The label is read at the record address minus one.
                    nReadErrors.Add(FReadBuffAtPos(f, dataBuff, dataBuff.Length, APBj - 1));
                    Label = ClearStr(Encoding.UTF8.GetString(dataBuff));
                }
                else
                {
                    // Without a positive nCp, the 0x452 code holds the label's slot and the stream
                    // is moved to where the values begin, so they are read from the same place as
                    // after a label.
                    nReadErrors.Add(0x452);
                    FileSetPositionAt(f, APBj + nCp - 1);
                }

                // Get ProfileValues //
                float profvalue = 0.0f;
                byte[] data = EmptyBuffer(BitConverter.GetBytes(profvalue));
                // Position -1 is passed for every value, so each one follows the previous read.
                // The file holds four-byte floats, which are widened to double on storage, and the
                // buffer is rebuilt after each read.
                for (int i = 0; i < ProfileValues.Length; ++i)
                {
                    nReadErrors.Add(FReadBuffAtPos(f, data, data.Length, -1));
                    ProfileValues[i] = BitConverter.ToSingle(data, 0);
                    data = EmptyBuffer(BitConverter.GetBytes(profvalue));
                }

                // Get nDeliveries //
                Int16 index = 0;
                // The entry counts come from the caller's delivery and standard counts, and the
                // two lists are read back to back after the values using one shared Int16
                // variable.
                for (int iDeliv = 0; iDeliv < nbDelivery; ++iDeliv)
                {
                    data = EmptyBuffer(BitConverter.GetBytes(index));
                    nReadErrors.Add(FReadBuff(f, data, data.Length, 0));
                    index = BitConverter.ToInt16(data, 0);
                    nDeliveries.Add(index);
                }
                // Get nStandards //
                for (int iStandard = 0; iStandard < nbStandards; ++iStandard)
                {
                    data = EmptyBuffer(BitConverter.GetBytes(index));
                    nReadErrors.Add(FReadBuff(f, data, data.Length, 0));
                    index = BitConverter.ToInt16(data, 0);
                    nStandards.Add(index);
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
