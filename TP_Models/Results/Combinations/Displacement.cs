/*
 * Holds the displacement results of one node in an array, in the slot order the class comment
 * gives, and saves the array through ISerializable under a version tag.
 */
using System;
using System.Runtime.Serialization;

namespace TP_Models.Results.Combinations
{
    /// <summary>
    /// 0:Ux [mm], 1:Uy [mm], 2:Uz [mm], 3:Rx [rad], 4:Ry [rad], 5:Rz [rad]
    /// </summary>
    [Serializable]
    public class Displacement : ISerializable
    {
        #region Properties (Public)

        public int NodeId { get; private set; }

        /// <summary>
        /// The private setter stops the array from being replaced, but its elements can still be
        /// written through the getter.
        /// </summary>
        public double[] Results { get; private set; }

        #endregion

        private string m_Version = "1.0";

        #region Constructors

        public Displacement(int nodeId, double[] results)
        {
            NodeId = nodeId;

            // A null or empty input gives six zeros, one for each slot in the class comment.
            if (results == null || results.Length == 0)
            {
                Results = new double[6];
                return;
            }

            // Copies element by element into a new array of the input's length, so the caller's
            // array stays separate. A length other than six is kept as given.
            Results = new double[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                Results[i] = results[i];
            }
        }

        /// <summary>
        /// The tag key is "EffortVersion", the same key Effort and Reaction use; changing it would
        /// stop saved data from loading. A tag above "1.0" throws FileVersionException, and a lower
        /// tag leaves NodeId 0 and Results null.
        /// </summary>
        protected Displacement(SerializationInfo info, StreamingContext context)
        {
            string version = info.GetString("EffortVersion");

            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            if (string.Compare(version, m_Version) >= 0)
            {
                NodeId = info.GetInt32("NodeId");
                Results = (double[])info.GetValue("Results", typeof(double[]));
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
            info.AddValue("EffortVersion", m_Version);
            info.AddValue("NodeId", NodeId);
            info.AddValue("Results", Results);
        }

        #endregion
    }
}
