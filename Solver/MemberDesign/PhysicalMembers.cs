/*
 * Groups a truss model's beams into physical members, derives in-plane and out-of-plane buckling
 * lengths for them, and checks each length against the axial force of every non-SLS load
 * combination. The calls must run in order: CreatePhMembers fills PhMembers, GenerateBucklingLen
 * adds the InPlane and OutPlane length lists to those members, and PhMembersBucklings reads them
 * to store per-combination results and the RatioG1 flag. Beams and combination efforts are indexed
 * by beam Id minus one, so the code expects lists where an item's Id equals its position plus one,
 * with a search fallback for nodes. Each public step catches any exception and reports it by
 * returning false.
 */
using System; 
using System.Collections.Generic; 
using System.Linq;
using Solver.Shared;
using TP_Common.Enums;
using TP_Common.Section; 
using TP_Models.Structural;
using TP_Models.Results.Buckling;
using TP_Models.Results;
using TP_Models.Results.PhysicalMembers;
using TP_Models.Results.Sections;
using TP_Models.Sections;
using TP_Models.Loads;
using MathLib.Geom;
using TP_Services.Sections;
using MemberType = TP_Common.Enums.AppTypes.MemberType;
using PointTypes = TP_Common.Enums.AppTypes.PointTypes;
using SectionTypes = TP_Common.Enums.AppTypes.SectionTypes;
using Axis = TP_Common.Enums.AppTypes.Axis;
using Plane = TP_Common.Enums.AppTypes.Plane;


namespace Solver.MemberDesign
{ 
    /// <summary>
    /// Phisical Members and Buckling
    /// </summary>
    class PhysicalMembers
    {

        #region Private Data
        /// <summary>
        /// Supplies factors read by name: "k" scales every buckling length and "gM1" is passed to
        /// every buckling check.
        /// </summary>
        private SafetyFactorsLocator m_FactorLocator;
        /// <summary>
        /// Source of section dimensions and properties; any negative value it returns stops the
        /// buckling checks with false, except the angle radius and width, which are handled
        /// separately.
        /// </summary>
        private ISectionsService m_secSvc;
        /// <summary>
        /// Consulted only for class 4 sections, to take a beam's effective area.
        /// </summary>
        private SectionClassification m_SecClass;
        #endregion Private Data

        #region Public Data
        
        /// <summary>
        /// Filled by CreatePhMembers; GenerateBucklingLen and PhMembersBucklings then add lengths
        /// and results to these same objects.
        /// </summary>
        public List<PhMember> PhMembers { get; private set; }                                   // PHYSICAL MEMBERS 

        /// <summary>
        /// Set by PhMembersBucklings: reset to false at the start of each call, then true once any
        /// governing in-plane or out-of-plane record with positive Ned has a Criterion above 1.
        /// </summary>
        public Boolean RatioG1 { get; private set; }                                       // RETURNED FROM THIS CLASS
        
        #endregion Public Data

        /// <summary>
        /// Constructor initializes an instance of PhysicalMembers. 
        /// </summary>
        public PhysicalMembers(ISectionsService _secSvc, SafetyFactorsLocator locator, SectionClassification SecClass)
        {
            PhMembers = new List<PhMember>();
            m_FactorLocator = locator;
            m_secSvc = _secSvc; 
            m_SecClass = SecClass;
        }
                
        /// <summary>
        /// Scans every non-SLS combination for each listed beam and returns the largest Results[1]
        /// found with the Id of the combination that gave it. The effort row at index beamId - 1 is
        /// used only if its BeamId matches. MaxNed starts at Int32.MinValue so the first match is
        /// always taken; with no match it stays there and CombinationId stays 0. An exception ends
        /// the scan with the values found so far. No unit scaling is applied here.
        /// </summary>
        private void GetMaxNedOfAllCombs(List<Int32> beams, List<Combination> Combinations, out Double MaxNed, out Int32 CombinationId)
        {
            CombinationId = 0;
            MaxNed = Int32.MinValue;
            try
            {
                for (int j = 0; j < beams.Count; j++)
                {
                    for (int i = 0; i < Combinations.Count; i++)
                    {
                        Combination comb = Combinations[i];
                        if (comb.Type != Defaults.ST_COMB_SLS && comb.Efforts[beams[j] - 1].BeamId == beams[j])
                            if (MaxNed < comb.Efforts[beams[j] - 1].Results[1] || MaxNed == Int32.MinValue)
                            {
                                MaxNed = comb.Efforts[beams[j] - 1].Results[1];
                                CombinationId = comb.Id;
                            }
                    }

                }
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Returns the largest Results[1] among the listed beams for one combination, multiplied by
        /// 1000. MaxNed starts at 0, so only positive values replace it and a list of only negative
        /// values gives 0. Example: beams 3 and 4 with 12.5 and 15.0 give 15.0, then 15000. An
        /// exception inside the loop returns the value reached so far, without the scaling.
        /// </summary>
        private void GetMaxNedOfComb(List<Int32> beams, Combination combination, out Double MaxNed)
        {
            MaxNed = 0;
            try
            {
                for (int j = 0; j < beams.Count; j++)
                {
                    if (combination.Efforts[beams[j] - 1].BeamId == beams[j])
                        if (MaxNed < combination.Efforts[beams[j] - 1].Results[1] || MaxNed == Int32.MinValue)
                        {
                            MaxNed = combination.Efforts[beams[j] - 1].Results[1];
                        }
                }
                MaxNed *= 1000.0; // kN from the analysis, N in the design
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Computes the absolute 2D cross product of the vectors from b2Start to b1Start and to
        /// b1End, which is twice the area of that triangle, and compares it with 0.01. Example:
        /// b2Start (0,0), b1Start (1,0), b1End (2,0.1) give 1*0.1 - 2*0 = 0.1, so false; with b1End
        /// (2,0) the product is 0 and the result is true. Because the product grows with vector
        /// length, the tolerance is not a fixed angle. A null node throws and gives false.
        /// </summary>
        private Boolean IsColinear(Node b1Start, Node b1End, Node b2Start, Node b2End)
        {
            try
            {
                Double distance2 = Math.Abs((b1Start.X - b2Start.X) * (b1End.Y - b2Start.Y) - (b1End.X - b2Start.X) * (b1Start.Y - b2Start.Y));
                return distance2 < 0.01;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Tries index NodeId - 1 first and falls back to a search by Id when that slot holds
        /// another node; the search gives null when no node has the Id. An Id outside the list's
        /// range throws before the fallback is reached.
        /// </summary>
        private Node GetNode(List<Node> ModelNodes, Int32 NodeId)
        {
            if (ModelNodes[NodeId - 1].Id == NodeId)
                return ModelNodes[NodeId - 1];
            else
                return ModelNodes.FirstOrDefault(i => i.Id == NodeId);
        }

        /// <summary>
        /// Walks the beams in list order and splits them into physical members, numbered from 1 in
        /// creation order. Consecutive chord beams of one type stay in the open group while they
        /// share the group's section, line up with the previous beam, and start at a node that is
        /// not lateral; any failed test closes the group and opens a new one. Each bracing beam
        /// becomes a member alone, and beams of other types are skipped.
        /// </summary>
        public Boolean CreatePhMembers(List<Beam> ModelBeams, List<Node> ModelNodes)
        {
            try
            {
                // Beam Ids of the group being built; every flush copies it into a new list before
                // it is replaced, so stored members never share it.
                List<Int32> PhMember = new List<Int32>();
                Node Node1;
                Node Node2;
                Node Node3;
                Node Node4;
                Int32 counter = 0;

                // Section Id of the current upper-chord and lower-chord group; -1 means no beam of
                // that chord has been met yet.
                Int32 lastUpSec = -1;
                Int32 lastLowSec = -1;

                for (int i = 0; i < ModelBeams.Count; i++)
                {
                    switch (ModelBeams[i].Type) // check Node Colinearity
                    {
                        case MemberType.UPPER_CHORD:
                            // A first upper beam, or an upper beam arriving after a bracing
                            // emptied the group, starts a fresh group.
                            if (lastUpSec < 0 || PhMember.Count == 0) // first upper 
                            {
                                if (PhMember.Count > 0) //if any Lower member is included
                                {
                                    PhMembers.Add(new PhMember() { Id = ++counter, Beams = new List<Int32>(PhMember) });
                                    PhMember = new List<Int32>();
                                }
                                lastUpSec = ModelBeams[i].Section.Id;
                                PhMember.Add(ModelBeams[i].Id);
                            }
                            else
                            {
                                // The previous beam is read at index Id - 1 of ModelBeams; this Id
                                // test holds only when it is the current beam itself, otherwise
                                // the geometric test below decides.
                                Boolean colinear = ModelBeams[i].Id == ModelBeams[PhMember[PhMember.Count - 1] - 1].Id;

                                Node1 = (GetNode(ModelNodes, ModelBeams[i].Start));
                                Node2 = (GetNode(ModelNodes, ModelBeams[i].End));
                                Node3 = (GetNode(ModelNodes, ModelBeams[PhMember[PhMember.Count - 1] - 1].Start));
                                Node4 = (GetNode(ModelNodes, ModelBeams[PhMember[PhMember.Count - 1] - 1].End));
                                // IsColinear checks the current beam's two nodes against the
                                // previous beam's start node.
                                colinear = colinear || IsColinear(Node1, Node2, Node3, Node4);

                                // The chord is split at a lateral start node even when section and
                                // alignment match. Example: aligned upper beams 1, 2, 3 of one
                                // section form [1, 2, 3]; if beam 3 started at a lateral node, [1,
                                // 2] and [3] would result.
                                if (lastUpSec == ModelBeams[i].Section.Id && colinear && !Node1.IsLateral)
                                {
                                    PhMember.Add(ModelBeams[i].Id);
                                }
                                else
                                {
                                    // Close the current group and open a new one holding only this
                                    // beam, whose section becomes the new reference.
                                    PhMembers.Add(new PhMember() { Id = ++counter, Beams = new List<Int32>(PhMember) });

                                    PhMember = new List<Int32>();
                                    PhMember.Add(ModelBeams[i].Id);
                                    lastUpSec = ModelBeams[i].Section.Id;
                                }
                            }
                            break;
                        case MemberType.BRACING:
                            // An open chord group is closed first, so a bracing beam both ends a
                            // chord member and forms a single-beam member; the next chord beam
                            // then finds an empty group and starts afresh.
                            if (PhMember.Count > 0)
                            {
                                PhMembers.Add(new PhMember() { Id = ++counter, Beams = new List<Int32>(PhMember) });
                                PhMember = new List<Int32>();
                            }
                            PhMember.Add(ModelBeams[i].Id);
                            PhMembers.Add(new PhMember() { Id = ++counter, Beams = new List<Int32>(PhMember) });
                            PhMember = new List<Int32>();
                          
                            break;
                        case MemberType.LOWER_CHORD:
                            // Mirrors the upper-chord branch, with lastLowSec as the section
                            // reference.
                            if (lastLowSec < 0 || PhMember.Count == 0) // first lower 
                            {
                                if (PhMember.Count > 0) //if any Upper member is included
                                {
                                    PhMembers.Add(new PhMember() { Id = ++counter, Beams = new List<Int32>(PhMember) });
                                    PhMember = new List<Int32>();
                                }
                                lastLowSec = ModelBeams[i].Section.Id;
                                PhMember.Add(ModelBeams[i].Id);
                            }
                            else
                            {
                                Boolean colinear = ModelBeams[i].Id == ModelBeams[PhMember[PhMember.Count - 1] - 1].Id;

                                Node1 = (GetNode(ModelNodes, ModelBeams[i].Start));
                                Node2 = (GetNode(ModelNodes, ModelBeams[i].End));
                                Node3 = (GetNode(ModelNodes, ModelBeams[PhMember[PhMember.Count - 1] - 1].Start));
                                Node4 = (GetNode(ModelNodes, ModelBeams[PhMember[PhMember.Count - 1] - 1].End));
                                colinear = colinear || IsColinear(Node1, Node2, Node3, Node4);

                                if (lastLowSec == ModelBeams[i].Section.Id && colinear && !Node1.IsLateral)
                                    PhMember.Add(ModelBeams[i].Id);
                                else
                                {
                                    PhMembers.Add(new PhMember() { Id = ++counter, Beams = new List<Int32>(PhMember) });
                                    PhMember = new List<Int32>();

                                    PhMember.Add(ModelBeams[i].Id);
                                    lastLowSec = ModelBeams[i].Section.Id;
                                }
                            }
                            break;
                    }

                }

                // Flush the last open group; without this the final chord beams would belong to no
                // member.
                if (PhMember.Count > 0)
                    PhMembers.Add(new PhMember() { Id = ++counter, Beams = new List<Int32>(PhMember) });

                return true; // everythinG went ok
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Fills each member's InPlane and OutPlane lists; needs CreatePhMembers first and returns
        /// false when there are no members. Every beam gets its own in-plane entry, its 2D length
        /// times k. Out-of-plane entries sum consecutive beams until one ends at a lateral node or
        /// is a bracing, and leftovers at the member's end form a last entry. With RestrainMidspan,
        /// upper-chord beams are split at a lateral restrain node, as traced below. The lists are
        /// appended to, not cleared.
        /// </summary>
        public Boolean GenerateBucklingLen(List<Beam> ModelBeams, List<Node> ModelNodes, Boolean RestrainMidspan)
        {
            try
            {
                if (PhMembers == null || PhMembers.Count == 0)
                    return false;

                Beam SingleBeam;
                Node StartNode;
                Node EndNode;
                double LengthInPlane = 0;
                double LengthOutPlane = 0;
                List<Int32> Beams;
                Double k = m_FactorLocator.Get("k");
                for (int i = 0; i < PhMembers.Count; i++) // GENERATE IP & OP BUCKLING LENGHTS
                {
                    var iPhMember = PhMembers[i];
                    Beams = new List<Int32>();
                    for (int j = 0; j < iPhMember.Beams.Count; j++)
                    {
                        // Beam Ids serve as list positions; an Id past the end throws and the
                        // method returns false.
                        SingleBeam = ModelBeams[iPhMember.Beams[j] - 1];
                        if (SingleBeam == null )
                            return false;

                        StartNode = GetNode(ModelNodes, SingleBeam.Start);
                        EndNode = GetNode(ModelNodes, SingleBeam.End);
                        // Length uses X and Y only, scaled by k; PhMembersBucklings later
                        // multiplies it by 1000 as the mm conversion.
                        LengthInPlane = Geometry.LineLength(StartNode.X, StartNode.Y, EndNode.X, EndNode.Y) * k;

                        iPhMember.InPlane.Add(new BucklingLength
                            {Beams = new List<Int32> {SingleBeam.Id}, Length = LengthInPlane});

                        if (SingleBeam.Type == MemberType.UPPER_CHORD && RestrainMidspan)
                        {
                            // Single needs exactly one restrain node strictly between the beam's
                            // start and end X; none or several throw and the whole call returns
                            // false. A beam whose start X exceeds its end X can match no node.
                            if (ModelNodes.Single(n => n.Type == PointTypes.RESTRAIN_NODE && StartNode.X < n.X && n.X < EndNode.X).IsLateral)
                            {
                                iPhMember.HasRestrainedMidspan = true;
                                // The in-plane entry already holds the full length; only the
                                // out-of-plane split uses the half. Example: a 4.0 beam with k = 1
                                // and nothing accumulated closes an entry [beam] of 2.0, then its
                                // second half starts a new sum with the same beam, so the beam
                                // appears in two out-of-plane entries.
                                LengthInPlane = LengthInPlane/2;
                                LengthOutPlane += LengthInPlane;
                                Beams.Add(SingleBeam.Id);
                                iPhMember.OutPlane.Add(new BucklingLength {Beams = new List<Int32>(Beams), Length = (LengthOutPlane)});
                                LengthOutPlane = 0.0;
                                Beams = new List<Int32>();
                            }
                        }
                        LengthOutPlane += LengthInPlane;
                        Beams.Add(SingleBeam.Id);
                        // A lateral end node or a bracing closes the current out-of-plane entry;
                        // since each bracing is its own member, its entry holds that beam alone.
                        if (EndNode.IsLateral || SingleBeam.Type == MemberType.BRACING)
                        {
                            iPhMember.OutPlane.Add(new BucklingLength
                            {Beams = new List<Int32>(Beams), Length = (LengthOutPlane)});
                            LengthOutPlane = 0.0;
                            Beams = new List<Int32>();
                        }

                    }
                    // Close the trailing entry when the member does not end at a lateral node.
                    if (Beams.Count > 0)
                    {
                       iPhMember.OutPlane.Add(new BucklingLength
                       {Beams = new List<Int32>(Beams), Length = (LengthOutPlane)});
                        LengthOutPlane = 0.0;
                        Beams = new List<Int32>();
                    }
                }
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Runs buckling checks for every member against every non-SLS combination using the
        /// lengths from GenerateBucklingLen. The section family follows the type of the member's
        /// first in-plane beam, and that beam's section gives the area and second moments for all
        /// its lengths. Each length entry keeps its worst Criterion with combination and force, and
        /// per combination the worst in-plane and out-of-plane records are appended to
        /// ResultsInPlane and ResultsOutPlane. Returns false on an unknown type, a negative section
        /// value, a missing class 4 classification or any exception.
        /// </summary>
        public Boolean PhMembersBucklings(Structure model, List<Combination> Combinations)
        {
            try
            {
                RatioG1 = false;
               
                SectionFamily secfam;
                Double FcrdX; Double FcrdY;
                Double A = 0;
                Double H_web = 0, b_fl = 0, t_w = 0, r = 0, Aeff = 0, Neff = 0, Iz = 0;
                Double Lcr;
                Double E = model.SteelMaterial.E / 1000;
                Double Nd;
                Double gM1 = m_FactorLocator.Get("gM1");
                Axis axis;
                Axis axisOutPlane;
                BucklingChk buckRes; 
                var buckResInPlane = new BucklingChk();
                var buckResOutPlane = new BucklingChk();

                for (int i = 0; i < PhMembers.Count; i++)
                {
                    PhMember phMember = PhMembers[i];
                    // An empty InPlane list throws here, so GenerateBucklingLen must have run
                    // first.
                    Beam SingleBeam = model.GetBeam(phMember.InPlane[0].Beams[0]);
                    switch (SingleBeam.Type)
                    {
                        case MemberType.UPPER_CHORD:
                            secfam = model.UpperSec;
                            break;
                        case MemberType.LOWER_CHORD:
                            secfam = model.LowerSec;
                            break;
                        case MemberType.BRACING:
                            secfam = model.BracingSec;
                            break;
                        default:
                            return false; 
                    }
                    if (secfam.Type == SectionTypes.I)
                    {
                        // These I-section dimensions feed the buckling curve lookup; a negative
                        // one ends the call with false.
                        H_web = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.H], 0, SectionTypes.I);
                        t_w = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.tw], 0, SectionTypes.I);
                        b_fl = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.b], 0, SectionTypes.I);
                        if (H_web < 0 || t_w < 0 || b_fl < 0)
                            return false;
                        A = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax], 0, SectionTypes.I);
                        // Neff receives the Iy value and is passed as the in-plane second moment;
                        // Iz serves the out-of-plane checks. Both are requested with the family's
                        // orientation.
                        Neff = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iy], (Int32)secfam.Orientation, SectionTypes.I);
                        Iz = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iz], (Int32)secfam.Orientation, SectionTypes.I);

                    }
                    else if (secfam.Type == SectionTypes.DOUBLE_L)
                    {
                        A = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A], 0, SectionTypes.DOUBLE_L);
                        t_w = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.t], 0, SectionTypes.DOUBLE_L);
                        b_fl = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.b], 0, SectionTypes.DOUBLE_L);
                        r = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.r1], 0, SectionTypes.DOUBLE_L);
                        // A negative root radius is treated as 0.
                        r = r < 0 ? 0 : r;

                        if (b_fl < 0) // single angle 
                        {
                            // A negative width is read as a single angle: its Iy is doubled for
                            // the pair, and Iz comes from Geometry.GetDLIz with half the area, the
                            // thickness, the single Iy and the radius.
                            Neff = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.Iy], 0, SectionTypes.DOUBLE_L);
                            Iz = Geometry.GetDLIz(A / 2.0, t_w, Neff, r);
                            Neff = 2 * Neff;
                        }
                        else // Double angle 
                        {
                            // For a double angle the table Iy is doubled and the table Iz is
                            // passed through Geometry.GetDLIz with half the area.
                            Neff = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.Iy], 0, SectionTypes.DOUBLE_L) * 2;
                            Iz = m_secSvc.GetSecAttribute(SingleBeam.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.Iz], 0, SectionTypes.DOUBLE_L);
                            Iz = Geometry.GetDLIz(A / 2.0, t_w, Iz, r);
                        }  
                    }
                    if (A < 0 || Neff < 0 || Iz < 0)
                        return false;
                    
                    // I-sections with positive orientation are checked in plane about Z and out of
                    // plane about Y; all other cases use Y in plane and Z out of plane.
                    if (secfam.Type == SectionTypes.I && secfam.Orientation > 0)
                        axis = Axis.Z;
                    else
                        axis = Axis.Y;

                    // A negative value from GetBucklingCurve is treated as failure and ends the
                    // call with false.
                    FcrdX = Buckling.GetBucklingCurve(secfam.Type, t_w, H_web, b_fl, secfam.Grade, axis);
                    if (FcrdX < 0)
                        return false;
                    if (secfam.Type == SectionTypes.I && secfam.Orientation > 0)
                        axisOutPlane = Axis.Y;
                    else
                        axisOutPlane = Axis.Z;

                    FcrdY = Buckling.GetBucklingCurve(secfam.Type, t_w, H_web, b_fl, secfam.Grade, axisOutPlane);
                    if (FcrdY < 0)
                        return false;

                    foreach (Combination comb in Combinations)
                    {
                        // Combinations whose Type equals Defaults.ST_COMB_SLS are skipped, so the
                        // results lists get one entry per remaining combination.
                        if (!comb.Type.Equals(Defaults.ST_COMB_SLS))
                        {
                            // Fresh records for each combination, so a combination's worst result
                            // is not compared with earlier combinations.
                            buckResInPlane = new BucklingChk();
                            buckResOutPlane = new BucklingChk();

                            for (int j = 0; j < phMember.InPlane.Count; j++)
                            {
                                Lcr = phMember.InPlane[j].Length * 1000; // convert to mm
                                // Nd is the largest positive force of this combination over the
                                // length's beams, already multiplied by 1000, or 0 when all are
                                // negative.
                                GetMaxNedOfComb(phMember.InPlane[j].Beams, comb, out Nd);

                                // Class 4 sections use the effective area instead of the gross
                                // area; the classification of the member's first beam serves every
                                // length.
                                if (SingleBeam.Section.Class == 4)
                                {
                                    var classificationResult = m_SecClass.GetBeamClassificationRes(SingleBeam.Id);
                                    if (classificationResult == null) return false;
                                    Aeff = classificationResult.AEffective.Aeff;
                                    buckRes = Buckling.BucklingCheck(E, FcrdX, Aeff, Neff, SingleBeam.Section.Fy,
                                        Lcr, Nd, gM1);
                                }
                                else
                                {
                                    buckRes = Buckling.BucklingCheck(E, FcrdX, A, Neff, SingleBeam.Section.Fy, Lcr,
                                        Nd, gM1);
                                }

                                // Keeps, per length, the worst Criterion over all combinations
                                // with the combination Id and force that produced it.
                                if (buckRes.Criterion > phMember.InPlane[j].Criterion)
                                {
                                    phMember.InPlane[j].Criterion = buckRes.Criterion;
                                    phMember.InPlane[j].Combination = comb.Id;
                                    phMember.InPlane[j].Ned = Nd;
                                }
                                // Keeps the worst length of this combination; the A field is
                                // reused to carry the GetBucklingCurve value.
                                if (buckRes.Criterion > buckResInPlane.Criterion)
                                {
                                    buckResInPlane = buckRes.Clone() as BucklingChk;
                                    buckResInPlane.BeamId = phMember.InPlane[j].Beams[0];
                                    buckResInPlane.Ned = Nd;
                                    buckResInPlane.CombinationId = comb.Id;
                                    buckResInPlane.CombinationNameId = comb.IdName;
                                    buckResInPlane.Axis = axis;
                                    buckResInPlane.A = FcrdX;
                                    buckResInPlane.Plane = Plane.IN;
                                }
                            }

                            for (int j = 0; j < phMember.OutPlane.Count; j++) // for all outofplane buckling lengths
                            {
                                Lcr = phMember.OutPlane[j].Length * 1000; //convert to mm
                                GetMaxNedOfComb(phMember.OutPlane[j].Beams, comb, out Nd);

                                // Out-of-plane checks mirror the in-plane ones but use FcrdY and
                                // Iz.
                                if (SingleBeam.Section.Class == 4)
                                {
                                    var classificationResult = m_SecClass.GetBeamClassificationRes(SingleBeam.Id);
                                    if (classificationResult == null) return false;
                                    Aeff = classificationResult.AEffective.Aeff;
                                    buckRes = Buckling.BucklingCheck(E, FcrdY, Aeff, Iz, SingleBeam.Section.Fy, Lcr,
                                        Nd, gM1);
                                }
                                else
                                {
                                    buckRes = Buckling.BucklingCheck(E, FcrdY, A, Iz, SingleBeam.Section.Fy, Lcr, Nd,
                                        gM1);
                                }
                                
                                if (buckRes.Criterion > phMember.OutPlane[j].Criterion)
                                {
                                    phMember.OutPlane[j].Criterion = buckRes.Criterion;
                                    phMember.OutPlane[j].Combination = comb.Id;
                                    phMember.OutPlane[j].Ned = Nd;
                                }

                                if (buckRes.Criterion > buckResOutPlane.Criterion)
                                {
                                    buckResOutPlane = buckRes.Clone() as BucklingChk;
                                    buckResOutPlane.BeamId = phMember.OutPlane[j].Beams[0];
                                    buckResOutPlane.CombinationId = comb.Id;
                                    buckResOutPlane.CombinationNameId = comb.IdName;
                                    buckResOutPlane.Ned = Nd;
                                    buckResOutPlane.Plane = Plane.OUT;
                                    buckResOutPlane.Axis = axisOutPlane;
                                    buckResOutPlane.A = FcrdY;
                                }
                            }

                            // One in-plane and one out-of-plane record are appended per checked
                            // combination, even when no length beat the initial Criterion.
                            PhMembers[i].ResultsInPlane.Add(buckResInPlane.Clone() as BucklingChk);
                            // The !RatioG1 guard keeps the flag true once set; records with Ned of
                            // 0 never set it.
                            if (buckResInPlane.Ned > 0 && !RatioG1)   RatioG1 = buckResInPlane.Criterion >1;
                            PhMembers[i].ResultsOutPlane.Add(buckResOutPlane.Clone() as BucklingChk);
                            if (buckResOutPlane.Ned > 0 && !RatioG1)  RatioG1 = buckResOutPlane.Criterion > 1;
                        }
                    }
                    // For members split at a restrained midspan, the out-of-plane list collapses
                    // to its worst entry, widened to all the member's beams with the summed
                    // length. Example: entries of 2.0 and 2.0 with criteria 0.6 and 0.8 leave one
                    // entry with Criterion 0.8 and length 4.0. This runs after the combination
                    // loop, so ResultsOutPlane still reflects the split entries.
                    if (phMember.HasRestrainedMidspan)
                    {
                        var restrainedMember = phMember.OutPlane.OrderByDescending(o => o.Criterion).First();
                        // the buckling length for scissor is stored as 1st only
                        restrainedMember.Beams = phMember.Beams; 
                        restrainedMember.Length = phMember.OutPlane.Sum(o => o.Length);
                        phMember.OutPlane = new List<BucklingLength>() { restrainedMember };
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
