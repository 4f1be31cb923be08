/*
 * Builds the progress panel for a device view model, passing it to SetValue before the XAML
 * content is created.
 */
using System.Globalization;
using System.Windows.Markup;
using Device.Base.Core.Extensions;
using Device.Base.Interfaces;

namespace Device.Base.Views
{
    /// <summary>
    /// Interaction logic for ProgressView.xaml
    /// </summary>
    public partial class ProgressView : System.Windows.Controls.UserControl
    {
        public ProgressView(IDeviceViewModel vm)
        {
            this.SetValue(vm);

            // WPF formats bound values as en-US unless told otherwise, so this applies the user's
            // culture to the elements built next.
            Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);

            InitializeComponent();
        }
    }
}
