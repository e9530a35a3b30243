/*
 * Lets the user pick the steel material for a section family. A FamilySectionMaterialMsg supplies
 * the family and member type and triggers loading every material. Each material is marked as valid
 * or not for the family's selected sections, and the family's current material is preselected.
 * Each selection change either disables OK for an excluded grade outside expert mode or broadcasts
 * a chart redraw. OK writes the chosen material into the family and broadcasts
 * FamilySectionChangedMsg.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using TrussesPlus.ViewModel;
using TP_Models.Sections;
using TP_Models.Messages;
using TP_Services.UI;
using TP_Services.Sections;
using TP_Common.Enums;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Windows.FamilySteel
{
    public class FamilySteelViewModel : ViewModelBase
    {
        #region Objects
        private ISectionsService _secSvc;
        private ISettingsService _settSvc;
        private MemberType m_MemberType;
        private SectionFamily m_Family;
        #endregion

        #region Properties

        public ObservableCollection<Material> Materials { get; private set; }
        private Material m_SelectedMaterial;

        public Material SelectedMaterial
        {
            get { return m_SelectedMaterial; }
            set
            {
                if (Set(() => SelectedMaterial, ref m_SelectedMaterial, value))
                {
                    RaisePropertyChanged(() => SelectedMaterial);
                    UpdateChart();
                }
            }
        }

        private bool m_CanSelectMaterial;

        public bool CanSelectMaterial
        {
            get { return m_CanSelectMaterial; }
            set
            {
                if (Set(() => CanSelectMaterial, ref m_CanSelectMaterial, value))
                {
                    RaisePropertyChanged(() => CanSelectMaterial);
                    CmdOK.RaiseCanExecuteChanged();
                }
            }
        }
        #endregion

        #region Commands

        public RelayCommand CmdOK { private set; get; }

        #endregion

        #region Constructor
        public FamilySteelViewModel(IWindowService winSvc, IResourcesService resSvc, ISectionsService secSvc, ISettingsService settSvc)
            : base(winSvc, resSvc)
        {
            _secSvc = secSvc;
            _settSvc = settSvc;

            // The field is set directly because the property setter calls CmdOK, which is not
            // created yet.
            m_CanSelectMaterial = true;
            CmdOK = new RelayCommand(() => { Completed(); }, () => { return CanSelectMaterial; });

            Messenger.Default.Register<FamilySectionMaterialMsg>(this, Init);
        }
        #endregion

        #region Private functions

        private void Init(FamilySectionMaterialMsg obj)
        {
            m_Family = obj.FamilyData;
            m_MemberType = (MemberType)obj.MemberType;
            // Clearing first makes the later assignment count as a change even when the same
            // material is chosen again, so UpdateChart still runs and the chart is redrawn.
            SelectedMaterial = null;
            LoadFamilyMaterials();
        }

        //Load all materials
        private void LoadFamilyMaterials()
        {

            List<Material> temp = _secSvc.GetAllMaterials();
            // With no material list, the previous Materials collection stays and the selection
            // remains null.
            if (temp == null) { return; }

            Materials = new ObservableCollection<Material>();
            List<Section> tempSec = _secSvc.GetAllSections(m_Family.Name, m_Family.Type).Where(i => m_Family.SelectedSections.Contains(i.Id)).ToList();

            // A material is valid when any selected section has 1 in SData at the material's
            // one-based iStandard; e.g. iStandard 2 checks SData[1]. Materials are added whether
            // they are valid or not.
            bool valid = false;
            foreach (Material mat in temp)
            {
                valid = false;
                for (int s = 0; s < tempSec.Count && !valid; s++)
                {
                    if (mat.iStandard <= tempSec[s].SData.Count
                        && tempSec[s].SData[mat.iStandard - 1] == 1)
                    { valid = true; }
                }
                mat.Valid = valid;
                Materials.Add(mat);
            }
            // A new collection instance was built, so the change is announced once the collection
            // is full.
            RaisePropertyChanged(() => Materials);
            SelectedMaterial = Materials.FirstOrDefault(i => i.iStandard == m_Family.iStandard && i.Grade.Equals(m_Family.Grade) && i.Curve.Equals(m_Family.Curve) && i.Quality.Equals(m_Family.Label));
            // Falls back to the first material when none matches the family's standard, grade,
            // curve and label.
            if (SelectedMaterial == null && Materials.Count > 0) { SelectedMaterial = Materials.First(); }
        }

        private void UpdateChart()
        {
            // Outside expert mode, an excluded grade disables OK and skips the chart message.
            if (!_settSvc.IsExpertMode()
                && m_SelectedMaterial != null
                && Defaults.EXLUDED_GRADES.Any(i => i.Equals(m_SelectedMaterial.Grade)))
            {
                CanSelectMaterial = false;
                return;
            }

            CanSelectMaterial = true;

            if (m_SelectedMaterial != null)
            {
                Messenger.Default.Send(new DrawMaterialChartMsg(m_SelectedMaterial.iStandard, m_SelectedMaterial.Grade, m_SelectedMaterial.Curve, m_SelectedMaterial.Quality));
            }
        }

        private void Completed()
        {
            if (SelectedMaterial == null) { return; }

            if (m_Family.iStandard != SelectedMaterial.iStandard
                || m_Family.Grade != SelectedMaterial.Grade
                || m_Family.Curve != SelectedMaterial.Curve
                || m_Family.Label != SelectedMaterial.Quality)
            {
                // The family object received in the message is changed in place before it is sent
                // back.
                m_Family.iStandard = SelectedMaterial.iStandard;
                m_Family.Grade = SelectedMaterial.Grade;
                m_Family.Curve = SelectedMaterial.Curve;
                m_Family.Label = SelectedMaterial.Quality;
                Messenger.Default.Send(new FamilySectionChangedMsg((int)m_MemberType, m_Family));
            }
            else
            {
                // A null family tells listeners that nothing changed; the steel window closes on
                // this message either way.
                Messenger.Default.Send(new FamilySectionChangedMsg((int)m_MemberType, null));
            }
        }

        #endregion
    }
}
