/*
 * Holds the state of a two-step device wizard. Two visibility flags pick the active step, and the
 * Next, Previous and Finish commands receive the step as the string "1" or "2.1" and switch the
 * flags. ValidateScreen recomputes InputIsValid from the current step and the selected Device,
 * then raises change notifications for the computed button states. Initialize resets to step 1,
 * loads the sorted devices from the registration service and resumes validation. A valid Finish
 * publishes CloseAddSourceWizard to close the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Device.Base.BaseClasses;
using Device.Base.Classes;
using Device.Base.Events;
using Device.Base.Interfaces;
using Device.Configurator.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace Device.Configurator.ViewModels
{
    public class WizardViewModel : ValidatingViewModel, IWizardViewModel
    {
        private List<Device.Base.Interfaces.IDevice> _deviceList;
        private Device.Base.Interfaces.IDevice _device;
        /// <summary>
        /// Step 1 starts visible. Initialize, GotoProtocolSelection and Previous always set both
        /// flags together, so one step shows at a time.
        /// </summary>
        private bool _step1Visible = true;
        private bool _step21Visible;
        private bool _inputIsValid;
        private bool _isStopValidating;
        protected readonly String _convSep1;
        protected readonly String _convSep2;
        public WizardViewModel(IUnityContainer uc, IEventAggregator ag, IRegionManager rg) : base (uc, ag, rg)
        {
            // In the designer the constructor stops here, leaving the separators and commands
            // null.
            if (IsInDesignMode)
                return;

            // Check if comma is the separator for convertion, if not then we have a . as separator.
            var decimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // The two separators are set from the culture's decimal separator. Example: a German
            // culture uses ",", giving _convSep1 "." and _convSep2 ","; an English culture uses
            // ".", giving _convSep1 "," and _convSep2 ".".
            if (decimalSeparator == ",")
            {
                _convSep1 = ".";
                _convSep2 = ",";
            }
            else
            {
                _convSep1 = ",";
                _convSep2 = ".";
            }

            // The view passes each command its step as a string parameter; the handlers switch on
            // "1" and "2.1".
            this.SelectedDeviceChangedCommand = new DelegateCommand<object>(this.SelectedDeviceChanged);
            this.NextCommand = new DelegateCommand<String>(this.Next);
            this.PreviousCommand = new DelegateCommand<String>(this.Previous);
            this.FinishCommand = new DelegateCommand<String>(this.Finish);            
        } 
        
        #region Properties
        /// <summary>
        /// This is an explicit implementation, reachable only through IWizardViewModel. Previous
        /// sets it when going back from step 2.1.
        /// </summary>
        bool IWizardViewModel.RefreshNeeded { get; set; }
        /// <summary>
        /// The property <see cref="DeviceList"/> gets or sets the devices shown in the wizard window.
        /// </summary>
        public List<Device.Base.Interfaces.IDevice> DeviceList
        {
            get { return _deviceList; }
            set
            {
                SetProperty(ref _deviceList, value);
            }
        }
        /// <summary>
        /// The property <see cref="Device.Base.Interfaces.IDevice"/> gets or sets the current selected device in the wizard window. 
        /// </summary>
        public Device.Base.Interfaces.IDevice Device
        {
            get { return _device; }
            set
            {
                // The reference check skips revalidation when the same device is set again. Any
                // real change revalidates, so the button states follow the selection.
                if (_device == value) return;
                _device = value;
                OnPropertyChanged(() => Device);
                ValidateScreen();
            }
        }
        /// <summary>
        /// The property <see cref="Step1Visible"/> gets or sets the visible state of grid 1.
        /// </summary>
        public bool Step1Visible
        {
            get { return _step1Visible; }
            set
            {
                SetProperty(ref _step1Visible, value);
            }
        }
        /// <summary>
        /// The property <see cref="Step21Visible"/> gets or sets the visible state of grid 2.
        /// </summary>
        public bool Step21Visible
        {
            get { return _step21Visible; }
            set
            {
                SetProperty(ref _step21Visible, value);
            }
        }
        /// <summary>
        /// Gets the enable state of the Previous Button.
        /// </summary>
        public bool PreviousButtonEnabled
        {
            // The button properties are computed, not stored. The view sees new values only when
            // ValidateScreen raises their change notifications.
            get { return Step21Visible; }
        } 
        /// <summary>
        /// Gets the enable state of the Next Button.
        /// </summary>
        public bool NextButtonEnabled
        {
            // Next is possible only on step 1, with a device selected and valid input.
            get 
            {
                if (this.Device == null) return false;
                return !Step21Visible && InputIsValid;
            }            
        }
        /// <summary>
        /// Gets the enable state of the Finish Button.
        /// </summary>
        public bool FinishButtonEnabled
        {
            get
            {
                if (this.Device == null) return false;
                // Finish is possible only on step 2.1; on step 1 it is always false.
                if (Step21Visible)
                {
                    return InputIsValid;
                }
                return false;
            }            
        }
        /// <summary>
        /// Gets the state if the wizard window is valid or not.
        /// </summary>
        public bool InputIsValid 
        {
            get
            {
                return this._inputIsValid;
            }
            set
            {
                this.SetProperty(ref _inputIsValid, value);
            }
        }
        /// <summary>
        /// Gets or sets whether validation is paused; while it is, the screen state is left alone.
        /// </summary>
        public bool IsStopValidating
        {
            get { return _isStopValidating; }
            set { SetProperty(ref _isStopValidating, value); }
        }
        /// <summary>
        /// Gets the SelectedDeviceChanged Command.
        /// </summary>
        public DelegateCommand<Object> SelectedDeviceChangedCommand { get; private set; }
        /// <summary>
        /// Gets the Next command.
        /// </summary>
        public DelegateCommand<String> NextCommand { get; private set; }
        /// <summary>
        /// Gets the Previous command.
        /// </summary>
        public DelegateCommand<String> PreviousCommand { get; private set; }
        /// <summary>
        /// Gets the Finish command.
        /// </summary>
        public DelegateCommand<String> FinishCommand { get; private set; }        
        #endregion
        #region Methods
        /// <summary>
        /// The method <see cref="LoadDevices"/> loads all available serial port connected devices and fill the list
        /// devicelist on the wizard userinterface.
        /// </summary>
        public void LoadDevices()
        {
            // The service is resolved at each call rather than kept in a field.
            var registrationService = this._uc.Resolve<IDeviceRegistrationService>();

            // The list is sorted by Model, then by Brand, before it reaches the view, so devices
            // of the same Model appear in Brand order. Setting DeviceList replaces the whole list.
            var list = registrationService.GetRegisteredDevices();

            // have to sort the list before display it.
            DeviceList = list.OrderBy(d => d.Model).ThenBy(d => d.Brand).ToList();

        }
        /// <summary>
        /// The method <see cref="Initialize"/> starts the wizard again at its first step with the registered devices
        /// and resumes validation.
        /// </summary>
        public void Initialize()
        {
            // The order matters: the step flags are reset first, and validation resumes before
            // ValidateScreen, which does nothing while IsStopValidating is true.
            Step1Visible = true;
            Step21Visible = false;
            LoadDevices();
            IsStopValidating = false;
            ValidateScreen();
        }
        /// <summary>
        /// Gets called when the user selected a specific device in the device list inside the wizard window.
        /// </summary>
        /// <param name="device"></param>
        private void SelectedDeviceChanged(Object device)
        {
            var deviceInfo = device as Device.Base.Interfaces.IDevice;
            // A null or non-device selection is ignored, so the previously selected Device stays.
            if (deviceInfo == null) return;
            this.Device = deviceInfo;
        }
        /// <summary>
        /// Handles the click event of the Next button inside the wizard window. Go to next userinterface.
        /// </summary>
        /// <param name="step"></param>
        private void Next(String step)
        {
            switch (step)
            {
                // Step 1 must pass validation before moving to step 2.1. A failed check returns
                // early and also skips ValidateScreen.
                case "1":                    
                    if (!ValidateStep1())
                        return;
                    // Show the protocol selection of the device.
                    GotoProtocolSelection();
                    break;
                // Step 2.1 has no further step, so a valid device only leads to revalidating the
                // screen.
                case "2.1":
                    if(!ValidateStep21())
                        return;
                    break;
                default:                    
                    break;
            }
            ValidateScreen();
        }
        /// <summary>
        /// Handles the click event of the Previous button inside the wizard window. Go to last userinterface.
        /// </summary>
        /// <param name="step"></param>
        private void Previous(String step)
        {
            switch (step)
            {
                case "1":
                    break;
                case "2.1":
                    // Set the State that we need to rescan again, because we go back to last window 
                    // (to show only the protocol supported bt devices).
                    ((IWizardViewModel)this).RefreshNeeded = true;
                    this.Step21Visible = false;
                    this.Step1Visible = true;
                    break;
                default:
                    break;
            }
            ValidateScreen();
        }
        /// <summary>
        /// Handles the click event of the Finish button inside the wizard window. The wizard window closes.
        /// </summary>
        /// <param name="step"></param>
        private void Finish(String step)
        {
            Boolean isValid = false;                      
            // An unknown step leaves isValid false. Only a passing validation publishes
            // CloseAddSourceWizard, with a null payload; otherwise the wizard stays open and shows
            // no message.
            switch (step)
            {
                case "1":                                        
                    isValid = ValidateStep1();
                    break;
                case "2.1":
                    isValid = ValidateStep21();
                    break;
                default:
                    break;
            }
            // Save the device if all inputs are correct.
            if (isValid)
            {
                // Close Wizard Window.
                this._ag.GetEvent<CloseAddSourceWizard>().Publish(null);
            }
        }
        /// <summary>
        /// The method <see cref="GotoProtocolSelection"/> shows the protocol selection step.
        /// </summary>
        private void GotoProtocolSelection()
        {
            this.Step1Visible = false;
            this.Step21Visible = true;
        }
        /// <summary>
        /// Validates the input of the active step and updates the state of the buttons.
        /// </summary>
        private void ValidateScreen()
        {                                               
            if (IsStopValidating) return;

            // InputIsValid is reset first, so it is true only when the active step's check passes.
            InputIsValid = false;

            if (Step1Visible)
            {
                // Check for selected device.
                if (this.Device != null)
                {                    
                    InputIsValid = true;
                }                
            }           

            // Both steps apply the same check, so having both flags true gives the same result as
            // either alone.
            if(Step21Visible)
            {
                // Check for selected device.
                if (this.Device != null)
                {
                    InputIsValid = true;
                }
            }

            // Update the userinterface.
            OnPropertyChanged(() => PreviousButtonEnabled);
            // All three button states are raised because they derive from InputIsValid, Device and
            // the step flags and have no setter of their own.
            OnPropertyChanged(() => NextButtonEnabled);
            OnPropertyChanged(() => FinishButtonEnabled);
        }
        /// <summary>
        /// Validate the screen depending on the step which is active.
        /// </summary>       
        /// <returns></returns>
        private bool ValidateStep1()
        {
            // Returns true exactly when a Device is selected; the catch turns any failure into
            // false.
            try
            {
                if (this.Device == null)
                {
                    return false;
                }                
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Validate the screen depending on the step which is active.
        /// </summary>       
        /// <returns></returns>
        private bool ValidateStep21()
        {
            // Like ValidateStep1: true only when a Device is selected, false otherwise or on any
            // exception.
            try
            {
                if (this.Device != null)
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        #endregion
    }
}
