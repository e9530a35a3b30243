/*
 * Shows the program title from the settings and the running assembly's version, in the current UI
 * language. The close button just closes the window.
 */
using System;
using System.Reflection;
using System.Windows;
using TrussesPlus.Properties;
using TrussesPlus.UIServices;

namespace TrussesPlus
{
    /// <summary>
    /// Interaction logic for AboutWin.xaml: program name and version.
    /// </summary>
    public partial class AboutWin : Window
    {
        public AboutWin()
        {
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            InitializeComponent();

            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            lblAppName.Text = Settings.Default.AppTitle;
            lblAppVersion.Text = string.Format("v{0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
