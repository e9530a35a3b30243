/*
 * Unit tests for the Structure model. They cover dimension and panel limits, panel lengths per
 * template, concentrated and distributed load bookkeeping, safety factors, section families per
 * member type, and a binary round trip. The constructor fixes the static Units to metres and
 * kilonewtons, which the expected values assume. SmallTruss builds a five-beam fixture, and
 * several tests address its nodes and beams by id.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using MathLib.Tools;
using TP_Common.Enums;
using TP_Models.Loads;
using TP_Models.Sections;
using TP_Models.Structural;
using Xunit;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Tests.Models
{
    public class StructureTests
    {
        public StructureTests()
        {
            // Units is static, so this sets the units for every test. xUnit builds a new class
            // instance for each test, so this runs before each one.
            Units.Length = Units.SystemUnits.M;
            Units.Force = Units.SystemUnits.KN;
        }

        // a two-panel truss: lower chord 1-2-3, upper node 4, bracing 1-4, 4-3, 2-4
        internal static Structure SmallTruss()
        {
            // Nodes get ids 1 to 4 and beams get ids 1 to 5 in the order they are added, as the
            // lookups in the tests show. For example, beam 3 is upper chord 1-4 and beam 5 is the
            // bracing.
            Structure s = new Structure();
            s.AddNode(new Node(0, 0, PointTypes.CHORD_START, MemberType.LOWER_CHORD) { IsSupport = true, IsLateral = true });
            s.AddNode(new Node(2, 0, PointTypes.NODE, MemberType.LOWER_CHORD));
            s.AddNode(new Node(4, 0, PointTypes.CHORD_END, MemberType.LOWER_CHORD) { IsSupport = true, IsLateral = true });
            s.AddNode(new Node(2, 1, PointTypes.NODE, MemberType.UPPER_CHORD));
            s.AddBeam(new Beam(1, 2, MemberType.LOWER_CHORD));
            s.AddBeam(new Beam(2, 3, MemberType.LOWER_CHORD));
            s.AddBeam(new Beam(1, 4, MemberType.UPPER_CHORD));
            s.AddBeam(new Beam(4, 3, MemberType.UPPER_CHORD));
            s.AddBeam(new Beam(2, 4, MemberType.BRACING));
            s.CheckBeamsToNodes();
            return s;
        }

        [Fact]
        public void Normal_mode_limits_correct_dimensions_and_panels()
        {
            Structure s = new Structure { Length = 150, Height = 12, Panels = 51 };
            // Each value is over its normal-mode maximum, so validation reports false and clamps
            // all three to their maxima. The repeat call then passes.
            Assert.False(s.ValidateNormalDimensions());
            Assert.Equal(Defaults.DEF_MAX_NORM_LENGTH, s.Length);
            Assert.Equal(Defaults.DEF_MAX_NORM_HEIGHT, s.Height);
            Assert.Equal(Defaults.DEF_MAX_NORM_PANELS, s.Panels);
            Assert.True(s.ValidateNormalDimensions());

            s.Length = 150;
            // 150 is within the advanced limit. 250 is not, so it is cut back to the advanced
            // maximum.
            Assert.True(s.ValidateAdvanceDimensions());
            s.Length = 250;
            Assert.False(s.ValidateAdvanceDimensions());
            Assert.Equal(Defaults.DEF_MAX_ADV_LENGTH, s.Length);

            s.Panels = 1;
            // The Panels setter itself raises 1 to the minimum, without any validate call.
            Assert.Equal(Defaults.DEF_MIN_PANELS, s.Panels);
            s.Panels = 7;
            // ValidatePanels moves the odd count 7 up to 8.
            s.ValidatePanels();
            Assert.Equal(8, s.Panels);

            s.Length = 20;
            s.Height = 1;
            // Height 1 over length 20 passes the ratio check, but height 3 over 20 does not.
            Assert.True(s.ValidateHeightLengthRatio());
            s.Height = 3;
            Assert.False(s.ValidateHeightLengthRatio());
            s.D = 2;
            Assert.NotEqual(2, s.D); // D must exceed the height
        }

        [Fact]
        public void Panel_lengths_follow_the_template()
        {
            Structure s = new Structure { Length = 20, Panels = 8 };
            // Outer panels are set first because PanelLength uses them. For V_TRUSS the outer
            // panel is 20 / 8 = 2.5 and the inner panels are (20 - 2 × 2.5) / 6 = 2.5.
            s.AdjustOuterPanelsLength(Templates.V_TRUSS);
            Assert.Equal(2.5, s.OuterPanelsLength, 9);
            s.AdjustPanelLength(Templates.V_TRUSS);
            Assert.Equal((20 - 5) / 6.0, s.PanelLength, 9);

            // WARREN halves the outer panel to 1.25 and spreads the rest over 7 panels: (20 - 2.5)
            // / 7 = 2.5.
            s.AdjustOuterPanelsLength(Templates.WARREN);
            Assert.Equal(1.25, s.OuterPanelsLength, 9);
            s.AdjustPanelLength(Templates.WARREN);
            Assert.Equal((20 - 2.5) / 7, s.PanelLength, 9);
        }

        [Fact]
        public void Nodal_loads_are_added_updated_and_removed_with_their_nodes()
        {
            Structure s = SmallTruss();
            CLoad g = new CLoad { NodeId = 2, Type = LoadTypes.PERMANENT, Load = 5 };
            CLoad q = new CLoad { NodeId = 4, Type = LoadTypes.IMPOSED, Load = 3 };
            // Each load goes into the structure's list, and its id goes into the node's list. Node
            // 9 does not exist, so that add fails.
            Assert.True(s.AddLoadToNode(2, g));
            Assert.True(s.AddLoadToNode(4, q));
            Assert.False(s.AddLoadToNode(9, new CLoad()));
            Assert.Equal(2, s.CLoads.Count);
            Assert.Contains(g.Id, s.GetNode(2).CLoads);

            // Loads are updated by load id, not by node id. The id -1 matches no load.
            Assert.True(s.UpdateCLoad(q.Id, 7));
            Assert.Equal(7, s.GetCLoad(q.Id).Load);
            Assert.False(s.UpdateCLoad(-1, 7));

            Assert.True(s.DeleteCLoad(g));
            Assert.Empty(s.GetNode(2).CLoads);
            // Removing by type clears the IMPOSED load q from both lists. g was already deleted,
            // so nothing is left.
            Assert.True(s.DeleteAllCLoads(LoadTypes.IMPOSED));
            Assert.Empty(s.CLoads);
            Assert.Empty(s.GetNode(4).CLoads);
        }

        [Fact]
        public void Distributed_loads_are_added_and_updated()
        {
            Structure s = SmallTruss();
            Assert.True(s.AddDLoad(new DLoad { Type = LoadTypes.PERMANENT, Load = 0.25 }));
            Assert.True(s.AddDLoad(new DLoad { Type = LoadTypes.SNOW, Load = 1 }));
            // The key 1 picks the SNOW load, the second one added. The key 5 matches no load, so
            // that update fails.
            Assert.True(s.UpdateDLoad(1, 1.5));
            Assert.Equal(1.5, s.DLoads.Single(l => l.Type == LoadTypes.SNOW).Load);
            Assert.False(s.UpdateDLoad(5, 1));
        }

        [Fact]
        public void Safety_factors_start_from_the_defaults_and_stay_within_limits()
        {
            Structure s = new Structure();
            // A new structure starts with ten default factors. Lookups ignore surrounding spaces,
            // as " gQ " shows.
            Assert.Equal(10, s.SafetyFactors.Count);
            Assert.Equal(1.35, s.GetSafetyFactorValue("gGMax"));
            Assert.Equal(1.5, s.GetSafetyFactorValue(" gQ "));
            Assert.True(s.SetSafetyFactorValue("gQ", 1.6));
            Assert.Equal(1.6, s.GetSafetyFactorValue("gQ"));
            // Setting a value changes only the structure's own copy. The shared Defaults list
            // keeps 1.5.
            Assert.Equal(1.5, SafetyFactor.Defaults.Single(f => f.Name == "gQ").Value);
            // 2.5 is outside the allowed range, so the value stays at 1.6.
            s.SetSafetyFactorValue("gQ", 2.5);
            Assert.Equal(1.6, s.GetSafetyFactorValue("gQ"));
            // An unknown name is refused on set and reads back as 0.
            Assert.False(s.SetSafetyFactorValue("none", 1));
            Assert.Equal(0, s.GetSafetyFactorValue("none"));
        }

        [Fact]
        public void A_section_family_and_sections_are_given_to_the_members_of_a_type()
        {
            Structure s = SmallTruss();
            SectionFamily hd = new SectionFamily { Id = 1, Name = "HD" };
            hd.Sections.Add(new Section { Id = 10, Name = "HD 260 x 54.1" });
            hd.Sections.Add(new Section { Id = 11, Name = "HD 260 x 68.2" });

            // With no family set yet, any family needs a full reset.
            Assert.Equal(FamilyResetTypes.Full, s.FamilyRequiresUpdate(MemberType.UPPER_CHORD, hd));
            // Each upper chord beam gets the family's first section, id 10, and that id is
            // recorded as selected. Lower chord beam 1 keeps the unset id -1.
            Assert.True(s.SetMembersFamily(MemberType.UPPER_CHORD, hd));
            Assert.All(s.Beams.Where(b => b.Type == MemberType.UPPER_CHORD), b => Assert.Equal(10, b.Section.Id));
            Assert.Contains(10, s.UpperSec.SelectedSections);
            Assert.Equal(-1, s.GetBeam(1).Section.Id);

            SectionFamily graded = (SectionFamily)hd.Clone();
            graded.Grade = "S460";
            graded.Sections[0].Name = "edited";
            Assert.Equal("HD 260 x 54.1", hd.Sections[0].Name); // a deep copy holds its own sections
            // A change of grade alone needs only a grade reset, while an unchanged copy needs no
            // reset.
            Assert.Equal(FamilyResetTypes.Grade, s.FamilyRequiresUpdate(MemberType.UPPER_CHORD, graded));
            Assert.Equal(FamilyResetTypes.None, s.FamilyRequiresUpdate(MemberType.UPPER_CHORD, (SectionFamily)hd.Clone()));
            SectionFamily ipe = (SectionFamily)graded.Clone();
            ipe.Name = "IPE";
            Assert.Equal(FamilyResetTypes.Full, s.FamilyRequiresUpdate(MemberType.UPPER_CHORD, ipe)); // another family in another grade

            // Beam 3 is upper chord 1-4, so it now carries section 11. Id 99 is not in the family,
            // so it is refused.
            Assert.True(s.SetSectionToBeams(MemberType.UPPER_CHORD, 11));
            Assert.Equal("HD 260 x 68.2", s.GetBeam(3).Section.Name);
            Assert.False(s.SetSectionToBeams(MemberType.UPPER_CHORD, 99));
        }

        [Fact]
        public void A_structure_is_written_and_read_back()
        {
            Structure s = SmallTruss();
            s.Name = "roof";
            s.Length = 18;
            s.Template = Templates.PRATT;
            s.AddLoadToNode(4, new CLoad { NodeId = 4, Type = LoadTypes.IMPOSED, Load = 3 });
            s.AddDLoad(new DLoad { Type = LoadTypes.WIND, Load = 0.8 });
            s.SetSafetyFactorValue("gQ", 1.4);
            s.UpperSec.Orientation = SecOrientation.WEAK;

            Structure back;
            using (MemoryStream ms = new MemoryStream())
            {
#pragma warning disable SYSLIB0011
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, s);
                // Rewinding is needed so that Deserialize reads from the start of what was just
                // written.
                ms.Position = 0;
                back = (Structure)bf.Deserialize(ms);
#pragma warning restore SYSLIB0011
            }

            Assert.Equal("roof", back.Name);
            Assert.Equal(18, back.Length);
            Assert.Equal(Templates.PRATT, back.Template);
            Assert.Equal(4, back.Nodes.Count);
            Assert.Equal(MemberType.BRACING, back.GetBeam(5).Type);
            // Nodes 1 and 3 were marked lateral in SmallTruss.
            Assert.Equal(new[] { 1, 3 }, back.Laterals);
            Assert.Equal(3, back.CLoads.Single().Load);
            Assert.Equal(LoadTypes.WIND, back.DLoads.Single().Type);
            Assert.Equal(1.4, back.GetSafetyFactorValue("gQ"));
            Assert.Equal(SecOrientation.WEAK, back.UpperSec.Orientation);
        }
    }
}
