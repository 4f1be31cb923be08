using System;
using System.Windows;

namespace Infragistics.Controls.Charts
{/// <summary>
/// Specifies the transition in speed type.
/// </summary>
public enum TransitionInSpeedType
{
/// <summary>
/// Automatically sets the transition duration.
/// </summary>
Auto,

/// <summary>
/// Uses the default <see cref="Duration"/>.
/// </summary>
Normal,

/// <summary>
/// Sets the transition duration based on the difference between the <see cref="TransitionInStartValue"/> and new value.
/// </summary>
ValueScaled,

/// <summary>
/// Sets the transition duration based on the number of items.
/// </summary>
IndexScaled,

/// <summary>
/// Sets the transition duration randomly.
/// </summary>
Random,
}
}
