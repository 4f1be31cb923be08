using System;
using System.Windows;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Markup;
using Device.Base.Events;
using Device.Base.Messages;
using Device.Configurator.Interfaces;
using Device.Resources.Classes;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Windows.Controls;
using System.Windows.Threading;
using Device.Resources.Commands;
using Device.Base.BaseClasses;
namespace Device.Configurator
{
    public partial class Shell : Window
    {
        private delegate void RaiseNotifyMessageDelegate(NotifyMessage message);
        private delegate void RaiseErrorMessageDelegate(ErrorMessage error);
        private delegate void RaiseExceptionDelegate(Exception exception);
        /// <summary>
        /// Initializes a new instance of the <see cref="Shell"/> class with the specified
        /// event aggregator and view model as data context.
        /// </summary>
        /// <param name="ag">The event aggregator object with all possible events
        /// and handlers.</param>
        public Shell(IEventAggregator ag, IShellViewModel vm)
        {
            this.Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);

            InitializeComponent();

            this.DataContext = vm;

            this.Title = vm.Title;
            
            SubscriptionToken token = ag.GetEvent<ConfirmationRequestEvent>().Subscribe(ShowConfirmationDialog);

            ag.GetEvent<RaiseSuccessEvent>().Subscribe(CreatSuccessMessage);

            ag.GetEvent<RaiseNotifyEvent>().Subscribe(RaiseNotifyMessage);

            ag.GetEvent<RaiseErrorMessage>().Subscribe(RaiseErrorMessage);

            ag.GetEvent<RaiseErrorException>().Subscribe(RaiseErrorException);

            ag.GetEvent<RefreshScreenEvent>().Subscribe(RefreshScreen);            
        }
        private void RefreshScreen(object obj)
        {
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {            
            // Set Position of the Shell when the properties exist.
            if (UserSettings.Default.WpfWindowPosY > 0)
            {
                this.Top = UserSettings.Default.WpfWindowPosY;                
            }
            if (UserSettings.Default.WpfWindowPosX > 0)
            {
                this.Left = UserSettings.Default.WpfWindowPosX;
            }                        
            if(UserSettings.Default.WpfWindowHeight > 0)
            {
                this.Height = UserSettings.Default.WpfWindowHeight;
            }
            if(UserSettings.Default.WpfWindowWidth > 0)
            {
                this.Width = UserSettings.Default.WpfWindowWidth;
            }
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Save Value of Setting directly to UserSettings file.
            UserSettings.Default.WpfWindowPosY = this.Top;
            UserSettings.Default.WpfWindowPosX = this.Left;
            UserSettings.Default.WpfWindowHeight = this.ActualHeight;
            UserSettings.Default.WpfWindowWidth = this.ActualWidth;

            UserSettings.Default.Save();
        }            
                
        /// <summary>
        /// Show Confirmation Messagebox when <see cref="ConfirmationRequestEvent"/> is raised.
        /// </summary>
        /// <param name="message"></param>
        private void ShowConfirmationDialog(ConfirmationMessage message)
        {
            dialogWindow.DialogType = DialogType.CONFIRM;
            dialogWindow.Title = MessageProvider.GetMessageCaption(message);
            dialogWindow.TextMessage = MessageProvider.GetMessageText(message);
            dialogWindow.Resource = MessageProvider.GetResourceByConfirmationMessage(message);
            dialogWindow.Width = 700;
            dialogWindow.Show();
        }
        /// <summary>
        /// Raise a notify message to the deviceMessageWindow with the message response of the 
        /// messageservice..
        /// </summary>
        /// <param name="message"></param>
        private void RaiseNotifyMessage(NotifyMessage message)
        {
            Dispatcher.BeginInvoke(new RaiseNotifyMessageDelegate(CreateNotifyMessage), new object[] { message });
        }
        /// <summary>
        /// Raise an errormessage to the deviceMessageWindow with the message response of the messageservice
        /// </summary>
        /// <param name="error"></param>
        private void RaiseErrorMessage(ErrorMessage error)
        {
            var op = Dispatcher.BeginInvoke(new RaiseErrorMessageDelegate(CreateErrorMessage), new object[] { error });
        }
        /// <summary>
        /// Raise an error exception to the deviceMessageWindow with the exception.
        /// </summary>
        /// <param name="exception"></param>
        private void RaiseErrorException(Exception exception)
        {
            var op = Dispatcher.BeginInvoke(new RaiseExceptionDelegate(CreateErrorException), new object[] { exception });
        }
        /// <summary>
        /// Create a Success Message for the Device Message Window.
        /// </summary>
        /// <param name="message"></param>
        private void CreatSuccessMessage(SuccessMessage message)
        {
            dialogWindow.DialogType = DialogType.SUCCESS;
            dialogWindow.Title = message.Caption;
            dialogWindow.TextMessage = message.Text;
            dialogWindow.Width = 700;
            dialogWindow.Show();
        }
        /// <summary>
        /// Create a Notify Message for the Device Message Window.
        /// </summary>
        /// <param name="message"></param>
        private void CreateNotifyMessage(NotifyMessage message)
        {
            dialogWindow.DialogType = DialogType.NOTIFY;
            dialogWindow.Title = message.Caption;
            dialogWindow.TextMessage = message.Text;
            dialogWindow.Width = 700;
            dialogWindow.Show();
        }       
        /// <summary>
        /// Create an Error Message for the Device Message Window.
        /// </summary>
        /// <param name="exception"></param>
        [Localizable(false)]
        private void CreateErrorException(Exception exception)
        {
            System.Exception ex = exception;
            // Show Inner exceptions only in debug mode, because in debugmode we want to see the full exception message. In Failure case
            // we don't want to show the full error message to the costumer.
            string innerExceptions = string.Empty;
            if (System.Diagnostics.Debugger.IsAttached)
            {
                innerExceptions = ex.ToString();
                while ((ex = ex.InnerException) != null)
                {
                    innerExceptions += "\n\n" + ex.Message + "\n" + ex.ToString();
                }
            }

            dialogWindow.DialogType = DialogType.ERROR;
            dialogWindow.Title = MessageProvider.ErrorCaption;
            dialogWindow.TextMessage = exception.Message + "\n" + innerExceptions;
            dialogWindow.Width = 700;
            dialogWindow.Show();
        }
        /// <summary>
        /// Create an error message for the deviceMessageWindow.
        /// </summary>
        /// <param name="error"></param>
        private void CreateErrorMessage(ErrorMessage error)
        {
            dialogWindow.DialogType = DialogType.ERROR;
            dialogWindow.Title = !string.IsNullOrEmpty(error.Caption) ? error.Caption : MessageProvider.ErrorCaption;
            dialogWindow.TextMessage = error.Text;
            dialogWindow.Width = 700;
            dialogWindow.Show();
        }        
    }
}
