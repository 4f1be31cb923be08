/*
 * Partial class whose public constructor runs no code of its own.
 */
namespace Device.Resources
{
    public partial class CBM_XamDataTree_Resources
    {
        #region Constructors

        public CBM_XamDataTree_Resources()
        {
        }

        #endregion Constructors
    }
}
