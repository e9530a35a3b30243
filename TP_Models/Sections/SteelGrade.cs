/*
 * One row of a material's strength table: a thickness with its Fy and Fu. Clone copies these three
 * values into a new instance, and Material.Clone calls it for each grade.
 */
namespace TP_Models.Sections
{
    public class SteelGrade : ModelBase
    {
        public double Thickness { get; set; }

        public double Fy { get; set; }

        public double Fu { get; set; }

        public SteelGrade() : base()
        {
            this.Thickness = 0;
            this.Fy = 0;
            this.Fu = 0;
        }

        public override object Clone()
        {
            return new SteelGrade
            {
                Thickness = this.Thickness,
                Fy = this.Fy,
                Fu = this.Fu
            };
        }
    }
}
