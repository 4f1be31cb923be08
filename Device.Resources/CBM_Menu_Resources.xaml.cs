/*
 * Partial class whose public constructor runs no code of its own.
 */
namespace Device.Resources
{
    public partial class CBM_Menu_Resources
    {
        #region Constructors

        public CBM_Menu_Resources()
        {
        }

        #endregion Constructors
    }
}
