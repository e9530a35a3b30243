using System.Windows;

namespace TrussesPlus
{
    /// <summary>
    /// The program: it opens the disclaimer window (StartupUri) and ends when its last window is closed.
    /// </summary>
    public partial class App : Application
    {
    }
}
