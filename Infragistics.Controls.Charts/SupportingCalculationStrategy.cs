using System.Collections.Generic;
using System.Windows;

namespace Infragistics.Controls.Charts
{/// <summary>
/// A delegate used to create a supporting financial calculation.
/// Calculations are used to help in determinig averages, and similar calculations.
/// Calculations operate on doubles.
/// </summary>
/// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/> that contains the values to factor into the calculation.</param>
/// <param name="period">The number of items to use in the calculation.</param>
/// <returns>An <see cref="System.Collections.Generic.IEnumerable{T}"/> that contains the result of the calculation performed.</returns>
public delegate IEnumerable<double> SupportingCalculationStrategy(IEnumerable<double> source, int period);
}
