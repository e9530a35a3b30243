/*
 * One record that pairs an integer JBR with a list of doubles EFFORE, serializable under a version
 * tag. The parameterless constructor gives thirteen zeros, and the other constructor copies a
 * given list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TP_Models.Results.Anasis
{
    [Serializable]
    public class Res_RecNumbe : ISerializable
    {
        #region Properties (Public)

        public int JBR { get; set; }

        public List<double> EFFORE { get; set; }

        #endregion

        private string m_Version = "1.0";

        #region Constructors

        public Res_RecNumbe()
        {
            JBR = 0;
            EFFORE = new List<double>();
            // The loop runs for i = 0 through 12 inclusive, so EFFORE starts with 13 zeros.
            for (int i = 0; i <= 12; i++)
                EFFORE.Add(0.0);
        }

        public Res_RecNumbe(int jbr, List<double> effore)
        {
            JBR = jbr;
            // Builds a new list, so later changes to effore do not reach this record. No length
            // check is made, so the count can differ from 13.
            EFFORE = new List<double>(effore);
        }

        /// <summary>
        /// A tag above "1.0" throws FileVersionException. A lower tag reads nothing, leaving JBR 0
        /// and EFFORE null instead of the 13 zeros of a new record.
        /// </summary>
        protected Res_RecNumbe(SerializationInfo info, StreamingContext context)
        {
            string version = info.GetString("Res_RecNumbeVersion");

            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            if (string.Compare(version, m_Version) >= 0)
            {
                JBR = info.GetInt32("JBR");
                EFFORE = (List<double>)info.GetValue("EFFORE", typeof(List<double>));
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
            info.AddValue("Res_RecNumbeVersion", m_Version);
            info.AddValue("JBR", JBR);
            info.AddValue("EFFORE", EFFORE);
        }

        #endregion
    }
}
