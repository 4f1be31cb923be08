using Device.Configurator.Interfaces;
using System.Windows.Controls;

namespace Device.Configurator.Views
{
    /// <summary>
    /// Interaction logic for MenuView.xaml: the shell's menu, shown in the menu region.
    /// </summary>
    public partial class MenuView : UserControl
    {
        public MenuView(IShellViewModel vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
