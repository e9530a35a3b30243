/*
 * Loads the current languages, working directory, update-check flags and expert mode, lets the
 * user change them, and on OK writes the changes to the resources and settings services. Init must
 * run before the window shows, since the properties start empty; ConfigurationWin calls it in its
 * constructor. Save stores the report language, directory and update flags, raises Close, and then
 * applies a UI language change through UIResourcer and a message. Expert mode is never written
 * here; a change goes out only as AppModeChangeMsg.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using TP_Models.Messages;
using TP_Services.UI;
using TrussesPlus.UIServices;
using TrussesPlus.ViewModel;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Windows.Settings
{
    /// <summary>
    /// View model of the configuration window: languages, working directory, update checks and expert mode.
    /// </summary>
    public class ConfigurationViewModel : ViewModelBase
    {
        #region Objects
        private ISettingsService _settSvc;
        #endregion

        #region Properties

        /// <summary>
        /// Each language is paired with its name in its own language, so the text is the same
        /// whatever the current UI language.
        /// </summary>
        public List<KeyValuePair<Languages, string>> LanguagesList { get; private set; }

        private Languages m_UILanguage;
        public Languages UILanguage
        {
            get { return m_UILanguage; }
            set { if (Set(() => UILanguage, ref m_UILanguage, value)) { RaisePropertyChanged(() => UILanguage); } }
        }

        private Languages m_ReportLanguage;
        public Languages ReportLanguage
        {
            get { return m_ReportLanguage; }
            set { if (Set(() => ReportLanguage, ref m_ReportLanguage, value)) { RaisePropertyChanged(() => ReportLanguage); } }
        }

        private string m_WorkingDirectory;
        public string WorkingDirectory
        {
            get { return m_WorkingDirectory; }
            set { if (Set(() => WorkingDirectory, ref m_WorkingDirectory, value)) { RaisePropertyChanged(() => WorkingDirectory); } }
        }

        private bool m_ChkSoftUpdate;
        public bool ChkSoftUpdate
        {
            get { return m_ChkSoftUpdate; }
            set { if (Set(() => ChkSoftUpdate, ref m_ChkSoftUpdate, value)) { RaisePropertyChanged(() => ChkSoftUpdate); } }
        }

        private bool m_ChkDbUpdate;
        public bool ChkDbUpdate
        {
            get { return m_ChkDbUpdate; }
            set { if (Set(() => ChkDbUpdate, ref m_ChkDbUpdate, value)) { RaisePropertyChanged(() => ChkDbUpdate); } }
        }

        private bool m_ExpertMode;
        public bool ExpertMode
        {
            get { return m_ExpertMode; }
            set { if (Set(() => ExpertMode, ref m_ExpertMode, value)) { RaisePropertyChanged(() => ExpertMode); } }
        }

        public event EventHandler Close;

        #endregion

        #region Commands

        public RelayCommand CmdOK { get; private set; }
        public RelayCommand CmdBrowse { get; private set; }
        public RelayCommand CmdCheckNow { get; private set; }

        #endregion

        #region Constructor
        public ConfigurationViewModel(IWindowService winSvc, IResourcesService resSvc, ISettingsService settSvc)
            : base(winSvc, resSvc)
        {
            _settSvc = settSvc;

            LanguagesList = new List<KeyValuePair<Languages, string>>
            {
                new KeyValuePair<Languages, string>(Languages.EN, "English"),
                new KeyValuePair<Languages, string>(Languages.FR, "Français"),
                new KeyValuePair<Languages, string>(Languages.DE, "Deutsch"),
                new KeyValuePair<Languages, string>(Languages.ES, "Español")
            };

            CmdOK = new RelayCommand(Save);
            CmdBrowse = new RelayCommand(Browse);
            // Opens the update window straight away, without saving the options edited so far.
            CmdCheckNow = new RelayCommand(() => { _winSvc.OpenUpdateVersion(); });
        }
        #endregion

        #region Public functions

        /// <summary>
        /// Reads the current configuration (each time the window opens).
        /// </summary>
        public void Init()
        {
            // Init overwrites all six properties, so edits not saved with OK do not survive a
            // later Init.
            UILanguage = _resSvc.GetUILang();
            ReportLanguage = _resSvc.GetReportLang();
            WorkingDirectory = _settSvc.GetWorkingDirectory();
            ChkSoftUpdate = _settSvc.ChkSoftUpdate();
            ChkDbUpdate = _settSvc.ChkDbUpdate();
            ExpertMode = _settSvc.IsExpertMode();
        }

        #endregion

        #region Private functions

        private void Browse()
        {
            string path = _winSvc.FolderBrowserDialog(WorkingDirectory, _resSvc.GetUIString("WorkingDir"));
            // An empty or null path keeps the previous directory.
            if (!string.IsNullOrEmpty(path)) { WorkingDirectory = path; }
        }

        private void Save()
        {
            // The report language is written only when it differs from the stored value.
            if (ReportLanguage != _resSvc.GetReportLang())
            {
                _resSvc.SetReportLang(ReportLanguage);
            }

            // An empty directory is never saved, so clearing the field keeps the stored one.
            if (!string.IsNullOrEmpty(WorkingDirectory) && WorkingDirectory != _settSvc.GetWorkingDirectory())
            {
                _settSvc.SetWorkingDirectory(WorkingDirectory);
            }

            // Both update flags are written on every OK, changed or not.
            _settSvc.SetSoftUpdate(ChkSoftUpdate);
            _settSvc.SetChkDbUpdate(ChkDbUpdate);

            // Close is raised before the language and mode changes, so the window is already
            // closing when the UI is reset and the messages go out.
            Close?.Invoke(this, new EventArgs());

            if (UILanguage != _resSvc.GetUILang())
            {
                // The new language is stored first, then the UI resources are reloaded, and only
                // then are listeners told with ResetLanguageMsg.
                _resSvc.SetUILang(UILanguage);
                UIResourcer.ResetUI();
                Messenger.Default.Send(new ResetLanguageMsg());
            }

            // the main view model checks the model and sets the mode
            if (ExpertMode != _settSvc.IsExpertMode())
            {
                // The comparison is against the stored mode, which Save never writes, so ticking
                // and then unticking before OK sends nothing.
                Messenger.Default.Send(new AppModeChangeMsg { Advanced = ExpertMode });
            }
        }

        #endregion
    }
}
