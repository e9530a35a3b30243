/*
 * Runs the version check and a database update end to end over a copied database. A local update
 * file claims newer software and I-section versions. The view model is wired to the real sections,
 * updater and download services, with fake settings, windows and resources. The test waits on the
 * view model's background work before checking its flags, its messages and the updated database,
 * and it learns that the update finished through the static Messenger.Default.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using GalaSoft.MvvmLight.Messaging;
using TP_Models.Messages;
using TP_Services.Files;
using TP_Services.Sections;
using TP_Services.Updater;
using TrussesPlus.Tests.Services;
using TrussesPlus.Windows.AppStarting;
using Xunit;

namespace TrussesPlus.Tests.App
{
    public class VersionCheckTests
    {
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
            /// <summary>
            /// The only member that does not forward to FilesService: it gives the file URI of the
            /// local update text, so the download service reads that file.
            /// </summary>
            public string GetUpdateFileUri() => new Uri(_updateFile).AbsoluteUri;
        }

        [Fact]
        public void The_version_check_says_what_is_out_of_date_and_updates_a_database()
        {
            string db = TestData.CopyDb();
            string newProfiles = TestData.TempFile(".bdb");
            byte[] bytes = File.ReadAllBytes(Path.Combine(db, "AM_HRProfiles.bdb"));
            // Writes "1.1.0" over the first five bytes of a copy of the profiles file and leaves
            // the rest unchanged; the copy is what the update should install.
            Encoding.ASCII.GetBytes("1.1.0").CopyTo(bytes, 0);
            File.WriteAllBytes(newProfiles, bytes);
            string update = TestData.TempFile(".txt");
            // Only SECS_I gets an ADDRESS, pointing at that copy; SECS_L and STEEL are given as
            // 1.0.0.
            File.WriteAllText(update, "VERSION SOFT = 2.1.0\nVERSION SECS_I = 1.1.0\nVERSION SECS_L = 1.0.0\nVERSION STEEL = 1.0.0\n" +
                "ADDRESS SECS_I = " + new System.Uri(newProfiles).AbsoluteUri + "\n");

            FakeSettings settings = new FakeSettings();
            FakeWindows windows = new FakeWindows();
            IFilesService files = new LocalUpdateFiles(db, update);
            ISectionsService sections = new SectionsService(files, new FakeResources());
            IUpdaterService updater = new UpdaterService(new DownloadService(windows, settings), files, settings, windows);
            VersionCheckViewModel vm = new VersionCheckViewModel(windows, new FakeResources(), settings, sections, updater);
            bool updated = false;
            object recipient = new object();
            Messenger.Default.Register<DatabaseUpdatedMsg>(recipient, m => updated = true);

            vm.ChkVersions(true);
            // SpinUntil returns false after 10 seconds, so a check that never finishes fails here
            // instead of hanging.
            Assert.True(SpinWait.SpinUntil(() => vm.DbIVersionMsg != null && !vm.Working, 10000));
            Assert.True(vm.SoftwareOutOfDate);                       // 2.1.0 > 2.0.0
            Assert.True(vm.DatabaseOutOfDate);                       // sections 1.1.0 > 1.0.0
            Assert.Equal("DbVersionUpdate", vm.DbIVersionMsg);
            Assert.Equal("DbVersionOk", vm.DbLVersionMsg);

            vm.CmdUpdate.Execute("1");
            Assert.True(SpinWait.SpinUntil(() => updated && !vm.DatabaseOutOfDate && !vm.Working, 10000));
            // Messenger.Default is static, so the handler is unregistered to keep it from
            // outliving this test.
            Messenger.Default.Unregister<DatabaseUpdatedMsg>(recipient, null);
            // The version read back is trimmed of null bytes and spaces before it is compared.
            Assert.Equal("1.1.0", sections.GetIDbVersion().Trim('\0', ' '));
            // After the update, no oldAM_HRProfiles.bdb may remain in the database folder, and the
            // fake windows service must have recorded no error.
            Assert.False(File.Exists(Path.Combine(db, "oldAM_HRProfiles.bdb")));
            Assert.Empty(windows.Errors);
        }
    }
}
