/*
 * Exercises opening and checking saved truss projects through SaveLoadManager. Models come from
 * the solver test fixture's Truss builder and are written with a SaveLoadService. They are then
 * read back through a manager built with fake windows, resources and settings and the shared
 * sections service. The first test drives one file through a good load, a newer-version load and
 * an unreadable load, checking LoadState after each. The second test gives CheckLoadedModel models
 * that each break one normal-mode limit.
 */
using System;
using System.IO;
using System.Linq;
using TP_Common.Enums;
using TP_Models.Loads;
using TP_Models.Structural;
using TP_Services.Files;
using TP_Services.Sections;
using TrussesPlus.Tests.Services;
using TrussesPlus.ViewModel.SaveLoad;
using Xunit;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Tests.App
{
    public class SaveLoadManagerTests
    {
        private readonly SolverTests.SolverTests _solver = new SolverTests.SolverTests();
        /// <summary>
        /// Built once per test instance from the test data files. The manager and the database
        /// version calls both use this same service, so the stamped versions and the expected
        /// versions agree.
        /// </summary>
        private readonly ISectionsService _sections = new SectionsService(TestData.Files(), new FakeResources());

        private SaveLoadManager Manager(FakeSettings settings = null)
        {
            settings = settings ?? new FakeSettings();
            // The one settings object goes to both the manager and its SaveLoadService, so a
            // caller passing its own FakeSettings sees what either of them writes.
            return new SaveLoadManager(new FakeWindows(), new FakeResources(), settings, new SaveLoadService(settings), _sections);
        }

        [Fact]
        public void An_opened_project_gets_its_sections_back_from_the_databases()
        {
            Structure model = _solver.Truss(Templates.PRATT);
            // Stamping the current database versions lets the load finish as COMPLETED rather than
            // stop on a version check.
            model.SetDbVersions(_sections.GetIDbVersion(), _sections.GetSteelDbVersion(), _sections.GetLDbVersion());
            SaveLoadManager manager = Manager();
            string path = TestData.TempFile(".wtrp");
            Assert.True(new SaveLoadService(new FakeSettings()).Save(model, path));

            // Result blocks until the load task ends.
            Structure loaded = manager.LoadModel(path).Result;

            Assert.Equal(SaveLoadManager.State.COMPLETED, manager.LoadState);
            Assert.Equal(model.UpperSec.Sections.Count, loaded.UpperSec.Sections.Count);
            Assert.Equal(model.BracingSec.Sections.Count, loaded.BracingSec.Sections.Count);
            Beam brace = loaded.Beams.First(b => b.Type == MemberType.BRACING);
            Assert.Equal(3.08, brace.Section.Data["A"], 3);
            Assert.Equal(4, loaded.DLoads.Count);
            model.SetDbVersions(_sections.GetIDbVersion(), _sections.GetSteelDbVersion(), "0.1");
            Assert.Equal(SaveLoadManager.State.OLD_DATABASE, manager.CheckModelVersion(model)); // an older L-section database

            // written by a newer version: the results were saved as version "2.0", make it "9.0"
            byte[] data = File.ReadAllBytes(path);
            // The pattern is the byte 3 followed by the text 2.0. First throws if the pattern is
            // absent, and at + 1 lands on the digit 2.
            byte[] version = System.Text.Encoding.UTF8.GetBytes("\u00032.0");
            int at = Enumerable.Range(0, data.Length - version.Length).First(i => data.Skip(i).Take(version.Length).SequenceEqual(version));
            data[at + 1] = (byte)'9';
            File.WriteAllBytes(path, data);
            // A newer file version gives a null model and FAILED_VERSION.
            Assert.Null(manager.LoadModel(path).Result);
            Assert.Equal(SaveLoadManager.State.FAILED_VERSION, manager.LoadState);

            // Text that is not a project gives the general FAILED state instead.
            File.WriteAllText(path, "not a project");
            Assert.Null(manager.LoadModel(path).Result);
            Assert.Equal(SaveLoadManager.State.FAILED, manager.LoadState);
        }

        [Fact]
        public void Projects_beyond_the_normal_mode_limits_are_reported()
        {
            SaveLoadManager manager = Manager();
            Structure ok = _solver.Truss(Templates.V_TRUSS);
            Assert.Equal(NormalModeError.NONE, manager.CheckLoadedModel(ok, false));

            Structure longer = _solver.Truss(Templates.V_TRUSS);
            // 150 is over the normal length limit. Passing true to CheckLoadedModel lifts that
            // check, as the next assertion shows.
            longer.Length = 150;
            Assert.Equal(NormalModeError.DIMENSIONS, manager.CheckLoadedModel(longer, false));
            Assert.Equal(NormalModeError.NONE, manager.CheckLoadedModel(longer, true));

            Structure loaded = _solver.Truss(Templates.V_TRUSS);
            loaded.DLoads[0].Load = Defaults.DEF_MAX_DIS_LOAD + 1;
            Assert.Equal(NormalModeError.LOADS, manager.CheckLoadedModel(loaded, false));

            Structure nodal = _solver.Truss(Templates.V_TRUSS);
            nodal.AddLoadToNode(2, new CLoad { NodeId = 2, Type = LoadTypes.PERMANENT, Load = Defaults.DEF_MAX_CON_LOAD + 1 });
            Assert.Equal(NormalModeError.LOADS, manager.CheckLoadedModel(nodal, false));

            Structure graded = _solver.Truss(Templates.V_TRUSS);
            // Only the lower chord grade differs from the template, and that alone gives GRADES.
            graded.LowerSec.Grade = "S275";
            Assert.Equal(NormalModeError.GRADES, manager.CheckLoadedModel(graded, false));
        }
    }
}
