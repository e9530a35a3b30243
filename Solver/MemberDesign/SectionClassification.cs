using System;
using System.Collections.Generic;
using System.Linq;
using TP_Models.Sections;
using TP_Models.Structural;
using TP_Models.Results.Sections;
using TP_Common.Section;
using TP_Common.Enums;
using static TP_Common.Enums.AppTypes;
using TP_Services.Sections;
using TP_Models.Loads;
using TP_Common;
using Solver.Shared;

namespace Solver.MemberDesign
{
    /// <summary>
    /// Class to check the sections of the structure elements under the European standards.
    /// </summary>
    class SectionClassification
    {
        /// <summary>
        /// Sections Service
        /// </summary>
        private ISectionsService m_secSvc;

        /// <summary>
        /// Defines if the maximum calculated SectionRatio is greater than 1, allowing the expansion of the member.
        /// </summary>
        public bool RatioG1 { get; private set; }

        /// <summary>
        /// Section results per beam.
        /// </summary>
        public List<SectionResult> SectionResults { get; private set; }

        /// <summary>
        /// Safety factors locator.
        /// </summary>
        private SafetyFactorsLocator m_FactorLocator;

        /// <summary>
        /// Returns a section classification object.
        /// </summary>
        public SectionClassification(ISectionsService _secSvc, SafetyFactorsLocator locator)
        {
            // Every geometry and strength lookup goes through the sections service, and the
            // partial factors gM0 and gM2 come from the locator.
            m_secSvc = _secSvc;
            m_FactorLocator = locator;
        }
        
        /// <summary>
        /// Private function for sections under axial compression.
        /// </summary>
        /// <param name="A">Area to resist compression effects.</param>
        /// <param name="fy">Yield strength.</param>
        /// <param name="gM0">Partial safety factor.</param>
        /// <param name="Ned">Compression effort.</param>
        /// <param name="Criterion">Section efficiency.</param>
        /// <param name="NcRd">Compression design resistance.</param>
        private void sectionInCompression(double A, double fy, double gM0, double Ned, out double Criterion, out double NcRd)
        {
            // Resistance is area times yield strength over gM0, and a zero factor gives zero.
            // Example: A = 1000, fy = 355, gM0 = 1.0 gives NcRd = 355000.
            NcRd = gM0 == 0 ? 0 : A * fy / gM0;
            // The sign of Ned is dropped, so the criterion is a utilisation. Ned = 177500 against
            // NcRd = 355000 gives 0.5.
            Criterion = Math.Abs(Ned) / NcRd;
        }

        /// <summary>
        /// Private function for sections under axial tension.
        /// </summary>
        /// <param name="A">Gross area.</param>
        /// <param name="Anet">Net area.</param>
        /// <param name="fy">Yield strength.</param>
        /// <param name="fu">Ultimate strength.</param>
        /// <param name="gM0">Partial safety factor.</param>
        /// <param name="gM2">Partial safety factor.</param>
        /// <param name="Ned">Tension effort.</param>
        /// <param name="Criterion">Section efficiency.</param>
        /// <param name="NplRd">Plastic area design resistance.</param>
        /// <param name="NuRd">Ultimate area design resistance.</param>
        private void sectionInTension(double A, double Anet, double fy, double fu, double gM0, double gM2, double Ned, out double Criterion, out double NplRd, out double NuRd)
        {
            // This is the plastic resistance of the gross area, as in compression. NuRd stays 0
            // unless the net area is smaller than the gross area.
            NplRd = gM0 == 0 ? 0 : A * fy / gM0;
            NuRd = 0;

            double Denominator = NplRd;
            // The net-section check runs only when the net area is reduced; otherwise the gross
            // plastic resistance alone is the denominator.
            if (Anet < A)
            {
                // Ultimate net-section resistance is 0.9·Anet·fu/gM2. Example: Anet = 850, fu =
                // 510, gM2 = 1.25 gives NuRd = 312120, which is below NplRd = 355000 (A = 1000, fy
                // = 355, gM0 = 1.0), so it governs.
                NuRd = gM0 == 0 ? 0 : 0.9 * Anet * fu / gM2;
                Denominator = Math.Min(NplRd, NuRd);
            }

            // With Ned = -200000 and a denominator of 312120, the criterion is about 0.64.
            Criterion = Math.Abs(Ned) / Denominator;
        }

        /// <summary>
        /// Private function for the classification of circular sections.
        /// </summary>
        private void circularClass(double d, double tw, double e, out int secClass, out double ratio)
        {
            // Class 1 is the default and is kept whenever the ratio is at or below the first
            // limit.
            secClass = 1;
            ratio = d / tw;

            // Tube limits scale with e squared rather than e. For fy = 355, e² ≈ 0.662, so class 2
            // starts above about 33.1.
            double DoDivT2 = e * e;
            if (ratio > 50.0 * DoDivT2 && ratio <= 70.0 * DoDivT2)
            {
                secClass = 2;
            }
            else if (ratio > 70.0 * DoDivT2 && ratio <= 90.0 * DoDivT2)
            {
                secClass = 3;
            }
            else if (ratio > 90.0 * DoDivT2)
            {
                secClass = 4;
            }
        }

        /// <summary>
        /// Private function for the classification of flanges.
        /// </summary>
        private void flangeClass(double c, double tf, double e, out int secClass, out double ratio)
        {
            // Each band is open below and closed above, so a ratio exactly on a limit stays in the
            // lower class. With e = 1, c/tf = 10 is class 2 and 10.01 is class 3.
            secClass = 1;
            ratio = c / tf;
            if (ratio > 9.0 * e && ratio <= 10.0 * e)
            {
                secClass = 2;
            }
            else if (ratio > 10.0 * e && ratio <= 14.0 * e)
            {
                secClass = 3;
            }
            else if (ratio > 14.0 * e)
            {
                secClass = 4;
            }
        }

        /// <summary>
        /// Private function for the classification of webs.
        /// </summary>
        private void webClass(double d, double tw, double e, out int secClass, out double ratio)
        {
            // For fy = 355, e ≈ 0.814, so the limits are about 26.9, 30.9 and 34.2. A d/tw of 30
            // falls in class 2.
            secClass = 1;
            ratio = d / tw;
            if (ratio > 33.0 * e && ratio <= 38.0 * e)
            {
                secClass = 2;
            }
            else if (ratio > 38.0 * e && ratio <= 42.0 * e)
            {
                secClass = 3;
            }
            else if (ratio > 42.0 * e)
            {
                secClass = 4;
            }
        }

        /// <summary>
        /// Private call of functions to resolve the section classification for the given input section and type.
        /// </summary>
        private Classification ClassifySection(Section sec, double fy, SectionTypes secType, MemberType beamType)
        {
            try
            {
                // e is computed once and scales every limit. fy = 235 gives e = 1, and higher
                // strengths give smaller limits.
                double e = Math.Sqrt(235 / fy);
                double ratio = 0;
                int tmpClass = 1;

                switch (secType)
                {
                    case SectionTypes.I:
                        double d = m_secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.d], 0, secType);
                        double tw = m_secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.tw], 0, secType);
                        double tf = m_secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.tf], 0, secType);
                        double b = m_secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.b], 0, secType);
                        double r = m_secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.r], 0, secType);

                        if (d < 0 || tw < 0 || tf < 0 || b < 0 || r < 0)
                        {
                            return null;
                        }

                        // c is the flange outstand past the web and root radius. Example: b = 200,
                        // tw = 8, r = 18 gives c = 100 - 4 - 18 = 78.
                        double c = b / 2 - tw / 2 - r;

                        Classification classifier = new Classification() { Cf = c };
                        // The web is checked with its depth d as the compressed width, stored
                        // alongside the flange result.
                        webClass(d, tw, e, out tmpClass, out ratio);
                        classifier.WebClass = tmpClass;
                        classifier.WebCriterion = ratio;

                        flangeClass(c, tf, e, out tmpClass, out ratio);
                        classifier.FlangeClass = tmpClass;
                        classifier.FlangeCriterion = ratio;

                        return classifier;
                    case SectionTypes.DOUBLE_L:
                        // Both angle legs share a single thickness t and root radius r1.
                        double d2 = m_secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.H], 0, secType);
                        double tw2 = m_secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.t], 0, secType);
                        double b2 = m_secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.b], 0, secType);
                        double r2 = m_secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.r1], 0, secType);

                        if (d2 < 0 || tw2 < 0 || r2 < 0)
                        {
                            return null;
                        }

                        // A negative leg width falls back to the leg height, so the two legs are
                        // treated as equal.
                        if (b2 < 0)
                        {
                            b2 = d2;
                        }

                        // Each leg's outstand is its length less the thickness and root radius.
                        // For example, H = 100, t = 10, r1 = 12 gives cw = 78.
                        double cw = d2 - tw2 - r2;
                        double cf = b2 - tw2 - r2;

                        Classification classifier2 = new Classification()
                        {
                            Cf = cf,
                            Cw = cw
                        };

                        // Both legs use the outstand (flange) limits. The height leg's result goes
                        // into the web fields and the width leg's into the flange fields.
                        flangeClass(cw, tw2, e, out tmpClass, out ratio);
                        classifier2.WebClass = tmpClass;
                        classifier2.WebCriterion = ratio;

                        flangeClass(cf, tw2, e, out tmpClass, out ratio);
                        classifier2.FlangeClass = tmpClass;
                        classifier2.FlangeCriterion = ratio;

                        return classifier2;

                    //Other sections do not have the need for classification
                    default:
                        return null;
                }
            }
            catch
            {
                // An exception from the service also yields null, so the caller treats it like a
                // failed attribute read.
                return null;
            }
        }

        /// <summary>
        /// Private call of sub functions to retrieve the steel yield strength of a section according to AnaSis API
        /// (including thickness effects).
        /// </summary>
        private double GetSectionSteel(Section Sec, int S, string Grade, string Curve, string Label, SectionTypes secType, bool GetFy = true)
        {
            try
            {
                // The governing thickness is found first because it is passed to the strength
                // lookup.
                double t = 0;
                switch (secType)
                {
                    case SectionTypes.I:
                        double tw = m_secSvc.GetSecAttribute(Sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.tw], 0, secType);
                        double tf = m_secSvc.GetSecAttribute(Sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.tf], 0, secType);
                        t = Math.Max(tw, tf);
                        break;
                    case SectionTypes.DOUBLE_L:
                    case SectionTypes.CIRCULAR:
                    case SectionTypes.CHS:
                        // Angles and tubes all read their wall thickness under the angle attribute
                        // name t.
                        t = m_secSvc.GetSecAttribute(Sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.t], 0, secType);
                        break;
                    default:
                        // -1 signals failure. RunClassification aborts the run when fy comes back
                        // negative.
                        return -1;
                }

                if (t < 0)
                {
                    return -1;
                }


                // The same thickness serves both lookups, and the flag picks yield strength or
                // ultimate strength.
                if (GetFy)
                {
                    return m_secSvc.GetSectionFy(S, Grade, Curve, Label, t);
                }

                return m_secSvc.GetSectionFu(S, Grade, Curve, Label, t);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Adopted according to Eurocode 3 section classification. Runs the classification for the defined model and combinations.
        /// </summary>
        /// <param name="model">Analysed structure.</param>
        /// <param name="Combinations">List of combinations for the analysed structure.</param>
        public bool RunClassification(Structure model, List<Combination> Combinations)
        {
            try
            {
                // The flag is reset first so that a result from an earlier run cannot carry over.
                RatioG1 = false;

                if (model.Beams == null || model.Beams.Count == 0)
                {
                    return false;
                }

                SectionFamily family = model.UpperSec;
                double Ned = 0;
                double Area = 0;
                double Anet = 0;
                double fy = 0;
                double fu = 0;
                double Criterion = -1;
                double NcRd = 0;
                double NplRd = 0;
                double NuRd = 0;
                int secClass = 1;
                Classification cls = new Classification();
                // A fresh result list is created for each run that passes the empty-model check.
                SectionResults = new List<SectionResult>();

                //For all beams on the model
                foreach (Beam beam in model.Beams)
                {
                    // The member type picks which of the model's three section families supplies
                    // the standard, grade, curve, label, section type and net-area percentage. Any
                    // other member type ends the run with false.
                    switch (beam.Type)
                    {
                        case MemberType.UPPER_CHORD:
                            family = model.UpperSec;
                            break;
                        case MemberType.BRACING:
                            family = model.BracingSec;
                            break;
                        case MemberType.LOWER_CHORD:
                            family = model.LowerSec;
                            break;
                        default:
                            return false;
                    }

                    // fy and fu go through the same thickness-dependent lookup and differ only in
                    // the last flag.
                    fy = GetSectionSteel(beam.Section, family.iStandard, family.Grade, family.Curve, family.Label, family.Type, true);
                    fu = GetSectionSteel(beam.Section, family.iStandard, family.Grade, family.Curve, family.Label, family.Type, false);
                    if (family.Type == SectionTypes.I)
                    {
                        Area = m_secSvc.GetSecAttribute(beam.Section, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax], 0, family.Type);
                    }
                    else
                    {
                        Area = m_secSvc.GetSecAttribute(beam.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A], 0, family.Type);
                    }

                    if (fy < 0)
                    {
                        return false;
                    }

                    cls = ClassifySection(beam.Section, fy, family.Type, beam.Type);
                    if (cls == null)
                    {
                        if (family.Type == SectionTypes.I || family.Type == SectionTypes.DOUBLE_L)
                        {
                            return false;
                        }

                        //Other sections do not have the need for classification
                        cls = new Classification() { WebClass = 1, FlangeClass = 1 };
                    }
                    // The section takes the worse of its two element classes; for example, web 2
                    // and flange 3 give class 3.
                    secClass = Math.Max(cls.WebClass, cls.FlangeClass);

                    if (secClass < 0 || Area < 0)
                    {
                        return false;
                    }

                    // Class, fy and fu are written back onto the beam's section as well as being
                    // reported in the result.
                    beam.Section.Class = secClass;

                    beam.Section.Fy = fy;
                    beam.Section.Fu = fu;

                    SectionResult beamRes = new SectionResult();
                    beamRes.BeamId = beam.Id;
                    beamRes.Classifier = cls.Clone() as Classification;

                    if (secClass == 4)
                    {
                        // Class 4 sections get an effective area, which replaces the gross area in
                        // the compression check below.
                        beamRes.AEffective = AEffective.GetAeff(beam.Section, fy, cls.WebClass, cls.FlangeClass, family.Type, m_secSvc);
                    }

                    foreach (Combination LC in Combinations)
                    {
                        // Serviceability combinations are skipped, so they add no entries.
                        if (!LC.Type.Equals(Defaults.ST_COMB_SLS))
                        {
                            // Efforts are read by position beam.Id - 1. When that entry belongs to
                            // another beam, this combination adds nothing for the beam.
                            int index = beam.Id - 1;
                            if (LC.Efforts[index].BeamId == beamRes.BeamId)
                            {
                                // Results[1] is used as the axial force. Positive values take the
                                // compression branch, and zero or negative values take the tension
                                // branch.
                                Ned = LC.Efforts[index].Results[1] * 1000.0; // kN from the analysis, N in the design
                                if (Ned > 0)
                                {
                                    double Avaliable = Area;
                                    if (secClass == 4)
                                    {
                                        Avaliable = beamRes.AEffective.Aeff;
                                    }

                                    sectionInCompression(Avaliable, fy, m_FactorLocator.Get("gM0"), Ned, out Criterion, out NcRd);

                                    // Only a strictly larger criterion replaces the governing
                                    // combination, so on a tie the earlier combination is kept.
                                    // Type 1 marks compression as governing.
                                    if (Criterion > beamRes.MaxCriterion)
                                    {
                                        beamRes.MaxCriterion = Criterion;
                                        beamRes.CombinationId = LC.Id;
                                        beamRes.CombinationName = LC.Name;
                                        beamRes.Type = 1;
                                    }

                                    beamRes.Compression.Add(new SecCompresion()
                                    {
                                        CombinationId = LC.Id,
                                        Criterion = Criterion,
                                        NcRd = NcRd
                                    });
                                    // A -1 placeholder in the other list keeps Compression and
                                    // Tension at one entry per processed combination, in the same
                                    // order.
                                    beamRes.Tension.Add(new SecTension()
                                    {
                                        CombinationId = LC.Id,
                                        Criterion = -1
                                    });
                                }
                                else
                                {
                                    // family.Anet is a percentage of the gross area. A value of 85
                                    // with Area = 1000 gives Anet = 850, which turns on the
                                    // net-section check.
                                    Anet = Area * family.Anet / 100.0;
                                    sectionInTension(Area, Anet, fy, fu, m_FactorLocator.Get("gM0"), m_FactorLocator.Get("gM2"), Ned, out Criterion, out NplRd, out NuRd);
                                    if (Criterion > beamRes.MaxCriterion)
                                    {
                                        beamRes.MaxCriterion = Criterion;
                                        beamRes.CombinationId = LC.Id;
                                        beamRes.CombinationName = LC.Name;
                                        // Type -1 marks tension as governing.
                                        beamRes.Type = -1;
                                    }

                                    beamRes.Compression.Add(new SecCompresion()
                                    {
                                        CombinationId = LC.Id,
                                        Criterion = -1
                                    });
                                    beamRes.Tension.Add(new SecTension()
                                    {
                                        CombinationId = LC.Id,
                                        Criterion = Criterion,
                                        NplRd = NplRd,
                                        NuRd = NuRd
                                    });
                                }
                            }
                        }
                    }

                    // Once any beam exceeds 1, the flag stays true for the rest of the run.
                    if (!RatioG1)
                    {
                        RatioG1 = beamRes.MaxCriterion > 1;
                    }

                    // Results are added in beam order, which is what the fast path in
                    // GetBeamClassificationRes expects.
                    SectionResults.Add(beamRes);
                }

                // Reaching here means every beam produced a result.
                return true;
            }
            catch
            {
                // Any exception reports false, and results already added for earlier beams stay in
                // SectionResults.
                return false;
            }
        }

        /// <summary>
        /// Gets the section classification result for a given beam number, or null.
        /// </summary>
        public SectionResult GetBeamClassificationRes(int beamId)
        {
            // Returns null before any run, or after a run that added no results.
            if (SectionResults == null || SectionResults.Count == 0)
            {
                return null;
            }

            //assumes order is equal to bar number...
            if (beamId >= 1 && beamId <= SectionResults.Count && SectionResults[beamId - 1].BeamId == beamId)
            {
                // When results follow beam ids 1, 2, 3 and so on, the entry sits at beamId - 1.
                // Otherwise a linear search returns the first match, or null if there is none.
                return SectionResults[beamId - 1];
            }

            //.. but if not, search for it
            return SectionResults.FirstOrDefault(i => i.BeamId == beamId);
        }
    }
}
