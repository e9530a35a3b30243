/*
 * Represents a named numeric safety factor whose setter accepts only values from 0 to 2. It also
 * supplies a shared static list of ten preset factors. Serialization extends ModelBase under a
 * SafetyFactorVersion key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using GalaSoft.MvvmLight;

using TP_Common.Enums;
using TP_Models.CustomExceptions;

namespace TP_Models.Structural
{
       [Serializable]
    public class SafetyFactor : ModelBase
    {
        #region fields

        private string m_Version = "1.0";
        private double m_Value;

        #endregion

        #region constructors + serialization

        public SafetyFactor()
        {
            Name = String.Empty;
            // Written to the field rather than through Value, so no notification is raised for the
            // initial 0.
            m_Value = 0.0;
        }

        // Serialization constructor
        protected SafetyFactor(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            string version = info.GetString("SafetyFactorVersion");

            // Check file version
            if (String.Compare(version, m_Version) > 0)
            {
                throw new FileVersionException("Invalid file version!");
            }

            // Begin deserialzation  
            if (String.Compare(version, m_Version) >= 0)
            {
                Name = info.GetString("Name");
                // Goes through the setter, so a stored value outside 0 to 2 is dropped and the
                // factor stays at 0.
                Value = info.GetDouble("Value");
                
                Selected = false;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("SafetyFactorVersion", m_Version);
            info.AddValue("Name", Name);
            info.AddValue("Value", Value);
        }

        #endregion
        #region properties
        public string Name { get; set; }
        public double Value 
        {
            get { return m_Value; }
            set
            {
                // Range is 0 to 2 inclusive: 1.35 is stored, while 2.5 or -0.1 leaves the previous
                // value in place.
                if (value >= 0.0 && value <= 2.0)
                {
                    if (Set(() => Value, ref m_Value, value))
                    {
                        RaisePropertyChanged(() => Value);
                    }
                }
                else
                {
                    /* Force ui to display correct value */
                    RaisePropertyChanged(() => Value);
                }
            }
        }
        #endregion
        #region methods

        public override object Clone()
        {
            // Copies only Id, Name and Value; Value passes the setter's range check again, and
            // Selected starts false on the copy.
            return new SafetyFactor
            {
                Id = Id,
                Name = Name,
                Value = Value
            };
        }

        public override bool Validate()
        {
            // Checks against the DEF_MAX_FACTOR constant, a separate bound from the setter's fixed
            // 2. Inside this class the simple name Defaults resolves to the static list below, so
            // the namespace-qualified name is required.
            if (m_Value < 0.0 || m_Value > TP_Common.Enums.Defaults.DEF_MAX_FACTOR)
            {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Ten presets with Ids 1 to 10, all within the setter's range. The list and its entries
        /// are single shared instances, so a change made through any reference is seen by every
        /// user; Clone gives an independent copy.
        /// </summary>
        public static List<SafetyFactor> Defaults = new List<SafetyFactor>
        {
            new SafetyFactor { Id = 1, Name = "gQ", Value = 1.5 },
            new SafetyFactor { Id = 2, Name = "gGMax", Value = 1.35 },
            new SafetyFactor { Id = 3, Name = "gGMin", Value = 1.0 },
            new SafetyFactor { Id = 4, Name = "VC0", Value = 0.7 },
            new SafetyFactor { Id = 5, Name = "WC0", Value = 0.6 },
            new SafetyFactor { Id = 6, Name = "SC0", Value = 0.5 },
            new SafetyFactor { Id = 7, Name = "gM0", Value = 1.0 },
            new SafetyFactor { Id = 8, Name = "gM1", Value = 1.0 },
            new SafetyFactor { Id = 9, Name = "gM2", Value = 1.25 },
            new SafetyFactor { Id = 10, Name = "k", Value = 1.0 }
        };
    }

}
