/*
 * The home view passes each Prism navigation callback straight to the shell view model, which is
 * also its data context. Navigating here therefore runs the shell's home logic: both region
 * navigations and the command refresh. Its reuse answer comes from the shell as well.
 */
using Device.Configurator.Interfaces;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Controls;

namespace Device.Configurator.Views
{
    /// <summary>
    /// Interaction logic for Home.xaml
    /// </summary>
    public partial class Home : UserControl, INavigationAware
    {
        private readonly IShellViewModel _vm;

        public Home(IShellViewModel vm)
        {
            _vm = vm;
            DataContext = vm;
            InitializeComponent();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _vm.OnNavigatedTo(navigationContext);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return _vm.IsNavigationTarget(navigationContext);
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _vm.OnNavigatedFrom(navigationContext);
        }
    }
}
