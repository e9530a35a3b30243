/*
 * Groups three lists of records, of types Res_RecNumn, Res_RecNumsp and Res_RecNumbe, and saves
 * them through ISerializable under a version tag. Each list is written whole, and its records are
 * serialized by their own GetObjectData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TP_Models.Results.Anasis
{
    [Serializable]
    public class Res_Block : ISerializable
    {
        #region Properties (Public)

        public List<Res_RecNumn> RecNumn { get; set; }

        public List<Res_RecNumsp> RecNumsp { get; set; }

        public List<Res_RecNumbe> RecNumbe { get; set; }

        #endregion

        private string m_Version = "1.0";

        #region Constructors

        /// <summary>
        /// All three lists start empty, so callers can add records without null checks.
        /// </summary>
        public Res_Block()
        {
            RecNumn = new List<Res_RecNumn>();
            RecNumsp = new List<Res_RecNumsp>();
            RecNumbe = new List<Res_RecNumbe>();
        }

        /// <summary>
        /// This constructor does not run the parameterless one. If the stored tag sorts below
        /// "1.0", nothing is read and all three lists stay null. A higher tag throws
        /// FileVersionException.
        /// </summary>
        protected Res_Block(SerializationInfo info, StreamingContext context)
        {
            string version = info.GetString("Res_BlockVersion");

            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            if (string.Compare(version, m_Version) >= 0)
            {
                RecNumn = (List<Res_RecNumn>)info.GetValue("RecNumn", typeof(List<Res_RecNumn>));
                RecNumsp = (List<Res_RecNumsp>)info.GetValue("RecNumsp", typeof(List<Res_RecNumsp>));
                RecNumbe = (List<Res_RecNumbe>)info.GetValue("RecNumbe", typeof(List<Res_RecNumbe>));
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
            info.AddValue("Res_BlockVersion", m_Version);
            // Keys match the names the deserialization constructor reads.
            info.AddValue("RecNumn", RecNumn);
            info.AddValue("RecNumsp", RecNumsp);
            info.AddValue("RecNumbe", RecNumbe);
        }

        #endregion
    }
}
