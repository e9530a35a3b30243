/*
 * Writes, as Word paragraphs, the detailed checks for one member type: section data and class, the
 * effective-area working of a section, and the in-plane and out-of-plane buckling checks.
 * Create3_2 takes the governing beams from the Max table under the keys "sec", "in" and "out" and
 * looks up each beam's SectionResult. It then calls WriteSecData, WriteSectionClass and WritePlane
 * in that order for each block. WriteEff and WritePlane only format values already stored in the
 * results (AEffective, BucklingChk); apart from unit conversions and one h/b ratio they compute
 * nothing. All text comes from _resSvc.GetRepString and is appended as styled runs to m_Doc
 * between StartParagraph and EndParagraph. CreateChapter4 wraps the chapter build and turns any
 * exception into a false return.
 */
using System;
using System.Linq;
using TP_Common.Enums;
using TP_Models;
using TP_Models.Sections;
using TP_Models.Results.Sections;
using TP_Models.Results.Buckling;
using TP_Models.Structural;
using TP_Models.Results.PhysicalMembers;
using Infragistics.Documents.Word;

namespace TrussesPlus.Reports
{
    public partial class WORDReportsService : BaseReporter
    {
        #region Private methods

        #region References

        /// <summary>
        /// Write the effective area part of a cross section results
        /// </summary>
        /// <param name="secRes">SectionResult</param>
        private void WriteEff(SectionResult secRes, bool isDoubleL, bool isEgualL)
        {            
            // Cut-off for lP that picks how rho is printed: at or below it rho appears as a bare
            // value, above it the full min(...;1) expression is written out (lP = 0.6 gives the
            // short form, lP = 1.1 the long one).
            double e = 0.748;
            // Set only in the branch that reads the flange values; item 10 uses it to print the
            // LongLeg or Web subscript with BWeb, and the unequal-leg area formula uses it to
            // choose the LongLeg subscript.
            bool isLongLeg = false;

            // Subscript used on every symbol below: "Flange" for single sections; for double
            // angles, "Leg" when the legs are equal, otherwise "LongLeg" when WebClass is 4 and
            // "ShortLeg" in any other case.
            string gamma = isDoubleL ? (isEgualL ? _resSvc.GetRepString("Leg") : (secRes.Classifier.WebClass == 4 ? _resSvc.GetRepString("LongLeg") : _resSvc.GetRepString("ShortLeg"))) : _resSvc.GetRepString("Flange");
            string effStr = _resSvc.GetRepString("Eff");
            string tfflangeStr = _resSvc.GetRepString("TfValue");
            string tableRef = _resSvc.GetRepString("table42");
            string eqRef = _resSvc.GetRepString("Eq43");

            double kS;
            double b;
            double lP;
            double rho;
            double bEff;

            // Double angles with equal legs, or with a class-4 web, take the web set of AEffective
            // values; every other case, including all single sections, takes the flange set.
            if (isDoubleL && (isEgualL || secRes.Classifier.WebClass == 4))
            {
                kS = secRes.AEffective.KsWeb;
                b = secRes.AEffective.B_Web;
                lP = secRes.AEffective.LpWeb;
                rho = secRes.AEffective.RWeb;
                bEff = secRes.AEffective.BeffWeb;
            }
            else
            {
                kS = secRes.AEffective.KsFlange;
                b = secRes.AEffective.B_Flange;
                lP = secRes.AEffective.LpFlange;
                rho = secRes.AEffective.RFlange;
                bEff = secRes.AEffective.BeffFlange;

                isLongLeg = true;
            }

            // Item 9. Effective area
            AddingToPage(3f);
            // Each symbol is a normal run followed by a subscript run holding gamma, so the same
            // sequence prints flange, leg, long-leg or short-leg quantities without separate code
            // paths.
            m_Doc.StartParagraph();
            m_Doc.AddTextRun(_resSvc.GetRepString("PsValue"), normalStyle);
            m_Doc.AddTextRun(gamma, subNormalStyle);
            // The ratio printed here is the literal 1 passed into the format, not a value read
            // from the results.
            m_Doc.AddTextRun(string.Format(" = {0}, ", 1), normalStyle);
            AddSubText(_resSvc.GetRepString("KSValue"), false, 1, 0);
            m_Doc.AddTextRun("," + gamma, subNormalStyle);
            m_Doc.AddTextRun(string.Format(" = {0} {1}", MathLib.Tools.Units.GetOutAccString(kS, m_UseAmDigitRule), tableRef), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("B_Value"), normalStyle);
            m_Doc.AddTextRun(gamma, subNormalStyle);
            m_Doc.AddTextRun(string.Format(" = {0} mm", MathLib.Tools.Units.GetOutAccString(b, m_UseAmDigitRule)), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("LValue"), normalStyle);
            m_Doc.AddTextRun(_resSvc.GetRepString("PValue") + "," + gamma, subNormalStyle);
            m_Doc.AddTextRun(string.Format(" = ({0}", _resSvc.GetRepString("B_Value")), normalStyle);
            m_Doc.AddTextRun(gamma, subNormalStyle);
            AddSubText(string.Format("/{0}", tfflangeStr), false, 2, 0);
            // The slenderness line shows the formula text and then the stored lP; the number
            // printed is never recomputed from b, tf or kS.
            m_Doc.AddTextRun(string.Format("/(28.4*{0}*{1}(", _resSvc.GetRepString("e_Value"), _resSvc.GetRepString("Sqrt")), normalStyle);
            AddSubText(_resSvc.GetRepString("KSValue"), false, 1, 0);
            m_Doc.AddTextRun("," + gamma, subNormalStyle);
            m_Doc.AddTextRun(string.Format(")) = {0}", MathLib.Tools.Units.GetOutAccString(lP, m_UseAmDigitRule)), normalStyle);
            m_Doc.AddNewLine();

            // Only the printed form of rho depends on this test; the value shown in both branches
            // is the stored AEffective figure.
            if (lP <= e)
            {
                AddingToPage(1f);
                m_Doc.AddTextRun(_resSvc.GetRepString("PValue"), normalStyle);
                m_Doc.AddTextRun(gamma, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = {0}", MathLib.Tools.Units.GetOutAccString(rho, m_UseAmDigitRule)), normalStyle);
                m_Doc.AddNewLine();
            }
            else
            {
                AddingToPage(1f);
                m_Doc.AddTextRun(_resSvc.GetRepString("PValue"), normalStyle);
                m_Doc.AddTextRun(gamma, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = {0}(({1}", _resSvc.GetRepString("Min"), _resSvc.GetRepString("LValue")), normalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("PValue") + "," + gamma, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" - 0.188)/({0}", _resSvc.GetRepString("LValue")), normalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("PValue") + "," + gamma, subNormalStyle);
                m_Doc.AddTextRun(string.Format(";1) = {0} {1}", MathLib.Tools.Units.GetOutAccString(rho, m_UseAmDigitRule), eqRef), normalStyle);
                m_Doc.AddNewLine();
            }

            // The effective width is printed as rho times b followed by the stored bEff, so any
            // mismatch with the expression text comes from the results, not from this method.
            AddingToPage(1f);
            m_Doc.AddTextRun(_resSvc.GetRepString("BValue"), normalStyle);
            m_Doc.AddTextRun(effStr + "," + gamma, subNormalStyle);
            m_Doc.AddTextRun(string.Format(" = {0}", _resSvc.GetRepString("PValue")), normalStyle);
            m_Doc.AddTextRun(gamma, subNormalStyle);
            m_Doc.AddTextRun(string.Format("*{0}", _resSvc.GetRepString("B_Value")), normalStyle);
            m_Doc.AddTextRun(gamma, subNormalStyle);
            // Single sections get the longer expression with web thickness and angle terms; double
            // angles show rho*b equal to the stored value.
            if (!isDoubleL)
            {
                m_Doc.AddTextRun(" + *2 + ", normalStyle);
                AddSubText(_resSvc.GetRepString("TwValue"), false, 1, 0);
                m_Doc.AddTextRun(string.Format(" + 2*{0} = {1} mm", _resSvc.GetRepString("AngleValue"), MathLib.Tools.Units.GetOutAccString(bEff, m_UseAmDigitRule)), normalStyle);
            }
            else
            {
                m_Doc.AddTextRun(string.Format(" = {0} mm", MathLib.Tools.Units.GetOutAccString(bEff, m_UseAmDigitRule)), normalStyle);
            }
            m_Doc.EndParagraph();

            LeaveLinesSpace(1, true);

            // Item 10. Effective lines
            AddingToPage(1f);
            // Item 10 starts a new paragraph under its own italic heading, after the one-line gap
            // left by LeaveLinesSpace.
            AddParagraph(_resSvc.GetRepString("EffectiveArea"), italicBigStyle, 1);
            m_Doc.StartParagraph();

            // Equal-leg double angles skip the effective-width line entirely, because both legs
            // share the width already printed in item 9.
            if (!isEgualL)
            {
                m_Doc.AddTextRun(_resSvc.GetRepString("BValue"), normalStyle);
                // Single sections and the flange-value case print BWeb (subscript Web or LongLeg);
                // only the web-value unequal-leg case prints BFlange under ShortLeg.
                if (isLongLeg || !isDoubleL)
                {
                    m_Doc.AddTextRun(isDoubleL ? _resSvc.GetRepString("LongLeg") : _resSvc.GetRepString("Web"), subNormalStyle);
                    m_Doc.AddTextRun(string.Format(" = {0} mm", MathLib.Tools.Units.GetOutAccString(secRes.AEffective.BWeb, m_UseAmDigitRule)), normalStyle);
                }
                else
                {
                    m_Doc.AddTextRun(_resSvc.GetRepString("ShortLeg"), subNormalStyle);
                    m_Doc.AddTextRun(string.Format(" = {0} mm", MathLib.Tools.Units.GetOutAccString(secRes.AEffective.BFlange, m_UseAmDigitRule)), normalStyle);
                }
            }
            m_Doc.AddNewLine();

            // The effective-area formula has three shapes: two flanges plus web plus four corner
            // terms for single sections, 2*(2*b_eff...) for equal legs, and long or short leg plus
            // b_eff for unequal legs.
            AddingToPage(1f);
            m_Doc.AddTextRun(_resSvc.GetRepString("Area"), normalStyle); // A
            m_Doc.AddTextRun(effStr, subNormalStyle);
            if (!isDoubleL)
            {
                m_Doc.AddTextRun(string.Format(" = 2*{0}", _resSvc.GetRepString("BValue")), normalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("Flange"), subNormalStyle);
                AddSubText(string.Format("*{0}", _resSvc.GetRepString("TfValue")), false, 2, 0);
                m_Doc.AddTextRun(string.Format("+{0}", _resSvc.GetRepString("BValue")), normalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("Web"), subNormalStyle);
                AddSubText(string.Format("*{0}", _resSvc.GetRepString("TwValue")), false, 2, 0);
                m_Doc.AddTextRun(string.Format("+ 4*(1 - {0}/4)*{1}", _resSvc.GetRepString("PIValue"), _resSvc.GetRepString("AngleValue")), normalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
            }
            else
            {
                if (isEgualL)
                {
                    m_Doc.AddTextRun(string.Format(" = 2*(2*{0}", _resSvc.GetRepString("BValue")), normalStyle);
                    m_Doc.AddTextRun(effStr + "," + gamma, subNormalStyle);
                }
                else
                {
                    m_Doc.AddTextRun(string.Format(" = 2*({0}", _resSvc.GetRepString("BValue")), normalStyle);
                    m_Doc.AddTextRun(isLongLeg ? _resSvc.GetRepString("LongLeg") : _resSvc.GetRepString("ShortLeg"), subNormalStyle);
                    AddSubText(string.Format("*{0}", _resSvc.GetRepString("TfValue")), false, 2, 0);
                    m_Doc.AddTextRun(string.Format(" + {0}", _resSvc.GetRepString("BValue")), normalStyle);
                    m_Doc.AddTextRun(effStr + "," + gamma, subNormalStyle);
                }
                // Tail shared by both double-angle forms: thickness, angle and the (1-pi/4) corner
                // term, then the closing bracket.
                AddSubText(string.Format("*{0}", _resSvc.GetRepString("TfValue")), false, 2, 0);
                AddSubText(string.Format(" + 2*{0}", _resSvc.GetRepString("TfValue")), false, 6, 0);
                m_Doc.AddTextRun(string.Format("*{0} + ", _resSvc.GetRepString("AngleValue")), normalStyle);
                AddSubText(string.Format("{0}", _resSvc.GetRepString("TfValue")), false, 1, 0);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddTextRun(string.Format(" + (1-{0}/4)*{1}", _resSvc.GetRepString("PIValue"), _resSvc.GetRepString("AngleValue")), normalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddTextRun(")", normalStyle);
            }
            // sqmm --> cm2
            m_Doc.AddTextRun(string.Format(" = {0} cm", MathLib.Tools.Units.GetOutAccString(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.MM2, secRes.AEffective.Aeff, MathLib.Tools.Units.Types.CM2),
                m_UseAmDigitRule)), normalStyle);
            // Completes cm² for the Aeff value converted from mm² in the run above, e.g. a stored
            // 2500 mm² is shown as 25 cm².
            m_Doc.AddTextRun("2", supNormalStyle);
            m_Doc.EndParagraph();

            LeaveLinesSpace(1, true);
        }
        #endregion
        private void WritePlane(Beam beam, SectionFamily family, bool inPlane, bool isClass4)
        {
            AddingToPage(7f);
            AddParagraph(_resSvc.GetRepString("BucklingResTitle"), italicBigStyle, 2);

            // First throws InvalidOperationException when no member check contains this beam id,
            // and the lookups below do the same, so the method needs results that cover the beam
            // in the requested plane.
            PhMember phMember = Model.Results.MemberChecks.First(i => i.Beams.Any(j => j == beam.Id));

            BucklingLength bucklingLength;
            BucklingChk bucklingChk;

            if (inPlane)
            {
                // The buckling check is the one whose combination matches the stored length's
                // combination, which keeps Lcr, Ncr and X from the same load case.
                bucklingLength = phMember.InPlane.First(i => i.Beams.Any(j => j == beam.Id));
                bucklingChk = phMember.ResultsInPlane.First(i => i.CombinationId == bucklingLength.Combination);
            }
            else
            {
                bucklingLength = phMember.OutPlane.First(i => i.Beams.Any(j => j == beam.Id));
                bucklingChk = phMember.ResultsOutPlane.First(i => i.CombinationId == bucklingLength.Combination);
            }
            // The subscript for I, X and F is chosen by the check's axis: Y gives yy, and any
            // other axis gives zz.
            string axisStr = bucklingChk.Axis == AppTypes.Axis.Y ? _resSvc.GetRepString("yyValue") : _resSvc.GetRepString("zzValue");

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(inPlane ? _resSvc.GetRepString("InPlaneLength") : _resSvc.GetRepString("OutPlaneLength"), normalStyle);
            AddSubText(string.Format(" {0}", _resSvc.GetRepString("Lcr")), false, 2, 0);
            // The buckling length is stored in metres and printed in centimetres, e.g. 3.5 m is
            // shown as 350 cm.
            m_Doc.AddTextRun(string.Format(" = {0} cm", MathLib.Tools.Units.GetOutAccString(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.M, bucklingLength.Length,
            MathLib.Tools.Units.Types.CM), m_UseAmDigitRule)), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("CritcalForce"), normalStyle);   // Critical force
            AddSubText(string.Format(" {0}", _resSvc.GetRepString("Ncr")), false, 2, 0);
            m_Doc.AddTextRun(string.Format(" = {0}", _resSvc.GetRepString("PIValue")), normalStyle);
            m_Doc.AddTextRun("2", supNormalStyle);
            m_Doc.AddTextRun(string.Format("*{0}*{1}", _resSvc.GetRepString("EValue"), _resSvc.GetRepString("IValue")), normalStyle);
            m_Doc.AddTextRun(axisStr, subNormalStyle);
            AddSubText(string.Format("/{0}", _resSvc.GetRepString("Lcr")), false, 2, 0);
            m_Doc.AddTextRun("2", supNormalStyle);
            // Ncr is stored in newtons and printed in kilonewtons, e.g. 450000 N is shown as 450
            // kN.
            m_Doc.AddTextRun(string.Format(" = {0} kN", MathLib.Tools.Units.GetOutAccString(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.N,
                bucklingChk.Ncr, MathLib.Tools.Units.Types.KN), m_UseAmDigitRule)), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(string.Format("{0} {1} = {2}({3}", _resSvc.GetRepString("Slenderness"), _resSvc.GetRepString("LValue"),
                                                   _resSvc.GetRepString("Sqrt"), _resSvc.GetRepString("Area")), normalStyle);
            // Class-4 sections use the effective area, so the A symbol gets the "eff" subscript;
            // the printed slenderness L is the stored value either way.
            if (isClass4)
            {
                m_Doc.AddTextRun(_resSvc.GetRepString("Eff"), subNormalStyle);
            }
            AddSubText(string.Format("*{0}", _resSvc.GetRepString("Fy")), false, 2, 0);
            AddSubText(string.Format("/{0}", _resSvc.GetRepString("Ncr")), false, 2, 0);
            m_Doc.AddTextRun(string.Format(") = {0}", MathLib.Tools.Units.GetOutAccString(bucklingChk.L, m_UseAmDigitRule)), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(string.Format(_resSvc.GetRepString("BucklingCurveAxis"), axisStr), normalStyle);
            m_Doc.AddNewLine();

            if (family.Type == AppTypes.SectionTypes.I)
            {
                // ITEM 15.1, b/tfflange h/b
                AddingToPage(2f);
                // H, b and tf are read by attribute name from the section service for the beam's
                // section, at position 0.
                double h = _secSvc.GetSecAttribute(beam.Section, TP_Common.Section.SecAttributes.ISecAttrNames[TP_Common.Section.SecAttributes.ISecAttributes.H], 0, family.Type);
                double b = _secSvc.GetSecAttribute(beam.Section, TP_Common.Section.SecAttributes.ISecAttrNames[TP_Common.Section.SecAttributes.ISecAttributes.b], 0, family.Type);
                double tfflange = _secSvc.GetSecAttribute(beam.Section, TP_Common.Section.SecAttributes.ISecAttrNames[TP_Common.Section.SecAttributes.ISecAttributes.tf], 0, family.Type);
                // h/b is the only value computed here, e.g. h = 300 and b = 150 print 2; a zero b
                // would give infinity or NaN in the text.
                m_Doc.AddTextRun(string.Format("{0}/{1} = {2}", _resSvc.GetRepString("HValue"), _resSvc.GetRepString("BValue"), MathLib.Tools.Units.GetOutAccString(h / b, m_UseAmDigitRule)), normalStyle);
                AddSubText(string.Format("{0}", _resSvc.GetRepString("TfValue")), false, 2, 0);
                // tf is read in millimetres and printed in centimetres, e.g. 12 mm is shown as 1.2
                // cm.
                m_Doc.AddTextRun(string.Format(" = {0} cm", MathLib.Tools.Units.GetOutAccString(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.MM, tfflange,
                                               MathLib.Tools.Units.Types.CM), m_UseAmDigitRule)), normalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun(string.Format("{0}: {1}", _resSvc.GetRepString("Material"), family.SName), normalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun(string.Format("--> " + _resSvc.GetRepString("BucklingCurve"), GetBucklingCurveName(bucklingChk.A)), normalStyle);
                m_Doc.AddNewLine();
            }
            else
            {
                // ITEM 15.1, Hot rolled or welded
                AddingToPage(1f);
                m_Doc.AddTextRun(string.Format(_resSvc.GetRepString("BucklingCurve"), GetBucklingCurveName(bucklingChk.A)), normalStyle);
                m_Doc.AddNewLine();
            }

            AddingToPage(1f);
            // The curve name above and the imperfection factor here both come from bucklingChk.A,
            // so the two lines always agree.
            m_Doc.AddTextRun("--> " + string.Format(_resSvc.GetRepString("ImperfectionFactor"), bucklingChk.A), normalStyle);
            m_Doc.AddNewLine();

            // The first matching branch decides which X line is printed: slenderness at most 0.2
            // gives X = 1 directly, the next test looks at Ncr, and only otherwise are the F and X
            // formulas written out.
            if (bucklingChk.L <= 0.2)
            {
                AddingToPage(1f);
                m_Doc.AddTextRun(_resSvc.GetRepString("ReductionFactor") + " " + _resSvc.GetRepString("XValue"), normalStyle);
                m_Doc.AddTextRun(axisStr, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = 1 {0} {1} <= 0.2", _resSvc.GetRepString("Since"), _resSvc.GetRepString("LValue")), normalStyle);
                m_Doc.AddNewLine();
            }
            else if (bucklingChk.Ncr <= 0.04)
            {
                AddingToPage(1f);
                m_Doc.AddTextRun(_resSvc.GetRepString("ReductionFactor") + " " + _resSvc.GetRepString("XValue"), normalStyle);
                m_Doc.AddTextRun(axisStr, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = 1 {0} ", _resSvc.GetRepString("Since"), _resSvc.GetRepString("LValue")), normalStyle);
                AddSubText(string.Format("|{0}", _resSvc.GetRepString("Ned")), false, 2, 0);
                AddSubText(string.Format("|/{0}", _resSvc.GetRepString("Ncr")), false, 3, 0);
                m_Doc.AddTextRun(" <= 4", normalStyle);
                m_Doc.AddNewLine();
            }
            // X formula on a caption
            else
            {
                // The third branch prints the F formula with the stored F, then the X formula
                // closed by min(...;1) with the stored X and its equation reference.
                AddingToPage(2f);
                m_Doc.AddTextRun(_resSvc.GetRepString("FValue"), normalStyle);
                m_Doc.AddTextRun(axisStr, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = 0.5*(1 + {0}*({1}", _resSvc.GetRepString("a_Value"), _resSvc.GetRepString("LValue")), normalStyle);
                m_Doc.AddTextRun(axisStr, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" - 0.2) + {0}", _resSvc.GetRepString("LValue")), normalStyle);
                m_Doc.AddTextRun(axisStr, subNormalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddTextRun(string.Format(") = {0}", MathLib.Tools.Units.GetOutAccString(bucklingChk.F, m_UseAmDigitRule)), normalStyle);
                m_Doc.AddNewLine();
                m_Doc.AddTextRun(_resSvc.GetRepString("XValue"), normalStyle);
                m_Doc.AddTextRun(axisStr, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = {0}(1/({1}", _resSvc.GetRepString("Min"), _resSvc.GetRepString("FValue")), normalStyle);
                m_Doc.AddTextRun(axisStr, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" + {0}({1}", _resSvc.GetRepString("Sqrt"), _resSvc.GetRepString("FValue")), normalStyle);
                m_Doc.AddTextRun(axisStr, subNormalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddTextRun(string.Format(" - {0}", _resSvc.GetRepString("LValue")), normalStyle);
                m_Doc.AddTextRun(axisStr, subNormalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddTextRun(string.Format("));1) = {0} {1}", MathLib.Tools.Units.GetOutAccString(bucklingChk.X, m_UseAmDigitRule), _resSvc.GetRepString("Eq649")), normalStyle);
                m_Doc.AddNewLine();
            }
            AddingToPage(2f);
            AddSubText(string.Format("{0}", _resSvc.GetRepString("Nbrd")), false, 1, 0);
            m_Doc.AddTextRun(string.Format(" = {0}", _resSvc.GetRepString("XValue")), normalStyle);
            m_Doc.AddTextRun(axisStr, subNormalStyle);
            m_Doc.AddTextRun(string.Format(" * {0}", _resSvc.GetRepString("AValue")), normalStyle);
            if (isClass4)
            {
                m_Doc.AddTextRun(_resSvc.GetRepString("Eff"), subNormalStyle);
            }
            AddSubText(string.Format(" * {0}", _resSvc.GetRepString("Fy")), false, 4, 0);
            AddSubText(string.Format("/{0}", _resSvc.GetRepString("gM1")), false, 2, 0);
            // NbRd is stored in newtons and printed in kilonewtons with its equation reference.
            m_Doc.AddTextRun(string.Format(" = {0} {1}", MathLib.Tools.Units.GetOutAccString(MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.N, bucklingChk.NbRd, MathLib.Tools.Units.Types.KN), m_UseAmDigitRule), _resSvc.GetRepString("Eq647")), normalStyle);
            m_Doc.AddNewLine();
            AddSubText(string.Format("|{0}", _resSvc.GetRepString("Ned")), false, 2, 0);
            AddSubText(string.Format("|/{0}", _resSvc.GetRepString("Nbrd")), false, 3, 0);
            m_Doc.AddTextRun(string.Format(" = {0} {1}", MathLib.Tools.Units.GetOutAccString(bucklingChk.Criterion, m_UseAmDigitRule), _resSvc.GetRepString("Eq646")), normalStyle);
            // A criterion at or below 1 is printed green as OK, anything above in red as NotOK,
            // e.g. 0.85 passes and 1.02 fails.
            if (bucklingChk.Criterion <= 1d)
            {
                m_Doc.AddTextRun(" " + _resSvc.GetRepString("OK"), greenStyle);
            }
            else
            {
                m_Doc.AddTextRun(" " + _resSvc.GetRepString("NotOK"), redStyle);
            }
            m_Doc.EndParagraph();
            LeaveLinesSpace(1, true);
        }
        /// <summary>
        /// Writes the item-3.2 section of the report for one member type: cross-section results for
        /// the governing beam, then in-plane and out-of-plane buckling blocks when the Max entries
        /// for those keys qualify. Max[(int)MemType] maps "sec", "in" and "out" to a tuple whose
        /// Item1 is a beam id and whose Item2 and Item3 must both be non-negative for the buckling
        /// block to be written. When neither buckling block is written, only the tension message
        /// follows the section results.
        /// </summary>
        private void Create3_2(AppTypes.MemberType MemType, string Title)
        {
            SectionResult secRes;
            int secId;
            int combIdSec;
            double combDesignSec;
            // Stays true only when both buckling blocks are skipped, which is the case that prints
            // TensionMsg at the end.
            bool compTension = true;

            // TITLE ITEM 3.2
            AddParagraph(Title, header3Style, 1, AddingToPage(_header3Weight + _header3Weight + 1f, 6));
            AddParagraph(_resSvc.GetRepString("CrossSecRes"), header3Style, 1);
            // The upper chord section family is the default; lower chord and bracing members
            // switch to their own family.
            SectionFamily family = Model.UpperSec;
            if (MemType == AppTypes.MemberType.LOWER_CHORD) family = Model.LowerSec;
            if (MemType == AppTypes.MemberType.BRACING) family = Model.BracingSec;

            // The governing beam for section resistance is the one stored under "sec"; its
            // SectionResult is found by beam id and First throws if none exists.
            Beam beam = Model.GetBeam(Max[(int)MemType]["sec"].Item1);
            secRes = Model.Results.SectionChecks.First(i => i.BeamId == beam.Id);
            secId = beam.Section.Id;
            combIdSec = secRes.CombinationId;
            // Section id, combination id and design value are kept so the buckling blocks can tell
            // whether they repeat what the section block already showed.
            combDesignSec = Max[(int)MemType]["sec"].Item3;

            WriteSecData(beam, family, true, "sec");
            WriteSectionClass(MemType, beam, family, secRes, "sec");

            // Both values must be at least 0 for the in-plane block, e.g. an Item2 of -1 skips it.
            if (Max[(int)MemType]["in"].Item2 >= 0 && Max[(int)MemType]["in"].Item3 >= 0)
            {
                compTension = false; // No tension
                // Parameters In plane
                AddingToPage(2f);
                AddParagraph(_resSvc.GetRepString("InPlaneRes"), header3Style, 1);
                beam = Model.GetBeam(Max[(int)MemType]["in"].Item1);
                secRes = Model.Results.SectionChecks.First(i => i.BeamId == beam.Id);
                // Section data is written in full only when the in-plane beam uses a different
                // section from the "sec" beam.
                WriteSecData(beam, family, secId != beam.Section.Id, "in");
                // The section class is written again only when section, combination or design
                // value differs from the "sec" block, so an identical classification is not
                // printed twice.
                if (secId != beam.Section.Id || combIdSec != secRes.CombinationId || combDesignSec != Max[(int)MemType]["in"].Item3)
                {
                    WriteSectionClass(MemType, beam, family, secRes, "in", false);
                }
                // The class-4 flag comes from the beam's section class, which controls the
                // effective-area subscripts in WritePlane.
                WritePlane(beam, family, true, beam.Section.Class == 4);
            }

            // Same gate as the in-plane block, using the "out" entry; either block alone is enough
            // to clear compTension.
            if (Max[(int)MemType]["out"].Item2 >= 0 && Max[(int)MemType]["out"].Item3 >= 0)
            {
                compTension = false; // No tension
                
                // Parameters Out plane
                AddingToPage(2f);
                AddParagraph(_resSvc.GetRepString("OutPlaneRes"), header3Style, 1);
                beam = Model.GetBeam(Max[(int)MemType]["out"].Item1);
                secRes = Model.Results.SectionChecks.First(i => i.BeamId == beam.Id);
                WriteSecData(beam, family, secId != beam.Section.Id, "out");
                if (secId != beam.Section.Id || combIdSec != secRes.CombinationId || combDesignSec != Max[(int)MemType]["out"].Item3)
                {
                    WriteSectionClass(MemType, beam, family, secRes, "in", false);
                }
                WritePlane(beam, family, false, beam.Section.Class == 4);
            }
            // Reached with compTension still true only when neither plane had both values
            // non-negative.
            if (compTension)
            {
                AddingToPage(2f);
                AddParagraph(_resSvc.GetRepString("TensionMsg"), normalStyle, 1);
            }
        }
        #endregion

        #region Protected/Public Methods

        #region CreateChapter4
        /// <summary>
        /// Builds chapter 4 and reports success as a boolean instead of letting exceptions escape
        /// into the calling report code.
        /// </summary>
        protected override bool CreateChapter4(AppTypes.ReportType RepType)
        {
            try
            {
                // Any report type other than Synthesis passes true to Create4.
                Create4(RepType != AppTypes.ReportType.Synthesis);
                return true;
            }
            catch (Exception exc)
            {
                // The error window is shown only in debug mode; otherwise the failure is silent
                // and the caller sees only false.
                if (_settSvc.IsDebugMode())
                {
                    _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -Chap4-", "", TP_Common.Tools.Errors.GetError(exc, true, false), false);
                }
                return false;
            }
        }
        #endregion
        #endregion
    }
}
