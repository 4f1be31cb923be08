using System.Windows;

namespace Infragistics.Controls.Charts.Util
{
    /// <summary>
    /// A delegate for comparing BezierPoints.
    /// </summary>
    /// <param name="p">The BezierPoint to compare to.</param>
    /// <returns>The result of the comparison.</returns>
    internal delegate int BezierPointComparison(BezierPoint p);

    /// <summary>
    /// A point of a Bezier curve.
    /// </summary>
    internal class BezierPoint
    {
    }
}
