// Stands in for the Infragistics InteractionWindow (Infragistics.Windows.Controls.Interactivity), the base class of
// VersionCheckWin: a plain WPF Window. Written from our callers.
using System.Windows;

namespace Infragistics.Windows.Controls.Interactivity
{
    public class InteractionWindow : Window
    {
    }
}
