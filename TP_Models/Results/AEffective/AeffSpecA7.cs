/*
 * Holds fourteen double values for flange, web and Aeff, and saves them through ISerializable
 * under a version tag. GetObjectData writes the tag and every property by name, and the protected
 * constructor reads them back by the same names.
 */
using System;
using System.Runtime.Serialization;

namespace TP_Models.Results.AEffective
{
    [Serializable]
    public class AeffSpecA7 : ISerializable
    {
        #region Properties (Public)

        public double KsFlange { get; set; }

        public double BFlange { get; set; }

        public double B_Flange { get; set; }

        public double LpFlange { get; set; }

        public double RFlange { get; set; }

        public double BeffFlange { get; set; }

        public double Y { get; set; }

        public double KsWeb { get; set; }

        public double BWeb { get; set; }

        public double B_Web { get; set; }

        public double LpWeb { get; set; }

        public double RWeb { get; set; }

        public double BeffWeb { get; set; }

        public double Aeff { get; set; }

        #endregion

        /// <summary>
        /// This is the format tag that GetObjectData writes and that loading compares against. Its
        /// initializer runs before the deserialization constructor body, so the comparison always
        /// sees "1.0".
        /// </summary>
        private string m_Version = "1.0";

        #region Constructors

        public AeffSpecA7() { }

        protected AeffSpecA7(SerializationInfo info, StreamingContext context)
        {
            string version = info.GetString("AeffSpecA7Version");

            // string.Compare orders the tags as strings. A stored tag such as "2.0" sorts after
            // "1.0" and throws FileVersionException, so data in a newer format is rejected.
            if (string.Compare(version, m_Version) > 0)
                throw new CustomExceptions.FileVersionException("Invalid file version!");

            // Only an equal tag reaches the reads. A tag that sorts lower, such as "0.9", reads
            // nothing and every property stays 0.0.
            if (string.Compare(version, m_Version) >= 0)
            {
                KsFlange = info.GetDouble("KsFlange");
                BFlange = info.GetDouble("BFlange");
                B_Flange = info.GetDouble("B_Flange");
                LpFlange = info.GetDouble("LpFlange");
                RFlange = info.GetDouble("RFlange");
                BeffFlange = info.GetDouble("BeffFlange");
                Y = info.GetDouble("Y");
                KsWeb = info.GetDouble("KsWeb");
                BWeb = info.GetDouble("BWeb");
                B_Web = info.GetDouble("B_Web");
                LpWeb = info.GetDouble("LpWeb");
                RWeb = info.GetDouble("RWeb");
                BeffWeb = info.GetDouble("BeffWeb");
                Aeff = info.GetDouble("Aeff");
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
            info.AddValue("AeffSpecA7Version", m_Version);
            // Keys must match the names read by the deserialization constructor; renaming one
            // breaks loading of data already saved.
            info.AddValue("KsFlange", KsFlange);
            info.AddValue("BFlange", BFlange);
            info.AddValue("B_Flange", B_Flange);
            info.AddValue("LpFlange", LpFlange);
            info.AddValue("RFlange", RFlange);
            info.AddValue("BeffFlange", BeffFlange);
            info.AddValue("Y", Y);
            info.AddValue("KsWeb", KsWeb);
            info.AddValue("BWeb", BWeb);
            info.AddValue("B_Web", B_Web);
            info.AddValue("LpWeb", LpWeb);
            info.AddValue("RWeb", RWeb);
            info.AddValue("BeffWeb", BeffWeb);
            info.AddValue("Aeff", Aeff);
        }

        #endregion
    }
}
