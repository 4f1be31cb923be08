using System.ComponentModel;
using System.Windows;

namespace Infragistics.Controls.Charts
{/// <summary>
/// Represents the method that handles the StackedSeriesCreated event.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public delegate void StackedSeriesCreatedEventHandler(object sender, StackedSeriesCreatedEventArgs e);

/// <summary>
/// Event data of the StackedSeriesCreated event.
/// </summary>
public class StackedSeriesCreatedEventArgs : System.EventArgs
{
}
}
