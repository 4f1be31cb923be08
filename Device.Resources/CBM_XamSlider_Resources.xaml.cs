/*
 * Partial class whose public constructor runs no code of its own.
 */
namespace Device.Resources
{
    public partial class CBM_XamSlider_Resources
    {
        #region Constructors

        public CBM_XamSlider_Resources()
        {
        }

        #endregion Constructors
    }
}
