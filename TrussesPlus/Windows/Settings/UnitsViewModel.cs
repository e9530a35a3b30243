/*
 * Shows the length and force units stored in the settings as integers and lets the user pick among
 * m, cm, mm and kN, N. On OK it writes both back, sends UnitsChangedMsg and raises Close for its
 * window. Init must run before display, since both properties otherwise hold the enum's zero
 * value.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MathLib.Tools;
using TP_Models.Messages;
using TP_Services.UI;
using TrussesPlus.ViewModel;

namespace TrussesPlus.Windows.Settings
{
    /// <summary>
    /// View model of the units window: length and force units of the program, kept in the settings.
    /// </summary>
    public class UnitsViewModel : ViewModelBase
    {
        #region Objects
        private ISettingsService _settSvc;
        #endregion

        #region Properties

        public List<KeyValuePair<Units.SystemUnits, string>> LengthUnits { get; private set; }

        public List<KeyValuePair<Units.SystemUnits, string>> ForceUnits { get; private set; }

        private Units.SystemUnits m_LengthUnit;
        public Units.SystemUnits LengthUnit
        {
            get { return m_LengthUnit; }
            set { if (Set(() => LengthUnit, ref m_LengthUnit, value)) { RaisePropertyChanged(() => LengthUnit); } }
        }

        private Units.SystemUnits m_ForceUnit;
        public Units.SystemUnits ForceUnit
        {
            get { return m_ForceUnit; }
            set { if (Set(() => ForceUnit, ref m_ForceUnit, value)) { RaisePropertyChanged(() => ForceUnit); } }
        }

        public event EventHandler Close;

        #endregion

        #region Commands

        public RelayCommand CmdOK { get; private set; }

        #endregion

        #region Constructor
        public UnitsViewModel(IWindowService winSvc, IResourcesService resSvc, ISettingsService settSvc)
            : base(winSvc, resSvc)
        {
            _settSvc = settSvc;

            LengthUnits = new List<KeyValuePair<Units.SystemUnits, string>>
            {
                new KeyValuePair<Units.SystemUnits, string>(Units.SystemUnits.M, "m"),
                new KeyValuePair<Units.SystemUnits, string>(Units.SystemUnits.CM, "cm"),
                new KeyValuePair<Units.SystemUnits, string>(Units.SystemUnits.MM, "mm")
            };
            ForceUnits = new List<KeyValuePair<Units.SystemUnits, string>>
            {
                new KeyValuePair<Units.SystemUnits, string>(Units.SystemUnits.KN, "kN"),
                new KeyValuePair<Units.SystemUnits, string>(Units.SystemUnits.N, "N")
            };

            CmdOK = new RelayCommand(Save);
        }
        #endregion

        #region Public functions

        /// <summary>
        /// Reads the units from the settings (each time the window opens).
        /// </summary>
        public void Init()
        {
            // The stored integer is cast without a range check, so a value with no matching unit
            // is kept as that number and matches no list entry.
            LengthUnit = (Units.SystemUnits)_settSvc.GetLengthUnit();
            ForceUnit = (Units.SystemUnits)_settSvc.GetForceUnit();
        }

        #endregion

        #region Private functions

        private void Save()
        {
            _settSvc.SetLengthUnit((int)LengthUnit);
            _settSvc.SetForceUnit((int)ForceUnit);
            // Sent on every OK with Changed set to true, even when both units are unchanged.
            Messenger.Default.Send(new UnitsChangedMsg { Changed = true });

            // Close comes only after the settings are written and the message is sent.
            Close?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
