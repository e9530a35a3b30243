/*
 * Turns truss solver output into option lists and table rows for a results screen, and also
 * estimates the model's steel weight. It offers five result categories, the views inside each
 * category, and rows of deflections, reactions, axial forces, and serviceability and ultimate
 * checks. GetCategoryViews (or SetByLoad) stores the by-load flag that every results method reads
 * later, so it must run first for a view to be read correctly. In by-load mode a view either
 * indexes a primitive load set in RECNUML or names one combination by Id; otherwise the methods
 * fold the relevant combinations into an envelope. A view's Type also sets the envelope's
 * comparison: Deflections keeps the largest absolute value, Reactions the largest signed value,
 * anything else the smallest. The results methods catch any exception and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TP_Common.Enums;
using TP_Services.UI;
using TP_Models.Loads;
using TP_Models.Results.UI;
using TP_Models.Structural;
using TP_Common.Section;
using TP_Services.Sections;
using TP_Models.Results;
using TP_Models.Results.Sections;
using ResultTypes = TP_Common.Enums.AppTypes.ResultTypes;

namespace TrussesPlus.UIServices
{
    public class ResultsPresenter : IResultsPresenter
    {
        /// <summary>
        /// Last category passed to GetCategoryViews; only that method reads it.
        /// </summary>
        private UIResultListItem m_Category = null;
        /// <summary>
        /// When true, the results methods read the view Id as a primitive load index or a
        /// combination Id instead of building an envelope. Set by SetByLoad and GetCategoryViews.
        /// </summary>
        private bool m_ByLoad { get; set; }

        /// <summary>
        /// Supplies every localized label and the localized loading case names shown in the
        /// LoadingCase columns.
        /// </summary>
        private IResourcesService _resSvc;
        /// <summary>
        /// Used only by CalculateWeigth to read section area attributes.
        /// </summary>
        private ISectionsService _secSvc;
        
        public ResultsPresenter(IResourcesService resSvc, ISectionsService secSvc)
        {
            _resSvc = resSvc;
            _secSvc = secSvc;
        }

        #region Setup
        /// <summary>
        /// Deflection envelope views. Type here is not a category: GetDeflectionResults uses it as
        /// the comparison mode (Deflections = largest absolute W, Reactions = largest W,
        /// AxialForces = smallest W). Id is not read outside by-load mode.
        /// </summary>
        private List<UIResultListItem> getDeflectionViews()
        {
            List<UIResultListItem> lst = new List<UIResultListItem>();
            // Labels are service strings joined by spaces; the absolute-envelope view adds +/- and
            // wraps the last term in bars.
            lst.Add(new UIResultListItem { Id = 0, Name = string.Format("{0} {1} +/- {2} |{3}|", _resSvc.GetUIString("SLS"), _resSvc.GetUIString("CombsEnvelopes"), _resSvc.GetUIString("Max"), _resSvc.GetUIString("WValue")), Type = (int)ResultTypes.Deflections });
            lst.Add(new UIResultListItem { Id = 1, Name = string.Format("{0} {1} {2} {3}", _resSvc.GetUIString("SLS"), _resSvc.GetUIString("CombsEnvelopes"), _resSvc.GetUIString("Max"), _resSvc.GetUIString("WValue")), Type = (int)ResultTypes.Reactions });
            lst.Add(new UIResultListItem { Id = 0, Name = string.Format("{0} {1} {2} {3}", _resSvc.GetUIString("SLS"), _resSvc.GetUIString("CombsEnvelopes"), _resSvc.GetUIString("Min"), _resSvc.GetUIString("WValue")), Type = (int)ResultTypes.AxialForces });
            return lst;
        }

        /// <summary>
        /// Same three comparison modes as the deflection views, applied by GetReactionResults to
        /// reaction index 2.
        /// </summary>
        private List<UIResultListItem> getReactionViews()
        {
            //Type = 0 Envelopes, 1 Max 2 Min
            return new List<UIResultListItem>()
            {
                new UIResultListItem{Id = 0, Name = string.Format("{0} +/- {1} |{2}|",_resSvc.GetUIString("CombsEnvelopes"), _resSvc.GetUIString("Max"), _resSvc.GetUIString("RValue")), Type = (int)ResultTypes.Deflections},
                new UIResultListItem{Id = 1, Name = string.Format("{0} {1} {2}",_resSvc.GetUIString("CombsEnvelopes"), _resSvc.GetUIString("Max"), _resSvc.GetUIString("RValue")), Type = (int)ResultTypes.Reactions},
                new UIResultListItem{Id = 0, Name = string.Format("{0} {1} {2}",_resSvc.GetUIString("CombsEnvelopes"), _resSvc.GetUIString("Min"), _resSvc.GetUIString("RValue")), Type = (int)ResultTypes.AxialForces}
            }
            ;
        }

        /// <summary>
        /// Same three modes, applied by GetAxialsResults to the axial force of ULS combinations.
        /// </summary>
        private List<UIResultListItem> getAxialViews()
        {
            List<UIResultListItem> lst = new List<UIResultListItem>();
            lst.Add(new UIResultListItem { Id = 0, Name = string.Format("{0} {1} +/- {2} |{3}|", _resSvc.GetUIString("ULS"), _resSvc.GetUIString("CombsEnvelopes"), _resSvc.GetUIString("Max"), _resSvc.GetUIString("NValue")), Type = (int)ResultTypes.Deflections });
            lst.Add(new UIResultListItem { Id = 1, Name = string.Format("{0} {1} {2} {3}", _resSvc.GetUIString("ULS"), _resSvc.GetUIString("CombsEnvelopes"), _resSvc.GetUIString("Max"), _resSvc.GetUIString("NValue")), Type = (int)ResultTypes.Reactions });
            lst.Add(new UIResultListItem { Id = 0, Name = string.Format("{0} {1} {2} {3}", _resSvc.GetUIString("ULS"), _resSvc.GetUIString("CombsEnvelopes"), _resSvc.GetUIString("Min"), _resSvc.GetUIString("NValue")), Type = (int)ResultTypes.AxialForces });

            return lst;
        }

        /// <summary>
        /// Single unnamed view; GetSLSResults takes no view, so none of its fields are read there.
        /// </summary>
        private List<UIResultListItem> getSLSlViews()
        {
            return new List<UIResultListItem>()
            {
                new UIResultListItem{Id = 0, Name = string.Empty, Type = (int)ResultTypes.Deflections}
            }
            ;
        }

        /// <summary>
        /// Single view for ULS verification; its Type is the literal 0, and GetULSResults reads
        /// only its Id, and only in by-load mode.
        /// </summary>
        private List<UIResultListItem> getULSlViews()
        {
            return new List<UIResultListItem>()
            {
                new UIResultListItem{Id = 0, Name =  _resSvc.GetUIString("CriticalCriterium"), Type = 0}
            }
            ;

        }

        /// <summary>
        /// By-load views: optional primitive load sets followed by one view per kept combination.
        /// Primitive views carry Type Deflections and an Id that the results methods use as an
        /// index into RECNUML. Combination views carry Type Reactions and the combination Id, which
        /// the results methods match against Combination.Id.
        /// </summary>
        private List<UIResultListItem> getByLoadViews(List<Combination> combs, bool Primitives, bool ULS, bool SLS)
        {
            List<UIResultListItem> lst = new List<UIResultListItem>();
            // Permanent is always offered here; each other primitive appears only if some
            // combination's FactorsName contains its letter, e.g. a W adds Wind. Ids are fixed at
            // 0 to 3, so a missing Imposed leaves a gap rather than shifting Wind to Id 1.
            if (Primitives)
            {
                lst.Add(new UIResultListItem { Id = 0, Name = _resSvc.GetUIString("Permanent"), Type = (int)ResultTypes.Deflections });
                if (combs.Any(i => i.FactorsName.Contains("Q")))
                {
                    lst.Add(new UIResultListItem { Id = 1, Name = _resSvc.GetUIString("Imposed"), Type = (int)ResultTypes.Deflections });
                }
                if (combs.Any(i => i.FactorsName.Contains("W")))
                {
                    lst.Add(new UIResultListItem { Id = 2, Name = _resSvc.GetUIString("Wind"), Type = (int)ResultTypes.Deflections });
                }
                if (combs.Any(i => i.FactorsName.Contains("S")))
                {
                    lst.Add(new UIResultListItem { Id = 3, Name = _resSvc.GetUIString("Snow"), Type = (int)ResultTypes.Deflections });
                }
            }
            foreach (Combination item in combs)
            {
                // A combination is dropped only when it is ULS with the ULS flag false, or SLS
                // with the SLS flag false; any other type always passes. With ULS false and SLS
                // true, an SLS combination is listed and a ULS one is skipped.
                if ((ULS || !item.Type.Equals(Defaults.ST_COMB_ULS)) && (SLS || !item.Type.Equals(Defaults.ST_COMB_SLS)))
                {
                    lst.Add(new UIResultListItem { Id = item.Id, Name = _resSvc.GetLocalizedLoadingCaseName(item.Name,true) , Type = (int)ResultTypes.Reactions });
                }
            }
            return lst;
        }

        /// <summary>
        /// Changes the mode without rebuilding views; each results method reads the new value on
        /// its next call.
        /// </summary>
        public void SetByLoad(bool isByLoad)
        {
            m_ByLoad = isByLoad;
        }

        public bool GetByLoad()
        {
            return m_ByLoad;
        }

        /// <summary>
        /// Sums section area times member length times density over chord and bracing beams. Area
        /// comes from the I-section attribute Ax, falling back to the L-section attribute A when
        /// the first lookup returns a negative value. A beam adds nothing if its area is still
        /// negative or either end node is not found.
        /// </summary>
        public double CalculateWeigth(TP_Models.Structural.Structure model)
        {
            double w = 0,wu = 0, l = 0;
            TP_Models.Sections.SectionFamily uSec;
            string wSecAttr = SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax];
            string wLSecAttr = SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A];

            try
            {
                foreach (Beam beam in model.Beams)
                {
                    // The family only supplies the Type passed to the lookup; the section itself
                    // is the beam's own. Other member types hit continue, which moves the foreach
                    // on to the next beam.
                    switch (beam.Type)
                    {
                        case TP_Common.Enums.AppTypes.MemberType.UPPER_CHORD:
                            uSec = model.UpperSec;
                            break;
                        case TP_Common.Enums.AppTypes.MemberType.BRACING:
                            uSec = model.BracingSec;
                            break;
                        case TP_Common.Enums.AppTypes.MemberType.LOWER_CHORD:
                            uSec = model.LowerSec;
                            break;
                        default:
                            continue;
                    }
                    
                    wu = _secSvc.GetSecAttribute(beam.Section, wSecAttr, 0, uSec.Type);
                    wu = wu < 0 ? _secSvc.GetSecAttribute(beam.Section, wLSecAttr, 0, uSec.Type) : wu;
                    
                    if (wu >= 0)
                    {
                        Node n1 = model.GetNode(beam.Start), n2 = model.GetNode(beam.End);
                        if (n1 != null && n2 != null)
                        {
                            l = MathLib.Geom.Geometry.LineLength(n1.X, n1.Y, n2.X, n2.Y);                            
                            // Worked example: area 1000, length 2 and rho 7850 give 1000 / 1000000
                            // * 2 * 7850 = 15.7 added to the total.
                            w += ((wu / 1000000) * (l) * model.SteelMaterial.rho);
                        }
                    }
                }
            }
            catch
            {
                // Any exception, such as a null section family or material, yields 0 instead of a
                // partial sum.
                return 0;
            }            
            // Rounds to three decimals by formatting and parsing back, e.g. 15.70049 becomes 15.7;
            // both steps use the current culture.
            return double.Parse(w.ToString("#.000"));
        }
        #endregion

        #region Results
        /// <summary>
        /// Ids run 0 to 4; GetCategoryViews switches on the Type of whichever item is passed back.
        /// </summary>
        public List<UIResultListItem> GetResultCategories()
        {
            return new List<UIResultListItem>()
            {
                new UIResultListItem { Id = 0, Name = _resSvc.GetUIString("Deflections"), Type = (int)ResultTypes.Deflections },
                new UIResultListItem { Id = 1, Name = _resSvc.GetUIString("Reactions"), Type = (int)ResultTypes.Reactions },
                new UIResultListItem { Id = 2, Name = _resSvc.GetUIString("Axial"), Type = (int)ResultTypes.AxialForces },
                new UIResultListItem { Id = 3, Name = string.Format("{0} {1}", _resSvc.GetUIString("SLS"), _resSvc.GetUIString("Verification")), Type = (int)ResultTypes.SLS },
                new UIResultListItem { Id = 4, Name = string.Format("{0} {1}", _resSvc.GetUIString("ULS"), _resSvc.GetUIString("Verification")), Type = (int)ResultTypes.ULS },
            };
        }

        /// <summary>
        /// Stores ByLoad and the category for the later results calls, then returns that category's
        /// views. SLS verification never uses by-load views; every other category does when ByLoad
        /// is true.
        /// </summary>
        public List<UIResultListItem> GetCategoryViews(UIResultListItem category, bool ByLoad, List<Combination> combs)
        {
            m_ByLoad = ByLoad;
            m_Category = category;
            if ((m_ByLoad) && (m_Category.Type != (int)ResultTypes.SLS))
            {
                // The three flags go by position into the Primitives, ULS and SLS parameters.
                // Traced: Deflections gives primitives and SLS combinations but no ULS ones.
                // Reactions and Axial give primitives and both kinds. ULS gives no primitives, ULS
                // combinations, and no SLS ones.
                bool ULN = !(m_Category.Type == (int)ResultTypes.ULS);
                bool prims = m_Category.Type != (int)ResultTypes.Deflections;
                bool sls = !(m_Category.Type == (int)ResultTypes.ULS);
                return getByLoadViews(combs, ULN, prims, sls);
            }
            switch ((ResultTypes)m_Category.Type)
            {
                case ResultTypes.Deflections:
                    return getDeflectionViews();
                case ResultTypes.Reactions:
                    return getReactionViews();
                case ResultTypes.AxialForces:
                    return getAxialViews();
                case ResultTypes.SLS:
                    return getSLSlViews();
                case ResultTypes.ULS:
                    return getULSlViews();
                default:
                    // Unknown category types give null rather than an empty list.
                    return null;
            }
        }

        /// <summary>
        /// Builds one row per node from index 1 (DX) and index 2 (W) of each result vector. Each
        /// row keeps the raw values in the _Orig fields and values rounded to three places under
        /// the AMDigitRule setting. Returns null for null results or on any exception, and an empty
        /// list when no non-ULS combination is selected.
        /// </summary>
        public List<UIDeflectionResItem> GetDeflectionResults(TP_Models.Results.SolveResults res, UIResultListItem view)
        {
            try
            {
                if (res == null)
                {
                    return null;
                }
                bool isHigher = true;
                List<UIDeflectionResItem> lst = new List<UIDeflectionResItem>();

                // By-load primitive view: rows come straight from RECNUML[view.Id] with no
                // comparison. Node numbers are parsed from labels such as N12, giving 12; a label
                // that does not parse throws, and the method returns null.
                if ((m_ByLoad) && (view.Type == (int)ResultTypes.Deflections))
                {
                    foreach (var item in res.RECNUML[view.Id].RecNumn)
                    {
                        lst.Add(new UIDeflectionResItem
                        {
                            Id = lst.Count + 1,
                            Node = int.Parse(item.INOD.Replace("N", string.Empty)),
                            DX_Orig = item.V[1],
                            W_Orig = item.V[2],
                            DX = MathLib.Tools.Units.GetOutAccDouble(item.V[1], Properties.Settings.Default.AMDigitRule, 3),
                            W = MathLib.Tools.Units.GetOutAccDouble(item.V[2], Properties.Settings.Default.AMDigitRule, 3),
                            LoadingCase = _resSvc.GetLocalizedLoadingCaseName(view.Name, true),
                        });
                    }
                    return lst;
                }

                // Outside by-load mode every combination is a candidate. In by-load mode only the
                // one whose Id matches the view is used, so the envelope reduces to that
                // combination.
                IEnumerable<Combination> combs = res.Combinations;
                if (m_ByLoad)
                {
                    combs = res.Combinations.Where(i => i.Id == view.Id);
                }

                foreach (Combination item in combs)
                {
                    // ULS combinations never contribute to deflection rows.
                    if (!item.Type.Equals(Defaults.ST_COMB_ULS))
                    {
                        // The first kept combination seeds the list in its own Disps order; later
                        // combinations only update existing rows.
                        if (lst.Count == 0)
                        {
                            foreach (var disp in item.Disps)
                            {
                                lst.Add(new UIDeflectionResItem
                                {
                                    Id = lst.Count + 1,
                                    Node = disp.NodeId,
                                    DX_Orig = disp.Results[1],
                                    W_Orig = disp.Results[2],
                                    DX = MathLib.Tools.Units.GetOutAccDouble(disp.Results[1], Properties.Settings.Default.AMDigitRule, 3),
                                    W = MathLib.Tools.Units.GetOutAccDouble(disp.Results[2], Properties.Settings.Default.AMDigitRule, 3),
                                    LoadingCase = _resSvc.GetLocalizedLoadingCaseName(item.Name, true)
                                });
                            }
                        }
                        else
                        {
                            foreach (var disp in item.Disps)
                            {
                                // Reset for each displacement; true means this combination is more
                                // extreme in the view's direction, including the smallest-value
                                // mode.
                                isHigher = false;
                                if (view.Type == (int)ResultTypes.Deflections)
                                {
                                    // Rows are addressed by NodeId - 1, so the seed must list
                                    // nodes 1, 2, 3 and so on in order; an Id outside the list
                                    // throws and the method returns null. Example in this mode:
                                    // with a stored W of -3, a new 2 leaves -3 in place, while a
                                    // new -4 replaces it.
                                    if (Math.Abs(disp.Results[2]) > Math.Abs(lst[disp.NodeId - 1].W_Orig))
                                    {
                                        isHigher = true;
                                    }
                                }
                                else if (view.Type == (int)ResultTypes.Reactions)
                                {
                                    if (disp.Results[2] > lst[disp.NodeId - 1].W_Orig)
                                    {
                                        isHigher = true;
                                    }
                                }
                                else
                                {
                                    if (disp.Results[2] < lst[disp.NodeId - 1].W_Orig)
                                    {
                                        isHigher = true;
                                    }
                                }
                                if (isHigher)
                                {
                                    // Only W decides a replacement; DX and LoadingCase are copied
                                    // from the same winning combination, not enveloped on their
                                    // own.
                                    lst[disp.NodeId - 1].LoadingCase = _resSvc.GetLocalizedLoadingCaseName(item.Name, true);
                                    lst[disp.NodeId - 1].DX_Orig = disp.Results[1];
                                    lst[disp.NodeId - 1].W_Orig = disp.Results[2];
                                    lst[disp.NodeId - 1].DX = MathLib.Tools.Units.GetOutAccDouble(disp.Results[1], Properties.Settings.Default.AMDigitRule, 3);
                                    lst[disp.NodeId - 1].W = MathLib.Tools.Units.GetOutAccDouble(disp.Results[2], Properties.Settings.Default.AMDigitRule, 3);
                                }
                            }
                        }
                    }
                }
                // Rows hold, per node, the extreme W and the combination that produced it.
                return lst;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reactions per node from index 2 of each reaction vector, enveloped the same way as
        /// deflections. Rows are matched by NodeId rather than by position, and ULS combinations
        /// are not excluded.
        /// </summary>
        public List<UIReactionResItem> GetReactionResults(TP_Models.Results.SolveResults res, UIResultListItem view)
        {
            try
            {
                if (res == null)
                {
                    return null;
                }
                bool isHigher = true;
                int idx = -1;
                List<UIReactionResItem> lst = new List<UIReactionResItem>();

                if ((m_ByLoad) && (view.Type == (int)ResultTypes.Deflections))
                {
                    // Primitive reactions come from RecNumsp and REAC[2]. R_Orig is not filled on
                    // this path because no comparison follows.
                    foreach (var item in res.RECNUML[view.Id].RecNumsp)
                    {
                        lst.Add(new UIReactionResItem
                        {
                            Id = lst.Count + 1,
                            Node = int.Parse(item.INOD.Replace("N", string.Empty)),
                            R = MathLib.Tools.Units.GetOutAccDouble(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.KN, item.REAC[2], MathLib.Tools.Units.Types.KN), Properties.Settings.Default.AMDigitRule, 3),
                            LoadingCase = _resSvc.GetLocalizedLoadingCaseName(view.Name, true)
                        });
                    }
                    return lst;
                }

                IEnumerable<Combination> combs = res.Combinations;
                if (m_ByLoad)
                {
                    combs = res.Combinations.Where(i => i.Id == view.Id);
                }

                foreach (Combination item in combs)
                {
                    if (lst.Count == 0)
                    {
                        foreach (var rec in item.Reactions)
                        {
                            // ConvertTo is called with KN as both units, and the result is rounded
                            // to three places.
                            lst.Add(new UIReactionResItem
                            {
                                Id = lst.Count + 1,
                                Node = rec.NodeId,
                                R_Orig = rec.Results[2],
                                R = MathLib.Tools.Units.GetOutAccDouble(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.KN, rec.Results[2], MathLib.Tools.Units.Types.KN), Properties.Settings.Default.AMDigitRule, 3),
                                LoadingCase = _resSvc.GetLocalizedLoadingCaseName(item.Name, true)
                            });
                        }
                    }
                    else
                    {
                        foreach (var rec in item.Reactions)
                        {
                            isHigher = false;
                            // FindIndex returns -1 for a node absent from the seed combination;
                            // indexing with it throws, and the method returns null.
                            idx = lst.FindIndex(i => i.Node == rec.NodeId);
                            if (view.Type == (int)ResultTypes.Deflections)
                            {
                                if (Math.Abs(rec.Results[2]) > Math.Abs(lst[idx].R_Orig))
                                {
                                    isHigher = true;
                                }
                            }
                            else if (view.Type == (int)ResultTypes.Reactions)
                            {
                                // Largest signed value: a stored -5 and a new 2 give 2. The final
                                // branch keeps the smallest, so -5 would stay.
                                if (rec.Results[2] > lst[idx].R_Orig)
                                {
                                    isHigher = true;
                                }
                            }
                            else
                            {
                                if (rec.Results[2] < lst[idx].R_Orig)
                                {
                                    isHigher = true;
                                }
                            }
                            if (isHigher)
                            {
                                lst[idx].LoadingCase = _resSvc.GetLocalizedLoadingCaseName(item.Name, true);
                                lst[idx].R_Orig = rec.Results[2];
                                lst[idx].R = MathLib.Tools.Units.GetOutAccDouble(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.KN, rec.Results[2], MathLib.Tools.Units.Types.KN), Properties.Settings.Default.AMDigitRule, 3);
                            }
                        }
                    }
                }
                return lst;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Axial force per beam from index 1 of each effort vector. Beam names come from
        /// beams[BeamId - 1], so the list must hold beam Id n at position n - 1.
        /// </summary>
        public List<UIAxialResItem> GetAxialsResults(List<Beam> beams, TP_Models.Results.SolveResults res, UIResultListItem view)
        {
            try
            {
                if (res == null)
                {
                    return null;
                }
                bool isHigher = true;
                int idx = -1;
                List<UIAxialResItem> lst = new List<UIAxialResItem>();

                if ((m_ByLoad) && (view.Type == (int)ResultTypes.Deflections))
                {
                    // Primitive efforts come from RecNumbe, keyed by JBR, with the force at
                    // EFFORE[1].
                    foreach (var item in res.RECNUML[view.Id].RecNumbe)
                    {
                        lst.Add(new UIAxialResItem
                        {
                            Id = lst.Count + 1,
                            BeamId = item.JBR,
                            Beam = beams[item.JBR - 1].FullName,
                            N = MathLib.Tools.Units.GetOutAccDouble(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.KN, item.EFFORE[1], MathLib.Tools.Units.Types.KN), Properties.Settings.Default.AMDigitRule, 3),
                            LoadingCase = _resSvc.GetLocalizedLoadingCaseName(view.Name,true)
                        });
                    }
                    return lst;
                }

                // Envelopes use only ULS combinations. In by-load mode the Id filter replaces this
                // one, so a combination of any type can be shown.
                IEnumerable<Combination> combs = res.Combinations.Where(i => i.Type.Equals(Defaults.ST_COMB_ULS));
                if (m_ByLoad)
                {
                    combs = res.Combinations.Where(i => i.Id == view.Id);
                }

                foreach (Combination item in combs)
                {
                    if (lst.Count == 0)
                    {
                        foreach (var eff in item.Efforts)
                        {
                            lst.Add(new UIAxialResItem
                            {
                                Id = lst.Count + 1,
                                BeamId = eff.BeamId,
                                Beam = beams[eff.BeamId - 1].FullName,
                                N_Orig = eff.Results[1],
                                N = MathLib.Tools.Units.GetOutAccDouble(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.KN, eff.Results[1], MathLib.Tools.Units.Types.KN), Properties.Settings.Default.AMDigitRule, 3),
                                LoadingCase = _resSvc.GetLocalizedLoadingCaseName(item.Name, true),
                            });
                        }
                    }
                    else
                    {
                        foreach (var rec in item.Efforts)
                        {
                            isHigher = false;
                            // Rows are matched by BeamId; a beam missing from the seed gives -1,
                            // an exception, and a null result.
                            idx = lst.FindIndex(i => i.BeamId == rec.BeamId);
                            if (view.Type == (int)ResultTypes.Deflections)
                            {
                                if (Math.Abs(rec.Results[1]) > Math.Abs(lst[idx].N_Orig))
                                {
                                    isHigher = true;
                                }
                            }
                            else if (view.Type == (int)ResultTypes.Reactions)
                            {
                                if (rec.Results[1] > lst[idx].N_Orig)
                                {
                                    isHigher = true;
                                }
                            }
                            else
                            {
                                if (rec.Results[1] < lst[idx].N_Orig)
                                {
                                    isHigher = true;
                                }
                            }
                            if (isHigher)
                            {
                                lst[idx].LoadingCase = _resSvc.GetLocalizedLoadingCaseName(item.Name, true);
                                lst[idx].N_Orig = rec.Results[1];
                                lst[idx].N = MathLib.Tools.Units.GetOutAccDouble(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.KN, rec.Results[1], MathLib.Tools.Units.Types.KN), Properties.Settings.Default.AMDigitRule, 3);
                            }
                        }
                    }
                }
                // An empty list here means no ULS combination existed, or none matched the by-load
                // Id.
                return lst;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds one row per non-ULS combination. W is its largest absolute W over all nodes; W3
        /// is the largest absolute difference between a node's W and that node's W in primitive set
        /// RECNUML[0]. After MathLib unit conversion, W is checked against ModelLength / N1 and W3
        /// against ModelLength / N2, and the row fails if either check fails.
        /// </summary>
        public List<UISLSResItem> GetSLSResults(TP_Models.Results.SolveResults res, double ModelLength, double N1, double N2)
        {
            try
            {
                if (res == null)
                {
                    return null;
                }
                UISLSResItem row;
                List<UISLSResItem> lst = new List<UISLSResItem>();
                // Both flags start true and are recomputed each time the matching maximum moves.
                bool isL1 = true, isL3 = true;

                foreach (Combination item in res.Combinations)
                {
                    if (!item.Type.Equals(Defaults.ST_COMB_ULS))
                    {
                        row = new UISLSResItem { Id = lst.Count + 1, LoadingCase = _resSvc.GetLocalizedLoadingCaseName(item.Name, true) };
                        foreach (var disp in item.Disps)
                        {
                            if (Math.Abs(disp.Results[2]) > Math.Abs(row.W_Orig))
                            {
                                row.W_Orig = disp.Results[2];
                                // Example: ModelLength 12000 and N1 300 give a limit of 40; a
                                // converted W of -35 passes, since 35 <= 40.
                                isL1 = Math.Abs(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.MM, row.W_Orig, MathLib.Tools.Units.Types.M)) <= (ModelLength / N1);
                                row.W = MathLib.Tools.Units.GetOutAccDouble(row.W_Orig, Properties.Settings.Default.AMDigitRule, 3);
                            }
                            // RecNumn is indexed by NodeId - 1, so set 0 must list nodes in Id
                            // order; it is the set shown under the Permanent by-load view.
                            // Example: W -12 with a set-0 W of -8 gives W3 -4.
                            if (Math.Abs(disp.Results[2] - res.RECNUML[0].RecNumn[disp.NodeId - 1].V[2]) > Math.Abs(row.W3_Orig))
                            {
                                row.W3_Orig = disp.Results[2] - res.RECNUML[0].RecNumn[disp.NodeId - 1].V[2];
                                isL3 = Math.Abs(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.MM, row.W3_Orig, MathLib.Tools.Units.Types.M)) <= (ModelLength / N2);
                                row.W3 = MathLib.Tools.Units.GetOutAccDouble(row.W3_Orig, Properties.Settings.Default.AMDigitRule, 3);
                            }
                        }
                        // Failed unless both limit checks hold; the Yes and No texts mirror the
                        // two flags.
                        row.Failed = !(isL1 && isL3);
                        row.WLN1 = isL1 ? _resSvc.GetUIString("Yes") : _resSvc.GetUIString("No");
                        row.W3LN2 = isL3 ? _resSvc.GetUIString("Yes") : _resSvc.GetUIString("No");
                        lst.Add(row);
                    }
                }
                return lst;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds one row per physical member with its governing section criterion and, when the
        /// governing section check selects compression, a member criterion from in-plane and
        /// out-of-plane results. A row fails when the larger criterion exceeds 1. If any First call
        /// finds no match (a combination, a beam or a section check), it throws and the whole list
        /// becomes null.
        /// </summary>
        public List<UIULSResItem> GetULSResults(List<Beam> beams, TP_Models.Results.SolveResults res, UIResultListItem view)
        {
            List<UIULSResItem> lst = new List<UIULSResItem>();
            Combination comb = null;
            try
            {
                if (res == null)
                {
                    return null;
                }
                if (m_ByLoad)
                {
                    // In by-load mode every member is read at this one combination.
                    comb = res.Combinations.First(i => i.Id == view.Id);
                }
                foreach (TP_Models.Results.PhysicalMembers.PhMember phMember in res.MemberChecks)
                {
                    UIULSResItem row = new UIULSResItem();
                    row.Id = lst.Count + 1;
                    row.PhMemberId = phMember.Id;
                    row.Beams = new List<int>(phMember.Beams);
                    // The label runs from the Start of the member's first beam to the End of its
                    // last beam.
                    row.PhMember = string.Format("{0} - {1}",
                        beams.First(b => b.Id == phMember.Beams.First()).Start,
                        beams.Last(b => b.Id == phMember.Beams.Last()).End);
                    // Section name and class shown are those of the first beam.
                    TP_Models.Sections.Section a = beams.First(b => b.Id == phMember.Beams.First()).Section;
                    row.Section = a.Name;

                    //Check made to section member
                    SectionResult chk = res.SectionChecks.Join(phMember.Beams, firstItem => firstItem.BeamId, secondItem => secondItem, (firstItem, secondItem) => firstItem).OrderByDescending(s => s.MaxCriterion).First();
                    // chk is the section check with the highest MaxCriterion among the member's
                    // beams, joined on BeamId. Type > 0 selects the Compression list and the
                    // member check; other values select the Tension list and leave MemberCheck
                    // without a value.
                    if (m_ByLoad)
                    {
                        if (chk.Type > 0)
                        {
                            row.SectionCheck = chk.Compression.First(c => c.CombinationId == comb.Id).Criterion;
                            row.MemberCheck = phMember.ResultsInPlane.First(i => i.CombinationId == comb.Id).Criterion;
                            // The member criterion is the larger of the in-plane and out-of-plane
                            // results for that combination.
                            row.MemberCheck = Math.Max((double)row.MemberCheck, phMember.ResultsOutPlane.First(i => i.CombinationId == comb.Id).Criterion);
                        }
                        else
                        {
                            row.SectionCheck = chk.Tension.First(c => c.CombinationId == comb.Id).Criterion;
                        }
                    }
                    else
                    {
                        // mCkCombId remains -1 for tension members, which have no member check.
                        int mCkCombId = -1;
                        row.SectionCheck = chk.MaxCriterion;
                        if (chk.Type > 0)
                        {
                            // The first InPlane and OutPlane entries are taken as governing; on a
                            // tie, out-of-plane wins.
                            if (phMember.InPlane.First().Criterion > phMember.OutPlane.First().Criterion)
                            {
                                row.MemberCheck = phMember.InPlane.First().Criterion;
                                mCkCombId = phMember.InPlane.First().Combination;
                            }
                            else
                            {
                                row.MemberCheck = phMember.OutPlane.First().Criterion;
                                mCkCombId = phMember.OutPlane.First().Combination;
                            }
                        }
                        // When section and member checks come from different combinations, the
                        // member's combination wins only if its criterion is strictly larger.
                        // Example: section 0.80 in combination 3 and member 0.95 in combination 5
                        // pick 5. For a tension member MemberCheck has no value, so the section's
                        // combination is used.
                        if (chk.CombinationId != mCkCombId)
                        {
                            mCkCombId = row.MemberCheck.HasValue ? (row.MemberCheck.Value > row.SectionCheck ? mCkCombId : chk.CombinationId) : chk.CombinationId;
                            comb = res.Combinations.First(c => c.Id == mCkCombId);
                        }
                        // The chosen Id is looked up here; if it names no combination, First
                        // throws and the method returns null.
                        comb = res.Combinations.First(c => c.Id == mCkCombId);
                    }
                    row.LoadingCase = _resSvc.GetLocalizedLoadingCaseName(comb.Name, true);
                    // The section class is shown only when a member check exists; otherwise the
                    // class column shows the localized Tension label.
                    if (row.MemberCheck.HasValue)
                    {
                        row.Class = a.Class;
                        row.ClassName = a.Class.ToString();
                    }
                    else
                    {
                        row.ClassName = _resSvc.GetUIString("Tension");
                    }
                    // Criteria are rounded to three places with the digit-rule flag false,
                    // whatever the AMDigitRule setting is.
                    row.SectionCheck = MathLib.Tools.Units.GetOutAccDouble(row.SectionCheck, false, 3);
                    if (row.MemberCheck.HasValue)
                    {
                        row.MemberCheck = MathLib.Tools.Units.GetOutAccDouble(row.MemberCheck.Value, false, 3);
                        row.MemberCheckValue = row.MemberCheck.Value.ToString();
                    }
                    else
                    {
                        row.MemberCheckValue = "-";
                    }
                    // Without a member check, -1 takes part, so MaxValue is the section criterion.
                    // Example: 0.92 and 1.04 give 1.04, which fails; exactly 1 passes.
                    row.MaxValue = Math.Max(row.SectionCheck, row.MemberCheck.HasValue ? row.MemberCheck.Value : -1);
                    row.Failed = row.MaxValue > 1;
                    lst.Add(row);
                }
                return lst;
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
