/*
 * Pairs a node name INOD with a list of doubles V and saves both through ISerializable under a
 * version tag. A new record has an empty name and seven zeros.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TP_Models.Results.Anasis
{
    [Serializable]
    public class Res_RecNumn : ISerializable
    {
        #region Properties (Public)

        /// <summary>
        /// Node name
        /// </summary>
        public string INOD { get; set; }

        public List<double> V { get; set; }

        #endregion

        private string m_Version = "1.0";

        #region Constructors

        public Res_RecNumn()
        {
            INOD = "";
            V = new List<double>();
            // i runs from 0 through 6 inclusive, giving seven entries.
            for (int i = 0; i <= 6; i++)
                V.Add(0.0);
        }

        public Res_RecNumn(string iNode, List<double> v)
        {
            INOD = iNode;
            // Copies v into a new list of whatever length it has, so the caller's list stays
            // separate.
            V = new List<double>(v);
        }

        /// <summary>
        /// A tag above "1.0" throws FileVersionException. A lower tag reads nothing, leaving INOD
        /// and V null rather than the "" and zero-filled list of a new record.
        /// </summary>
        protected Res_RecNumn(SerializationInfo info, StreamingContext context)
        {
            string version = info.GetString("Res_RecNumnVersion");

            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            if (string.Compare(version, m_Version) >= 0)
            {
                INOD = info.GetString("INOD");
                V = (List<double>)info.GetValue("V", typeof(List<double>));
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
            info.AddValue("Res_RecNumnVersion", m_Version);
            info.AddValue("INOD", INOD);
            info.AddValue("V", V);
        }

        #endregion
    }
}
