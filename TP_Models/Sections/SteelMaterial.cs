/*
 * Holds the steel constants E, v, rho and a. The setters for E, v and rho go through ModelBase.Set
 * and raise a change notification only when Set returns true. a can only be set inside the class.
 * Values are saved under "SteelMaterialVersion" after ModelBase's own part and restored by the
 * protected constructor.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using Exc = TP_Models.CustomExceptions;

namespace TP_Models.Sections
{
    [Serializable()]
    public class SteelMaterial : ModelBase
    {
        #region Base

        /// <summary>
        /// Young modulus - steel elasticity
        /// </summary>
        private double m_E;
        public double E
        {
            get => this.m_E;
            set
            {
                // The change notification for E fires only when Set reports true. v and rho follow
                // the same pattern with their own names.
                if (this.Set("E", ref this.m_E, value))
                {
                    this.RaisePropertyChanged(() => this.E);
                }
            }
        }

        /// <summary>
        /// Poisson's ratio v
        /// </summary>
        private double m_v;
        public double v
        {
            get => this.m_v;
            set
            {
                if (this.Set("v", ref this.m_v, value))
                {
                    this.RaisePropertyChanged(() => this.v);
                }
            }
        }

        /// <summary>
        /// Specific weight [kg/m3]
        /// </summary>
        private double m_rho;
        public double rho
        {
            get => this.m_rho;
            set
            {
                if (this.Set("rho", ref this.m_rho, value))
                {
                    this.RaisePropertyChanged(() => this.rho);
                }
            }
        }

        /// <summary>
        /// Coefficient of the linear thermal expansion
        /// </summary>
        public double a
        {
            get;
            private set;
        }

        private string m_Version = "1.0";
        #endregion

        public SteelMaterial() : base()
        {
            // Defaults are written straight to the backing fields, so no change notification is
            // raised while constructing. a has no backing field, so it goes through its private
            // setter.
            this.m_E = 210000;
            this.m_v = 0.3;
            this.m_rho = 7850;
            this.a = 1.2E-5;
        }

        #region Serialization

        protected SteelMaterial(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            string strFileVersion = info.GetString("SteelMaterialVersion");

            if (String.Compare(strFileVersion, m_Version) > 0)
            {
                throw new Exc.FileVersionException("Invalid file version!");
            }
            else if (String.Compare(strFileVersion, m_Version) >= 0)
            {
                // Loading goes through the public setters, so Set and RaisePropertyChanged run for
                // each loaded value, unlike in the parameterless constructor.
                this.E = info.GetDouble("E");
                this.v = info.GetDouble("v");
                this.rho = info.GetDouble("rho");
                this.a = info.GetDouble("a");
                // Selected is cleared so a loaded material does not come back selected.
                this.Selected = false;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("SteelMaterialVersion", m_Version);

            info.AddValue("E", this.E);
            info.AddValue("v", this.v);
            info.AddValue("rho", this.rho);
            info.AddValue("a", this.a);
        }
        #endregion

        public override object Clone()
        {
            // Clone also uses the setters, including the private setter of a, which is reachable
            // because this code is inside the class.
            return new SteelMaterial
            {
                E = this.E,
                v = this.v,
                rho = this.rho,
                a = this.a
            };
        }
    }
}
