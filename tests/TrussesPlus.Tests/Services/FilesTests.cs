using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MathLib.Tools;
using TP_Common.Enums;
using TP_Common.Section;
using TP_Models.CustomExceptions;
using TP_Models.Structural;
using TP_Services.Files;
using TP_Services.Sections;
using TP_Services.Templates;
using TP_Services.Updater;
using Xunit;

namespace TrussesPlus.Tests.Services
{
    public class FilesTests
    {
        internal static string TempFile(string ext) => Path.Combine(Path.GetTempPath(), "tp-" + Guid.NewGuid().ToString("N") + ext);

        [Fact]
        public void A_saved_project_opens_as_the_same_model_and_becomes_the_last_file()
        {
            Units.Length = Units.SystemUnits.M;
            Structure model = TemplatesTests.Create(new TemplatesService(), AppTypes.Templates.PRATT, false);
            model.Name = "hall roof";
            model.SetSafetyFactorValue("gGMax", 1.2);
            FakeSettings settings = new FakeSettings();
            ISaveLoadService svc = new SaveLoadService(settings);
            string path = TempFile("." + Defaults.APP_EXTENSION);

            Assert.True(svc.Save(model, path));
            Structure back = svc.Load(path);

            Assert.Equal("hall roof", back.Name);
            Assert.Equal(model.Template, back.Template);
            Assert.Equal(model.Nodes.Count, back.Nodes.Count);
            Assert.Equal(model.Beams.Count, back.Beams.Count);
            Assert.Equal(model.GetNode(5).X, back.GetNode(5).X);
            Assert.Equal(model.Laterals, back.Laterals);
            Assert.Equal(1.2, back.GetSafetyFactorValue("gGMax"));
            Assert.Equal(new List<string> { path }, svc.LoadLast());
            Assert.Equal(new List<string> { Path.GetFileName(path) }, svc.LoadLast(true));
        }

        [Fact]
        public void A_broken_project_file_or_an_unwritable_path_is_refused()
        {
            ISaveLoadService svc = new SaveLoadService(new FakeSettings());
            string path = TempFile(".wtrp");
            File.WriteAllText(path, "not a project");
            Assert.ThrowsAny<Exception>(() => svc.Load(path));
            Assert.False(svc.Save(new Structure(), Path.Combine(path, "no", "dir.wtrp")));
            Assert.NotEmpty(svc.GetError());
        }

        // the update file is read through the download service; the test points it at a local file
        internal class LocalUpdateFiles : IFilesService
        {
            private readonly FilesService _files;
            private readonly string _updateFile;
            public LocalUpdateFiles(string dbPath, string updateFile) { _files = TestData.Files(dbPath); _updateFile = updateFile; }
            public void SetDbPath(string DirectoryPath) => _files.SetDbPath(DirectoryPath);
            public string GetDbPath() => _files.GetDbPath();
            public string GetCombinationsPath() => _files.GetCombinationsPath();
            public string GetISecFileName() => _files.GetISecFileName();
            public string GetLSecFileName() => _files.GetLSecFileName();
            public string GetSteelsFileName() => _files.GetSteelsFileName();
            public string GetUIResourceFolder() => _files.GetUIResourceFolder();
            public string GetReportResourceFolder() => _files.GetReportResourceFolder();
            public string GetHelpFolder() => _files.GetHelpFolder();
            public string GetTemplFolderPath() => _files.GetTemplFolderPath();
            public string GetAppLogoUri() => _files.GetAppLogoUri();
            public string GetUpdateFileUri() => new Uri(_updateFile).AbsoluteUri;
        }
    }
}
