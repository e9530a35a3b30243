/*
 * Groups the materials of one standard, identified by the number passed at construction. Name
 * prefixes that number with "S", so 2 gives "S2".
 */
using System.Collections.Generic;

using C = TP_Common.Enums;
using Exc = TP_Models.CustomExceptions;

namespace TP_Models.Sections
{
    public class SData : ModelBase
    {
        public string Name => $"S{this.iStandard}";

        /// <summary>
        /// EN 10025-2/3.13.5
        /// </summary>
        public int iStandard { get; private set; }

        public List<Material> Materials { get; set; }

        /// <summary>
        /// iStandard can only be set here, so an instance stays tied to one standard. Materials
        /// starts empty.
        /// </summary>
        public SData(int _iStandard)
        {
            this.iStandard = _iStandard;
            Materials = new List<Material>();
        }
    }
}
