/*
 * Describes one physical member built from a list of beam ids. It holds in-plane and out-of-plane
 * lists of BucklingLength entries and of BucklingChk results, and saves them through ISerializable
 * under a version tag. The parameterless constructor gives Id -1 and empty lists. On load, the
 * protected constructor reads each list back, and nested BucklingLength and BucklingChk entries go
 * through their own version checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TP_Common.Enums;
using TP_Models.Results.Buckling;

namespace TP_Models.Results.PhysicalMembers
{
    [Serializable]
    public class PhMember : ISerializable
    {
        public int Id { get; set; }

        public List<int> Beams { get; set; }

        public List<BucklingLength> InPlane { get; set; }

        public List<BucklingLength> OutPlane { get; set; }

        public bool HasRestrainedMidspan { get; set; }

        public List<BucklingChk> ResultsInPlane { get; set; }

        public List<BucklingChk> ResultsOutPlane { get; set; }

        private string m_Version = "1.0";

        #region Constructors

        /// <summary>
        /// Every list starts empty, so entries can be added at once. Id starts at -1.
        /// </summary>
        public PhMember()
        {
            Id = -1;
            Beams = new List<int>();
            InPlane = new List<BucklingLength>();
            OutPlane = new List<BucklingLength>();
            HasRestrainedMidspan = false;
            ResultsInPlane = new List<BucklingChk>();
            ResultsOutPlane = new List<BucklingChk>();
        }

        /// <summary>
        /// A tag above "1.0" throws FileVersionException. A lower tag reads nothing, and because
        /// the parameterless constructor does not run, Id stays 0 and all lists stay null.
        /// </summary>
        protected PhMember(SerializationInfo info, StreamingContext context)
        {
            string version = info.GetString("PhMemberVersion");

            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            if (string.Compare(version, m_Version) >= 0)
            {
                Id = info.GetInt32("Id");
                Beams = (List<int>)info.GetValue("Beams", typeof(List<int>));
                InPlane = (List<BucklingLength>)info.GetValue("InPlane", typeof(List<BucklingLength>));
                OutPlane = (List<BucklingLength>)info.GetValue("OutPlane", typeof(List<BucklingLength>));
                ResultsInPlane = (List<BucklingChk>)info.GetValue("ResultsInPlane", typeof(List<BucklingChk>));
                ResultsOutPlane = (List<BucklingChk>)info.GetValue("ResultsOutPlane", typeof(List<BucklingChk>));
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
            info.AddValue("PhMemberVersion", m_Version);
            // Keys match those the deserialization constructor reads. Each list is written whole,
            // and its BucklingLength or BucklingChk entries are serialized by their own
            // GetObjectData.
            info.AddValue("Id", Id);
            info.AddValue("Beams", Beams);
            info.AddValue("InPlane", InPlane);
            info.AddValue("OutPlane", OutPlane);
            info.AddValue("ResultsInPlane", ResultsInPlane);
            info.AddValue("ResultsOutPlane", ResultsOutPlane);
        }

        #endregion
    }
}
