/*
 * Writes the detailed-check pages of a PDF report with Infragistics report text: the
 * effective-width and effective-area derivation of a cross-section, the flexural buckling
 * derivation for one plane, the per-member-type block that ties these together, and the chapter 4
 * entry point. Create3_2 reads the governing beam ids and values from the Max table for the "sec",
 * "in" and "out" cases and looks up the matching beam and section result in Model. It then calls
 * the section writers and, for each buckling plane present, WritePlane. Every writer shares the
 * _resSvc labels, the style fields and m_UseAmDigitRule, and appends lines in call order, so the
 * order of calls is the order on the page. All numbers printed come precomputed from result
 * objects; the formulas are only text built around them.
 */
using Infragistics.Windows.Controls;
using System;
using System.Linq;
using System.Windows.Controls;
namespace TrussesPlus.Reports
{
    public partial class PDFReportsService : BaseReporter
    {
        /// <summary>
        /// Chooses one set of effective-width values from secRes.AEffective, either the web side or
        /// the flange side. It then writes them as a chain of formula lines (psi, k sigma, b,
        /// lambda_p, rho, b_eff) followed by an effective-area block. isDoubleL and isEgualL
        /// together choose both the subscript label and the data side, and the layout of the final
        /// area formula.
        /// </summary>
        private void WriteEff(TP_Models.Results.Sections.SectionResult secRes, bool isDoubleL, bool isEgualL)
        {
            // Threshold used only to choose how the rho line is printed: with l = 0.7 just the
            // value is shown, with l = 0.9 the min(...) expression with the Eq43 reference is
            // shown; the value p itself is never recomputed here.
            double PLim = 0.748d;
            // Set to true only when the flange-side fields are used; the effective-area block
            // below reads it to choose the LongLeg/ShortLeg subscripts.
            bool IsFlange = false;

            // Subscript label: not a double angle gives "Flange"; an equal double angle gives
            // "Leg"; an unequal double angle gives "LongLeg" when the web class is Cls4 and
            // "ShortLeg" otherwise.
            string L_Val = isDoubleL ? (isEgualL ? this._resSvc.GetRepString("Leg") :
                                 (secRes.Classifier.WebClass == (int)TP_Common.Enums.AppTypes.ClassEn.Cls4 ? this._resSvc.GetRepString("LongLeg") :
                                 this._resSvc.GetRepString("ShortLeg")))
                                 : this._resSvc.GetRepString("Flange");
            // Resource labels are fetched once here because they recur in several formula lines
            // below.
            string Eff_Val = this._resSvc.GetRepString("Eff");
            string Tf_Val = this._resSvc.GetRepString("TfValue");
            string Table42 = this._resSvc.GetRepString("table42");
            string Eq43 = this._resSvc.GetRepString("Eq43");

            // All five start at zero and are overwritten by exactly one branch of the following
            // if/else, so every later line prints values from the same side.
            double Value = 0d, b = 0d, l = 0d, p = 0d, Be = 0d;

            // Mirrors the label choice above: web-side fields go with "Leg" and "LongLeg",
            // flange-side fields with "ShortLeg" and "Flange". For example, an unequal double
            // angle whose web class is not Cls4 prints ShortLeg with the flange values, and a
            // non-double-angle section always takes the else branch.
            if (isDoubleL && (isEgualL || secRes.Classifier.WebClass == (int)TP_Common.Enums.AppTypes.ClassEn.Cls4))
            {
                Value = secRes.AEffective.KsWeb;
                b = secRes.AEffective.B_Web;
                l = secRes.AEffective.LpWeb;
                p = secRes.AEffective.RWeb;
                Be = secRes.AEffective.BeffWeb;
            }
            else
            {
                Value = secRes.AEffective.KsFlange;
                b = secRes.AEffective.B_Flange;
                l = secRes.AEffective.LpFlange;
                p = secRes.AEffective.RFlange;
                Be = secRes.AEffective.BeffFlange;

                IsFlange = true;
            }

            // One IText is reused throughout: AddText starts a new line, AddContent appends runs
            // to it, and AddSubText returns the text to keep writing on, so its result must be
            // reassigned or later runs would go to a stale object.
            Infragistics.Documents.Reports.Report.Text.IText text = null;

            //Psi
            {
                text = this.AddText(this._resSvc.GetRepString("PsValue"), this.normalStyle,
                                Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(L_Val, subNormalStyle);
                // psi is written as the constant 1, not read from the results.
                text.AddContent(string.Format(" = {0}, ", 1), normalStyle);
            }

            //Ksigma
            {
                // The k sigma symbol is appended as sub-text on the psi line, so psi and k sigma
                // share one printed line.
                text = this.AddSubText(text, this._resSvc.GetRepString("KSValue"),false, 1, 0);
                text.AddContent("," + L_Val , subNormalStyle);
                // Every number in this file goes through GetOutAccString with m_UseAmDigitRule and
                // 3, so one number format applies to the whole report.
                text.AddContent(string.Format(" = {0} {1}", MathLib.Tools.Units.GetOutAccString(Value, this.m_UseAmDigitRule, 3), Table42),
                            normalStyle);
            }

            //b
            {
                text = this.AddText(this._resSvc.GetRepString("B_Value"), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(L_Val, subNormalStyle);
                text.AddContent(string.Format(" = {0} mm", MathLib.Tools.Units.GetOutAccString(b, this.m_UseAmDigitRule, 3)), normalStyle);
            }

            //lampda_p
            {
                // Builds the lambda_p formula text, (b/t)/(28.4*e*sqrt(k sigma)), from runs in
                // normal, subscript and sub-text styles, then prints the precomputed l after it.
                text = this.AddText(this._resSvc.GetRepString("LValue"),this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(this._resSvc.GetRepString("PValue") + "," + L_Val, subNormalStyle);
                text.AddContent(string.Format(" = ({0}", this._resSvc.GetRepString("B_Value")), normalStyle);
                text.AddContent(L_Val, subNormalStyle);
                text = this.AddSubText(text, string.Format("/{0}", Tf_Val),false, 2, 0);
                text.AddContent(string.Format("/(28.4*{0}*{1}(", this._resSvc.GetRepString("e_Value"), this._resSvc.GetRepString("Sqrt")),
                              normalStyle);
                text = this.AddSubText(text, this._resSvc.GetRepString("KSValue"),false, 1, 0);
                text.AddContent("," + L_Val, subNormalStyle);
                text.AddContent(string.Format(")) = {0}"
                              , MathLib.Tools.Units.GetOutAccString(l, m_UseAmDigitRule, 3)), normalStyle);
            }

            //Ro
            if (l <= PLim)
            {
                // When l <= PLim, rho is shown as a bare value.
                text = AddText(this._resSvc.GetRepString("PValue"), normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(L_Val, subNormalStyle);
                text.AddContent(string.Format(" = {0}",
                          MathLib.Tools.Units.GetOutAccString(p, m_UseAmDigitRule, 3)), normalStyle);
            }
            else
            {
                // Otherwise rho is shown as min((lambda_p - 0.188)/lambda_p squared; 1) with the
                // Eq43 reference, the square written as a superscript "2" run.
                text = AddText(this._resSvc.GetRepString("PValue"), normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(L_Val, subNormalStyle);
                text.AddContent(string.Format(" = {0}(({1}",
                                this._resSvc.GetRepString("Min"), this._resSvc.GetRepString("LValue")), normalStyle);
                text.AddContent(this._resSvc.GetRepString("PValue") + "," + L_Val, subNormalStyle);
                text.AddContent(string.Format(" - 0.188)/({0}", this._resSvc.GetRepString("LValue")), normalStyle);
                text.AddContent("2", supNormalStyle);
                text.AddContent(this._resSvc.GetRepString("PValue") + "," + L_Val, subNormalStyle);
                text.AddContent(string.Format(";1) = {0} {1}", MathLib.Tools.Units.GetOutAccString(p, m_UseAmDigitRule, 3), Eq43),
                                normalStyle);
            }

            //Beffi, i = web,leg,flange
            {
                // b_eff line for the chosen side; its subscript joins Eff_Val and L_Val with a
                // comma.
                text = this.AddText(this._resSvc.GetRepString("BValue"), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(Eff_Val + "," + L_Val, subNormalStyle);
                text.AddContent(string.Format(" = {0}", this._resSvc.GetRepString("PValue")), normalStyle);
                text.AddContent(L_Val, subNormalStyle);
                text.AddContent(string.Format("*{0}", this._resSvc.GetRepString("B_Value")), normalStyle);
                text.AddContent(L_Val, subNormalStyle);

                // For a section that is not a double angle, the b_eff expression goes on with the
                // tw and AngleValue terms before the value; for a double angle only the value
                // follows.
                if (!isDoubleL)
                {
                    text.AddContent(" + *2 + ", normalStyle);
                    text = this.AddSubText(text, this._resSvc.GetRepString("TwValue"),false, 1, 0);
                    text.AddContent(string.Format(" + 2*{0} = {1} mm", this._resSvc.GetRepString("AngleValue"),
                                    MathLib.Tools.Units.GetOutAccString(Be, m_UseAmDigitRule, 3)), normalStyle);
                }
                else
                {
                    text.AddContent(string.Format(" = {0} mm", MathLib.Tools.Units.GetOutAccString(Be, m_UseAmDigitRule, 3)), normalStyle);
                }
            }

            //Final Data
            this.AddText(string.Empty, normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2);
            this.AddText(this._resSvc.GetRepString("EffectiveArea"), italicBigStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2);

            // Skipped for equal double angles, where both legs share one b_eff; otherwise the
            // width of the other part is also printed.
            if (!isEgualL)
            {
                text = this.AddText(this._resSvc.GetRepString("BValue"), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                // A non-double-angle section or a flange-side double angle prints BWeb, labelled
                // Web or LongLeg; a web-side double angle prints BFlange as ShortLeg.
                if (IsFlange || !isDoubleL)
                {
                    text.AddContent(isDoubleL ? this._resSvc.GetRepString("LongLeg") : this._resSvc.GetRepString("Web"), subNormalStyle);
                    text.AddContent(string.Format(" = {0} mm", MathLib.Tools.Units.GetOutAccString(secRes.AEffective.BWeb, m_UseAmDigitRule, 3)), normalStyle);
                }
                else
                {
                    text.AddContent(this._resSvc.GetRepString("ShortLeg"), subNormalStyle);
                    text.AddContent(string.Format(" = {0} mm", MathLib.Tools.Units.GetOutAccString(secRes.AEffective.BFlange, m_UseAmDigitRule, 3)), normalStyle);
                }
            }

            {
                // Effective area formula; the layout depends on the section kind, but the closing
                // value is always AEffective.Aeff.
                text = AddText(this._resSvc.GetRepString("Area"), normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(Eff_Val, subNormalStyle);

                // Non-double-angle layout: 2*b_flange*tf + b_web*tw + 4*(1 - pi/4)*AngleValue
                // squared.
                if (!isDoubleL)
                {
                    text.AddContent(string.Format(" = 2*{0}", this._resSvc.GetRepString("BValue")), normalStyle);
                    text.AddContent(this._resSvc.GetRepString("Flange"), subNormalStyle);

                    text = AddSubText(text, string.Format("*{0}", Tf_Val),false, 2, 0);
                    text.AddContent(string.Format("+{0}", this._resSvc.GetRepString("BValue")), normalStyle);
                    text.AddContent(this._resSvc.GetRepString("Web"), subNormalStyle);

                    text = AddSubText(text, string.Format("*{0}", this._resSvc.GetRepString("TwValue")),false, 2, 0);
                    text.AddContent(string.Format("+ 4*(1 - {0}/4)*{1}", this._resSvc.GetRepString("PIValue"),
                                    this._resSvc.GetRepString("AngleValue")), normalStyle);
                    text.AddContent("2", supNormalStyle);
                }
                else
                {
                    // An equal double angle uses 2*(2*b_eff...) for both legs; an unequal one
                    // names the other leg (LongLeg when IsFlange) and adds the effective leg
                    // separately.
                    if (isEgualL)
                    {
                        text.AddContent(string.Format(" = 2*(2*{0}", this._resSvc.GetRepString("BValue")), normalStyle);
                        text.AddContent(Eff_Val + "," + L_Val, subNormalStyle);
                    }
                    else
                    {
                        text.AddContent(string.Format(" = 2*({0}", this._resSvc.GetRepString("BValue")), normalStyle);
                        text.AddContent(IsFlange ? this._resSvc.GetRepString("LongLeg") : this._resSvc.GetRepString("ShortLeg"), subNormalStyle);

                        text = AddSubText(text, string.Format("*{0}", Tf_Val),false, 2, 0);
                        text.AddContent(string.Format(" + {0}", this._resSvc.GetRepString("BValue")), normalStyle);
                        text.AddContent(Eff_Val + "," + L_Val, subNormalStyle);
                    }

                    // The tail shared by both double-angle layouts: thickness, AngleValue and
                    // corner terms, then the closing parenthesis.
                    text = AddSubText(text, string.Format("*{0}", Tf_Val),false, 2, 0);
                    text = AddSubText(text, string.Format(" + 2*{0}", Tf_Val),false, 6, 0);

                    text.AddContent(string.Format("*{0} + ", this._resSvc.GetRepString("AngleValue")), normalStyle);

                    text = AddSubText(text, string.Format("{0}", Tf_Val),false, 1, 0);
                    text.AddContent("2", supNormalStyle);
                    text.AddContent(string.Format(" + (1-{0}/4)*{1}", this._resSvc.GetRepString("PIValue"),
                                    this._resSvc.GetRepString("AngleValue")), normalStyle);
                    text.AddContent("2", supNormalStyle);
                    text.AddContent(")", normalStyle);
                }

                // Aeff is converted from mm² to cm² before printing, for example 1250 mm² prints
                // as 12.5 cm².
                text.AddContent(string.Format(" = {0} cm", MathLib.Tools.Units.GetOutAccString(
                                MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.MM2, 
                                    secRes.AEffective.Aeff, MathLib.Tools.Units.Types.CM2), m_UseAmDigitRule, 3)), normalStyle);
                text.AddContent("2", supNormalStyle);
            }

            // Blank spacer lines keep this block apart from the text that follows.
            this.AddText(string.Empty, normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2);
        }

        /// <summary>
        /// Writes the buckling resistance derivation of one beam in one plane: critical length,
        /// Ncr, slenderness, buckling curve, reduction factor, Nb,Rd and the utilisation with an
        /// OK/NotOK mark. isClass4 only adds the "Eff" subscript to the area symbols.
        /// </summary>
        private void WritePlane(TP_Models.Structural.Beam beam, TP_Models.Sections.SectionFamily family, bool inPlane, bool isClass4)
        {
            Infragistics.Documents.Reports.Report.Text.IText text = AddText(this._resSvc.GetRepString("BucklingResTitle"), this.italicBigStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2);

            // First throws InvalidOperationException when no physical member lists this beam id,
            // so the caller must only pass beams covered by the member checks.
            TP_Models.Results.PhysicalMembers.PhMember BucklingPhMember = 
                this.Model.Results.MemberChecks.First(i => i.Beams.Any(j => j == beam.Id));

            TP_Models.Results.Buckling.BucklingLength BucklingLength = null;
            TP_Models.Results.Buckling.BucklingChk BucklingRes = null;

            // The length entry containing the beam is taken from the chosen plane. The result is
            // then matched on that entry's Combination, so the printed result and length belong to
            // the same load combination.
            if (inPlane)
            {
                BucklingLength = BucklingPhMember.InPlane.First(i => i.Beams.Any(j => j == beam.Id));
                BucklingRes = BucklingPhMember.ResultsInPlane.First(i => i.CombinationId == BucklingLength.Combination);
            }
            else
            {
                BucklingLength = BucklingPhMember.OutPlane.First(i => i.Beams.Any(j => j == beam.Id));
                BucklingRes = BucklingPhMember.ResultsOutPlane.First(i => i.CombinationId == BucklingLength.Combination);
            }

            // Axis subscript used on I, lambda, Phi and chi: "yy" when the result axis is Y, and
            // "zz" for every other axis.
            string axis = BucklingRes.Axis == TP_Common.Enums.AppTypes.Axis.Y ? this._resSvc.GetRepString("yyValue") : this._resSvc.GetRepString("zzValue");
            text = AddText(inPlane ? this._resSvc.GetRepString("InPlaneLength") : this._resSvc.GetRepString("OutPlaneLength"), 
                normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
            text = AddSubText(text, string.Format(" {0}", this._resSvc.GetRepString("Lcr")),false, 2, 0);
            // The buckling length is stored in metres and printed in centimetres, for example 3.2
            // m prints as 320 cm.
            text.AddContent(string.Format(" = {0} cm", MathLib.Tools.Units.GetOutAccString(
                MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.M, 
                    BucklingLength.Length, MathLib.Tools.Units.Types.CM), this.m_UseAmDigitRule, 3)), this.normalStyle);

            text = this.AddText(this._resSvc.GetRepString("CritcalForce"), normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
            text = AddSubText(text, string.Format(" {0}", this._resSvc.GetRepString("Ncr")),false, 2, 0);
            text.AddContent(string.Format(" = {0}", this._resSvc.GetRepString("PIValue")), this.normalStyle);
            text.AddContent("2", this.supNormalStyle);
            text.AddContent(string.Format("*{0}*{1}", this._resSvc.GetRepString("EValue"), this._resSvc.GetRepString("IValue")), this.normalStyle);
            text.AddContent(axis, subNormalStyle);
            text = AddSubText(text, string.Format("/{0}", this._resSvc.GetRepString("Lcr")),false, 2, 0);
            text.AddContent("2", this.supNormalStyle);
            // Ncr is stored in newtons and printed in kN, for example 250000 N prints as 250 kN.
            text.AddContent(string.Format(" = {0} kN", MathLib.Tools.Units.GetOutAccString(
                MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.N, 
                        BucklingRes.Ncr, MathLib.Tools.Units.Types.KN), this.m_UseAmDigitRule, 3)), this.normalStyle);

			// Slenderness line, sqrt(A*fy/Ncr); the Eff subscript appears on A only for class 4
			// sections.
			text = this.AddText(string.Format("{0} {1} = {2}({3}", this._resSvc.GetRepString("Slenderness"), 
                this._resSvc.GetRepString("LValue"), this._resSvc.GetRepString("Sqrt"), this._resSvc.GetRepString("Area")), normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
            if(isClass4)
                text.AddContent(this._resSvc.GetRepString("Eff"), this.subNormalStyle);

			text = this.AddSubText(text, string.Format("*{0}", this._resSvc.GetRepString("Fy")),false, 2, 0);
            text = this.AddSubText(text, string.Format("/{0}", this._resSvc.GetRepString("Ncr")),false, 2, 0);
            text.AddContent(string.Format(") = {0}", MathLib.Tools.Units.GetOutAccString(BucklingRes.L, this.m_UseAmDigitRule, 3)), this.normalStyle);

            text = this.AddText(string.Format(this._resSvc.GetRepString("BucklingCurveAxis"), axis), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
            if (family.Type == TP_Common.Enums.AppTypes.SectionTypes.I)
            {
                double h = base._secSvc.GetSecAttribute(beam.Section, TP_Common.Section.SecAttributes.ISecAttrNames[TP_Common.Section.SecAttributes.ISecAttributes.H], 0, family.Type);
                double b = base._secSvc.GetSecAttribute(beam.Section, TP_Common.Section.SecAttributes.ISecAttrNames[TP_Common.Section.SecAttributes.ISecAttributes.b], 0, family.Type);
                double t = base._secSvc.GetSecAttribute(beam.Section, TP_Common.Section.SecAttributes.ISecAttrNames[TP_Common.Section.SecAttributes.ISecAttributes.tf], 0, family.Type);

                this.AddText(string.Format("{0}/{1} = {2}", this._resSvc.GetRepString("HValue"), this._resSvc.GetRepString("BValue"),
                    MathLib.Tools.Units.GetOutAccString(h/b, this.m_UseAmDigitRule, 3)), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text = AddSubText(string.Format("{0}", this._resSvc.GetRepString("TfValue")), false, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2, 0);
                text.AddContent(string.Format(" = {0} cm", MathLib.Tools.Units.GetOutAccString(
                    MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.MM,
                    t, MathLib.Tools.Units.Types.CM), this.m_UseAmDigitRule, 3)), this.normalStyle);
                
                this.AddText(string.Format("{0}: {1}", this._resSvc.GetRepString("Material"), family.SName), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                this.AddText("--> " + string.Format(this._resSvc.GetRepString("BucklingCurve"), this.GetBucklingCurveName(BucklingRes.A)), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
            }
            else
            {
                this.AddText(string.Format(this._resSvc.GetRepString("BucklingCurve"), this.GetBucklingCurveName(BucklingRes.A)), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
            }

            // The imperfection factor is printed raw from BucklingRes.A, the same value
            // GetBucklingCurveName uses for the curve name.
            this.AddText("--> " + string.Format(this._resSvc.GetRepString("ImperfectionFactor"), BucklingRes.A), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);

            // Three presentations of chi: chi = 1 when L <= 0.2; chi = 1 with the |Ned|/Ncr text
            // when Ncr <= 0.04; otherwise the full Phi and chi formulas with the stored F and X.
            if (BucklingRes.L <= 0.2d)
            {
                text = this.AddText(string.Format("{0} {1}", this._resSvc.GetRepString("ReductionFactor"), this._resSvc.GetRepString("XValue")), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(axis, subNormalStyle);
                text.AddContent(string.Format(" = 1 {0} {1} <= 0.2", this._resSvc.GetRepString("Since"), this._resSvc.GetRepString("LValue")), this.normalStyle);
            }
            else if (BucklingRes.Ncr <= 0.04d)
            {
                text = this.AddText(string.Format("{0} {1}", this._resSvc.GetRepString("ReductionFactor"), this._resSvc.GetRepString("XValue")), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(axis, subNormalStyle);
                text.AddContent(string.Format(" = 1 {0} ", this._resSvc.GetRepString("Since"), this._resSvc.GetRepString("LValue")), this.normalStyle);
                text = this.AddSubText(text, string.Format("|{0}", this._resSvc.GetRepString("Ned")),false, 2, 0);
                text = this.AddSubText(text, string.Format("|/{0}", this._resSvc.GetRepString("Ncr")),false, 3, 0);
                text.AddContent(" <= 4", this.normalStyle);
            }
            else
            {
                text = this.AddText(this._resSvc.GetRepString("FValue"), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(axis, subNormalStyle);
                text.AddContent(string.Format(" = 0.5*(1 + {0}*({1}", this._resSvc.GetRepString("a_Value"), this._resSvc.GetRepString("LValue")), this.normalStyle);
                text.AddContent(axis, subNormalStyle);
                text.AddContent(string.Format(" - 0.2) + {0}", this._resSvc.GetRepString("LValue")), this.normalStyle);
                text.AddContent(axis, subNormalStyle);
                text.AddContent("2", this.supNormalStyle);
                text.AddContent(string.Format(") = {0}", MathLib.Tools.Units.GetOutAccString(BucklingRes.F, this.m_UseAmDigitRule, 3)), this.normalStyle);

                // chi = min(1/(Phi + sqrt(Phi squared - lambda squared)); 1), followed by the
                // stored X and the Eq649 reference.
                text = this.AddText(this._resSvc.GetRepString("XValue"), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 0);
                text.AddContent(axis, subNormalStyle);
                text.AddContent(string.Format(" = {0}(1/({1}", this._resSvc.GetRepString("Min"), this._resSvc.GetRepString("FValue")), this.normalStyle);
                text.AddContent(axis, subNormalStyle);
                text.AddContent(string.Format(" + {0}({1}", this._resSvc.GetRepString("Sqrt"), this._resSvc.GetRepString("FValue")), this.normalStyle);
                text.AddContent(axis, subNormalStyle);
                text.AddContent("2", this.supNormalStyle);
                text.AddContent(string.Format(" - {0}", this._resSvc.GetRepString("LValue")), this.normalStyle);
                text.AddContent(axis, subNormalStyle);
                text.AddContent("2", this.supNormalStyle);
                text.AddContent(string.Format("));1) = {0} {1}", MathLib.Tools.Units.GetOutAccString(BucklingRes.X, this.m_UseAmDigitRule, 3), this._resSvc.GetRepString("Eq649")), this.normalStyle);
            }

            // Nb,Rd = chi*A*fy/gamma M1, converted from N to kN, with the Eq647 reference.
            text = AddSubText(string.Format("{0}", this._resSvc.GetRepString("Nbrd")), false, Infragistics.Documents.Reports.Report.TextAlignment.Left, 1, 0);
            text.AddContent(string.Format(" = {0}", this._resSvc.GetRepString("XValue")), this.normalStyle);
            text.AddContent(axis, subNormalStyle);
            text.AddContent(string.Format(" * {0}", this._resSvc.GetRepString("AValue")), this.normalStyle);
            if(isClass4)
                text.AddContent(this._resSvc.GetRepString("Eff"), this.subNormalStyle);
            text = AddSubText(text, string.Format(" * {0}", this._resSvc.GetRepString("Fy")),false, 4, 0);
            text = AddSubText(text, string.Format("/{0}", this._resSvc.GetRepString("gM1")),false, 2, 0);
            text.AddContent(string.Format(" = {0} {1}", MathLib.Tools.Units.GetOutAccString(
                MathLib.Tools.Units.ConvertTo(MathLib.Tools.Units.Types.N,
                            BucklingRes.NbRd, MathLib.Tools.Units.Types.KN), this.m_UseAmDigitRule, 3), this._resSvc.GetRepString("Eq647")), this.normalStyle);

            // Utilisation |Ned|/Nb,Rd is printed from BucklingRes.Criterion; a value of exactly 1
            // still counts as OK (green), anything above is NotOK (red).
            text = AddSubText(string.Format("|{0}", this._resSvc.GetRepString("Ned")), false, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2, 0);
            text = AddSubText(text, string.Format("|/{0}", this._resSvc.GetRepString("Nbrd")),false, 3, 0);
            text.AddContent(string.Format(" = {0} {1}", MathLib.Tools.Units.GetOutAccString(BucklingRes.Criterion, this.m_UseAmDigitRule, 3), 
                    this._resSvc.GetRepString("Eq646")), this.normalStyle);

            if (BucklingRes.Criterion <= 1)
                text.AddContent(" " + this._resSvc.GetRepString("OK"), this.greenStyle);
            else
                text.AddContent(" " + this._resSvc.GetRepString("NotOK"), this.redStyle);
            this.AddText(string.Empty, normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2);
        }
        
        /// <summary>
        /// Writes the cross-section and buckling part of one member type. It uses the "sec" entry
        /// of Max for the cross-section check, and the "in" and "out" entries, when present, for
        /// in-plane and out-of-plane buckling. If neither buckling entry is present, the tension
        /// message is written instead.
        /// </summary>
        private void Create3_2(TP_Common.Enums.AppTypes.MemberType MemType, string Title)
        {
            // Both titles go into a new chain, which the first section-data write also receives.
            Infragistics.Documents.Reports.Report.IChain chain = this.section.AddChain();

            this.AddText(Title, this.header3Style, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2, chain);
            this.AddText(this._resSvc.GetRepString("CrossSecRes"), this.header3Style, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2, chain);

            bool TensionCheck = true;
            // The section family defaults to the upper chord; only LOWER_CHORD and BRACING switch
            // it, so every other member type uses UpperSec.
            TP_Models.Sections.SectionFamily fam = this.Model.UpperSec;

            if (MemType == TP_Common.Enums.AppTypes.MemberType.LOWER_CHORD)
                fam = this.Model.LowerSec;
            else if (MemType == TP_Common.Enums.AppTypes.MemberType.BRACING)
                fam = this.Model.BracingSec;

            // Max is indexed by the member type's integer value and then by case key; Item1 of the
            // tuple is the beam id passed to GetBeam.
            TP_Models.Structural.Beam b = this.Model.GetBeam(this.Max[(int)MemType]["sec"].Item1);
            TP_Models.Results.Sections.SectionResult res = this.Model.Results.SectionChecks.First(i => i.BeamId == b.Id);

            // Section id, combination and load of the cross-section case are stored here, so both
            // buckling blocks compare against this case and not against each other.
            int SecId = b.Section.Id,
                CombId = res.CombinationId;
            double Load = this.Max[(int)MemType]["sec"].Item3;

            this.WriteSecData(b, fam, true, "sec", chain);
            this.WriteSectionClass(MemType, b, fam, res, "sec", true);

            // A buckling block is written only when both Item2 and Item3 of that case are
            // non-negative.
            if (this.Max[(int)MemType]["in"].Item2 >= 0 && this.Max[(int)MemType]["in"].Item3 >= 0)
            {
                // Any buckling block written means the member is not reported as tension-only.
                TensionCheck = false;

                this.AddText(this._resSvc.GetRepString("InPlaneRes"), this.header3Style, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2);

                b = this.Model.GetBeam(this.Max[(int)MemType]["in"].Item1);
                res = this.Model.Results.SectionChecks.First(i => i.BeamId == b.Id);

                // The third argument is true only when this beam's section differs from the
                // cross-section case.
                this.WriteSecData(b, fam, SecId != b.Section.Id, "in");

                // The class is rewritten when the section, the combination or the load differs.
                // For example, same section and combination but a load of 120 against 95 still
                // writes it again.
                if (SecId != b.Section.Id || CombId != res.CombinationId || Load != this.Max[(int)MemType]["in"].Item3)
                    this.WriteSectionClass(MemType, b, fam, res, "in");

                // The class 4 flag comes from the section's own Class, not from the section
                // result.
                this.WritePlane(b, fam, true, b.Section.Class == (int)TP_Common.Enums.AppTypes.ClassEn.Cls4);
            }

            if (this.Max[(int)MemType]["out"].Item2 >= 0 && this.Max[(int)MemType]["out"].Item3 >= 0)
            {
                TensionCheck = false;

                this.AddText(this._resSvc.GetRepString("OutPlaneRes"), this.header3Style, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2);

                b = this.Model.GetBeam(this.Max[(int)MemType]["out"].Item1);
                res = this.Model.Results.SectionChecks.First(i => i.BeamId == b.Id);

                this.WriteSecData(b, fam, SecId != b.Section.Id, "out");

                if (SecId != b.Section.Id || CombId != res.CombinationId || Load != this.Max[(int)MemType]["out"].Item3)
                    this.WriteSectionClass(MemType, b, fam, res, "in");

                this.WritePlane(b, fam, false, b.Section.Class == (int)TP_Common.Enums.AppTypes.ClassEn.Cls4);
            }

            // Reached with true only when neither the "in" nor the "out" case passed its checks.
            if (TensionCheck)
                this.AddText(this._resSvc.GetRepString("TensionMsg"), this.normalStyle, Infragistics.Documents.Reports.Report.TextAlignment.Left, 2);
        }
        
        /// <summary>
        /// Writes chapter 4 through Create4, passing true for every report type except Synthesis.
        /// It returns true on success. Any exception is caught and turned into false; the error
        /// window appears only in debug mode, so otherwise the false return is the only trace of
        /// the failure.
        /// </summary>
        protected override bool CreateChapter4(TP_Common.Enums.AppTypes.ReportType RepType)
        {
            try
            {
                this.Create4(RepType != TP_Common.Enums.AppTypes.ReportType.Synthesis);
                return true;
            }
            catch(Exception exc)
            {
                if (this._settSvc.IsDebugMode())
                {
                    this._winSvc.ShowErrorWindow(this._resSvc.GetRepString("Err_Report") + " -Chap4-", "", TP_Common.Tools.Errors.GetError(exc, true, false), false);
                }

                return false;
            }
        }
    }
}
