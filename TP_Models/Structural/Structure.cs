/*
 * Holds a truss model's geometry parameters, nodes, beams, loads, section families, safety factors
 * and solver results, and keeps their cross references in step. Length-like values are stored in
 * internal units and converted to and from display units by the public properties, while the
 * Internal* accessors expose the raw stored numbers that the geometry helpers and serialization
 * use. Nodes and beams get 1-based ids from their list counts, and lookups expect an id at index
 * id minus one, falling back to a search; loads get 0-based ids the same way. Derived data, namely
 * the Laterals id list and each node's attached beams and location type, is rebuilt by
 * CheckLaterals and CheckBeamsToNodes, which deserialization calls after reading the stored
 * values. Reset(true) creates every list and default, and both constructors run it through Init
 * before anything else, as does Clone through its fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using MathLib.Tools;
using MathLib.Geom;

using TP_Common.Enums;
using TP_Models.Sections;
using TP_Models.Loads;
using TP_Models.CustomExceptions;
using TP_Models.Results;
using TP_Models.Results.Sections;

namespace TP_Models.Structural
{
    /// <summary>
    /// The stored form is written by GetObjectData and read back by the protected SerializationInfo
    /// constructor, with a version string checked before any other value is read.
    /// </summary>
    [Serializable]
    public class Structure : ModelBase
    {

        #region Backing Fields

        private string m_Name;
        private string m_Comments;
        private string m_Engineer;
        private AppTypes.Templates m_Template;
        private int m_Panels;
        /// <summary>
        /// The backing lengths m_Length through m_Bay hold internal units; only the public
        /// properties convert, so code inside the class reads and writes these fields directly
        /// without conversion.
        /// </summary>
        private double m_Length;
        private double m_PanelLength;
        private double m_OuterPanelsLength;
        private double m_Height;
        /// <summary>
        /// The D setter checks this against the height, but a full Reset and deserialization write
        /// the field directly, without that check.
        /// </summary>
        private double m_D;
        private bool m_Inverted;
        private bool m_RestrainMidspan;
        private double m_Bay;
        private double m_Weight;
        /// <summary>
        /// The three member-group weights are not serialized, not copied by Clone and not touched
        /// by Reset.
        /// </summary>
        private double m_WeightUpperChords;
        private double m_WeightLowerChords;
        private double m_WeightBracings;
        private SteelMaterial m_SteelMaterial;
        /// <summary>
        /// A full Reset sets N1 to 250 and N2 to 200.
        /// </summary>
        private double m_N1;
        private double m_N2;

        #endregion

        #region Public Properties

        public string Name
        {
            get { return m_Name; }
            set
            {
                // Set reports whether it changed the field, so listeners are notified once per
                // real change; every notifying property below follows this pattern.
                if (Set("Name", ref m_Name, value)) RaisePropertyChanged(() => Name);
            }
        }

        public string Comments
        {
            get { return m_Comments; }
            set
            {
                if (Set("Comments", ref m_Comments, value)) RaisePropertyChanged(() => Comments);
            }
        }

        public string Engineer
        {
            get { return m_Engineer; }
            set
            {
                if (Set("Engineer", ref m_Engineer, value)) RaisePropertyChanged(() => Engineer);
            }
        }

        /// <summary>
        /// Plain auto-properties such as this one raise no change notification when assigned,
        /// unlike the Set-based properties.
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Reset and deserialization replace the whole ModelState object; other methods change its
        /// flags in place.
        /// </summary>
        public ModelState State { get; private set; }

        /// <summary>
        /// MaxX and MaxY are zeroed by Reset and are neither serialized nor copied by Clone.
        /// </summary>
        public double MaxX { get; set; }

        public double MaxY { get; set; }

        /// <summary>
        /// LeftHeight and RightHeight are serialized and cloned but not reset.
        /// </summary>
        public double LeftHeight { get; set; }

        public double RightHeight { get; set; }

        public AppTypes.Templates Template
        {
            get { return m_Template; }
            set
            {
                if (Set("Template", ref m_Template, value)) RaisePropertyChanged(() => Template);
            }
        }

        public int Panels
        {
            get { return m_Panels; }
            set
            {
                // A value below DEF_MIN_PANELS is raised to it rather than rejected. There is no
                // upper clamp here; the Validate*Dimensions methods apply the maxima.
                if (value < Defaults.DEF_MIN_PANELS) value = Defaults.DEF_MIN_PANELS;

                if (Set("Panels", ref m_Panels, value)) RaisePropertyChanged(() => Panels);
            }
        }

        public double Length
        {
            // Reads convert the stored internal value to display units with I2E; the setter clamps
            // in display units, then stores E2I of the value.
            get { return Units.I2E(Units.Defs.U_Length, m_Length); }
            set
            {
                // The internal minimum is converted to display units first, so it is compared in
                // the same units as the incoming value.
                double min = Units.I2E(Units.Defs.U_Length, Defaults.DEF_MIN_LENGTH);
                if (value < min) value = min;

                if (Set("Length", ref m_Length, Units.E2I(Units.Defs.U_Length, value))) RaisePropertyChanged(() => Length);
            }
        }

        /// <summary>
        /// The raw stored length in internal units, as used by the geometry adjustments and
        /// validations.
        /// </summary>
        public double InternalLength => m_Length;

        public double PanelLength
        {
            get { return Units.I2E(Units.Defs.U_Length, m_PanelLength); }
            set
            {
                // Here the minimum is compared to the display value as it stands, without the I2E
                // conversion that Length and Height apply to theirs.
                double min = Defaults.DEF_MIN_PANELS_LENGTH;
                if (value < min) value = min;

                if (Set("PanelLength", ref m_PanelLength, Units.E2I(Units.Defs.U_Length, value))) RaisePropertyChanged(() => PanelLength);
            }
        }

        public double InternalPanelLength => m_PanelLength;

        public double OuterPanelsLength
        {
            get { return Units.I2E(Units.Defs.U_Length, m_OuterPanelsLength); }
            set
            {
                double min = Defaults.DEF_MIN_PANELS_LENGTH;
                if (value < min) value = min;

                if (Set("OuterPanelsLength", ref m_OuterPanelsLength, Units.E2I(Units.Defs.U_Length, value))) RaisePropertyChanged(() => OuterPanelsLength);
            }
        }

        public double InternalOuterPanelsLength => m_OuterPanelsLength;

        public double Height
        {
            get { return Units.I2E(Units.Defs.U_Length, m_Height); }
            set
            {
                double min = Units.I2E(Units.Defs.U_Length, Defaults.DEF_MIN_HEIGHT);
                if (value < min) value = min;

                if (Set("Height", ref m_Height, Units.E2I(Units.Defs.U_Length, value))) RaisePropertyChanged(() => Height);
            }
        }

        public double InternalHeigth => m_Height;

        public double D
        {
            get { return Units.I2E(Units.Defs.U_Length, m_D); }
            set
            {
                // For A_TRUSS a depth equal to Height is accepted and only smaller values are
                // ignored; for other templates the value must exceed Height. For example, with
                // Height 2, D = 2 is kept for A_TRUSS but silently dropped otherwise, which leaves
                // the previous D and raises no notification. Both sides of the comparison are
                // display values.
                if (m_Template == AppTypes.Templates.A_TRUSS ? value < Height : value <= Height) return;

                if (Set("D", ref m_D, Units.E2I(Units.Defs.U_Length, value))) RaisePropertyChanged(() => D);
            }
        }

        public double InternalD => m_D;

        public bool Inverted
        {
            get { return m_Inverted; }
            set
            {
                if (Set("Inverted", ref m_Inverted, value)) RaisePropertyChanged(() => Inverted);
            }
        }

        public bool InternalInverted => m_Inverted;

        public bool RestrainMidspan
        {
            get { return m_RestrainMidspan; }
            set
            {
                if (Set("RestrainMidspan", ref m_RestrainMidspan, value)) RaisePropertyChanged(() => RestrainMidspan);
            }
        }

        public bool InternalRestrainMidspan => m_RestrainMidspan;

        public double Bay
        {
            get { return Units.I2E(Units.Defs.U_Length, m_Bay); }
            set
            {
                // A value under 0.001 in display units is replaced with the display equivalent of
                // 0.001 internal units, so a zero or negative bay never reaches the field.
                if (value < 0.001) value = Units.I2E(Units.Defs.U_Length, 0.001);

                if (Set("Bay", ref m_Bay, Units.E2I(Units.Defs.U_Length, value))) RaisePropertyChanged(() => Bay);
            }
        }

        public double InternalBay => m_Bay;

        public double Weight
        {
            get { return m_Weight; }
            set
            {
                if (Set("Weight", ref m_Weight, value)) RaisePropertyChanged(() => Weight);
            }
        }

        public double WeightUpperChords
        {
            get { return m_WeightUpperChords; }
            set
            {
                // A positive value is stored one larger than assigned, so 10 becomes 11, while
                // zero and negative values are stored as given; reading the property and assigning
                // the result back adds one again.
                if (value > 0d) value = value + 1d;

                if (Set("WeightUpperChords", ref m_WeightUpperChords, value)) RaisePropertyChanged(() => WeightUpperChords);
            }
        }

        public double WeightLowerChords
        {
            get { return m_WeightLowerChords; }
            set
            {
                if (value > 0d) value = value + 1d;

                if (Set("WeightLowerChords", ref m_WeightLowerChords, value)) RaisePropertyChanged(() => WeightLowerChords);
            }
        }

        public double WeightBracings
        {
            get { return m_WeightBracings; }
            set
            {
                if (value > 0d) value = value + 1d;

                if (Set("WeightBracings", ref m_WeightBracings, value)) RaisePropertyChanged(() => WeightBracings);
            }
        }

        /// <summary>
        /// Reset replaces this list rather than clearing it, and AddBeam derives each new id from
        /// its count.
        /// </summary>
        public List<Beam> Beams { get; private set; }

        public List<Node> Nodes { get; private set; }

        /// <summary>
        /// Each access builds a new filtered list. Nodes typed RESTRAIN_NODE are left out here and
        /// make up RestrainedNodes, so between them the two lists cover every node exactly once.
        /// </summary>
        public List<Node> ActualNodes => Nodes.Where(n => !n.Type.Equals(AppTypes.PointTypes.RESTRAIN_NODE)).ToList();

        public List<Node> RestrainedNodes => Nodes.Where(n => n.Type.Equals(AppTypes.PointTypes.RESTRAIN_NODE)).ToList();

        /// <summary>
        /// Holds the ids of lateral or support nodes in Nodes order, as rebuilt by CheckLaterals;
        /// GetPhMemberStartEnd reads it as ascending breakpoints along the chords.
        /// </summary>
        public List<int> Laterals { get; private set; }

        public SolveResults Results { get; private set; }

        public string ISecDbVersion { get; set; }

        public string LSecDbVersion { get; set; }

        public string SteelDbVersion { get; set; }

        /// <summary>
        /// Each method chooses between these families by member type, but the fallback differs:
        /// FamilyRequiresUpdate treats an unknown type as upper chord, while ValidateSections and
        /// CopyPreviousData treat it as bracing.
        /// </summary>
        public SectionFamily UpperSec { get; private set; }

        public SectionFamily BracingSec { get; private set; }

        public SectionFamily LowerSec { get; private set; }

        public List<DLoad> DLoads { get; private set; }

        public List<CLoad> CLoads { get; private set; }

        public SteelMaterial SteelMaterial
        {
            get { return m_SteelMaterial; }
            set
            {
                if (Set("SteelMaterial", ref m_SteelMaterial, value)) RaisePropertyChanged(() => SteelMaterial);
            }
        }

        public double N1
        {
            get { return m_N1; }
            set
            {
                if (Set("N1", ref m_N1, value)) RaisePropertyChanged(() => N1);
            }
        }

        public double N2
        {
            get { return m_N2; }
            set
            {
                if (Set("N2", ref m_N2, value)) RaisePropertyChanged(() => N2);
            }
        }

        /// <summary>
        /// A full Reset fills this from SafetyFactor.Defaults; Init and CopyPreviousData copy
        /// factors by position, so the order must match between structures.
        /// </summary>
        public List<SafetyFactor> SafetyFactors { get; private set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Inits the engineering model from the constructors
        /// </summary>
        private void Init(SteelMaterial mat = null, List<SafetyFactor> factors = null, SectionFamily Upper = null, SectionFamily Bracing = null, SectionFamily Lower = null)
        {
            // Reset(true) must run first, because it creates the lists and default families that
            // the following lines replace or fill.
            Reset(true);

            ISecDbVersion = string.Empty;
            LSecDbVersion = string.Empty;
            SteelDbVersion = string.Empty;
            // The material and section families passed in are stored as clones rather than as the
            // caller's instances.
            if (mat != null) SteelMaterial = (SteelMaterial)mat.Clone();
            // Factors are taken only when their count equals the default list's count; otherwise
            // the argument is ignored and the defaults from Reset remain.
            if (factors != null && factors.Count == SafetyFactors.Count)
            {
                SafetyFactors.Clear();
                foreach (var sf in factors) SafetyFactors.Add((SafetyFactor)sf.Clone());
            }
            if (Upper != null) UpperSec = (SectionFamily)Upper.Clone(true);
            if (Bracing != null) BracingSec = (SectionFamily)Bracing.Clone(true);
            if (Lower != null) LowerSec = (SectionFamily)Lower.Clone(true);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Written as StructureVersion; the deserializing constructor rejects stored data whose
        /// version string compares greater than this one.
        /// </summary>
        private readonly string m_Version = "2.0";


        /// <summary>
        /// A call with no arguments binds to this overload rather than to the all-optional one;
        /// both end in Init.
        /// </summary>
        public Structure()
        {
            Init();
        }

        /// <summary>
        /// Each null argument keeps the default that Reset(true) created.
        /// </summary>
        public Structure(SteelMaterial mat = null, List<SafetyFactor> factors = null,
                         SectionFamily Upper = null, SectionFamily Bracing = null, SectionFamily Lower = null)
        {
            Init(mat, factors, Upper, Bracing, Lower);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Resets all the internals fields
        /// </summary>
        /// <param name="fullReset">full reset of internal fields</param>
        public void Reset(bool fullReset = false)
        {
            #region Independent fileds

            // CreatedDate is set to today's date here and again below to the current date and
            // time, so after Reset it holds the full timestamp.
            CreatedDate = DateTime.Now.Date;
            // The default name is "truss" followed by the year, month, day, 12-hour clock hour and
            // minutes, so two resets within the same minute give the same name.
            Name = "truss" + DateTime.Now.ToString("yyyyMMddhhmm");
            Engineer = string.Empty;
            Comments = string.Empty;

            #endregion

            #region Domain Objects

            // New lists replace the old ones, so references handed out earlier keep the old
            // contents.
            Beams = new List<Beam>();
            Nodes = new List<Node>();
            CLoads = new List<CLoad>();
            DLoads = new List<DLoad>();
            State = new ModelState();
            CreatedDate = DateTime.Now;
            MaxX = 0d;
            MaxY = 0d;
            Weight = 0d;

            #endregion

            // A partial reset stops here and keeps geometry, template, material, factors,
            // Laterals, section families and Results.
            if (!fullReset) return;

            // Template and Panels go through their setters and notify, while the geometry values
            // are written straight into the backing fields, which skips conversion, clamps, the D
            // check and notifications.
            Template = Defaults.DEF_TEMPLATE;
            Panels = Defaults.DEF_PANELS;
            m_Length = Defaults.DEF_LENGTH;
            m_PanelLength = Defaults.DEF_PANEL_LENGTH;
            m_OuterPanelsLength = Defaults.DEF_PANEL_LENGTH;
            m_Height = Defaults.DEF_HEIGHT;
            m_D = Defaults.DEF_D;
            m_Inverted = Defaults.DEF_INVERTED;
            m_RestrainMidspan = Defaults.DEF_RESTRAIN_MIDSPAN;
            m_Bay = Defaults.DEF_BAY;

            SteelMaterial = new SteelMaterial();

            // A new list is built from clones of SafetyFactor.Defaults, in the same order.
            SafetyFactors = new List<SafetyFactor>();
            foreach (var item in SafetyFactor.Defaults)
                SafetyFactors.Add(item.Clone() as SafetyFactor);

            N1 = 250d;
            N2 = 200d;

            Laterals = new List<int> { };
            // Each chord and the bracing get an I-section family named DEF_FAMILY.
            UpperSec = new SectionFamily
            { Type = AppTypes.SectionTypes.I, Name = Defaults.DEF_FAMILY };
            BracingSec = new SectionFamily
            { Type = AppTypes.SectionTypes.I, Name = Defaults.DEF_FAMILY };
            LowerSec = new SectionFamily
            { Type = AppTypes.SectionTypes.I, Name = Defaults.DEF_FAMILY };

            Results = new SolveResults();
        }

        /// <summary>
        /// Resets the inverted flag
        /// </summary>
        public void ResetInverted()
        {
            // Writes the field directly, so no change notification is raised.
            m_Inverted = false;
        }


        /// <summary>
        /// Resets the Restrain Midspan flag
        /// </summary>
        public void ResetRestrainMidspan()
        {
            // Like ResetInverted, this skips the setter and raises no notification.
            m_RestrainMidspan = false;
        }


        /// <summary>
        /// Adjust the panel length according to the current properties and template selected
        /// </summary>
        /// <param name="template_type"></param>
        public void AdjustPanelLength(AppTypes.Templates template_type)
        {
            // WARREN_LATTICE measures the slanted line from (0, Height) to (Length/2, D) in
            // internal units; only the X and Y of the helper nodes are used. With Length 10,
            // Height 1 and D 4 the line is sqrt(25 + 9) ≈ 5.83; taking away an outer panel of 1
            // leaves 4.83, and with 8 panels the 3 inner panels per half get about 1.61 each.
            if (template_type.Equals(AppTypes.Templates.WARREN_LATTICE))
            {
                // special case of diamond template
                Node aux1 = new Node(m_Length / 2, m_D - m_Height, AppTypes.PointTypes.NODE, AppTypes.MemberType.LOWER_CHORD);
                Node aux2 = new Node(0, m_Height, AppTypes.PointTypes.Lateral, AppTypes.MemberType.LOWER_CHORD) { IsLateral = true };
                Node aux3 = new Node(aux1.X, aux1.Y + m_Height, AppTypes.PointTypes.RESTRAIN_NODE, AppTypes.MemberType.LOWER_CHORD) { IsLateral = true };

                // calculte the distance between the supports
                double length = Geometry.LineLength(aux2.X, aux2.Y, aux3.X, aux3.Y) - m_OuterPanelsLength;

                // This is integer division: 7 panels give 7/2 - 1 = 2. When no inner panel
                // remains, the panel length falls back to the outer panel length.
                int panels = m_Panels / 2 - 1;
                m_PanelLength = panels > 0 ? length / panels : m_OuterPanelsLength;
            }
            else
            {
                // WARREN and WARREN_PLUS take one panel off the count, other templates two, before
                // sharing what is left after both outer panels. For example, Length 12, outer 2
                // and 5 panels under WARREN give (12 - 4) / (5 - 1) = 2, while the same input
                // under another template gives 8 / 3 ≈ 2.67.
                int factor = template_type.Equals(AppTypes.Templates.WARREN) || template_type.Equals(AppTypes.Templates.WARREN_PLUS)
                                ? 1
                                : 2;
                // If the panel count does not exceed the factor, the divisor would be zero or
                // negative, so the outer panel length is used instead.
                m_PanelLength = (m_Panels > factor)
                                    ? ((m_Length - (2 * m_OuterPanelsLength)) / (m_Panels - factor))
                                    : m_OuterPanelsLength;
            }
        }
        
		
		
		/// <summary>
        /// Adjust the outer panel length according to the current properties and template selected
        /// </summary>
        /// <param name="template_type"></param>
        public void AdjustOuterPanelsLength(AppTypes.Templates template_type)
        {
            // This uses the same slanted line as AdjustPanelLength, without taking an outer panel
            // off, shared evenly over Panels / 2 in integer division; with the earlier numbers
            // this gives 5.83 / 4 ≈ 1.46.
            if (template_type.Equals(AppTypes.Templates.WARREN_LATTICE))
            {
                // special case of diamond template
                Node aux1 = new Node(m_Length / 2, m_D - m_Height, AppTypes.PointTypes.NODE, AppTypes.MemberType.LOWER_CHORD);
                Node aux2 = new Node(0, m_Height, AppTypes.PointTypes.Lateral, AppTypes.MemberType.LOWER_CHORD) { IsLateral = true };
                Node aux3 = new Node(aux1.X, aux1.Y + m_Height, AppTypes.PointTypes.RESTRAIN_NODE, AppTypes.MemberType.LOWER_CHORD) { IsLateral = true };

                // calculte the distance between the supports
                double length = Geometry.LineLength(aux2.X, aux2.Y, aux3.X, aux3.Y);

                // Fewer than 2 panels make this divisor 0; because the division is done in double,
                // the result is infinity rather than an exception.
                int panels = m_Panels / 2;
                m_OuterPanelsLength = length / panels;
            }
            else
            {
                // The factor is the reverse of AdjustPanelLength's: WARREN variants halve the even
                // share. With Length 12 and 6 panels, WARREN gives 12 / 6 / 2 = 1 and other
                // templates give 2.
                int factor = template_type.Equals(AppTypes.Templates.WARREN) || template_type.Equals(AppTypes.Templates.WARREN_PLUS)
                                ? 2
                                : 1;
                m_OuterPanelsLength = m_Length / m_Panels / factor;
            }
        }

        /// <summary>
        /// Sets the results
        /// </summary>
        /// <param name="Res"></param>
        public void SetResults(SolveResults Res)
        {
            // Unlike UpdateResults, this stores the object as given without touching State or beam
            // sections, and it raises the Results notification.
            Results = Res;
            RaisePropertyChanged(() => Results);
        }

        #region Nodes

        /// <summary>
        /// Adds a new node to the model
        /// </summary>
        public Node AddNode(Node newNode)
        {
            //Returns the current list size
            int lastid = Nodes.Count;

            // Assigns a new Id to the node
            newNode.Id = lastid + 1;

            // Add it to the father structure
            Nodes.Add(newNode);

            // The caller's instance is stored and returned with its Id overwritten by Count + 1,
            // so ids are 1-based and equal list position + 1 as long as nodes are only appended;
            // GetNode's fast path depends on that.
            return newNode;
        }
        /// <summary>
        /// Adds a new node to the model
        /// </summary>
        public Node AddNode(double x, double y, AppTypes.PointTypes type, bool isSupport = false, bool isLateral = false)
        {
            // Create the node with default values
            Node newNode = new Node
            {
                X = x,
                Y = y,
                Type = type,
                IsSupport = isSupport,
                IsLateral = isLateral
            };

            // Id assignment is left to AddNode(Node), so both overloads number nodes the same way.
            return AddNode(newNode);
        }

        /// <summary>
        /// Return the node for a given identifier
        /// </summary>
        /// <param name="nodeId">Node identifier</param>
        public Node GetNode(int nodeId)
        {
            // Ids above Count are rejected at once, even if a node with that id exists after list
            // changes. With 5 nodes, GetNode(6) returns null and GetNode(3) checks index 2 first.
            if (nodeId < 0 || nodeId - 1 >= Nodes.Count)
                return null;

            // This fast path covers the usual case where the id sits at index id - 1; id 0 skips
            // it and can only be found by the search below.
            if (nodeId > 0 && Nodes[nodeId - 1].Id == nodeId)
                return Nodes[nodeId - 1];

            // The linear search is the fallback when list order no longer matches ids, and it
            // returns null when nothing matches.
            return Nodes.FirstOrDefault(i => i.Id.Equals(nodeId));
        }

        /// <summary>
        /// Check laterals nodes and automatically corrects them
        /// </summary>
        public void CheckLaterals()
        {
            // A new list replaces the old one, and ids are added in Nodes order.
            Laterals = new List<int>();

            foreach (Node n in Nodes)
            {
                // A node qualifies if it is flagged lateral or support, or typed Lateral or
                // Support; all other nodes are skipped.
                if (!(n.IsLateral || n.IsSupport ||
                    n.Type == AppTypes.PointTypes.Lateral || n.Type == AppTypes.PointTypes.Support ||
                    n.Type== AppTypes.PointTypes.Support))
                    continue;

                Laterals.Add(n.Id);
            }
        }

        /// <summary>
        /// check and corrects each beam and nodes relation
        /// </summary>
        public void CheckBeamsToNodes()
        {
            foreach (Node n in Nodes)
            {
                // Each pass discards the node's earlier attached list and recomputes it from the
                // Start and End ids in Beams.
                n.AttachedBeams = new List<int>();
                IEnumerable<Beam> beams = Beams.Where(i => i.Start.Equals(n.Id) || i.End.Equals(n.Id));
                if (beams == null || beams.Count() == 0)
                    continue;

                foreach (Beam beam in beams)
                {
                    // Bracing beams never set the location. When several chord beams meet at a
                    // node, the last one in Beams order wins, and a node touched only by bracing
                    // keeps its previous LocationType.
                    if (beam.Type != AppTypes.MemberType.BRACING)
                        n.LocationType = beam.Type;
                    
                    n.AttachedBeams.Add(beam.Id);
                }
            }
        }

        /// <summary>
        /// Sets the lateral status of all nodes in model.
        /// </summary>
        /// <param name="isLateral">lateral status</param>
        public void SetAllNodesLateral(bool isLateral)
        {
            foreach (Node node in Nodes)
            {
                node.SetLateralState(isLateral, true);
            }
        }

        /// <summary>
        /// Add beams to their proper nodes. 
        /// </summary>
        /// <param name="start">Starting node</param>
        /// <param name="end">Ending node</param>
        /// <param name="beamId">Id for beam being added</param>
        /// <returns>Returns success or fail</returns>
        private bool AddBeamToNode(int start, int end, int beamId)
        {
            if (start < 0 || end < 0)
                return false;

            Node tempStart = GetNode(start); //< Lookup starting node

            Node tempEnd = GetNode(end); //< Lookup ending node

            // Both ends are looked up before anything is appended, so a missing end leaves both
            // nodes unchanged and AddBeam can undo the add by removing only the beam.
            if (tempStart == null || tempEnd == null)                    
                return false;

            tempStart.AttachedBeams.Add(beamId); //< Append to starting node
            tempEnd.AttachedBeams.Add(beamId); //< Append to ending node

            return true;
        }

        

        #endregion

        #region Beams

        /// <summary>
        /// Return the beam using the identifier
        /// </summary>
        /// <param name="beamId">Beam identifier</param>
        public Beam GetBeam(int beamId)
        {
            // Uses the same scheme as GetNode: ids are expected to be 1-based list positions, with
            // a linear search as fallback.
            if (beamId < 0 || beamId - 1 >= Beams.Count)
                return null;
            
            if (beamId > 0 && Beams[beamId - 1].Id == beamId)
                return Beams[beamId - 1];

            return Beams.FirstOrDefault(i => i.Id.Equals(beamId));
        }

        /// <summary>
        /// Adds a new beam to the structure. This method will auto assign an Id
        /// </summary>
        /// <param name="newBeam"></param>
        public int AddBeam(Beam newBeam)
        {
            // Returns the current list size
            int lastid = Beams.Count;

            // Assigns a new Id to the node
            newBeam.Id = lastid + 1;

            // Add it to the model
            //  It is required to insert it prior to node insert due to child-parent relationship
            Beams.Add(newBeam);

            // Updates child-parent relationships in member nodes;
            if (!AddBeamToNode(newBeam.Start, newBeam.End, newBeam.Id))
            {
                // Undoes the append when either end node is missing; -1 signals failure because
                // valid ids start at 1.
                Beams.Remove(newBeam);
                return -1;
            }
            return newBeam.Id;
        }

        /// <summary>
        /// Calculate the start and end point for a given member
        /// </summary>
        /// <param name="beamId"></param>
        /// <param name="memType"></param>
        /// <returns></returns>
        public Beam GetPhMemberStartEnd(int beamId, AppTypes.MemberType memType)
        {

            // Laterals is computed lazily here; if CheckLaterals finds no laterals, the list is
            // recomputed on every call.
            if (Laterals.Count == 0)
                CheckLaterals();

            Beam tmp = GetBeam(beamId);

            if (tmp == null)
                return null;

            // A bracing member is its own physical member and is returned as a clone rather than
            // the stored instance.
            if (memType == AppTypes.MemberType.BRACING)
                return (Beam)tmp.Clone();

            Node start = null;
            Node end = null;
            bool ok = false;
            
            // Walks Laterals, which is expected to be ascending: start tracks the last lateral
            // below the beam's End, and end takes the first lateral at or above it, which ends the
            // loop. With Laterals 1, 4, 7 and End 5, start becomes 1 and then 4, end becomes 7,
            // and the member runs from 4 to 7.
            for (int i = 0; i < Laterals.Count && !ok; i++)
            {
                if (Laterals[i] < tmp.End)
                    start = GetNode(Laterals[i]);

                if (Laterals[i] >= tmp.End)
                    end = GetNode(Laterals[i]);

                ok = start != null && end != null;
            }

            // Returns null when no lateral lies on one side of the beam's End. The returned Beam
            // carries only Start and End and is not added to the model.
            return ok ? new Beam { Start = start.Id, End = end.Id} : null;
        }


        /// <summary>
        /// Returns all the beams which are within a physical member. 
        /// </summary>
        /// <param name="beamId">reference beam id</param>
        /// <param name="memType">Type of member</param>
        /// <returns></returns>
        public List<int> GetBeamsOfPhBeam(int beamId, AppTypes.MemberType memType)
        {
            List<int> result = new List<int>();
            // Bracing returns the beam itself at once, without checking that the id exists.
            if (memType == AppTypes.MemberType.BRACING)
                return new List<int> { beamId };

            Beam tempBeam1 = GetPhMemberStartEnd(beamId, memType);
            // Returns null rather than an empty list when the beam id is unknown or no bounding
            // laterals are found.
            if (tempBeam1 == null)
                return null;

            foreach (var beam in Beams)
            {
                if (beam.Type == AppTypes.MemberType.BRACING)
                    continue;

                // A chord beam belongs to the member when its End lies in (Start, End]; for the
                // member from 4 to 7, beams ending at 5, 6 and 7 qualify and one ending at 4 does
                // not.
                if (beam.End > tempBeam1.Start && beam.End <= tempBeam1.End)
                    result.Add(beam.Id);

                // Stops at the first chord beam past the member's end, which assumes chord beams
                // appear in Beams in increasing End order.
                if (beam.End > tempBeam1.End)
                    break;
            }
            return result;
        }

        /// <summary>
        /// Calculate the beam criterion
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public double GetBeamCriterion(int Id)
        {
            return 0d;
        }


        /// <summary>
        /// calculate the beam axial strength indes
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public double GetBeamBuckling(int Id)
        {
            return 0d;
        }


        #endregion

        #region SafetyFactors

        /// <summary>
        /// returns the SafetyFactor for a given SF name
        /// </summary>
        /// <param name="name">It could be Gu, Qu, Fi, Fy, Fu, etc</param>
        /// <returns></returns>
        public SafetyFactor GetSafetyFactor(string name)
        {
            // Only the argument is trimmed, so stored names must match exactly and
            // case-sensitively. A null name throws when Trim is called.
            return SafetyFactors.FirstOrDefault(i => i.Name.Equals(name.Trim()));
        }
        
        /// <summary>
        /// Gets the current value for a given SF
        /// </summary>
        /// <param name="name">It could be Gu, Qu, Fi, Fy, Fu, etc</param>
        /// <returns></returns>
        public double GetSafetyFactorValue(string name)
        {
            var item = GetSafetyFactor(name);
            // A missing factor reads as 0, which callers cannot tell apart from a stored 0;
            // GetSafetyFactor tells the two cases apart.
            return item != null ? item.Value : 0d;
        }
        
        /// <summary>
        /// Sets the current value for a given SF
        /// </summary>
        /// <param name="name">It could be Gu, Qu, Fi, Fy, Fu, etc</param>
        /// <param name="value">Safety factor value</param>
        /// <returns></returns>
        public bool SetSafetyFactorValue(string name, double value)
        {
            var item = GetSafetyFactor(name);
            // Returns false without creating a factor when the name is unknown.
            if (item == null) return false;

            item.Value = value;
            return true;
        }



        #endregion

        #region Loads

        /// <summary>
        /// Search and return a CLoad from the loads stack
        /// </summary>
        /// <param name="loadId">The load being search</param>
        public CLoad GetCLoad(int loadId)
        {
            // A negative id returns null at once; otherwise a linear search runs, because load ids
            // are 0-based and not tied to list positions.
            return loadId<0 ? null : CLoads.FirstOrDefault(i => i.Id.Equals(loadId));
        }

        /// <summary>
        /// Search and return a DLoad from the loads stack
        /// </summary>
        /// <param name="loadId">The load being search</param>
        public DLoad GetDLoad(int loadId)
        {
            return loadId < 0 ? null : DLoads.FirstOrDefault(i => i.Id.Equals(loadId));
        }

        /// <summary>
        /// Assign a specific load to a specific node
        /// </summary>
        /// <param name="nodeId">id of the node who receive the load</param>
        /// <param name="load">CLoad to be added</param>
        /// <returns>Bolean value</returns>
        public bool AddLoadToNode(int nodeId, CLoad load)
        {
            // Returns the current list size
            int lastid = CLoads.Count;

            // Assigns a new Id to the node
            load.Id = lastid;

            // Load ids are 0-based, taken from the count before adding, unlike the 1-based node
            // and beam ids. They stay distinct only while no load has been deleted: with ids 0, 1
            // and 2, deleting 0 and adding again gives id 2 a second time.
            CLoads.Add(load);

            Node tempNode = GetNode(nodeId);
            if (tempNode == null)
            {
                // The load is appended before the node check and removed again on failure, so a
                // bad node id leaves CLoads unchanged, but the load object keeps its new Id.
                CLoads.Remove(load);
                return false;
            }

            // The node keeps only the load's id, which GetCLoad resolves back to the load.
            tempNode.CLoads.Add(load.Id);

            return true;
        }

        /// <summary>
        /// Assign a specific distribuited load to the model
        /// </summary>
        /// <param name="load">DLoad to be added</param>
        /// <returns>Bolean value</returns>
        public bool AddDLoad(DLoad load)
        {
            // Returns the current list size
            int lastid = DLoads.Count;

            // Assigns a new Id to the node
            load.Id = lastid;

            // Nothing is validated here, so the method reports success for any load.
            DLoads.Add(load);

            return true;
        }

        /// <summary>
        /// Update the value for an specific concentrate load
        /// </summary>
        /// <param name="loadId">CLoad index</param>
        /// <param name="value">New load value</param>
        /// <returns>Bolean value</returns>
        public bool UpdateCLoad(int loadId, double value)
        {
            CLoad tmp = GetCLoad(loadId);
            if (tmp == null)
                return false;
            
            // Only Load changes; the node's link to this load id is untouched.
            tmp.Load = value;
            
            return true;
        }

        /// <summary>
        /// Update the value for an specific distribuited load
        /// </summary>
        /// <param name="loadId">DLoad index</param>
        /// <param name="value">New load value</param>
        /// <returns>Bolean value</returns>
        public bool UpdateDLoad(int loadId, double value)
        {
            DLoad tmp = GetDLoad(loadId);
            if (tmp == null)
                return false;
            
            tmp.Load = value;

            return true;
        }

        /// <summary>
        /// Remove an specific concentrate load from an specific node
        /// </summary>
        /// <param name="nodeId">id of the node who receive the load</param>
        /// <param name="load">CLoad to be added</param>
        /// <returns>Bolean value</returns>
        private bool DeleteLoadFromNode(int nodeId, CLoad load)
        {
            Node tempNode = GetNode(nodeId);
            if (tempNode == null)
                return false;

            // Removes the first matching id from the node, and returns false when the node does
            // not hold it.
            return tempNode.CLoads.Remove(load.Id);
        }

        /// <summary>
        /// Remove a specific CLoad from the internal list
        /// </summary>
        /// <param name="loadId">The load ot be deleted</param>
        public bool DeleteCLoad(int loadId)
        {
            CLoad tmpLoad = GetCLoad(loadId);

            // Looks the load up by id and passes it to the CLoad overload, which does the node
            // bookkeeping.
            return tmpLoad != null ? DeleteCLoad(tmpLoad) : false;
        }

        /// <summary>
        /// Remove a specific CLoad from the internal list and removes it from attached node
        /// </summary>
        /// <param name="load">The load ot be deleted</param>
        public bool DeleteCLoad(CLoad load)
        {
            if (load.Id < 0 && load.Start == null && load.Start.Id<0)
                return false;

            // The node comes from the load's Start node when that node has a non-negative id,
            // otherwise from NodeId.
            int nodeId = load.Start != null && load.Start.Id >= 0 ? load.Start.Id : load.NodeId;
            if (nodeId < 0)
                return false;

            // The node link is removed first; because && short-circuits, the load stays in CLoads
            // when the node did not hold its id.
            return DeleteLoadFromNode(nodeId, load) && CLoads.Remove(load);
        }

        /// <summary>
        /// Remove all loads of a specific type from a structure.
        /// </summary>
        /// <param name="loadType"></param>
        public bool DeleteAllCLoads(AppTypes.LoadTypes loadType)
        {
            // ToList takes a snapshot of the matches, so DeleteCLoad can remove from CLoads while
            // this loop runs; when nothing matches, the method returns true.
            var loads  = CLoads.Where(i => i.Type == loadType).ToList();
            if (loads == null)
                return true;

            bool ok = true;
            foreach (CLoad cload in loads)
            {
                // Stops at the first failure, and loads already deleted stay deleted, so a false
                // result can mean a partial removal.
                ok = DeleteCLoad(cload);
                if (!ok)
                    break;
            }

            return ok;
        }
        #endregion

        #region Sections

        /// <summary>
        /// Check if given family type requires a reset.
        /// A reset is required when you select another family (coompletely different) or some changes in inner properties
        /// </summary>
        ///<param name="memType">Member Type</param>
        ///<param name="family">new family selected</param>
        public AppTypes.FamilyResetTypes FamilyRequiresUpdate( AppTypes.MemberType memType, SectionFamily family)
        {
            AppTypes.FamilyResetTypes result = AppTypes.FamilyResetTypes.None;

            SectionFamily fam;
            // Any member type other than lower chord or bracing is compared against the upper
            // chord family.
            switch (memType)
            {
                case AppTypes.MemberType.LOWER_CHORD: fam = LowerSec; break;
                case AppTypes.MemberType.BRACING: fam = BracingSec; break;
                default: fam = UpperSec; break;
            }

            // A change of Id, Type or Name means a different family and forces Full; a change of
            // Grade, Curve or Label asks only for Grade and never lowers an earlier Full. Same Id,
            // Type and Name with a new Grade gives Grade, while a new Name plus a new Grade gives
            // Full. Other properties, such as Anet and Orientation, are not compared.
            if (fam.Id != family.Id)            //< Changing from diferent familiy
                result = AppTypes.FamilyResetTypes.Full;

            if(fam.Type != family.Type )         //< Changing from diferent familiy
                result = AppTypes.FamilyResetTypes.Full;

            if (fam.Name != family.Name)         //< Changing from diferent familiy
                result = AppTypes.FamilyResetTypes.Full;         

            if (fam.Grade != family.Grade)       //< Changing steel grade 
                result = result == AppTypes.FamilyResetTypes.Full ? result : AppTypes.FamilyResetTypes.Grade;

            if (fam.Curve != family.Curve)       //< Changing load cuerve
                result = result == AppTypes.FamilyResetTypes.Full ? result : AppTypes.FamilyResetTypes.Grade;

            if (fam.Label != family.Label)       //< Changing dimesion label
                result = result == AppTypes.FamilyResetTypes.Full ? result : AppTypes.FamilyResetTypes.Grade;
            
            return result;
        }

        /// <summary>
        /// Set up the new family sections for all beams in the specific in e truss
        /// </summary>
        ///<param name="memType">specific member type to set the new sections family</param>
        ///<param name="family">main properties reset to be applied to the indicated members.</param>
        public bool SetMembersFamily(AppTypes.MemberType memType, SectionFamily family)
        {
            AppTypes.FamilyResetTypes reset = FamilyRequiresUpdate(memType, family);
            // ok is true when a compared property differs, and it is also the return value, so a
            // call that changes only Anet or Orientation returns false even though those values
            // are applied.
            bool ok = reset != AppTypes.FamilyResetTypes.None;
                     
            SectionFamily fam;
            switch (memType)
            {
                case AppTypes.MemberType.UPPER_CHORD:
                    // A changed family replaces the stored one with a clone of the argument; an
                    // unchanged one keeps its instance and copies only Anet and Orientation.
                    if (ok)
                        UpperSec = (SectionFamily)family.Clone(ok);
                    else
                    {
                        UpperSec.Anet = family.Anet;
                        UpperSec.Orientation = family.Orientation;
                    }

                    fam = UpperSec;
                    break;
                case AppTypes.MemberType.BRACING:
                    if (ok)
                        BracingSec = (SectionFamily)family.Clone(ok);
                    else
                    {
                        BracingSec.Anet = family.Anet;
                        BracingSec.Orientation = family.Orientation;
                    }

                    fam = BracingSec;
                    break;
                case AppTypes.MemberType.LOWER_CHORD:
                    if (ok)
                        LowerSec = (SectionFamily)family.Clone(ok);
                    else
                    {
                        LowerSec.Anet = family.Anet;
                        LowerSec.Orientation = family.Orientation;
                    }

                    fam = LowerSec;
                    break;
                // Any other member type returns false and changes nothing.
                default:
                    return false;
            }

            if (ok)
            {
                // SelectedSections is rebuilt from the beams below; on a Grade-only reset no beam
                // enters the Full branch, so the list stays empty.
                fam.SelectedSections.Clear();
                foreach (Beam beam in Beams)
                {
                    if (beam.Type != memType)
                        continue;

                    if (fam.Sections != null && fam.Sections.Count > 0)
                    {
                        // Only a Full reset reassigns sections: each beam of the type gets its own
                        // clone of the family's first section, marked valid. A Grade reset keeps
                        // the existing beam sections.
                        if (reset == AppTypes.FamilyResetTypes.Full)
                        {
                            beam.Section = fam.Sections.First().Clone() as Section;
                            beam.Section.Valid = true;

                            if(!fam.SelectedSections.Contains(beam.Section.Id))
                                fam.SelectedSections.Add(beam.Section.Id);
                        }

                    }
                    else
                    {
                        // A family without sections gives each matching beam an empty Section,
                        // whichever reset type applies.
                        beam.Section = new Section();
                    }
                }
            }

            return ok;

        }

        /// <summary>
        /// Validates the current sections according to the main properties family. If not match the criteria it get the first options allowed.
        /// In structures with mixed members it also checks for members consistency between the members. 
        /// Eg family A => Section 1, Family B => Section 3, Family C => Section 3.
        /// </summary>
        /// <param name="memType">Specific member type to set the new sections family.</param>
        /// <param name="all">Determines if all family must be validated.</param>
        /// <returns>A dictionary of missing sections.</returns>
        public Dictionary<string, Tuple<int, string>> ValidateSections(bool all, AppTypes.MemberType memType = AppTypes.MemberType.UPPER_CHORD)
        {
            int index = -1;
            Dictionary<string, Tuple<int,string>> result = new Dictionary<string, Tuple<int, string>>();

            // Selected ids are rebuilt from the beams, for all three families when all is true and
            // otherwise only for memType's family; any type other than upper or lower chord maps
            // to bracing.
            if (all)
            {
                UpperSec.SelectedSections.Clear();
                LowerSec.SelectedSections.Clear();
                BracingSec.SelectedSections.Clear();
            }
            else
            {
                var fam = memType == AppTypes.MemberType.UPPER_CHORD ? UpperSec : 
                         (memType == AppTypes.MemberType.LOWER_CHORD ? LowerSec : BracingSec);

                fam.SelectedSections.Clear();
            }

            foreach (Beam beam in Beams)
            {
                if (!all)
                {
                    if (beam.Type != memType)
                        continue;
                }

                index = -1;
                SectionFamily fam = beam.Type == AppTypes.MemberType.UPPER_CHORD ? UpperSec :
                                   (beam.Type == AppTypes.MemberType.LOWER_CHORD ? LowerSec : BracingSec);

                if (fam.Sections != null && fam.Sections.Count > 0)
                {
                    // A section with a negative Id is not looked up, so index stays -1 and the
                    // section is marked invalid below.
                    if (beam.Section != null && beam.Section.Id>=0)
                    {
                        index = fam.Sections.FindIndex(i => i.Id == beam.Section.Id);
                        // Missing sections are reported once per section name, with the first such
                        // beam and the family's grade; the id is still added to SelectedSections
                        // below.
                        if (index < 0 && !result.ContainsKey(beam.Section.Name))
                            result.Add(beam.Section.Name,
                                new Tuple<int, string>(beam.Id, fam.Grade));

                        if (!fam.SelectedSections.Contains(beam.Section.Id))
                            fam.SelectedSections.Add(beam.Section.Id);
                    }

                    // Valid records whether the beam's section id exists in its family.
                    if (beam.Section != null) beam.Section.Valid = (index >= 0);
                }
                else
                {
                    // A family without sections replaces the beam's section with an empty one and
                    // discards the previous section.
                    beam.Section = new Section();
                }
            }

            // The keys are the section names of beams whose section id is not in their family; an
            // empty dictionary means every checked section was found.
            return result;
        }

        /// <summary>
        /// Ensure if selected restraints are compatible with actual bracing profile
        /// </summary>
        public bool CheckAxisCompatibility()
        {
            // CHS bracing is compatible with any orientation. Otherwise a weak-axis upper chord
            // must share the bracing's orientation; only when the upper chord is not weak is the
            // lower chord checked, by the same rule.
            if (BracingSec.Type == AppTypes.SectionTypes.CHS)
                return true;

            if (UpperSec.Orientation == AppTypes.SecOrientation.WEAK)
                return UpperSec.Orientation == BracingSec.Orientation;

            return LowerSec.Orientation != AppTypes.SecOrientation.WEAK || LowerSec.Orientation == BracingSec.Orientation;
        }


        /// <summary>
        /// Assign the same sections to all beam in a specific member type
        /// </summary>
        public bool SetSectionToBeams(AppTypes.MemberType memType, int SectionId)
        {
            // The ids are collected here and the list overload does the assignment, so a member
            // type with no beams yields true and changes nothing.
            IEnumerable<Beam> beams = Beams.Where(i => i.Type == memType);

            if (beams == null)
                return false;

            List<int> ids = new List<int>();
            foreach (Beam beam in beams)
                ids.Add(beam.Id);

            return SetSectionToBeams(ids, SectionId);
        }

        /// <summary>
        /// Assign the same sections to a specific group of beams
        /// </summary>
        public bool SetSectionToBeams(List<int> BeamsIds, int SectionId)
        {
            try
            {
                // Join keeps Beams order and yields a beam once per matching id, so beams whose
                // ids are not in BeamsIds are skipped, and a duplicated id assigns the same
                // section twice.
                IEnumerable<Beam> bm = Beams.Join(BeamsIds,
                                     firstItem => firstItem.Id,
                                     secondItem => secondItem,
                                     (firstItem, secondItem) => firstItem);

                Section sec1 = null;
                Section sec2 = null;
                Section sec3 = null;

                foreach (Beam beam in bm)
                {
                    // Beams of any other type are left untouched.
                    switch (beam.Type)
                    {
                        case AppTypes.MemberType.BRACING:
                            // Each family's section is looked up once per call and reused, while
                            // every beam still gets its own clone.
                            if (sec1 == null)
                                sec1 = BracingSec.Sections.FirstOrDefault(i => i.Id == SectionId);

                            beam.Section = sec1.Clone() as Section;
                            break;
                        case AppTypes.MemberType.UPPER_CHORD:
                            if (sec2 == null)
                                sec2 = UpperSec.Sections.FirstOrDefault(i => i.Id == SectionId);

                            beam.Section = sec2.Clone() as Section;
                            break;
                        case AppTypes.MemberType.LOWER_CHORD:
                            if (sec3 == null)
                                sec3 = LowerSec.Sections.FirstOrDefault(i => i.Id == SectionId);

                            beam.Section = sec3.Clone() as Section;
                            
                            break;
                    }
                }

                return true;
            }
            catch
            {
                // If SectionId is not in the family, the lookup returns null and Clone throws; the
                // catch turns that into false, but beams updated earlier in the loop keep their
                // new sections.
                return false;
            }
        }
        #endregion

        #region Results

        /// <summary>
        /// The L-section database version is optional and defaults to an empty string.
        /// </summary>
        public void SetDbVersions(string I_SecVersion,string Steel_DBVersion, string L_SecVersion = "")
        {
            ISecDbVersion = I_SecVersion;
            SteelDbVersion = Steel_DBVersion;
            LSecDbVersion = L_SecVersion;
        }

        /// <summary>
        /// Set the results to the structure
        /// </summary>
        /// <param name="res"></param>
        /// <param name="setSections"></param>
        public void UpdateResults(SolveResults res, bool setSections)
        {
            // The model is marked dirty whether or not the results are usable.
            State.Dirty = true;

            // Results count as usable only with at least one combination.
            if (res != null && res.Combinations != null && res.Combinations.Count > 0)
            {
                Results = new SolveResults();

                Results = res;

                State.Solved = true;

                // SolveOk is the negation of RatioG1.
                State.SolveOk = !Results.RatioG1;

                if (setSections)
                {
                    int beamPos = -1;
                    int secPos = -1;
                    foreach (BeamSection sec in Results.BeamSections)
                    {
                        // The fast path treats BeamId as a 1-based position, as AddBeam assigns
                        // it, and indexes before the fallback search, so each BeamId must lie
                        // within 1..Beams.Count.
                        beamPos = Beams[sec.BeamId - 1].Id == sec.BeamId ? sec.BeamId - 1 : Beams.FindIndex(b => b.Id == sec.BeamId);

                        switch (Beams[beamPos].Type)
                        {
                            case AppTypes.MemberType.UPPER_CHORD:
                                // The result's section id must exist in the family; otherwise
                                // FindIndex returns -1 and the list access throws.
                                secPos = UpperSec.Sections.FindIndex(s => s.Id == sec.SectionId);
                                Beams[beamPos].Section = UpperSec.Sections[secPos].Clone() as Section;
                                break;
                            case AppTypes.MemberType.BRACING:
                                secPos = BracingSec.Sections.FindIndex(s => s.Id == sec.SectionId);
                                Beams[beamPos].Section = BracingSec.Sections[secPos].Clone() as Section;
                                break;
                            case AppTypes.MemberType.LOWER_CHORD:
                                secPos = LowerSec.Sections.FindIndex(s => s.Id == sec.SectionId);
                                Beams[beamPos].Section = LowerSec.Sections[secPos].Clone() as Section;
                                break;
                        }
                        // Overriding steel properties for validation purposes
                        Beams[beamPos].Section.Fu = sec.Fu;
                        Beams[beamPos].Section.Fy = sec.Fy;
                        Beams[beamPos].Section.Class = sec.Class;
                    }
                }

            }
            else
            {
                // Results and beam sections stay as they were; only the flags record that there is
                // no valid solve.
                State.AdvancedOpt = false;
                State.Optimized = false;
                State.Solved = false;
                State.SolveOk = false;
            }
        }

        #endregion

        #region Factory

        /// <summary>
        /// The deserialization constructor does not call Init, so members are set only by the
        /// stored values read here and by the two rebuild calls at the end.
        /// </summary>
        protected Structure(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            string version = info.GetString("StructureVersion");
            // string.Compare is a culture-sensitive text comparison: with m_Version "2.0", a
            // stored "1.0" or "2.0" passes and "3.0" is rejected.
            if (string.Compare(version, m_Version) > 0)
                throw new FileVersionException("Invalid file version!");

            if (!ReadVersioned(info, context, version))
                throw new FileVersionException("Invalid file version!");

            // Laterals and each node's attached beams and location type are not stored, so they
            // are rebuilt from the restored nodes and beams in this order.
            CheckLaterals();
            CheckBeamsToNodes();
        }

        /// <summary>
        /// Reads every entry that GetObjectData writes; any missing or mistyped entry throws inside
        /// the try and is reported as false, which the constructor turns into a
        /// FileVersionException.
        /// </summary>
        private bool ReadVersioned(SerializationInfo info, StreamingContext context, string version)
        {
            try
            {
                Name = info.GetString("Name");
                Comments = info.GetString("Comments");
                Engineer = info.GetString("Engineer");
                CreatedDate = info.GetDateTime("CreatedDate");
                LeftHeight = info.GetDouble("LeftHeight");
                RightHeight = info.GetDouble("RightHeight");
                // Template is restored before the lengths. D and the other lengths go straight
                // into the backing fields in internal units, which skips clamps, conversion and
                // the D check, while Panels goes through its setter and is clamped to the minimum.
                Template = (AppTypes.Templates)info.GetValue("Template", typeof(AppTypes.Templates));
                Panels = info.GetInt32("Panels");
                m_Length = info.GetDouble("Length");
                m_PanelLength = info.GetDouble("PanelLength");
                m_OuterPanelsLength = info.GetDouble("OuterPanelsLength");
                m_Height = info.GetDouble("Height");
                m_D = info.GetDouble("D");
                m_Inverted = info.GetBoolean("Inverted");
                m_RestrainMidspan = info.GetBoolean("RestrainMidspan");
                m_Bay = info.GetDouble("Bay");
                Weight = info.GetDouble("Weight");
                N1 = info.GetDouble("N1");
                N2 = info.GetDouble("N2");

                // The stored ModelState replaces State as a whole.
                State = (ModelState)info.GetValue("State", typeof(ModelState));

                // Version "1.0" data carries no database version strings, so they are set to
                // empty; every other accepted version must contain them.
                if (version == "1.0")
                {
                    ISecDbVersion = string.Empty;
                    LSecDbVersion = string.Empty;
                    SteelDbVersion = string.Empty;  
                }
                else
                {
                    ISecDbVersion = info.GetString("ISecDbVersion");
                    LSecDbVersion = info.GetString("LSecDbVersion");
                    SteelDbVersion = info.GetString("SteelDbVersion");
                }

                UpperSec = (SectionFamily)info.GetValue("UpperSec", typeof(SectionFamily));
                BracingSec = (SectionFamily)info.GetValue("BracingSec", typeof(SectionFamily));
                LowerSec = (SectionFamily)info.GetValue("LowerSec", typeof(SectionFamily));

                SteelMaterial = (SteelMaterial)info.GetValue("SteelMaterial", typeof(SteelMaterial));
                // Nodes and Beams come back with their stored ids; the constructor rebuilds the
                // links between them afterwards.
                Nodes = (List<Node>)info.GetValue("Nodes", typeof(List<Node>));
                Beams = (List<Beam>)info.GetValue("Beams", typeof(List<Beam>));

                CLoads = (List<CLoad>)info.GetValue("CLoads", typeof(List<CLoad>));
                DLoads = (List<DLoad>)info.GetValue("DLoads", typeof(List<DLoad>));


                SafetyFactors = (List<SafetyFactor>)info.GetValue("SafetyFactors", typeof(List<SafetyFactor>));
                Results = (SolveResults)info.GetValue("Results", typeof(SolveResults));

                return true;
            }
            catch
            {
                return false;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first, so the base deserialization constructor can read it
            // before this class does.
            base.GetObjectData(info, context);

            // Entries are read back by name, so their order does not matter. Laterals, MaxX, MaxY
            // and the three member-group weights are not written.
            info.AddValue("StructureVersion", m_Version);
            info.AddValue("Name", Name);
            info.AddValue("Comments", Comments);
            info.AddValue("Engineer", Engineer);
            info.AddValue("CreatedDate", CreatedDate);
            info.AddValue("LeftHeight", LeftHeight);
            info.AddValue("RightHeight", RightHeight);
            info.AddValue("Template", Template);
            info.AddValue("Panels", Panels);
            // Lengths are written in internal units from the backing fields, which matches how
            // ReadVersioned restores them.
            info.AddValue("Length", m_Length);
            info.AddValue("PanelLength", m_PanelLength);
            info.AddValue("OuterPanelsLength", m_OuterPanelsLength);
            info.AddValue("Height", m_Height);
            info.AddValue("D", m_D);
            info.AddValue("Inverted", m_Inverted);

            info.AddValue("RestrainMidspan", m_RestrainMidspan);

            info.AddValue("Bay", m_Bay);
            info.AddValue("Weight", Weight);
            info.AddValue("N1", N1);
            info.AddValue("N2", N2);
            info.AddValue("State", State);
            info.AddValue("ISecDbVersion", ISecDbVersion);
            info.AddValue("LSecDbVersion", LSecDbVersion);
            info.AddValue("SteelDbVersion", SteelDbVersion);
            info.AddValue("UpperSec", UpperSec);
            info.AddValue("BracingSec", BracingSec);
            info.AddValue("LowerSec", LowerSec);
            info.AddValue("SteelMaterial", SteelMaterial);
            info.AddValue("Nodes", Nodes);
            info.AddValue("Beams", Beams);
            info.AddValue("CLoads", CLoads);
            info.AddValue("DLoads", DLoads);
            info.AddValue("SafetyFactors", SafetyFactors);
            info.AddValue("Results", Results);
            
        }
        #endregion

        #region ICloneable

        /// <summary>
        /// Create a full deep clone of the entire structure and all nodes and beams
        /// </summary>
        /// <returns>A new structure object</returns>
        public override object Clone()
        {
            // Starts from a default instance, since the constructor runs Reset(true), and copies
            // through the public setters, so lengths pass through display units and clamps. Order
            // matters: Template and Height are assigned before D, so the D setter checks against
            // the copied values; with D first it could be dropped against the default height.
            Structure tempStruct = new Structure
            {
                Name = Name,
                Comments = Comments,
                Engineer = Engineer,
                CreatedDate = CreatedDate,
                LeftHeight = LeftHeight,
                RightHeight = RightHeight,
                Template =Template,
                Panels = Panels,
                Length = Length,
                Height = Height,
                PanelLength = PanelLength,
                OuterPanelsLength = OuterPanelsLength,
                D = D,
                Inverted = Inverted,
                RestrainMidspan = RestrainMidspan,
                N1 = N1,
                N2 = N2,
                Bay = Bay,
                Weight = Weight,
                ISecDbVersion = ISecDbVersion,
                LSecDbVersion = LSecDbVersion,
                SteelDbVersion = SteelDbVersion,
                UpperSec = (SectionFamily)UpperSec.Clone(true),
                BracingSec = (SectionFamily)BracingSec.Clone(true),
                LowerSec = (SectionFamily)LowerSec.Clone(true),
                SteelMaterial = (SteelMaterial)SteelMaterial.Clone()
            };

            // Collections are appended to the empty lists that Reset created, so order matches the
            // source.
            foreach (Node node in Nodes)
                tempStruct.Nodes.Add(node.Clone() as Node);

            // Laterals ids are plain integers and are copied as they are.
            foreach (int pt in Laterals)
                tempStruct.Laterals.Add(pt);

            foreach (Beam beam in Beams)
                tempStruct.Beams.Add(beam.Clone() as Beam);

            foreach (CLoad load in CLoads)
                tempStruct.CLoads.Add(load.Clone() as CLoad);

            foreach (DLoad load in DLoads)
                tempStruct.DLoads.Add(load.Clone() as DLoad);

            // Replaces the default factors from Reset rather than appending to them.
            tempStruct.SafetyFactors = new List<SafetyFactor>();
            foreach (SafetyFactor sf in SafetyFactors)
                tempStruct.SafetyFactors.Add(sf.Clone() as SafetyFactor);
            

            // Only these five flags are copied: Optimized keeps the fresh ModelState's value, and
            // Results stays the new SolveResults from Reset.
            tempStruct.State.GeomChk = State.GeomChk;
            tempStruct.State.Dirty = State.Dirty;
            tempStruct.State.Solved = State.Solved;
            tempStruct.State.SolveOk = State.SolveOk;
            tempStruct.State.AdvancedOpt = State.AdvancedOpt;

            return tempStruct;
        }
        #endregion

        #region LoadState

        /// <summary>
        /// Copies the profiles from another structure, excluding all nodes, members
        /// </summary>
        /// <param name="previous">Structure to copy info from</param>
        public void CopyPreviousData(Structure previous, bool factors)
        {
            Name = previous.Name;
            CreatedDate = previous.CreatedDate;
            Engineer = previous.Engineer;
            Comments = previous.Comments;
            N1 = previous.N1;
            N2 = previous.N2;

            SteelMaterial = previous.SteelMaterial.Clone() as SteelMaterial;

            State.GeomChk = previous.State.GeomChk;
            // flag marks a change of topology, meaning a different template or, for A_TRUSS, a
            // different upper-chord slope as detected by IsATrussWithAngle. When it is set, node
            // and beam data is not copied by position.
            bool flag = previous.Template != Template;

            if (!flag && Template == AppTypes.Templates.A_TRUSS)
                flag = IsATrussWithAngle(Nodes) != IsATrussWithAngle(previous.Nodes);

            // Bay is copied straight into the field, in internal units.
            m_Bay = previous.InternalBay;

            if (factors)
            {
                // Factors are replaced by index up to this list's count, so previous must hold at
                // least as many, in the same order.
                for (int i = 0; i < SafetyFactors.Count; i++)
                {
                    SafetyFactors[i] = previous.SafetyFactors[i].Clone() as SafetyFactor;
                }
            }

            // Section families always come from previous, whatever the topology.
            UpperSec = previous.UpperSec.Clone(true) as SectionFamily;

            LowerSec = previous.LowerSec.Clone(true) as SectionFamily;

            BracingSec = previous.BracingSec.Clone(true) as SectionFamily;

            // Copy Members Nodes
            if (Nodes.Count == previous.Nodes.Count && !flag)
            {
                // With the same node count and topology, lateral flags and load-id lists are
                // copied by position, and the CLoads of previous are appended as clones.
                for (int i = 0; i < Nodes.Count; i++)
                {
                    Nodes[i].IsLateral = previous.Nodes[i].IsLateral;
                    Nodes[i].CLoads = new List<int>(previous.Nodes[i].CLoads);
                }
                foreach (CLoad load in previous.CLoads)
                    CLoads.Add(load.Clone() as CLoad);
            }

            //Copy Members Beams
            if (Beams.Count == previous.Beams.Count && !flag)
            {
                // With the same beam count and topology, each beam gets a clone of the section of
                // the beam at the same index in previous.
                for (int i = 0; i < Beams.Count; i++)
                {
                    Beams[i].Section = previous.Beams[i].Section.Clone() as Section;
                }
            }
            else if (previous.Beams.Any()) 
            {
                // Otherwise, when previous had beams, each beam takes its family's single selected
                // section, or the family's first section when zero or several are selected or the
                // selected id is missing; the chosen id is then added to SelectedSections.
                foreach (Beam beam in Beams)
                {
                    SectionFamily secFam = beam.Type == AppTypes.MemberType.UPPER_CHORD ? UpperSec :
                                          (beam.Type == AppTypes.MemberType.LOWER_CHORD ? LowerSec : BracingSec);

                    if (secFam.SelectedSections.Count == 1)
                    {
                        Section section = secFam.
                                          Sections.FirstOrDefault(i => i.Id == secFam.SelectedSections.First());

                        beam.Section = section != null ? section : secFam.Sections.FirstOrDefault();// we could lost integrity
                    }
                    else
                        beam.Section = secFam.Sections.FirstOrDefault(); //we could lost integrity

                    
                    // Assigns a clone rather than the family's own Section instance; a family
                    // without sections leaves the section null.
                    beam.Section = beam.Section != null ? beam.Section.Clone() as Section : null;

                    if (beam.Section != null && !secFam.SelectedSections.Contains(beam.Section.Id))
                        secFam.SelectedSections.Add(beam.Section.Id);

                }
            }

            //Copy Loads just for UDL
            foreach (DLoad load in previous.DLoads)
                DLoads.Add(load.Clone() as DLoad);
        }

        /// <summary>
        /// Keeps the nodes whose LocationType is upper chord, as set by CheckBeamsToNodes, and
        /// reports whether the first two have different Y values; at least two such nodes are
        /// needed, or the index access throws.
        /// </summary>
        private bool IsATrussWithAngle(List<Node> nodes)
        {
            nodes = nodes.Where(n => n.LocationType == AppTypes.MemberType.UPPER_CHORD).ToList();

            return !(nodes[0].Y == nodes[1].Y);
        }

        #endregion

        #region Validations

        /// <summary>
        /// Ensure the truss panel is valid according to tempate selected.
        /// </summary>
        /// <param name="step">2 for used for connected diagonals. 1 for used for disconnected diagonals.</param>
        public void ValidatePanels(int step = 2)
        {
            // Adds at most one panel, so with step 2 an odd count such as 7 becomes 8, while a
            // larger step does not always yield a multiple. The change goes through the setter and
            // is notified.
            if (Panels % step != 0)
                Panels += 1;
        }

        /// <summary>
        /// Validates if height/length ratio is alowed by code.
        /// </summary>
        public bool ValidateHeightLengthRatio()
        {
            // Uses the internal values; the ratio must lie between 0.03333333333333333 and 0.1
            // inclusive. Height 1 with length 20 gives 0.05 and passes, length 40 gives 0.025 and
            // fails, and length 5 gives 0.2 and fails.
            double ratio = m_Height / m_Length;

            if (ratio < 0.03333333333333333)
                return false;
            
            if(ratio > 0.1)
                return false;

            return true;
        }

        /// <summary>
        /// Validate minimun allowed limits.
        /// </summary>
        private bool ValidateMinimum(bool autoCorect = true)
        {
            // flag ends false if any value was below its minimum, even when autoCorect fixed it,
            // so callers learn that something changed.
            bool flag = true;

            // Length
            if (m_Length < Defaults.DEF_MIN_LENGTH)
            {
                flag = false;
                // Corrections go through the public setters, which read the assigned number in
                // display units, convert it with E2I and notify listeners.
                if (autoCorect)
                    Length = Defaults.DEF_MIN_LENGTH;
            }

            //Panels Length
            if (m_PanelLength < Defaults.DEF_MIN_PANELS_LENGTH)
            {
                flag = false;
                if (autoCorect)
                    PanelLength = Defaults.DEF_MIN_PANELS_LENGTH;
            }

            //Outer Panels Length
            if (m_OuterPanelsLength < Defaults.DEF_MIN_PANELS_LENGTH)
            {
                flag = false;
                if (autoCorect)
                    OuterPanelsLength = Defaults.DEF_MIN_PANELS_LENGTH;
            }

            // Height
            if (m_Height < Defaults.DEF_MIN_HEIGHT)
            {
                flag = false;
                if (autoCorect)
                    Height = Defaults.DEF_MIN_HEIGHT;
            }

            // Panels
            if (Panels < Defaults.DEF_MIN_PANELS)
            {
                flag = false;
                if (autoCorect)
                    Panels = Defaults.DEF_MIN_PANELS;
            }

            return flag;
        }

        /// <summary>
        /// Validate basic values for Normal Dimensionsing mode.
        /// </summary>
        public bool ValidateNormalDimensions(bool autoCorect = true)
        {
            // The minimums are checked, and optionally corrected, first; a false from that check
            // stays false even if every maximum passes.
            bool flag = ValidateMinimum(autoCorect);

            // Length
            if (m_Length > Defaults.DEF_MAX_NORM_LENGTH)
            {
                flag = false;

                if (autoCorect)
                    Length = Defaults.DEF_MAX_NORM_LENGTH;
            }

            // Height
            if (m_Height > Defaults.DEF_MAX_NORM_HEIGHT)
            {
                flag = false;

                if (autoCorect)
                    Height = Defaults.DEF_MAX_NORM_HEIGHT;
            }

            // Panels
            if (Panels > Defaults.DEF_MAX_NORM_PANELS)
            {
                flag = false;

                if (autoCorect)
                    Panels = Defaults.DEF_MAX_NORM_PANELS;
            }
            
            // Outer Panels
            double max = CalculateOuterPanelsMax();
            // The outer panel maximum depends on Length and Panels, so it is computed after those
            // may have been corrected; the comparison uses the display value of OuterPanelsLength.
            if (OuterPanelsLength > max)
            {
                flag = false;
                if (autoCorect)
                    OuterPanelsLength = max;
            }

            return flag;
        }

        /// <summary>
        /// Validate basic values for Advance Dimensionsing mode.
        /// </summary>
        public bool ValidateAdvanceDimensions(bool autoCorect = true)
        {
            // Follows the same steps as ValidateNormalDimensions, with the advanced-mode maxima.
            bool flag = ValidateMinimum(autoCorect);

            // Length
            if (m_Length > Defaults.DEF_MAX_ADV_LENGTH)
            {
                flag = false;

                if (autoCorect)
                    Length = Defaults.DEF_MAX_ADV_LENGTH;
            }

            // Height
            if (m_Height > Defaults.DEF_MAX_ADV_HEIGHT)
            {
                flag = false;

                if (autoCorect)
                    Height = Defaults.DEF_MAX_ADV_HEIGHT;
            }

            // Panels
            if (Panels > Defaults.DEF_MAX_ADV_PANELS)
            {
                flag = false;

                if (autoCorect)
                    Panels = Defaults.DEF_MAX_ADV_PANELS;
            }

            // Outer Panels
            double max = CalculateOuterPanelsMax();
            if (OuterPanelsLength > max)
            {
                flag = false;
                if (autoCorect)
                    OuterPanelsLength = max;
            }

            return flag;
        }

        /// <summary>
        /// Calculatee the maximun allowed length for the outer panel baded on the model setup and minimum panel width.
        /// </summary>
        private double CalculateOuterPanelsMax()
        {
            double result;
            // For WARREN_LATTICE the slanted half-line is doubled, all panels but one get the
            // minimum width, and the remainder is split between the two outer panels.
            if (Template.Equals(AppTypes.Templates.WARREN_LATTICE))
            {
                // special case of diamond template
                Node aux1 = new Node(m_Length / 2, m_D - m_Height, AppTypes.PointTypes.NODE, AppTypes.MemberType.LOWER_CHORD);
                Node aux2 = new Node(0, m_Height, AppTypes.PointTypes.Lateral, AppTypes.MemberType.LOWER_CHORD) { IsLateral = true };
                Node aux3 = new Node(aux1.X, aux1.Y + m_Height, AppTypes.PointTypes.RESTRAIN_NODE, AppTypes.MemberType.LOWER_CHORD) { IsLateral = true };

                // calculte the distance between the supports
                result = ((Geometry.LineLength(aux2.X, aux2.Y, aux3.X, aux3.Y) * 2) - ((Panels - 1) * Defaults.DEF_MIN_PANELS_LENGTH)) / 2;
            }
            else
            {
                // For other templates, Length in display units minus (Panels - factor)
                // minimum-width panels is halved for the two outer panels. With Length 12, 6
                // panels, factor 2 and a minimum panel length of 1, the result is (12 - 4) / 2 =
                // 4; WARREN, with factor 1, gives (12 - 5) / 2 = 3.5.
                int factor = Template.Equals(AppTypes.Templates.WARREN) || Template.Equals(AppTypes.Templates.WARREN_PLUS)
                                ? 1
                                : 2;
                result = (Length - ((Panels - factor) * Defaults.DEF_MIN_PANELS_LENGTH)) / 2;
            }

            return result;
        }

       /// <summary>
        /// Run a validation to the all critical values .
        /// </summary>
        /// <param name="advancedMode">For choosing desired validation level</param>
        public bool Validate(bool advancedMode = false)
        {
            return true;
        }
        #endregion
        #endregion
    }
}
