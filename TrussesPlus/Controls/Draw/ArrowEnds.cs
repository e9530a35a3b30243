using System;

namespace TrussesPlus.Controls.Draw
{
    /// <summary>
    /// Defines the supported part of an arrow line that will be drawn with an arrow head.
    /// </summary>
    [Flags]
    public enum ArrowEnds
    {
        /// <summary>
        /// No arrow head will be drawn.
        /// </summary>
        None = 0,
        /// <summary>
        /// Arrow head will be drawn on the start of the line.
        /// </summary>
        Start = 1,
        /// <summary>
        /// Arrow head will be drawn on the end of the line.
        /// </summary>
        End = 2,
        /// <summary>
        /// Arrow head will be drawn on both ends of the line.
        /// </summary>
        Both = 3
    }
}
