/*
 * Asks for a report level and exposes the answer through RepoType and GenerateWord, which the
 * caller reads after the window closes.
 */
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using TrussesPlus.UIServices;
using TP_Services.UI;

namespace TrussesPlus.Windows.Report
{
    public partial class ReportLevelWin : Window
    {
        public int RepoType { get; private set; }
        public bool GenerateWord { get; private set; }

        public ReportLevelWin()
        {
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());

            InitializeComponent();

            // -1 means no level was chosen. It stays -1 after Cancel, and after OK when none of
            // the three radio buttons is checked.
            RepoType = -1;

            ISettingsService setSvc = SimpleIoc.Default.GetInstance<ISettingsService>();
            // Outside expert mode the Word checkbox is collapsed, but btnOk_Click still reads its
            // state into GenerateWord.
            if (!setSvc.IsExpertMode()) chkWordRep.Visibility = System.Windows.Visibility.Collapsed;
        }

        #region Event Handlers

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RepoType = -1;
            Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RepoType = -1;
            GenerateWord = chkWordRep.IsChecked.Value;

            // Levels map as synthesis 0, intermediate 1 and detailed 2. The first checked button
            // in that order decides the result.
            if (rbSynthesis.IsChecked.HasValue && rbSynthesis.IsChecked.Value)
                RepoType = 0;
            else if (rbIntermediate.IsChecked.HasValue && rbIntermediate.IsChecked.Value)
                RepoType = 1;
            else if (rbDetailed.IsChecked.HasValue && rbDetailed.IsChecked.Value)
                RepoType = 2;

            Close();
        }

        #endregion
    }
}
