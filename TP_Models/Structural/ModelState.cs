/*
 * Holds a model's analysis and editing status flags and serializes them under a ModelStateVersion
 * key. Only Dirty and Solved raise change notifications. SolveOk, Optimized, AdvancedOpt and
 * GeomChk are plain auto-properties, so bound views are not told when they change.
 */
using System;
using System.Runtime.Serialization;

using GalaSoft.MvvmLight;

using TP_Models.CustomExceptions;


namespace TP_Models.Structural
{
    [Serializable]
    public class ModelState : ObservableObject, ISerializable
    {
        #region fields

        private string m_Version = "1.0";
        private bool m_Dirty = false;
        private bool m_Solved = false;

        #endregion
        #region constructors + serialization

        public ModelState()
        {
            Solved = false;
            // A new model starts dirty with geometry checking on, and with none of the solve or
            // optimization flags set.
            Dirty = true;
            SolveOk = false;
            Optimized = false;
            AdvancedOpt = false;
            GeomChk = true;
        }

        // Serialization constructor
        protected ModelState(SerializationInfo info, StreamingContext context)
        {
            // No constructor body runs before this one. If the stored version sorts before "1.0",
            // every flag stays false, including Dirty and GeomChk, unlike in a freshly built
            // state.
            string version = info.GetString("ModelStateVersion");

            // Check file version
            if (String.Compare(version, m_Version) > 0)
            {
                throw new FileVersionException("Invalid file version!");
            }

            // Begin deserialzation  
            if (String.Compare(version, m_Version) >= 0)
            {
                Solved = info.GetBoolean("Solved");
                Dirty = info.GetBoolean("Dirty");
                SolveOk = info.GetBoolean("SolveOk");
                Optimized = info.GetBoolean("Optimized");
                AdvancedOpt = info.GetBoolean("AdvancedOpt");
                GeomChk = info.GetBoolean("GeomChk");
            }
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes all six flags; these key names must stay identical to the ones read in the
            // serialization constructor.
            info.AddValue("ModelStateVersion", m_Version);
            info.AddValue("Solved", Solved);
            info.AddValue("Dirty", Dirty);
            info.AddValue("SolveOk", SolveOk);
            info.AddValue("Optimized", Optimized);
            info.AddValue("AdvancedOpt", AdvancedOpt);
            info.AddValue("GeomChk", GeomChk);
        }

        #endregion
        #region properties
        public bool Dirty 
        {
            get
            {
                return m_Dirty;
            }
            set
            {
                // Set stores the value and returns true only when it differs, so assigning the
                // same value raises nothing.
                if (Set(() => Dirty, ref m_Dirty, value))
                {
                    RaisePropertyChanged(() => Dirty);
                }
            }        
        }
        public bool Solved 
        {
            get
            {
                return m_Solved;
            }
            set
            {
                if (Set(() => Solved, ref m_Solved, value))
                {
                    RaisePropertyChanged(() => Solved);
                }
            }
        }
        public bool SolveOk { get; set; }
        public bool Optimized { get; set; }
        public bool AdvancedOpt { get; set; }
        public bool GeomChk { get; set; }
        #endregion

    }
}
