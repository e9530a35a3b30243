/*
 * Stores the outcome of one buckling check: beam and combination ids, a combination name, axis,
 * plane and a set of doubles. It supports both ISerializable storage under a version tag and
 * ICloneable copying. In a new instance, BeamId, CombinationId and Criterion start at -1, and
 * Clone copies every property into a fresh instance.
 */
using System;
using System.Runtime.Serialization;
using TP_Common.Enums;

namespace TP_Models.Results.Buckling
{
    [Serializable]
    public class BucklingChk : ISerializable, ICloneable
    {
        #region Properties (Public)

        public int BeamId { get; set; }

        public int CombinationId { get; set; }

        public string CombinationNameId { get; set; }

        public double Ned { get; set; }

        public AppTypes.Axis Axis { get; set; }

        public AppTypes.Plane Plane { get; set; }

        public double A { get; set; }

        public double Criterion { get; set; }

        public double NbRd { get; set; }

        public double X { get; set; }

        public double L { get; set; }

        public double F { get; set; }

        public double Ncr { get; set; }

        public double Lcr { get; set; }

        #endregion

        private string m_Version = "1.0";

        #region Constructors

        /// <summary>
        /// BeamId, CombinationId and Criterion start at -1, while the other numbers start at 0.0.
        /// Axis starts at Y and Plane at IN.
        /// </summary>
        public BucklingChk()
        {
            BeamId = -1;
            CombinationId = -1;
            CombinationNameId = "";
            Ned = 0.0;
            Axis = AppTypes.Axis.Y;
            Plane = AppTypes.Plane.IN;
            A = 0.0;
            Criterion = -1.0;
            NbRd = 0.0;
            X = 0.0;
            L = 0.0;
            F = 0.0;
            Ncr = 0.0;
            Lcr = 0.0;
        }

        /// <summary>
        /// Enum values come back through GetValue with their enum type and a cast. A tag above
        /// "1.0" throws FileVersionException. A lower tag reads nothing, and since the
        /// parameterless constructor does not run here, BeamId, CombinationId and Criterion stay 0
        /// rather than -1, and the string stays null.
        /// </summary>
        protected BucklingChk(SerializationInfo info, StreamingContext context)
        {
            string version = info.GetString("BucklingChkVersion");

            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            if (string.Compare(version, m_Version) >= 0)
            {
                BeamId = info.GetInt32("BeamId");
                CombinationId = info.GetInt32("CombinationId");
                CombinationNameId = info.GetString("CombinationNameId");
                Ned = info.GetDouble("Ned");
                Axis = (AppTypes.Axis)info.GetValue("Axis", typeof(AppTypes.Axis));
                Plane = (AppTypes.Plane)info.GetValue("Plane", typeof(AppTypes.Plane));
                A = info.GetDouble("A");
                Criterion = info.GetDouble("Criterion");
                NbRd = info.GetDouble("NbRd");
                X = info.GetDouble("X");
                L = info.GetDouble("L");
                F = info.GetDouble("F");
                Ncr = info.GetDouble("Ncr");
                Lcr = info.GetDouble("Lcr");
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
            info.AddValue("BucklingChkVersion", m_Version);
            // There is one key per property, matching the deserialization constructor's reads.
            // Axis and Plane are stored as their enum type.
            info.AddValue("BeamId", BeamId);
            info.AddValue("CombinationId", CombinationId);
            info.AddValue("CombinationNameId", CombinationNameId);
            info.AddValue("Ned", Ned);
            info.AddValue("Axis", Axis);
            info.AddValue("Plane", Plane);
            info.AddValue("A", A);
            info.AddValue("Criterion", Criterion);
            info.AddValue("NbRd", NbRd);
            info.AddValue("X", X);
            info.AddValue("L", L);
            info.AddValue("F", F);
            info.AddValue("Ncr", Ncr);
            info.AddValue("Lcr", Lcr);
        }

        /// <summary>
        /// The object initializer first runs the parameterless constructor, then overwrites all
        /// fourteen properties. They are all value types or strings, and strings cannot be changed
        /// in place, so later edits to the original do not reach the copy.
        /// </summary>
        public object Clone()
        {
            return new BucklingChk()
            {
                BeamId = this.BeamId,
                CombinationId = this.CombinationId,
                CombinationNameId = this.CombinationNameId,
                Ned = this.Ned,
                Axis = this.Axis,
                Plane = this.Plane,
                A = this.A,
                Criterion = this.Criterion,
                NbRd = this.NbRd,
                X = this.X,
                L = this.L,
                F = this.F,
                Ncr = this.Ncr,
                Lcr = this.Lcr,
            };
        }

        #endregion
    }
}
