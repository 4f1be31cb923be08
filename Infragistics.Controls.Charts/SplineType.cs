namespace Infragistics.Controls.Charts
{/// <summary>
/// Specifies the type of spline in the spline series.
/// </summary>
public enum SplineType
{
/// <summary>
/// Specifies natural spline type, which has no point boundary constraints.
/// </summary>
Natural,

/// <summary>
/// Specifies clamped spline type which is constrained by extending the 
/// first and last point in the boundary by one point index in X and Y 
/// direction.
/// </summary>
Clamped
}
}
