using MathLib.Geom;
using TP_Models.Loads;
using TP_Models.Structural;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Controls.Draw
{
    /// <summary>
    /// Builds the loads of a truss as the canvas draws them and the analysis reads them: every load point starts
    /// on the chord (Start) and its arrow tail (End) stands above it for a downward load, below it for an upward one.
    /// </summary>
    public class DLoadCreator
    {
        /// <summary>
        /// This is fixed when the creator is built, so a truss of another size needs a new creator.
        /// </summary>
        private readonly double m_ArrowHeight;

        /// <param name="height">Truss height, in internal units</param>
        /// <param name="length">Truss length, in internal units</param>
        public DLoadCreator(double height, double length)
        {
            // The arrow height comes from the truss size, so arrows scale with the drawing.
            m_ArrowHeight = Geometry.GetLoadsHeight(height, length);
        }

        /// <summary>
        /// A distributed load along the upper chord, from its start to its end node, through its top node if it has one.
        /// </summary>
        public DLoad addDLoadToChord(LoadTypes type, double value, Node start, Node end, Node load)
        {
            DLoad dLoad = new DLoad { Type = type, Load = value, Chord = MemberType.UPPER_CHORD };
            dLoad.Loads.Add(CreateCLoad(start, type, value));
            // Without a top node the load has only two points, start and end.
            if (load != null)
            {
                dLoad.Loads.Add(CreateCLoad(load, type, value));
            }
            dLoad.Loads.Add(CreateCLoad(end, type, value));
            return dLoad;
        }

        /// <summary>
        /// Moves the load points by (dx, dy) and gives them the load's current value.
        /// </summary>
        public void MoveDLoad(DLoad load, double dx, double dy)
        {
            // Start is moved in place. End is rebuilt from the moved start and the load's current
            // value, so a change of sign moves the tail to the other side.
            foreach (CLoad point in load.Loads)
            {
                point.Start.X += dx;
                point.Start.Y += dy;
                point.Load = load.Load;
                point.End = ArrowTail(point.Start, load.Load);
            }
        }

        /// <summary>
        /// A load on a node.
        /// </summary>
        public CLoad CreateCLoad(Node node, LoadTypes type, double value)
        {
            // Start is a new Node, so moving the load never moves the truss node it was made from.
            return new CLoad
            {
                NodeId = node.Id,
                Start = new Node(node.X, node.Y) { Id = node.Id },
                End = ArrowTail(node, value),
                Load = value,
                Type = type
            };
        }

        private Node ArrowTail(Node start, double value)
        {
            // A zero value takes the same side as a positive one. With arrow height 2 and value
            // -5, the tail sits at y - 2.
            return new Node(start.X, start.Y + (value >= 0 ? m_ArrowHeight : -m_ArrowHeight));
        }
    }
}
