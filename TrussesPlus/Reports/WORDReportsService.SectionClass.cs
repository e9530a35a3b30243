/*
 * Writes the section-classification and section-resistance part of the Word calculation report for
 * one member and one section result. The text is built as styled runs through m_Doc, with labels
 * looked up by key from _resSvc. All numbers are read from the SectionResult; the formulas are
 * only printed as text, and the code computes nothing apart from one Math.Min. Tension members get
 * a short resistance check and leave early. Other members get a web/flange or leg classification.
 * Class 4 sections then get an effective-width block, written either by WriteISecWebEff or by
 * WriteEff. An optional compression check comes last.
 */
using System;
using System.Linq;
using Infragistics.Documents.Word;
using TP_Services;
using TrussesPlus.Properties;
using TP_Common;
using MathLib;
using MathLib.Tools;
using TP_Models.Structural;
using TP_Models.Results.Sections;
using TP_Models.Results;
using TP_Common.Enums;
using TP_Models.Sections;
using TP_Common.Section;

namespace TrussesPlus.Reports
{
    /// <summary>
    /// A class to generate a report Word-document with details of calculations
    /// </summary>
    public partial class WORDReportsService : BaseReporter
    {
        #region Section Class

        /// <summary>
        /// Writes the classification for one section result. The member type and part select an
        /// entry in Max, and a negative Item3 there sends the member down the tension path. The
        /// parameter part defaults to "sec" and must exist as a key in Max[(int)MemType]. When
        /// writeCrit is false, the compression check at the end is left out, but the classification
        /// and any class 4 block are still written.
        /// </summary>
        private void WriteSectionClass(AppTypes.MemberType MemType, Beam beam, SectionFamily family, SectionResult secRes, string part = "sec", bool writeCrit = true)
        {
            AddingToPage(2, null);

            AddParagraph(_resSvc.GetRepString("SecClassTitle"), italicBigStyle, 1);

            bool isIsLeg = false;

            // Only set when the leg attribute read below is negative. It makes the class 4 block
            // name a single "Leg" and pass the equal-legs case on to WriteEff.
            bool isEqLegs = false;

            // A negative Item3 is treated as tension. This path writes the tension resistance and
            // the utilisation, then returns before any classification is written.
            if (Max[(int)MemType][part].Item3 < 0)
            {
                AddingToPage(1, null);

                // First throws InvalidOperationException if no tension entry has the result's
                // CombinationId. Both limits come from that same entry, in newtons.
                var antLim = secRes.Tension.First(i => i.CombinationId == secRes.CombinationId).NplRd;

                var strLim = secRes.Tension.First(i => i.CombinationId == secRes.CombinationId).NuRd;

                // Each AddingToPage call in this method is passed the number of lines that the
                // block after it writes.
                m_Doc.StartParagraph();
                AddSubText(_resSvc.GetRepString("NplRd"));
                m_Doc.AddTextRun(string.Format(" = {0}*", _resSvc.GetRepString("Area")), normalStyle);
                AddSubText(_resSvc.GetRepString("Fy"));
                AddSubText(string.Format("/{0}", _resSvc.GetRepString("gM0")), false, 2);
                m_Doc.AddTextRun(string.Format(" = {0} kN {1}", 
                    Units.GetOutAccString(Units.ConvertTo(Units.Types.N, antLim, Units.Types.KN), m_UseAmDigitRule, 3), _resSvc.GetRepString("Eq66")), normalStyle);
                m_Doc.AddNewLine();

                // The net-section limit is printed only when family.Anet is below 100. In that
                // case the governing value is the smaller of the two limits. Otherwise NtRd is
                // reported as equal to NplRd, and strLim is read but not shown.
                if (family.Anet < 100)
                {
                    AddingToPage(2, null);

                    AddSubText(_resSvc.GetRepString("NuRd"));
                    m_Doc.AddTextRun(string.Format(" = 0.9*{0}", _resSvc.GetRepString("Area")), normalStyle);
                    m_Doc.AddTextRun(_resSvc.GetRepString("Net"), subNormalStyle);
                    AddSubText(string.Format("*{0}", _resSvc.GetRepString("Fy")), false, 2);
                    AddSubText(string.Format("/{0}", _resSvc.GetRepString("gM2")), false, 2);
                    m_Doc.AddTextRun(string.Format(" = {0} kN {1}",
                        Units.GetOutAccString(Units.ConvertTo(Units.Types.N, strLim, Units.Types.KN), m_UseAmDigitRule, 3), _resSvc.GetRepString("Eq67")), normalStyle);
                    m_Doc.AddNewLine();

                    // Worked example: antLim = 300000 N and strLim = 280000 N give resLim = 280000
                    // N, which is printed as 280 kN after the N to kN conversion.
                    var resLim = Math.Min(antLim, strLim);

                    AddSubText(_resSvc.GetRepString("NtRd"));
                    m_Doc.AddTextRun(string.Format(" = {0}(", _resSvc.GetRepString("Min")), normalStyle);
                    AddSubText(_resSvc.GetRepString("NplRd"));
                    AddSubText(string.Format(";{0}", _resSvc.GetRepString("NuRd")), false, 2);
                    m_Doc.AddTextRun(string.Format(") = {0} kN", 
                        Units.GetOutAccString(Units.ConvertTo(Units.Types.N, resLim, Units.Types.KN), m_UseAmDigitRule, 3)), normalStyle);
                }
                else
                {
                    // Only one line follows, NtRd = NplRd, so one line is requested here.
                    AddingToPage(1, null);

                    AddSubText(_resSvc.GetRepString("NtRd"));
                    m_Doc.AddTextRun(" = ", normalStyle);
                    AddSubText(_resSvc.GetRepString("NplRd"));
                    m_Doc.AddTextRun(string.Format(" = {0} kN", 
                        Units.GetOutAccString(Units.ConvertTo(Units.Types.N, antLim, Units.Types.KN), m_UseAmDigitRule, 3)), normalStyle);
                }

                m_Doc.AddNewLine();

                AddingToPage(1, null);

                AddSubText(_resSvc.GetRepString("Ned"));
                AddSubText(string.Format("/{0}", _resSvc.GetRepString("NtRd")), false, 2);
                m_Doc.AddTextRun(string.Format(" = {0} {1} ", 
                    Units.GetOutAccString(secRes.MaxCriterion, m_UseAmDigitRule, 3), _resSvc.GetRepString("Eq65")), normalStyle);
                // The limit is inclusive. A MaxCriterion of 1.0 prints OK in green, and 1.02
                // prints NotOK in red. The ratio shown is MaxCriterion as it is stored, so it is
                // not recomputed from the printed resistances.
                if (secRes.MaxCriterion <= 1.0)
                {
                    m_Doc.AddTextRun(" " + _resSvc.GetRepString("OK"), greenStyle);
                }
                else
                {
                    m_Doc.AddTextRun(" " + _resSvc.GetRepString("NotOK"), redStyle);
                }

                m_Doc.EndParagraph();
                LeaveLinesSpace(1, true);

                // Returning here means tension members never get a classification, a class 4 block
                // or a compression check, whatever writeCrit is set to.
                return;
            }

            // One paragraph holds every classification line and the overall class line. It is
            // closed after the overall class.
            m_Doc.StartParagraph();

            //classification
            if (family.Type == AppTypes.SectionTypes.I)
            {
                AddingToPage(4, null);

                var w = _secSvc.GetSecAttribute(beam.Section, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.d], 0, family.Type);

                m_Doc.AddTextRun(string.Format("{0} = {1} mm", 
                    _resSvc.GetRepString("DValue"), Units.GetOutAccString(w, m_UseAmDigitRule, 3)), normalStyle);
                m_Doc.AddNewLine();

                m_Doc.AddTextRun(string.Format("{0} = {1} mm", 
                    _resSvc.GetRepString("CValue"), Units.GetOutAccString(secRes.Classifier.Cf, m_UseAmDigitRule, 3)), normalStyle);
                m_Doc.AddNewLine();

                m_Doc.AddTextRun(string.Format("{0}: {1}/", _resSvc.GetRepString("Web"), _resSvc.GetRepString("DValue")), normalStyle);
                AddSubText(_resSvc.GetRepString("TwValue"));
                m_Doc.AddTextRun(string.Format(" = {0} --> {1}{2}", 
                    Units.GetOutAccString(secRes.Classifier.WebCriterion, m_UseAmDigitRule, 3), _resSvc.GetRepString("Class"), secRes.Classifier.WebClass));
                m_Doc.AddNewLine();

                m_Doc.AddTextRun(string.Format("{0}: {1}/", 
                    _resSvc.GetRepString("Flange"), _resSvc.GetRepString("CValue")), normalStyle);
                AddSubText(_resSvc.GetRepString("TfValue"));
                m_Doc.AddTextRun(string.Format(" = {0} --> {1}{2}", 
                    Units.GetOutAccString(secRes.Classifier.FlangeCriterion, m_UseAmDigitRule, 3), _resSvc.GetRepString("Class"), secRes.Classifier.FlangeClass));
                m_Doc.AddNewLine();
            }
            else
            {
                isIsLeg = true;

                // The value read into isVert is the attribute at the LSecAttributes.t key. Only
                // its sign is used: a negative value selects the single-leg layout.
                var isVert = _secSvc.GetSecAttribute(beam.Section, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.t], 0, family.Type);

                if (isVert < 0)
                {
                    AddingToPage(2, null);

                    // In the equal-legs case one ratio covers both legs. The value printed for c
                    // is Classifier.Cw, and the ratio and class come from the web fields of the
                    // classifier.
                    isEqLegs = true;

                    m_Doc.AddTextRun(string.Format("{0} = {1} mm", 
                        _resSvc.GetRepString("CValue"), Units.GetOutAccString(secRes.Classifier.Cw, m_UseAmDigitRule, 3)), normalStyle);
                    m_Doc.AddNewLine();

                    m_Doc.AddTextRun(string.Format("{0}: {1}/", _resSvc.GetRepString("Leg"), _resSvc.GetRepString("CValue")), normalStyle);
                    AddSubText(string.Format("{0}", _resSvc.GetRepString("TfValue")), false, 2);
                    m_Doc.AddTextRun(string.Format(" = {0} --> {1}{2}", 
                        Units.GetOutAccString(secRes.Classifier.WebCriterion, m_UseAmDigitRule, 3), _resSvc.GetRepString("Class"), secRes.Classifier.WebClass));
                    m_Doc.AddNewLine();
                }
                else
                {
                    // For unequal legs, d shows Cw and c shows Cf. The long leg is reported with
                    // the web criterion and class, and the short leg with the flange criterion and
                    // class. The class 4 block below relies on this same mapping.
                    AddingToPage(4, null);

                    m_Doc.AddTextRun(string.Format("{0} = {1} mm", 
                        _resSvc.GetRepString("DValue"), Units.GetOutAccString(secRes.Classifier.Cw, m_UseAmDigitRule, 3)), normalStyle);
                    m_Doc.AddNewLine();

                    m_Doc.AddTextRun(string.Format("{0} = {1} mm", 
                        _resSvc.GetRepString("CValue"), Units.GetOutAccString(secRes.Classifier.Cf, m_UseAmDigitRule, 3)), normalStyle);
                    m_Doc.AddNewLine();

                    m_Doc.AddTextRun(string.Format("{0}: {1}/", 
                        _resSvc.GetRepString("LongLeg"), _resSvc.GetRepString("DValue")), normalStyle);
                    AddSubText(_resSvc.GetRepString("TfValue"));
                    m_Doc.AddTextRun(string.Format(" = {0} --> {1}{2}", 
                        Units.GetOutAccString(secRes.Classifier.WebCriterion, m_UseAmDigitRule, 3), _resSvc.GetRepString("Class"), secRes.Classifier.WebClass));
                    m_Doc.AddNewLine();

                    m_Doc.AddTextRun(string.Format("{0}: {1}/", 
                        _resSvc.GetRepString("ShortLeg"), _resSvc.GetRepString("CValue")), normalStyle);

                    AddSubText(_resSvc.GetRepString("TfValue"));
                    m_Doc.AddTextRun(string.Format(" = {0} --> {1}{2}",
                        Units.GetOutAccString(secRes.Classifier.FlangeCriterion, m_UseAmDigitRule, 3), _resSvc.GetRepString("Class"), secRes.Classifier.FlangeClass));
                    m_Doc.AddNewLine();
                }
            }

            // The overall class comes from Classifier.Class and is reported separately from the
            // part classes. It alone decides whether the class 4 block and the Eff subscript
            // appear.
            m_Doc.AddTextRun(string.Format("{0} {1}", _resSvc.GetRepString("SectionClass"), secRes.Classifier.Class), normalStyle);

            m_Doc.EndParagraph();
            LeaveLinesSpace(1, true);

            if (secRes.Classifier.Class == 4)
            {
                AddingToPage(2, null);

                string type = string.Empty;
                AddParagraph(_resSvc.GetRepString("CalcAeffTitle"), italicBigStyle, 1);

                m_Doc.StartParagraph();
                m_Doc.AddTextRun(_resSvc.GetRepString("EffectiveWidth"), italicBigStyle);

                if (isIsLeg)
                {
                    if (isEqLegs)
                    {
                        type = _resSvc.GetRepString("Leg");
                    }
                    else
                    {
                        type = secRes.Classifier.WebClass == 4 ? _resSvc.GetRepString("LongLeg") : _resSvc.GetRepString("ShortLeg");
                    }
                }
                else
                {   
                    type = secRes.Classifier.WebClass == 4 ? _resSvc.GetRepString("Web") : _resSvc.GetRepString("Flange");
                }
                
                m_Doc.AddTextRun(type, italicBigStyle);
                
                m_Doc.EndParagraph();

                LeaveLinesSpace(1, true);

                if (family.Type == AppTypes.SectionTypes.I && secRes.Classifier.WebClass == 4)
                {
                    WriteISecWebEff(secRes);
                }
                else
                {
                    WriteEff(secRes, isIsLeg, isEqLegs);
                }
            }
            
            // The compression check reads NcRd from the Compression entry that matches
            // CombinationId. As with the tension path, First throws if there is no such entry.
            if (writeCrit)
            {
                AddingToPage(4, null);

                AddParagraph(_resSvc.GetRepString("SecResTitle"), italicBigStyle, 1);

                m_Doc.StartParagraph();
                AddSubText(_resSvc.GetRepString("NcRd"));
                m_Doc.AddTextRun(string.Format(" = {0}", _resSvc.GetRepString("Area")), normalStyle);
                // The Eff subscript marks the area as the effective area, and it is only added
                // when the overall class is 4.
                if (secRes.Classifier.Class == 4)
                {
                    m_Doc.AddTextRun(_resSvc.GetRepString("Eff"), subNormalStyle); 
                }

                AddSubText(string.Format("*{0}", _resSvc.GetRepString("Fy")), false, 2);
                AddSubText(string.Format("/{0}", _resSvc.GetRepString("gM0")), false, 2);
                m_Doc.AddTextRun(string.Format(" = {0} kN {1}",
                    Units.GetOutAccString(Units.ConvertTo(Units.Types.N, secRes.Compression.First(i => i.CombinationId == secRes.CombinationId).NcRd, Units.Types.KN), m_UseAmDigitRule, 3), _resSvc.GetRepString("Eq610")), normalStyle);
                m_Doc.AddNewLine();

                // The absolute bars show that the ratio uses the size of Ned. The value printed is
                // still the stored MaxCriterion.
                AddSubText("|" + _resSvc.GetRepString("Ned"), false, 2);
                AddSubText(string.Format("|/{0}", _resSvc.GetRepString("NcRd")), false, 3);
                m_Doc.AddTextRun(string.Format(" = {0} {1}", 
                    Units.GetOutAccString(secRes.MaxCriterion, m_UseAmDigitRule, 3), _resSvc.GetRepString("Eq69")), normalStyle);
                // The same inclusive check is used as on the tension path, so a criterion of
                // exactly 1 prints OK.
                if (secRes.MaxCriterion <= 1)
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
        }

        /// <summary>
        /// Writes the effective-width working for a class 4 I-section web, followed by the
        /// effective area of the whole section. Every value comes from secRes.AEffective, and the
        /// method only formats the expressions around those values.
        /// </summary>
        private void WriteISecWebEff(SectionResult secRes)
        {
            #region ISection 3class web

            // Slenderness limit for the web. At or below it, the reduction factor is printed as a
            // bare value; above it, the full reduction expression is written out.
            double rhoLimit = 0.673;
            string web = _resSvc.GetRepString("Web");
            string tw = _resSvc.GetRepString("TwValue");
            string ksRefTable = _resSvc.GetRepString("table41");
            string pRefTable = _resSvc.GetRepString("Eq44");

            AddingToPage(4, null);

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(_resSvc.GetRepString("PsValue"), normalStyle);
            m_Doc.AddTextRun(web, subNormalStyle);
            // The stress ratio for the web is always printed as 1, and the same ratio appears
            // again inside the reduction expression below.
            m_Doc.AddTextRun(string.Format(" = {0}, ", 1), normalStyle);
            m_Doc.AddNewLine();
            AddSubText(_resSvc.GetRepString("KSValue"));
            m_Doc.AddTextRun("," + web, subNormalStyle);
            m_Doc.AddTextRun(string.Format(" = {0} {1}", Units.GetOutAccString(secRes.AEffective.KsWeb, m_UseAmDigitRule, 3), ksRefTable), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("B_Value"), normalStyle);
            m_Doc.AddTextRun(web, subNormalStyle);
            m_Doc.AddTextRun(string.Format(" = {0} mm", Units.GetOutAccString(secRes.AEffective.B_Web, m_UseAmDigitRule, 3)), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("LValue"), normalStyle);
            m_Doc.AddTextRun("," + web, subNormalStyle);
            m_Doc.AddTextRun(string.Format(" = ({0}", _resSvc.GetRepString("B_Value")), normalStyle);
            m_Doc.AddTextRun(web, subNormalStyle);
            AddSubText(string.Format("/{0}", tw), false, 2);
            m_Doc.AddTextRun(string.Format("/(28.4*{0}*{1}(", _resSvc.GetRepString("e_Value"), _resSvc.GetRepString("Sqrt")), normalStyle);
            AddSubText(_resSvc.GetRepString("KSValue"));
            m_Doc.AddTextRun("," + web, subNormalStyle);
            m_Doc.AddTextRun(string.Format(")) = {0}", Units.GetOutAccString(secRes.AEffective.LpWeb, m_UseAmDigitRule, 3)), normalStyle);
            m_Doc.AddNewLine();
            
            //rho
            if (secRes.AEffective.LpWeb <= rhoLimit)
            {
                AddingToPage(1, null);

                m_Doc.AddTextRun(_resSvc.GetRepString("PValue"), normalStyle);
                m_Doc.AddTextRun(web, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = {0}", Units.GetOutAccString(secRes.AEffective.RWeb, m_UseAmDigitRule, 3)), normalStyle);
                m_Doc.AddNewLine(); 
            }
            else
            {
                AddingToPage(1, null);

                m_Doc.AddTextRun(_resSvc.GetRepString("PValue"), normalStyle);
                m_Doc.AddTextRun(web, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" = {0}(({1}", _resSvc.GetRepString("Min"), _resSvc.GetRepString("LValue")), normalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("PValue") + "," + web, subNormalStyle);
                m_Doc.AddTextRun(string.Format(" - 0.055*(3 + {0}", _resSvc.GetRepString("PsValue")), normalStyle);
                m_Doc.AddTextRun(web, subNormalStyle);
                m_Doc.AddTextRun(string.Format("))/{0}", _resSvc.GetRepString("LValue")), normalStyle);
                m_Doc.AddTextRun("2", supNormalStyle);
                m_Doc.AddTextRun(_resSvc.GetRepString("PValue") + "," + web, subNormalStyle);
                m_Doc.AddTextRun(string.Format(";1) = {0} {1}", Units.GetOutAccString(secRes.AEffective.RWeb, m_UseAmDigitRule, 3), pRefTable), normalStyle);
                m_Doc.AddNewLine();   
            }

            //beff
            AddingToPage(4, null);

            // The effective web width is printed as the reduction factor times the web width, plus
            // twice the value labelled by the "AngleValue" key. The number shown is BeffWeb from
            // the result.
            m_Doc.AddTextRun(_resSvc.GetRepString("BValue"), normalStyle);
            m_Doc.AddTextRun(_resSvc.GetRepString("Eff") + "," + web, subNormalStyle);
            m_Doc.AddTextRun(string.Format(" = {0}", _resSvc.GetRepString("PValue")), normalStyle);
            m_Doc.AddTextRun(web, subNormalStyle);
            m_Doc.AddTextRun(string.Format("*{0}", _resSvc.GetRepString("B_Value")), normalStyle);
            m_Doc.AddTextRun(web, subNormalStyle);
            m_Doc.AddTextRun(string.Format(" + 2*{0} = {1} mm", _resSvc.GetRepString("AngleValue"), Units.GetOutAccString(secRes.AEffective.BeffWeb, m_UseAmDigitRule, 3)), normalStyle);
            m_Doc.AddNewLine();

            m_Doc.EndParagraph();
            LeaveLinesSpace(1, false);

            #endregion

            #region ISection effective area

            // The effective-area block follows the web block directly, without its own
            // AddingToPage call.
            AddParagraph(_resSvc.GetRepString("EffectiveArea"), italicBigStyle, 1);

            m_Doc.StartParagraph();
            m_Doc.AddTextRun(_resSvc.GetRepString("BValue"), normalStyle);
            m_Doc.AddTextRun(_resSvc.GetRepString("Flange"), subNormalStyle);
            m_Doc.AddTextRun(string.Format(" = {0} mm", Units.GetOutAccString(secRes.AEffective.BFlange, m_UseAmDigitRule, 3)), normalStyle);
            m_Doc.AddNewLine();
            m_Doc.AddTextRun(_resSvc.GetRepString("Area"), normalStyle);
            m_Doc.AddTextRun(_resSvc.GetRepString("Eff"), subNormalStyle);
            // The expression is printed as two flanges, plus the effective web, plus four corner
            // terms of (1 - pi/4) times AngleValue squared. The value shown is Aeff as stored in
            // the result.
            m_Doc.AddTextRun(string.Format(" = 2*{0}", _resSvc.GetRepString("BValue")), normalStyle);
            m_Doc.AddTextRun(_resSvc.GetRepString("Flange"), subNormalStyle);
            AddSubText(string.Format("*{0}", _resSvc.GetRepString("TfValue")), false, 2);
            m_Doc.AddTextRun(string.Format("+{0}", _resSvc.GetRepString("BValue")), normalStyle);
            m_Doc.AddTextRun(_resSvc.GetRepString("Eff") + "," + web, subNormalStyle);
            AddSubText(string.Format("*{0}", _resSvc.GetRepString("TwValue")), false, 2);
            m_Doc.AddTextRun(string.Format("+ 4*(1 - {0}/4)*{1}", _resSvc.GetRepString("PIValue"), _resSvc.GetRepString("AngleValue")), normalStyle);
            m_Doc.AddTextRun("2", supNormalStyle);
            // Aeff is held in mm² and printed in cm², so 1234 mm² appears as 12.34 cm². The
            // exponent "2" is added as a separate superscript run after the unit.
            m_Doc.AddTextRun(string.Format(" = {0} cm", Units.GetOutAccString(Units.ConvertTo(Units.Types.MM2, secRes.AEffective.Aeff, Units.Types.CM2), m_UseAmDigitRule, 3)), normalStyle);
            m_Doc.AddTextRun("2", supNormalStyle);
            m_Doc.AddNewLine();
            m_Doc.EndParagraph();

            LeaveLinesSpace(1, true);

            #endregion
        }

        #endregion
    }
}
