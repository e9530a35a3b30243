using System;
using System.Linq;
using MathLib.Tools;
using TP_Common.Section;
using TP_Models.Structural;
using TP_Models.Sections;
using TP_Models.Results.Sections;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Text;

namespace TrussesPlus.Reports
{
    public partial class PDFReportsService : BaseReporter
    {
        #region "Member Methods"
        /// <summary>
        /// Prints one member's section check into the report. MemType and part pick the Max entry
        /// that decides between the tension and compression layouts, with part defaulting to "sec".
        /// writeCrit set to false leaves out the closing compression resistance block but keeps the
        /// classification.
        /// </summary>
        private void WriteSectionClass(TP_Common.Enums.AppTypes.MemberType MemType, Beam beam, SectionFamily family, SectionResult secRes, string part = "sec", bool writeCrit = true)
        {
            IText txtSecClass = AddText(_resSvc.GetRepString("SecClassTitle"), italicBigStyle, TextAlignment.Left, 2);
            bool bSectionI = false;
            bool bSectionIAsym = false;
            // A negative third tuple item in Max[(int)MemType][part] selects the tension layout.
            // That branch returns at its end, so no classification or effective-area text is
            // written for it.
            if (Max[(int)MemType][part].Item3 < 0)
            {
                // Both resistances are read from the Tension entry whose CombinationId matches
                // secRes.CombinationId. First throws if no entry matches. NuRd is read here even
                // when the gross-section branch below never prints it.
                double NplRd = secRes.Tension.First(i => i.CombinationId == secRes.CombinationId).NplRd;
                double NuRd = secRes.Tension.First(i => i.CombinationId == secRes.CombinationId).NuRd;
                txtSecClass = AddSubText(_resSvc.GetRepString("NplRd"),false, TextAlignment.Left,1,0);
                txtSecClass.AddContent($" = {_resSvc.GetRepString("Area")}*", normalStyle);
                txtSecClass = AddSubText(txtSecClass,  _resSvc.GetRepString("Fy"),false);
                txtSecClass = AddSubText(txtSecClass, $"/{_resSvc.GetRepString("gM0")}",false, 2);
                // Resistances are stored in newtons and printed in kN, so an NplRd of 250000 N
                // shows as "250 kN". The digit format follows m_UseAmDigitRule.
                txtSecClass.AddContent($" = {Units.GetOutAccString(Units.ConvertTo(Units.Types.N, NplRd, Units.Types.KN), m_UseAmDigitRule)} kN " + _resSvc.GetRepString("Eq66"), normalStyle);

                // The net-section lines are only written when family.Anet is below 100. Otherwise
                // the design resistance is shown as equal to NplRd.
                if (family.Anet < 100)
                {
                    txtSecClass = AddSubText(_resSvc.GetRepString("NuRd"), false,TextAlignment.Left, 1, 0);
                    txtSecClass.AddContent($" = 0.9*{_resSvc.GetRepString("Area")}", normalStyle);
                    txtSecClass.AddContent(_resSvc.GetRepString("Net"), subNormalStyle);
                    txtSecClass = AddSubText(txtSecClass, $"*{_resSvc.GetRepString("Fy")}", false, 2);
                    txtSecClass = AddSubText(txtSecClass, $"/{_resSvc.GetRepString("gM2")}", false, 2);
                    txtSecClass.AddContent($" = {Units.GetOutAccString(Units.ConvertTo(Units.Types.N, NuRd, Units.Types.KN), m_UseAmDigitRule)} kN " + _resSvc.GetRepString("Eq67"), normalStyle);

                    // The design tension resistance is the smaller of the two. For example, NplRd
                    // 300000 N and NuRd 280000 N print NtRd = 280 kN.
                    double Ncrd = Math.Min(NplRd, NuRd);
                    txtSecClass = AddSubText(_resSvc.GetRepString("NtRd"), false, TextAlignment.Left, 1, 0);
                    txtSecClass.AddContent($" = {_resSvc.GetRepString("Min")}(", normalStyle);
                    txtSecClass = AddSubText(txtSecClass, _resSvc.GetRepString("NplRd"), false);
                    txtSecClass = AddSubText(txtSecClass, $";{_resSvc.GetRepString("NuRd")}", false, 2);
                    txtSecClass.AddContent($") = {Units.GetOutAccString(Units.ConvertTo(Units.Types.N, Ncrd, Units.Types.KN), m_UseAmDigitRule)} kN", normalStyle);
                }
                else
                {
                    // In this case no net-section resistance is printed, and NtRd is shown with
                    // the NplRd value.
                    txtSecClass = AddSubText(_resSvc.GetRepString("NtRd"), false, TextAlignment.Left, 1, 0);
                    txtSecClass.AddContent($" = ", normalStyle);
                    txtSecClass = AddSubText(txtSecClass, _resSvc.GetRepString("NplRd"),false);
                    txtSecClass.AddContent($" = {Units.GetOutAccString(Units.ConvertTo(Units.Types.N, NplRd, Units.Types.KN), m_UseAmDigitRule)} kN", normalStyle);
                }

                // The utilisation printed here is secRes.MaxCriterion as stored. The code does not
                // divide anything itself, so this line only labels it as Ned/NtRd.
                txtSecClass= AddSubText(_resSvc.GetRepString("Ned"),false, TextAlignment.Left, 1, 0);
                txtSecClass = AddSubText(txtSecClass, $"/{_resSvc.GetRepString("NtRd")}",false, 2);
                txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.MaxCriterion, m_UseAmDigitRule)} " + _resSvc.GetRepString("Eq65")+" ", normalStyle);
                // The limit includes 1: a criterion of exactly 1.0 is marked OK in green, and 1.01
                // is marked NotOK in red.
                if (secRes.MaxCriterion <= 1)
                {
                    txtSecClass.AddContent(" " + _resSvc.GetRepString("OK"), greenStyle);
                }
                else
                {
                    txtSecClass.AddContent(" " + _resSvc.GetRepString("NotOK"), redStyle);
                }
                // An empty line keeps the tension block apart from whatever the caller writes
                // next. The early return keeps every later block out of a tension report.
                AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
                return;
            }

            if (family.Type== TP_Common.Enums.AppTypes.SectionTypes.I)
            {
                double d = _secSvc.GetSecAttribute(beam.Section, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.d],0, family.Type);
                AddText($"{_resSvc.GetRepString("DValue")} = {Units.GetOutAccString(d, m_UseAmDigitRule)} mm", normalStyle, TextAlignment.Left);
                AddText($"{_resSvc.GetRepString("CValue")} = {Units.GetOutAccString(secRes.Classifier.Cf, m_UseAmDigitRule)} mm", normalStyle, TextAlignment.Left);
                txtSecClass = AddText($"{_resSvc.GetRepString("Web")}: {_resSvc.GetRepString("DValue")}/", normalStyle, TextAlignment.Left);
                txtSecClass = AddSubText(txtSecClass,  _resSvc.GetRepString("TwValue"),false);
                txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.Classifier.WebCriterion, m_UseAmDigitRule)} --> {_resSvc.GetRepString("Class")}{secRes.Classifier.WebClass}");
                txtSecClass = AddText($"{_resSvc.GetRepString("Flange")}: {_resSvc.GetRepString("CValue")}/", normalStyle, TextAlignment.Left);
                txtSecClass = AddSubText(txtSecClass, _resSvc.GetRepString("TfValue"),false);
                txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.Classifier.FlangeCriterion, m_UseAmDigitRule)} --> {_resSvc.GetRepString("Class")}{secRes.Classifier.FlangeClass}");
            }
            else
            {
                // bSectionI is set for every family that is not of type I. Later code uses it to
                // choose leg labels rather than web and flange labels.
                bSectionI = true;
                // A negative t attribute, read with the L-section attribute names, sets
                // bSectionIAsym. The section is then described by a single leg ratio based on Cw
                // and WebCriterion.
                if (_secSvc.GetSecAttribute(beam.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.t], 0, family.Type) < 0)
                {
                    bSectionIAsym = true;
                    AddText($"{_resSvc.GetRepString("CValue")} = {Units.GetOutAccString(secRes.Classifier.Cw, m_UseAmDigitRule)} mm", normalStyle, TextAlignment.Left);
                    txtSecClass = AddText($"{_resSvc.GetRepString("Leg")}: {_resSvc.GetRepString("CValue")}/", normalStyle, TextAlignment.Left);
                    txtSecClass = AddSubText(txtSecClass, $"{_resSvc.GetRepString("TfValue")}",false,2);
                    txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.Classifier.WebCriterion, m_UseAmDigitRule)} --> {_resSvc.GetRepString("Class")}{secRes.Classifier.WebClass}");
                }
                else
                {
                    // In the two-leg layout, the long leg uses Cw, WebCriterion and WebClass, and
                    // the short leg uses Cf, FlangeCriterion and FlangeClass.
                    AddText($"{_resSvc.GetRepString("DValue")} = {Units.GetOutAccString(secRes.Classifier.Cw, m_UseAmDigitRule)} mm", normalStyle, TextAlignment.Left);
                    AddText($"{_resSvc.GetRepString("CValue")} = {Units.GetOutAccString(secRes.Classifier.Cf, m_UseAmDigitRule)} mm", normalStyle, TextAlignment.Left);
                    txtSecClass = AddText($"{_resSvc.GetRepString("LongLeg")}: {_resSvc.GetRepString("DValue")}/", normalStyle, TextAlignment.Left);
                    txtSecClass = AddSubText(txtSecClass, _resSvc.GetRepString("TfValue"),false);
                    txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.Classifier.WebCriterion, m_UseAmDigitRule)} --> {_resSvc.GetRepString("Class")}{secRes.Classifier.WebClass}");
                    txtSecClass = AddText($"{_resSvc.GetRepString("ShortLeg")}: {_resSvc.GetRepString("CValue")}/", normalStyle, TextAlignment.Left);
                    txtSecClass = AddSubText(txtSecClass, _resSvc.GetRepString("TfValue"),false);
                    txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.Classifier.FlangeCriterion, m_UseAmDigitRule)} --> {_resSvc.GetRepString("Class")}{secRes.Classifier.FlangeClass}");
                }
            }
            // The overall class printed here is Classifier.Class, taken as given and not derived
            // from the two part classes shown above.
            AddText($"{_resSvc.GetRepString("SectionClass")} {secRes.Classifier.Class}", normalStyle, TextAlignment.Left, 2);

            // Only class 4 adds the effective-width and effective-area working. Classes 1 to 3 go
            // straight on to the resistance check.
            if (secRes.Classifier.Class == 4)
            {
                string nextLine = string.Empty;
                AddText(_resSvc.GetRepString("CalcAeffTitle"), italicBigStyle, TextAlignment.Left, 2);
                txtSecClass = AddText(_resSvc.GetRepString("EffectiveWidth"), italicBigStyle, TextAlignment.Left);
                // The heading names the plate that governs the effective width.
                if (bSectionI)
                {
                    // For the leg layout, the asymmetric case always says Leg. Otherwise a class 4
                    // WebClass points to the long leg, and any other value points to the short
                    // leg.
                    nextLine = bSectionIAsym ? _resSvc.GetRepString("Leg") :
                        (secRes.Classifier.WebClass == 4 ? _resSvc.GetRepString("LongLeg") : _resSvc.GetRepString("ShortLeg"));
                }
                else
                {
                    nextLine = secRes.Classifier.WebClass == 4 ? _resSvc.GetRepString("Web") : _resSvc.GetRepString("Flange");
                }
                txtSecClass.AddContent(nextLine, italicBigStyle);
                AddText(string.Empty, normalStyle, TextAlignment.Left, 2);

                if (family.Type == TP_Common.Enums.AppTypes.SectionTypes.I && secRes.Classifier.WebClass == 4)
                {
                    WriteISecWebEff(secRes);
                }
                else
                {
                    WriteEff(secRes, bSectionI, bSectionIAsym);
                }
            }
            
            // The compression check is written for all classes when writeCrit is true. Class 4 is
            // the only difference in the printed formula.
            if (writeCrit)
            {
                AddText(_resSvc.GetRepString("SecResTitle"), italicBigStyle, TextAlignment.Left, 2);
                txtSecClass = AddSubText(_resSvc.GetRepString("NcRd"), false, TextAlignment.Left, 1,0);
                txtSecClass.AddContent($" = {_resSvc.GetRepString("Area")}",normalStyle);
                // For class 4 the area symbol gets an "Eff" subscript, so the formula reads as
                // effective area times Fy over gM0.
                if (secRes.Classifier.Class == 4)
                {
                    txtSecClass.AddContent(_resSvc.GetRepString("Eff"),subNormalStyle);
                }
                txtSecClass = AddSubText(txtSecClass, $"*{_resSvc.GetRepString("Fy")}",false,2, 0);
                txtSecClass = AddSubText(txtSecClass, $"/{_resSvc.GetRepString("gM0")}",false, 2);
                // NcRd comes from the Compression entry that matches the current combination. As
                // with tension, First throws if none matches, and the value is converted from N to
                // kN.
                txtSecClass.AddContent($" = {Units.GetOutAccString(Units.ConvertTo(Units.Types.N, secRes.Compression.First(i => i.CombinationId == secRes.CombinationId).NcRd, Units.Types.KN), m_UseAmDigitRule)} kN " + _resSvc.GetRepString("Eq610"), normalStyle);

                // The compression utilisation is labelled with absolute bars around Ned. The
                // number shown is still secRes.MaxCriterion, the same field the tension layout
                // prints.
                txtSecClass = AddSubText("|" + _resSvc.GetRepString("Ned"),false, TextAlignment.Left, 2, 0);
                txtSecClass = AddSubText(txtSecClass, $"|/{_resSvc.GetRepString("NcRd")}", false, 3);
                txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.MaxCriterion, m_UseAmDigitRule)} " + _resSvc.GetRepString("Eq69"), normalStyle);
                // The same inclusive limit of 1 as the tension check decides between the green OK
                // and the red NotOK.
                if (secRes.MaxCriterion <= 1)
                {
                    txtSecClass.AddContent(" " + _resSvc.GetRepString("OK"), greenStyle);
                }
                else
                {
                    txtSecClass.AddContent(" " + _resSvc.GetRepString("NotOK"), redStyle);
                }
                AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
            }
        }

        private void WriteISecWebEff(SectionResult secRes)
        {
            // 0.673 is the slenderness limit that picks which reduction-factor line is printed. It
            // plays no part in computing RWeb.
            double dLambdaLim = 0.673;
            string wp = _resSvc.GetRepString("Web");
            string eff = _resSvc.GetRepString("Eff");
            string twvalue= _resSvc.GetRepString("TwValue");
            string table41= _resSvc.GetRepString("table41");
            string eqlambda= _resSvc.GetRepString("Eq44");
            //Factor Psi
            IText txtSecClass = AddText(_resSvc.GetRepString("PsValue"), normalStyle, TextAlignment.Left);
            txtSecClass.AddContent(wp, subNormalStyle);
            // The stress ratio for the web is printed as the fixed value 1. It is not read from
            // the results, and the reduction formula below uses it as "3 + Psi".
            txtSecClass.AddContent($" = {1}, ", normalStyle);
            txtSecClass = AddSubText(txtSecClass, _resSvc.GetRepString("KSValue"), false);
            txtSecClass.AddContent("," + wp, subNormalStyle);
            txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.AEffective.KsWeb, m_UseAmDigitRule)} {table41}", normalStyle);
            //Beff
            txtSecClass = AddText(_resSvc.GetRepString("B_Value"), normalStyle, TextAlignment.Left);
            txtSecClass.AddContent(wp, subNormalStyle);
            txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.AEffective.B_Web, m_UseAmDigitRule)} mm", normalStyle);
            txtSecClass = AddText(_resSvc.GetRepString("LValue"), normalStyle, TextAlignment.Left);
            txtSecClass.AddContent("," + wp, subNormalStyle);
            txtSecClass.AddContent($" = ({_resSvc.GetRepString("B_Value")}", normalStyle);
            txtSecClass.AddContent(wp, subNormalStyle);
            txtSecClass = AddSubText(txtSecClass, $"/{twvalue}", false, 2);
            // The slenderness is printed as the web plate width over tw, divided by 28.4 times e
            // times the square root of the buckling factor, followed by the stored LpWeb.
            txtSecClass.AddContent($"/(28.4*{_resSvc.GetRepString("e_Value")}*{_resSvc.GetRepString("Sqrt")}(", normalStyle);
            txtSecClass = AddSubText(txtSecClass, _resSvc.GetRepString("KSValue"),false);
            txtSecClass.AddContent("," + wp, subNormalStyle);
            txtSecClass.AddContent($")) = {Units.GetOutAccString(secRes.AEffective.LpWeb, m_UseAmDigitRule)}", normalStyle);
            // A web slenderness at or below 0.673 prints the reduction factor as a bare value.
            // Above the limit the full min(...; 1) expression is written before the same stored
            // RWeb.
            if (secRes.AEffective.LpWeb <= dLambdaLim)
            {
                txtSecClass = AddText(_resSvc.GetRepString("PValue"), normalStyle, TextAlignment.Left);
                txtSecClass.AddContent(wp, subNormalStyle);
                txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.AEffective.RWeb, m_UseAmDigitRule)}", normalStyle);
            }
            else
            {
                // With the printed Psi of 1, the text reads (lambda - 0.22)/lambda squared, capped
                // at 1. For a slenderness of 1.0 that expression gives 0.78.
                txtSecClass = AddText(_resSvc.GetRepString("PValue"), normalStyle, TextAlignment.Left);
                txtSecClass.AddContent(wp, subNormalStyle);
                txtSecClass.AddContent($" = {_resSvc.GetRepString("Min")}(({_resSvc.GetRepString("LValue")}", normalStyle);
                txtSecClass.AddContent(_resSvc.GetRepString("PValue") + "," + wp, subNormalStyle);
                txtSecClass.AddContent($" - 0.055*(3 + {_resSvc.GetRepString("PsValue")}", normalStyle);
                txtSecClass.AddContent(wp, subNormalStyle);
                txtSecClass.AddContent($"))/{_resSvc.GetRepString("LValue")}", normalStyle);
                txtSecClass.AddContent("2", supNormalStyle);
                txtSecClass.AddContent(_resSvc.GetRepString("PValue") + "," + wp, subNormalStyle);
                txtSecClass.AddContent($";1) = {Units.GetOutAccString(secRes.AEffective.RWeb, m_UseAmDigitRule)} {eqlambda}", normalStyle);
            }
            // The effective web width is shown as the reduction factor times the web plate width
            // plus twice the AngleValue term, followed by the stored BeffWeb in mm.
            txtSecClass = AddText(_resSvc.GetRepString("BValue"), normalStyle, TextAlignment.Left);
            txtSecClass.AddContent(eff + "," + wp, subNormalStyle);
            txtSecClass.AddContent($" = {_resSvc.GetRepString("PValue")}", normalStyle);
            txtSecClass.AddContent(wp, subNormalStyle);
            txtSecClass.AddContent($"*{_resSvc.GetRepString("B_Value")}", normalStyle);
            txtSecClass.AddContent(wp, subNormalStyle);
            txtSecClass.AddContent($" + 2*{_resSvc.GetRepString("AngleValue")} = {Units.GetOutAccString(secRes.AEffective.BeffWeb, m_UseAmDigitRule)} mm", normalStyle);
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
            //Effective area
            AddText(_resSvc.GetRepString("EffectiveArea"), italicBigStyle, TextAlignment.Left, 2);
            // The flange width is printed without reduction before the area formula. This method
            // handles only the web-governed case, so the flanges enter the area at full width.
            txtSecClass = AddText(_resSvc.GetRepString("BValue"), normalStyle, TextAlignment.Left);
            txtSecClass.AddContent(_resSvc.GetRepString("Flange"), subNormalStyle);
            txtSecClass.AddContent($" = {Units.GetOutAccString(secRes.AEffective.BFlange, m_UseAmDigitRule)} mm", normalStyle);
            txtSecClass = AddText(_resSvc.GetRepString("Area"), normalStyle, TextAlignment.Left);
            txtSecClass.AddContent(eff, subNormalStyle);
            txtSecClass.AddContent($" = 2*{_resSvc.GetRepString("BValue")}", normalStyle);
            txtSecClass.AddContent(_resSvc.GetRepString("Flange"), subNormalStyle);
            txtSecClass = AddSubText(txtSecClass, $"*{_resSvc.GetRepString("TfValue")}", false, 2);
            txtSecClass.AddContent($"+{_resSvc.GetRepString("BValue")}", normalStyle);
            txtSecClass.AddContent(eff + "," + wp, subNormalStyle);
            txtSecClass = AddSubText(txtSecClass, $"*{twvalue}", false, 2);
            // The last term adds four times (1 - PI/4) times AngleValue squared to the two flanges
            // and the effective web strip.
            txtSecClass.AddContent($"+ 4*(1 - {_resSvc.GetRepString("PIValue")}/4)*{_resSvc.GetRepString("AngleValue")}", normalStyle);
            txtSecClass.AddContent("2", supNormalStyle);
            // Aeff is stored in mm² and printed in cm², so 1250 mm² appears as 12.5 cm². The
            // superscript 2 is added as separate content after "cm".
            txtSecClass.AddContent($" = {Units.GetOutAccString(Units.ConvertTo(Units.Types.MM2, secRes.AEffective.Aeff, Units.Types.CM2), m_UseAmDigitRule)} cm", normalStyle);
            txtSecClass.AddContent("2", supNormalStyle);
            AddText(string.Empty, normalStyle, TextAlignment.Left, 2);
        }
        #endregion
    }
}
