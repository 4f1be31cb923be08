/*
 * Acts as the main window that turns aggregator events into dialogs and restores its own geometry.
 * The constructor sets the culture, builds the XAML, binds the view model and subscribes one
 * handler per event. Success, notify, error and confirmation messages all reuse the single
 * dialogWindow element, each overwriting its type, title, text and width. Notify, error and
 * exception events are queued onto the dispatcher; the file, input and wizard events open modal
 * dialogs and answer through the message's callback. Window_Closing saves position and size to
 * UserSettings, and Window_Loaded reads them back.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Markup;
using Device.Base.Events;
using Device.Base.Messages;
using Device.Resources.Classes;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Windows.Controls;
using System.Windows.Threading;
using Device.Base.BaseClasses;
using Device.Configurator.Interfaces;
using Device.Configurator.Views;
using Device.Configurator.Views.Wizard;
using Device.Resources.Resources;
using Microsoft.Win32;
using Unity;
namespace Device.Configurator
{
    public partial class Shell : Window
    {
        /// <summary>
        /// These delegate types wrap the handlers handed to Dispatcher.BeginInvoke, which needs a
        /// delegate whose signature matches the argument array.
        /// </summary>
        private delegate void RaiseNotifyMessageDelegate(NotifyMessage message);
        private delegate void RaiseErrorMessageDelegate(ErrorMessage error);
        private delegate void RaiseExceptionDelegate(Exception exception);
        private readonly IUnityContainer _uc;
        /// <summary>
        /// Initializes a new instance of the <see cref="Shell"/> class with the specified
        /// event aggregator and view model as data context.
        /// </summary>
        /// <param name="ag">The event aggregator object with all possible events
        /// and handlers.</param>
        /// <param name="uc">The container that creates the device wizard.</param>
        public Shell(IEventAggregator ag, IShellViewModel vm, IUnityContainer uc)
        {
            // Kept so ShowDeviceWizard can resolve a wizard window each time one is requested.
            _uc = uc;

            // Set before InitializeComponent so the elements built from XAML inherit the current
            // culture for formatting.
            this.Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);

            InitializeComponent();

            this.DataContext = vm;

            // The title is read once here; later changes to ShellTitle do not reach the window.
            this.Title = vm.ShellTitle;
            
            // With Prism's default subscription these handlers run on the publishing thread. The
            // notify, error and exception handlers re-queue onto the dispatcher; the others touch
            // the window directly.
            ag.GetEvent<ConfirmationRequestEvent>().Subscribe(ShowConfirmationDialog);

            ag.GetEvent<RaiseSuccessEvent>().Subscribe(CreateSuccessMessage);

            ag.GetEvent<RaiseNotifyEvent>().Subscribe(RaiseNotifyMessage);

            ag.GetEvent<RaiseErrorMessage>().Subscribe(RaiseErrorMessage);

            ag.GetEvent<RaiseErrorException>().Subscribe(RaiseErrorException);

            ag.GetEvent<RefreshScreenEvent>().Subscribe(RefreshScreen);            

            ag.GetEvent<ShowOpenFileDialogEvent>().Subscribe(ShowOpenFileDialog);

            ag.GetEvent<ShowSaveFileDialogEvent>().Subscribe(ShowSaveFileDialog);

            ag.GetEvent<ShowInputBoxEvent>().Subscribe(ShowInputBox);

            ag.GetEvent<ShowDeviceWizardEvent>().Subscribe(ShowDeviceWizard);
        }
        private void RefreshScreen(object obj)
        {
        }
        /// <summary>
        /// Restores the geometry saved by Window_Closing. Each value is applied only when it is
        /// above zero, so a setting never saved leaves the XAML default in place.
        /// </summary>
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
            // ActualHeight and ActualWidth hold the rendered size, which Window_Loaded restores
            // into Height and Width.
            UserSettings.Default.WpfWindowHeight = this.ActualHeight;
            UserSettings.Default.WpfWindowWidth = this.ActualWidth;

            // Save writes the settings at once, so the values are there at the next start.
            UserSettings.Default.Save();
        }            
                
        /// <summary>
        /// Show Confirmation Messagebox when <see cref="ConfirmationRequestEvent"/> is raised.
        /// </summary>
        /// <param name="message"></param>
        private void ShowConfirmationDialog(ConfirmationMessage message)
        {
            // All message handlers share this one dialogWindow, so a new message replaces whatever
            // the dialog showed before.
            dialogWindow.DialogType = DialogType.Question;
            dialogWindow.Title = message.Title;
            dialogWindow.TextMessage = message.Message;
            // The answer goes to the message's callback, and to no later dialog.
            dialogWindow.CallBack = result => { dialogWindow.CallBack = null; message.Callback(result); };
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
            // BeginInvoke queues CreateNotifyMessage on the window's dispatcher and returns at
            // once, so this event may be published from any thread.
            Dispatcher.BeginInvoke(new RaiseNotifyMessageDelegate(CreateNotifyMessage), new object[] { message });
        }
        /// <summary>
        /// Raise an errormessage to the deviceMessageWindow with the message response of the messageservice
        /// </summary>
        /// <param name="error"></param>
        private void RaiseErrorMessage(ErrorMessage error)
        {
            // Queued the same way as notify messages, so CreateErrorMessage always runs on the UI
            // thread.
            Dispatcher.BeginInvoke(new RaiseErrorMessageDelegate(CreateErrorMessage), new object[] { error });
        }
        /// <summary>
        /// Raise an error exception to the deviceMessageWindow with the exception.
        /// </summary>
        /// <param name="exception"></param>
        private void RaiseErrorException(Exception exception)
        {
            // Queued onto the dispatcher, so CreateErrorException builds its text on the UI
            // thread.
            Dispatcher.BeginInvoke(new RaiseExceptionDelegate(CreateErrorException), new object[] { exception });
        }
        /// <summary>
        /// Create a Success Message for the Device Message Window.
        /// </summary>
        /// <param name="message"></param>
        private void CreateSuccessMessage(SuccessMessage message)
        {
            dialogWindow.DialogType = DialogType.Success;
            dialogWindow.Title = message.Title;
            dialogWindow.TextMessage = message.Message;
            dialogWindow.Width = 700;
            dialogWindow.Show();
        }
        /// <summary>
        /// Create a Notify Message for the Device Message Window.
        /// </summary>
        /// <param name="message"></param>
        private void CreateNotifyMessage(NotifyMessage message)
        {
            dialogWindow.DialogType = DialogType.Warning;
            dialogWindow.Title = message.Title;
            dialogWindow.TextMessage = message.Message;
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
            // With a debugger attached the text gets the outer exception's full ToString plus each
            // inner exception's message and ToString. Without one, only the outer Message is
            // shown. Example: one inner exception yields Message, newline, outer ToString, blank
            // line, inner Message, newline, inner ToString.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                innerExceptions = ex.ToString();
                while ((ex = ex.InnerException) != null)
                {
                    innerExceptions += "\n\n" + ex.Message + "\n" + ex.ToString();
                }
            }

            dialogWindow.DialogType = DialogType.Error;
            dialogWindow.Title = DeviceStrings.screenErrorWindowTitle;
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
            dialogWindow.DialogType = DialogType.Error;
            // An empty or null title falls back to the standard error window title.
            dialogWindow.Title = !string.IsNullOrEmpty(error.Title) ? error.Title : DeviceStrings.screenErrorWindowTitle;
            dialogWindow.TextMessage = error.Message;
            dialogWindow.Width = 700;
            dialogWindow.Show();
        }        
        /// <summary>
        /// Show the open file dialog when <see cref="ShowOpenFileDialogEvent"/> is raised; the
        /// callback gets the chosen file, or null.
        /// </summary>
        /// <param name="message"></param>
        private void ShowOpenFileDialog(OpenFileMessage message)
        {
            var dialog = new OpenFileDialog { Title = message.Title, Filter = message.Filter, DefaultExt = message.DefaultExtension, InitialDirectory = message.InitialDirectory };
            // ShowDialog returns a nullable bool and only true counts as a choice, so Cancel or
            // closing the dialog passes null to the callback.
            message.Callback(dialog.ShowDialog(this) == true ? dialog.FileName : null);
        }
        /// <summary>
        /// Show the save file dialog when <see cref="ShowSaveFileDialogEvent"/> is raised; the
        /// callback gets the chosen file, or null.
        /// </summary>
        /// <param name="message"></param>
        private void ShowSaveFileDialog(SaveFileMessage message)
        {
            // FileName is filled in from the message, so the dialog proposes that name at first.
            var dialog = new SaveFileDialog { Title = message.Title, Filter = message.Filter, DefaultExt = message.DefaultExtension, InitialDirectory = message.InitialDirectory, FileName = message.Filename };
            message.Callback(dialog.ShowDialog(this) == true ? dialog.FileName : null);
        }
        /// <summary>
        /// Show the input box when <see cref="ShowInputBoxEvent"/> is raised; the callback gets
        /// the input only when the user confirms it.
        /// </summary>
        /// <param name="message"></param>
        private void ShowInputBox(ShowInputBoxMessage message)
        {
            var inputBox = new GeneralInputBox(message.Title, message.Message, message.DefaultText) { Owner = this };
            // On cancel the callback is never called, so the caller gets no answer at all rather
            // than null.
            if (inputBox.ShowDialog() == true)
                message.Callback(inputBox.UserInput);
        }
        /// <summary>
        /// Show the device wizard when <see cref="ShowDeviceWizardEvent"/> is raised; the callback
        /// gets the chosen device, or null when the wizard was closed without one.
        /// </summary>
        /// <param name="message"></param>
        private void ShowDeviceWizard(ShowDeviceWizardMessage message)
        {
            // The wizard comes from the container at each request, and its own dependencies are
            // resolved the same way.
            var wizard = _uc.Resolve<DeviceWizard>();
            wizard.Owner = this;
            wizard.ShowDialog();
            // The callback runs after the modal wizard closes, however it closed, and gets
            // whatever Device the wizard holds at that moment.
            message.Callback(wizard.Device);
        }
    }
}
