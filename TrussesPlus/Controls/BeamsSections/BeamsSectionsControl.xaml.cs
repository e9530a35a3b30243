/*
 * Hosts the beams-sections grid as a user control and forwards its Beams and Nodes dependency
 * properties to the view model held in the root grid's DataContext. The forwarding happens in
 * coerce callbacks, so the view model receives each value as it is set, and the value itself
 * passes through unchanged. A language-reset message reloads the resource dictionary and relabels
 * the grid's first three columns from the view model.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;
using TP_Models.Structural;
using TrussesPlus.UIServices;

namespace TrussesPlus.Controls.BeamsSections
{
    /// <summary>
    /// Interaction logic for BeamsSectionsControl.xaml
    /// </summary>
    public partial class BeamsSectionsControl : UserControl
    {
        #region Data members

        /// <summary>
        /// The Data)Control View Model
        /// </summary>
        private BeamsSectionsViewModel _vm;

        /// <summary>
        /// The third PropertyMetadata argument is the coerce slot, so OnBeamsUpdate runs as a
        /// coerce callback rather than a changed callback.
        /// </summary>
        public static readonly DependencyProperty BeamsProperty =
           DependencyProperty.Register("Beams", typeof(List<Beam>), typeof(BeamsSectionsControl),
           new PropertyMetadata(null, null, OnBeamsUpdate));

        public static readonly DependencyProperty NodesProperty =
         DependencyProperty.Register("Nodes", typeof(List<Node>), typeof(BeamsSectionsControl),
         new PropertyMetadata(null, null, OnNodessUpdate));
        #endregion


        #region Life Cycle
        /// <summary>
        /// Constructor
        /// </summary>
        public BeamsSectionsControl()
        {
            // The language dictionary is merged before InitializeComponent so that resource
            // lookups made while the XAML loads can find its strings.
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            InitializeComponent();
            // The view model is whatever the XAML sets as rootGrid's DataContext, so this cast
            // needs InitializeComponent to have run first; both coerce callbacks dereference _vm.
            _vm = (BeamsSectionsViewModel)rootGrid.DataContext;

            Messenger.Default.Register<TP_Models.Messages.ResetLanguageMsg>(this, ResetLanguage);
        }
        #endregion

        #region Events Handling

        private void ResetLanguage(TP_Models.Messages.ResetLanguageMsg obj)
        {
            Resources.MergedDictionaries.Clear();
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());

            // Labels are assigned by position, so the first field layout must hold at least three
            // fields, in beams, type, section order.
            beamsGrid.FieldLayouts[0].Fields[0].Label = _vm.BeamsLbl;
            beamsGrid.FieldLayouts[0].Fields[1].Label = _vm.TypeLbl;
            beamsGrid.FieldLayouts[0].Fields[2].Label = _vm.SectionLbl;
        }

        #endregion
        /// <summary>
        /// Gets or set the Beams list
        /// </summary>
        public List<Beam> Beams
        {
            get { return (List<Beam>)GetValue(BeamsProperty); }
            set { SetValue(BeamsProperty, value); }
        }

        private static object OnBeamsUpdate(DependencyObject d, object baseValue)
        {
            var control = (BeamsSectionsControl)d;
            // The "as" cast turns a value that is not a List<Beam> into null before it reaches the
            // view model.
            control._vm.SetBeamsSections(baseValue as List<Beam>);
            return baseValue;
        }

        /// <summary>
        /// Gets or set the Nodes list
        /// </summary>
        public List<Node> Nodes
        {
            get { return (List<Node>)GetValue(NodesProperty); }
            set { SetValue(NodesProperty, value); }
        }

        private static object OnNodessUpdate(DependencyObject d, object baseValue)
        {
            var control = (BeamsSectionsControl)d;
            control._vm.SetNodes(baseValue as List<Node>);
            return baseValue;
        }
    }
}
