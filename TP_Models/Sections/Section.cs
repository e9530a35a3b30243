/*
 * Holds a general section's name, family, class, Fy and Fu, plus a dictionary of further
 * properties and two lists of symmetry codes. GetObjectData lets ModelBase write its part first
 * and then adds the section values under "SectionVersion". The protected constructor mirrors this
 * through base(info, context). Only the name, family, class, Fy and Fu are written, so Data, SData
 * and DData are null after loading, and Clone checks each one for null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using TP_Common.Enums;
using Exc = TP_Models.CustomExceptions;

namespace TP_Models.Sections
{
    /// <summary>
    /// Model describing general section and it's member properties
    /// </summary>
    [Serializable()]
    public class Section : ModelBase
    {
        #region Base

        public string Name { get; set; }

        public int FamilyId { get; set; }

        public string FamilyName { get; set; }

        /// <summary>
        /// Class as specified in 1993-1-5 5.1
        /// 0 no class yet
        /// </summary>
        public int Class { get; set; }

        public double Fy { get; set; }

        public double Fu { get; set; }

        /// <summary>
        /// Additional section properties - sizes, shape factors, etc.
        /// </summary>
        public Dictionary<string, double> Data { get; set; }

        /// <summary>
        /// 0 - symmetric, 1 - monosymmetric, 2 - asymmetric
        /// </summary>
        public List<int> SData { get; set; }

        /// <summary>
        /// 0 - double symmetric, 1 double monsymetric, 2 mixed monosymmetric , 3 single symmetric, 4 asymmetric
        /// </summary>
        public List<int> DData { get; set; }

        private string m_Version = "1.0";
        #endregion

        /// <summary>
        /// The constructor creates the dictionary and both lists and sets Valid to true, so a fresh
        /// section can be filled at once.
        /// </summary>
        public Section() : base()
        {
            this.Name = string.Empty;
            this.FamilyId = -1;
            this.FamilyName = string.Empty;
            this.Class = 1;
            this.Fy = 0;
            this.Fu = 0;
            this.Data = new Dictionary<string, double>();
            this.SData = new List<int>();
            this.DData = new List<int>();
            this.Valid = true;
        }

        #region Serialization

        protected Section(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            string strFileVersion = info.GetString("SectionVersion");

            // A newer stored version throws. An older string skips every read below, including the
            // reset of Selected.
            if (String.Compare(strFileVersion, m_Version) > 0)
            {
                throw new Exc.FileVersionException("Invalid file version!");
            }
            else if (String.Compare(strFileVersion, m_Version) >= 0)
            {
                this.Name = info.GetString("Name");

                this.FamilyId = info.GetInt16("FamilyId");
                this.FamilyName = info.GetString("FamilyName");

                this.Class = info.GetInt16("Class");

                this.Fy = info.GetDouble("Fy");
                this.Fu = info.GetDouble("Fu");

                // Selected is cleared so a loaded section does not come back selected.
                this.Selected = false;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The values are looked up by key when read, so the base part and the section part
            // only need distinct key names, not a fixed order.
            base.GetObjectData(info, context);

            info.AddValue("SectionVersion", m_Version);

            info.AddValue("Name", this.Name);

            info.AddValue("FamilyId", this.FamilyId);
            info.AddValue("FamilyName", this.FamilyName);

            info.AddValue("Class", this.Class);

            info.AddValue("Fy", this.Fy);
            info.AddValue("Fu", this.Fu);
        }
        #endregion

        public override object Clone()
        {
            // new Section() already holds an empty dictionary and empty lists. Where this instance
            // has a null collection, the copy keeps an empty one instead of null. Id is copied
            // together with the scalar values.
            Section s = new Section
            {
                Id = this.Id,
                Name = this.Name,
                FamilyId = this.FamilyId,
                FamilyName = this.FamilyName,
                Class = this.Class,
                Fy = this.Fy,
                Fu = this.Fu
            };

            if (this.SData != null)
            {
                // new List copies the ints, so the two sections never share a list.
                s.SData = new List<int>(this.SData);
            }

            if (this.DData != null)
            {
                s.DData = new List<int>(this.DData);
            }
            
            if (this.Data != null)
            {
                // Entries are added one by one into the copy's own dictionary. The values are
                // doubles, so nothing is shared with the source.
                foreach (var item in this.Data)
                {
                    s.Data.Add(item.Key, item.Value);
                }
            }

            return s;
        }
    }
}
