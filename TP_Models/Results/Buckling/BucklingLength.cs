/*
 * Holds one buckling-length entry: a list of beam ids, a length, a criterion, a combination id and
 * Ned. The entry is saved through ISerializable under a version tag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TP_Common.Enums;

namespace TP_Models.Results.Buckling
{
    [Serializable]
    public class BucklingLength : ISerializable
    {
        #region Properties (Public)

        public List<int> Beams { get; set; }

        public double Length { get; set; }

        public double Criterion { get; set; }

        public int Combination { get; set; }

        public double Ned { get; set; }

        #endregion

        private string m_Version = "1.0";

        #region Constructors

        /// <summary>
        /// Beams starts empty, Criterion and Combination start at -1, and the other values start at
        /// 0.0.
        /// </summary>
        public BucklingLength()
        {
            Beams = new List<int>();
            Length = 0.0;
            Criterion = -1.0;
            Combination = -1;
            Ned = 0.0;
        }

        /// <summary>
        /// A tag above "1.0" throws FileVersionException. A lower tag reads nothing, and since the
        /// parameterless constructor is not run, Beams stays null and Criterion and Combination
        /// stay 0 instead of -1.
        /// </summary>
        protected BucklingLength(SerializationInfo info, StreamingContext context)
        {
            string version = info.GetString("BucklingLengthVersion");

            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            if (string.Compare(version, m_Version) >= 0)
            {
                Beams = (List<int>)info.GetValue("Beams", typeof(List<int>));
                Length = info.GetDouble("Length");
                Criterion = info.GetDouble("Criterion");
                Combination = info.GetInt32("Combination");
                Ned = info.GetDouble("Ned");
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
            info.AddValue("BucklingLengthVersion", m_Version);
            // Beams is written as a whole List<int>; keys match the deserialization constructor's
            // reads.
            info.AddValue("Beams", Beams);
            info.AddValue("Length", Length);
            info.AddValue("Criterion", Criterion);
            info.AddValue("Combination", Combination);
            info.AddValue("Ned", Ned);
        }

        #endregion
    }
}
