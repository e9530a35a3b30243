/*
 * Performs flexural buckling checks of members. GetBucklingCurve picks an imperfection factor from
 * the section type, height-to-width ratio, flange thickness, steel grade and axis. BucklingCheck
 * takes such a factor as a and computes the reduction factor, design buckling resistance and
 * utilisation for an axial force. The two methods share no state.
 */
using System;
using static TP_Common.Enums.AppTypes;
using TP_Models;
using TP_Models.Results.Buckling;

namespace Solver.MemberDesign
{
    public class Buckling
    {
        /// <summary>
        /// Returns -1.0 for any section type other than the four listed, and also if anything
        /// throws. Steel grades are matched by exact, case-sensitive string comparison, so only
        /// "S460" and "HISTAR 460" get the S460 branches.
        /// </summary>
        public static double GetBucklingCurve(SectionTypes secType, double tf, double H, double secb, string steel, Axis axis)
        {
            const double bucklingCurveA0 = 0.13d;
            const double bucklingCurveA = 0.21d;
            const double bucklingCurveB = 0.34d;
            const double bucklingCurveC = 0.49d;
            const double bucklingCurveD = 0.76d;

            const string s460 = "S460";
            const string hisTar = "HISTAR 460";
            try
            {
                switch (secType)
                {
                    case SectionTypes.DOUBLE_L:
                        return bucklingCurveB; // for both axis'
                    case SectionTypes.L2:
                    case SectionTypes.L4:
                        return bucklingCurveC;
                    case SectionTypes.I:
                        // Tall sections (H/b above 1.2) use thickness bands split at 40 and 100,
                        // while squat ones split only at 100. For example, H=400, b=200 and tf=16
                        // in a grade other than those two gives 0.21 about Y and 0.34 about any
                        // other axis.
                        if (H / secb > 1.2)
                        {
                            if (tf <= 40.0)
                            {
                                if (steel == s460 || steel == hisTar) return bucklingCurveA0;
                                else return axis == Axis.Y ? bucklingCurveA : bucklingCurveB;
                            }
                            else if (tf <= 100)
                            {
                                if (steel == s460 || steel == hisTar) return bucklingCurveA;
                                else return axis == Axis.Y ? bucklingCurveB : bucklingCurveC;
                            }
                            else
                            {
                                if (steel == s460 || steel == hisTar) return axis == Axis.Y ? bucklingCurveA : bucklingCurveB;
                                else return axis == Axis.Y ? bucklingCurveB : bucklingCurveC;
                            }
                        }
                        else
                        {
                            if (tf <= 100)
                            {
                                if (steel == s460 || steel == hisTar) return bucklingCurveA;
                                else return axis == Axis.Y ? bucklingCurveB : bucklingCurveC;
                            }
                            else
                            {
                                if (steel == s460 || steel == hisTar) return bucklingCurveC;
                                else return bucklingCurveD;
                            }
                        }
                    default:
                        return -1.0;
                }
            }
            catch { return -1.0; }
        }
        
        /// <summary>
        /// Returns null when Len is zero, when the critical load comes out zero, or on any
        /// exception.
        /// </summary>
        public static BucklingChk BucklingCheck(double E, double a, double Area, double I,
            double fy, double Len, double Ned, double gm1)
        {
            try
            {
                if (Len == 0)
                    return null;
                // The computation runs Ncr = π²EI/L², then λ = √(A·fy/Ncr), then φ = 0.5(1 +
                // a(λ−0.2) + λ²), then χ = 1/(φ + √(φ²−λ²)) capped at 1.0. For λ=1.0 and a=0.34
                // this gives φ=1.136 and χ≈0.597.
                double cr = Math.PI * Math.PI * E * I / (Len * Len);
                if (cr == 0) return null;
                double L = Math.Sqrt(Area * fy / cr);
                double phi = 0.5 * (1 + a * (L - 0.2) + L * L);
                double X = Math.Min(1.0, 1.0 / (phi + Math.Sqrt(phi * phi - L * L)));
                double NbRd = X * Area * fy / gm1;
                // The sign of Ned is dropped, so tension and compression are checked alike. A
                // criterion above 1.0 means the force exceeds NbRd.
                double criterion = Math.Abs(Ned) / NbRd;
                // Lcr is reported as Len divided by 1000, while Ncr is computed from the undivided
                // Len.
                return new BucklingChk
                {
                    Criterion = criterion,
                    NbRd = NbRd,
                    X = X,
                    F = phi,
                    L = L,
                    Ncr = cr,
                    Lcr = Len / 1000.0
                };
            }
            catch { return null; }
        }
    }
}
