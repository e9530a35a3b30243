/*
 * Holds editable clones of a structure's combination factors and sends each change of their Value
 * back as UpdateCombinationFactorMsg. It also keeps the material partial factors to hand to the
 * safety factors window. SetFactors swaps in fresh clones through Edited, which moves the
 * PropertyChanged subscription from the old object to the new one, so only the current six factors
 * report edits. SetPartialFactors fills the list that OpenPartialFactors later sends with
 * SetCustomFactorsMsg, together with whether every kept factor equals its default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using TP_Models.Messages;
using TP_Models.Structural;
using TP_Services.UI;

namespace TrussesPlus.ViewModel
{
    /// <summary>
    /// View model of the project control: edits the combination factors of the structure and
    /// opens the partial safety factors window with the material factors of the structure.
    /// </summary>
    public class ProjectViewModel : ViewModelBase
    {
        #region Objects
        /// <summary>
        /// Clones of gM0, gM1, gM2 and k, in that order. A name absent from the input leaves no
        /// entry, so the list holds zero to four factors. SetPartialFactors replaces the list
        /// rather than clearing it.
        /// </summary>
        private List<SafetyFactor> m_PartialFactors;
        #endregion

        #region Properties

        private SafetyFactor m_gQ;
        /// <summary>
        /// Null when the last SetFactors list had no factor named gQ; the same holds for the five
        /// factor properties below.
        /// </summary>
        public SafetyFactor gQ
        {
            get { return m_gQ; }
            set { if (Set(() => gQ, ref m_gQ, value)) { RaisePropertyChanged(() => gQ); } }
        }

        private SafetyFactor m_gGMax;
        public SafetyFactor gGMax
        {
            get { return m_gGMax; }
            set { if (Set(() => gGMax, ref m_gGMax, value)) { RaisePropertyChanged(() => gGMax); } }
        }

        private SafetyFactor m_gGMin;
        public SafetyFactor gGMin
        {
            get { return m_gGMin; }
            set { if (Set(() => gGMin, ref m_gGMin, value)) { RaisePropertyChanged(() => gGMin); } }
        }

        private SafetyFactor m_VC0;
        public SafetyFactor VC0
        {
            get { return m_VC0; }
            set { if (Set(() => VC0, ref m_VC0, value)) { RaisePropertyChanged(() => VC0); } }
        }

        private SafetyFactor m_WC0;
        public SafetyFactor WC0
        {
            get { return m_WC0; }
            set { if (Set(() => WC0, ref m_WC0, value)) { RaisePropertyChanged(() => WC0); } }
        }

        private SafetyFactor m_SC0;
        public SafetyFactor SC0
        {
            get { return m_SC0; }
            set { if (Set(() => SC0, ref m_SC0, value)) { RaisePropertyChanged(() => SC0); } }
        }

        #endregion

        #region Commands

        public RelayCommand CmdPartialFactors { get; private set; }

        #endregion

        #region Constructor
        public ProjectViewModel(IWindowService winSvc, IResourcesService resSvc) : base(winSvc, resSvc)
        {
            m_PartialFactors = new List<SafetyFactor>();
            CmdPartialFactors = new RelayCommand(OpenPartialFactors);
        }
        #endregion

        #region Public functions

        /// <summary>
        /// Keeps the material partial factors (gM0, gM1, gM2, k) of the structure's factors.
        /// </summary>
        public void SetPartialFactors(List<SafetyFactor> factors)
        {
            // The list is rebuilt before the null check, so a null input leaves no factors from an
            // earlier call.
            m_PartialFactors = new List<SafetyFactor>();
            if (factors == null) { return; }

            foreach (string name in new[] { "gM0", "gM1", "gM2", "k" })
            {
                // The first factor with this exact, case-sensitive name wins; a factor whose Name
                // is null throws here.
                SafetyFactor sf = factors.FirstOrDefault(i => i.Name.Equals(name));
                if (sf != null) { m_PartialFactors.Add(sf.Clone() as SafetyFactor); }
            }
        }

        /// <summary>
        /// Shows the combination factors (gQ, gGMax, gGMin, VC0, WC0, SC0) of the structure's factors.
        /// </summary>
        public void SetFactors(List<SafetyFactor> factors)
        {
            // Each call passes the current object as previous so Edited can unhook it; a null list
            // sets all six properties to null.
            gQ = Edited(factors, "gQ", gQ);
            gGMax = Edited(factors, "gGMax", gGMax);
            gGMin = Edited(factors, "gGMin", gGMin);
            VC0 = Edited(factors, "VC0", VC0);
            WC0 = Edited(factors, "WC0", WC0);
            SC0 = Edited(factors, "SC0", SC0);
        }

        #endregion

        #region Private functions

        // a copy of the named factor, whose value changes are sent to the structure
        private SafetyFactor Edited(List<SafetyFactor> factors, string name, SafetyFactor previous)
        {
            // Unhooking first stops an object that SetFactors is replacing from sending messages
            // if it is still edited.
            if (previous != null) { previous.PropertyChanged -= Factor_PropertyChanged; }

            SafetyFactor sf = factors?.FirstOrDefault(i => i.Name.Equals(name));
            if (sf == null) { return null; }

            SafetyFactor copy = sf.Clone() as SafetyFactor;
            copy.PropertyChanged += Factor_PropertyChanged;
            return copy;
        }

        private void Factor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // Only Value changes go out; the sender is the object Edited returned.
                Messenger.Default.Send(new UpdateCombinationFactorMsg(sender as SafetyFactor));
            }
        }

        private void OpenPartialFactors()
        {
            // True for an empty list, since All over no items is true. Example: kept gM0 = 1.0
            // with a default gM0 of 1.0 matches; 1.05 makes the whole result false, as does a name
            // missing from Defaults. Values are compared exactly.
            bool isDefault = m_PartialFactors.All(i => SafetyFactor.Defaults.Any(d => d.Name.Equals(i.Name) && d.Value == i.Value));

            // The window is opened before the message is sent, and the message carries the kept
            // list itself.
            _winSvc.OpenSafetyFactors();
            Messenger.Default.Send(new SetCustomFactorsMsg(m_PartialFactors, isDefault));
        }

        #endregion
    }
}
