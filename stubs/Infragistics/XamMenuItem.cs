// Stand-in for the Infragistics XamMenuItem (not served): a plain WPF MenuItem.
using System.Windows.Controls;

namespace Infragistics.Controls.Menus
{
    /// <summary>
    /// Menu entry with Icon, Header, Command and ToolTip.
    /// </summary>
    public class XamMenuItem : MenuItem
    {
    }
}
