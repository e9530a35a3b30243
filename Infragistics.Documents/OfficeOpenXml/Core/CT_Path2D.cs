/*
 * One path: an ordered list of commands plus an optional width, height, fill mode, and stroke and
 * extrusion flags.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Path2D
    {
        #region Properties

        /// <summary>
        /// Commands keep their insertion order; the list is created eagerly with no setter, so it
        /// is never null.
        /// </summary>
        private List<IPath2DCommand> _commands = new List<IPath2DCommand>();
        public List<IPath2DCommand> Commands
        {
            get { return _commands; }
        }

        public ST_PositiveCoordinate? W { get; set; }

        public ST_PositiveCoordinate? H { get; set; }

        public ST_PathFillMode? Fill { get; set; }
        
        /// <summary>
        /// Nullable bools tell an unset flag apart from an explicit false.
        /// </summary>
        public bool? Stroke { get; set; }
        
        public bool? ExtrusionOk { get; set; }
        
        #endregion Properties
    }
}
