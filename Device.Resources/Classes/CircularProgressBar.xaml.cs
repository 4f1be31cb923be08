/*
 * Code-behind for a control whose look lives in its XAML; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Device.Resources.Classes
{
    /// <summary>
    /// Interaction logic for CircularProgressBar.xaml
    /// </summary>
    public partial class CircularProgressBar
    {
        public CircularProgressBar()
        {
            InitializeComponent();
        }
    }
}
