/*
 * Stores one load combination: a name, a type string, a flag, the G, Q, W and Sn values,
 * factor-set and id-set names, an exclusion flag, and the Effort, Displacement and Reaction result
 * lists it owns. The default constructor leaves the strings empty and the lists empty but not
 * null. Binary serialization lets ModelBase handle its own part first, then writes and reads these
 * values under fixed keys guarded by a "CombinationVersion" string. Clone returns a new
 * combination whose lists hold newly built result entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TP_Models.CustomExceptions;
using TP_Models.Results.Combinations;

namespace TP_Models.Loads
{
    /// <summary>
    /// Kombinasyon sınıfı
    /// </summary>
    [Serializable()]
    public class Combination : ModelBase
    {
        /// <summary>
        /// Kombinasyon Adı
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Tipi
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Tipi
        /// </summary>
        public int Flag { get; set; }

        /// <summary>
        /// Ölü Yük (G)
        /// </summary>
        public double G { get; set; }

        /// <summary>
        /// Hareketli Yük (Q)
        /// </summary>
        public double Q { get; set; }

        /// <summary>
        /// Rüzgar Yükü (W)
        /// </summary>
        public double W { get; set; }

        /// <summary>
        /// Deprem Yükü (S)
        /// </summary>
        public double Sn { get; set; }

        /// <summary>
        /// Katsayı Seti
        /// </summary>
        public string FactorsName { get; set; }

        /// <summary>
        /// ID Seti Adı
        /// </summary>
        public string IdName { get; set; }

        /// <summary>
        /// Dahil edilmeyecek mi?
        /// </summary>
        public bool Exclude { get; set; }

        /// <summary>
        /// İç Kuvvetler
        /// </summary>
        public List<Effort> Efforts { get; set; }

        /// <summary>
        /// Yerdeğiştirmeler
        /// </summary>
        public List<Displacement> Disps { get; set; }

        /// <summary>
        /// Tepkiler
        /// </summary>
        public List<Reaction> Reactions { get; set; }

        /// <summary>
        /// Model dosya versiyonu
        /// </summary>
        private string m_Version = "1.0";

        /// <summary>
        /// Varsayılan Constructor
        /// </summary>
        public Combination()
        {
            // Strings start empty, not null, and all four numeric values start at zero.
            Name = string.Empty;
            Type = string.Empty;
            Flag = 0;
            G = 0.0;
            Q = 0.0;
            W = 0.0;
            Sn = 0.0;
            FactorsName = string.Empty;
            IdName = string.Empty;
            // The three result lists are created here. Clone relies on them being non-null when it
            // adds entries to a new combination.
            Efforts = new List<Effort>();
            Disps = new List<Displacement>();
            Reactions = new List<Reaction>();
        }

        // For serialization
        protected Combination(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // This is read after ModelBase's constructor has taken its part. GetString throws if
            // the key is absent.
            var version = info.GetString("CombinationVersion");
            // The comparison is between strings. Any stored version that sorts after "1.0", such
            // as "1.1", is rejected with FileVersionException.
            if (string.Compare(version, m_Version) > 0)
            {
                throw new FileVersionException("Invalid file version!");
            }
            // Only a stored version equal to "1.0" gets here. An older string skips every read,
            // which leaves the strings and lists null rather than the empty values the default
            // constructor gives.
            if (string.Compare(version, m_Version) >= 0)
            {
                Name = info.GetString("Name");
                Type = info.GetString("Type");
                Flag = info.GetInt16("Flag");
                G = info.GetDouble("G");
                Q = info.GetDouble("Q");
                W = info.GetDouble("W");
                Sn = info.GetDouble("Sn");
                FactorsName = info.GetString("FactorsName");
                IdName = info.GetString("IdName");
                // A list saved as null comes back null from GetValue.
                Efforts = (List<Effort>)info.GetValue("Efforts", typeof(List<Effort>));
                Disps = (List<Displacement>)info.GetValue("Disps", typeof(List<Displacement>));
                Reactions = (List<Reaction>)info.GetValue("Reactions", typeof(List<Reaction>));
                Selected = false;
            }
        }

        // For serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // ModelBase adds its keys first into the same SerializationInfo. This level then adds
            // its own version key and fields.
            base.GetObjectData(info, context);

            // Add Model File Version
            info.AddValue("CombinationVersion", m_Version);

            info.AddValue("Name", Name);
            info.AddValue("Type", Type);
            info.AddValue("Flag", Flag);
            info.AddValue("G", G);
            info.AddValue("Q", Q);
            info.AddValue("W", W);
            info.AddValue("Sn", Sn);
            info.AddValue("FactorsName", FactorsName);
            info.AddValue("IdName", IdName);
            // The lists are added as objects, so the formatter also serializes every Effort,
            // Displacement and Reaction inside them. Each entry type must be serializable for
            // saving to succeed.
            info.AddValue("Efforts", Efforts);
            info.AddValue("Disps", Disps);
            info.AddValue("Reactions", Reactions);
        }

        /// <summary>
        /// Klon metodu
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Built through the default constructor, so the new combination already has three
            // empty lists to fill.
            Combination comb =
                new Combination
                {
                    Id = Id,
                    Name = Name,
                    Type = Type,
                    Flag = Flag,
                    G = G,
                    Q = Q,
                    W = W,
                    Sn = Sn,
                    FactorsName = FactorsName,
                    IdName = IdName,
                };
            // Each entry is rebuilt from its BeamId and Results. The clone's lists are therefore
            // separate List objects from the source's, while each Results value is passed on as it
            // is.
            foreach (var member in Efforts)
            {
                comb.Efforts.Add(new Effort(member.BeamId, member.Results));
            }
            // Displacements and reactions are rebuilt the same way, keyed by NodeId instead of
            // BeamId.
            foreach (var member in Disps)
            {
                comb.Disps.Add(new Displacement(member.NodeId, member.Results));
            }
            foreach (var member in Reactions)
            {
               comb.Reactions.Add(new Reaction(member.NodeId, member.Results));
            }

            return comb;
        }
    }
}
