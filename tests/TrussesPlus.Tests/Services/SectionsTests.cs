/*
 * Exercises the section service against the shipped databases. The tests cover catalogues per
 * section type, filtering a family by standard, grade, curve and label, and reading attributes in
 * millimetres for a given orientation. They also check yield and ultimate strengths that fall with
 * plate thickness, and how an empty database folder is reported. Each test builds its own
 * SectionsService over a FilesService and resources that echo ids.
 */
using System.IO;
using System.Linq;
using TP_Common.Enums;
using TP_Common.Section;
using TP_Models.CustomExceptions;
using TP_Models.Sections;
using TP_Services.Sections;
using Xunit;

namespace TrussesPlus.Tests.Services
{
    public class SectionsTests
    {
        /// <summary>
        /// A null dbPath falls through to the shipped database in TestData.Files.
        /// </summary>
        private static SectionsService Service(string dbPath = null) => new SectionsService(TestData.Files(dbPath), new FakeResources());

        [Fact]
        public void The_section_databases_list_families_and_filter_by_standard_and_thickness()
        {
            ISectionsService svc = Service();
            Assert.Contains(Defaults.DEF_FAMILY, svc.GetCatalogues(AppTypes.SectionTypes.I).Values);
            Assert.Contains("L", svc.GetCatalogues(AppTypes.SectionTypes.DOUBLE_L).Values);

            // The family is named in lower case here and seven HD sections are still expected, so
            // the family match must not depend on case.
            var hd = svc.FilterSections("hd", Defaults.DEF_S, "S355", Defaults.DEF_CURVE, Defaults.DEF_LABEL, AppTypes.SectionTypes.I);
            Assert.Equal(7, hd.Count);
            // S460 M/ML is made up to 40 mm: the 32.5 mm flange passes, nothing thicker exists
            Assert.Contains(svc.FilterSections("HD", 4, "S460", Defaults.DEF_CURVE, "M/ML", AppTypes.SectionTypes.I), s => s.Name == "HD260x172");
            // A standard of -1 with null grade, curve and label is expected to skip filtering, so
            // the count must equal GetAllSections for the family.
            Assert.Equal(svc.GetAllSections("HD", AppTypes.SectionTypes.I).Count,
                svc.FilterSections("HD", -1, null, null, null, AppTypes.SectionTypes.I).Count);

            var angles = svc.FilterSections("L", Defaults.DEF_S, "S355", Defaults.DEF_CURVE, Defaults.DEF_LABEL, AppTypes.SectionTypes.DOUBLE_L);
            // Double-angle sections from family L come back with names starting with 2L.
            Assert.All(angles, a => Assert.StartsWith("2L", a.Name));
            Assert.Equal("HD260x93.0", svc.FetchProperSec("HD", -1, "HD260x93.0", AppTypes.SectionTypes.I).Name);
        }

        [Fact]
        public void Section_attributes_come_in_millimetres_and_follow_the_orientation()
        {
            ISectionsService svc = Service();
            Section hd = svc.FetchProperSec("HD", -1, "HD260x93.0", AppTypes.SectionTypes.I);
            string iy = SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Iy];
            // The integer 1 is Assert.Equal's precision in decimal places; the 1e3 used for the
            // second moments is a double, so there it is an absolute tolerance in mm4.
            Assert.Equal(11840, svc.GetSecAttribute(hd, SecAttributes.ISecAttrNames[SecAttributes.ISecAttributes.Ax], 0, AppTypes.SectionTypes.I), 1);
            Assert.Equal(14920e4, svc.GetSecAttribute(hd, iy, 0, AppTypes.SectionTypes.I), 1e3);
            // Turning the section by 90 degrees makes the Iy lookup return the minor-axis value,
            // 5135e4 mm4 instead of 14920e4.
            Assert.Equal(5135e4, svc.GetSecAttribute(hd, iy, 90, AppTypes.SectionTypes.I), 1e3);
            // An unknown attribute name yields -1 instead of throwing.
            Assert.Equal(-1, svc.GetSecAttribute(hd, "none", 0, AppTypes.SectionTypes.I));

            Section angle = svc.FetchProperSec("L", -1, "L60x6", AppTypes.SectionTypes.DOUBLE_L);
            // For a double angle the service returns the area of the pair, 2 × 691 = 1382 mm2 for
            // L60x6, while the section's own data holds one angle.
            Assert.Equal(2 * 691, svc.GetSecAttribute(angle, SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.A], 0, AppTypes.SectionTypes.DOUBLE_L), 1);
            Assert.Equal(-1, angle.Data[SecAttributes.LSecAttrNames[SecAttributes.LSecAttributes.b]]); // equal legs
        }

        [Fact]
        public void A_steel_grade_gets_weaker_as_the_plate_gets_thicker()
        {
            ISectionsService svc = Service();
            // Thickness in mm is the last argument, and the grade's yield strength steps down as
            // it grows: 355 at 10 mm, 345 at 20 mm and 325 at 100 mm.
            Assert.Equal(355, svc.GetSectionFy(4, "S355", Defaults.DEF_CURVE, "M/ML", 10), 3);
            Assert.Equal(345, svc.GetSectionFy(4, "S355", Defaults.DEF_CURVE, "M/ML", 20), 3);
            Assert.Equal(325, svc.GetSectionFy(4, "S355", Defaults.DEF_CURVE, "M/ML", 100), 3);
            Assert.Equal(450, svc.GetSectionFu(4, "S355", Defaults.DEF_CURVE, "M/ML", 50), 3);
            Assert.Equal(460, svc.GetSectionFy(4, "S460", Defaults.DEF_CURVE, "M/ML", 16), 3);
            // Trim removes whitespace around the version text read from the steel database.
            Assert.Equal("1.0.0", svc.GetSteelDbVersion().Trim());
        }

        [Fact]
        public void A_missing_database_is_reported()
        {
            // The folder name is fixed and reused across runs; it only has to exist and hold no
            // database files.
            string empty = Path.Combine(Path.GetTempPath(), "tp-nodb");
            Directory.CreateDirectory(empty);
            ISectionsService svc = Service(empty);
            // With no database, GetCatalogues returns null while FilterSections throws
            // SectionSvcException, so callers must handle both outcomes.
            Assert.Null(svc.GetCatalogues(AppTypes.SectionTypes.I));
            Assert.Throws<SectionSvcException>(() =>
                svc.FilterSections("HD", 4, "S355", Defaults.DEF_CURVE, "M/ML", AppTypes.SectionTypes.I));
        }
    }
}
