/*
 * Provides the common base for model elements. Each object gets an integer Id, Selected and Valid
 * flags with MvvmLight change notification, and a RequiresUpdate flag that is set whenever the
 * object raises PropertyChanged. It also supplies versioned binary serialization, which derived
 * classes extend by chaining to the protected constructor and to GetObjectData. Each level of the
 * hierarchy writes and checks its own version key, so data written by a newer version is rejected
 * before any of its fields are read.
 */
using System;
using System.Runtime.Serialization;

using GalaSoft.MvvmLight;

namespace TP_Models
{
    /*
     * Base class for all structural and other elements
     * */
    [Serializable]
    public class ModelBase : ObservableObject, ICloneable, ISerializable
    {
        #region fields

        private string m_Version = "1.0";
        private bool m_Selected;
        private bool m_Valid;

        #endregion
        #region constructors + serialization

        public ModelBase()
        {
            // -1 marks an object with no assigned Id yet; Node checks Id >= 0 before broadcasting
            // a change.
            Id = -1;

            /* Kriticne promene u objektima, 
             * informacije o neophodnosti novog 
             * racunanja strukture */
            this.PropertyChanged += (s, e) =>
            {
                // Every notification, including a change of Selected or Valid, marks the object
                // for recalculation; nothing here resets the flag.
                RequiresUpdate = true; // invalidate
            };
        }

        public ModelBase( int id )
        {
            Id = id;

            /* Kriticne promene u objektima, 
             * informacije o neophodnosti novog 
             * racunanja strukture */
            this.PropertyChanged += (s, e) =>
            {
                RequiresUpdate = true; // invalidate
            };
        }
        // Serialization constructor
        protected ModelBase(SerializationInfo info, StreamingContext context)
        {
            // String.Compare orders the versions as text: a stored "2.0" sorts after "1.0" and is
            // refused, "1.0" is read, and an older string such as "0.9" passes both checks and
            // leaves Id at 0.
            string version = info.GetString("ModelBaseVersion");

            // Check file version
            if (String.Compare(version, m_Version) > 0)
            {
                throw new CustomExceptions.FileVersionException("Invalid file version!");
            }

            // Begin deserialzation  
            if (String.Compare(version, m_Version) >= 0)
            {
                // Deserialization
                Id = info.GetInt32("Id");
                // Selection is never restored from a file; the field is already false, so neither
                // PropertyChanged nor SelectedChanged fires here.
                Selected = false;
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ModelBaseVersion", m_Version);
            info.AddValue("Id", Id);
        }

        #endregion
        #region properties

        public int Id { get; set; }
        
        public string ValidationError { get; set; }
        public bool Selected
        {
            get { return m_Selected; }
            set
            {
                if (Set(() => Selected, ref m_Selected, value))
                {
                    // Set has already stored the new value; SelectedChanged then receives the
                    // sender and the new state.
                    RaisePropertyChanged(() => Selected);

                    if (SelectedChanged != null)
                    {
                        SelectedChanged(this, m_Selected);
                    }
                }
            }
        }
        public bool Valid
        {
            get { return m_Valid; }
            set
            {
                if (Set(() => Valid, ref m_Valid, value))
                {
                    RaisePropertyChanged(() => Valid);
                }
            }
        }
        
        public bool RequiresUpdate { get; set; }

        #endregion
        #region methods

        /// <summary>
        /// Returns true; nothing here updates Valid or ValidationError from the result.
        /// </summary>
        public virtual bool Validate()
        {
            return true;
        }

        public virtual object Clone()
        {
            // Shallow copy: reference members and event subscriptions are shared with the
            // original, which is why the derived classes override it with explicit copies.
            return this.MemberwiseClone();
        }

        #endregion
        #region events

        public event SelectedEventHandler SelectedChanged;

        #endregion
    }
}
