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
        private static string TempFile(string ext) => Path.Combine(Path.GetTempPath(), "tp-" + Guid.NewGuid().ToString("N") + ext);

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
        public void A_project_from_a_newer_version_or_a_broken_file_is_refused()
        {
            ISaveLoadService svc = new SaveLoadService(new FakeSettings());
            string path = TempFile(".wtrp");
            Assert.True(svc.Save(new Structure(), path));
            // the results were written as version "2.0": make it "9.0"
            byte[] data = File.ReadAllBytes(path);
            byte[] version = Encoding.UTF8.GetBytes("\u00032.0");
            int at = IndexOf(data, version);
            data[at + 1] = (byte)'9';
            File.WriteAllBytes(path, data);
            Exception e = Assert.ThrowsAny<Exception>(() => svc.Load(path));
            Assert.IsType<FileVersionException>(e.GetBaseException());

            File.WriteAllText(path, "not a project");
            Assert.ThrowsAny<Exception>(() => svc.Load(path));
            Assert.False(svc.Save(new Structure(), Path.Combine(path, "no", "dir.wtrp")));
            Assert.NotEmpty(svc.GetError());
        }

        private static int IndexOf(byte[] data, byte[] part)
        {
            for (int i = 0; i + part.Length <= data.Length; i++)
            {
                int k = 0;
                while (k < part.Length && data[i + k] == part[k]) k++;
                if (k == part.Length) return i;
            }
            return -1;
        }

        // the update file is read through the download service; the test points it at a local file
        private class LocalUpdateFiles : IFilesService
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

        [Fact]
        public void The_update_check_reads_the_versions_and_a_database_update_replaces_the_file()
        {
            string db = TestData.CopyDb();
            string newProfiles = TempFile(".bdb");
            File.WriteAllBytes(newProfiles, File.ReadAllBytes(Path.Combine(db, "AM_HRProfiles.bdb")));
            byte[] bytes = File.ReadAllBytes(newProfiles);
            Encoding.ASCII.GetBytes("1.1.0").CopyTo(bytes, 0);
            File.WriteAllBytes(newProfiles, bytes);
            string update = TempFile(".txt");
            File.WriteAllText(update, "VERSION SOFT = 2.1.0\r\nVERSION SECS_I = 1.1.0\r\nVERSION SECS_L = 1.0.0\r\nVERSION STEEL = 1.0.0\r\n" +
                "ADDRESS SECS_I = " + new Uri(newProfiles).AbsoluteUri + "\r\n");

            FakeSettings settings = new FakeSettings();
            FakeWindows windows = new FakeWindows();
            IFilesService files = new LocalUpdateFiles(db, update);
            IUpdaterService updater = new UpdaterService(new DownloadService(windows, settings), files, settings, windows);
            Dictionary<AppTypes.UpdateTxtNode, string> latest = updater.GetLatestVersions().Result;

            ISectionsService sections = new SectionsService(files, new FakeResources());
            Assert.True(DBVersion.GetDbVerion(latest[AppTypes.UpdateTxtNode.Software]) > DBVersion.GetDbVerion(settings.GetAppVersion()));
            Assert.True(DBVersion.GetDbVerion(latest[AppTypes.UpdateTxtNode.Secs_I]) > DBVersion.GetDbVerion(sections.GetIDbVersion()));
            Assert.Equal(DBVersion.GetDbVerion(latest[AppTypes.UpdateTxtNode.Secs_L]), DBVersion.GetDbVerion(sections.GetLDbVersion()));

            Assert.True(updater.UpdateDB(new Dictionary<AppTypes.UpdateTxtNode, bool> { { AppTypes.UpdateTxtNode.Secs_I, true } }).Result);
            sections.Reset();
            Assert.Equal("1.1.0", sections.GetIDbVersion().Trim('\0', ' '));
            Assert.False(File.Exists(Path.Combine(db, "oldAM_HRProfiles.bdb")));
            Assert.False(updater.UpdateSoftware().Result); // no address for the software in this file
        }
    }
}
