using Device.Base.Interfaces;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.ComponentModel;

namespace Device.Configurator.Interfaces
{
    /// <summary>
    /// IWizardViewModel
    /// </summary>    
    public interface IWizardViewModel
    {
        /// <summary>
        /// Gets or sets the device list.
        /// </summary>
        List<IDevice> DeviceList { get; set; }

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        IDevice Device { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [step1 visible].
        /// </summary>
        bool Step1Visible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [step21 visible].
        /// </summary>
        bool Step21Visible { get; set; }

        /// <summary>
        /// Gets a value indicating whether [previous button enabled].
        /// </summary>
        bool PreviousButtonEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether [next button enabled].
        /// </summary>
        bool NextButtonEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether [finish button enabled].
        /// </summary>
        bool FinishButtonEnabled { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance input is valid.
        /// </summary>
        bool InputIsValid { get; set; }

        #region Commands

        /// <summary>
        /// Gets the selected device changed command.
        /// </summary>
        DelegateCommand<object> SelectedDeviceChangedCommand { get; }

        /// <summary>
        /// Gets the next command.
        /// </summary>
        DelegateCommand<string> NextCommand { get; }

        /// <summary>
        /// Gets the previous command.
        /// </summary>
        DelegateCommand<string> PreviousCommand { get; }

        /// <summary>
        /// Gets the finish command.
        /// </summary>
        DelegateCommand<string> FinishCommand { get; }

        #endregion

        #region Validation

        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        bool HasErrors { get; }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        string ErrorMessage { get; }

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        bool IsBusy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [refresh needed].
        /// </summary>
        bool RefreshNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether validation is paused.
        /// </summary>
        bool IsStopValidating { get; set; }

        /// <summary>
        /// Loads the devices.
        /// </summary>
        void LoadDevices();

        /// <summary>
        /// Starts the wizard again at its first step, with the registered devices.
        /// </summary>
        void Initialize();

        /// <summary>
        /// The interface does not extend INotifyPropertyChanged, so this event is declared here
        /// with the same signature. Code that holds only an IWizardViewModel can then subscribe to
        /// changes such as IsBusy, InputIsValid or RefreshNeeded without casting to a concrete
        /// type. An implementing class that also implements INotifyPropertyChanged can satisfy both
        /// with a single public PropertyChanged event. It should raise the event whenever a listed
        /// property changes, including the read-only button-enabled flags, HasErrors and
        /// ErrorMessage, or bound views will not update.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;
    } 
}
