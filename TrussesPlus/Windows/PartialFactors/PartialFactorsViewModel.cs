/*
 * Backs the partial-factor editor with a choice between a default category and a custom one, plus
 * four editable factors: gM0, gM1, gM2 and BCK. A SetCustomFactorsMsg supplies the custom factors
 * and the starting category. Each category selection then refills the four factors, either from
 * SafetyFactor.Defaults or from the stored custom list. OK sends the four factors and a default
 * flag in a FactorsEditCompleteMsg, and the window closes when that message arrives.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using TrussesPlus.ViewModel;
using TP_Services.UI;
using TP_Models.Messages;
using TP_Models.Structural;

namespace TrussesPlus.Windows.PartialFactors
{
    public class PartialFactorsViewModel : TrussesPlus.ViewModel.ViewModelBase
    {
        #region Properties

        /// <summary>
        /// True when the selected category has Id 0. The SelectedCategory setter keeps this in
        /// step, and SetValues reads it to choose where the four factors come from.
        /// </summary>
        private bool m_IsDefault;
        public bool IsDefault
        {
            get { return m_IsDefault; }
            set
            {
                if (Set<bool>("IsDefault", ref m_IsDefault, value))
                {
                    RaisePropertyChanged(() => this.IsDefault);
                }
            }
        }

        private SafetyFactor m_SelectedCategory;
        public SafetyFactor SelectedCategory
        {
            get { return m_SelectedCategory; }
            set
            {
                if (Set<SafetyFactor>("SelectedCategory", ref m_SelectedCategory, value))
                {
                    // Marks only the entry whose Id matches as Selected, so the items themselves
                    // carry the selection as well as this property.
                    foreach (SafetyFactor sf in Categories)
                    {
                        if (sf.Id == m_SelectedCategory.Id)
                        {
                            sf.Selected = true;
                        }
                        else
                        {
                            sf.Selected = false;
                        }
                    }
                    RaisePropertyChanged(() => this.SelectedCategory);
                }

                // These two lines run even when Set reports no change, so assigning the same
                // category again still reloads all four factors from their source and replaces
                // what is shown.
                IsDefault = (0 == m_SelectedCategory.Id);
                SetValues();
            }
        }

        public ObservableCollection<SafetyFactor> Categories { get; private set; }
        
        private List<SafetyFactor> CustomFactors;

        private SafetyFactor m_gM0;
        public SafetyFactor gM0
        {
            get { return m_gM0; }
            set
            {
                if (Set<SafetyFactor>("gM0", ref m_gM0, value))
                {
                    RaisePropertyChanged(() => this.gM0);
                }
            }
        }

        private SafetyFactor m_gM1;
        public SafetyFactor gM1
        {
            get { return m_gM1; }
            set
            {
                if (Set<SafetyFactor>("gM1", ref m_gM1, value))
                {
                    RaisePropertyChanged(() => this.gM1);
                }
            }
        }

        private SafetyFactor m_gM2;
        public SafetyFactor gM2
        {
            get { return m_gM2; }
            set
            {
                if (Set<SafetyFactor>("gM2", ref m_gM2, value))
                {
                    RaisePropertyChanged(() => this.gM2);
                }
            }
        }

        private SafetyFactor m_BCK;
        public SafetyFactor BCK
        {
            get { return m_BCK; }
            set
            {
                if (Set<SafetyFactor>("BCK", ref m_BCK, value))
                {
                    RaisePropertyChanged(() => this.BCK);
                }
            }
        }

        #endregion

        #region Commands

        public RelayCommand CmdOK { get; private set; }

        #endregion

        #region Construction

        public PartialFactorsViewModel(IWindowService winSvc, IResourcesService resSvc) : base(winSvc, resSvc)
        {
            Categories = new ObservableCollection<SafetyFactor>();
            // Id 0 is the default category and Id 1 is the custom one. IsDefault and OnOk rely on
            // these Ids, and Init relies on the order: First is default and Last is custom.
            Categories.Add(new SafetyFactor() { Id = 0, Name = _resSvc.GetUIString("AnaOptsDefault") });
            Categories.Add(new SafetyFactor() { Id = 1, Name = _resSvc.GetUIString("AnaOptsCustom") });


            CmdOK = new RelayCommand(OnOk);

            Messenger.Default.Register<SetCustomFactorsMsg>(this, Init);
        }

        private void OnOk()
        {
            // The list always has the order gM0, gM1, gM2, BCK. The flag is true when the default
            // category (Id 0) is chosen.
            Messenger.Default.Send<FactorsEditCompleteMsg>(new FactorsEditCompleteMsg(
                new List<SafetyFactor>() { gM0, gM1, gM2, BCK }, SelectedCategory.Id == 0));
        }

        private void Init(SetCustomFactorsMsg obj)
        {
            // A fresh list replaces any earlier one. If Factors is null the list stays empty, so a
            // custom selection then falls back to the defaults.
            CustomFactors = new List<SafetyFactor>();
            if (obj.Factors != null)
            {
                foreach (SafetyFactor sf in obj.Factors)
                {
                    CustomFactors.Add(sf.Clone() as SafetyFactor);
                }
            }

            // The category is set only after CustomFactors is filled, because this setter calls
            // SetValues, which reads that list.
            if(obj.IsDefault) SelectedCategory = Categories.First();
            else SelectedCategory = Categories.Last();
        }

        private void SetValues()
        {
            if (IsDefault)
            {
                // Each lookup uses First, so a name missing from SafetyFactor.Defaults throws. BCK
                // is read from the entry named k.
                gM0 = SafetyFactor.Defaults.First(i => i.Name.Equals("gM0")).Clone() as SafetyFactor;
                gM1 = SafetyFactor.Defaults.First(i => i.Name.Equals("gM1")).Clone() as SafetyFactor;
                gM2 = SafetyFactor.Defaults.First(i => i.Name.Equals("gM2")).Clone() as SafetyFactor;
                BCK = SafetyFactor.Defaults.First(i => i.Name.Equals("k")).Clone() as SafetyFactor;
            }
            else
            {
                // Each factor is looked up by Name in CustomFactors and falls back to the Defaults
                // entry of the same name. For example, custom factors holding only gM0 give that
                // gM0 plus the default gM1, gM2 and k.
                gM0 = (CustomFactors?.FirstOrDefault(i => i.Name.Equals("gM0")) ?? SafetyFactor.Defaults.First(i => i.Name.Equals("gM0"))).Clone() as SafetyFactor;
                gM1 = (CustomFactors?.FirstOrDefault(i => i.Name.Equals("gM1")) ?? SafetyFactor.Defaults.First(i => i.Name.Equals("gM1"))).Clone() as SafetyFactor;
                gM2 = (CustomFactors?.FirstOrDefault(i => i.Name.Equals("gM2")) ?? SafetyFactor.Defaults.First(i => i.Name.Equals("gM2"))).Clone() as SafetyFactor;
                BCK = (CustomFactors?.FirstOrDefault(i => i.Name.Equals("k")) ?? SafetyFactor.Defaults.First(i => i.Name.Equals("k"))).Clone() as SafetyFactor;
            }
        }

        #endregion
    }
}
