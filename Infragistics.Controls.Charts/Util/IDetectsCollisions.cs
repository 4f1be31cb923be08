using System.Windows;

namespace Infragistics.Controls.Charts.Util
{
    /// <summary>
    /// An interface to detect collisions that should be implemented by any client wishing to receive 
    /// notifications from a CollisionDetector. 
    /// </summary>
    internal interface IDetectsCollisions
    {
        /// <summary>
        /// Attempts to add a rectangle that  will be checked against any others.  If it overlaps, none will be added.
        /// </summary>
        /// <param name="rc">The rectangle to add.</param>
        /// <returns>True if the rectangle was added.</returns>
        bool TryAdd(Rect rc);

        /// <summary>
        /// Removes all items.
        /// </summary>
        void Clear();
    }
}
