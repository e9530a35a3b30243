// Stands in for the Infragistics XamMenu and XamMenuItem (Infragistics.Controls.Menus) as TrussesPlus uses them
// (MainWindow: new XamMenuItem with Header, Command, CommandParameter, ToolTip added to a menu item's Items):
// the WPF Menu and MenuItem. Written from our callers.
using System.Windows.Controls;

namespace Infragistics.Controls.Menus
{
    public class XamMenu : Menu
    {
    }

    public class XamMenuItem : MenuItem
    {
    }
}
