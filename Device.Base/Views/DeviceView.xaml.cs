using System;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using Device.Base.Core.Extensions;
using Device.Base.Interfaces;

namespace Device.Base.Views
{
    /// <summary>
    /// Interaction logic for DeviceView.xaml: the device screen, registered under the devices'
    /// ConfigViewName.
    /// </summary>
    public partial class DeviceView : System.Windows.Controls.UserControl
    {
        public DeviceView(IDeviceViewModel vm)
        {
            this.SetValue(vm);

            Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);

            InitializeComponent();

            var progressView = new ProgressView(vm) { Visibility = Visibility.Collapsed };
            var uploadView = new UploadView(vm) { Visibility = Visibility.Collapsed };
            grdOverlays.Children.Add(uploadView);
            grdOverlays.Children.Add(progressView);

            // A transfer started from the shell's menu runs on a worker thread, so the views are
            // shown and hidden through the dispatcher.
            vm.ShowProgressView += (s, e) => Show(progressView, Visibility.Visible);
            vm.HideProgressView += (s, e) => Show(progressView, Visibility.Collapsed);
            vm.ShowUploadView += (s, e) => Show(uploadView, Visibility.Visible);
            vm.HideUploadView += (s, e) => Show(uploadView, Visibility.Collapsed);
        }

        private void Show(UIElement view, Visibility visibility)
        {
            Dispatcher.BeginInvoke(new Action(() => view.Visibility = visibility));
        }
    }
}
