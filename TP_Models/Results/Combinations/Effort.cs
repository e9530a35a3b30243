/*
 * Holds the results of one beam in an array of fourteen slots, as listed in the class comment:
 * seven with suffix a and seven with suffix b. The array is saved through ISerializable under a
 * version tag.
 */
using System;
using System.Runtime.Serialization;

namespace TP_Models.Results.Combinations
{
    /// <summary>
    /// 0:Xa, 1:Nexa, 2:Vya, 3:Vza, 4:Myia, 5:Mzia, 6:Mtia,
    /// 7:Xb, 8:Nexb, 9:Vyb, 10:Vzb, 11:Myjb, 12:Mzjb, 13:Mtjb
    /// </summary>
    [Serializable]
    public class Effort : ISerializable
    {
        #region Properties (Public)

        public int BeamId { get; private set; }

        /// <summary>
        /// The private setter stops the array from being replaced, but not writes to its elements
        /// through the getter.
        /// </summary>
        public double[] Results { get; private set; }

        #endregion

        private string m_Version = "1.0";

        #region Constructors

        public Effort(int beamId, double[] results)
        {
            BeamId = beamId;

            if (results == null || results.Length == 0)
            {
                // A null or empty input gives 14 zeros, matching slots 0 to 13 in the class
                // comment.
                Results = new double[14];
                return;
            }

            // Copies into a new array of the input's own length, so the caller's array stays
            // separate. Nothing checks that length against 14.
            Results = new double[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                Results[i] = results[i];
            }
        }

        /// <summary>
        /// El constructor para deserializar
        /// </summary>
        protected Effort(SerializationInfo info, StreamingContext context)
        {
            // A tag that sorts above "1.0" throws FileVersionException. A lower tag reads nothing,
            // leaving BeamId 0 and Results null.
            string version = info.GetString("EffortVersion");

            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            if (string.Compare(version, m_Version) >= 0)
            {
                BeamId = info.GetInt32("BeamId");
                Results = (double[])info.GetValue("Results", typeof(double[]));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Para serializar
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            //don't change order!
            info.AddValue("EffortVersion", m_Version);
            info.AddValue("BeamId", BeamId);
            info.AddValue("Results", Results);
        }

        #endregion
    }
}
