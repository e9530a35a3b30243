/*
 * Builds trusses from templates the way the main view model does, then checks their shape. Each
 * truss must have two supports, all three member groups, ids numbered from 1 in list order, enough
 * bars for a stiff plane truss and a span equal to the requested length. A second test checks that
 * midspan restraint nodes carry no bars and come after all truss nodes. Create is also used by the
 * solver tests to build their models.
 */
using System.Linq;
using MathLib.Tools;
using TP_Models.Structural;
using TP_Services.Templates;
using Xunit;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Tests.Services
{
    public class TemplatesTests
    {
        // as MainViewModel.CreateTruss does: the panel lengths follow the template, then the template builds the truss
        internal static Structure Create(ITemplatesService svc, Templates template, bool restrainMidspan, double length = 20)
        {
            // Panels starts at 8; the two adjustments below then fit the panel and outer panel
            // lengths to the chosen template.
            Structure input = new Structure { Length = length, Height = 1.5, Panels = 8 };
            input.D = 2.5;
            input.RestrainMidspan = restrainMidspan;
            // The Internal* values passed to svc.Create are read after both adjustments, so these
            // calls must run first.
            input.AdjustOuterPanelsLength(template);
            input.AdjustPanelLength(template);
            return svc.Create(template, input.Panels, input.InternalHeigth, input.InternalLength, input.InternalPanelLength,
                input.InternalOuterPanelsLength, input.InternalD, input.Inverted, input.RestrainMidspan);
        }

        [Theory]
        [InlineData(Templates.V_TRUSS)]
        [InlineData(Templates.A_TRUSS)]
        [InlineData(Templates.N_TRUSS)]
        [InlineData(Templates.PRATT)]
        [InlineData(Templates.PRATT_LATTICE)]
        [InlineData(Templates.WARREN)]
        [InlineData(Templates.WARREN_LATTICE)]
        [InlineData(Templates.WARREN_PLUS)]
        public void Each_template_builds_a_connected_truss_on_two_supports(Templates template)
        {
            // Units.Length is static and shared with other tests; metres keep the 20 m span and
            // the 0.001 bar-length bound in one unit.
            Units.Length = Units.SystemUnits.M;
            ITemplatesService svc = new TemplatesService();
            Structure s = Create(svc, template, false);

            Assert.NotNull(s);
            Assert.True(svc.IsGeomOk());
            Assert.Equal(template, s.Template);
            Assert.Equal(2, s.Nodes.Count(n => n.IsSupport));
            Assert.Contains(s.Nodes, n => n.IsSupport && n.Type == PointTypes.CHORD_START);
            Assert.Contains(s.Beams, b => b.Type == MemberType.UPPER_CHORD);
            Assert.Contains(s.Beams, b => b.Type == MemberType.LOWER_CHORD);
            Assert.Contains(s.Beams, b => b.Type == MemberType.BRACING);
            // Ids must run from 1 to n in list order, so an id is its list index plus one.
            Assert.Equal(Enumerable.Range(1, s.Nodes.Count), s.Nodes.Select(n => n.Id));
            Assert.Equal(Enumerable.Range(1, s.Beams.Count), s.Beams.Select(b => b.Id));
            // a plane truss that is not a mechanism: bars >= 2 * joints - 3, every joint has two bars
            Assert.True(s.Beams.Count >= 2 * s.ActualNodes.Count - 3);
            Assert.All(s.ActualNodes, n => Assert.True(n.AttachedBeams.Count >= 2));
            // Every bar must be longer than 0.001 m, which rules out two nodes placed on the same
            // point.
            Assert.All(s.Beams, b => Assert.True(MathLib.Geom.Geometry.LineLength(s.GetNode(b.Start).X, s.GetNode(b.Start).Y,
                s.GetNode(b.End).X, s.GetNode(b.End).Y) > 0.001));
            // The right-hand end must sit at X = 20 to six decimals, so the adjusted panel lengths
            // must still add up to the span.
            Assert.Equal(20, s.Nodes.Max(n => n.X), 6);
        }

        [Fact]
        public void Midspan_restraints_are_added_after_the_truss_nodes()
        {
            Units.Length = Units.SystemUnits.M;
            Structure s = Create(new TemplatesService(), Templates.V_TRUSS, true);
            // With RestrainMidspan set, the template adds restraint nodes, and none of them
            // carries a bar.
            Assert.NotEmpty(s.RestrainedNodes);
            Assert.All(s.RestrainedNodes, n => Assert.Empty(n.AttachedBeams));
            // The first RESTRAIN_NODE sits at the index equal to the ActualNodes count, so every
            // truss node precedes every restraint node in Nodes.
            int firstRestrained = s.Nodes.FindIndex(n => n.Type == PointTypes.RESTRAIN_NODE);
            Assert.Equal(s.ActualNodes.Count, firstRestrained);
        }
    }
}
