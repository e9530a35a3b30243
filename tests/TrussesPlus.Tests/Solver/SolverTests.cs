/*
 * Runs the truss solver on complete trusses and checks its results against hand calculations. Each
 * model comes from a template, with chord and bracing families filtered from the section database
 * and four roof load cases along the upper chord. The constructor sets metre and kilonewton units
 * and the shared file and section services; Truss builds the model, and Solve runs one mode on a
 * new solver and returns its results. Tests cover each solve mode, reactions, the roller's
 * movement, a buckling check, combinations read from Combinations.xml, an unstable support layout,
 * member splitting at a kink and the optimiser running out of sections.
 */
using System;
using System.IO;
using System.Linq;
using MathLib.Geom;
using MathLib.Tools;
using Solver;
using TP_Models.Loads;
using TP_Models.Results;
using TP_Models.Sections;
using TP_Models.Structural;
using TP_Services.Files;
using TP_Services.Sections;
using TP_Services.Templates;
using TrussesPlus.Controls.Draw;
using TrussesPlus.Tests.Services;
using Xunit;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Tests.SolverTests
{
    public class SolverTests
    {
        private const double Bay = 5; // Defaults.DEF_BAY
        /// <summary>
        /// Load per unit roof area for each case, made into a line load by the 5 m Bay in the
        /// reaction check; only the snow value can be replaced, through Truss.
        /// </summary>
        private static readonly (LoadTypes type, double q)[] RoofLoads =
            { (LoadTypes.PERMANENT, 0.25), (LoadTypes.IMPOSED, 0.4), (LoadTypes.SNOW, 1.0), (LoadTypes.WIND, 0.8) };

        private readonly IFilesService _files;
        private readonly ISectionsService _sections;

        public SolverTests()
        {
            // xUnit builds a new instance for each test, so these static units are set again
            // before every test; the hand checks below assume metres and kN.
            Units.Length = Units.SystemUnits.M;
            Units.Force = Units.SystemUnits.KN;
            _files = TestData.Files();
            _sections = new SectionsService(_files, new FakeResources());
        }

        // A truss as the program builds it: template, section families from the database, roof loads on the upper chord.
        internal Structure Truss(Templates template, double snow = 1.0)
        {
            Structure s = TemplatesTests.Create(new TemplatesService(), template, false);
            // Ids 1 to 3 keep the three families apart: HD sections for both chords and double
            // angles from family L for the bracing.
            s.SetMembersFamily(MemberType.UPPER_CHORD, Family(1, "HD", SectionTypes.I));
            s.SetMembersFamily(MemberType.LOWER_CHORD, Family(2, "HD", SectionTypes.I));
            s.SetMembersFamily(MemberType.BRACING, Family(3, "L", SectionTypes.DOUBLE_L));
            // the roof loads along the upper chord, as MainViewModel.InitDLoads builds them
            Node start = null, end = null, top = null;
            // Walks the upper chord bars to find its CHORD_START node, its CHORD_MIDDLE node and
            // its CHORD_END node; the load creator lays each roof load along the chord between
            // them.
            foreach (Beam beam in s.Beams.Where(b => b.Type == MemberType.UPPER_CHORD))
            {
                Node n1 = s.GetNode(beam.Start), n2 = s.GetNode(beam.End);
                if (n1.Type == PointTypes.CHORD_START) start = n1;
                if (n1.Type == PointTypes.CHORD_MIDDLE) top = n1;
                if (n2.Type == PointTypes.CHORD_END) end = n2;
            }
            DLoadCreator creator = new DLoadCreator(s.InternalHeigth, s.InternalLength);
            foreach (var (type, q) in RoofLoads)
            {
                // Only snow takes the test's value, so the optimiser test can raise it to 6 while
                // the other cases keep their roof values.
                s.AddDLoad(creator.addDLoadToChord(type, type == LoadTypes.SNOW ? snow : q, start, end, top));
            }
            return s;
        }

        private SectionFamily Family(int id, string name, SectionTypes type)
        {
            SectionFamily f = new SectionFamily { Id = id, Name = name, Type = type };
            // The filter uses whatever standard, grade, curve and label a new SectionFamily holds,
            // so the family gets the sections passing those values.
            f.Sections = _sections.FilterSections(name, f.iStandard, f.Grade, f.Curve, f.Label, type);
            return f;
        }

        internal SolveResults Solve(Structure s, SolveMode mode, IFilesService files = null)
        {
            // A new solver for each call keeps one run's results out of the next; files lets a
            // test pass an altered copy of the database.
            ISolverService solver = new TrussSolver(files ?? _files, _sections);
            solver.Run(s, mode);
            return solver.GetResults();
        }

        [Theory]
        [InlineData(SolveMode.VERIFY)]
        [InlineData(SolveMode.OPTIMIZE_NORMAL)]
        [InlineData(SolveMode.OPTIMIZE_ADVANCE)]
        public void Each_mode_solves_a_template_and_gives_results(SolveMode mode)
        {
            Structure s = Truss(Templates.V_TRUSS);
            SolveResults r = Solve(s, mode);

            Assert.Equal(SolverError.NO_ERROR, r.ErrorCode);
            // Six combinations are expected: four ULS and two SLS, as the definitions test below
            // lists them.
            Assert.Equal(6, r.Combinations.Count);
            Assert.Equal(s.Beams.Count, r.BeamSections.Count);
            Assert.Equal(s.Beams.Count, r.SectionChecks.Count);
            // At least one member check covers several bars, so consecutive bars are grouped into
            // physical members before checking.
            Assert.Contains(r.MemberChecks, m => m.Beams.Count > 1);
            // the lightest sections fail (bracing of 2L40x4); verifying says so, optimising steps up until all pass
            Assert.Equal(mode == SolveMode.VERIFY, r.RatioG1);
            if (mode != SolveMode.VERIFY)
            {
                Assert.All(r.BeamSections.Where(b => s.GetBeam(b.BeamId).Type == MemberType.UPPER_CHORD), b => Assert.NotEqual(0, b.SectionId));
                // After optimising, every in-plane and out-of-plane criterion of every member is
                // at most 1.
                Assert.All(r.MemberChecks.SelectMany(m => m.ResultsInPlane.Concat(m.ResultsOutPlane)), c => Assert.True(c.Criterion <= 1));
            }
        }

        [Fact]
        public void The_reactions_equal_the_total_vertical_load()
        {
            Structure s = Truss(Templates.V_TRUSS);
            SolveResults r = Solve(s, SolveMode.VERIFY);

            // self-weight: A [cm2] * 7850 kg/m3 * 9.81 over each bar; roof: q * bay over the loaded length of the upper chord
            double selfWeight = s.Beams.Sum(b =>
            {
                Section sec = b.Section;
                // Bracing data holds one angle's area A, doubled for the pair, while chords use
                // Ax; for example a 2L60x6 bar counts 2 × 6.91 cm2.
                double area = b.Type == MemberType.BRACING ? 2 * sec.Data["A"] : sec.Data["Ax"];
                Node n1 = s.GetNode(b.Start), n2 = s.GetNode(b.End);
                // Multiplying by 1e-4 turns cm2 into m2, mass times 9.81 gives N per metre, and
                // dividing by 1000 gives kN, so each term is a bar's weight in kN.
                return area * 1e-4 * 7850 * 9.81 / 1000 * Geometry.LineLength(n1.X, n1.Y, n2.X, n2.Y);
            });
            // The roof load is taken over 18.75 − 1.25 = 17.5 m of the 20 m span.
            double roofLength = 18.75 - 1.25;
            Combination sls1 = r.Combinations.Single(c => c.IdName == "SLS1");
            // Each load case is scaled by its factor in SLS1.
            double roof = Bay * roofLength * (sls1.G * 0.25 + sls1.Q * 0.4 + sls1.W * 0.8 + sls1.Sn * 1.0);

            Assert.Equal(2, sls1.Reactions.Count);
            // Results[2] of a reaction is vertical and Results[1] horizontal: the vertical
            // reactions must sum to the factored load, and the horizontal ones to zero.
            Assert.Equal(sls1.G * selfWeight + roof, sls1.Reactions.Sum(x => x.Results[2]), 6);
            Assert.Equal(0, sls1.Reactions.Sum(x => x.Results[1]), 6);
            // symmetric truss, symmetric load
            Assert.Equal(sls1.Reactions[0].Results[2], sls1.Reactions[1].Results[2], 6);
            // At least one node must sag, with a negative vertical displacement.
            Assert.Contains(sls1.Disps, d => d.Results[2] < 0);
        }

        [Fact]
        public void The_roller_moves_by_the_elongation_of_the_lower_chord_in_mm()
        {
            Structure s = Truss(Templates.PRATT);
            SolveResults r = Solve(s, SolveMode.VERIFY);
            Combination sls1 = r.Combinations.Single(c => c.IdName == "SLS1");

            // statically determinate, pinned at the start: the roller moves by the sum of N L / (E A) along the lower chord
            double elongation = s.Beams.Where(b => b.Type == MemberType.LOWER_CHORD).Sum(b =>
            {
                Node n1 = s.GetNode(b.Start), n2 = s.GetNode(b.End);
                // Results[1] of an effort is the axial force with compression positive, so the
                // sign flip makes tension positive and a stretched bar lengthens.
                double n = -sls1.Efforts.Single(e => e.BeamId == b.Id).Results[1] * 1000; // compression positive, kN to N
                // Example: 100 kN of tension over 2.5 m in Ax = 69 cm2 gives 100000 × 2500 /
                // (210000 × 6900) ≈ 0.17 mm.
                return n * Geometry.LineLength(n1.X, n1.Y, n2.X, n2.Y) * 1000 / (210000 * b.Section.Data["Ax"] * 100); // E in N/mm2, A cm2 to mm2
            });
            // The CHORD_START support is treated as the pin, so the other support is the roller.
            Node roller = s.Nodes.Single(n => n.IsSupport && n.Type != PointTypes.CHORD_START);

            Assert.InRange(elongation, 1, 10);
            // The roller's horizontal displacement, Results[1] in mm, must equal the summed
            // elongation of the lower chord to six decimals.
            Assert.Equal(elongation, sls1.Disps.Single(d => d.NodeId == roller.Id).Results[1], 6);
        }

        [Fact]
        public void The_upper_chord_buckling_criterion_matches_a_hand_calculation()
        {
            Structure s = Truss(Templates.V_TRUSS);
            SolveResults r = Solve(s, SolveMode.VERIFY);

            // HD260x54.1, S355 (tf 10.7 mm: fy 355), out of plane about z between the end restraints: Lcr = 17.5 m
            double A = 6897, Iz = 3134e4, fy = 355, E = 210000, L = 17500;
            double ncr = Math.PI * Math.PI * E * Iz / (L * L);
            double lambda = Math.Sqrt(A * fy / ncr);
            double phi = 0.5 * (1 + 0.49 * (lambda - 0.2) + lambda * lambda); // h/b < 1.2: curve c about z
            double chi = 1 / (phi + Math.Sqrt(phi * phi - lambda * lambda));
            // Traced: Ncr ≈ 212 kN, λ ≈ 3.40, φ ≈ 7.06 and χ ≈ 0.076, so NbRd ≈ 185 kN.
            double nbRd = chi * A * fy / 1.0;

            // The member check that contains bar 9 is the upper chord member compared with the
            // hand calculation.
            var upper = r.MemberChecks.Single(m => m.Beams.Contains(9));
            // The highest out-of-plane criterion gives the governing combination; NEd is then the
            // largest axial force over the member's bars in that combination.
            var outOfPlane = upper.ResultsOutPlane.OrderByDescending(c => c.Criterion).First();
            Combination comb = r.Combinations.Single(c => c.Id == outOfPlane.CombinationId);
            double ned = upper.Beams.Max(b => comb.Efforts.Single(e => e.BeamId == b).Results[1]) * 1000; // kN to N

            Assert.Equal(nbRd, outOfPlane.NbRd, 1);
            Assert.Equal(ned / nbRd, outOfPlane.Criterion, 6);
            // With NbRd ≈ 185 kN, a criterion near 2.9 means NEd is about 536 kN.
            Assert.InRange(outOfPlane.Criterion, 2, 4); // about 2.9: the 17.5 m unrestrained chord fails
        }

        [Fact]
        public void Combinations_come_from_the_definitions_file()
        {
            SolveResults r = Solve(Truss(Templates.PRATT), SolveMode.VERIFY);
            Combination uls1 = r.Combinations.Single(c => c.IdName == "ULS1");
            Assert.Equal("ULS1: 1.35*G+1.5*Q+0.9*W+0.75*Sn", uls1.Name);
            Assert.Equal(new[] { 1.35, 1.5, 0.9, 0.75 }, new[] { uls1.G, uls1.Q, uls1.W, uls1.Sn });
            Assert.Equal(new[] { "ULS1", "ULS2", "ULS3", "ULS4", "SLS1", "SLS2" }, r.Combinations.Select(c => c.IdName));
            // ULS1 carries no displacements, while SLS1 has them, as the reaction test shows.
            Assert.Empty(r.Combinations.Single(c => c.IdName == "ULS1").Disps);

            string db = TestData.CopyDb();
            // Removing the <Sn> entry from a copied Combinations.xml makes combination generation
            // fail; working on the copy leaves the shared database unchanged.
            string xml = File.ReadAllText(Path.Combine(db, "Combinations.xml")).Replace("<Sn>gQ,SC0</Sn>", "");
            File.WriteAllText(Path.Combine(db, "Combinations.xml"), xml);
            Assert.Equal(SolverError.COMBINATIONS_GENERATION, Solve(Truss(Templates.PRATT), SolveMode.VERIFY, TestData.Files(db)).ErrorCode);
        }

        [Fact]
        public void A_truss_that_can_move_is_refused_by_the_analysis()
        {
            Structure s = Truss(Templates.V_TRUSS);
            // Retyping the pinned support leaves two rollers and nothing holding the truss
            // horizontally, so the analysis must refuse it with ANASIS_ERROR.
            s.Nodes.Single(n => n.IsSupport && n.Type == PointTypes.CHORD_START).Type = PointTypes.CHORD_END; // two rollers
            Assert.Equal(SolverError.ANASIS_ERROR, Solve(s, SolveMode.VERIFY).ErrorCode);
        }

        [Fact]
        public void Physical_chord_members_end_at_a_kink_without_restraints()
        {
            Structure s = Truss(Templates.PRATT);
            // With every lateral restraint removed, the supports still keep theirs, and the upper
            // chord should split only at the apex kink into two members.
            s.SetAllNodesLateral(false);
            SolveResults r = Solve(s, SolveMode.VERIFY);
            // The apex is the upper chord node at X = 10, mid-span of the 20 m truss.
            int apex = s.Nodes.Single(n => n.LocationType == MemberType.UPPER_CHORD && Math.Abs(n.X - 10) < 1e-6).Id;
            var upperMembers = r.MemberChecks.Where(m => s.GetBeam(m.Beams[0]).Type == MemberType.UPPER_CHORD).ToList();
            Assert.Equal(2, upperMembers.Count);
            // The first upper member's last bar must end at the apex node.
            Assert.Equal(apex, s.GetBeam(upperMembers[0].Beams.Last()).End);
        }

        [Fact]
        public void The_optimiser_stops_when_no_section_is_strong_enough()
        {
            // Snow of 6 instead of 1.0 leaves no section strong enough, so the optimiser stops
            // with OPTIMIZER_NO_MORE_SECTIONS and RatioG1 stays true.
            SolveResults r = Solve(Truss(Templates.V_TRUSS, snow: 6), SolveMode.OPTIMIZE_NORMAL);
            Assert.Equal(SolverError.OPTIMIZER_NO_MORE_SECTIONS, r.ErrorCode);
            Assert.True(r.RatioG1);
        }
    }
}
