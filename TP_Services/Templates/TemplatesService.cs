/*
 * Builds a planar truss Structure from a template kind and its dimensions. Create copies the
 * inputs into fields, adjusts the apex height m_D for the chosen template, and calls one of four
 * private generators. Each generator lays out bottom and top chord nodes, adds them to the
 * Structure, then joins them with chord and bracing beams. GetStartChordPoints spaces nodes along
 * a straight chord for every generator. The generators and InitModel read only the fields, so one
 * instance holds the inputs of one build at a time, and each generator writes its geometry flag
 * straight into m_GeomOK through its out parameter.
 */
using System;
using System.Collections.Generic;
using TP_Models;
using TP_Models.Structural;
using TP_Common.Enums;
using MathLib.Geom;
using MathLib.Tools;

namespace TP_Services.Templates
{
    using static TP_Common.Enums.AppTypes;

    public class TemplatesService : ITemplatesService
    {
        #region Input Variables
        /// <summary>
        /// Panel count. Type00 with an apex, Type01 lattice and Type03 split it per side with
        /// integer division, so an odd count loses a panel (5 gives 2 + 2).
        /// </summary>
        private int m_Panels;
        private double m_Height;		// in units of length (metres / inches)
        private double m_Length;		// in units of length (metres / inches)
        /// <summary>
        /// Panel spacing for Type01 without lattice, Type02 and Type03; Type00 ignores it and
        /// divides Length evenly, or the slope length by m_Panels / 2.
        /// </summary>
        private double m_PanelLength;	// in units of length (metres / inches)
        /// <summary>
        /// When positive it replaces the first panel spacing; in Type02 it also sets the half-panel
        /// inset at both ends. Zero means regular spacing.
        /// </summary>
        private double m_OuterPanelsLength;	// in units of length (metres / inches)
        /// <summary>
        /// Apex height. Create rewrites it per template before any generator or InitModel reads it;
        /// e.g. PRATT with Height 2 and D 2 becomes 3.
        /// </summary>
        private double m_D;             // metres or inches
        private bool m_Inverted;        // only relevant to type 01 and type 02+
        /// <summary>
        /// When set, every generator ends by adding one RESTRAIN_NODE at the midpoint of each upper
        /// chord segment; these nodes get no beams.
        /// </summary>
        private bool m_RestrainMidspan;
        /// <summary>
        /// Cleared by Create, then written through the generators' out parameter and read back by
        /// IsGeomOk.
        /// </summary>
        private bool m_GeomOK;
        #endregion

        /// <summary>
        /// Reports the flag from the latest Create call. Type00 and Type02 only ever set it true;
        /// Type01 and Type03 clear it when a computed node lands outside the span or on the wrong
        /// side of the apex.
        /// </summary>
        public bool IsGeomOk()
        {
            return m_GeomOK;
        }


        /// <summary>
        /// Any failure inside yields null instead of an exception, so callers must test the result.
        /// Node coordinates are built from the raw inputs; only the Structure's stored dimensions
        /// pass through Units.I2E in InitModel.
        /// </summary>
        public Structure Create(Templates template, int Panels, double Height, double Length,
                                double PanelLength, double OuterPanelsLength,
                                double D, bool Inverted, bool RestrainMidspan = false)
        {
            m_Panels = Panels;
            m_Height = Height;
            m_Length = Length;
            m_PanelLength = PanelLength;
            m_OuterPanelsLength = OuterPanelsLength;
            m_D = D;
            m_Inverted = Inverted;
            m_RestrainMidspan = RestrainMidspan;
            // Reset so the flag describes only this call.
            m_GeomOK = false;

            try
            {
                Structure Result;
                switch (template)
                {
                    // V_TRUSS has no apex, so D is zeroed and Type00 builds a flat bottom chord
                    // with top nodes at Height over each panel midpoint.
                    case Templates.V_TRUSS: // non-Lattice
                        m_D = 0;
                        Result = Type00(false, out m_GeomOK, template);
                        break;

                    // A_TRUSS lifts D to at least Height; Type00 then peaks the upper chord only
                    // if D ends up strictly above Height, otherwise it stays flat.
                    case Templates.A_TRUSS:
                        if (m_D < m_Height || m_D == 0)
                            m_D = m_Height;
                        Result = Type00(true, out m_GeomOK, template);
                        break;

                    // N_TRUSS forces D to Height, so Type01 gives a flat top chord at Height and
                    // the middle top node is a plain NODE.
                    case Templates.N_TRUSS: // non-Lattice
                        m_D = m_Height;
                        Result = Type01(false, out m_GeomOK, template);
                        break;

                    // Templates needing a real apex require D strictly above Height; D at or below
                    // Height, or zero, becomes Height + 1, e.g. Height 2 and D 1.5 give D 3.
                    case Templates.PRATT: // Flat-Lattice, Old style
                        if (m_D <= m_Height || m_D == 0)
                            m_D = m_Height + 1;
                        Result = Type01(false, out m_GeomOK, template);
                        break;

                    // Same D rule; lattice mode makes Type01 slope the bottom chord up to D −
                    // Height as well.
                    case Templates.PRATT_LATTICE: // Flat-lattice New Style
                        if (m_D <= m_Height || m_D == 0)
                            m_D = m_Height + 1;
                        Result = Type01(true, out m_GeomOK, template);
                        break;

                    // Same D rule; Type02 without plus gives a Warren web with half panels at each
                    // end.
                    case Templates.WARREN: // Pratt and Baltimore - Non-Lattice
                        if (m_D <= m_Height || m_D == 0)
                            m_D = m_Height + 1;
                        Result = Type02(false, out m_GeomOK, template);
                        break;

                    // Same D rule; Type03 builds the lattice Warren with a sloped lower chord.
                    case Templates.WARREN_LATTICE: // Pratt Lattice
                        if (m_D <= m_Height || m_D == 0)
                            m_D = m_Height + 1;
                        Result = Type03(out m_GeomOK, template);
                        break;

                    // Same D rule; Type02 with plus adds a vertical at each interior bottom node.
                    case Templates.WARREN_PLUS: //Baltimore Lattice
                        if (m_D <= m_Height || m_D == 0)
                            m_D = m_Height + 1;
                        Result = Type02(true, out m_GeomOK, template);
                        break;

                    // Any other template falls back to the flat V layout but, unlike V_TRUSS,
                    // keeps D as passed, and InitModel stores that value.
                    default:
                        Result = Type00(false, out m_GeomOK, template);
                        break;
                }

                // Both checks run on every generated structure before it is returned; an exception
                // thrown by them also becomes a null result.
                Result.CheckLaterals();
                Result.CheckBeamsToNodes();
                return Result;
            }
            catch
            {
                // Every exception from the generators or the checks ends here, and the partly
                // built structure is discarded.
                return null;
            }
        }

        /// <summary>
        /// Creates an empty Structure with Reset(true), tags it with the template and copies the
        /// inputs. Length-type values go through Units.I2E for the length unit; Panels and both
        /// flags are copied as is. Because m_D is read here, the D that Create adjusted is the one
        /// stored.
        /// </summary>
        private Structure InitModel(Templates template)
        {
            Structure Result = new Structure();
            Result.Reset(true);
            Result.Template = template;

            Result.Panels = m_Panels;
            Result.Height = Units.I2E(Units.Defs.U_Length, m_Height);
            Result.Length = Units.I2E(Units.Defs.U_Length, m_Length);
            Result.PanelLength = Units.I2E(Units.Defs.U_Length, m_PanelLength);
            Result.OuterPanelsLength = Units.I2E(Units.Defs.U_Length, m_OuterPanelsLength);
            Result.D = Units.I2E(Units.Defs.U_Length, m_D);
            Result.Inverted = m_Inverted;
            Result.RestrainMidspan = m_RestrainMidspan;

            return Result;
        }

        /// <summary>
        /// Without half_panel it returns panels + 1 nodes from start to end, each dist from the
        /// previous one. The first and last nodes are clones of start and end, so the final panel
        /// absorbs any mismatch between dist × panels and the true length. With half_panel it
        /// returns panels + 2 nodes: start, a node inset at each end, and the original end. A
        /// positive outer_dist replaces the first spacing or the inset.
        /// </summary>
        private List<Node> GetStartChordPoints(Node start, Node end, double dist,
                                     int panels, bool half_panel, double outer_dist = 0)
        {
            Node temp_point = null;
            List<Node> Result = new List<Node>();
            Node half = null;
            int offset = 0;

            // Half-panel example: length 10, 5 panels, dist 2, no outer_dist gives an inset of 1
            // and X values 0, 1, 3, 5, 7, 9, 10.
            if (half_panel)
            {
                double half_d = (outer_dist > 0 ? outer_dist : (dist / 2));
                // One panel is traded for the two half panels. The loop below then starts at index
                // 2, because start and the first inset node are already in Result.
                panels -= 1;
                Result.Add(start);
                // The untouched end is kept for the last position, since end itself is moved
                // inward next.
                half = end.Clone() as Node;

                // A chord is treated as horizontal when its Y difference is under 0.001, and
                // offsets are then applied on X alone. Otherwise calculate_line_point measures
                // half_d along the sloped line from each end.
                if (Math.Abs(end.Y - start.Y) < 0.001)
                {
                    temp_point = new Node(start.X + half_d, end.Y, PointTypes.NODE, MemberType.LOWER_CHORD);
                    end = new Node(end.X - half_d, end.Y, PointTypes.NODE, MemberType.LOWER_CHORD);
                }
                else
                {
                    Point p = Geometry.calculate_line_point(start.X, start.Y, end.X, end.Y, half_d);
                    temp_point = new Node(p.X, p.Y, PointTypes.NODE, MemberType.LOWER_CHORD);

                    p = Geometry.calculate_line_point(end.X, end.Y, start.X, start.Y, half_d, -1);
                    end = new Node(p.X, p.Y, PointTypes.NODE, MemberType.LOWER_CHORD);
                }


                offset = 2;
                Result.Add(temp_point);
            }

            // Each new point is measured from the previous one in Result, so i always equals
            // Result.Count; offset matches the number of nodes already added.
            for (int i = offset; i <= panels; i++)
            {
                // Without half panels the endpoints are exact clones, so an apex shared by two
                // calls keeps identical coordinates in both lists.
                if (i == 0 && !half_panel)
                    temp_point = start.Clone() as Node;
                else
                if (i == panels && !half_panel)
                    temp_point = end.Clone() as Node;
                else
                {
                    if (Math.Abs(end.Y - start.Y) < 0.001)
                    {
                        // On a flat chord only the first interior node uses outer_dist. E.g.
                        // length 10, 4 panels, dist 2.5, outer 2 gives X 0, 2, 4.5, 7, 10.
                        if (i == 1 && outer_dist > 0)
                            temp_point = new Node(Result[i - 1].X + outer_dist,
                                                end.Y, PointTypes.NODE, MemberType.LOWER_CHORD);
                        else
                            temp_point = new Node(Result[i - 1].X + dist, end.Y, PointTypes.NODE, MemberType.LOWER_CHORD);
                    }
                    else
                    {
                        Point p;
                        if (outer_dist > 0)
                        {
                            // On a sloped chord outer_dist applies only to the first step, and
                            // only while the previous node is below end, that is, climbing toward
                            // it. Descending chords use dist throughout.
                            if (Result[i - 1].Y < end.Y)
                            {
                                if (i == 1)
                                    p = Geometry.calculate_line_point(Result[i - 1].X, Result[i - 1].Y,
                                                                    end.X, end.Y, outer_dist);
                                else
                                    p = Geometry.calculate_line_point(Result[i - 1].X, Result[i - 1].Y,
                                                                    end.X, end.Y, dist);
                            }
                            else
                                p = Geometry.calculate_line_point(Result[i - 1].X, Result[i - 1].Y,
                                                                end.X, end.Y, dist);
                        }
                        else
                            p = Geometry.calculate_line_point(Result[i - 1].X, Result[i - 1].Y,
                                                                end.X, end.Y, dist);

                        temp_point = new Node(p.X, p.Y, PointTypes.NODE, MemberType.LOWER_CHORD);
                    }
                }

                Result.Add(temp_point);
            }

            // Appends the inset end node, then the original end, closing the far half panel.
            if (half_panel)
            {
                Result.Add(new Node(end.X, end.Y, PointTypes.NODE, MemberType.LOWER_CHORD));
                Result.Add(half);
            }

            return Result;
        }

        /// <summary>
        /// Picks one of two points by X. Type 1 returns the point further right, with a tie going
        /// to the lower Y. Every other type shares the default branch: it returns the point further
        /// left, with a tie going to the higher Y.
        /// </summary>
        private Point GetNextPoint(Point p1, Point p2, int type)
        {
            switch (type)
            {
                case 0: // left to right
                default:
                    if (p1.X < p2.X) return p1; // Left
                    if (p2.X < p1.X) return p2; // Right

                    // if here, points have same X,
                    // p1 is above p2 (its inverted on a flat truss)
                    if (p1.Y > p2.Y) return p1; else return p2;

                case 1: // right to left
                    if (p1.X > p2.X) return p1;
                    if (p2.X > p1.X) return p2;
                    if (p1.Y < p2.Y) return p1; else return p2;
            }
        }

        private Point nodeToPoint(Node node)
        {
            return new Point(node.X, node.Y);
        }

        /// <summary>
        /// Sets only X and Y; Type, member type and flags stay at the Node defaults.
        /// </summary>
        private Node pointToNode(Point point)
        {
            return new Node { X = point.X, Y = point.Y };
        }

        /// <summary>
        /// Builds a single zigzag web. One chord runs between the supports, and the other has one
        /// node over the middle of every panel; diagonals alternate between the two. When inversed,
        /// the supports sit at Height, the panel-midpoint nodes sit at Y 0, and the support chord
        /// may peak at (Length/2, D).
        /// </summary>
        private Structure Type00(bool inversed, out bool GeomOk, Templates template)
        {
            List<Node> panelPoints = new List<Node>();/*< Stores all the panel points> */
            List<Node> chordPoints = new List<Node>(); /*< Stores the inital bottom chord points> */
            List<Node> supports = new List<Node>();    /*< Stores the support nodes> */

            Structure Result = InitModel(template);
            GeomOk = true;

            if (inversed)
            {
                supports.Add(new Node { X = 0, Y = m_Height, IsSupport = true, IsLateral = true, Type = PointTypes.CHORD_START });
                supports.Add(new Node { X = m_Length, Y = m_Height, IsSupport = true, IsLateral = true, Type = PointTypes.CHORD_END });

                // Peaked case: each half gets m_Panels / 2 equal panels measured along the slope.
                // E.g. Length 10, Height 1, D 3 and 4 panels give a slope of √29 ≈ 5.385 and dist
                // ≈ 2.693.
                if (m_D > m_Height)
                {
                    Node mid = new Node(m_Length / 2, m_D, PointTypes.CHORD_MIDDLE, MemberType.LOWER_CHORD)
                    { IsLateral = true };

                    double dist = Geometry.LineLength(supports[0].X, supports[0].Y, mid.X, mid.Y) / (m_Panels / 2);
                    chordPoints = GetStartChordPoints(supports[0], mid, dist, m_Panels / 2, false);

                    // The second half starts at mid, so its first node duplicates mid and is
                    // skipped when appending.
                    List<Node> temp_pts = GetStartChordPoints(mid, supports[1], dist, m_Panels / 2, false);
                    for (int i = 1; i < temp_pts.Count; i++)
                        chordPoints.Add(temp_pts[i]);

                    Result.MaxX = m_Length;
                    Result.MaxY = m_D;
                }
                else
                {
                    double dist = m_Length / m_Panels;
                    chordPoints = GetStartChordPoints(supports[0], supports[1], dist, m_Panels, false);
                    Result.MaxX = m_Length;
                    Result.MaxY = m_Height;
                }
            }
            else
            {
                // Flat bottom chord at Y 0 with m_Panels equal panels. It is added and linked at
                // once, while the inversed chord is added later, after the panel nodes.
                double dist = m_Length / m_Panels;
                supports.Add(new Node { X = 0, Y = 0, IsSupport = true, IsLateral = true, Type = PointTypes.CHORD_START });
                supports.Add(new Node { X = m_Length, Y = 0, IsSupport = true, IsLateral = true, Type = PointTypes.CHORD_END });

                chordPoints = GetStartChordPoints(supports[0], supports[1], dist, m_Panels, false);

                // Each list entry is replaced by what AddNode returns, and every beam below takes
                // its Ids from those entries.
                for (int i = 0; i < chordPoints.Count; i++)
                    chordPoints[i] = Result.AddNode(chordPoints[i]);

                for (int i = 1; i < chordPoints.Count; i++)
                    Result.AddBeam(new Beam { Start = chordPoints[i - 1].Id, End = chordPoints[i].Id, Type = MemberType.LOWER_CHORD });

                Result.MaxX = m_Length;
                Result.MaxY = m_Height;
            }

            double midX, midX2, dx;
            // X midpoints of the first and last panels, used only by the interpolation below.
            midX = (chordPoints[0].X + chordPoints[1].X) / 2;
            midX2 = (chordPoints[chordPoints.Count - 2].X + chordPoints[chordPoints.Count - 1].X) / 2;
            dx = 0;

            Node temp_node = null;
            double minY = m_Height;
            // Height of the panel-midpoint nodes: 0 under the inversed chord, Height above the
            // flat bottom chord.
            if (inversed)
            {
                Result.LeftHeight = Result.RightHeight = minY = 0;
            }
            else
            {
                Result.LeftHeight = Result.RightHeight = minY = m_Height;
            }

            int count = chordPoints.Count;
            // One node per chord segment, so panelPoints ends with count − 1 entries; chord X 0,
            // 2, 4, 6, 8, 10 gives nodes at X 1, 3, 5, 7, 9.
            for (int i = 1; i < count; i++)
            {
                dx = (chordPoints[i - 1].X + chordPoints[i].X) / 2;
                // The first and last nodes are marked CHORD_START and CHORD_END with lateral
                // restraint; interior nodes keep the Node defaults.
                if (panelPoints.Count == 0) // Leftmost point of TOP chord
                {
                    temp_node = new Node
                    {
                        X = dx,
                        Y = Result.LeftHeight,
                        IsSupport = false,
                        IsLateral = true,
                        Type = PointTypes.CHORD_START
                    };
                }
                else if (i == (count - 1))
                {
                    temp_node = new Node
                    {
                        X = dx,
                        Y = Result.LeftHeight,
                        IsSupport = false,
                        IsLateral = true,
                        Type = PointTypes.CHORD_END
                    };
                }
                else
                {
                    // Left and right heights were set equal above, so this interpolation is
                    // skipped and every interior node takes that common height.
                    if (midX != midX2 && Result.LeftHeight != Result.RightHeight)
                        minY = (Result.RightHeight - Result.LeftHeight) / (midX2 - midX) *
                                (dx - midX) + Result.LeftHeight;

                    temp_node = new Node { X = dx, Y = minY };
                }
                panelPoints.Add(temp_node);
            }

            // Panel-midpoint nodes are added before an inversed chord, so they get their Ids first
            // in the A layout.
            for (int i = 0; i < panelPoints.Count; i++)
                panelPoints[i] = Result.AddNode(panelPoints[i]);

            if (inversed)
                for (int i = 0; i < chordPoints.Count; i++)
                    chordPoints[i] = Result.AddNode(chordPoints[i]);

            // Member types swap with orientation: when inversed, the panel-midpoint nodes at Y 0
            // form the LOWER_CHORD and the support chord forms the UPPER_CHORD.
            if (inversed)
            {
                for (int i = 1; i < panelPoints.Count; i++)
                    Result.AddBeam(new Beam { Start = panelPoints[i - 1].Id, End = panelPoints[i].Id, Type = MemberType.LOWER_CHORD });

                for (int i = 1; i < chordPoints.Count; i++)
                    Result.AddBeam(new Beam { Start = chordPoints[i - 1].Id, End = chordPoints[i].Id, Type = MemberType.UPPER_CHORD });
            }
            else
            {
                for (int i = 1; i < panelPoints.Count; i++)
                    Result.AddBeam(new Beam { Start = panelPoints[i - 1].Id, End = panelPoints[i].Id, Type = MemberType.UPPER_CHORD });
            }

            // create diagonals
            Beam beam = null;

            // With N chord nodes and N − 1 panel nodes, this gives 2N − 3 diagonals after the
            // first. The walk goes chord 0, panel 0, chord 1, panel 1 and so on, and it ends on
            // the last chord node.
            double numDiags = (panelPoints.Count + count - 2);
            int panelPtCount = 0;
            int chordPtCount = 0;
            Node start = chordPoints[chordPtCount];
            Node end = panelPoints[panelPtCount];

            panelPtCount++;
            chordPtCount++;

            beam = new Beam { Start = start.Id, End = end.Id, Type = MemberType.BRACING };
            Result.AddBeam(beam);

            for (int i = 0; i < numDiags; i++)
            {
                start = end;
                // panelPtCount never exceeds chordPtCount, so this test alternates: after a chord
                // node the next panel node is taken, and the other way round.
                if (panelPtCount < chordPtCount)
                {
                    end = panelPoints[panelPtCount];
                    panelPtCount += 1;
                }
                else
                {
                    end = chordPoints[chordPtCount];
                    chordPtCount += 1;
                }

                beam = new Beam { Start = start.Id, End = end.Id, Type = MemberType.BRACING };
                Result.AddBeam(beam);
            }

            // Restraint nodes go on the upper chord: the support chord when inversed, the
            // panel-midpoint chord otherwise. A null from GetYOnLine places the node at Y 0.
            if (m_RestrainMidspan)
            {
                // Add an end bearing at the mid point of each sloping portion
                List<Node> nodes = inversed ? chordPoints : panelPoints;
                for (int i = 1; i < nodes.Count; i++)
                {
                    double midx = (nodes[i - 1].X + nodes[i].X) / 2;
                    double? midy = Geometry.GetYOnLine(nodes[i - 1].X, nodes[i - 1].Y, nodes[i].X, nodes[i].Y, midx);

                    Node node = new Node(midx, midy != null ? midy.Value : 0, PointTypes.RESTRAIN_NODE, MemberType.UPPER_CHORD);
                    Result.AddNode(node);
                }
            }

            return Result;
        }

        /// <summary>
        /// Builds a web with a vertical at every bottom node and one diagonal per panel. The top
        /// chord runs from (0, Height) up to an apex of height D at mid-span and back down. Each
        /// bottom node gets a top node directly above it or, in lattice mode, one offset
        /// perpendicular to the sloped bottom chord. Diagonals slope down toward mid-span from both
        /// ends.
        /// </summary>
        private Structure Type01(bool lattice, out bool GeomOk, Templates template)
        {
            List<Node> verticalPoints = new List<Node>();
            List<Node> chordPoints = new List<Node>();
            double gradient = 0;
            List<Node> supports = new List<Node>();
            List<Node> heightPoints = new List<Node>();

            Node midpoint = null;

            Structure Result = InitModel(template);

            double dist = 0;
            GeomOk = true;
            supports.Add(new Node(0, 0, PointTypes.CHORD_START, MemberType.LOWER_CHORD) { IsSupport = true, IsLateral = true });
            supports.Add(new Node(m_Length, 0, PointTypes.CHORD_END, MemberType.LOWER_CHORD) { IsSupport = true, IsLateral = true });

            heightPoints.Add(new Node(0, m_Height, PointTypes.CHORD_START, MemberType.LOWER_CHORD) { IsLateral = true });
            heightPoints.Add(new Node(m_Length, m_Height, PointTypes.CHORD_END, MemberType.LOWER_CHORD) { IsLateral = true });

            // Lattice: the bottom chord rises from both supports to (Length/2, D − Height),
            // parallel to the top chord and Height below it. Each half gets m_Panels / 2 equal
            // panels along the slope.
            if (lattice)
            {
                midpoint = new Node(m_Length / 2, m_D - m_Height, PointTypes.CHORD_MIDDLE, MemberType.LOWER_CHORD) { IsLateral = true };

                dist = Geometry.LineLength(supports[0].X, supports[0].Y, midpoint.X, midpoint.Y) / (m_Panels / 2);
                chordPoints = GetStartChordPoints(supports[0], midpoint, dist, m_Panels / 2, false);

                List<Node> temp_pts = GetStartChordPoints(midpoint, supports[1], dist, m_Panels / 2, false);
                for (int i = 1; i < temp_pts.Count; i++)
                    chordPoints.Add(temp_pts[i]);

                // gradient is Height × cos(slope angle) and is passed to GetEndPerpendicular;
                // Length 10, Height 1, D 3 gives angle atan(2/5) and gradient ≈ 0.928.
                double angle = Math.Atan((m_D - m_Height) / (m_Length / 2));
                gradient = m_Height * Math.Cos(angle);

                // midpoint moves from the bottom apex to the top apex (Length/2, D), the reference
                // for the top-node loop and the bracing.
                midpoint = new Node(midpoint.X, m_D, midpoint.Type, MemberType.LOWER_CHORD) { IsLateral = true };
            }
            else
            {
                // Flat bottom chord using the requested panel and outer lengths. The apex X is
                // taken from chord node (Count − 1)/2, not from Length/2; with 5 evenly spaced
                // panels over 10 that is X 4.
                dist = m_PanelLength;
                chordPoints = GetStartChordPoints(supports[0], supports[1], dist, m_Panels, false, m_OuterPanelsLength);

                // CHORD_MIDDLE with lateral restraint only for a real apex; when D equals Height
                // the middle top node is a plain NODE.
                if (m_D > 0 && m_D != m_Height)
                    midpoint = new Node(chordPoints[(chordPoints.Count - 1) / 2].X, m_D, PointTypes.CHORD_MIDDLE,
                                                MemberType.LOWER_CHORD) { IsLateral = true };
                else
                    midpoint = new Node(chordPoints[(chordPoints.Count - 1) / 2].X, m_D, PointTypes.NODE, MemberType.LOWER_CHORD);
            }

            for (int i = 0; i < chordPoints.Count; i++)
                chordPoints[i] = Result.AddNode(chordPoints[i]);

            for (int i = 1; i < chordPoints.Count; i++)
                Result.AddBeam(new Beam(chordPoints[i - 1].Id, chordPoints[i].Id, MemberType.LOWER_CHORD));

            Result.MaxX = m_Length;
            Result.MaxY = m_D;

            Node pt = null;
            double? y = 0;
            // Exactly one top node is added per bottom node, in the same order, so
            // verticalPoints[i] is always paired with chordPoints[i].
            for (int i = 0; i < chordPoints.Count; i++)
            {
                // is it the first point - top chord goes Left first then right
                if (verticalPoints.Count == 0)
                {
                    pt = heightPoints[0]; // Leftmost point of TOP chord
                }
                else if (i == chordPoints.Count - 1)
                {
                    pt = heightPoints[1];
                }
                else
                {
                    // is it the middle
                    if (Math.Abs(chordPoints[i].X - midpoint.X) < 0.01)
                    {
                        // A bottom node within 0.01 of the apex X reuses the shared apex node.
                        pt = midpoint;
                    }
                    // is it on the left
                    else if (chordPoints[i].X < midpoint.X)
                    {
                        if (lattice)
                        {
                            // Uses GetEndPerpendicular from the bottom apex (midpoint lowered by
                            // Height) to this chord node. The resulting X need not match the chord
                            // node's X, and the check below clears GeomOk if it leaves 0..Length.
                            pt = pointToNode(
                                Geometry.GetEndPerpendicular(new Point(midpoint.X, midpoint.Y - m_Height), new Point(chordPoints[i].X, chordPoints[i].Y), gradient, 1));
                        }
                        else
                        {
                            // Non-lattice: Y on the line from (0, Height) to the apex at this
                            // node's X. E.g. Height 2, D 4, apex X 5 and node X 2 give Y 2.8; a
                            // null result gives 0.
                            y = Geometry.GetYOnLine(heightPoints[0].X, m_Height, midpoint.X, m_D, chordPoints[i].X);
                            pt = new Node(chordPoints[i].X, y != null ? y.Value : 0, PointTypes.NODE, MemberType.LOWER_CHORD);
                        }
                    }
                    // or on the right
                    else
                    {
                        if (lattice)
                        {

                            pt = pointToNode(
                                 Geometry.GetEndPerpendicular(new Point(midpoint.X, midpoint.Y - m_Height), new Point(chordPoints[i].X, chordPoints[i].Y), gradient, 1));
                        }
                        else
                        {
                            y = Geometry.GetYOnLine(midpoint.X, m_D, heightPoints[1].X, m_Height, chordPoints[i].X);
                            pt = new Node(chordPoints[i].X, y != null ? y.Value : 0, PointTypes.NODE, MemberType.LOWER_CHORD);
                        }
                    }

                    // Only interior nodes are checked; the two end nodes are fixed at X 0 and X
                    // Length.
                    if (GeomOk)
                    {
                        if (pt.X < heightPoints[0].X || pt.X > heightPoints[1].X)
                            GeomOk = false;
                    }
                }

                verticalPoints.Add(pt);
            }

            for (int i = 0; i < verticalPoints.Count; i++)
                verticalPoints[i] = Result.AddNode(verticalPoints[i]);

            for (int i = 1; i < verticalPoints.Count; i++)
                Result.AddBeam(new Beam(verticalPoints[i - 1].Id, verticalPoints[i].Id, MemberType.UPPER_CHORD));

            // now link the top and bottom chord with verticals
            Beam beam = null;
            // vPtCount advances once per chord node, so it always equals i and names the top node
            // above chordPoints[i].
            int vPtCount = 0;
            for (int i = 0; i < chordPoints.Count; i++)
            {
                // The first bottom node gets only the left end post up to (0, Height).
                if (i == 0) // do the left support to  to left of TOP
                {
                    beam = new Beam(chordPoints[i].Id, verticalPoints[vPtCount].Id, MemberType.BRACING);
                    Result.AddBeam(beam);
                    vPtCount++;
                }
                else
                {
                    // With m_Inverted, index (Count − 1)/2 takes the right-half pattern and index
                    // (Count + 1)/2 takes the left-half pattern. With 7 chord nodes, indices 3 and
                    // 4 swap.
                    if (m_Inverted && (chordPoints.Count - 1) / 2 == i)
                    {
                        beam = new Beam(chordPoints[i - 1].Id, verticalPoints[vPtCount].Id, MemberType.BRACING);
                        Result.AddBeam(beam);

                        beam = new Beam(verticalPoints[vPtCount].Id, chordPoints[i].Id, MemberType.BRACING);
                        Result.AddBeam(beam);
                    }
                    else if (m_Inverted && (chordPoints.Count + 1) / 2 == i)
                    {
                        beam = new Beam(verticalPoints[vPtCount - 1].Id, chordPoints[i].Id, MemberType.BRACING);
                        Result.AddBeam(beam);

                        beam = new Beam(chordPoints[i].Id, verticalPoints[vPtCount].Id, MemberType.BRACING);
                        Result.AddBeam(beam);
                    }
                    else if (chordPoints[i].X <= midpoint.X)
                    {
                        // Left half up to the apex X: a diagonal from the previous top node down
                        // to this bottom node, then this node's vertical.
                        beam = new Beam(verticalPoints[vPtCount - 1].Id, chordPoints[i].Id, MemberType.BRACING);
                        Result.AddBeam(beam);
                        beam = new Beam(chordPoints[i].Id, verticalPoints[vPtCount].Id, MemberType.BRACING);
                        Result.AddBeam(beam);
                    }
                    else
                    {
                        // Right half: a diagonal from the previous bottom node up to this top
                        // node, then the vertical. For the last index this vertical is the right
                        // end post.
                        beam = new Beam(chordPoints[i - 1].Id, verticalPoints[vPtCount].Id, MemberType.BRACING);
                        Result.AddBeam(beam);

                        beam = new Beam(verticalPoints[vPtCount].Id, chordPoints[i].Id, MemberType.BRACING);
                        Result.AddBeam(beam);
                    }

                    vPtCount++;
                }
            }

            // Restraint nodes sit midway along each top chord segment; a null Y gives 0.
            if (m_RestrainMidspan)
            {
                // Add an end bearing at the mid point of each sloping portion
                List<Node> nodes = verticalPoints;
                for (int i = 1; i < nodes.Count; i++)
                {
                    double midx = (nodes[i - 1].X + nodes[i].X) / 2;
                    double? midy = Geometry.GetYOnLine(nodes[i - 1].X, nodes[i - 1].Y, nodes[i].X, nodes[i].Y, midx);

                    Node node = new Node(midx, midy != null ? midy.Value : 0, PointTypes.RESTRAIN_NODE, MemberType.UPPER_CHORD);
                    Result.AddNode(node);
                }
            }

            return Result;
        }

        /// <summary>
        /// Builds a Warren web on a flat bottom chord with a half panel at each end. Top nodes sit
        /// over the midpoints between bottom nodes, on the roof lines (0, Height)–apex–(Length,
        /// Height), and each interior bottom node braces to the top nodes on either side. plus adds
        /// a top node above every interior bottom node, and so a vertical. With m_Inverted, plus
        /// also inserts a bottom node under the apex.
        /// </summary>
        private Structure Type02(bool plus, out bool GeomOk, Templates template)
        {
            List<Node> verticalPoints = new List<Node>();
            List<Node> chordPoints = new List<Node>();
            List<Node> heightPoints = new List<Node>();
            List<Node> supports = new List<Node>();

            Node midpoint = null;
            int j;

            Structure Result = InitModel(template);
            GeomOk = true;

            supports.Add(new Node(0, 0, PointTypes.CHORD_START, MemberType.LOWER_CHORD) { IsSupport = true, IsLateral = true });
            supports.Add(new Node(m_Length, 0, PointTypes.CHORD_END, MemberType.LOWER_CHORD) { IsSupport = true, IsLateral = true });

            heightPoints.Add(new Node(0, m_Height, PointTypes.CHORD_START, MemberType.LOWER_CHORD) { IsLateral = true });
            heightPoints.Add(new Node(m_Length, m_Height, PointTypes.CHORD_END, MemberType.LOWER_CHORD) { IsLateral = true });

            double dist = m_PanelLength;
            // The half-panel layout gives m_Panels + 2 bottom nodes; Length 8, 4 panels and panel
            // length 2 give X 0, 1, 3, 5, 7, 8.
            chordPoints = GetStartChordPoints(supports[0], supports[1], dist, m_Panels, true, m_OuterPanelsLength);

            // Apex X is half the last bottom node's X, i.e. Length/2.
            midpoint = new Node(chordPoints[chordPoints.Count - 1].X / 2, m_D,
                                    PointTypes.CHORD_MIDDLE, MemberType.LOWER_CHORD) { IsLateral = true };

            // Inverted plus: a bottom node at (Length/2, 0) is inserted at index Count/2. In the
            // example above it goes in at index 3, giving X 0, 1, 3, 4, 5, 7, 8.
            if (m_Inverted & plus)
            {
                Node n1 = new Node(chordPoints[chordPoints.Count - 1].X / 2, 0,
                                        PointTypes.CHORD_MIDDLE, MemberType.LOWER_CHORD) { IsLateral = true };
                chordPoints.Insert(chordPoints.Count / 2, n1);
            }

            for (int i = 0; i < chordPoints.Count; i++)
                chordPoints[i] = Result.AddNode(chordPoints[i]);

            for (int i = 1; i < chordPoints.Count; i++)
                Result.AddBeam(new Beam(chordPoints[i - 1].Id, chordPoints[i].Id, MemberType.LOWER_CHORD));

            Result.MaxX = m_Length;
            Result.MaxY = m_D;

            Node pt = null;
            Node pt2 = null;
            double? ry1 = 0;
            double? ry2 = 0;
            // Each pass adds the top node midway between bottom nodes j and i and, with plus,
            // first the node above j. The top chord therefore alternates between above-node and
            // midpoint entries, and the node above bottom node Count − 2 is added after the loop.
            verticalPoints.Add(heightPoints[0]);
            for (int i = 2; i < chordPoints.Count - 1; i++)
            {
                j = i - 1;
                if (m_Inverted & plus)
                {
                    // The inserted apex bottom node is passed over: its own pass is skipped and
                    // the next pass steps j back past it. In the example, i = 4 pairs X 3 with X
                    // 5, giving a top node at X 4.
                    if (Math.Abs(chordPoints[j].X - midpoint.X) < 0.001)
                        j = i - 2;
                }

                if (m_Inverted & plus)
                    if (Math.Abs(chordPoints[i].X - midpoint.X) < 0.001)
                        continue;

                // dist is reused here as the X of the midpoint top node.
                dist = (chordPoints[j].X + chordPoints[i].X) / 2;

                // The roof side is chosen by bottom node i, not by the midpoint X.
                if (chordPoints[i].X < midpoint.X)
                {
                    ry1 = Geometry.GetYOnLine(heightPoints[0].X, m_Height, midpoint.X, m_D, dist);

                    if (plus)
                        ry2 = Geometry.GetYOnLine(heightPoints[0].X, m_Height, midpoint.X, m_D, chordPoints[j].X);
                }
                else
                {
                    ry1 = Geometry.GetYOnLine(midpoint.X, m_D, heightPoints[1].X, m_Height, dist);
                    if (plus)
                        ry2 = Geometry.GetYOnLine(midpoint.X, m_D, heightPoints[1].X, m_Height, chordPoints[j].X);

                    // Evaluated on the right roof line, a node above a j left of the apex would
                    // rise above MaxY (D). It is then recomputed on the left roof line; this
                    // happens when j and i straddle the apex.
                    if (ry2 > Result.MaxY)
                        ry2 = Geometry.GetYOnLine(heightPoints[0].X, m_Height, midpoint.X, m_D, chordPoints[j].X);
                }

                if (plus && ry2.HasValue)
                    pt2 = new Node(chordPoints[j].X, ry2.Value,
                                   PointTypes.NODE, MemberType.LOWER_CHORD);

                pt = new Node(dist, ry1 != null ? ry1.Value : 0, PointTypes.NODE, MemberType.LOWER_CHORD);

                if (plus && pt2 != null)
                    verticalPoints.Add(pt2);

                verticalPoints.Add(pt);
            }


            // With plus, bottom node Count − 2 also gets a node above it on the right roof line.
            if (plus)
            {
                ry2 = Geometry.GetYOnLine(midpoint.X, m_D, heightPoints[1].X, m_Height, chordPoints[chordPoints.Count - 2].X);
                verticalPoints.Add(new Node(chordPoints[chordPoints.Count - 2].X, ry2 != null ? ry2.Value : 0, PointTypes.NODE, MemberType.LOWER_CHORD));
            }

            verticalPoints.Add(heightPoints[1]);

            // A top node within 0.01 of the apex X becomes CHORD_MIDDLE with lateral restraint;
            // the node object is changed before it is added.
            for (int i = 0; i < verticalPoints.Count; i++)
            {
                if (Math.Abs(verticalPoints[i].X - midpoint.X) < 0.01)
                {
                    verticalPoints[i].Type = midpoint.Type;
                    verticalPoints[i].IsLateral = true;
                }

                verticalPoints[i] = Result.AddNode(verticalPoints[i]);
            }

            for (int i = 1; i < verticalPoints.Count; i++)
                Result.AddBeam(new Beam(verticalPoints[i - 1].Id, verticalPoints[i].Id, MemberType.UPPER_CHORD));

            Beam beam = null;
            // yOffset names the top node to the right of the current bottom node. It advances by
            // one per bottom node without plus, and by two with plus (the node above plus the next
            // midpoint).
            int yOffset = 0;
            for (int i = 0; i < chordPoints.Count; i++)
            {
                // The first bottom node gets only the left end post.
                if (i == 0)
                {
                    beam = new Beam(chordPoints[i].Id, verticalPoints[yOffset].Id, MemberType.BRACING);
                    Result.AddBeam(beam);
                    yOffset += 1;
                }
                else if (i == chordPoints.Count - 1)
                {
                    // The last bottom node always connects to the last top node, (Length, Height),
                    // as the right end post.
                    beam = new Beam(chordPoints[i].Id, verticalPoints[verticalPoints.Count - 1].Id, MemberType.BRACING);
                    Result.AddBeam(beam);
                }
                else
                {
                    // The inserted apex bottom node gets a single vertical, between the middle
                    // entries of both lists (bottom index 3 and top index 4 of 9 in the example,
                    // both at X 4), and yOffset is not advanced.
                    if (m_Inverted & plus && Math.Abs(chordPoints[i].X - midpoint.X) < 0.001)
                    {
                        beam = new Beam(chordPoints[(chordPoints.Count - 1) / 2].Id,
                                        verticalPoints[(verticalPoints.Count - 1) / 2].Id, MemberType.BRACING);
                        Result.AddBeam(beam);
                        continue;
                    }


                    if (plus)
                    {
                        // Beside the inserted node, diagonals are re-routed to it. At index (Count
                        // + 1)/2 the incoming diagonal starts at the inserted node instead of the
                        // previous top node. At index (Count − 1)/2 − 1 the outgoing diagonal runs
                        // from the node above i down to the inserted node.
                        if (m_Inverted && (chordPoints.Count + 1) / 2 == i)
                        {
                            beam = new Beam(chordPoints[i - 1].Id, verticalPoints[yOffset].Id, MemberType.BRACING);
                            Result.AddBeam(beam);
                        }
                        else
                        {
                            beam = new Beam(verticalPoints[yOffset - 1].Id, chordPoints[i].Id, MemberType.BRACING);
                            Result.AddBeam(beam);
                        }

                        beam = new Beam(chordPoints[i].Id, verticalPoints[yOffset].Id, MemberType.BRACING);
                        Result.AddBeam(beam);

                        if (m_Inverted && (chordPoints.Count - 1) / 2 - 1 == i)
                        {
                            beam = new Beam(verticalPoints[yOffset].Id, chordPoints[i + 1].Id, MemberType.BRACING);
                            Result.AddBeam(beam);
                        }
                        else
                        {
                            beam = new Beam(chordPoints[i].Id, verticalPoints[yOffset + 1].Id, MemberType.BRACING);
                            Result.AddBeam(beam);
                        }

                        yOffset += 2;
                    }
                    else
                    {
                        beam = new Beam(verticalPoints[yOffset - 1].Id, chordPoints[i].Id, MemberType.BRACING);
                        Result.AddBeam(beam);

                        beam = new Beam(chordPoints[i].Id, verticalPoints[yOffset].Id, MemberType.BRACING);
                        Result.AddBeam(beam);

                        yOffset += 1;
                    }
                }
            }

            // Restraint nodes sit midway along each top chord segment; a null Y gives 0.
            if (m_RestrainMidspan)
            {
                // Add an end bearing at the mid point of each sloping portion
                List<Node> nodes = verticalPoints;
                for (int i = 1; i < nodes.Count; i++)
                {
                    double midx = (nodes[i - 1].X + nodes[i].X) / 2;
                    double? midy = Geometry.GetYOnLine(nodes[i - 1].X, nodes[i - 1].Y, nodes[i].X, nodes[i].Y, midx);

                    Node node = new Node(midx, midy != null ? midy.Value : 0, PointTypes.RESTRAIN_NODE, MemberType.UPPER_CHORD);
                    Result.AddNode(node);
                }
            }

            return Result;
        }

        /// <summary>
        /// Builds a lattice Warren truss whose upper chord, panelPoints, peaks at (Length/2, D).
        /// topPoints is the chain joined as LOWER_CHORD from support (0, 0) to support (Length, 0),
        /// with one node offset below each upper panel. Each such node braces to both ends of its
        /// panel, and the node under the apex connects only to the apex.
        /// </summary>
        private Structure Type03(out bool GeomOk, Templates template)
        {
            List<Node> panelPoints = new List<Node>();
            List<Node> topPoints = new List<Node>();
            double gradient = 0;
            List<Node> verticalPoints = new List<Node>();
            List<Node> supports = new List<Node>();

            Node midpoint = null;

            Structure Result = InitModel(template);

            double dist = 0;
            GeomOk = true;
            supports.Add(new Node(0, 0, PointTypes.CHORD_START, MemberType.LOWER_CHORD) { IsSupport = true, IsLateral = true });
            supports.Add(new Node(m_Length, 0, PointTypes.CHORD_END, MemberType.LOWER_CHORD) { IsSupport = true, IsLateral = true });

            // verticalPoints holds the key upper chord points: index 0 is (0, Height), index 1 is
            // (Length, Height), and index 2, added below, is the apex (Length/2, D).
            verticalPoints.Add(new Node(0, m_Height, PointTypes.CHORD_START, MemberType.LOWER_CHORD) { IsLateral = true });
            verticalPoints.Add(new Node(m_Length, m_Height, PointTypes.CHORD_END, MemberType.LOWER_CHORD) { IsLateral = true });

            // midpoint first marks the lower apex (Length/2, D − Height).
            midpoint = new Node(m_Length / 2, m_D - m_Height, PointTypes.NODE, MemberType.LOWER_CHORD);

            supports.Add(new Node((midpoint.X), midpoint.Y, PointTypes.CHORD_MIDDLE, MemberType.LOWER_CHORD) { IsLateral = true });
            verticalPoints.Add(new Node(midpoint.X, midpoint.Y + m_Height, PointTypes.CHORD_MIDDLE, MemberType.LOWER_CHORD) { IsLateral = true });

            dist = m_PanelLength;
            // The left half uses m_OuterPanelsLength for its first panel and the right half does
            // not; the right half's duplicate apex is dropped when joining.
            panelPoints = GetStartChordPoints(verticalPoints[0], verticalPoints[2], dist, m_Panels / 2, false, m_OuterPanelsLength);

            List<Node> rhsPoints = GetStartChordPoints(verticalPoints[2], verticalPoints[1], dist, m_Panels / 2, false);

            for (int i = 1; i < rhsPoints.Count; i++)
                panelPoints.Add(rhsPoints[i]);

            // Same Height × cos(slope) offset length as Type01's lattice mode.
            double angle = Math.Atan((m_D - m_Height) / (m_Length / 2));
            gradient = m_Height * Math.Cos(angle);

            Result.MaxX = m_Length;
            Result.MaxY = m_D;

            // From here midpoint is the upper apex, used for side tests and to spot the apex panel
            // node.
            midpoint = new Node(midpoint.X, midpoint.Y + m_Height, PointTypes.CHORD_MIDDLE, MemberType.LOWER_CHORD) { IsLateral = true };
            Node pt = null;
            topPoints.Add(supports[0]);
            for (int i = 1; i < panelPoints.Count; i++)
            {
                // When the previous upper node is the apex, the lower apex node is inserted before
                // the node for the first right-hand panel.
                if (Math.Abs(panelPoints[i - 1].X - midpoint.X) < 0.01)
                {
                    pt = new Node(midpoint.X, midpoint.Y - m_Height, midpoint.Type, MemberType.LOWER_CHORD) { IsLateral = true };
                    topPoints.Add(pt);
                }

                dist = Geometry.LineLength(panelPoints[i - 1].X, panelPoints[i - 1].Y, panelPoints[i].X, panelPoints[i].Y);

                // Each lower node starts from a point measured along its upper panel from the
                // panel's left end: PanelLength/2 for the first panel, (outer length or panel
                // length) − PanelLength/2 for the last, and half the panel otherwise.
                // GetEndPerpendicular then offsets that point using gradient with direction −1.
                if (i == 1 && panelPoints.Count > 2)
                {
                    pt = pointToNode(Geometry.calculate_line_point(panelPoints[i - 1].X, panelPoints[i - 1].Y,
                                                            panelPoints[i].X, panelPoints[i].Y, m_PanelLength / 2));
                    pt = pointToNode(Geometry.GetEndPerpendicular(nodeToPoint(panelPoints[i - 1]), nodeToPoint(pt), gradient, -1));
                    topPoints.Add(pt);
                }
                else if (i == panelPoints.Count - 1 && panelPoints.Count > 2)
                {
                    pt = pointToNode(Geometry.calculate_line_point(panelPoints[i - 1].X, panelPoints[i - 1].Y,
                                                                panelPoints[i].X, panelPoints[i].Y, (m_OuterPanelsLength > 0 ? m_OuterPanelsLength : dist) - m_PanelLength / 2));
                    pt = pointToNode(Geometry.GetEndPerpendicular(nodeToPoint(panelPoints[i - 1]), nodeToPoint(pt), gradient, -1));
                    topPoints.Add(pt);
                }
                else
                {
                    pt = pointToNode(Geometry.calculate_line_point(panelPoints[i - 1].X, panelPoints[i - 1].Y,
                                                        panelPoints[i].X, panelPoints[i].Y, dist / 2));
                    pt = pointToNode(Geometry.GetEndPerpendicular(nodeToPoint(panelPoints[i - 1]), nodeToPoint(pt), gradient, -1));
                    topPoints.Add(pt);
                }

                // GeomOk is cleared when a lower node lands on the opposite side of the apex X
                // from the right end of its upper panel.
                if (GeomOk)
                {
                    if (panelPoints[i].X < midpoint.X && pt.X > midpoint.X)
                    {
                        GeomOk = false;
                    }
                    else if (panelPoints[i].X > midpoint.X && pt.X < midpoint.X)
                    {
                        GeomOk = false;
                    }
                }
            }

            topPoints.Add(supports[1]);

            for (int i = 0; i < topPoints.Count; i++)
                topPoints[i] = Result.AddNode(topPoints[i]);

            for (int i = 1; i < topPoints.Count; i++)
                Result.AddBeam(new Beam(topPoints[i - 1].Id, topPoints[i].Id, MemberType.LOWER_CHORD));

            for (int i = 0; i < panelPoints.Count; i++)
                panelPoints[i] = Result.AddNode(panelPoints[i]);

            for (int i = 1; i < panelPoints.Count; i++)
                Result.AddBeam(new Beam(panelPoints[i - 1].Id, panelPoints[i].Id, MemberType.UPPER_CHORD));

            Beam beam = null;
            // topOffset names the upper node at the right end of the current lower node's panel;
            // the apex lower node does not advance it.
            int topOffset = 0;
            for (int i = 0; i < topPoints.Count; i++)
            {
                if (i == 0)
                {
                    beam = new Beam(topPoints[i].Id, panelPoints[topOffset].Id, MemberType.BRACING);
                    Result.AddBeam(beam);
                    topOffset++;
                }
                else if (i == topPoints.Count - 1)
                {
                    beam = new Beam(topPoints[i].Id, panelPoints[panelPoints.Count - 1].Id, MemberType.BRACING);
                    Result.AddBeam(beam);
                }
                else
                {
                    // The lower apex node gets a single member, up to the upper apex.
                    if (Math.Abs(topPoints[i].X - midpoint.X) < 0.01)
                    {
                        beam = new Beam(panelPoints[topOffset - 1].Id, topPoints[i].Id, MemberType.BRACING);
                        Result.AddBeam(beam);
                    }
                    else
                    {
                        beam = new Beam(panelPoints[topOffset - 1].Id, topPoints[i].Id, MemberType.BRACING);
                        Result.AddBeam(beam);
                        beam = new Beam(topPoints[i].Id, panelPoints[topOffset].Id, MemberType.BRACING);
                        Result.AddBeam(beam);
                        topOffset++;
                    }
                }
            }

            // Restraint nodes sit midway along each upper chord segment; a null Y gives 0.
            if (m_RestrainMidspan)
            {
                // Add an end bearing at the mid point of each sloping portion
                for (int i = 1; i < panelPoints.Count; i++)
                {
                    double midx = (panelPoints[i - 1].X + panelPoints[i].X) / 2;
                    double? midy = Geometry.GetYOnLine(panelPoints[i - 1].X, panelPoints[i - 1].Y, panelPoints[i].X, panelPoints[i].Y, midx);

                    Node node = new Node(midx, midy != null ? midy.Value : 0, PointTypes.RESTRAIN_NODE, MemberType.UPPER_CHORD);
                    Result.AddNode(node);
                }
            }

            return Result;
        }

    }
}
