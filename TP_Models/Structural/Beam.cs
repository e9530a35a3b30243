/*
 * Represents a structural member that joins two points, identified by the integer Start and End.
 * It also carries a member type, a cross-section and an integer list in DLoads. It adds its own
 * fields to ModelBase's serialization under a separate BeamVersion key. It builds text labels from
 * its end numbers, and its Clone copies the section and the list, so the copy shares neither with
 * the original.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

using GalaSoft.MvvmLight;

using static TP_Common.Enums.AppTypes;
using TP_Models.CustomExceptions;
using TP_Models.Sections;

namespace TP_Models.Structural
{
/*
 * Structural Beam nmodel class
 * */

    [Serializable]
    public class Beam : ModelBase
    {
        #region ElementBase

        public Elements Element { get { return Elements.MEMBER; } }

        #endregion

        #region fields

        private string m_Version = "1.0";

        #endregion

        #region constructors + serialization

        public Beam()
        {
            Id = -1;
            // -1 means no end is assigned; GetName returns an empty string until both ends are 0
            // or greater.
            Start = -1;
            End = -1;
            // Section starts non-null, which Clone relies on when it calls Section.Clone.
            Section = new Section();
            Type = MemberType.MEMBER;
            DLoads = new List<int>();
        }

        public Beam( int start, int end, MemberType type = MemberType.MEMBER ) 
        {
            Id = -1;
            Start = start;
            End = end;
            Section = new Section();
            Type = type;
            DLoads = new List<int>();
        }

        // Serialization constructor
        protected Beam(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The base constructor has already read and checked the ModelBase part. If BeamVersion
            // sorts before "1.0", Start and End stay 0, and Section and DLoads stay null.
            string version = info.GetString("BeamVersion");

            // Check file version
            if (String.Compare(version, m_Version) > 0)
            {
                throw new FileVersionException("Invalid file version!");
            }

            // Begin deserialzation  
            if (String.Compare(version, m_Version) >= 0)
            {
                Start = info.GetInt32("Start");
                End = info.GetInt32("End");
                Type = (MemberType)info.GetValue("Type", typeof(MemberType));
                Section = (Section)info.GetValue("Section", typeof( Section ));
                DLoads = (List<int>)info.GetValue("DLoads", typeof(List<int>));

                Selected = false;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes into the same SerializationInfo first, so key names must stay unique
            // across the hierarchy and match those read by the serialization constructor.
            base.GetObjectData(info, context);

            info.AddValue("BeamVersion", m_Version);
            info.AddValue("Start", Start);
            info.AddValue("End", End);
            info.AddValue("Type", Type);
            info.AddValue("Section", Section);
            info.AddValue("DLoads", DLoads);
        }

        #endregion
        #region properties

        public int Start { get; set; }
        public int End { get; set; }

        public string Name
        {
            get { return this.Id.ToString(); }
        }

        public string FullName
        {
            // Start 3 and End 7 give "3 - 7", and this is built even while an end is still -1.
            get { return String.Format("{0} - {1}", this.Start, this.End ); }
        }

        public MemberType Type { get; set; }
        public Section Section { get; set; }

        public List<int> DLoads { get; set; }

        public double Width
        {
            get { return 3.0; }
        }
        #endregion
        #region methods

        public override object Clone()
        {
            // Built through the parameterless constructor and auto-properties, so no
            // PropertyChanged is raised and Selected starts false on the copy. The section is
            // copied through its own Clone, and DLoads into a new list, so edits to the copy do
            // not reach the original.
            return new Beam
            {
                Id = Id,
                Start = Start,
                End = End,
                Type = Type,
                Section = (Section)Section.Clone(),
                DLoads = DLoads != null ? new List<int>(DLoads) : new List<int>()
            };
        }

        public string GetName(string Separator = ",")
        {
            // Example: Start 3, End 7 and the default separator give "3 , 7", with spaces around
            // the separator; an end of -1 gives an empty string.
            if (Start >= 0 && End >= 0)
            {
                return String.Format("{0} {1} {2}", Start, Separator, End);
            }

            return String.Empty;
        }

        #endregion
    }
}
