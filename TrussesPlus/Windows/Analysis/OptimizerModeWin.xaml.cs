/*
 * Lets the user pick an optimizer mode: each button stores a code in Response and closes the
 * window, so the caller reads Response after the window closes.
 */
using TrussesPlus.UIServices;

using System.Windows;

namespace TrussesPlus.Windows.Analysis
{
    /// <summary>
    /// Interaction logic for OptimizerModeWin.xaml
    /// </summary>
    public partial class OptimizerModeWin : Window
    {
        /// <summary>
        /// Stays -1 if the window is closed without a button, 1 for simple, 2 for advanced.
        /// </summary>
        public int Response;

        public OptimizerModeWin()
        {
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            
            InitializeComponent();
            Response = -1;
        }

        private void btnOptSimple_Click(object sender, RoutedEventArgs e)
        {
            Response = 1;
            this.Close();
        }

        private void btnOptAdvance_Click(object sender, RoutedEventArgs e)
        {
            Response = 2;
            this.Close();
        }
    }
}
