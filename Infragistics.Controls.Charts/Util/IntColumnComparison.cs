using System.Linq;

namespace Infragistics.Controls.Charts.Util
{
 /// <summary>
 /// A comparison method that compares two values in a column to determine the order to sort them.
 /// </summary>
 /// <param name="i1">The first item from the column to compare.</param>
 /// <param name="i2">The second item from the column to compare.</param>
 /// <returns>1 if the first item is greater, 0 if they are the 
 /// same, and -1 if the second item is greater.</returns>
public delegate int IntColumnComparison(int i1, int i2);

}
