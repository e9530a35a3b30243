/*
 * Pairs a node name INOD with a list of doubles REAC and saves both through ISerializable under a
 * version tag. A new record has an empty name and seven zero entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TP_Models.Results.Anasis
{
    [Serializable]
    public class Res_RecNumsp : ISerializable
    {
        #region Properties (Public)

        /// <summary>
        /// Node name
        /// </summary>
        public string INOD { get; set; }

        public List<double> REAC { get; set; }

        #endregion

        private string m_Version = "1.0";

        #region Constructors

        public Res_RecNumsp()
        {
            INOD = "";
            REAC = new List<double>();
            // i runs from 0 through 6 inclusive, so REAC starts with seven zeros.
            for (int i = 0; i <= 6; i++)
                REAC.Add(0.0);
        }

        public Res_RecNumsp(string iNode, List<double> reac)
        {
            INOD = iNode;
            // Copies reac into a new list of its own length, so later edits to the caller's list
            // are not seen here.
            REAC = new List<double>(reac);
        }

        /// <summary>
        /// A tag above "1.0" throws FileVersionException. A lower tag reads nothing, so INOD and
        /// REAC stay null instead of "" and seven zeros.
        /// </summary>
        protected Res_RecNumsp(SerializationInfo info, StreamingContext context)
        {
            string version = info.GetString("Res_RecNumspVersion");

            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            if (string.Compare(version, m_Version) >= 0)
            {
                INOD = info.GetString("INOD");
                REAC = (List<double>)info.GetValue("REAC", typeof(List<double>));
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
            info.AddValue("Res_RecNumspVersion", m_Version);
            info.AddValue("INOD", INOD);
            info.AddValue("REAC", REAC);
        }

        #endregion
    }
}
