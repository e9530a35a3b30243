/*
 * Hosts the partial-factor editor window: it loads the UI language resources, then closes when a
 * FactorsEditCompleteMsg arrives on the default messenger or when Cancel is clicked.
 */
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using TP_Models.Messages;

using TrussesPlus.UIServices;

namespace TrussesPlus.Windows.PartialFactors
{
    public partial class PartialFactorWin : Window
    {
        #region Construction

        public PartialFactorWin()
        {
            // The language dictionary is merged before InitializeComponent so that the XAML's
            // resource references can find it while the markup is built.
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());

            InitializeComponent();

            // Messenger Registrations
            Messenger.Default.Register<FactorsEditCompleteMsg>(this, Complete);
        }
        #endregion

        #region Event Handlers

        private void Complete(FactorsEditCompleteMsg obj)
        {
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Default.Unregister<FactorsEditCompleteMsg>(this, Complete);
            Close();
        }

        #endregion
    }
}
