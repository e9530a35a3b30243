/*
 * Groups the section-level result types. Classification holds the web and flange classes.
 * SecCompresion and SecTension hold per-combination checks. SectionCompatibility holds a geometric
 * check between two beams. SectionResult gathers a classification, effective-area data and the
 * compression and tension lists for one beam. Each type writes its values under its own version
 * key, and its protected constructor restores them only when that key equals "1.0". A newer
 * version throws FileVersionException, and an older one leaves the properties at their type
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

using C = TP_Common.Enums;
using Exc = TP_Models.CustomExceptions;
using TP_Models.Results.PhysicalMembers;

namespace TP_Models.Results.Sections
{
    [Serializable()]
    public class SectionCompatibility : ISerializable
    {
        public bool GeometricChk { get; set; }

        public int Beam1Id { get; set; }

        public int Beam2Id { get; set; }

        private string m_Version = "1.0";

        /// <summary>
        /// A new instance starts with the geometric check true and both beam ids at -1, so neither
        /// beam is set.
        /// </summary>
        public SectionCompatibility()
        {
            this.GeometricChk = true;

            this.Beam1Id = -1;
            this.Beam2Id = -1;
        }
        #region Serialization
        protected SectionCompatibility(SerializationInfo info, StreamingContext context)
        {
            string strFileVersion = info.GetString("SectionCompatibilityVersion");

            // m_Version is set by its field initializer before this body runs, so the comparison
            // always sees "1.0". A stored "1.0" makes Compare return 0, and the fields are then
            // read.
            if (String.Compare(strFileVersion, m_Version) > 0)
            {
                throw new Exc.FileVersionException("Invalid file version!");
            }
            else if (String.Compare(strFileVersion, m_Version) >= 0)
            {
                this.GeometricChk = info.GetBoolean("GeometricChk");

                this.Beam1Id = info.GetInt32("Beam1Id");
                this.Beam2Id = info.GetInt32("Beam2Id");
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SectionCompatibilityVersion", m_Version);

            info.AddValue("GeometricChk", this.GeometricChk);

            info.AddValue("Beam1Id", this.Beam1Id);
            info.AddValue("Beam2Id", this.Beam2Id);
        }
        #endregion
    }

    [Serializable()]
    public class Classification : ISerializable, ICloneable
    {
        public double Cf { get; set; }

        public double Cw { get; set; }

        public double WebCriterion { get; set; }

        public int WebClass { get; set; }

        public double FlangeCriterion { get; set; }

        public int FlangeClass { get; set; }

        /// <summary>
        /// The overall class is the higher of the two part classes: WebClass 2 with FlangeClass 3
        /// gives 3. It is computed on every read, so it is neither serialized nor cloned, and it
        /// follows any change to either part.
        /// </summary>
        public int Class { get => Math.Max(this.WebClass, this.FlangeClass); }

        private string m_Version = "1.0";

        /// <summary>
        /// Both parts start at class 1, so Class reads 1 until the parts are set.
        /// </summary>
        public Classification()
        {
            this.Cf = 0;
            this.Cw = 0;
            this.WebCriterion = 0;
            this.WebClass = 1;
            this.FlangeCriterion = 0;
            this.FlangeClass = 1;

        }
        #region Serialization
        protected Classification(SerializationInfo info, StreamingContext context)
        {
            string strFileVersion = info.GetString("ClassificationVersion");

            if (String.Compare(strFileVersion, m_Version) > 0)
            {
                throw new Exc.FileVersionException("Invalid file version!");
            }
            else if (String.Compare(strFileVersion, m_Version) >= 0)
            {
                this.Cf = info.GetDouble("Cf");
                this.Cw = info.GetDouble("Cw");

                this.WebCriterion = info.GetDouble("WebCriterion");
                this.WebClass = info.GetInt32("WebClass");

                this.FlangeCriterion = info.GetDouble("FlangeCriterion");
                this.FlangeClass = info.GetInt32("FlangeClass");
            }
        }

        /// <summary>
        /// Class is not written because it is rebuilt from WebClass and FlangeClass on read.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ClassificationVersion", m_Version);

            info.AddValue("Cf", this.Cf);
            info.AddValue("Cw", this.Cw);

            info.AddValue("WebCriterion", this.WebCriterion);
            info.AddValue("WebClass", this.WebClass);

            info.AddValue("FlangeCriterion", this.FlangeCriterion);
            info.AddValue("FlangeClass", this.FlangeClass);
        }
        #endregion
        /// <summary>
        /// Deep copy of the model
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // All six stored values are doubles and ints, so the copy shares no state with this
            // instance.
            return new Classification
            {
                Cf = this.Cf,
                Cw = this.Cw,
                WebCriterion = this.WebCriterion,
                WebClass = this.WebClass,
                FlangeClass = this.FlangeClass,
                FlangeCriterion = this.FlangeCriterion
            };
        }
    }

    [Serializable()]
    public class SecCompresion : ISerializable
    {
        public int CombinationId { get; set; }

        public double Criterion { get; set; }


        public double NcRd { get; set; }

        private string m_Version = "1.0";

        /// <summary>
        /// CombinationId -1 stands for no combination assigned. The criterion and resistance start
        /// at 0.
        /// </summary>
        public SecCompresion()
        {
            this.CombinationId = -1;
            this.Criterion = 0;


            this.NcRd = 0;
        }
        #region Serialization
        protected SecCompresion(SerializationInfo info, StreamingContext context)
        {
            string strFileVersion = info.GetString("SecCompresionVersion");

            if (String.Compare(strFileVersion, m_Version) > 0)
            {
                throw new Exc.FileVersionException("Invalid file version!");
            }
            else if (String.Compare(strFileVersion, m_Version) >= 0)
            {
                this.CombinationId = info.GetInt32("CombinationId");
                this.Criterion = info.GetDouble("Criterion");

                // NcRd is read by the same key that GetObjectData writes. Renaming one side alone
                // would make GetDouble throw on load.
                this.NcRd = info.GetDouble("NcRd");
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SecCompresionVersion", m_Version);

            info.AddValue("CombinationId", this.CombinationId);
            info.AddValue("Criterion", this.Criterion);

            info.AddValue("NcRd", this.NcRd);
        }
        #endregion
    }
    [Serializable()]
    public class SecTension : ISerializable
    {
        public int CombinationId { get; set; }

        public double Criterion { get; set; }


        public double NplRd { get; set; }


        public double NuRd { get; set; }

        private string m_Version = "1.0";

        /// <summary>
        /// Both resistances start at 0 and the combination id at -1, the same way as in
        /// SecCompresion.
        /// </summary>
        public SecTension()
        {
            this.CombinationId = -1;
            this.Criterion = 0;


            this.NplRd = 0;
            this.NuRd = 0;
        }
        #region Serialization
        protected SecTension(SerializationInfo info, StreamingContext context)
        {
            string strFileVersion = info.GetString("SecTensionVersion");

            if (String.Compare(strFileVersion, m_Version) > 0)
            {
                throw new Exc.FileVersionException("Invalid file version!");
            }
            else if (String.Compare(strFileVersion, m_Version) >= 0)
            {
                this.CombinationId = info.GetInt32("CombinationId");
                this.Criterion = info.GetDouble("Criterion");

                // The two resistance values are stored under separate keys, so each one
                // round-trips on its own.
                this.NplRd = info.GetDouble("NplRd");
                this.NuRd = info.GetDouble("NuRd");
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SecTensionVersion", m_Version);

            info.AddValue("CombinationId", this.CombinationId);
            info.AddValue("Criterion", this.Criterion);

            info.AddValue("NplRd", this.NplRd);
            info.AddValue("NuRd", this.NuRd);
        }
        #endregion
    }

    [Serializable()]
    public class SectionResult
    {

        public int BeamId { get; set; }

        public Classification Classifier { get; set; }

        public TP_Models.Results.AEffective.AeffSpecA7 AEffective { get; set; }

        public double MaxCriterion { get; set; }

        public int CombinationId { get; set; }

        public string CombinationName { get; set; }

        /// <summary>
        /// 0 - parallel to x
        /// </summary>
        public int Type { get; set; }

        public List<SecCompresion> Compression { get; set; }
        public List<SecTension> Tension { get; set; }

        private string m_Version = "1.0";

        /// <summary>
        /// The constructor creates the classification, the effective-area object and both lists, so
        /// callers can add checks and read Classifier.Class without null checks. MaxCriterion
        /// starts at -1, below any non-negative criterion stored later.
        /// </summary>
        public SectionResult()
        {
            this.BeamId = -1;
            this.Classifier = new Classification();
            AEffective = new TP_Models.Results.AEffective.AeffSpecA7();
            this.MaxCriterion = -1;
            this.CombinationId = -1;
            this.CombinationName = string.Empty;
            this.Type = 0;

            this.Compression = new List<SecCompresion>();
            this.Tension = new List<SecTension>();
        }
        #region Serialization
        /// <summary>
        /// Scalar values are read first. Nested objects and lists are then read with GetValue and
        /// cast back. Classification, SecCompresion and SecTension entries restore themselves
        /// through their own versioned constructors, so a newer version in any of them also
        /// surfaces here as FileVersionException.
        /// </summary>
        protected SectionResult(SerializationInfo info, StreamingContext context)
        {
            string strFileVersion = info.GetString("SectionResultVersion");

            if (String.Compare(strFileVersion, m_Version) > 0)
            {
                throw new Exc.FileVersionException("Invalid file version!");
            }
            else if (String.Compare(strFileVersion, m_Version) >= 0)
            {
                this.BeamId = info.GetInt32("BeamId");
                this.CombinationId = info.GetInt32("CombinationId");
                this.MaxCriterion = info.GetDouble("MaxCriterion");
                this.CombinationName = info.GetString("CombinationName");

                this.Type = info.GetInt32("Type");


                this.Classifier = (Classification)info.GetValue("Classifier", typeof(Classification));

                AEffective = (TP_Models.Results.AEffective.AeffSpecA7)info.GetValue("AEffective", typeof(TP_Models.Results.AEffective.AeffSpecA7));

                this.Compression = (List<SecCompresion>)info.GetValue("Compression", typeof(List<SecCompresion>));
                this.Tension = (List<SecTension>)info.GetValue("Tension", typeof(List<SecTension>));
            }
        }

        /// <summary>
        /// Nested objects and lists are added as whole objects. Each nested object that implements
        /// ISerializable writes its own version key next to its values.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SectionResultVersion", m_Version);

            info.AddValue("BeamId", this.BeamId);
            info.AddValue("CombinationId", this.CombinationId);
            info.AddValue("MaxCriterion", this.MaxCriterion);
            info.AddValue("CombinationName", this.CombinationName);
            info.AddValue("Type", this.Type);

            info.AddValue("Classifier", this.Classifier);

            info.AddValue("AEffective", this.AEffective);

            info.AddValue("Compression", this.Compression);
            info.AddValue("Tension", this.Tension);
        }
        #endregion
    }
}
