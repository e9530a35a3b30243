/*
 * Drives the section picker. A SectionChangeSetMsg supplies a section family and a request naming
 * the current section and the affected beams. Init lists the family's sections and preselects the
 * requested one, or the first if it is absent. Every change of SelectedSection sends a
 * DrawSectionMaterialChartMsg with the family's material data. OK sends a SectionChangedMsg with
 * the chosen section, the beams, both set-all options and whether the section differs from the
 * original.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using TrussesPlus.ViewModel;
using TP_Services.UI;
using TP_Services.Sections;
using TP_Models.Sections;
using TP_Models.Messages;

namespace TrussesPlus.Windows.SectionSelect
{
    public class SectionSelectViewModel : TrussesPlus.ViewModel.ViewModelBase
    {
        #region Data Members

        private ISectionsService _secSvc;

        /// <summary>
        /// These fields are kept from the last SectionChangeSetMsg and are read by Completed, so
        /// Init must run before OK.
        /// </summary>
        private SectionFamily m_Family;
        private List<int> m_Beams;
        private int m_OrgSectionId;

        #endregion

        #region Properties

        private Section m_SelectedSection;
        public Section SelectedSection
        {
            get { return m_SelectedSection; }
            set
            {
                if (Set<Section>("SelectedSection", ref m_SelectedSection, value))
                {
                    RaisePropertyChanged(() => SelectedSection);

                    // Chart Draw
                    if (null != m_SelectedSection)
                    {
                        Messenger.Default.Send<DrawSectionMaterialChartMsg>(
                            new DrawSectionMaterialChartMsg(
                                m_SelectedSection,
                                new DrawMaterialChartMsg(
                                    m_Family.iStandard,
                                    m_Family.Grade,
                                    m_Family.Curve,
                                    m_Family.Label)));
                    }
                }
            }
        }

        public ObservableCollection<Section> Sections { get; set; }

        private bool m_SetAllMemberType;
        public bool SetAllMemberType
        {
            get { return m_SetAllMemberType; }
            set
            {
                if (Set<bool>("SetAllMemberType", ref m_SetAllMemberType, value))
                {
                    RaisePropertyChanged(() => SetAllMemberType);
                }
            }
        }


        private bool m_SetAllSectionType;
        public bool SetAllSectionType
        {
            get { return m_SetAllSectionType; }
            set
            {
                if (Set<bool>("SetAllSectionType", ref m_SetAllSectionType, value))
                {
                    RaisePropertyChanged(() => SetAllSectionType);
                }
            }
        }

        #endregion

        #region Commands

        public RelayCommand CmdOK { get; private set; }

        #endregion

        #region Construction

        public SectionSelectViewModel(IWindowService winSvc, IResourcesService resSvc, ISectionsService secSvc) : base(winSvc, resSvc)
        {
            _secSvc = secSvc;

            CmdOK = new RelayCommand(Completed);

            Messenger.Default.Register<SectionChangeSetMsg>(this, Init);
        }

        #endregion

        private void Init(SectionChangeSetMsg obj)
        {
            SetAllMemberType = false;
            SetAllSectionType = false;

            // Clearing first makes the later assignment a change even if the same section object
            // is chosen again, so a chart message is always sent for the new family.
            SelectedSection = null;
            m_Family = obj.Family;
            // The Sections property is replaced rather than refilled, and its setter raises
            // nothing, so this explicit notification lets the view rebind.
            Sections = new ObservableCollection<Section>(m_Family.Sections);
            RaisePropertyChanged(() => this.Sections);
            // The beam ids are copied here and again in Completed, so the incoming request, this
            // view model and the outgoing message each hold their own list.
            m_Beams = new List<int>(obj.Request.Beams);

            Section sect = Sections.FirstOrDefault(i => i.Id == obj.Request.SectionId);
            SelectedSection = sect ?? Sections.FirstOrDefault();

            m_OrgSectionId = obj.Request.SectionId;
        }

        private void Completed()
        {
            SectionChangedMsg msg = new SectionChangedMsg(SelectedSection.Id, new List<int>(m_Beams), SetAllMemberType, SetAllSectionType);
            // True only when the chosen Id differs from the requested SectionId. For example, a
            // request for 12 with 12 chosen gives false.
            msg.SectionChanged = (SelectedSection.Id != m_OrgSectionId);

            Messenger.Default.Send<SectionChangedMsg>(msg);
        }
    }
}
