// Stands in for the Infragistics XamTabControl (Infragistics.Windows.Controls) as TrussesPlus uses it
// (SelectedIndex, SelectionChanged in MainWindow and DisclaimerWin): the WPF TabControl. Written from our callers.
using System.Windows.Controls;

namespace Infragistics.Windows.Controls
{
    public class XamTabControl : TabControl
    {
    }
}
