/*
 * Holds four integer values, NUML, NCOMB, NENV and NUMSP, and saves them through ISerializable
 * with a version tag that is checked on load.
 */
using System;
using System.Runtime.Serialization;

namespace TP_Models.Results.Anasis
{
    [Serializable]
    public class Res_Rec1 : ISerializable
    {
        #region Properties (Public)

        public int NUML { get; set; }

        public int NCOMB { get; set; }

        public int NENV { get; set; }

        /// <summary>
        /// Node number where reactions are desired.
        /// 0 for all reactions
        /// NUMSP
        /// </summary>
        public int NUMSP { get; set; }

        #endregion

        private string m_Version = "1.0";

        #region Constructors

        /// <summary>
        /// All values start at 0. According to its comment, NUMSP at 0 means all reactions.
        /// </summary>
        public Res_Rec1()
        {
            NUML = 0;
            NCOMB = 0;
            NENV = 0;
            NUMSP = 0;
        }

        /// <summary>
        /// A stored tag above "1.0" throws FileVersionException. A tag below it reads nothing, and
        /// because the parameterless constructor is not run, the values stay at the int default of
        /// 0, the same as a new instance.
        /// </summary>
        protected Res_Rec1(SerializationInfo info, StreamingContext context)
        {
            string version = info.GetString("Res_Rec1Version");

            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            if (string.Compare(version, m_Version) >= 0)
            {
                NUML = info.GetInt32("NUML");
                NCOMB = info.GetInt32("NCOMB");
                NENV = info.GetInt32("NENV");
                NUMSP = info.GetInt32("NUMSP");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// For serialization
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            //don't change order!
            info.AddValue("Res_Rec1Version", m_Version);
            // Names must match those read by GetInt32 in the deserialization constructor.
            info.AddValue("NUML", NUML);
            info.AddValue("NCOMB", NCOMB);
            info.AddValue("NENV", NENV);
            info.AddValue("NUMSP", NUMSP);
        }

        #endregion
    }
}
