/*
 * Checks ResultsPresenter against a solved truss. Each test builds the Pratt template through the
 * solver test helpers and, where results are needed, solves it in VERIFY mode. The presenter's
 * rows are then compared with values taken straight from SolveResults or recomputed from the
 * structure. Expected numbers are derived from the same results, so the assertions follow the
 * solver rather than fixed figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathLib.Geom;
using TP_Models.Loads;
using TP_Models.Results;
using TP_Models.Results.UI;
using TP_Models.Structural;
using TP_Services.Sections;
using TrussesPlus.Tests.Services;
using TrussesPlus.Tests.SolverTests;
using TrussesPlus.UIServices;
using Xunit;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Tests.App
{
    public class ResultsPresenterTests
    {
        private readonly SolverTests.SolverTests _solver = new SolverTests.SolverTests();
        /// <summary>
        /// xUnit makes a new class instance for each test, so every test gets its own presenter,
        /// with a sections service over the files that TestData.Files() gives.
        /// </summary>
        private readonly ResultsPresenter _presenter = new ResultsPresenter(new FakeResources(), new SectionsService(TestData.Files(), new FakeResources()));

        [Fact]
        public void The_result_tables_show_the_envelopes_of_the_combinations()
        {
            Structure s = _solver.Truss(Templates.PRATT);
            SolveResults res = _solver.Solve(s, SolveMode.VERIFY);

            List<UIResultListItem> categories = _presenter.GetResultCategories();
            // The order matters below: categories[1] is used as the reactions category and
            // categories[2] as the axial forces one.
            Assert.Equal(new[] { ResultTypes.Deflections, ResultTypes.Reactions, ResultTypes.AxialForces, ResultTypes.SLS, ResultTypes.ULS },
                categories.Select(c => (ResultTypes)c.Type));

            // reactions: the view of the largest values
            UIResultListItem maxView = _presenter.GetCategoryViews(categories[1], false, res.Combinations)
                .Single(v => v.Type == (int)ResultTypes.Reactions);
            List<UIReactionResItem> reactions = _presenter.GetReactionResults(res, maxView);
            Assert.Equal(2, reactions.Count);
            foreach (UIReactionResItem r in reactions)
            {
                double max = res.Combinations.Max(c => c.Reactions.Single(x => x.NodeId == r.Node).Results[2]);
                // R_Orig must match the node's largest third reaction value over all combinations
                // to 9 decimals. R must match only once both are rounded to whole numbers, since
                // Assert.Equal rounds to the given precision.
                Assert.Equal(max, r.R_Orig, 9);
                Assert.Equal(max, r.R, 0);
            }

            // axial forces: the largest compression over the ULS combinations, bar by bar
            UIResultListItem compression = _presenter.GetCategoryViews(categories[2], false, res.Combinations)
                .Single(v => v.Type == (int)ResultTypes.Reactions);
            List<UIAxialResItem> axials = _presenter.GetAxialsResults(s.Beams, res, compression);
            Assert.Equal(s.Beams.Count, axials.Count);
            UIAxialResItem chord = axials.Single(a => a.BeamId == 12);
            // Expected: the largest Results[1] of beam 12 over the combinations whose Type is
            // "uls".
            Assert.Equal(res.Combinations.Where(c => c.Type == "uls").Max(c => c.Efforts.Single(e => e.BeamId == 12).Results[1]), chord.N_Orig, 9);

            // by loading case: the permanent load case alone
            UIResultListItem permanent = _presenter.GetCategoryViews(categories[1], true, res.Combinations).First();
            Assert.Equal("Permanent", permanent.Name);
            // The true flag gives one view per loading case. The reactions presented for the first
            // case, summed, must equal the sum of REAC[2] over RecNumsp of RECNUML[0], to one
            // decimal.
            Assert.Equal(res.RECNUML[0].RecNumsp.Sum(r => r.REAC[2]), _presenter.GetReactionResults(res, permanent).Sum(r => r.R), 1);
        }

        [Fact]
        public void The_SLS_table_checks_the_largest_deflection_in_mm_against_L_over_N1()
        {
            Structure s = _solver.Truss(Templates.PRATT);
            SolveResults res = _solver.Solve(s, SolveMode.VERIFY);
            // The sign of the largest-magnitude displacement is kept, e.g. -20 rather than 20.
            double w = res.Combinations.Single(c => c.IdName == "SLS1").Disps.Select(d => d.Results[2]).OrderByDescending(Math.Abs).First();
            double n1 = s.InternalLength * 1000 / Math.Abs(w); // L [mm] / W [mm]: the N1 at which W is the limit

            // With L = 10 and w = -20, n1 = 500. Then 0.9·n1 = 450 gives L/N1 = 10000/450 ≈ 22.2,
            // above 20, so "Yes"; 1.1·n1 = 550 gives ≈ 18.2, below 20, so "No".
            UISLSResItem row = _presenter.GetSLSResults(res, s.InternalLength, n1 * 0.9, 1)[0];
            Assert.Equal(w, row.W_Orig, 9);
            Assert.Equal("Yes", row.WLN1);
            Assert.Equal("No", _presenter.GetSLSResults(res, s.InternalLength, n1 * 1.1, 1)[0].WLN1);
        }

        [Fact]
        public void The_weight_of_the_truss_is_its_steel_volume_times_the_density()
        {
            Structure s = _solver.Truss(Templates.PRATT);
            double expected = s.Beams.Sum(b =>
            {
                // Bracing members count twice their section's A, the others its Ax; both are in
                // cm2 and become m2 through the 1e-4.
                double area = b.Type == MemberType.BRACING ? 2 * b.Section.Data["A"] : b.Section.Data["Ax"]; // cm2
                Node n1 = s.GetNode(b.Start), n2 = s.GetNode(b.End);
                return area * 1e-4 * Geometry.LineLength(n1.X, n1.Y, n2.X, n2.Y) * 7850;
            });
            // E.g. 10 cm2 over a bar of length 2: 0.001 × 2 × 7850 = 15.7, matched to 2 decimals.
            Assert.Equal(expected, _presenter.CalculateWeigth(s), 2);
        }
    }
}
