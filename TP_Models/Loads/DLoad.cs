/*
 * Represents a distributed load as a list of CLoad point loads plus an axis and a chord member
 * type, layered on LoadBase's value, type and direction. The default constructor tags the element
 * as DIS_LOAD and starts with an empty load list. Serialization stores the list as one value, so
 * each CLoad in it goes through its own versioned GetObjectData and constructor. Clone copies the
 * scalar values and clones every contained CLoad.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TP_Models.CustomExceptions;
using Elements = TP_Common.Enums.AppTypes.Elements;
using Axis = TP_Common.Enums.AppTypes.Axis;
using MemberType = TP_Common.Enums.AppTypes.MemberType;

namespace TP_Models.Loads
{
    /// <summary>
    /// Diyagonal için yük sınıfı
    /// </summary>
    [Serializable()]
    public class DLoad : LoadBase
    {
        /// <summary>
        /// Yükler
        /// </summary>
        public List<CLoad> Loads { get; set; }

        /// <summary>
        /// Yükün uygulandığı eksen
        /// </summary>
        public Axis Axis { get; set; }

        /// <summary>
        /// Eleman Tipi
        /// </summary>
        public MemberType Chord { get; set; }

        /// <summary>
        /// Model dosya versiyonu
        /// </summary>
        private string m_Version = "1.0";

        /// <summary>
        /// Varsayılan konsturktör
        /// </summary>
        public DLoad()
            : base(Elements.DIS_LOAD)
        {
            // Id starts at -1 until assigned. The empty list lets point loads be added at once and
            // gives Clone something to append to.
            Id = -1;
            Loads = new List<CLoad>();
            Axis = Axis.None;
            Chord = MemberType.None;
        }

        // For serialization
        protected DLoad(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // LoadBase has already read its keys by this point. This checks only the DLoad level's
            // own version string.
            var version = info.GetString("DLoadVersion");
            if (string.Compare(version, m_Version) > 0)
            {
                throw new FileVersionException("Invalid file version!");
            }
            // Only a stored "1.0" gets here, because a later string threw above. An earlier one
            // leaves Loads null and Axis and Chord at their zero enum values.
            if (string.Compare(version, m_Version) >= 0)
            {
                Axis = (Axis)info.GetValue("Axis", typeof(Axis));
                Chord = (MemberType)info.GetValue("Chord", typeof(MemberType));
                // Each CLoad in the list runs its own deserialization constructor. A newer CLoad
                // version inside the list therefore also aborts reading this load.
                Loads = (List<CLoad>)info.GetValue("Loads", typeof(List<CLoad>));
                Selected = false;
            }
        }

        // For serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base levels write first, then this level adds "DLoadVersion" and its three values.
            base.GetObjectData(info, context);

            // Add Model File Version
            info.AddValue("DLoadVersion", m_Version);

            info.AddValue("Axis", Axis);
            info.AddValue("Chord", Chord);
            info.AddValue("Loads", Loads);
        }

        /// <summary>
        /// Klon metodu
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Element is DIS_LOAD from the default constructor, which also supplies the empty list
            // filled below.
            DLoad load = new DLoad
            {
                Id = Id,
                Load = Load,
                Type = Type,
                Axis = Axis,
                Direction = Direction,
                Chord = Chord,
            };
            foreach (var c_Load in Loads)
            {
                // The clone holds new CLoad objects made by CLoad.Clone rather than the source's
                // own instances.
                load.Loads.Add((CLoad)c_Load.Clone());
            }
            return load;
        }
    }
}
