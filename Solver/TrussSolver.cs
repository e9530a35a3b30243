/*
 * Checks or sizes a steel truss. It works on a copy of the model: it runs the ANASIS analysis,
 * builds and numbers load combinations, and runs member design. In verify mode, Run does a single
 * Solve. In the optimize modes, Optimizer first sorts each section family by area and starts every
 * member group at its smallest section. It then keeps raising sections and re-solving until no
 * member fails or a family runs out of larger sections. In normal mode it may then search for the
 * lightest geometrically compatible combination of sections. All steps share state in the m_
 * fields and the beam lists, so each Run resets them first.
 */
using System;
using System.Collections.Generic;
using ANASIS;
using ANASIS.AnasisIO;
using TP_Common.Section;
using TP_Models.Structural;

namespace Solver
{
    using ANASIS.AnasisIO.RECS;
    using Shared;
    using System.Linq;
    using System.Xml.Linq;
    using Combinations;
    using Export;
    using MathLib.Geom;
    using MemberDesign;
    using TP_Common.Enums;
    using static TP_Common.Enums.AppTypes;
    using TP_Models.Loads;
    using TP_Models.Results;
    using TP_Models.Results.Anasis;
    using TP_Models.Results.PhysicalMembers;
    using TP_Models.Results.Sections;
    using TP_Models.Sections;
    using TP_Services.Sections;
    using TP_Services.Files;

    /// <summary>
    /// Runs one solve per Run call and keeps the latest results in m_Results until the next Run
    /// replaces them; GetResults returns that object.
    /// </summary>
    public class TrussSolver : ISolverService
    {
        #region Private variables

        /// <summary>
        /// Supplies section attributes (area, height, thickness) that the geometry checks, weight
        /// sums and ANASIS section data read by attribute name.
        /// </summary>
        private readonly ISectionsService m_SecSvc;

        /// <summary>
        /// Used only to get the combinations path handed to CombinationsManager.
        /// </summary>
        private readonly IFilesService m_filesSvc;

        /// <summary>
        /// Chosen per Run; Solve builds BeamSection results only in VERIFY mode, and
        /// NormalOptimizer902 does nothing in OPTIMIZE_ADVANCE mode.
        /// </summary>
        private SolveMode m_Mode;
        /// <summary>
        /// Working copy of the model; every section change made by the optimizer is written to its
        /// beams.
        /// </summary>
        private Structure m_Model;
        private SafetyFactorsLocator m_FactorLocator;
        /// <summary>
        /// Created lazily by Solve and reused, so Solve(false) can re-run member design against the
        /// analysis results already stored here.
        /// </summary>
        private AnasisIo m_AnaIo;
        private SolveResults m_Results;
        /// <summary>
        /// Rebuilt on each pass of the Optimizer loop with one entry per beam of each type, each
        /// marked failed or passed; ChangeSectionsAdvanced reads them.
        /// </summary>
        private List<BeamChk> UpperBeams;
        private List<BeamChk> BracingBeams;
        private List<BeamChk> LowerBeams;
        /// <summary>
        /// Pass or fail state of one beam, keyed by beam Id.
        /// </summary>
        private struct BeamChk
        {
            public int BeamId { get; set; }
            public bool Failed { get; set; }
        }
        /// <summary>
        /// One candidate for the search in NormalOptimizer902: indexes into the sorted upper,
        /// bracing and lower section lists, plus W, the truss weight from calcWeight.
        /// </summary>
        private struct SolutionData
        {
            public int SecUp { get; set; }
            public int SecBr { get; set; }
            public int SecLow { get; set; }
            public double W { get; set; }
        }

        /// <summary>
        /// h and hi are the outer and inner heights divided by 10 and rounded; A is the raw area.
        /// All three are -1 when the attributes cannot be read.
        /// </summary>
        private struct SectionGeomData
        {
            public double h { get; set; }
            public double hi { get; set; }
            public double A { get; set; }
        }
        /// <summary>
        /// Candidate table, alive only during NormalOptimizer902, which sets it back to null on its
        /// result paths.
        /// </summary>
        private List<SolutionData> SolTbl;

        #endregion


        #region ISolverService

        public TrussSolver(IFilesService filesSvc, ISectionsService secSvc)
        {
            m_SecSvc = secSvc;
            m_filesSvc = filesSvc;
        }

        /// <summary>
        /// Starts a fresh solve: it resets the shared state, then calls either Solve or Optimizer.
        /// Both record their outcome in m_Results.ErrorCode and return nothing to the caller.
        /// </summary>
        public void Run(Structure model, SolveMode mode)
        {
            // The solver edits the result of model.Clone(), not the model object it was given.
            m_Model = model.Clone() as Structure;
            // E is multiplied by 1000 once per Run on the clone. A second Run starts from the
            // caller's model again, so the factor is not applied twice.
            m_Model.SteelMaterial.E *= 1000d;
            m_Mode = mode;
            m_AnaIo = null;
            // The factor locator is built from the caller's model, not the clone;
            // CombinationsManager and MemberDesignFacade both use it.
            m_FactorLocator = new SafetyFactorsLocator(model.SafetyFactors);
            m_Results = new SolveResults();

            UpperBeams = new List<BeamChk>();
            BracingBeams = new List<BeamChk>();
            LowerBeams = new List<BeamChk>();

            if (m_Mode == SolveMode.VERIFY) {
                Report("SOL:NM1");
                Solve(true);
            }
            else {
                Report("SOL:AM1");
                // Normal and advanced optimization differ only in how failed sections are raised.
                // anaRun false makes later loop passes re-run only member design on the existing
                // analysis.
                Optimizer(true, m_Mode == SolveMode.OPTIMIZE_ADVANCE, false);
            }
        }

        public event SolveStepEventHandler SolveStepChanged;
        /// <summary>
        /// Raises SolveStepChanged with a step code or message text; does nothing when there are no
        /// subscribers.
        /// </summary>
        void Report(string stepInfo)
        {
            if (SolveStepChanged != null) SolveStepChanged(this, stepInfo);
        }

        public SolveResults GetResults()
        {
            return m_Results;
        }
        #endregion

        #region Geometry chk

        /// <summary>
        /// Reads height, thickness and area for a section, using the attribute names of the family
        /// type of the given member type. CHS families read the I-section names H, tw and Ax; other
        /// types read the L-section names t and A. Heights are divided by 10 and rounded away from
        /// zero. Example: h = 114.3 and t = 3.6 give h = 11 (from 11.43) and hi = round(10.71) =
        /// 11. A negative attribute or any exception yields the all -1 record.
        /// </summary>
        private SectionGeomData getGeomChkSecData(Section sec, MemberType beamType)
        {
            try {
                // A member type outside the three cases keeps CHS as the family type.
                SectionTypes secType = SectionTypes.CHS;
                switch (beamType) {
                    case MemberType.LOWER_CHORD:
                        secType = m_Model.LowerSec.Type;
                        break;
                    case MemberType.UPPER_CHORD:
                        secType = m_Model.UpperSec.Type;
                        break;
                    case MemberType.BRACING:
                        secType = m_Model.BracingSec.Type;
                        break;
                }

                double h = m_SecSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.H], 0, secType);
                double t = 0d;
                double A = 0d;

                if (secType == SectionTypes.CHS) {
                    t = m_SecSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.tw], 0, secType);
                    A = m_SecSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax], 0, secType);
                }
                else {
                    t = m_SecSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.t], 0, secType);
                    A = m_SecSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A], 0, secType);
                }

                if (h < 0d || t < 0d || A < 0d) {
                    return new SectionGeomData { h = -1, A = -1, hi = -1 };
                }

                return new SectionGeomData {
                    h = Math.Round(h / 10d, MidpointRounding.AwayFromZero),
                    A = A,
                    hi = Math.Round((h - (2d * t)) / 10d, MidpointRounding.AwayFromZero)
                };
            }
            catch {
                return new SectionGeomData { h = -1, A = -1, hi = -1 };
            }
        }

        /// <summary>
        /// Walks every node and compares the sections of the beams attached to it, each beam
        /// against the one before it. A pair is incompatible only when both the rounded outer
        /// height and the rounded inner height differ, and the walk stops at the first such pair.
        /// Returns null on any exception, which Optimizer treats the same as incompatible.
        /// </summary>
        public SectionCompatibility CheckGeomCompatibility(Structure model)
        {
            int i = 0;

            try {
                bool chk = true;
                bool singleTrChk = false;
                bool lwChk = true;
                bool upChk = true;

                bool chk1 = true;

                Beam beam1 = new Beam();
                Beam chBeam = new Beam();

                // The bracing passes only as a strong-oriented CHS family; each chord passes when
                // its family is strong-oriented.
                chk1 = model.BracingSec.Orientation == SecOrientation.STRONG && model.BracingSec.Type == SectionTypes.CHS;
                lwChk = model.LowerSec.Orientation == SecOrientation.STRONG;
                upChk = model.UpperSec.Orientation == SecOrientation.STRONG;

                // Returns a default SectionCompatibility when the bracing fails or both chords
                // fail, so the node walk runs only when the bracing and at least one chord pass.
                if (!chk1 || (!lwChk && !upChk)) {
                    return new SectionCompatibility();
                }

                
                // The loop condition uses chk, so the node loop ends as soon as a mismatch is
                // found and i stays on that node.
                for (; i < model.Nodes.Count & chk; i++) {
                    if (model.Nodes[i].AttachedBeams != null && model.Nodes[i].AttachedBeams.Count != 0) {
                        // AttachedBeams holds 1-based beam ids, so the beam is looked up at index
                        // id - 1.
                        beam1 = model.Beams[model.Nodes[i].AttachedBeams[0] - 1];

                        SectionGeomData data1 = getGeomChkSecData(beam1.Section, beam1.Type);

                        for (int j = 1; j < model.Nodes[i].AttachedBeams.Count & chk; j++) {
                            singleTrChk = false;

                            chBeam = model.Beams[model.Nodes[i].AttachedBeams[j] - 1];

                            SectionGeomData data2 = getGeomChkSecData(chBeam.Section, chBeam.Type);

                            if (beam1 != null && chBeam != null) {
                                // singleTrChk exempts a pair from the height comparison. Here that
                                // happens when the two beams differ in type and one of them
                                // belongs to a family that failed the orientation test.
                                if (beam1.Type != chBeam.Type) //if beams are of different type
                                {
                                    if (!lwChk || !upChk || !chk1) //if there is any section not welded
                                    {
                                        if (!lwChk) //check weld for all diagonal beams
                                        {
                                            if (beam1.Type == MemberType.LOWER_CHORD || chBeam.Type == MemberType.LOWER_CHORD) {
                                                singleTrChk = true;
                                            }
                                        }
                                        if (!upChk) {
                                            if (beam1.Type == MemberType.UPPER_CHORD || chBeam.Type == MemberType.UPPER_CHORD) {
                                                singleTrChk = true;
                                            }
                                        }
                                        if (!chk1) {
                                            singleTrChk = true;
                                        }
                                    }
                                }
                                else if ((beam1.Type == MemberType.BRACING && !chk1) ||
                                         (beam1.Type == MemberType.LOWER_CHORD && !lwChk) ||
                                         (beam1.Type == MemberType.UPPER_CHORD && !upChk)) //if same types but no weld
                                {
                                    // Two beams of the same type are also exempt when their family
                                    // failed the orientation test.
                                    singleTrChk = true;
                                }

                                // Example: 11/10 against 11/9 passes because h matches. 12/11
                                // against 11/10 fails because both values differ.
                                if (!singleTrChk && data1.h != data2.h && data1.hi != data2.hi) {
                                    chk = false;
                                }
                            }
                            // Advances the reference beam to the one just checked, so each
                            // attached beam is compared with its predecessor in the list. After a
                            // mismatch the pair stays unchanged and is reported.
                            if (chk) {
                                beam1 = model.Beams[model.Nodes[i].AttachedBeams[j] - 1].Clone() as Beam;
                                data1 = new SectionGeomData { h = data2.h, hi = data2.hi, A = data2.A };
                            }
                        }
                    }
                }

                // The ids are those of the last pair compared. When no node has attached beams
                // they come from the default Beam objects built above.
                return new SectionCompatibility {
                    GeometricChk = chk,
                    Beam1Id = beam1.Id,
                    Beam2Id = chBeam.Id
                };
            }
            catch { return null; }
        }
        #endregion

        #region Sections

        /// <summary>
        /// Copies each beam's current section id, Fy, Fu and Class into the results, one entry per
        /// beam in model order.
        /// </summary>
        private void setSections()
        {
            m_Results.BeamSections = new List<BeamSection>();

            for (int i = 0; i < m_Model.Beams.Count; i++) {
                m_Results.BeamSections.Add(new BeamSection {
                    BeamId = m_Model.Beams[i].Id,
                    SectionId = m_Model.Beams[i].Section.Id,
                    Fy = m_Model.Beams[i].Section.Fy,
                    Fu = m_Model.Beams[i].Section.Fu,
                    Class = m_Model.Beams[i].Section.Class
                });
            }
        }

        /// <summary>
        /// Bubble-sorts a family in place by ascending area, so index 0 is the lightest and a
        /// higher index means a larger area. The area key is chosen from the first section only,
        /// with Ax tried before A. An empty list throws on sections[0] and returns false, as does
        /// any section that lacks the key.
        /// </summary>
        private bool SortSections(List<Section> sections)
        {
            try {
                int count = sections.Count;

                string key = (sections[0].Data.ContainsKey(SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax]))
                    ? SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax]
                    : SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A];
                double r2Val;
                Section tsec;

                for (int i = 0; i < count; i++) {
                    for (int j = 0; j < count - 1; j++) {
                        double r1Val = sections[j].Data[key];
                        r2Val = sections[j + 1].Data[key];

                        // Swaps are done with clones, so the list ends up holding copies rather
                        // than the original Section objects.
                        if (r1Val > r2Val) {
                            tsec = sections[j + 1].Clone() as Section;
                            sections[j + 1] = sections[j].Clone() as Section;
                            sections[j] = tsec;
                        }
                    }
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Raises every beam of the physical member that contains beamID to the next larger section
        /// in the family. prevPhID is shared by the caller across all three member groups, so a
        /// physical member reached through several failed beams is raised only once per pass.
        /// Returns 1 after a raise, prevRes when nothing new was done, -1 when a beam is already at
        /// the largest section, and 0 when there are no member checks or an exception occurs.
        /// </summary>
        private int setPhSection(int beamID, SectionFamily family, int prevRes, ref int prevPhID)
        {
            int id = 0;
            int secIndex = 0;
            int memIndex = -1;

            try {
                // A return of 0 here also counts as "not changed" for the caller, because only
                // values above 0 mark a change.
                if (m_Results.MemberChecks == null || m_Results.MemberChecks.Count == 0) {
                    return 0;
                }

                int phID = -1;

                // The physical member's index in MemberChecks serves as its id; the search stops
                // at the first member listing the beam.
                for (int m = 0; m < m_Results.MemberChecks.Count && phID < 0; m++) {
                    for (int b = 0; b < m_Results.MemberChecks[m].Beams.Count && phID < 0; b++) {
                        if (m_Results.MemberChecks[m].Beams[b] == beamID) {
                            phID = m;
                        }
                    }
                }

                if (phID < 0) {
                    return prevRes;
                }

                if (prevPhID == phID) {
                    return prevRes;
                }

                prevPhID = phID;

                for (int j = 0; j < m_Results.MemberChecks[phID].Beams.Count; j++) {
                    id = m_Results.MemberChecks[phID].Beams[j];
                    // Fast path: the beam with Id n usually sits at index n - 1; otherwise the
                    // beam is searched by Id.
                    memIndex =
                        (m_Model.Beams[id - 1].Id == id) ?
                        id - 1 : m_Model.Beams.FindIndex(b => b.Id == id);
                    // A section not found in the family gives FindIndex -1, so secIndex becomes 0
                    // and the beam gets the first section.
                    secIndex =
                        family.Sections.FindIndex(s => s.Id == m_Model.Beams[memIndex].Section.Id) + 1;
                    // Beams already processed in this member keep their raised section when a
                    // later beam hits the end of the family.
                    if (secIndex >= family.Sections.Count) {
                        return -1;
                    }
                    m_Model.Beams[memIndex].Section = family.Sections[secIndex];
                }

                return 1;
            }
            catch { return 0; }
        }

        /// <summary>
        /// Normal-mode upgrade. Every beam of each failed group moves to the section one index
        /// above the section of the first beam of that group. Example: with upper sections
        /// [S1,S2,S3] sorted by area and the first upper beam on S2, all upper beams become S3. If
        /// it was on S3 the index is 3, which is at least Count, so the group is exhausted. Returns
        /// 0 when nothing failed, 1 when at least one failed group changed, and -1 otherwise. With
        /// instantBreak it returns -1 on the first exhausted group.
        /// </summary>
        private int ChangeSectionsNormal(bool upFail, bool lowFail, bool brFail, bool instantBreak = false)
        {
            bool fail = upFail | lowFail | brFail;
            // -2 means "not yet computed" and -1 means "family exhausted"; the index is computed
            // once per group and reused for the remaining beams.
            int indxUp = -2;
            int indxBr = -2;
            int indxLow = -2;
            bool ischanged = false;

            if (!fail) {
                return 0;
            }

            for (int i = 0; i < m_Model.Beams.Count; i++) {
                if (upFail) {
                    if (m_Model.Beams[i].Type == MemberType.UPPER_CHORD) {
                        if (indxUp == -2) {
                            indxUp = (m_Model.UpperSec.Sections.FindIndex(s => s.Id == m_Model.Beams[i].Section.Id)) + 1;
                            if (indxUp >= m_Model.UpperSec.Sections.Count) {
                                indxUp = -1;
                                if (instantBreak) {
                                    return -1;
                                }
                            }
                        }
                        if (indxUp >= 0) {
                            m_Model.Beams[i].Section = m_Model.UpperSec.Sections[indxUp];
                        }
                    }
                }
                if (brFail) {
                    if (m_Model.Beams[i].Type == MemberType.BRACING) {
                        if (indxBr == -2) {
                            indxBr = (m_Model.BracingSec.Sections.FindIndex(s => s.Id == m_Model.Beams[i].Section.Id)) + 1;
                            if (indxBr >= m_Model.BracingSec.Sections.Count) {
                                indxBr = -1;
                                if (instantBreak) {
                                    return -1;
                                }
                            }
                        }
                        if (indxBr >= 0) {
                            m_Model.Beams[i].Section = m_Model.BracingSec.Sections[indxBr];
                        }
                    }
                }
                if (lowFail) {
                    if (m_Model.Beams[i].Type == MemberType.LOWER_CHORD) {
                        if (indxLow == -2) {
                            indxLow = (m_Model.LowerSec.Sections.FindIndex(s => s.Id == m_Model.Beams[i].Section.Id)) + 1;
                            if (indxLow >= m_Model.LowerSec.Sections.Count) {
                                indxLow = -1;
                                if (instantBreak) {
                                    return -1;
                                }
                            }
                        }
                        if (indxLow >= 0) {
                            m_Model.Beams[i].Section = m_Model.LowerSec.Sections[indxLow];
                        }
                    }
                }
            }

            // Any failed group that still had a larger section counts as a change, even when
            // another failed group was exhausted.
            if ((upFail && indxUp >= 0) || (brFail && indxBr >= 0) || (lowFail && indxLow >= 0)) {
                ischanged = true;
            }

            if (!ischanged) {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// True when any beam in the three lists from the last classification pass is marked
        /// failed.
        /// </summary>
        private bool checkIfAnyFailed()
        {
            bool chk = false;

            for (int i = 0; i < UpperBeams.Count && chk == false; i++) {
                if (UpperBeams[i].Failed) {
                    chk = true;
                }
            }
            for (int i = 0; i < BracingBeams.Count && chk == false; i++) {
                if (BracingBeams[i].Failed) {
                    chk = true;
                }
            }
            for (int i = 0; i < LowerBeams.Count && chk == false; i++) {
                if (LowerBeams[i].Failed) {
                    chk = true;
                }
            }

            return chk;
        }

        /// <summary>
        /// Advanced-mode upgrade: only the physical members that contain a failed beam are raised,
        /// through setPhSection. Each group's status is carried through the calls, so it ends at
        /// the result of the last call that did something new. Returns 0 when nothing failed, 1
        /// when at least one group changed, and -1 otherwise.
        /// </summary>
        private int ChangeSectionsAdvanced()
        {
            bool fail = this.checkIfAnyFailed();
            bool ischanged = false;
            int indxUp = -1;
            int indxBr = -1;
            int indxLow = -1;

            if (!fail) {
                return 0;
            }

            // One tracker for all three loops; it suppresses repeat raises only while consecutive
            // failed beams belong to the same physical member.
            int prevPhID = -1;

            for (int i = 0; i < UpperBeams.Count; i++) {
                if (UpperBeams[i].Failed) {
                    indxUp = setPhSection(UpperBeams[i].BeamId, m_Model.UpperSec, indxUp, ref prevPhID);
                }
            }

            for (int i = 0; i < BracingBeams.Count; i++) {
                if (BracingBeams[i].Failed) {
                    indxBr = setPhSection(BracingBeams[i].BeamId, m_Model.BracingSec, indxBr, ref prevPhID);
                }
            }

            for (int i = 0; i < LowerBeams.Count; i++) {
                if (LowerBeams[i].Failed) {
                    indxLow = setPhSection(LowerBeams[i].BeamId, m_Model.LowerSec, indxLow, ref prevPhID);
                }
            }

            if (indxUp > 0 || indxBr > 0 || indxLow > 0) {
                ischanged = true;
            }

            if (!ischanged) {
                return -1;
            }

            return 1;
        }

        #endregion

        #region Solve
        /// <summary>
        /// Runs the analysis and design chain and returns true only when m_Results.ErrorCode is
        /// NO_ERROR. With runAnasis true it clears and re-exports the model, runs ANASIS, and
        /// rebuilds the combinations. With false it reuses the analysis results and combinations
        /// already stored and repeats only member design for the current sections. ErrorCode is
        /// never reset here, so an error set earlier in the same Run also makes later calls return
        /// false.
        /// </summary>
        private bool Solve(bool runAnasis = true)
        {
            try {
                m_Results.MemberChecks = new List<PhMember>();
                m_Results.SectionChecks = new List<SectionResult>();

                if (m_AnaIo == null) {
                    m_AnaIo = new AnasisIo();
                }

                #region ANASIS

                // The combination flags come from whether the result blocks at indexes 2, 3 and 4
                // of the analysis input hold a nonzero NC count.
                if (runAnasis) {
                    m_AnaIo.Clear(true);
                    AnasisExport AnaExporter = new AnasisExport(m_SecSvc, m_AnaIo);
                    bool export = AnaExporter.Export(m_Model);
                    if (!export) {
                        m_Results.ErrorCode = SolverError.ANASIS_EXPORT;
                        return false;
                    }

                    m_AnaIo.InitFiW();

                    if (!AnaSolve()) {
                        m_Results.ErrorCode = SolverError.ANASIS_ERROR;
                        return false;
                    }

                    bool hasSls =
                        m_AnaIo.Fir4.RECNUML[2].NC > 0;
                    bool hasUls =
                        m_AnaIo.Fir4.RECNUML[3].NC > 0;
                    bool hasFat =
                        m_AnaIo.Fir4.RECNUML[4].NC > 0;
                    // Combinations are built from the raw analysis result blocks, the beams and
                    // the actual nodes, then deduplicated and numbered by MarkCombinations.
                    CombinationsManager cm = new CombinationsManager(m_filesSvc.GetCombinationsPath(), m_FactorLocator);

                    List<Combination> combs = cm.CreateCombinations(m_AnaIo.Res.RECNUML, hasSls, hasUls, hasFat, m_Model.Beams, m_Model.ActualNodes);

                    if (combs != null) {
                        m_Results.Combinations = new List<Combination>(combs);
                        MarkCombinations();
                    }
                    else {
                        // Member design still runs below with whatever m_Results.Combinations
                        // already holds.
                        m_Results.ErrorCode = SolverError.COMBINATIONS_GENERATION;
                    }
                }

                #endregion

                #region Code

                m_Results.RatioG1 = false;

                // Member design classifies the sections, then checks the physical members. The
                // step where it stopped selects the error code, in order: section classification,
                // any later step, anything else.
                MemberDesignFacade run = new MemberDesignFacade(m_SecSvc, m_FactorLocator);
                bool success = run.Run(m_Model, m_Results.Combinations);
                if (!success) {
                    if (run.ExecutionStep == MemberDesignFacade.Step.SECTION_CLASSIFCATION) {
                        m_Results.ErrorCode = SolverError.MEMBER_DESIGN_SECTION;
                    }
                    else if (run.ExecutionStep > MemberDesignFacade.Step.SECTION_CLASSIFCATION) {
                        m_Results.ErrorCode = SolverError.MEMBER_DESIGN_PH_MEMBERS;
                    }
                    else {
                        m_Results.ErrorCode = SolverError.MEMBER_DESIGN;
                    }
                }
                // Member and section checks are copied even after a failed run, so the optimizer
                // always reads the latest lists.
                m_Results.RatioG1 = run.RatioG1;
                m_Results.MemberChecks = new List<PhMember>(run.PhMembers);
                m_Results.SectionChecks = new List<SectionResult>(run.SectionResults);

                #endregion
            }
            catch {
                m_Results.ErrorCode = SolverError.UNKNOWN;
            }

            // Optimize modes fill BeamSections in Optimizer after they finish, so Solve builds
            // them only for a successful verify.
            if (m_Mode == SolveMode.VERIFY &&
                m_Results.ErrorCode == SolverError.NO_ERROR) {
                setSections();
            }

            return m_Results.ErrorCode == SolverError.NO_ERROR;
        }

        /// <summary>
        /// Runs the ANASIS stages in fixed order on the shared m_AnaIo. It then copies the
        /// combination counts and every result block into plain result objects held in m_Results.
        /// Any exception returns false, and Solve reports that as an analysis error.
        /// </summary>
        private bool AnaSolve()
        {
            try {
                new DIMSCS(m_AnaIo).Run();
                new LOCBCS(m_AnaIo).Run();
                new ASSECS(m_AnaIo).Run();
                new STATCS(m_AnaIo).Run();
                new REACCS(m_AnaIo).Run();
                new EFFBCS(m_AnaIo).Run();
                new TOP2CS(m_AnaIo).Run();

                m_Results.REC1 = new Res_Rec1();
                m_Results.REC1.NCOMB = m_AnaIo.Res.REC1.NCOMB;
                m_Results.REC1.NENV = m_AnaIo.Res.REC1.NENV;
                m_Results.REC1.NUML = m_AnaIo.Res.REC1.NUML;
                m_Results.REC1.NUMSP = m_AnaIo.Res.REC1.NUMSP;

                m_Results.RECNUML = new List<Res_Block>();

                // A null block is skipped and not added, so m_Results.RECNUML can hold fewer
                // blocks than the analysis output; null beam, node and support records inside a
                // block are skipped too.
                foreach (DEF_RES_BLOCK b in m_AnaIo.Res.RECNUML) {
                    Res_Block block = new Res_Block();

                    if (b != null) {
                        foreach (DEF_RES_RECNUMBE beambl in b.RECNUMBE) {
                            if (beambl != null) {
                                block.RecNumbe.Add(new Res_RecNumbe(beambl.JBR, beambl.EFFORE.ToList()));
                            }
                        }

                        foreach (DEF_RES_RECNUMN nodebl in b.RECNUMN) {
                            if (nodebl != null) {
                                block.RecNumn.Add(new Res_RecNumn(nodebl.INOD, nodebl.V.ToList()));
                            }
                        }

                        foreach (DEF_RES_RECNUMSP spbl in b.RECNUMSP) {
                            if (spbl != null) {
                                block.RecNumsp.Add(new Res_RecNumsp(spbl.INOD, spbl.REAC.ToList()));
                            }
                        }
                        m_Results.RECNUML.Add(block);
                    }
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Drops every combination whose FactorsName repeats an earlier one, keeping the first
        /// occurrence. It then numbers the rest. Id counts across all kept combinations, while Flag
        /// and IdName count SLS and non-SLS combinations separately. Example: kept types SLS, ULS,
        /// SLS get Ids 1, 2, 3 and Flags 1, 1, 2. The exception handler is empty, so a failure
        /// leaves the list partly marked.
        /// </summary>
        private void MarkCombinations()
        {
            try {
                string SLS_key = Defaults.ST_UP_COMB_SLS;
                string ULS_key = Defaults.ST_UP_COMB_ULS;

                for (int i = 0; i < m_Results.Combinations.Count; i++) {
                    if (!m_Results.Combinations[i].Exclude) {
                        for (int j = i + 1; j < m_Results.Combinations.Count; j++) {
                            if (m_Results.Combinations[i].FactorsName.Equals(
                                m_Results.Combinations[j].FactorsName)) {
                                m_Results.Combinations[j].Exclude = true;
                            }
                        }
                    }
                }

                List<Combination> buffer = new List<Combination>();
                int count = 0;
                int slsID = 0;
                int ulsID = 0;

                for (int i = 0; i < m_Results.Combinations.Count; i++) {
                    if (!m_Results.Combinations[i].Exclude) {
                        // Any type other than the SLS constant is numbered with the ULS key.
                        if (m_Results.Combinations[i].Type.Equals(Defaults.ST_COMB_SLS)) {
                            count++;
                            slsID++;
                            m_Results.Combinations[i].Id = count;
                            m_Results.Combinations[i].Flag = slsID;
                            m_Results.Combinations[i].IdName = SLS_key + slsID.ToString();
                            m_Results.Combinations[i].Name = m_Results.Combinations[i].IdName + ": " + m_Results.Combinations[i].FactorsName;
                        }
                        else {
                            count++;
                            ulsID++;
                            m_Results.Combinations[i].Id = count;
                            m_Results.Combinations[i].Flag = ulsID;
                            m_Results.Combinations[i].IdName = ULS_key + ulsID.ToString();
                            m_Results.Combinations[i].Name = m_Results.Combinations[i].IdName + ": " + m_Results.Combinations[i].FactorsName;
                        }
                        buffer.Add(m_Results.Combinations[i]);
                    }
                }

                // Only the combinations kept here reach member design and the results.
                m_Results.Combinations = new List<Combination>(buffer);
            }
            catch { }
        }

        #endregion

        #region Normal Optimizer

        /// <summary>
        /// Puts every chord and bracing beam on the first section of its family, which after
        /// SortSections is the one with the smallest area. An empty family throws and returns
        /// false.
        /// </summary>
        private bool initModel()
        {
            try {
                for (int i = 0; i < m_Model.Beams.Count; i++) {
                    if (m_Model.Beams[i].Type == MemberType.UPPER_CHORD) {
                        m_Model.Beams[i].Section = m_Model.UpperSec.Sections.First();
                    }
                    else if (m_Model.Beams[i].Type == MemberType.BRACING) {
                        m_Model.Beams[i].Section = m_Model.BracingSec.Sections.First();
                    }
                    else if (m_Model.Beams[i].Type == MemberType.LOWER_CHORD) {
                        m_Model.Beams[i].Section = m_Model.LowerSec.Sections.First();
                    }
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Writes each beam's current area into the analysis section records at REC[i + 1], divided
        /// by 1,000,000. The area is tried first under the I-section name and then under the
        /// L-section name. Returns false for a beam of any other type, an unreadable area or an
        /// exception.
        /// </summary>
        private bool SetANASIS()
        {
            try {
                SectionTypes secTy = SectionTypes.CHS;
                double secA = 0;

                for (int i = 0; i < m_Model.Beams.Count; i++) {
                    if (m_Model.Beams[i].Type == MemberType.LOWER_CHORD) {
                        secTy = m_Model.LowerSec.Type;
                    }
                    else if (m_Model.Beams[i].Type == MemberType.UPPER_CHORD) {
                        secTy = m_Model.UpperSec.Type;
                    }
                    else if (m_Model.Beams[i].Type == MemberType.BRACING) {
                        secTy = m_Model.BracingSec.Type;
                    }
                    else {
                        return false;
                    }

                    secA = m_SecSvc.GetSecAttribute(
                        m_Model.Beams[i].Section,
                        SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax],
                        0,
                        secTy);

                    if (secA < 0) {
                        secA = m_SecSvc.GetSecAttribute(
                            m_Model.Beams[i].Section,
                            SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A],
                            0,
                            secTy);
                    }

                    if (secA < 0) {
                        return false;
                    }

                    m_AnaIo.Fir2.REC[i + 1].SX = secA / 1000000d;
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Returns the larger in-plane or out-of-plane criterion of the first physical member
        /// containing the beam, taken from entry 0 of each list. It returns -1 when there are no
        /// member checks, the beam is in no member, both Ned values are zero or negative, or an
        /// exception occurs. -1 is below every failure threshold, so such a beam passes this check.
        /// </summary>
        private double getMaxBeamCriterion(int beamID)
        {
            try {
                if (m_Results.MemberChecks == null || m_Results.MemberChecks.Count == 0) {
                    return -1.0d;
                }
                for (int i = 0; i < m_Results.MemberChecks.Count; i++) {
                    for (int j = 0; j < m_Results.MemberChecks[i].Beams.Count; j++) {
                        if (m_Results.MemberChecks[i].Beams[j] == beamID) {
                            if (m_Results.MemberChecks[i].InPlane[0].Ned <= 0d &&
                                m_Results.MemberChecks[i].OutPlane[0].Ned <= 0d) {
                                return -1.0d;
                            }
                            return Math.Max(m_Results.MemberChecks[i].InPlane[0].Criterion,
                                            m_Results.MemberChecks[i].OutPlane[0].Criterion);
                        }
                    }
                }
            }
            catch { }
            return -1d;
        }

        /// <summary>
        /// Returns the worst criterion over all beams, from both the section check and the physical
        /// member check, or -2 on any exception. A value of 1 or less means every beam passes.
        /// </summary>
        private double chkSolvePass()
        {
            try {
                double curr = 0d;

                for (int i = 0; i < m_Model.Beams.Count; i++) {
                    // Same fast lookup as elsewhere: the section result for beam Id n is expected
                    // at index n - 1 and is searched by BeamId otherwise.
                    SectionResult sres = m_Results.SectionChecks[m_Model.Beams[i].Id - 1];
                    if (sres.BeamId != m_Model.Beams[i].Id) {
                        sres = m_Results.SectionChecks.FirstOrDefault(b => b.BeamId == m_Model.Beams[i].Id);
                    }
                    curr = Math.Max(
                        Math.Max(sres.MaxCriterion, getMaxBeamCriterion(m_Model.Beams[i].Id)),
                            curr);
                }

                return curr;
            }
            catch { return -2; }
        }

        /// <summary>
        /// Applies the height rule of CheckGeomCompatibility to a chord against the bracing. A pair
        /// fails only when both the rounded outer and inner heights differ, and each chord can be
        /// left out through its flag.
        /// </summary>
        private bool checkState(SectionGeomData UpData, SectionGeomData BrData, SectionGeomData LowData,
            bool chkUpper = true, bool chkLower = true)
        {
            try {
                if (chkUpper && UpData.h != BrData.h && UpData.hi != BrData.hi) {
                    return false;
                }
                if (chkLower && LowData.h != BrData.h && LowData.hi != BrData.hi) {
                    return false;
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Puts every beam of each type on the section at the given index of its sorted family; an
        /// index out of range throws and returns false.
        /// </summary>
        private bool setSections(int UpSecIndex, int BrSecIndex, int LowSecIndex)
        {
            try {
                for (int i = 0; i < m_Model.Beams.Count; i++) {
                    switch (m_Model.Beams[i].Type) {
                        case MemberType.UPPER_CHORD:
                            m_Model.Beams[i].Section = m_Model.UpperSec.Sections[UpSecIndex];
                            break;
                        case MemberType.BRACING:
                            m_Model.Beams[i].Section = m_Model.BracingSec.Sections[BrSecIndex];
                            break;
                        case MemberType.LOWER_CHORD:
                            m_Model.Beams[i].Section = m_Model.LowerSec.Sections[LowSecIndex];
                            break;
                    }
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Sums area / 1,000,000 × length × rho over all chord and bracing beams. A negative area
        /// argument makes the area read from each beam's own section. Example: A = 1000, a 5-unit
        /// beam and rho = 7850 add 0.001 × 5 × 7850 = 39.25. Beams whose end nodes are not found
        /// add nothing, and an exception returns -1.
        /// </summary>
        private double calcWeight(double AxUp, double AxBr, double AxLow)
        {
            try {
                double w = 0d;

                double A = 0d;
                double l = 0d;

                for (int i = 0; i < m_Model.Beams.Count; i++) {
                    switch (m_Model.Beams[i].Type) {
                        case MemberType.UPPER_CHORD:
                            A = AxUp;
                            if (AxUp < 0d) {
                                A = getGeomChkSecData(m_Model.Beams[i].Section, MemberType.UPPER_CHORD).A;
                            }
                            break;
                        case MemberType.BRACING:
                            A = AxBr; if (AxBr < 0d) {
                                A = getGeomChkSecData(m_Model.Beams[i].Section, MemberType.BRACING).A;
                            }
                            break;
                        case MemberType.LOWER_CHORD:
                            A = AxLow;
                            if (AxLow < 0d) {
                                A = getGeomChkSecData(m_Model.Beams[i].Section, MemberType.LOWER_CHORD).A;
                            }
                            break;
                        default: continue;
                    }

                    Node n1 = m_Model.GetNode(m_Model.Beams[i].Start);
                    Node n2 = m_Model.GetNode(m_Model.Beams[i].End);

                    if (n1 != null && n2 != null) {
                        l = Geometry.LineLength(n1.X, n1.Y, n2.X, n2.Y);
                        w += ((A / 1000000d) * l) * m_Model.SteelMaterial.rho;
                    }
                }

                return w;
            }
            catch { return -1.0d; }
        }

        /// <summary>
        /// Normal Optimizer by alternating cross sections of the truss
        /// based out of verious trial combinations and sorted by
        /// weight and corresponding geomtry check.
        /// </summary>
        /// <returns>Action status code</returns>
        private int NormalOptimizer902()
        {
            try {
                // Returns 0 without searching in advanced mode, when both chords are
                // weak-oriented, or when the bracing family is of type I.
                if (m_Mode == SolveMode.OPTIMIZE_ADVANCE ||
                    (m_Model.UpperSec.Orientation == SecOrientation.WEAK &&
                    m_Model.LowerSec.Orientation == SecOrientation.WEAK) ||
                    m_Model.BracingSec.Type == SectionTypes.I) {
                    return 0;
                }

                // Starts above 1 so the trial loop runs at least once.
                double Max = 100d;

                int StUp = -1;
                int StBr = -1;
                int StLo = -1;
                int Success = -1;

                // The search starts at each group's current section index, so it only tries
                // sections at least as large as the ones reached by the normal upgrades. The
                // starting index comes from the first beam of each type.
                for (int i = 0; i < m_Model.Beams.Count; i++) {
                    if (m_Model.Beams[i].Type == MemberType.UPPER_CHORD && StUp < 0) {
                        StUp = m_Model.UpperSec.Sections.FindIndex(s => s.Id == m_Model.Beams[i].Section.Id);
                    }
                    else if (m_Model.Beams[i].Type == MemberType.BRACING && StBr < 0) {
                        StBr = m_Model.BracingSec.Sections.FindIndex(s => s.Id == m_Model.Beams[i].Section.Id);
                    }
                    else if (m_Model.Beams[i].Type == MemberType.LOWER_CHORD && StLo < 0) {
                        StLo = m_Model.LowerSec.Sections.FindIndex(s => s.Id == m_Model.Beams[i].Section.Id);
                    }

                    if (StUp > -1 && StBr > -1 && StLo > -1) {
                        break;
                    }
                }

                Report("SOL:AM4");

                SolTbl = new List<SolutionData>();
                SectionGeomData dataUp;
                SectionGeomData dataBr;
                SectionGeomData dataLow;

                // Lists every upper, bracing and lower combination from those starting indexes
                // that passes checkState, together with its weight, computed from the areas of the
                // three candidate sections.
                for (int i = StUp; i < m_Model.UpperSec.Sections.Count; i++) {
                    dataUp = getGeomChkSecData(m_Model.UpperSec.Sections[i], MemberType.UPPER_CHORD);

                    for (int j = StBr; j < m_Model.BracingSec.Sections.Count; j++) {
                        dataBr = getGeomChkSecData(m_Model.BracingSec.Sections[j], MemberType.BRACING);

                        for (int k = StLo; k < m_Model.LowerSec.Sections.Count; k++) {
                            dataLow = getGeomChkSecData(m_Model.LowerSec.Sections[k], MemberType.LOWER_CHORD);

                            if (checkState(dataUp, dataBr, dataLow, true, true)) {
                                SolTbl.Add(new SolutionData {
                                    SecUp = i,
                                    SecBr = j,
                                    SecLow = k,
                                    W = calcWeight(dataUp.A, dataBr.A, dataLow.A)
                                });
                            }
                        }
                    }
                }

                // Sorts the candidates by ascending weight so the first one that passes is the
                // lightest. List.Sort is not stable, so the order among equal weights is
                // unspecified.
                SolTbl.Sort(
                    (a, b) => {
                        if (a.W < b.W) return -1;
                        else if (a.W > b.W) return +1;
                        return 0;
                    });

                // The loop ends once Max drops to 1 or below, which only happens after the full
                // re-analysis below passes.
                for (int i = 0; i < SolTbl.Count && Max > 1d; i++) {
                    if (setSections(SolTbl[i].SecUp, SolTbl[i].SecBr, SolTbl[i].SecLow)) {
                        Report("SOL:AM5 :At:" + (i + 1) + " :Max:" + SolTbl.Count);
                        // Quick screen: member design only, using the analysis forces already
                        // stored.
                        Solve(false);
                        Max = chkSolvePass();
                        // -2 is the error value of chkSolvePass, so it is tested inside the
                        // passing branch.
                        if (Max <= 1d) {
                            if (Max == -2d) {
                                SolTbl = null;
                                return -2;
                            }
                            // A candidate that passes the screen is confirmed by a full analysis
                            // with its own sections. If the full analysis fails it, Max stays
                            // above 1 and the loop moves on to the next candidate.
                            Solve(true);
                            Max = chkSolvePass();
                            if (Max <= 1d) {
                                Success = i;
                            }
                        }
                    }
                    else {
                        return -2;
                    }
                }

                // Puts the beams back on the accepted candidate, since the loop leaves the model
                // on the last candidate it tried.
                if (Success >= 0) {
                    Report("MSG: Stopped at step: " + (Success + 1));
                    if (!setSections(SolTbl[Success].SecUp, SolTbl[Success].SecBr, SolTbl[Success].SecLow)) {
                        return -2;
                    }
                }
                else {
                    Report("MSG: Solution not found");
                    m_Results.ErrorCode = SolverError.OPTIMIZER_NO_MORE_SECTIONS;
                }

                // Final full solve so the stored results match the sections left in the model.
                Solve(true);
                SolTbl = null;
                
                // 0 means a passing candidate was found, -1 means none passed, and -2 comes from
                // the error paths.
                return (Success >= 0) ? 0 : -1;
            }
            catch { return -2; }
        }

        /// <summary>
        /// Main optimization loop. Each pass classifies every beam as failed or passed, raises
        /// sections, and re-solves, while the status stays 1. When the status reaches 0 or -1 after
        /// a pass that changed sections, the method calls itself with init false. That call
        /// refreshes the analysis section areas and runs a full Solve. Once a call makes no change,
        /// it finishes the results, so the sections converge under full re-analysis.
        /// </summary>
        private void Optimizer(bool init, bool advanced, bool anaRun)
        {
            // 1 keeps the loop going, 0 means nothing failed, -1 means sections ran out or an
            // error occurred, and -2 is the NormalOptimizer902 error value.
            int returnStatus = 1;

            try {
                // Only the first call sorts the families and resets every beam to its smallest
                // section.
                if (init) {
                    bool res = SortSections(m_Model.UpperSec.Sections);
                    res = (res) ? SortSections(m_Model.BracingSec.Sections) : res;
                    res = (res) ? SortSections(m_Model.LowerSec.Sections) : res;
                    if (!res) {
                        m_Results.ErrorCode = SolverError.OPTIMIZER_SECTIONS;
                        returnStatus = -1;
                    }

                    initModel();
                }
                else if (!anaRun) {
                    // In later calls, the new areas are written into the existing analysis input
                    // first.
                    if (!SetANASIS()) {
                        m_Results.ErrorCode = SolverError.OPTIMIZER_ANASIS;
                        returnStatus = -1;
                    }
                }

                if (!Solve(true)) {
                    returnStatus = -1;
                }
                bool upperFail = false;
                bool bracingFail = false;
                bool lowerFail = false;
                SectionResult sres;
                double critCheck = 0d;

                while (returnStatus == 1) {
                    UpperBeams = new List<BeamChk>();
                    BracingBeams = new List<BeamChk>();
                    LowerBeams = new List<BeamChk>();

                    upperFail = false;
                    bracingFail = false;
                    lowerFail = false;

                    for (int i = 0; i < m_Model.Beams.Count; i++) {
                        sres = m_Results.SectionChecks[m_Model.Beams[i].Id - 1];
                        if (sres.BeamId != m_Model.Beams[i].Id) {
                            sres = m_Results.SectionChecks.FirstOrDefault(b => b.BeamId == m_Model.Beams[i].Id);
                        }
                        // The section criterion is used when it already fails; otherwise the
                        // physical member criterion decides.
                        critCheck = (sres.MaxCriterion > 1.0) ? sres.MaxCriterion : getMaxBeamCriterion(m_Model.Beams[i].Id);

                        switch (m_Model.Beams[i].Type) {
                            case MemberType.UPPER_CHORD:
                                if (sres.MaxCriterion > 1d || critCheck > 1.0) {
                                    upperFail = true;
                                    UpperBeams.Add(new BeamChk {
                                        BeamId = m_Model.Beams[i].Id,
                                        Failed = true
                                    });
                                }
                                else {
                                    UpperBeams.Add(new BeamChk {
                                        BeamId = m_Model.Beams[i].Id,
                                        Failed = false
                                    });
                                }
                                break;
                            case MemberType.BRACING:
                                if (sres.MaxCriterion > 1d || critCheck > 1.0) {
                                    bracingFail = true;
                                    BracingBeams.Add(new BeamChk {
                                        BeamId = m_Model.Beams[i].Id,
                                        Failed = true
                                    });
                                }
                                else {
                                    BracingBeams.Add(new BeamChk {
                                        BeamId = m_Model.Beams[i].Id,
                                        Failed = false
                                    });
                                }
                                break;
                            case MemberType.LOWER_CHORD:
                                if (sres.MaxCriterion > 1d || critCheck > 1.0) {
                                    lowerFail = true;
                                    LowerBeams.Add(new BeamChk {
                                        BeamId = m_Model.Beams[i].Id,
                                        Failed = true
                                    });
                                }
                                else {
                                    LowerBeams.Add(new BeamChk {
                                        BeamId = m_Model.Beams[i].Id,
                                        Failed = false
                                    });
                                }
                                break;
                            default: continue;
                        }

                        // In normal mode whole groups are raised, so the scan can stop once all
                        // three groups have failed.
                        if (!advanced & upperFail & lowerFail & bracingFail) {
                            break;
                        }
                    }

                    returnStatus = (advanced) ?
                        ChangeSectionsAdvanced() :
                        ChangeSectionsNormal(upperFail, lowerFail, bracingFail);

                    switch (returnStatus) {
                        case 1:
                            // Setting init marks that this call changed sections, so the end of
                            // the loop triggers another full-analysis call.
                            if (!init) {
                                init = true;
                            }
                            if (anaRun) {
                                Solve(true);
                            }
                            else {
                                // Between full analyses only member design is repeated, on forces
                                // from the last analysis.
                                Solve(false);
                            }
                            break;
                        case -1:
                            m_Results.ErrorCode = SolverError.OPTIMIZER_NO_MORE_SECTIONS;
                            break;
                        case 0: default:
                            // Reached only in a call with init false where the first pass found no
                            // failure. The geometry check then decides whether the
                            // lightest-combination search in NormalOptimizer902 is needed. Its
                            // result becomes the status that ends the loop.
                            if (!advanced && !init) {
                                Report("SOL:AM3");
                                SectionCompatibility geomChk = CheckGeomCompatibility(m_Model);
                                if (geomChk != null && geomChk.GeometricChk) {
                                    returnStatus = 0;
                                }
                                else {
                                    returnStatus = NormalOptimizer902();
                                }
                            }
                            break;
                    }
                }

                if (returnStatus == 0 || returnStatus == -1) {

                    // No change in this call, so the results are final. A status of 0 here clears
                    // any earlier error code before BeamSections is built.
                    if (!init) {
                        m_Results.ErrorCode = (returnStatus == 0) ? SolverError.NO_ERROR : m_Results.ErrorCode;
                        setSections();
                    }
                    else {
                        // Sections changed in this call, so it recurses to confirm them with a
                        // full analysis.
                        Report("SOL:AM2");
                        Optimizer(false, advanced, anaRun);
                    }
                }
                else {
                    // Only the -2 status from NormalOptimizer902 reaches here; the current
                    // sections are still recorded.
                    setSections();
                    m_Results.ErrorCode = SolverError.OPTIMIZER_NO_MORE_SECTIONS;
                }
            }
            catch {
                m_Results.ErrorCode = SolverError.UNKNOWN;
            }

        }

        #endregion
    }
}
