/*
 * Hosts the version check. The constructor starts the check in the view model, a checkbox turns
 * both startup checks off or on in the saved settings, and closing the window by any path opens
 * the main window.
 */
using System;
using System.Windows;
using TrussesPlus.Properties;
using TrussesPlus.UIServices;

namespace TrussesPlus.Windows.AppStarting
{
    public partial class VersionCheckWin : Infragistics.Windows.Controls.Interactivity.InteractionWindow
    {

        #region Constructor

        private VersionCheckViewModel _viewModel;
        public VersionCheckWin(Boolean ifSpecificCheck)
        { 
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            InitializeComponent();
            _viewModel = DataContext as VersionCheckViewModel;
            // True checks everything regardless of the settings; the disclaimer passes false.
            _viewModel.ChkVersions(ifSpecificCheck);
            _viewModel.Close += ViewModel_Close;
        }
        #endregion

        #region Private event handlers
        private void ViewModel_Close(object sender, EventArgs e)
        {
            Close();
        }

        private void chckNoMoreCheck_Click(object sender, RoutedEventArgs e)
        {
            if (chckNoMoreCheck.IsChecked.Value)
            {
                Settings.Default.ChkDbVersion = false;
                Settings.Default.ChkSoftVersion = false;
            }
            else
            {
                Settings.Default.ChkDbVersion = true;
                Settings.Default.ChkSoftVersion = true;
            }

            // Saved at once so the choice holds on the next start.
            Settings.Default.Save();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unsubscribes so the view model no longer holds this window through its Close event.
            _viewModel.Close -= ViewModel_Close;
            MainWindow mainWin = new MainWindow();
            mainWin.Show();
        }

        #endregion
    }
}
