using System;

using static TP_Common.Enums.AppTypes;
using TP_Common.Section;
using TP_Services.Sections;
using TP_Models.Sections;
using TP_Models.Results.AEffective;

namespace Solver.MemberDesign
{
    class AEffective
    {
        #region spec A7 calculations
        /// <summary>
        /// Plate slenderness is width over thickness divided by 28.4·e·√ks. For b=100, t=10, e=1
        /// and ks=0.43 this gives 10/18.62 ≈ 0.537.
        /// </summary>
        private static double GetLSpecA7(double _b, double t, double e, double ks)
        {
            return _b / t / (28.4 * e * Math.Sqrt(ks));
        }

        /// <summary>
        /// Reduction factor is 1.0 up to limit, otherwise (l − reduce)/l², capped at 1.0. With
        /// limit 0.748 and reduce 0.188, l=1.0 gives 0.812 and l=0.8 gives 0.612/0.64 ≈ 0.956.
        /// </summary>
        private static double GetRSpecA7(double l, double limit, double reduce)
        {
            if (l <= limit) return 1.0;
            var rVal = (l - reduce) / (l * l);
            if (rVal > 1.0) return 1.0;
            return rVal;
        }

        /// <summary>
        /// GetAeff passes webClass as longClass and flangeClass as shortClass. Both legs use the
        /// same outstand ks of 0.43, and each flat width is the leg length minus thickness and root
        /// radius.
        /// </summary>
        private static AeffSpecA7 GetLAeffSpecA7(double h, double b, double t, double r, double e, int longClass, int shortClass)
        {
            var LaeffVal = new AeffSpecA7();
            const double ffKs = 0.43;
            double b_Flange, b_Web;
            // flange
            b_Flange = b - t - r;
            // web
            b_Web = h - t - r;
            LaeffVal.KsWeb = ffKs;
            // flange
            LaeffVal.B_Flange = b_Flange;
            LaeffVal.BFlange = b_Flange;
            LaeffVal.LpFlange = GetLSpecA7(b_Flange, t, e, ffKs);
            LaeffVal.RFlange = GetRSpecA7(LaeffVal.LpFlange, 0.748, 0.188);
            LaeffVal.BeffFlange = b_Flange * LaeffVal.RFlange;
            // web
            LaeffVal.B_Web = b_Web;
            LaeffVal.BWeb = b_Web;
            LaeffVal.LpWeb = GetLSpecA7(b_Web, t, e, ffKs);
            LaeffVal.RWeb = GetRSpecA7(LaeffVal.LpWeb, 0.748, 0.188);
            LaeffVal.BeffWeb = b_Web * LaeffVal.RWeb;
            // total section
            double Aeff = 0.0;
            // Both reduced widths are used only when both classes are 4. If only shortClass is 4,
            // just the flange is reduced, and every other combination keeps the full flange width
            // with the reduced web width. The whole sum is then doubled.
            if (shortClass == 4 && longClass == 4)
                Aeff = 2.0 * (LaeffVal.BeffFlange * t + (LaeffVal.BeffWeb * t + 2.0 * t * r) + t * t + 0.21460183660255172 * (r * r));
            else if (shortClass == 4)
                Aeff = 2.0 * (LaeffVal.BeffFlange * t + (b_Web * t + 2.0 * t * r) + t * t + 0.21460183660255172 * (r * r));
            else
                Aeff = 2.0 * (b_Flange * t + (LaeffVal.BeffWeb * t + 2.0 * t * r) + t * t + 0.21460183660255172 * (r * r));

            LaeffVal.Aeff = Aeff;
            return LaeffVal;
        }

        /// <summary>
        /// Each flange outstand is checked as an outstand element (ks 0.43) of width b/2 − tw/2 −
        /// r. The web is checked as an internal element (ks 4) of clear depth h − 2(tf + r).
        /// </summary>
        private static AeffSpecA7 GetIAeffSpecA7(double h, double b, double tw, double tf, double r, double e, int webClass, int flangeClass)
        {
            var IaeffVal = new AeffSpecA7();
            // spec values
            const double ffKs = 0.43; // outstand element
            const int _Ks = 4; // internal element
            const int Y = 1;
            // pre-processing
            var b_Flange = b;
            var b_Web = b / 2.0 - tw / 2.0 - r;
            var h_Web = h - 2.0 * tf;
            var h_Web2 = h - 2.0 * (tf + r);
            // flange
            var LpFlange = GetLSpecA7(b_Web, tf, e, ffKs);
            var RFlange = GetRSpecA7(LpFlange, 0.748, 0.188);
            // The effective flange width is the two reduced outstands plus the web thickness and
            // both root radii.
            var B_Flange = RFlange * b_Web * 2.0 + tw + 2.0 * r;
            // web
            var LpWeb = GetLSpecA7(h_Web2, tw, e, _Ks);
            // The web uses a lower limit than the flange and a reduce term of 0.055·(3+Y), which
            // is 0.22 with Y=1.
            var RWeb = GetRSpecA7(LpWeb, 0.673, 0.055 * (3.0 + Y));
            var B_Web = RWeb * h_Web2 + 2.0 * r;
            // total section
            var AeffVal = 0.0;
            // When only the web is class 4, the full flange width b is used. In any other case the
            // reduced flange is combined with the full web depth h − 2tf.
            if (webClass == 4 && flangeClass == 4)
                AeffVal = 2.0 * B_Flange * tf + B_Web * tw + 0.8584073464102069 * (r * r);
            else if (webClass == 4)
                AeffVal = 2.0 * b_Flange * tf + B_Web * tw + 0.8584073464102069 * (r * r);
            else
                AeffVal = 2.0 * B_Flange * tf + h_Web * tw + 0.8584073464102069 * (r * r);
            // set values
            IaeffVal.KsFlange = ffKs;
            IaeffVal.KsWeb = _Ks;
            // BFlange and BWeb hold the gross widths, B_Flange and B_Web the widths fed to the
            // slenderness check, and BeffFlange and BeffWeb the effective widths.
            IaeffVal.BFlange = b_Flange;
            IaeffVal.BWeb = h_Web;
            IaeffVal.B_Flange = b_Web;
            IaeffVal.B_Web = h_Web2;
            IaeffVal.LpFlange = LpFlange;
            IaeffVal.LpWeb = LpWeb;
            IaeffVal.RFlange = RFlange;
            IaeffVal.RWeb = RWeb;
            IaeffVal.BeffFlange = B_Flange;
            IaeffVal.BeffWeb = B_Web;
            IaeffVal.Y = Y;
            IaeffVal.Aeff = AeffVal;
            return IaeffVal;
        }
        #endregion

        public static AeffSpecA7 GetAeff(Section sec, double fy, int webClass, int flangeClass,
            SectionTypes secType, ISectionsService secSvc)
        {
            // Material factor from fy: fy=235 gives 1.0 and fy=355 gives about 0.814. A lower
            // factor raises every plate slenderness.
            double ffEFactor = Math.Sqrt(235.0 / fy);
            if (secType == SectionTypes.I)
            {
                double h = secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.H],
                    0, SectionTypes.I);
                double b = secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.b],
                    0, SectionTypes.I);
                double tw = secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.tw],
                    0, SectionTypes.I);
                double tf = secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.tf],
                    0, SectionTypes.I);
                double r = secSvc.GetSecAttribute(sec, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.r],
                    0, SectionTypes.I);
                // A negative value for any dimension makes the whole result null rather than a
                // partial one.
                if (b < 0.0 || h < 0.0 || tf < 0.0 || tw < 0.0 || r < 0.0) return null;
                return GetIAeffSpecA7(h, b, tw, tf, r, ffEFactor, webClass, flangeClass);
            }
            else
            {
                double h = secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.H],
                    0, SectionTypes.DOUBLE_L);
                double b = secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.b],
                    0, SectionTypes.DOUBLE_L);
                double t = secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.t],
                    0, SectionTypes.DOUBLE_L);
                double r = secSvc.GetSecAttribute(sec, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.r1],
                    0, SectionTypes.DOUBLE_L);
                if (h < 0.0 || t < 0.0 || r < 0.0) return null;
                if (b < 0.0) // equal leg corner
                    b = h;
                return GetLAeffSpecA7(h, b, t, r, ffEFactor, webClass, flangeClass);
            }
        }
    }
}
