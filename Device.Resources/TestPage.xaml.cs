/*
 * User control whose constructor builds its content from the paired XAML markup.
 */
namespace Device.Resources
{
    using System.Windows.Controls;
    
    public partial class TestPage : UserControl
    {
        #region Constructors

        public TestPage()
        {
            // Without this call, none of the markup-declared elements would be created.
            this.InitializeComponent();
        }

        #endregion Constructors
    }
}
