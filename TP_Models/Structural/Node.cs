/*
 * Represents a structural point with coordinates X and Y, a point type, a location member type,
 * integer lists for attached beams and loads, and drawing and support flags. Its lateral stability
 * flag follows a rule: a point whose type is neither NODE nor STRAIGHT cannot be set to false.
 * Each accepted change on a point with an assigned Id is broadcast as a NodeLateralChangedMsg
 * through the MvvmLight messenger. SetLateralState also forces the flag on for three joint types,
 * and it can update the flag without broadcasting. Serialization chains to ModelBase under a
 * NodeVersion key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;

using static TP_Common.Enums.AppTypes;
using TP_Models.CustomExceptions;
using TP_Models.Messages;

namespace TP_Models.Structural
{
/*
 * Structural point model class
 * */

    [Serializable]
    public class Node : ModelBase
    {
        #region ElementBase

        public Elements Element { get { return Elements.POINT; } }
        
        #endregion

        #region fields

        private string m_Version = "1.0";

        /// <summary>
        /// The serialization constructor and the silent path of SetLateralState write this
        /// directly, bypassing the setter's rule and message.
        /// </summary>
        private bool m_IsLateral = false;

        #endregion

        #region constructors + serialization

        public Node()
        {
            Id = -1;
            Type = PointTypes.NODE;
            LocationType = MemberType.CHORD;
            X = 0.0;
            Y = 0.0;
            AttachedBeams = new List<int>();
            CLoads = new List<int>();
            // New points are drawn and are not supports, and IsLateral starts false whatever Type
            // is given.
            Draw = true;
        }

        public Node(double x, double y, PointTypes type = PointTypes.NODE, MemberType locationType = MemberType.CHORD)
        {
            Id = -1;
            Type = type;
            LocationType = locationType;
            X = x;
            Y = y;
            AttachedBeams = new List<int>();
            CLoads = new List<int>();
            Draw = true;
        }

        // Serialization constructor
        protected Node(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            string version = info.GetString("NodeVersion");

            // Check file version
            if (String.Compare(version, m_Version) > 0)
            {
                throw new FileVersionException("Invalid file version!");
            }

            // Begin deserialzation  
            if (String.Compare(version, m_Version) >= 0)
            {
                // If NodeVersion sorts before "1.0", no Node field is read: the coordinates stay
                // 0, the lists stay null, and Draw stays false.
                Type = (PointTypes)info.GetValue("Type", typeof(PointTypes));
                LocationType = (MemberType)info.GetValue("LocationType", typeof(MemberType));
                X = info.GetDouble("X");
                Y = info.GetDouble("Y");
                AttachedBeams = (List<int>)info.GetValue("AttachedBeams", typeof(List<int>));
                CLoads = (List< int >)info.GetValue("CLoads", typeof(List<int>));
                Draw = info.GetBoolean("Draw");
                IsSupport = info.GetBoolean("IsSupport");
                
                // The stored value goes straight into the field, so it is not checked against Type
                // and no message is sent on load.
                m_IsLateral = info.GetBoolean("IsLateral");

                Selected = false;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("NodeVersion", m_Version);
            info.AddValue("Type", Type);
            info.AddValue("LocationType", LocationType);
            info.AddValue("X", X);
            info.AddValue("Y", Y);
            info.AddValue("AttachedBeams", AttachedBeams);
            info.AddValue("CLoads", CLoads);
            info.AddValue("Draw", Draw);
            info.AddValue("IsSupport", IsSupport);
            
            info.AddValue("IsLateral", IsLateral);
        }

        #endregion
        #region properties

        public PointTypes Type { get; set; }
        public MemberType LocationType { get; set; }

        public double X { get; set; }
        public double Y { get; set; }

        public List<int> AttachedBeams { get; set; }
        public List<int> CLoads { get; set; }

        public string Name
        {
            get { return this.Id.ToString(); }
        }

        public bool Draw { get; set; }
        public bool IsSupport { get; set; }

        /* Lateral uniform stability condition */
        public bool IsLateral
        {
            get { return m_IsLateral; }
            set
            {
                /* Enforce lateral constraint for:
                 * - all points attached to a single member,
                 * - end points also connected with diagonal bracing */
                if((Type != PointTypes.NODE) && (Type != PointTypes.STRAIGHT) && (!value))
                {
                    // Refusal: for any type other than NODE or STRAIGHT, false is dropped. The
                    // notification makes bound controls reread the unchanged field; for example, a
                    // QUADWAY point set to false keeps its stored value.
                    RaisePropertyChanged(() => IsLateral);
                    return;
                }

                if (Set(() => IsLateral, ref m_IsLateral, value))
                {
                    RaisePropertyChanged(() => IsLateral);

                    // A point still at Id -1 changes silently; only numbered points are broadcast.
                    if (Id >= 0)
                    {
                        Messenger.Default.Send<NodeLateralChangedMsg>(new Messages.NodeLateralChangedMsg(Id, m_IsLateral));
                    }
                }
            }
        }

        public double Radius
        {
            get { return 5.0; }
        }
        
        #endregion
        #region methods

        public override object Clone()
        {
            // Initializer order matters. Type is set before IsLateral, so the setter applies the
            // copy's own type rule. Id is set last, so the IsLateral assignment happens while Id
            // is -1 and sends no message. Both lists are copied into new lists, and Selected is
            // not copied.
            return new Node
            {
                X = this.X,
                Y = this.Y,
                Type = this.Type,
                LocationType = this.LocationType,
                CLoads = new List<int>(this.CLoads),
                AttachedBeams = new List<int>(this.AttachedBeams),

                Draw = this.Draw,
                IsSupport = this.IsSupport,
                IsLateral = this.IsLateral,

                Id = this.Id
            };
        }

        /* set 'silent' to true if using RaisePropertyChanged 
         * on these properties, instead of setting a new value to it! */
        public void SetLateralState(bool isLateral, bool silent = false)
        {
            // Ad 1) Special cases (quad joint, single or diagonal member always have lateral stability constrain)
            if(Type == PointTypes.QUADWAY ||
                Type == PointTypes.SINGLEMEMBER ||
                Type == PointTypes.DIAGONALMEMBER)
            {
                // For these three types, any requested value becomes true before either path below
                // runs.
                isLateral = true;
            }

            if(silent)
            {
                // Silent path: stores the value directly and always raises a notification, even
                // when nothing changed. It applies no type rule beyond the one above and sends no
                // NodeLateralChangedMsg.
                m_IsLateral = isLateral;
                RaisePropertyChanged(() => IsLateral);
            }
            else
            {
                // Normal path: goes through the setter, so the refusal rule applies and a real
                // change on a point with Id >= 0 is broadcast.
                IsLateral = isLateral;
            }      
        }

        #endregion
    }
}
