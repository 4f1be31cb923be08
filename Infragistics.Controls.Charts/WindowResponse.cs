using System.Windows;

namespace Infragistics.Controls.Charts
{/// <summary>
/// Represents the response of the chart to any changes to the WindowRect.
/// </summary>
public enum WindowResponse
{
    /// <summary>
    /// Specifies an approach that renders the chart changes in the most efficient way possible, but might require multiple
    /// asynchronous operations to accomplish the work.  During this time, the chart may not contain all the data it would if
    /// this was set to Immediate.
    /// </summary>
    Deferred,

    /// <summary>
    /// Specifies an approach that will render the chart changes at the first chance, but will be the least efficient.
    /// </summary>
    Immediate
} //enum
}
