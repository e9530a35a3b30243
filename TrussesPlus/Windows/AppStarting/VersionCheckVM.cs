/*
 * Checks the installed application and three section databases against the latest versions
 * reported by the updater service, and runs the updates the user asks for. ChkVersions fills the
 * out-of-date flags and message strings the window binds to. It also records, for each database,
 * whether a newer one exists. Update hands that record to the updater and then re-runs the check.
 * The Working state gates CmdUpdate, and the Close event asks the hosting window to shut after a
 * failed check or a failed database update.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using TP_Common.Enums;
using static TP_Common.Enums.AppTypes;
using TP_Common.Section;
using TP_Models.Messages;
using TP_Services.UI;
using TP_Services.Updater;
using TP_Services.Sections;
using TrussesPlus.ViewModel;

namespace TrussesPlus.Windows.AppStarting
{
    public class VersionCheckViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds one key for each section database whose two versions could both be read, set to
        /// true when the latest is newer than the installed one. It is rebuilt at the start of each
        /// check and passed as it is to UpdateDB.
        /// </summary>
        private Dictionary<UpdateTxtNode, bool> m_DbUpdates;
        private ISectionsService _secsSvc;
        private ISettingsService _settSvc;
        private IUpdaterService _updateSvc;

        /// <summary>
        /// Remembers the argument of the last check so the re-check after a database update uses
        /// the same scope.
        /// </summary>
        private bool _checkAll;

        private bool m_SoftwareOutOfDate;
        public bool SoftwareOutOfDate
        {
            get { return m_SoftwareOutOfDate; }
            set
            {
                if(Set(() => SoftwareOutOfDate, ref m_SoftwareOutOfDate, value))
                { RaisePropertyChanged(() => SoftwareOutOfDate); }
            }
        }

        private bool m_DatabaseOutOfDate;
        public bool DatabaseOutOfDate
        {
            get { return m_DatabaseOutOfDate; }
            set
            {
                if(Set(() => DatabaseOutOfDate, ref m_DatabaseOutOfDate, value))
                { RaisePropertyChanged(() => DatabaseOutOfDate); }
            }
        }

        private string m_SoftwareVersionMsg;
        public string SoftwareVersionMsg
        {
            get { return m_SoftwareVersionMsg; }
            set
            {
                if (Set(() => SoftwareVersionMsg, ref m_SoftwareVersionMsg, value))
                { RaisePropertyChanged(() => SoftwareVersionMsg); }
            }
        }

        private string m_DbIVersionMsg;
        public string DbIVersionMsg
        {
            get { return m_DbIVersionMsg; }
            set
            {
                if (Set(() => DbIVersionMsg, ref m_DbIVersionMsg, value))
                { RaisePropertyChanged(() => DbIVersionMsg); }
            }
        }

        private string m_DbLVersionMsg;
        public string DbLVersionMsg
        {
            get { return m_DbLVersionMsg; }
            set
            {
                if (Set(() => DbLVersionMsg, ref m_DbLVersionMsg, value))
                { RaisePropertyChanged(() => DbLVersionMsg); }
            }
        }

        private string m_DbSteelVersionMsg;
        public string DbSteelVersionMsg
        {
            get { return m_DbSteelVersionMsg; }
            set
            {
                if (Set(() => DbSteelVersionMsg, ref m_DbSteelVersionMsg, value))
                { RaisePropertyChanged(() => DbSteelVersionMsg); }
            }
        }


        public event EventHandler Close;

        private void OnClose()
        {
            Close?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// A parameter of "0" runs the software update, and any other integer runs the database
        /// update. Text that is not an integer is ignored. The command is enabled only while no
        /// work is in progress.
        /// </summary>
        public RelayCommand<string> CmdUpdate { private set; get; }


        public VersionCheckViewModel(IWindowService winSvc, IResourcesService resSvc, ISettingsService settSvc, ISectionsService secsSvc, IUpdaterService updateSvc)
            : base(winSvc, resSvc)
        {

            _updateSvc = updateSvc;
            _secsSvc = secsSvc;
            _settSvc = settSvc;
            CmdUpdate = new RelayCommand<string>((s) => { Update(s); }, (s) => { return !Working; });
        }



        /// <summary>
        /// Refreshes CmdUpdate so its enabled state follows Working.
        /// </summary>
        public override void SetWorking(bool isWorkInProgress)
        {
            base.SetWorking(isWorkInProgress);
            CmdUpdate.RaiseCanExecuteChanged();
        }

               
        /// <summary>
        /// When checkAll is true, the software and database checks run whatever the settings
        /// service says; otherwise each runs only if its setting is on. Any exception ends the
        /// check with Working cleared and the properties left as far as they got.
        /// </summary>
        public async void ChkVersions(bool checkAll = false)
        {
            try
            {
                _checkAll = checkAll;
                SetWorking(true);
                m_DbUpdates = new Dictionary<UpdateTxtNode, bool>();
                var reply = await _updateSvc.GetLatestVersions();
                // An empty or missing reply shows an error and raises Close, so the hosting window
                // shuts without any comparison.
                if (reply == null || reply.Count == 0)
                { 
                    SetWorking(false);
                    _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_VersionChk"), string.Empty, string.Empty, true);
                    OnClose();
                    return;
                }

                Version verCurrent, verLatest;
                if (_checkAll || _settSvc.ChkSoftUpdate())
                {
                    verCurrent = DBVersion.GetDbVerion(_settSvc.GetAppVersion());
                    verLatest = DBVersion.GetDbVerion(reply[UpdateTxtNode.Software]);
                    // If either version string cannot be turned into a Version, the software flag
                    // and message keep their previous values.
                    if (verCurrent != null && verLatest != null)
                    {
                        // Version.CompareTo orders by major, minor, build and revision. For
                        // example, latest 2.4 against installed 2.3.9 gives a positive result and
                        // an update message.
                        if (verLatest.CompareTo(verCurrent) > 0)
                        {
                            SoftwareOutOfDate = true;
                            SoftwareVersionMsg = string.Format(_resSvc.GetUIString("AppUpdateMsg"), reply[UpdateTxtNode.Software]);
                        }
                        else
                        {
                            SoftwareOutOfDate = false;
                            SoftwareVersionMsg = _resSvc.GetUIString("AppVersionOk");
                        }
                    }
                }
                else
                {
                    SoftwareOutOfDate = false;
                    SoftwareVersionMsg = _resSvc.GetUIString("UpdateChkNotActive");
                }

                // With the database check off, the database messages and flag are reset and
                // m_DbUpdates stays empty.
                if (!_checkAll && !_settSvc.ChkDbUpdate())
                {
                    DbIVersionMsg = _resSvc.GetUIString("UpdateChkNotActive"); DbLVersionMsg = string.Empty; DbSteelVersionMsg = string.Empty;
                    DatabaseOutOfDate = false;
                    SetWorking(false);
                    return;
                }

                verCurrent = DBVersion.GetDbVerion(_secsSvc.GetIDbVersion());
                verLatest = DBVersion.GetDbVerion(reply[UpdateTxtNode.Secs_I]);
                if (verCurrent != null && verLatest != null)
                {
                    if (verLatest.CompareTo(verCurrent) > 0)
                    {
                        // Each database key is added at most once per check, because the
                        // dictionary is recreated at the start of ChkVersions.
                        m_DbUpdates.Add(UpdateTxtNode.Secs_I, true);
                        // The message shows only the major and minor parts of the latest version,
                        // e.g. 3.2 for 3.2.1.
                        DbIVersionMsg = string.Format(_resSvc.GetUIString("DbVersionUpdate"), string.Format("{0}.{1}", verLatest.Major, verLatest.Minor), _resSvc.GetUIString("DbH"));
                    }
                    else
                    {
                        m_DbUpdates.Add(UpdateTxtNode.Secs_I, false);
                        DbIVersionMsg = string.Format(_resSvc.GetUIString("DbVersionOk"), _resSvc.GetUIString("DbH"));
                    }
                }

                verCurrent = DBVersion.GetDbVerion(_secsSvc.GetLDbVersion());
                verLatest = DBVersion.GetDbVerion(reply[UpdateTxtNode.Secs_L]);
                if (verCurrent != null && verLatest != null)
                {
                    if (verLatest.CompareTo(verCurrent) > 0)
                    {
                        m_DbUpdates.Add(UpdateTxtNode.Secs_L, true);
                        DbLVersionMsg = string.Format(_resSvc.GetUIString("DbVersionUpdate"), string.Format("{0}.{1}", verLatest.Major, verLatest.Minor), _resSvc.GetUIString("DbL"));
                    }
                    else
                    {
                        m_DbUpdates.Add(UpdateTxtNode.Secs_L, false);
                        DbLVersionMsg = string.Format(_resSvc.GetUIString("DbVersionOk"), _resSvc.GetUIString("DbL"));
                    }
                }

                verCurrent = DBVersion.GetDbVerion(_secsSvc.GetSteelDbVersion());
                verLatest = DBVersion.GetDbVerion(reply[UpdateTxtNode.Steel]);
                if (verCurrent != null && verLatest != null)
                {
                    if (verLatest.CompareTo(verCurrent) > 0)
                    {
                        m_DbUpdates.Add(UpdateTxtNode.Steel, true);
                        DbSteelVersionMsg = string.Format(_resSvc.GetUIString("DbVersionUpdate"), string.Format("{0}.{1}", verLatest.Major, verLatest.Minor), _resSvc.GetUIString("DbSteel"));
                    }
                    else
                    {
                        m_DbUpdates.Add(UpdateTxtNode.Steel, false);
                        DbSteelVersionMsg = string.Format(_resSvc.GetUIString("DbVersionOk"), _resSvc.GetUIString("DbSteel"));
                    }
                }

                // True when at least one database needs updating; false when every entry is false
                // or no database could be compared.
                DatabaseOutOfDate = m_DbUpdates.Any(i => i.Value);
                SetWorking(false);
            }
            catch
            {
                SetWorking(false);
            }
        }


        private async void Update(string obj)
        {
            int intobj = -1;
            if(int.TryParse(obj, out intobj))
            {
                if(intobj == 0)
                {
                    // Unlike the database branch, this path leaves Working unchanged while the
                    // software update runs.
                    await _updateSvc.UpdateSoftware();
                }
                else
                {
                    SetWorking(true);
                    if (await _updateSvc.UpdateDB(m_DbUpdates))
                    {
                        // The sections service is reset before ChkVersions asks it again for the
                        // installed database versions. DatabaseUpdatedMsg tells other listeners
                        // that the section data changed.
                        _secsSvc.Reset();
                        ChkVersions(_checkAll);
                        Messenger.Default.Send(new DatabaseUpdatedMsg());
                        SetWorking(false);
                        _winSvc.ShowInfoWindow(_resSvc.GetUIString("DbUpdateComplete"), string.Empty, false);
                    }
                    else
                    {
                        _secsSvc.Reset();
                        SetWorking(false);
                        _winSvc.ShowErrorWindow(_resSvc.GetUIString("Err_DbUpdate"), string.Empty, string.Empty, false);
                        // After a failed database update, the hosting window is asked to close.
                        OnClose();
                    }
                }
            }
        }
    }
}
