/*
 * Builds the upload panel for a device view model and handles the multiple-device check box.
 * Ticking it shows the device list and its buttons, and unticking hides them and empties the
 * selection.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using Device.Base.Core.Extensions;
using Device.Base.Interfaces;
using Device.Base.ViewModels;

namespace Device.Base.Views
{
    /// <summary>
    /// Interaction logic for UploadView.xaml
    /// </summary>
    public partial class UploadView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Kept so the uncheck handler can reach SelectedDevices after construction.
        /// </summary>
        readonly IDeviceViewModel _vm;

        public UploadView(IDeviceViewModel vm)
        {
            _vm = vm;

            this.SetValue(vm);

            Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);

            InitializeComponent();
        }

        private void ChkMultiple_OnChecked(object sender, RoutedEventArgs e)
        {
            // Fixed pixel heights reveal the rows that the unchecked state collapses to zero.
            rowList.Height = new GridLength(150);
            rowButtons.Height = new GridLength(28);
        }

        private void ChkMultiple_OnUnchecked(object sender, RoutedEventArgs e)
        {
            rowList.Height = new GridLength(0);
            rowButtons.Height = new GridLength(0);

            // Without the tick the upload goes to the connected device alone.
            _vm.SelectedDevices.Clear();
        }
    }
}
