/*
 * Wraps a nodal-loads grid as a user control whose LoadType, DefaultValue and LoadsList dependency
 * properties are pushed into a CLoadsViewModel through coerce callbacks. The view model is read
 * from the root grid's DataContext after InitializeComponent, and every callback relies on it
 * being there. Unit-change messages refresh the default-value number format and the load column
 * label. Language-reset messages reload the resource dictionary and rewrite all three column
 * labels.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;
using TrussesPlus.UIServices;
using TP_Common.Enums;
using MathLib.Tools;

namespace TrussesPlus.Controls.CLoads
{
    /// <summary>
    /// Interaction logic for CLoadsControl.xaml
    /// </summary>
    public partial class CLoadsControl : UserControl
    {
        #region Data Members

        private CLoadsViewModel _vm;

        /// <summary>
        /// The default 0 is cast in OnTypeSet to AppTypes.LoadTypes, so an unset control reports
        /// the enum value 0.
        /// </summary>
        public static readonly DependencyProperty LoadTypeProperty =
            DependencyProperty.Register("LoadType", typeof(int), typeof(CLoadsControl),
            new PropertyMetadata(0, null, OnTypeSet));

        /// <summary>
        /// The default is written 0.0 because the property is typed double, and WPF rejects a
        /// default whose type does not match the registered type.
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty =
            DependencyProperty.Register("DefaultValue", typeof(double), typeof(CLoadsControl),
            new PropertyMetadata(0.0, null, OnValueUpdate));

        public static readonly DependencyProperty LoadsListProperty =
            DependencyProperty.Register("LoadsList", typeof(List<TP_Models.Messages.CLoadControlModel>), typeof(CLoadsControl),
            new PropertyMetadata(null, null, OnLoadsUpdate));

        #endregion

        #region Life Cycle
        public CLoadsControl()
        {
            // The language dictionary is merged before InitializeComponent so that lookups made
            // while the XAML loads resolve.
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            InitializeComponent();

            _vm = (CLoadsViewModel)rootGrid.DataContext;

            // ReadUnits is called once here because the unit message registered below only fires
            // on later changes.
            ReadUnits();

            cLoadsDataGrid.FieldLayouts[0].Fields[0].Label = _vm.NodeLbl;
            cLoadsDataGrid.FieldLayouts[0].Fields[1].Label = _vm.ChordLbl;
            // The third column carries the force unit, for example "Load (kN)" when Units.Force is
            // KN and "Load (N)" otherwise.
            cLoadsDataGrid.FieldLayouts[0].Fields[2].Label = _vm.ForceUnitLbl;

            // This control is registered as the recipient, and the lambda keeps the number format
            // and column label in step with the current units.
            Messenger.Default.Register<TP_Models.Messages.UnitsChangedMsg>(this, (obj) =>
            {
                ReadUnits();
            });

            Messenger.Default.Register<TP_Models.Messages.ResetLanguageMsg>(this, ResetLanguage);
        }

        private void ResetLanguage(TP_Models.Messages.ResetLanguageMsg obj)
        {
            Resources.MergedDictionaries.Clear();
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            cLoadsDataGrid.FieldLayouts[0].Fields[0].Label = _vm.NodeLbl;
            cLoadsDataGrid.FieldLayouts[0].Fields[1].Label = _vm.ChordLbl;
            cLoadsDataGrid.FieldLayouts[0].Fields[2].Label = _vm.ForceUnitLbl;
        }

        /// <summary>
        /// Relabels what depends on the force unit (the value column, the digits of the default value)
        /// </summary>
        private void ReadUnits()
        {
            // The fixed-point format is built from Units.ForAcc; for example, a value of 2 gives
            // "F2", which shows 12.5 as 12.50.
            numDefaultValue.Format = "F" + Units.ForAcc;
            cLoadsDataGrid.FieldLayouts[0].Fields[2].Label = _vm.ForceUnitLbl;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the type of the load in DataGrid
        /// </summary>
        public int LoadType
        {
            get { return (int)GetValue(LoadTypeProperty); }
            set { SetValue(LoadTypeProperty, value); }
        }

        private static object OnTypeSet(DependencyObject d, object baseValue)
        {
            var control = (CLoadsControl)d;
            // The view model stamps this type on each load message it sends and compares it
            // against incoming canvas-mode and active-load messages.
            control._vm.LoadType = (AppTypes.LoadTypes)baseValue;
            return baseValue;
        }

        /// <summary>
        /// Gets or sets the default value of the load
        /// </summary>
        public double DefaultValue
        {
            get { return (double)GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

        private static object OnValueUpdate(DependencyObject d, object baseValue)
        {
            var control = (CLoadsControl)d;
            // This is the value that the Set All command later broadcasts to every load.
            control._vm.DefaultValue = (double)baseValue;
            return baseValue;
        }

        public List<TP_Models.Messages.CLoadControlModel> LoadsList
        {
            get { return (List<TP_Models.Messages.CLoadControlModel>)GetValue(LoadsListProperty); }
            set { SetValue(LoadsListProperty, value); }
        }

        private static object OnLoadsUpdate(DependencyObject d, object baseValue)
        {
            var control = (CLoadsControl)d;
            // The list itself is handed over, and the view model subscribes to each item's change
            // events, so edits to these items raise load-updated messages.
            control._vm.SetLoads((List<TP_Models.Messages.CLoadControlModel>)baseValue);
            return baseValue;
        }

        #endregion
    }
}
