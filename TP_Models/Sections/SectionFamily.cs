/*
 * Holds one family of sections: settings shared by every member (type, orientation, standard code,
 * curve, label, grade and a net-area percentage), the list of Section objects, and the ids of the
 * selected ones. GetObjectData writes a version tag and the scalar settings, and the protected
 * constructor reads them back, refusing files whose tag is newer. Neither Sections nor
 * SelectedSections is written here. Clone rebuilds the settings through the parameterless
 * constructor and can also copy the sections and selection, while GetSectionAx turns a member's
 * stored area into a scaled value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;

using C = TP_Common.Enums;
using Exc = TP_Models.CustomExceptions;

namespace TP_Models.Sections
{
    /// <summary>
    /// Model describing all section in specifed family
    /// </summary>
    [Serializable()]
    public class SectionFamily : ModelBase
    {
        #region Base

        public string Name { get; set; }

        public string SerialName => (this.Type == C.AppTypes.SectionTypes.I) ? "I" : "2L";

        public C.AppTypes.SectionTypes Type { get; set; }

        public C.AppTypes.SecOrientation Orientation { get; set; }

        /// <summary>
        /// Type of external subroutine according to which the equations will be calculated
        /// 0 - RCS
        /// 1 - EI
        /// </summary>
        public int iStandard { get; set; }

        /// <summary>
        /// Old curve b c PoorWelds pure, pure-low
        /// </summary>
        public string Curve { get; set; }

        public string Label { get; set; }

        /// <summary>
        /// Unlimited
        /// </summary>
        public string Grade { get; set; }

        public string SName => $"{this.Grade} - {this.Label} - {this.Curve}";

        /// <summary>
        /// Reduction into percentage EN 1993-1-5 8.2 (6)(7)
        /// </summary>
        private double m_Anet;
        public double Anet
        {
            get => this.m_Anet;
            set
            {
                // A value outside 0 to 100 is dropped without error and the previous value stays,
                // so setting 120 leaves Anet unchanged; this also applies when Anet is set while
                // loading or cloning.
                if (value < 0 || value > 100)
                {
                    return;
                }

                // The change notification is raised only when Set returns true.
                if (this.Set("Anet", ref this.m_Anet, value))
                {
                    this.RaisePropertyChanged(() => this.Anet);
                }
            }
        }

        public List<Section> Sections { get; set; }

        public HashSet<int> SelectedSections { get; set; }

        /// <summary>
        /// Versions are compared as strings, not numbers, so "1.10" sorts before "1.9".
        /// </summary>
        private string m_Version = "1.0";

        #endregion

        #region Constructor(s)

        public SectionFamily() : base()
        {
            this.Name = string.Empty;
            this.Type = C.AppTypes.SectionTypes.I;
            this.Orientation = C.AppTypes.SecOrientation.STRONG;
            this.iStandard = C.Defaults.DEF_S;
            this.Curve = C.Defaults.DEF_CURVE;
            this.Label = C.Defaults.DEF_LABEL;
            this.Grade = C.Defaults.DEF_GRADE;

            //system
            this.Anet = 100.0;
            this.Sections = new List<Section>();
            this.SelectedSections = new HashSet<int>();
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so Sections and
        /// SelectedSections stay null unless something else sets them.
        /// </summary>
        protected SectionFamily(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            //Rest of the properties is loaded into the custom i/o SerializationSurrogate class with pairs SectionFamily - Section
            m_Version = "1.0";
            string strFileVersion = info.GetString("SecFamilyVersion");

            // A newer tag throws, an equal tag loads every setting, and an older tag loads nothing
            // here, leaving the settings at their type defaults.
            if (String.Compare(strFileVersion, m_Version) > 0)
            {
                throw new Exc.FileVersionException("Invalid file version!");
            }
            else if (String.Compare(strFileVersion, m_Version) >= 0)
            {
                this.Name = info.GetString("Name");
                // Enum values are read back as Int16 and cast to the enum types.
                this.Type = (C.AppTypes.SectionTypes)info.GetInt16("Type");
                this.Orientation = (C.AppTypes.SecOrientation)info.GetInt16("Orientation");
                this.iStandard = info.GetInt16("iStandard");
                this.Curve = info.GetString("Curve");
                this.Label = info.GetString("Label");
                this.Grade = info.GetString("Grade");
                this.Anet = info.GetDouble("Anet");
                // Selection state is not restored and always starts cleared.
                this.Selected = false;
            }
        }
        #endregion

        #region Serialization

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("SecFamilyVersion", m_Version);

            info.AddValue("Name", this.Name);
            info.AddValue("Type", this.Type);
            info.AddValue("Orientation", this.Orientation);
            info.AddValue("iStandard", this.iStandard);
            info.AddValue("Curve", this.Curve);
            info.AddValue("Label", this.Label);
            info.AddValue("Grade", this.Grade);
            info.AddValue("Anet", this.Anet);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The copy starts from the parameterless constructor, so with deep false it gets new empty
        /// lists rather than shared ones; Id is copied, so the clone matches the original by id.
        /// </summary>
        public object Clone(bool deep = true)
        {
            SectionFamily sf = new SectionFamily
            {
                Id = this.Id,
                Name = this.Name,
                Type = this.Type,
                Orientation = this.Orientation,
                iStandard = this.iStandard,
                Curve = this.Curve,
                Label = this.Label,
                Grade = this.Grade,
                Anet = this.Anet
            };

            if (deep)
            {
                foreach (Section item in this.Sections)
                {
                    sf.Sections.Add((Section)item.Clone());
                }

                // SelectedSections can be null on a deserialized family, which is why it is
                // checked while Sections is not.
                if (this.SelectedSections != null)
                {
                    foreach (int item in this.SelectedSections)
                    {
                        sf.SelectedSections.Add(item);
                    }
                }
            }

            return sf;
        }

        /// <summary>
        /// Takes the first section whose Id matches and reads "Ax", falling back to "A". The value
        /// is multiplied by 100 and divided by 1e6, so 25 becomes 2500 / 1e6 = 0.0025. An empty or
        /// null list, an unknown id, or any exception all return 0. A section with neither key is
        /// one such exception.
        /// </summary>
        public double GetSectionAx(int SectionId)
        {
            try
            {
                double Ax = 0;
                if (this.Sections != null && this.Sections.Count > 0)
                {
                    Section s = this.Sections.FirstOrDefault(i => i.Id == SectionId);

                    if (s == null) { return 0; }

                    if (s.Data.ContainsKey("Ax"))
                    {
                        Ax = s.Data["Ax"];
                    }
                    else
                    {
                        Ax = s.Data["A"];
                    }

                    Ax *= 100;

                    //convert mm2 into m2
                    return Ax / 1e6;
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }
        #endregion
    }
}
