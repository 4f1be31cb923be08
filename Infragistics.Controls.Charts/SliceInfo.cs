namespace Infragistics.Controls.Charts
{ /// <summary>
/// A delegate used to create a comparison for SliceInfos
/// </summary>
/// <param name="s1">The SliceInfo to compare.</param>
/// <returns>The result of the comparison.</returns>
internal delegate int SliceInfoUnaryComparison(SliceInfo s1);

/// <summary>
/// A slice of a pie chart.
/// </summary>
internal class SliceInfo
{
}
}
