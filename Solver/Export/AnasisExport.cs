/*
 * Converts a Structure into the record sets held by an AnasisIo object: node records, member
 * records and nodal load cases. Export first turns every distributed load and every member's self
 * weight into equivalent nodal forces and moments, collected in ConLoads. It then fills Fir0,
 * Fir1, Fir2 and Fir4 in that order. Each member load goes into an LBuff, is resolved into the
 * member's local axes when needed, is turned into end actions, is rotated back to global axes and
 * is stored as a ConLoad on the member's start and end nodes. The shared Uv array holds the
 * current member's axis vectors and is refreshed before each member's loads are processed.
 */
using ANASIS;
using ANASIS.AnasisIO;
using ANASIS.AnasisIO.RECS;
using ANASIS.Mtx;
using System;
using System.Collections.Generic;
using MathLib.Geom;
using AppTypes = TP_Common.Enums.AppTypes;
using TP_Common.Section;
using TP_Models.Loads;
using TP_Models.Sections;
using TP_Models.Structural;
using TP_Services.Sections;

namespace Solver.Export
{
    public class AnasisExport
    {
        /// <summary>
        /// Nodal loads made from distributed loads and self weight. The list is reset on each
        /// Export, read by SetFIR0 for sizing and written out by SetFIR4.
        /// </summary>
        private List<ConLoad> ConLoads;
        /// <summary>
        /// Copies of model.DLoads, scaled in ProcessInput, that BeamLoadsToNodal applies to the
        /// upper chord members.
        /// </summary>
        private List<DLoad> DisLoads;
        /// <summary>
        /// Id given to the next ConLoad. It is set from the last entry of model.CLoads, or 0 when
        /// there is none, and rises by one for each ConLoad added.
        /// </summary>
        private int nLID;
        private Structure model;
        private AnasisIo m_AnaIo;
        private ISectionsService m_SecService;
        /// <summary>
        /// Threshold below which end action components are set to zero, and below which a node's
        /// summed load is not recorded.
        /// </summary>
        private double VSmall = 0.000001;

        /// <summary>
        /// Keeps the sections service used for area lookups and the AnasisIo object that Export
        /// fills.
        /// </summary>
        public AnasisExport(ISectionsService _SecService, AnasisIo AnaIo)
        {
            m_SecService = _SecService;
            m_AnaIo = AnaIo;
        }

        /// <summary>
        /// Runs the steps in a fixed order. ProcessInput must come first, because SetFIR0 sizes the
        /// records with ConLoads.Count and SetFIR4 writes ConLoads out. SetFIR0 must precede
        /// SetFIR1, which writes into Fir0.IADS. The &amp;&amp; chain stops at the first step that
        /// returns false, and Export returns that false.
        /// </summary>
        public bool Export(Structure _model)
        {
           
            // Per-call state is reset here so that a second Export on the same instance does not
            // carry loads over from the first.
            nLID = 0;

            ConLoads = new List<ConLoad>();
            DisLoads = new List<DLoad>();

            model = _model;

            bool bReturn = ProcessInput();

            bReturn = bReturn && SetFIR0();
            bReturn = bReturn && SetFIR1();
            bReturn = bReturn && SetFIR2();
            bReturn = bReturn && SetFIR4();
            
            return bReturn;
        }

        /// <summary>
        /// Fills the Fir0 header with fixed settings and the model's node and member counts, then
        /// sizes the record arrays through Initialize_FIR. Any exception gives false.
        /// </summary>
        private bool SetFIR0()
        {
            try
            {
                if (model == null) return false;

                // Finilize_FIR is called before the header values are set and Initialize_FIR
                // after, so the sizes passed in are the values written here.
                m_AnaIo.Finilize_FIR();

                m_AnaIo.Fir0.IPLAN = 2;
                m_AnaIo.Fir0.NUMN = model.ActualNodes.Count;
                m_AnaIo.Fir0.NUMB = model.Beams.Count;
                m_AnaIo.Fir0.NUML = 4;
                m_AnaIo.Fir0.NUMLB = 0;
                m_AnaIo.Fir0.IFLD = 1;
                m_AnaIo.Fir0.NUMS = 2;
                m_AnaIo.Fir0.NUMSR = 0;
                m_AnaIo.Fir0.MDBN = 0;
                m_AnaIo.Fir0.NUMBE = m_AnaIo.Fir0.NUMB;

                m_AnaIo.Fir0.MAXDIM = 3600000;
                m_AnaIo.Fir0.MDLN = 0;

                // The last count is the generated nodal loads plus the model's own concentrated
                // loads, which matches the number of entries SetFIR4 writes into RECSNC.
                m_AnaIo.Initialize_FIR(m_AnaIo.Fir0.NUMB, m_AnaIo.Fir0.NUMS, m_AnaIo.Fir0.NUMSR, m_AnaIo.Fir0.NUML, m_AnaIo.Fir0.NUMN, ConLoads.Count + model.CLoads.Count);

                // Record arrays are filled from index 1, so member i goes to slot i + 1.
                for (int i = 0; i < model.Beams.Count; i++)
                {
                    m_AnaIo.Fir0.IADBE[i + 1] = model.Beams[i].Id;
                }

                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one Fir1 record per node, named "N" plus the node Id, with planar coordinates and
        /// with Z and the three angles at zero. Supported nodes also get restraint flags, and their
        /// Id is listed in Fir0.IADS.
        /// </summary>
        private bool SetFIR1()
        {
            try
            {
                if (model == null) return false;

                int j = 0;
                for (int i = 0; i < model.ActualNodes.Count; i++)
                {
                    m_AnaIo.Fir1.REC[i + 1] = new DEF_IR1_REC();

                    m_AnaIo.Fir1.REC[i + 1].INOD = "N" + model.Nodes[i].Id.ToString();
                    m_AnaIo.Fir1.REC[i + 1].X = model.Nodes[i].X;
                    m_AnaIo.Fir1.REC[i + 1].Y = model.Nodes[i].Y;
                    m_AnaIo.Fir1.REC[i + 1].Z = 0;
                    m_AnaIo.Fir1.REC[i + 1].TH1 = 0.0;
                    m_AnaIo.Fir1.REC[i + 1].TH2 = 0.0;
                    m_AnaIo.Fir1.REC[i + 1].TH3 = 0.0;
                    // NDDL entries 3 to 6 are set to -1 for every node; only entries 1 and 2 vary
                    // with the support kind below.
                    m_AnaIo.Fir1.REC[i + 1].NDDL[3] = -1;
                    m_AnaIo.Fir1.REC[i + 1].NDDL[4] = -1;
                    m_AnaIo.Fir1.REC[i + 1].NDDL[5] = -1;
                    m_AnaIo.Fir1.REC[i + 1].NDDL[6] = -1;

                    if (model.Nodes[i].IsSupport)
                    {
                        // A support at a CHORD_START point gets 1 in both NDDL[1] and NDDL[2]; any
                        // other support gets 0 and 1. Nodes that are not supports keep whatever
                        // NDDL[1] and NDDL[2] the new record holds.
                        if (model.Nodes[i].Type == AppTypes.PointTypes.CHORD_START)
                        {
                            m_AnaIo.Fir1.REC[i + 1].NDDL[1] = 1;
                            m_AnaIo.Fir1.REC[i + 1].NDDL[2] = 1;
                        }
                        else
                        {
                            m_AnaIo.Fir1.REC[i + 1].NDDL[1] = 0;
                            m_AnaIo.Fir1.REC[i + 1].NDDL[2] = 1;
                        }

                        // j counts the supports, so their Ids fill Fir0.IADS from slot 1 in node
                        // order.
                        j++;
                        m_AnaIo.Fir0.IADS[j] = model.Nodes[i].Id;
                    }
                }

                return true;

            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one Fir2 member record per beam: its names and end node ids, material constants
        /// from model.SteelMaterial, and the cross-section area from the sections service. The
        /// other section values are zero. Any exception gives false.
        /// </summary>
        private bool SetFIR2()
        {
            try
            {
                // The area is looked up first under the Ax name. If the service returns a negative
                // value, it is looked up again under the A name of the other attribute table.
                string StrAtt = SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax];
                double d1 = 0.0;
                AppTypes.SectionTypes CurType = model.UpperSec.Type;

                if (model == null) return false;

                string tmp = SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A];

                for (int i = 0; i < model.Beams.Count; i++)
                {
                    m_AnaIo.Fir2.REC[i + 1] = new DEF_IR2_REC();

                    m_AnaIo.Fir2.REC[i + 1].IBAR = "M" + model.Beams[i].Id.ToString();
                    m_AnaIo.Fir2.REC[i + 1].ISTART = "N" + model.Beams[i].Start.ToString();
                    m_AnaIo.Fir2.REC[i + 1].IEND = "N" + model.Beams[i].End.ToString();
                    m_AnaIo.Fir2.REC[i + 1].INTS = model.Beams[i].Start;
                    m_AnaIo.Fir2.REC[i + 1].INTE = model.Beams[i].End;
                    m_AnaIo.Fir2.REC[i + 1].YS = m_AnaIo.Fir2.REC[i + 1].ZS = m_AnaIo.Fir2.REC[i + 1].XS =
                    m_AnaIo.Fir2.REC[i + 1].YE = m_AnaIo.Fir2.REC[i + 1].ZE = m_AnaIo.Fir2.REC[i + 1].XE = 0.0;

                    m_AnaIo.Fir2.REC[i + 1].E = model.SteelMaterial.E;
                    // Shear modulus from E and Poisson's ratio: for E = 210000 and v = 0.3, G =
                    // 210000 / 2.6 ≈ 80769.
                    m_AnaIo.Fir2.REC[i + 1].G = model.SteelMaterial.E / (2 * (1 + model.SteelMaterial.v));
                    m_AnaIo.Fir2.REC[i + 1].DENS = model.SteelMaterial.rho * 1000;
                    m_AnaIo.Fir2.REC[i + 1].BETA = 0;

                    // Member types outside these three keep the section type chosen for the
                    // previous beam, or the upper chord type for the first beam.
                    switch (model.Beams[i].Type)
                    {
                        case AppTypes.MemberType.UPPER_CHORD:
                            CurType = model.UpperSec.Type;
                            break;
                        case AppTypes.MemberType.BRACING:
                            CurType = model.BracingSec.Type;
                            break;
                        case AppTypes.MemberType.LOWER_CHORD:
                            CurType = model.LowerSec.Type;
                            break;
                    }

                    d1 = m_SecService.GetSecAttribute(model.Beams[i].Section, StrAtt, 0, CurType);
                    d1 = d1 < 0 ? m_SecService.GetSecAttribute(model.Beams[i].Section, tmp, 0, CurType) : d1;
                    // The area is scaled by 1e-6 before it is stored; for d1 = 2500 the record
                    // gets 0.0025.
                    m_AnaIo.Fir2.REC[i + 1].SX = d1 / 1000000;
                    m_AnaIo.Fir2.REC[i + 1].SY = 0.0;
                    m_AnaIo.Fir2.REC[i + 1].SZ = 0.0;
                    m_AnaIo.Fir2.REC[i + 1].XI = 0.0;
                    m_AnaIo.Fir2.REC[i + 1].YI = 0.0;
                    m_AnaIo.Fir2.REC[i + 1].ZI = 0.0;
                    m_AnaIo.Fir2.REC[i + 1].INFL = 1;
                    m_AnaIo.Fir2.REC[i + 1].M = 1;
                }

                return true;

            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the load cases into Fir4: four cases, one per load type value 0 to 3. Each case
        /// holds first the model's concentrated loads of that type, then the generated ConLoads of
        /// that type. Any exception gives false.
        /// </summary>
        private bool SetFIR4()
        {
            try
            {
                if (model == null) return false;

                // nLID is recomputed here the same way as in ProcessInput.
                if (model.CLoads.Count == 0)
                    nLID = 0;
                else
                    nLID = model.CLoads[model.CLoads.Count - 1].Id;

                m_AnaIo.Fir4.REC1.NUML = m_AnaIo.Fir0.NUML;
                int i = 0;
                int k = 0;
                int Cnt = 0;

                // k runs across all four groups, so RECSNC holds the loads grouped by case, while
                // i restarts per case and gives that case's count. For example, two type 0 loads
                // and one type 2 load fill RECSNC 1 and 2 for case 1 (NC = 2) and RECSNC 3 for
                // case 3 (NC = 1); cases 2 and 4 get NC = 0.
                for (int j = 0; j <= 3; j++)
                {
                    i = 0;

                    for (int l = 0; l < model.CLoads.Count; l++)
                    {
                        // A load whose type value lies outside 0 to 3 matches no pass and is not
                        // written.
                        if ((int)model.CLoads[l].Type == j)
                        {
                            i++;
                            k++;
                            m_AnaIo.Fir4.RECSNC[k].IND = model.CLoads[l].NodeId;
                            // A model concentrated load sets only component 2, with its sign
                            // flipped.
                            m_AnaIo.Fir4.RECSNC[k].F[2] = -1.0 * model.CLoads[l].Load;
                        }
                    }

                    for (int l = 0; l < ConLoads.Count; l++)
                    {
                        if (ConLoads[l].Type == j)
                        {
                            i++;
                            k++;
                            m_AnaIo.Fir4.RECSNC[k].IND = ConLoads[l].Node;

                            // Components 1 to 3 are divided by 1000 and components 4 to 6 by
                            // 1000000. Data[0], the absolute sum, is not copied.
                            for (int m = 1; m <= 6; m++)
                            {
                                if (m < 4)
                                    m_AnaIo.Fir4.RECSNC[k].F[m] = ConLoads[l].Data[m] / 1000;
                                else
                                    m_AnaIo.Fir4.RECSNC[k].F[m] = ConLoads[l].Data[m] / 1000000;
                            }
                        }
                    }

                    // Cnt counts the cases that received at least one load.
                    if (i > 0) Cnt++;

                    m_AnaIo.Fir4.RECNUML[j + 1].LC = j + 1;
                    m_AnaIo.Fir4.RECNUML[j + 1].NC = i;
                }
                i = 0;
                // The case count is set to 4 in both the Fir4 and Fir0 headers, whatever Cnt came
                // to.
                m_AnaIo.Fir4.REC1.NUML = m_AnaIo.Fir0.NUML = 4;

                return true;

            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies each model distributed load into DisLoads with its values multiplied by
        /// -InternalBay, sets the starting ConLoad id, then converts all member loads to nodal
        /// loads. Any exception gives false.
        /// </summary>
        private bool ProcessInput()
        {
            try
            {
                if (model == null) return false;

                //Change the container of the distributed loads
                for (int i = 0; i < model.DLoads.Count; i++)
                {
                    DLoad mDLoad = model.DLoads[i].Clone() as DLoad;
                    // A load of 2 with InternalBay 5 becomes -10, here and in each point of its
                    // Loads list.
                    mDLoad.Load = -1.0 * (model.DLoads[i].Load * model.InternalBay);   //kN/m                  

                    // The points are scaled by the same factor because ProduceLocalLoads reads the
                    // point values, not only Load, for upper chord members.
                    foreach (CLoad MikrosFortio in mDLoad.Loads)   //this si a Beam Loads line
                    {
                        MikrosFortio.Load = -1.0 * (MikrosFortio.Load * model.InternalBay);   //kN
                    }

                    //add distributed loads
                    DisLoads.Add(mDLoad);
                }

                // ConLoad ids start at the Id of the last model concentrated load, or at 0 when
                // there are none.
                if (model.CLoads.Count == 0)
                    nLID = 0;
                else
                    nLID = model.CLoads[model.CLoads.Count - 1].Id;


                //Transform the distibuted loads to concentrated
                BeamLoadsToNodal();

                return true;

            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a permanent distributed load of constant intensity -(area × rho × 9.81) / 1000,
        /// with one point at each end node of the beam. For area 0.002 and rho 7850 the value is
        /// about -0.154. Returns null if an end node is missing or an exception occurs.
        /// </summary>
        private DLoad SelfWeightLoad(Beam beam, double Sec_AX)
        {
            try
            {
                double SelfWeight = -1.0 * (Sec_AX * model.SteelMaterial.rho * 9.81) / 1e+3;
                Node StartNode = model.GetNode(beam.Start);
                Node EndNode = model.GetNode(beam.End);
                if (StartNode == null || EndNode == null) return null;

                DLoad bloadSF = new DLoad();
                bloadSF.Load = SelfWeight;
                bloadSF.Type = AppTypes.LoadTypes.PERMANENT;

                // Each point's End lies one unit above its Start in Y; ProduceLocalLoads reads
                // only Start.X and Load of these points.
                bloadSF.Loads.Add(new CLoad() { Start = StartNode, End = new Node() { X = StartNode.X, Y = StartNode.Y + 1 }, Load = SelfWeight, Type = AppTypes.LoadTypes.PERMANENT });
                bloadSF.Loads.Add(new CLoad() { Start = EndNode, End = new Node() { X = EndNode.X, Y = EndNode.Y + 1 }, Load = SelfWeight, Type = AppTypes.LoadTypes.PERMANENT });

                return bloadSF;

            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        #region _Buff Utilities_

        /// <summary>
        /// Applies every entry of DisLoads to every upper chord member, then adds a self-weight
        /// load to every member. Each BeamLocalSystem call overwrites Uv, so it must come directly
        /// before the ProduceLocalLoads call that uses it.
        /// </summary>
        private void BeamLoadsToNodal()
        {
            SectionFamily CurSec = model.UpperSec;
            DLoad BeamLoad = null;
            double[] Uv = Arrays.Array1D<double>(9, true);
            double ActLen = 0.0;

            for (int i = 0; i < DisLoads.Count; i++)
            {
                foreach (Beam bm in model.Beams)
                {
                    if (bm.Type == AppTypes.MemberType.UPPER_CHORD)
                    {
                        ActLen = BeamLocalSystem(bm, Uv);
                        ProduceLocalLoads(bm, ActLen, Uv, DisLoads[i]);
                    }
                }
            }

            double Sec_AX = 0.0;
            foreach (Beam bm in model.Beams)
            {               
                // Picks the section family for the member type, defaulting to the upper chord
                // family, so the area lookup gets a matching section type.
                switch (bm.Type)
                {
                    case AppTypes.MemberType.UPPER_CHORD:
                        CurSec = model.UpperSec;
                        break;
                    case AppTypes.MemberType.LOWER_CHORD:
                        CurSec = model.LowerSec;
                        break;
                    case AppTypes.MemberType.BRACING:
                        CurSec = model.BracingSec;
                        break;
                    default:
                        CurSec = model.UpperSec;
                        break;
                }
                Sec_AX = m_SecService.GetSecAttribute(bm.Section, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax], 0, CurSec.Type);
                // Same Ax-then-A fallback as in SetFIR2.
                Sec_AX = Sec_AX < 0 ? m_SecService.GetSecAttribute(bm.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A], 0, CurSec.Type) : Sec_AX;

                // Uses the same 1e-6 scale as SX in SetFIR2.
                Sec_AX = Sec_AX / (1000.0 * 1000.0);
            
                //Self weight distributed load
                BeamLoad = SelfWeightLoad(bm, Sec_AX);

                ActLen = BeamLocalSystem(bm, Uv);
                ProduceLocalLoads(bm, ActLen, Uv, BeamLoad);
            }
        }

        /// <summary>
        /// Fills Uv with the member's local axis vectors, with Z set to 0 and no rotation. Returns
        /// the 2D line length multiplied by 1000, so a member with sides 3 and 4 returns 5000.
        /// </summary>
        private double BeamLocalSystem(Beam beam, double[] Uv)
        {
            double[] LLoc = Arrays.Array1D<double>(9, true);
            double CX, CY, CZ, cx1, cy1, cz1, phi;

            Node StartNode = model.GetNode(beam.Start);
            Node EndNode = model.GetNode(beam.End);

            CX = StartNode.X;
            CY = StartNode.Y;
            CZ = 0;
            cx1 = EndNode.X;
            cy1 = EndNode.Y;
            cz1 = 0;
            phi = 0;
            // With FAC 0.0, every point written into LLoc is the member midpoint.
            E_LocSys(CX, CY, CZ, cx1, cy1, cz1, LLoc, Uv, 0.0, phi);
            return Geometry.LineLength(StartNode.X, StartNode.Y, EndNode.X, EndNode.Y) * 1000;
        }

        /// <summary>
        /// Turns one distributed load on one member into nodal loads. It builds buffer 0 from the
        /// load and, when the system is not 0, splits it into local components in buffers 1 to 3.
        /// Each active buffer is then converted to end actions and added as ConLoads.
        /// </summary>
        private void ProduceLocalLoads(Beam beam, double len, double[] Uv, DLoad beamLoad)
        {
            int i = 0;
            double[] J = Arrays.Array1D<double>(12, true);
            LBuff[] Buff = Arrays.Array1D<LBuff>(3, true);

            // Entries 0 to 3 of Buff are reset on every call.
            for (i = 0; i <= 3; i++)
            {
                Buff[i] = new LBuff
                {
                    Act = 0,
                    Dir = 0,
                    L1 = 0,
                    L2 = 0,
                    Lca = 0,
                    Num = 0,
                    P1 = 0,
                    P2 = 0,
                    Sys = 0,
                    Typ = 0
                };
            }

            // For upper chord members, the intensity at each member end comes from linear
            // interpolation between the two points of beamLoad.Loads around the end node's X.
            if (beam.Type == AppTypes.MemberType.UPPER_CHORD)
            {
                Node StartNode = model.GetNode(beam.Start);
                Node EndNode = model.GetNode(beam.End);

                int k = 1;

                // k moves past each interior point whose X is below the member's end X, leaving
                // points k-1 and k as the segment. Example: points at X 0, 4 and 8 with loads -2,
                // -4 and -4, and a member from X 2 to X 3. The loop stops at j = 1 with k = 1, and
                // the ends get -3 and -3.5.
                for (int j = 1; j < beamLoad.Loads.Count - 1; j++)  
                {
                    if (EndNode.X > beamLoad.Loads[j].Start.X) k++;
                    else
                        break;
                }
                
                CLoad MikrosFortio0 = beamLoad.Loads[k - 1];
                CLoad MikrosFortio1 = (CLoad)beamLoad.Loads[System.Math.Min(k, beamLoad.Loads.Count - 1)];

                double tmpX0 = MikrosFortio0.Start.X;
                double tmpF0 = MikrosFortio0.Load;
                double tmpX1 = MikrosFortio1.Start.X;
                double tmpF1 = MikrosFortio1.Load;

                // When the two points share an X, as for the self weight of a member whose ends
                // have equal X, the load's own Load value is used for both ends.
                double tmpF = tmpX0 != tmpX1 ? tmpF0 + ((tmpF1 - tmpF0) / (tmpX1 - tmpX0)) * (StartNode.X - tmpX0) : beamLoad.Load;
                double tmpFE = tmpX0 != tmpX1 ? tmpF0 + ((tmpF1 - tmpF0) / (tmpX1 - tmpX0)) * (EndNode.X - tmpX0) : beamLoad.Load;




                CopyLoadToBuffer(beamLoad.Id, beamLoad.Type, tmpF, tmpFE, len, Buff);

            }
            else
            {
                // Members other than upper chords take the load's single Load value at both ends.
                CopySelfLoadToBuffer(beamLoad, len, Buff);
            }


            // A buffer with system 0 is used as given with its own Dir; otherwise it is resolved
            // into three local components.
            if (Buff[0].Sys == 0)
            {
                Buff[0].Act=1;
            }
            else
            {
                ConvertToLocal(Buff, Uv, beam);
            }

            // Buffer 0 is active only in the system 0 case, because ConvertToLocal never sets its
            // Act. Entries 1 to 3 are active only when ConvertToLocal found them nonzero.
            for (i = 0; i <= 3; i++)
            {
                if (Buff[i].Act > 0)
                {
                    LocalDistributedToJoint(Buff[i].Dir, len, Buff[i].L1, Buff[i].P1, Buff[i].L2, Buff[i].P2, J);
                    LocalJointToGlobal(J, beam, beamLoad, Uv);
                }
            }
        }

        #endregion

        #region Wrapped from Program.cs

        /// <summary>
        /// Resolves buffer 0 into components along the member's local axes, writes them into
        /// buffers 1 to 3 and marks the nonzero ones active.
        /// </summary>
        private void ConvertToLocal(LBuff[] buffs, double[] Uv, Beam beam)
        {
            int i, j, k;

            // For system 2 the intensities are first scaled by the ratio of the member's
            // projection across the load direction to its length, and the system becomes 1. For
            // Dir 2 on a member with DX 3 and DY 4, the factor is 3 / 5 = 0.6.
            if (buffs[0].Sys == 2)
            {
                Node StartNode = model.GetNode(beam.Start);
                Node EndNode = model.GetNode(beam.End);

                //Calculations
                double DX = System.Math.Abs(StartNode.X - EndNode.X);
                double DY = System.Math.Abs(StartNode.Y - EndNode.Y);
                double DZ = 0.0;
                double mLen = System.Math.Sqrt(DX * DX + DY * DY + DZ * DZ);

                buffs[0].Sys = 1;

                switch (buffs[0].Dir)
                {
                    case 1:
                        buffs[0].P1 = buffs[0].P1 * (System.Math.Sqrt(DY * DY + DZ * DZ) / mLen);
                        buffs[0].P2 = buffs[0].P2 * (System.Math.Sqrt(DY * DY + DZ * DZ) / mLen);
                        break;
                    case 2:
                        buffs[0].P1 = buffs[0].P1 * (System.Math.Sqrt(DX * DX + DZ * DZ) / mLen);
                        buffs[0].P2 = buffs[0].P2 * (System.Math.Sqrt(DX * DX + DZ * DZ) / mLen);
                        break;
                    case 3:
                        buffs[0].P1 = buffs[0].P1 * (System.Math.Sqrt(DX * DX + DY * DY) / mLen);
                        buffs[0].P2 = buffs[0].P2 * (System.Math.Sqrt(DX * DX + DY * DY) / mLen);
                        break;
                }
            }

            for (i = 1; i <= 3; i++)
            {
                buffs[i].Num = buffs[0].Num;
                buffs[i].Lca = buffs[0].Lca;
                buffs[i].Sys = 0;
                buffs[i].Typ = buffs[0].Typ;
                buffs[i].L1 = buffs[0].L1;
                buffs[i].L2 = buffs[0].L2;
                buffs[i].P1 = buffs[0].P1;
                buffs[i].P2 = buffs[0].P2;

                // Force directions 1 to 3 give buffers with Dir 1, 2 and 3; directions above 3
                // give Dir 4, 5 and 6.
                if (buffs[0].Dir < 4)
                    buffs[i].Dir = i;
                else
                    buffs[i].Dir = (3 + i);
            }

            j = buffs[0].Dir;
            if (j > 3) j = j - 3;

            for (i = 1; i <= 3; i++)
            {
                // Component i takes Uv[j + 3(i - 1)], the j-th entry of local axis i; for a load
                // in direction 2 these are Uv[2], Uv[5] and Uv[8].
                k = j + 3 * (i - 1);

                buffs[i].P1 = buffs[0].P1 * Uv[k];
                buffs[i].P2 = buffs[0].P2 * Uv[k];
            }

            for (i = 1; i <= 3; i++)
            {
                // A component is active only when |P1 + P2| exceeds 0.00001.
                if (System.Math.Abs(buffs[i].P1 + buffs[i].P2) > 0.00001)
                {
                    buffs[i].Act = 1;
                }
            }
        }

        /// <summary>
        /// Converts a linearly varying load on a member of length PL, from P1 at L1 to P2 at L2,
        /// into 12 end actions in J. Entries 1 to 6 belong to the start node and 7 to 12 to the end
        /// node, as LocalJointToGlobal reads them. Only DIR values 1 to 3 fill entries here.
        /// </summary>
        private void LocalDistributedToJoint(int DIR, double PL, double L1, double P1, double L2, double P2, double[] J)
        {
            int i;
            double[] F = Arrays.Array1D<double>(12, true);
            ANASIS.Mtx.MtxLib.mtxInt(F, 12, 1);
            if (DIR == 1)
            {
                double X0 = L1;
                double X1 = L2;
                double F0 = P1;
                double F1 = P2;
                double PL1 = X1 - X0;
                // In the axial case F[1] is the start share and F[7] is the rest of the total. For
                // a uniform w over the whole length, F[1] = PL·w·3PL/PL/6 = w·PL/2, and F[7] is
                // also w·PL/2.
                F[1] = PL1 * (F0 * (3 * PL - 2 * X0 - X1) +
                       F1 * (3 * PL - X0 - 2 * X1)) / PL / 6;
                F[7] = PL1 * (F0 + F1) / 2 - F[1];
            }

            if (DIR == 2)
            {
                double YA = L1;
                double YB = L2;
                double FA = P1;
                double FB = P2;
                double F1, F2, M1, M2;
                // Loads along local axis 2 give end shears in entries 2 and 8 and end moments in
                // entries 6 and 12.
                EQFLFF(PL, FA, YA, FB, YB, out F1, out F2, out M1, out M2);
                F[2] = F1;
                F[8] = F2;
                F[6] = M1;
                F[12] = M2;
            }

            if (DIR == 3)
            {
                double ZA = L1;
                double ZB = L2;
                double FA = P1;
                double FB = P2;
                double F1, F2, M1, M2;
                EQFLFF(PL, FA, ZA, FB, ZB, out F1, out F2, out M1, out M2);
                F[3] = F1;
                F[9] = F2;
                F[5] = M1;
                F[11] = M2;
                // For loads along local axis 3, the moments in entries 5 and 11 take the opposite
                // sign to those EQFLFF returns.
                F[5] = -F[5];
                F[11] = -F[11];
            }
            for (i = 1; i <= 12; i++)
            {
                // Entries whose magnitude is not above VSmall are written as exact zeros, so tiny
                // values do not produce ConLoads.
                if (System.Math.Abs(F[i]) > VSmall) J[i] = F[i];
                else
                    J[i] = 0.0;
            }
        }

        /// <summary>
        /// Writes three unit direction vectors for a member into SUV 1 to 9: the member axis (m, n,
        /// p), a second axis (q, r, s) and a third axis (t, 0, XM). BETA, when nonzero, turns the
        /// second and third axes. BLS gets three points offset from the midpoint by FAC along these
        /// vectors.
        /// </summary>
        private void E_LocSys(double XINTS, double YINTS, double ZINTS, double XINTE, double YINTE, double ZINTE, double[] BLS, double[] SUV, double FAC, double BETA)
        {
            double SMALL = 0.00001;

            double XD, YD, ZD, A, L, m, n, p, q, r, s, t, XM;

            XD = XINTE - XINTS;
            YD = YINTE - YINTS;
            ZD = ZINTE - ZINTS;

            //Calculate length
            L = System.Math.Sqrt(XD * XD + YD * YD + ZD * ZD);

            m = XD / L;
            n = YD / L;
            p = ZD / L;
            // For a member almost parallel to global Y (|n| within 1e-5 of 1), m² + p² would be
            // near zero. The fixed vectors (-n, 0, 0) and (0, 0, 1) are used instead.
            if (System.Math.Abs(System.Math.Abs(n) - 1) < SMALL)
            {
                q = -n;
                r = 0.0;
                s = 0.0;
                t = 0.0;
                XM = 1.0;
            }
            else
            {
                // Otherwise, for a member along +X (m = 1, n = 0, p = 0): A = 1, which gives a
                // second axis (0, 1, 0) and a third axis (0, 0, 1).
                A = m * m + p * p;

                double Al = System.Math.Sqrt(A);

                q = -m * n / Al;
                r = A / Al;
                s = -n * p / Al;

                t = -p / Al;
                XM = m / Al;
            }

            // *   Store Local System Direction Vectors


            SUV[1] = m;
            SUV[2] = n;
            SUV[3] = p;

            SUV[4] = q;
            SUV[5] = r;
            SUV[6] = s;

            SUV[7] = t;
            SUV[8] = 0.0;
            SUV[9] = XM;

            // *   Check for beta rotation and if any adjust Suv

            if (System.Math.Abs(BETA) > 1.0E-06)
            {
                SUV[4] = q * System.Math.Cos(BETA) + t * System.Math.Sin(BETA);
                SUV[5] = r * System.Math.Cos(BETA);
                SUV[6] = s * System.Math.Cos(BETA) + XM * System.Math.Sin(BETA);

                SUV[7] = t * System.Math.Cos(BETA) - q * System.Math.Sin(BETA);
                SUV[8] = -r * System.Math.Sin(BETA);
                SUV[9] = XM * System.Math.Cos(BETA) - s * System.Math.Sin(BETA);
            }
            // *   Define Coordinates for Local System Line

            XD = (XINTS + XINTE) * 0.5;
            YD = (YINTS + YINTE) * 0.5;
            ZD = (ZINTS + ZINTE) * 0.5;
            BLS[1] = XD + SUV[1] * FAC;
            BLS[2] = YD + SUV[2] * FAC;
            BLS[3] = ZD + SUV[3] * FAC;
            BLS[4] = XD + SUV[4] * FAC;
            BLS[5] = YD + SUV[5] * FAC;
            BLS[6] = ZD + SUV[6] * FAC;
            BLS[7] = XD + SUV[7] * FAC;
            BLS[8] = YD + SUV[8] * FAC;
            BLS[9] = ZD + SUV[9] * FAC;
        }

        /// <summary>
        /// Computes end shears F1 and F2 and end moments M1 and M2 for a load varying linearly from
        /// P1 at PA to P2 at PB on a span PL. For a uniform w over the whole span (PA = 0, PB = PL)
        /// it gives M1 = w·PL²/12, M2 = -w·PL²/12 and F1 = F2 = w·PL/2. With w = -1 and PL = 6: M1
        /// = -3, M2 = 3 and F1 = F2 = -3.
        /// </summary>
        private void EQFLFF(double PL, double P1, double PA, double P2, double PB, out double F1, out double F2, out double M1, out double M2)
        {
            double C = PL - PA;
            double FM = P1 + P2;
            double PL2 = PL * PL;
            double AK = PB - PA;
            double AK2 = AK * AK;
            double AK3 = AK2 * AK;
            double BK = PL - PB;
            double TMP = PL + PB;
            TMP = BK * TMP;
            double BK2 = BK * BK;
            double BK3 = BK2 * BK;
            double M11 = -AK * (P1 * (20 * AK * PL2 - (60 * BK2 * AK) + (30 * BK * PL2) - 30 * BK3 + 33 * AK3 - 45 * C * AK2) +
                         P2 * (10 * AK * PL2 - (30 * BK2 * AK) + (30 * BK * PL2) - 30 * BK3 + 12 * AK3 - 15 * C * AK2)) / PL2 / 360;

            double M10 = AK * (P1 * (40 * AK * PL2 - 30 * TMP * (PB - 2 * PA) - 3 * AK2 * (11 * PB + 4 * PA)) +
                         P2 * (20 * AK * PL2 + 30 * PA * TMP - 3 * AK2 * (PA + 4 * PB))) / PL2 / 360;

            // The two end moments combine the partial terms M11 and M10 with weights 4 and 2,
            // swapped between the ends.
            M1 = -(M11 * 4 + M10 * 2);
            M2 = -(M10 * 4 + M11 * 2);

            F1 = (M1 + M2) / PL + AK * ((2 * P1 + P2) * AK / 3 + BK * FM) / PL / 2;
            // F2 is the resultant AK(P1 + P2)/2 less F1, so the two shears always add up to the
            // resultant.
            F2 = AK * (P1 + P2) / 2 - F1;
        }

        /// <summary>
        /// Rotates the 12 local end actions to global axes with Uv, three at a time. It records a
        /// ConLoad for each member end whose summed absolute components exceed VSmall, using the
        /// load's type and the next nLID.
        /// </summary>
        private void LocalJointToGlobal(double[] F, Beam beam, DLoad BeamLoad, double[] Uv)
        {
            double vx, vy, vz;
            // Slot 0 of ss and ee holds the sum of the absolute values of slots 1 to 6, which
            // decides whether the node gets a load.
            double[] ss = Arrays.Array1D<double>(6, true);   //index 0 used for absoluts
            double[] ee = Arrays.Array1D<double>(6, true);  
            ANASIS.Mtx.MtxLib.mtxInt(ss, 6, 1);
            ANASIS.Mtx.MtxLib.mtxInt(ee, 6, 1);

            ss[0] = 0; //Absolute value
            ee[0] = 0; //Absolute value

            LocalToGlobal(Uv, F[1], F[2], F[3], out vx, out vy, out vz);
            ss[1] = vx;
            ss[2] = vy;
            ss[3] = vz;

            LocalToGlobal(Uv, F[4], F[5], F[6], out vx, out vy, out vz);
            ss[4] = vx;
            ss[5] = vy;
            ss[6] = vz;

            LocalToGlobal(Uv, F[7], F[8], F[9], out vx, out vy, out vz);
            ee[1] = vx;
            ee[2] = vy;
            ee[3] = vz;

            LocalToGlobal(Uv, F[10], F[11], F[12], out vx, out vy, out vz);
            ee[4] = vx;
            ee[5] = vy;
            ee[6] = vz;

            for (int j = 1; j <= 6; j++)
            {
                ss[0] = ss[0] + System.Math.Abs(ss[j]);   //calc absolute
                ee[0] = ee[0] + System.Math.Abs(ee[j]);   //calc absolute
            }

            if (System.Math.Abs(ss[0]) > VSmall)
            {
                ConLoads.Add(new ConLoad() { Node = beam.Start, Data = ss, Id = nLID, Type = (int)BeamLoad.Type });
                nLID++;
            }
            if (System.Math.Abs(ee[0]) > VSmall)
            {
                ConLoads.Add(new ConLoad() { Node = beam.End, Data = ee, Id = nLID, Type = (int)BeamLoad.Type });
                nLID++;
            }

        }

        /// <summary>
        /// Multiplies a local vector by the axis vectors stored in uv: global = xl·(uv1, uv2, uv3)
        /// + yl·(uv4, uv5, uv6) + zl·(uv7, uv8, uv9).
        /// </summary>
        private void LocalToGlobal(double[] uv, double xl, double yl, double zl, out double x, out double y, out double z)
        {
            x = xl * uv[1] + yl * uv[4] + zl * uv[7];
            y = xl * uv[2] + yl * uv[5] + zl * uv[8];
            z = xl * uv[3] + yl * uv[6] + zl * uv[9];
        }

        /// <summary>
        /// Fills buffer 0 with a load in direction 2 over the full length len, from p1 to p2. The
        /// system comes from the load type: AxialBayDist gives 0, AxialBayDistAbs gives 2 and any
        /// other type gives 1.
        /// </summary>
        private void CopyLoadToBuffer(int beamLoadId, AppTypes.LoadTypes beamLoadType, double p1, double p2, double len, LBuff[] buff)
        {
            buff[0].Num = beamLoadId;
            buff[0].Lca = (int)beamLoadType;
            buff[0].Dir = 2;
            buff[0].Typ = (int)beamLoadType;
            buff[0].L1 = 0;
            buff[0].L2= len;
            buff[0].P1 = p1;
            buff[0].P2 = p2;

            switch (beamLoadType)
            {
                case AppTypes.LoadTypes.AxialBayDist:
                    buff[0].Sys = 0;
                    break;
                case AppTypes.LoadTypes.AxialBayDistAbs:
                    buff[0].Sys = 2;
                    break;
                default:
                    buff[0].Sys = 1;
                    break;
            }
        }

        /// <summary>
        /// Works like CopyLoadToBuffer, but takes the load's single Load value for both ends and
        /// its own Id and Type.
        /// </summary>
        private void CopySelfLoadToBuffer(DLoad beamLoad, double len, LBuff[] buff)
        {
            buff[0].Num = beamLoad.Id;
            buff[0].Lca = (int)beamLoad.Type;
            buff[0].Dir = 2;
            buff[0].Typ = (int)beamLoad.Type;
            buff[0].L1 = 0;
            buff[0].L2 = len;
            buff[0].P1 = beamLoad.Load;
            buff[0].P2 = beamLoad.Load;

            switch (beamLoad.Type)
            {
                case AppTypes.LoadTypes.AxialBayDist:
                    buff[0].Sys = 0;
                    break;
                case AppTypes.LoadTypes.AxialBayDistAbs:
                    buff[0].Sys = 2;
                    break;
                default:
                    buff[0].Sys = 1;
                    break;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds one member load while it is converted. Dir is 1 to 3 for forces and 4 to 6 for
    /// moments, as ConvertToLocal sets them. L1 and L2 are positions along the member, P1 and P2
    /// the intensities there, and Act marks the entries to convert.
    /// </summary>
    class LBuff
    {
        public int Sys { get; set; }   //System type
        public int Num { get; set; }
        public int Lca { get; set; }   //Load Case
        public int Dir { get; set; }
        public int Typ { get; set; }
        public int Act { get; set; }   //Active
        public double L1 { get; set; }   //Length Start
        public double L2 { get; set; }   //Length End
        public double P1 { get; set; }   //Load Start
        public double P2 { get; set; }   //Load End
    }

    /// <summary>
    /// A nodal load made from member loads. Node is the node Id, and Type is the load type value
    /// that SetFIR4 groups by. Data holds six components at slots 1 to 6, with slot 0 holding their
    /// absolute sum.
    /// </summary>
    class ConLoad
    {
        public int Id { get; set; }
        public int Node { get; set; }
        public double[] Data { get; set; }
        public int Type { get; set; }
    }
}
