/*
 * Describes one material entry: grade, quality and curve strings, plus a list of SteelGrade rows,
 * each holding a thickness with its Fy and Fu. Name joins the three strings, and Clone makes a
 * deep copy that includes new SteelGrade objects.
 */
using System.Collections.Generic;

using C = TP_Common.Enums;
using Exc = TP_Models.CustomExceptions;

namespace TP_Models.Sections
{
    public class Material : ModelBase
    {
        public int iStandard { get; set; }

        /// <summary>
        /// The parts are joined with single spaces even when a part is empty: Grade "S355", Quality
        /// "J2" and an empty Curve give "S355 J2 ". The constructor does not set Grade, so a null
        /// Grade renders as empty and Name then starts with a space.
        /// </summary>
        public string Name { get => $"{ Grade } { Quality } { Curve }"; }

        /// <summary>
        /// Unlimited
        /// </summary>
        public string Grade { get; set; }

        /// <summary>
        /// Withdrawn in 2010 S355 J0HW(C|P|N)
        /// </summary>
        public string Quality { get; set; }

        /// <summary>
        /// Old curve b c PoorWelds pure, pure-low
        /// </summary>
        public string Curve { get; set; }

        public List<SteelGrade> Grades { get; set; }

        public Material() : base()
        {
            iStandard = -1;
            Quality = string.Empty;
            Curve = string.Empty;
            Grades = new List<SteelGrade>();
        }

        public override object Clone()
        {

            Material m = new Material
            {
                iStandard = this.iStandard,
                Grade = this.Grade,
                Quality = this.Quality,
                Curve = this.Curve
            };

            // Each grade is cloned rather than shared, so editing the copy's grades leaves this
            // material unchanged.
            foreach (var item in Grades)
            {
                m.Grades.Add(item.Clone() as SteelGrade);
            }

            return m;
        }
    }
}
