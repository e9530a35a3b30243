/*
 * Shows the startup disclaimer in language tabs and, once it is accepted, hands off to the rest of
 * startup. Tab indexes are cast to and from the Languages enum, so the tab order must match that
 * enum. Accepting opens either the version check or the main window, behind a splash screen.
 */
using System.Windows;
using System.Windows.Controls;
using static TP_Common.Enums.AppTypes;
using TrussesPlus.Properties;
using TrussesPlus.UIServices;

namespace TrussesPlus.Windows.AppStarting
{
    public partial class DisclaimerWin : Window
    {
        #region Object
        private int _ActiveTab = 0;
        private ResourcesService res;
        #endregion

        #region Constructor
        public DisclaimerWin()
        {
            // The disclaimer dictionary is merged before InitializeComponent so the XAML resource
            // lookups can find its strings.
            Resources.MergedDictionaries.Add(UIResourcer.GetDisLanguageDictionary());
            InitializeComponent();
            res = new ResourcesService();
            // Opens the tab for the current UI language. If that index differs from _ActiveTab,
            // which starts at 0, the selection handler runs and reapplies the same language.
            xamTabControl.SelectedIndex = (int)res.GetUILang();
            res.SetReportLang(res.GetUILang());
        }
        #endregion

        #region Private functions
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            UIResourcer.DisDictionary.Clear();

            Hide();
            SplashScreen tp_spash = new SplashScreen("InternalResources\\Images\\splashScreen.png");
            // Show(false) keeps the splash up until one of the Close calls below fades it out: 300
            // ms before the version check, one second before the main window.
            tp_spash.Show(false);
            if (Properties.Settings.Default.ChkSoftVersion || Properties.Settings.Default.ChkDbVersion)
            {
                VersionCheckWin checkWin = new VersionCheckWin(false);
                checkWin.Show();
                tp_spash.Close(new System.TimeSpan(0, 0, 0, 0, 300));
                
            }
            else
            {
                MainWindow mainWin = new MainWindow();
                mainWin.Show();
                tp_spash.Close(new System.TimeSpan(0, 0, 1));
            }


            Close();
        }

        #endregion

        #region Private event handlers
        private void xamTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_ActiveTab == xamTabControl.SelectedIndex) { return; }
            UIResourcer.ResetUI();
            UIResourcer.ResetReport();

            _ActiveTab = xamTabControl.SelectedIndex;
            res.SetUILang((Languages)_ActiveTab);
            res.SetReportLang((Languages)_ActiveTab);
        }
        #endregion
    }
}
