/*
 * Base for load models. It keeps the element kind a load belongs to, a load value, a load type and
 * a direction, and reports a fixed width. Only the two constructors set Element, since its setter
 * is private. Derived loads chain to both constructors, and GetObjectData writes these fields plus
 * a "LoadBaseVersion" key before the derived class adds its own.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Elements = TP_Common.Enums.AppTypes.Elements;
using LoadTypes = TP_Common.Enums.AppTypes.LoadTypes;
using LoadDirection = TP_Common.Enums.AppTypes.LoadDirection;

namespace TP_Models.Loads
{
    /// <summary>
    /// Yüklerin temel sınıfı
    /// </summary>
    public class LoadBase : ModelBase
    {
        /// <summary>
        /// Yükün uygulandığı eleman tipi
        /// </summary>
        public Elements Element { get; private set; }

        /// <summary>
        /// Yük
        /// </summary>
        public double Load { get; set; }

        /// <summary>
        /// Yük tipi
        /// </summary>
        public LoadTypes Type { get; set; }

        /// <summary>
        /// Yükün yönü
        /// </summary>
        public LoadDirection Direction { get; set; }

        /// <summary>
        /// Yükleme Genişliği
        /// </summary>
        public double Width { get { return 2.0; } }

        /// <summary>
        /// Model dosya versiyonu
        /// </summary>
        private string m_Version = "1.0";

        //Temel constuctor
        public LoadBase(Elements element)
        {
            // Derived classes pass their kind here: CON_LOAD from CLoad and DIS_LOAD from DLoad.
            // The other three values start at 0.0, Concentrated and GLOBAL.
            Element = element;
            Load = 0.0;
            Type = LoadTypes.Concentrated;
            Direction = LoadDirection.GLOBAL;
        }

        // For serialization
        protected LoadBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetString throws if the stream has no such key, so data saved without this level
            // cannot be read back.
            var version = info.GetString("LoadBaseVersion");
            // This is a string comparison. A stored "1.1" sorts after "1.0" and throws, which also
            // aborts the derived constructor before it reads anything.
            if (string.Compare(version, m_Version) > 0)
            {
                throw new CustomExceptions.FileVersionException("Invalid file version!");
            }
            // Only equal versions get here. An older one leaves Element, Load, Type and Direction
            // at their type defaults, not at the values the other constructor would set.
            if (string.Compare(version, m_Version) >= 0)
            {
                Element = (Elements)info.GetValue("Element", typeof(Elements));
                Load = info.GetDouble("Load");
                Type = (LoadTypes)info.GetValue("Type", typeof(LoadTypes));
                Direction = (LoadDirection)info.GetValue("Direction", typeof(LoadDirection));
                Selected = false;
            }
        }

        // For serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // ModelBase writes its part first. Width is not written, since it has no backing field
            // and always returns 2.0.
            base.GetObjectData(info, context);

            // Add Model File Version
            info.AddValue("LoadBaseVersion", m_Version);

            info.AddValue("Element", Element);
            info.AddValue("Load", Load);
            info.AddValue("Type", Type);
            info.AddValue("Direction", Direction);
        }
    }
}
