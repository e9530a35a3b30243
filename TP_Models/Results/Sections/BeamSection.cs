/*
 * Holds one beam's section record (beam id, section id, Fy, Fu and class) and moves it into and
 * out of a SerializationInfo under the key "BeamSectionVersion". GetObjectData writes the version
 * and then the fields. The protected constructor reads the fields back only when the stored
 * version equals the current "1.0".
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using Exc = TP_Models.CustomExceptions;

namespace TP_Models.Results.Sections
{
    [Serializable()]
    public class BeamSection : ISerializable
    {
        public int BeamId { get; set; }

        public int SectionId { get; set; }

        public double Fy { get; set; }

        public double Fu { get; set; }

        public int Class { get; set; }

        private string m_Version = "1.0";

        /// <summary>
        /// Both ids start at -1 so that no beam or section is assigned yet. The class starts at 1.
        /// </summary>
        public BeamSection()
        {
            this.BeamId = -1;
            this.SectionId = -1;
            this.Fy = 0;
            this.Fu = 0;
            this.Class = 1;
        }

        #region Serialization
        protected BeamSection(SerializationInfo info, StreamingContext context)
        {
            string strFileVersion = info.GetString("BeamSectionVersion");

            // The comparison is by string, not by number. A stored "1.1" sorts after "1.0" and
            // throws. An older string skips the reads, so every property keeps its type default
            // (0, not -1), because this constructor does not run the parameterless one.
            if (String.Compare(strFileVersion, m_Version) > 0)
            {
                throw new Exc.FileVersionException("Invalid file version!");
            }
            else if (String.Compare(strFileVersion, m_Version) >= 0)
            {
                this.BeamId = info.GetInt32("BeamId");
                this.SectionId = info.GetInt32("SectionId");
                this.Fy = info.GetDouble("Fy");
                this.Fu = info.GetDouble("Fu");
                this.Class = info.GetInt16("Class");
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("BeamSectionVersion", m_Version);

            info.AddValue("BeamId", this.BeamId);
            info.AddValue("SectionId", this.SectionId);
            info.AddValue("Fy", this.Fy);
            info.AddValue("Fu", this.Fu);
            info.AddValue("Class", this.Class);
        }
        #endregion
    }
}
