namespace Infragistics.Controls.Charts
{/// <summary>
 /// Specifies whether this type of data plot is continuous or discrete.
 /// </summary>
public enum TimeAxisDisplayType
{
    /// <summary>
    /// The points are arranged continuously i.e. there is no gap on the axis between any two points.
    /// </summary>
    Continuous,

    /// <summary>
    /// The points are displayed discretely i.e. there is a gap on the axis between any two points.
    /// </summary>
    Discrete
}
}
