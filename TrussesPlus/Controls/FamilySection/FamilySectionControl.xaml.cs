/*
 * Hosts the editor of one member group and forwards the MemberType and Family dependency
 * properties to the view model taken from its root grid. The host sets those properties, and the
 * change callbacks push them into the view model. A language-reset message reloads the control's
 * string resources.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using TP_Models.Messages;
using TP_Models.Sections;
using TrussesPlus.UIServices;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Controls.FamilySection
{
    /// <summary>
    /// Interaction logic for FamilySectionControl.xaml: section family and steel grade of one member group.
    /// </summary>
    public partial class FamilySectionControl : UserControl
    {
        #region Data Members

        private FamilySectionViewModel _vm;

        /// <summary>
        /// The default is UPPER_CHORD, the same group the view model starts with. The callback
        /// fires only when the value differs from the current one.
        /// </summary>
        public static readonly DependencyProperty MemberTypeProperty =
            DependencyProperty.Register("MemberType", typeof(MemberType), typeof(FamilySectionControl),
            new PropertyMetadata(MemberType.UPPER_CHORD, OnMemberTypeSet));

        public static readonly DependencyProperty FamilyProperty =
            DependencyProperty.Register("Family", typeof(SectionFamily), typeof(FamilySectionControl),
            new PropertyMetadata(null, OnFamilySet));

        #endregion

        #region Life Cycle
        public FamilySectionControl()
        {
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            InitializeComponent();

            // The view model is created by the XAML as the root grid's DataContext, so it exists
            // only after InitializeComponent. Both callbacks below rely on it.
            _vm = (FamilySectionViewModel)rootGrid.DataContext;

            // The control itself is the recipient, and ResetLanguage runs for every
            // ResetLanguageMsg sent.
            Messenger.Default.Register<ResetLanguageMsg>(this, ResetLanguage);
        }

        private void ResetLanguage(ResetLanguageMsg obj)
        {
            // The old dictionary is cleared first, so only the newly selected language's strings
            // stay merged.
            Resources.MergedDictionaries.Clear();
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the member group of the control
        /// </summary>
        public MemberType MemberType
        {
            get { return (MemberType)GetValue(MemberTypeProperty); }
            set { SetValue(MemberTypeProperty, value); }
        }

        private static void OnMemberTypeSet(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FamilySectionControl)d)._vm.SetMemberType((MemberType)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the section family of the member group
        /// </summary>
        public SectionFamily Family
        {
            get { return (SectionFamily)GetValue(FamilyProperty); }
            set { SetValue(FamilyProperty, value); }
        }

        /// <summary>
        /// A null or non-SectionFamily value reaches SetFamily as null, which clears the view
        /// model's family.
        /// </summary>
        private static void OnFamilySet(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FamilySectionControl)d)._vm.SetFamily(e.NewValue as SectionFamily);
        }

        #endregion
    }
}
