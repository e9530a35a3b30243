/*
 * Edits the section type, catalogue, orientation and steel grade of one member group, and reports
 * each user change as a message carrying a copy of the family. A family arriving from the host or
 * from a FamilySectionsUpdateMsg is shown through SetFamily, which fills the fields with
 * m_Updating set so that no message echoes back. The SecType, CatalogueId and WeakAxis setters
 * call FamilyChanged, which builds and sends the copy. Catalogues come from the sections service
 * for the current section type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using TP_Models.Messages;
using TP_Models.Sections;
using TP_Services.Sections;
using TP_Services.UI;
using TrussesPlus.ViewModel;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Controls.FamilySection
{
    /// <summary>
    /// View model of one member group (upper chord, lower chord or bracing): section type, family (catalogue),
    /// orientation and steel grade of the group. Every change is sent as a FamilySectionChangedMsg.
    /// </summary>
    public class FamilySectionViewModel : ViewModelBase
    {
        #region Objects
        private ISectionsService _secSvc;
        private MemberType m_MemberType;
        private SectionFamily m_Family;
        /// <summary>
        /// While true, FamilyChanged sends nothing. It is set around catalogue reloads and around
        /// SetFamily filling the fields.
        /// </summary>
        private bool m_Updating;
        #endregion

        #region Properties

        /// <summary>
        /// The group's family, as the structure holds it.
        /// </summary>
        public SectionFamily Family
        {
            get { return m_Family; }
        }

        public string MemberLbl
        {
            get
            {
                // Any group other than the lower chord or bracing gets the "UpperChord" label.
                return _resSvc.GetUIString(m_MemberType == MemberType.LOWER_CHORD ? "LowerChord" :
                    m_MemberType == MemberType.BRACING ? "Bracings" : "UpperChord");
            }
        }

        public List<KeyValuePair<SectionTypes, string>> Types { get; private set; }

        private SectionTypes m_SecType;
        public SectionTypes SecType
        {
            get { return m_SecType; }
            set
            {
                // The property events are raised only when Set reports a real change.
                if (Set(() => SecType, ref m_SecType, value))
                {
                    RaisePropertyChanged(() => SecType);

                    // a new type: its first catalogue
                    m_Updating = true;
                    // The catalogue list is rebuilt under m_Updating, so no message is sent for a
                    // half-built list. After that, the first catalogue is chosen. An empty list
                    // gives -1, which FamilyChanged ignores.
                    LoadCatalogues();
                    m_Updating = false;
                    m_CatalogueId = Catalogues.Count > 0 ? Catalogues.First().Key : -1;
                    RaisePropertyChanged(() => CatalogueId);
                    FamilyChanged();
                }
            }
        }

        /// <summary>
        /// Catalogues (families) of the section type: id and name.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, string>> Catalogues { get; private set; }

        private int m_CatalogueId;
        public int CatalogueId
        {
            get { return m_CatalogueId; }
            set
            {
                if (Set(() => CatalogueId, ref m_CatalogueId, value))
                {
                    RaisePropertyChanged(() => CatalogueId);
                    FamilyChanged();
                }
            }
        }

        private bool m_WeakAxis;
        public bool WeakAxis
        {
            get { return m_WeakAxis; }
            set
            {
                if (Set(() => WeakAxis, ref m_WeakAxis, value))
                {
                    RaisePropertyChanged(() => WeakAxis);
                    FamilyChanged();
                }
            }
        }

        #endregion

        #region Commands

        public RelayCommand CmdSetMaterial { get; private set; }

        #endregion

        #region Constructor
        public FamilySectionViewModel(IWindowService winSvc, IResourcesService resSvc, ISectionsService secSvc)
            : base(winSvc, resSvc)
        {
            _secSvc = secSvc;

            m_MemberType = MemberType.UPPER_CHORD;
            m_SecType = SectionTypes.I;
            m_CatalogueId = -1;
            Types = new List<KeyValuePair<SectionTypes, string>>
            {
                new KeyValuePair<SectionTypes, string>(SectionTypes.I, "I"),
                new KeyValuePair<SectionTypes, string>(SectionTypes.DOUBLE_L, "2L")
            };
            Catalogues = new ObservableCollection<KeyValuePair<int, string>>();
            LoadCatalogues();

            // The material command is enabled only while a family is shown. SetFamily refreshes
            // this state.
            CmdSetMaterial = new RelayCommand(SetMaterial, () => m_Family != null);

            // Families sent by the structure update whichever group this instance shows; see
            // FamiliesUpdated.
            Messenger.Default.Register<FamilySectionsUpdateMsg>(this, FamiliesUpdated);
            Messenger.Default.Register<ResetLanguageMsg>(this, (obj) => { RaisePropertyChanged(() => MemberLbl); });
        }
        #endregion

        #region Public functions

        public void SetMemberType(MemberType memberType)
        {
            m_MemberType = memberType;
            RaisePropertyChanged(() => MemberLbl);
        }

        /// <summary>
        /// Shows the group's family. A family without sections (a new model) is sent once with its catalogue id,
        /// so that the sections of the family are loaded.
        /// </summary>
        public void SetFamily(SectionFamily family)
        {
            m_Family = family;
            RaisePropertyChanged(() => Family);
            CmdSetMaterial.RaiseCanExecuteChanged();
            if (family == null) { return; }

            m_Updating = true;
            // Catalogues are reloaded only when the family's type differs or the list is still
            // empty. Otherwise the current list is kept.
            if (m_SecType != family.Type || Catalogues.Count == 0)
            {
                m_SecType = family.Type;
                LoadCatalogues();
            }
            // The catalogue is found by name, not by id. A name that is not listed gives -1, and
            // FamilyChanged then sends nothing until the user picks a catalogue.
            int? id = Catalogues.Where(i => i.Value.Equals(family.Name)).Select(i => (int?)i.Key).FirstOrDefault();
            m_CatalogueId = id ?? -1;
            m_WeakAxis = family.Orientation == SecOrientation.WEAK;
            RaisePropertyChanged(() => SecType);
            RaisePropertyChanged(() => CatalogueId);
            RaisePropertyChanged(() => WeakAxis);
            m_Updating = false;

            // This case covers a matching catalogue whose id differs from the family's and a
            // family with no sections. The send is queued on the dispatcher, so it runs after the
            // current update and after m_Updating has been cleared.
            if (id.HasValue && id.Value != family.Id && (family.Sections == null || family.Sections.Count == 0))
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(FamilyChanged));
            }
        }

        #endregion

        #region Private functions

        private void LoadCatalogues()
        {
            Catalogues.Clear();
            try
            {
                Dictionary<int, string> catalogues = _secSvc.GetCatalogues(m_SecType);
                // A null result or any exception from the service leaves the list empty, because
                // it was cleared first.
                if (catalogues == null) { return; }
                foreach (KeyValuePair<int, string> item in catalogues)
                {
                    Catalogues.Add(item);
                }
            }
            catch { }
        }

        private void FamiliesUpdated(FamilySectionsUpdateMsg obj)
        {
            switch (m_MemberType)
            {
                // UPPER_CHORD and any other type take the upper chord family.
                case MemberType.LOWER_CHORD: SetFamily(obj.Lower); break;
                case MemberType.BRACING: SetFamily(obj.Bracing); break;
                default: SetFamily(obj.Upper); break;
            }
        }

        // sends the family as chosen (a copy: the structure compares it with its own)
        private void FamilyChanged()
        {
            // This also stops the send when no catalogue is selected (id -1) or the selected id is
            // no longer in the list.
            if (m_Updating || m_Family == null || !Catalogues.Any(i => i.Key == m_CatalogueId)) { return; }

            // A clone is sent, so the shown family is left unchanged until the structure sends
            // back its own.
            SectionFamily family = m_Family.Clone() as SectionFamily;
            family.Type = m_SecType;
            family.Id = m_CatalogueId;
            family.Name = Catalogues.First(i => i.Key == m_CatalogueId).Value;
            family.Orientation = m_WeakAxis ? SecOrientation.WEAK : SecOrientation.STRONG;

            Messenger.Default.Send(new FamilySectionChangedMsg((int)m_MemberType, family));
        }

        private void SetMaterial()
        {
            // The steel grade window is opened first, and the group's family is then sent as a
            // copy with the member type as an int.
            _winSvc.OpenFamilySteel();
            Messenger.Default.Send(new FamilySectionMaterialMsg((int)m_MemberType, m_Family.Clone() as SectionFamily));
        }

        #endregion
    }
}
