/*
 * Hosts the units view model: loads it on construction, closes when it raises Close, and drops
 * that subscription while closing.
 */
using System;
using System.Windows;
using TrussesPlus.UIServices;

namespace TrussesPlus.Windows.Settings
{
    /// <summary>
    /// Interaction logic for UnitsWin.xaml
    /// </summary>
    public partial class UnitsWin : Window
    {
        private UnitsViewModel _vm;

        public UnitsWin()
        {
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            InitializeComponent();

            // Null if the XAML sets no UnitsViewModel, and then Init throws.
            _vm = DataContext as UnitsViewModel;
            _vm.Init();
            _vm.Close += ViewModel_Close;
        }

        private void ViewModel_Close(object sender, EventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unhooked so a later Close from this view model no longer reaches this window.
            _vm.Close -= ViewModel_Close;
        }
    }
}
