/*
 * Drives a nodal-loads control: it keeps the list of load rows, a default value and whether node
 * selection is on, and it talks to the rest of the app only through the default messenger.
 * Toggling selection sends an active-load message, while incoming canvas-mode and active-load
 * messages switch selection off when they concern another mode or load type. Set All and Set None
 * broadcast one value for every load of this type, and an edit to a single row is forwarded as an
 * updated-load message tagged with this view model's load type.
 */
using System.Collections.Generic;
using System.Windows;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using TP_Services.UI;
using TP_Common.Enums;
using TrussesPlus.ViewModel;
using TrussesPlus.UIServices;
using TP_Models.Structural;
using TP_Models.Messages;
using System.ComponentModel;
using MathLib.Tools;

namespace TrussesPlus.Controls.CLoads
{
    public class CLoadsViewModel : TrussesPlus.ViewModel.ViewModelBase
    {
        #region Data Members
        double m_DefaultValue;
        bool m_NodeSelect;

        /// <summary>
        /// This holds a copy of the last row change that was sent, and it is used to drop repeated
        /// notifications for the same node and value.
        /// </summary>
        CLoadControlModel msgModel;
        #endregion

        #region Properties
        public string NodeLbl { get { return _resSvc.GetUIString("Node"); } }
        public string ChordLbl { get { return _resSvc.GetUIString("Chord"); } }
        public string ForceUnitLbl
        {
            get
            {
                // For example, with the "Load" string reading Load and force units in kN, this
                // returns "Load (kN)"; any other unit gives " (N)".
                return _resSvc.GetUIString("Load") + (Units.Force == Units.SystemUnits.KN ? " (kN)" : " (N)");
            }
        }
        /// <summary>
        /// The type of the load
        /// </summary>
        public TP_Common.Enums.AppTypes.LoadTypes LoadType { get; set; }
        public double DefaultValue { get { return m_DefaultValue; } set { if (Set("DefaultValue", ref m_DefaultValue, value)) RaisePropertyChanged(() => DefaultValue); } }
        /// <summary>
        /// If in Select Node Mode
        /// </summary>
        public bool NodeSelect { get { return m_NodeSelect; } set { if (Set("NodeSelect", ref m_NodeSelect, value)) RaisePropertyChanged(() => NodeSelect); } }
        /// <summary>
        /// The List of Loads
        /// </summary>
        public List<CLoadControlModel> CLoads { get; private set; }
        #endregion

        #region Commands
        public RelayCommand CmdNodeSelection { get; private set; }
        public RelayCommand CmdSetAll { get; private set; }
        public RelayCommand CmdSetNone { get; private set; }
        #endregion

        #region Life Cycle
        public CLoadsViewModel(IWindowService winSvc, IResourcesService resSvc)
            : base(winSvc, resSvc)
        {
            // The list starts empty so that SetLoads can read CLoads.Count on its first call.
            CLoads = new List<CLoadControlModel>();
            LoadType = AppTypes.LoadTypes.Concentrated;
            DefaultValue = TP_Common.Enums.Defaults.DEF_CON_LOAD;
            NodeSelect = false;

            CmdNodeSelection = new RelayCommand(ActivateLoad);
            // Note the inversion: Set All passes clear = false so it sends DefaultValue, and Set
            // None passes true so it sends zero.
            CmdSetAll = new RelayCommand(() => { SetAllLoads(false); });
            CmdSetNone = new RelayCommand(() => { SetAllLoads(true); });
            // ForceUnitLbl is computed from Units.Force on each read, so raising its change is
            // enough for bound views to relabel.
            Messenger.Default.Register<TP_Models.Messages.UnitsChangedMsg>(this, (obj) =>
            {
                RaisePropertyChanged(() => ForceUnitLbl);
            });

            // This view model also receives its own active-load sends; ActiveLoadChanged leaves
            // those alone because the type matches.
            Messenger.Default.Register<SetActiveLoadSMsg>(this, ActiveLoadChanged);

            Messenger.Default.Register<CanvasModeMsg>(this, SetCanvasMode);
        }

        #endregion

        #region Events Handling

        /// <summary>
        /// Sets the new value for all loads
        /// </summary>
        /// <param name="clear">all loads must be set to zero</param>
        private void SetAllLoads(bool clear)
        {
            // Because DefaultValue is a double, the conditional yields a double: clear sends 0.0,
            // otherwise the current default, together with this load type.
            Messenger.Default.Send(new CLoadUpdateAllMsg(clear ? 0 : DefaultValue, LoadType));
        }

        /// <summary>
        /// Activates the loads if in selection mode
        /// </summary>
        private void ActivateLoad()
        {
            // The flag is flipped first so the message carries the new state; pressing while off
            // sends this type with true.
            NodeSelect = !NodeSelect;
            Messenger.Default.Send(new SetActiveLoadSMsg((int)LoadType, NodeSelect));
        }
        /// <summary>
        /// Canvas action mode changed. If it is not selection disable the selection function
        /// </summary>
        /// <param name="obj"></param>
        private void SetCanvasMode(CanvasModeMsg obj)
        {
            // Selection stays on only in nodal-load mode for this same load type; a nodal-load
            // mode for another type turns this view off.
            if (obj.Mode != AppTypes.CanvasActionModes.NODAL_LOAD || obj.LoadType != LoadType)
            {
                NodeSelect = false;
                return;
            }

            NodeSelect = true;
        }
        /// <summary>
        /// The active load changed in the other place
        /// </summary>
        /// <param name="obj">Type of the event</param>
        private void ActiveLoadChanged(SetActiveLoadSMsg obj)
        {
            // When another load type becomes active, this view drops its selection; a message of
            // its own type leaves NodeSelect as it is, even if that message's flag is false.
            if (obj.Type != (int)LoadType)
            {
                NodeSelect = false;
            }
        }

        #endregion

        /// <summary>
        /// Sets the current loads to the new loads
        /// </summary>
        /// <param name="loads"></param>
        public void SetLoads(List<CLoadControlModel> loads)
        {
            // Unsubscribing from the old rows keeps edits to them from sending update messages
            // after the list is replaced.
            if (CLoads.Count > 0)
            {
                foreach (var l in CLoads)
                {
                    l.PropertyChanged -= Load_PropertyChanged;
                }
            }

            // A new list instance is created, so views bound to CLoads see a new reference when
            // the change is raised below.
            CLoads = new List<CLoadControlModel>();

            foreach (var load in loads)
            {
                load.PropertyChanged += Load_PropertyChanged;
                CLoads.Add(load);
            }

            RaisePropertyChanged(() => CLoads);
        }

        /// <summary>
        /// A load value changed
        /// </summary>
        private void Load_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var snd = sender as CLoadControlModel;

            // A message is sent only when the node or value differs from the last sent copy; for
            // example, two change events for node 4 with value 10 produce one message. The copy is
            // a new object, so later edits to the row do not alter it.
            if (msgModel == null || msgModel.Node != snd.Node || msgModel.Value != snd.Value)
            {
                msgModel = new CLoadControlModel(snd.Node, snd.Value, "");
                Messenger.Default.Send(new CLoadUpdatedMsg(msgModel, LoadType));
            }
        }
    }
}
