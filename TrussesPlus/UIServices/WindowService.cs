/*
 * Opens the application's secondary windows, message boxes and file dialogs. Each takes as owner
 * the last open window that has content. Modeless windows disable that owner while shown, and
 * Win_Closing enables it again and detaches itself when the child closes. Modal windows block in
 * ShowDialog, and their result is read from the window afterwards. Expert and debug modes come
 * from the settings service, and the help folder comes from the files service.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using TP_Services.Files;
using TP_Services.UI;

namespace TrussesPlus.UIServices
{
    public class WindowService : IWindowService
    {
        #region VARIABLES

        private ISettingsService _settSvc;
        private IResourcesService _resSvc;
        private IFilesService _filesSvc;

        /// <summary>
        /// Base names of the help PDFs. OpenHelpFile appends "_" plus a language code and ".pdf".
        /// </summary>
        private string helpFileName = "TrussesPlusHelp";
        private string helpFileName_Expert = "TrussesPlusHelp_Expert";

        #endregion

        ///ctors.........................................................
        public WindowService(ISettingsService settSvc, IResourcesService resSvc, IFilesService filesSvc)
        {
            _settSvc = settSvc;
            _resSvc = resSvc;
            _filesSvc = filesSvc;
        }

        private void Win_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Re-enables the owner that the Open methods disabled. Removing the handler keeps it
            // from staying attached to the closed window.
            Window win = sender as Window;
            if (win.Owner != null)
            {
                win.Owner.IsEnabled = true;
            }
            win.Closing -= Win_Closing;
        }

        private Window LastWindow(string Name = "")
        {
            // Last with a predicate throws InvalidOperationException when no window matches, so
            // callers need at least one window with content, or one with that exact,
            // case-sensitive Name.
            if (string.IsNullOrEmpty(Name))
                return Application.Current.Windows
                    .OfType<Window>()
                    .Last(i => i.HasContent);

            return Application.Current.Windows
                .OfType<Window>()
                .Last(i => i.HasContent && i.Name.Equals(Name));
        }

        #region METHODS

        /// <summary>
        /// Is any window opened ?
        /// </summary>
        public bool IsWindowOpen()
        {
            // True only when two or more windows with content exist, so a single window counts as
            // none open. Any exception reports false.
            try { return Application.Current.Windows.OfType<Window>().Count(i => i.HasContent) > 1; }
            catch { return false; }
        }

        public void NotifyWorkInProgress()
        {
        }

        #endregion

        #region MENUS

        /// <summary>
        /// Open Partial Safety Factors window
        /// </summary>
        public void OpenSafetyFactors()
        {
            // The owner is disabled right after it is assigned, because Show returns at once and
            // would otherwise leave the owner clickable. Win_Closing undoes this.
            var owner = LastWindow();

            var win = new Windows.PartialFactors.PartialFactorWin();
            win.Owner = owner;
            win.Owner.IsEnabled = false;
            win.Closing += Win_Closing;
            win.Show();
        }

        /// <summary>
        /// Open Family Steel exchange window
        /// </summary>
        public void OpenFamilySteel()
        {
            var owner = LastWindow();

            var win = new Windows.FamilySteel.FamilySteelWin();
            win.Owner = owner;
            win.Owner.IsEnabled = false;
            win.Closing += Win_Closing;
            win.Show();
        }

        /// <summary>
        /// Open Section Library management window
        /// </summary>
        public void OpenSectionSelection()
        {
            var owner = LastWindow();

            // Same ownership pattern as OpenSafetyFactors: the owner is disabled until the child
            // fires Closing.
            var win = new Windows.SectionSelect.SectionSelectWin();
            win.Owner = owner;
            win.Owner.IsEnabled = false;
            win.Closing += Win_Closing;
            win.Show();
        }

        /// <summary>
        /// Open the Optimizer mode choice window
        /// </summary>
        public int OpenOptimizerMode()
        {
            var owner = LastWindow();

            // ShowDialog is already modal, so the owner is not disabled by hand. Response is read
            // only after the window closes.
            var win = new Windows.Analysis.OptimizerModeWin() { Owner = owner };
            win.ShowDialog();
            return win.Response;
        }

        /// <summary>
        /// Open the report level choice window
        /// </summary>
        public Tuple<int, bool> OpenReportLvl()
        {
            var owner = LastWindow();

            var win = new Windows.Report.ReportLevelWin();
            win.Owner = owner;
            // Blocks until the window closes, then returns the chosen report type and the
            // Word-output flag as a pair.
            win.ShowDialog();
            return new Tuple<int, bool>(win.RepoType, win.GenerateWord);
        }
        
        /// <summary>
        /// Open window to check program and DB versions
        /// </summary>
        public void OpenUpdateVersion()
        {
            var owner = LastWindow();
            // CheckAll asks the window to check both the program and the database versions. It is
            // kept out of the taskbar and blocks its owner until closed.
            var win = new Windows.AppStarting.VersionCheckWin(CheckAll:true) { ShowInTaskbar = false, Owner = owner };
            win.ShowDialog();
        }

        /// <summary>
        /// Open Help file
        /// </summary>
        public void OpenHelpFile()
        {
            // The language is fixed at "en" whatever the interface language. Example: in expert
            // mode this opens "<help folder>\TrussesPlusHelp_Expert_en.pdf".
            var lang = "en";
            string helpFile = string.Empty;

            if (_settSvc.IsExpertMode())
            {
                helpFile = Path.Combine(_filesSvc.GetHelpFolder(), string.Format("{0}_{1}.pdf", helpFileName_Expert, lang));
            }
            else
            {
                helpFile = Path.Combine(_filesSvc.GetHelpFolder(), string.Format("{0}_{1}.pdf", helpFileName, lang));
            }
            // UseShellExecute lets the operating system open the PDF with its associated viewer. A
            // missing file makes Process.Start throw, and this method does not catch it.
            Process.Start(new ProcessStartInfo(helpFile) { UseShellExecute = true });
        }
        #endregion

        #region MESSAGES

        /// <summary>
        /// The application title replaces an empty Title. Only OK returns true; Cancel or closing
        /// the box returns false.
        /// </summary>
        public bool ShowConfirmWindow(string Message, string Title = "")
        {
            if (string.IsNullOrEmpty(Title))
                Title = Properties.Settings.Default.AppTitle;

            return MessageBox.Show(Message, Title, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK;
        }

        public int ShowCancelConfirmWindow(string Message, string Title = "")
        {
            if (string.IsNullOrEmpty(Title))
                Title = Properties.Settings.Default.AppTitle;

            // Three-way result: Yes gives 1, No gives -1, and Cancel or closing the box gives 0.
            var rep = MessageBox.Show(Message, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (rep == MessageBoxResult.Yes) return 1;
            else if (rep == MessageBoxResult.No) return -1;
            else return 0;
        }

        public void ShowErrorWindow(string Message, string Title = "", string ExMsg = "", bool setOwner = false)
        {
            if (string.IsNullOrEmpty(Title))
                Title = Properties.Settings.Default.AppTitle;

            // Exception text is shown only in debug mode, after a blank line. Example: "Save
            // failed" with ExMsg "IO error" becomes "Save failed\n\n IO error".
            if (_settSvc.IsDebugMode() && !string.IsNullOrEmpty(ExMsg))
                Message = string.Format("{0}\n\n {1}", Message, ExMsg);

            // With setOwner, the box is owned by LastWindow, so it stays over that window; this
            // throws if no window has content.
            if (setOwner)
                MessageBox.Show(LastWindow(), Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            else
                MessageBox.Show(Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public void ShowWarningWindow(string Message, string Title = "", string ExMsg = "", bool setOwner = false)
        {
            if (string.IsNullOrEmpty(Title))
                Title = Properties.Settings.Default.AppTitle;

            if (_settSvc.IsDebugMode() && !string.IsNullOrEmpty(ExMsg))
                Message = string.Format("{0}\n\n {1}", Message, ExMsg);

            if (setOwner)
                MessageBox.Show(LastWindow(), Message, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            else
                MessageBox.Show(Message, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public void ShowInfoWindow(string Message, string Title = "", bool setOwner = false)
        {
            if (string.IsNullOrEmpty(Title))
                Title = Properties.Settings.Default.AppTitle;

            if (setOwner)
                MessageBox.Show(LastWindow(), Message, Title, MessageBoxButton.OK, MessageBoxImage.Information);
            else
                MessageBox.Show(Message, Title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public string OpenFileDialog(string title, string filter, string selectedFilePath)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = filter;
            dlg.Title = string.IsNullOrEmpty(title) ? Properties.Settings.Default.AppTitle : title;
            if (!string.IsNullOrEmpty(selectedFilePath)) dlg.InitialDirectory = selectedFilePath;

            // ShowDialog returns a nullable bool, so comparing with true treats both cancel and
            // null as no choice, and an empty string is returned.
            if (dlg.ShowDialog() == true)
                return dlg.FileName;
            else
                return string.Empty;
        }

        public string SaveFileDialog(string title, string filter, string filename, string selectedFilePath)
        {
            var dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = filter;
            // selectedFilePath is used as the starting folder, not as a file to preselect; the
            // file name comes from filename.
            if (!string.IsNullOrEmpty(selectedFilePath)) dlg.InitialDirectory = selectedFilePath;
            dlg.Title = string.IsNullOrEmpty(title) ? Properties.Settings.Default.AppTitle : title;
            dlg.FileName = filename;

            if (dlg.ShowDialog() == true)
                return dlg.FileName;
            else
                return string.Empty;
        }

        public string FolderBrowserDialog(string selectedPath, string description)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.SelectedPath = selectedPath;
            dlg.Description = description;

            // The dialog result is ignored, so the returned path does not tell a confirmed choice
            // from a cancel.
            dlg.ShowDialog();

            return dlg.SelectedPath;
        }
        #endregion
    }

}
