/*
 * Holds a concentrated load tied to a start node, an end node, a node id and an axis, on top of
 * the value, type and direction kept by LoadBase. The default constructor tags it as a CON_LOAD
 * element. Binary serialization first lets LoadBase read or write its part, then handles this
 * level under its own "CLoadVersion" key. Clone builds a new load that gets its own node copies.
 */
using System;
using System.Runtime.Serialization;
using TP_Models.Structural;
using TP_Models.CustomExceptions;
using Elements = TP_Common.Enums.AppTypes.Elements;
using LoadTypes = TP_Common.Enums.AppTypes.LoadTypes;
using Axis = TP_Common.Enums.AppTypes.Axis;
using LoadDirection = TP_Common.Enums.AppTypes.LoadDirection;

namespace TP_Models.Loads
{
    /// <summary>
    /// Brace elemanları için yük sınıfı
    /// </summary>
    [Serializable()]
    public class CLoad : LoadBase
    {
        /// <summary>
        /// Yükün uygulandığı düğüm
        /// </summary>
        public Node Start { get; set; }

        /// <summary>
        /// Yükün uygulandığı düğüm
        /// </summary>
        public Node End { get; set; }

        /// <summary>
        /// Yükün uygulandığı düğümün Id'si
        /// </summary>
        public int NodeId { get; set; }

        /// <summary>
        /// Yükün uygulandığı eksen
        /// </summary>
        public Axis Axis { get; set; }

        /// <summary>
        /// Model dosya versiyonu
        /// </summary>
        private string m_Version = "1.0";

        /// <summary>
        /// Varsayılan yapıcı
        /// </summary>
        public CLoad()
            : base(Elements.CON_LOAD)
        {
            // Id and NodeId start at -1 until they are assigned.
            Id = -1;
            // Start and End get fresh Node objects, so neither is null on a new load.
            Start = new Node();
            End = new Node();
            NodeId = -1;
            // Load, Type and Direction repeat the values LoadBase's constructor has already set,
            // so they stay the same while the base defaults do.
            Load = 0;
            Type = LoadTypes.Concentrated;
            Axis = Axis.None;
            Direction = LoadDirection.GLOBAL;
        }

        // For serialization
        protected CLoad(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // This runs after the LoadBase constructor has read its own keys. GetString throws if
            // the stream has no "CLoadVersion" entry.
            var version = info.GetString("CLoadVersion");
            // Versions are compared as strings. A stored "1.1" sorts after "1.0" and throws, so
            // data from a newer format is rejected before any field is read.
            if (string.Compare(version, m_Version) > 0)
            {
                throw new FileVersionException("Invalid file version!");
            }
            // After the check above, only a stored version equal to "1.0" reaches this block. An
            // older string leaves Start and End null, NodeId at 0 and Axis at its zero value.
            if (string.Compare(version, m_Version) >= 0)
            {
                Start = (Node)info.GetValue("Start", typeof(Node));
                End = (Node)info.GetValue("End", typeof(Node));
                NodeId = info.GetInt32("NodeId");
                Axis = (Axis)info.GetValue("Axis", typeof(Axis));
                // A reloaded load always starts unselected.
                Selected = false;
            }
        }

        // For serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Lets the base levels add their keys to the same SerializationInfo. Each level writes
            // a differently named version key, so each level is checked on its own when the data
            // is read back.
            base.GetObjectData(info, context);

            // Add Model File Version
            info.AddValue("CLoadVersion", m_Version);
            info.AddValue("Start", Start);
            info.AddValue("End", End);
            info.AddValue("NodeId", NodeId);
            info.AddValue("Axis", Axis);
        }

        /// <summary>
        /// Klon metodu
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Element comes from the default constructor as CON_LOAD. Start and End go through
            // Node.Clone instead of being shared by reference.
            return new CLoad
            {
                Id = Id,
                Start = (Node)Start.Clone(),
                End = (Node)End.Clone(),
                NodeId = NodeId,
                Load = Load,
                Type = Type,
                Axis = Axis,
                Direction = Direction
            };
        }
    }
}
