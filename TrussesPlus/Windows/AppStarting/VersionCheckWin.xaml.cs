/*
 * Shows the version check and decides how startup goes on. On load it asks the
 * VersionCheckViewModel in DataContext to check versions and subscribes to its Close event,
 * unsubscribing while closing. A Close from the view model acts like Continue.
 */
using TrussesPlus.UIServices;

using System;
using System.Diagnostics;
using System.Windows;

namespace TrussesPlus.Windows.AppStarting
{
    /// <summary>
    /// Interaction logic for VersionCheckWin.xaml
    /// </summary>
    public partial class VersionCheckWin : Window
    {
        /// <summary>
        /// When true, Continue only closes this window instead of starting the main window.
        /// </summary>
        private bool m_CheckAll = false;

        public VersionCheckWin(bool CheckAll = false)
        {
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());

            InitializeComponent();
            m_CheckAll = CheckAll;
            // Checked only when both the database and software version checks are turned off.
            chckNoMoreCheck.IsChecked = !Properties.Settings.Default.ChkDbVersion && !Properties.Settings.Default.ChkSoftVersion;
        }

        private void VersionCheckWin_Close(object sender, EventArgs e)
        {
            // Continue ignores its event arguments, so null is passed.
            btnContinue_Click(sender, null);
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            if (!m_CheckAll)
            {
                Hide();
                
                SplashScreen dialog = new SplashScreen("InternalResources\\Images\\splashScreen.png");
                dialog.Show(false);

                MainWindow mainWindow = new MainWindow();
                mainWindow.Show();

                // The splash fades out over one second after the main window is shown.
                dialog.Close(new TimeSpan(0, 0, 1));
            }

            Close();
        }

        private void chckNoMoreCheck_Click(object sender, RoutedEventArgs e)
        {
            if (chckNoMoreCheck.IsChecked.Value)
            {
                Properties.Settings.Default.ChkDbVersion = false;
                Properties.Settings.Default.ChkSoftVersion = false;
            }
            else
            {
                Properties.Settings.Default.ChkDbVersion = true;
                Properties.Settings.Default.ChkSoftVersion = true;
            }

            // Saved at once so the choice holds on the next start.
            Properties.Settings.Default.Save();
        }

        private void btnAmLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shell execute opens the link with its default handler, and any failure is
                // ignored.
                Process.Start(new ProcessStartInfo(Properties.Settings.Default.AMLink) { UseShellExecute = true });
            }
            catch { }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            (DataContext as VersionCheckViewModel).Close -= VersionCheckWin_Close;
        }

        /// <summary>
        /// DataContext must already be a VersionCheckViewModel here, or these calls throw.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as VersionCheckViewModel).ChkVersions(m_CheckAll);
            (DataContext as VersionCheckViewModel).Close += VersionCheckWin_Close;
        }
    }
}
