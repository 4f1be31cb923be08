/*
 * Modal text prompt: the constructor sets the culture, title, message and preset text, OK and
 * Cancel set DialogResult, and the caller reads the typed text through UserInput afterwards.
 */
using Device.Base.Extensions;
using Device.Configurator.Interfaces;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;

namespace Device.Configurator.Views
{
    public partial class GeneralInputBox
    {
        public GeneralInputBox(string title, string message, string defaultText)
        {
            // Set before InitializeComponent so bindings and formatting in the XAML use the
            // current culture.
            Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);
            InitializeComponent();
            Title = title;
            lblMessage.Content = message;
            txtUserInput.Text = defaultText;
        }

        public string UserInput => txtUserInput.Text;

        private void BtnCancel_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void BtnOk_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
