using System.Windows;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.Util;
namespace Infragistics.Controls.Charts.Util
{
    /// <summary>
    /// Represents possible ways in which a collection can be changed.
    /// </summary>
    public enum ItemsSourceAction
    {
        /// <summary>
        /// An item is removed from a collection.
        /// </summary>
        Remove,

        /// <summary>
        /// An item is inserted into a collection.
        /// </summary>
        Insert,

        /// <summary>
        /// An item is replaced in a collection.
        /// </summary>
        Replace,

        /// <summary>
        /// An item is changed in a collection.
        /// </summary>
        Change,

        /// <summary>
        /// The contents of a collection are cleared.
        /// </summary>
        Reset,
    }
}
