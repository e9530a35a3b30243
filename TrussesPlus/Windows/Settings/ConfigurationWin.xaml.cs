/*
 * Hosts the configuration view model: loads it on construction, closes the window when it raises
 * Close, and unhooks that handler while closing.
 */
using System;
using System.Windows;
using TrussesPlus.UIServices;

namespace TrussesPlus.Windows.Settings
{
    /// <summary>
    /// Interaction logic for ConfigurationWin.xaml
    /// </summary>
    public partial class ConfigurationWin : Window
    {
        private ConfigurationViewModel _vm;

        public ConfigurationWin()
        {
            // Merged before InitializeComponent so the window's resources resolve in the current
            // UI language.
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            InitializeComponent();

            // Null if the XAML sets no ConfigurationViewModel, and then Init throws.
            _vm = DataContext as ConfigurationViewModel;
            _vm.Init();
            _vm.Close += ViewModel_Close;
        }

        private void ViewModel_Close(object sender, EventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _vm.Close -= ViewModel_Close;
        }
    }
}
