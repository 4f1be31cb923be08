using Device.Base.BaseClasses;
using Device.Base.Classes;
using Device.Base.Events;
using Device.Base.Interfaces;
using Device.Base.Messages;
using Device.Base.Types;
using Device.Resources.Classes;
using Infragistics.Controls.Menus;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Device.Base.ViewModels
{
    public class DeviceViewModel : BaseDeviceViewModel, IDeviceViewModel, INavigationAware
    {
        # region members

        private IDevice _device;
        private ObservableCollection<TreeItem> _treeItems;
        private Visibility _communicationVisibility = Visibility.Collapsed;
        private Visibility _rtuVisibility = Visibility.Collapsed;
        private Visibility _tcpVisibility = Visibility.Collapsed;
        private Visibility _cableVisibility = Visibility.Collapsed;

        private XamDataTreeNode _selectedNode;
        private Visibility _measurementsVisibility;
        private Visibility _serviceVisibility = Visibility.Collapsed;
        private Visibility _displayVisibility = Visibility.Collapsed;

        private string _progressTask;
        private int _progressPercentage;
        private ObservableCollection<UploadItem> _selectedDevices;

        private bool _loading;
        private bool _validating;

        # endregion

        # region constructors

        public DeviceViewModel(
            IUnityContainer uc,
            IEventAggregator ag,
            IRegionManager rg) 
            : base(uc, ag, rg)
        {
            // Only the transfer commands are disabled without a device; the others check Device
            // when run.
            NewCommand = new DelegateCommand<IDevice>(New);
            DownloadCommand = new DelegateCommand(Download, () => Device != null);
            UploadCommand = new DelegateCommand(Upload, () => Device != null);
            UpdateCommunicationCommand = new DelegateCommand(UpdateCommunication, () => Device != null);

            AddUploadItemCommand = new DelegateCommand(AddUploadItem);
            DeleteUploadItemCommand = new DelegateCommand<UploadItem>(DeleteUploadItem);
            ShowUploadCommand = new DelegateCommand(ShowUpload);
            CloseUploadCommand = new DelegateCommand(CloseUpload);

            UpdatePasswordCommand = new DelegateCommand(UpdatePassword);
            FactoryResetCommand = new DelegateCommand(FactoryReset);
            ResetDemandCommand = new DelegateCommand(ResetDemand);
            MinResetCommand = new DelegateCommand(MinReset);
            MaxResetCommand = new DelegateCommand(MaxReset);
            ResetParameterCommand = new DelegateCommand(ResetParameter);
            EnergyDigitResetCommand = new DelegateCommand(EnergyDigitReset);
            ResetRunHoursCommand = new DelegateCommand(ResetRunHours);
            LoadHomeCommand = new DelegateCommand(LoadHome);
        }

        /// <summary>
        /// The tree is rebuilt on every navigation; Connection monitoring starts selected and every
        /// node starts collapsed.
        /// </summary>
        private void BuildTree()
        {
            ObservableCollection<TreeItem> tree = new ObservableCollection<TreeItem>();

            var connectionMonitoring = new TreeItem
            {
                Icon = new BitmapImage(new Uri("/Device.Resources;component/Resources/Images/ConnectionMonitoring.png", UriKind.Absolute)),
                Header = new ConnectionMonitoring(),
                ThisType = "ConnectionMonitoring",
                IsExpanded = false,
                IsSelected = true,
            };
            tree.Add(connectionMonitoring);

            var communication = new TreeItem
            {
                Icon = new BitmapImage(new Uri("/Device.Resources;component/Resources/Images/ConnectionMonitoring.png", UriKind.Absolute)),
                Header = new Communication(),
                ThisType = "Communication",
                IsExpanded = false,
                IsSelected = false,
            };
            tree.Add(communication);

            var measurement = new TreeItem
            {
                Icon = new BitmapImage(new Uri("/Device.Resources;component/Resources/Images/ConnectionMonitoring.png", UriKind.Absolute)),
                Header = new Measurement(),
                ThisType = "Measurement",
                IsExpanded = false,
                IsSelected = false,
            };
            tree.Add(measurement);

            var device = new TreeItem
            {
                Icon = new BitmapImage(new Uri("/Device.Resources;component/Resources/Images/ConnectionMonitoring.png", UriKind.Absolute)),
                Header = new Service(),
                ThisType = "Service",
                IsExpanded = false,
                IsSelected = false,
            };
            tree.Add(device);               

            TreeItems = tree;
        }

        private void New (IDevice device)
        {
            Device = device;
        }

        # endregion

        # region properties

        public IDevice Device
        {
            get { return _device; }
            set
            {
                if (_device != null)
                {
                    _device.CommunicationSetting.PropertyChanged -= CommunicationSettingChanged;
                }

                if (_device != null)
                {
                    _device.Profile.SettingDictionary.ItemChanged -= SettingChanged;
                }

                // Handlers are detached from the old device before the swap and attached to the
                // new one only when the value really changed, so one device never holds two
                // subscriptions from this view model.
                if (SetProperty(ref _device, value))
                {
                    if (_device != null)
                    {
                        _device.CommunicationSetting.PropertyChanged += CommunicationSettingChanged;
                    }

                    if (_device != null)
                    {
                        _device.Profile.SettingDictionary.ItemChanged += SettingChanged;
                    }

                    // Both commands test Device for null in their can-execute check, so they must
                    // be re-queried after every device change.
                    DownloadCommand.RaiseCanExecuteChanged();
                    UploadCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public ObservableCollection<TreeItem> TreeItems
        {
            get { return _treeItems; }
            private set { SetProperty(ref _treeItems, value); }
        }
        
        public bool CommunicationSettingsAreValid
        {
            get 
            {
                // Pending edits take priority over the saved communication settings, so validity
                // reflects what would be written next.
                CommunicationSettings settings = Device?.UnsavedCommunicationSetting ?? Device?.CommunicationSetting;

                // Only RTU, TCP and programming cable types can pass; any other device type always
                // yields false.
                if (Device.Type == DeviceType.RtuDevice)
                {
                    if (!string.IsNullOrWhiteSpace(settings.RtuPortName)
                        && settings.RtuBaudRate > 0
                        && settings.RtuUnitID > 0)
                    {
                        return true;
                    }
                }
                else if (Device.Type == DeviceType.TcpDevice)
                {
                    // TCP needs either a host name or an address, plus a positive port and unit
                    // id.
                    if ((!string.IsNullOrWhiteSpace(settings.TcpIpHostName)
                        || !string.IsNullOrWhiteSpace(settings.TcpIpAddress))
                        && settings.TcpPort > 0
                        && settings.TcpUnitID > 0)
                    {
                        return true;
                    }
                }
                else if (Device.Type == DeviceType.ProgrammingCable)
                {
                    // A programming cable needs only a port name; baud rate and unit id are not
                    // checked.
                    if (!string.IsNullOrWhiteSpace(settings.RtuPortName))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public XamDataTreeNode SelectedNode
        {
            get { return _selectedNode; }
            set
            {
                // Node selection maps the header text to one visible panel; each panel's setter
                // collapses the others.
                if (SetProperty(ref _selectedNode, value))
                {
                    // A cleared selection or a node without data leaves the current panel as is.
                    if (_selectedNode == null || _selectedNode.Data == null)
                    {
                        return;
                    }

                    TreeItem tree = _selectedNode.Data as TreeItem;

                    if (tree?.Header == null)
                    {
                        return;
                    }

                    switch (tree.Header.ToString().Trim())
                    {
                        case "Communication":
                            {
                                MeasurementsVisibility = Visibility.Visible;
                                return;
                            }
                        case "Measurement":
                            {
                                CommunicationVisibility = Visibility.Visible;
                                return;
                            }
                        case "ConnectionMonitoring":
                            {
                                ServiceVisibility = Visibility.Visible;
                                return;
                            }
                        case "Service":
                            {
                                DisplayVisibility = Visibility.Visible;
                                return;
                            }
                    }
                }
            }
        }

        public Visibility MeasurementsVisibility
        {
            get { return _measurementsVisibility; }
            set 
            { 
                // The four panel flags are mutually exclusive: making one visible collapses the
                // other three, and collapsing one changes no other.
                if (SetProperty(ref _measurementsVisibility, value))
                {
                    if (value == Visibility.Visible)
                    {
                        CommunicationVisibility = Visibility.Collapsed;
                        ServiceVisibility = Visibility.Collapsed;
                        DisplayVisibility = Visibility.Collapsed;
                    }
                }
            }
        }

        public Visibility CommunicationVisibility
        {
            get { return _communicationVisibility; }
            set
            {
                if (SetProperty(ref _communicationVisibility, value))
                {
                    if (value == Visibility.Visible)
                    {
                        MeasurementsVisibility = Visibility.Collapsed;
                        ServiceVisibility = Visibility.Collapsed;
                        DisplayVisibility = Visibility.Collapsed;

                        // The transport panel follows the device type; any type other than RTU or
                        // TCP shows the cable panel.
                        if (Device.Type == DeviceType.RtuDevice)
                        {
                            RtuVisibility = Visibility.Visible;
                            TcpVisibility = Visibility.Collapsed;
                            CableVisibility = Visibility.Collapsed;
                        }
                        else if (Device.Type == DeviceType.TcpDevice)
                        {
                            RtuVisibility = Visibility.Collapsed;
                            TcpVisibility = Visibility.Visible;
                            CableVisibility = Visibility.Collapsed;
                        }
                        else
                        {
                            RtuVisibility = Visibility.Collapsed;
                            TcpVisibility = Visibility.Collapsed;
                            CableVisibility = Visibility.Visible;
                        }
                    }
                }
            }
        }

        public Visibility RtuVisibility
        {
            get { return _rtuVisibility; }
            set { SetProperty(ref _rtuVisibility, value); }
        }

        public Visibility TcpVisibility
        {
            get { return _tcpVisibility; }
            set { SetProperty(ref _tcpVisibility, value); }
        }

        public Visibility CableVisibility
        {
            get { return _cableVisibility; }
            set { SetProperty(ref _cableVisibility, value); }
        }

        public Visibility ServiceVisibility
        {
            get { return _serviceVisibility; }
            set 
            { 
                if (SetProperty(ref _serviceVisibility, value))
                {
                    if (value == Visibility.Visible)
                    {
                        CommunicationVisibility = Visibility.Collapsed;
                        MeasurementsVisibility = Visibility.Collapsed;
                        DisplayVisibility = Visibility.Collapsed;
                    }
                }
            }
        }

        public Visibility DisplayVisibility
        {
            get { return _displayVisibility; }
            set
            {
                if (SetProperty(ref _displayVisibility, value))
                {
                    if (value == Visibility.Visible)
                    {
                        CommunicationVisibility = Visibility.Collapsed;
                        MeasurementsVisibility = Visibility.Collapsed;
                        ServiceVisibility = Visibility.Collapsed;
                    }
                }
            }
        }

        public string ProgressTask
        {
            get { return _progressTask; }
            private set { SetProperty(ref _progressTask, value); }
        }

        public int ProgressPercentage
        {
            get { return _progressPercentage; }
            private set { SetProperty(ref _progressPercentage, value); }
        }

        public ObservableCollection<UploadItem> SelectedDevices
        {
            get { return _selectedDevices; }
            private set { SetProperty(ref _selectedDevices, value); }
        }
        # endregion

        # region commands

        public DelegateCommand<IDevice> NewCommand { get; private set; }

        public DelegateCommand DownloadCommand { get; private set; }

        public DelegateCommand UploadCommand { get; private set; }

        public DelegateCommand UpdateCommunicationCommand { get; private set; }

        public DelegateCommand ShowUploadCommand { get; private set; }

        public DelegateCommand CloseUploadCommand { get; private set; }

        public DelegateCommand AddUploadItemCommand { get; private set; }

        public DelegateCommand<UploadItem> DeleteUploadItemCommand { get; private set; }

        public DelegateCommand UpdatePasswordCommand { get; private set; }

        public DelegateCommand FactoryResetCommand { get; private set; }

        public DelegateCommand ResetDemandCommand { get; private set; }

        public DelegateCommand MinResetCommand { get; private set; }

        public DelegateCommand MaxResetCommand { get; private set; }

        public DelegateCommand ResetParameterCommand { get; private set; }

        public DelegateCommand EnergyDigitResetCommand { get; private set; }

        public DelegateCommand ResetRunHoursCommand { get; private set; }

        public DelegateCommand LoadHomeCommand { get; private set; }

        # endregion

        # region private methods

        private async void Download()
        {
            try
            {
                if (Device != null)
                {
                    // The progress handlers are hooked to background monitoring before the
                    // progress view opens, so the first task name and percentage reach the view.
                    if (IsCommunicating == true && Device.BackgroundMonitoring != null)
                    {
                        Device.BackgroundMonitoring.PropertyChanged += OnTaskChanged;
                        Device.BackgroundMonitoring.ProgressChanged += OnProgressChanged;

                        OnShowProgressView(EventArgs.Empty);

                        // Set for the whole download so the many ItemChanged events it raises do
                        // not each trigger validation.
                        _loading = true;

                        string result = await Task.Run(() => DownloadSettings());

                        Thread.Sleep(10);

                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            _ag.ShowInformationMessageBox(AppResources.AppStrings.DownloadingMessage, result);
                            return;
                        }

                        // Validation runs once here, after all values have arrived.
                        Device.Validator.Validate(Device);

                        Device.BackgroundMonitoring.PropertyChanged -= OnTaskChanged;
                        Device.BackgroundMonitoring.ProgressChanged -= OnProgressChanged;

                        _loading = false;

                        OnHideProgressView(EventArgs.Empty);

                        // The multimaster register decides both flags together: 0 sets supported
                        // and enabled, 1 clears both, and any other value leaves them as they
                        // were.
                        int multiMasterMode = Convert.ToInt32(Device.Profile.SettingDictionary[Device.MultiMasterModeRegisterId].Value);

                        if (multiMasterMode == 0)
                        {
                            Device.IsMultimasterModeSupported = true;
                            Device.IsMultimasterModeEnabled = true;
                        }
                        else if (multiMasterMode == 1)
                        {
                            Device.IsMultimasterModeSupported = false;
                            Device.IsMultimasterModeEnabled = false;
                        }

                        ProgressTask = "";
                        ProgressPercentage = 0;

                        // For TCP devices on the file transfer channel, the downloaded registers
                        // are copied into the communication settings: 81 to address, 83 to
                        // gateway, 85 subnet mask, 87 port and 89 host name.
                        if (Device != null && Device.Type == DeviceType.TcpDevice && Device.ChannelType == RegisterIDs.FileTransferChannelType)
                        {
                            Device.CommunicationSetting.TcpIpAddress = Device.Profile.SettingDictionary[81].Value.ToString().Trim();
                            Device.CommunicationSetting.TcpIpGetWay = Device.Profile.SettingDictionary[83].Value.ToString().Trim();
                            Device.CommunicationSetting.TcpIpSubnetMask = Device.Profile.SettingDictionary[85].Value.ToString().Trim();
                            Device.CommunicationSetting.TcpPort = (int)Device.Profile.SettingDictionary[87].Value;
                            Device.CommunicationSetting.TcpIpHostName = Device.Profile.SettingDictionary[89].Value.ToString().Trim();
                        }
                    }
                    else
                    {
                        _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.AppStrings.NotConnectedMessage);
                    }
                }
            }
            catch (Exception error)
            {
                _ag.ShowErrorMessageBox(AppResources.AppStrings.DownloadingMessage, error);
            }
            finally
            {
                // The finally block closes the progress view on every path, including errors and
                // early returns.
                OnHideProgressView(EventArgs.Empty);
            }
        }

        private void ShowUpload()
        {
            // The list is created on first use and kept between openings so earlier entries stay
            // visible.
            if (SelectedDevices == null)
            {
                SelectedDevices = new ObservableCollection<UploadItem>();
            }

            OnShowUploadView(EventArgs.Empty);
        }

        private async void Upload()
        {
            try
            {
                if (Device != null)
                {
                    if (IsCommunicating == true)
                    {
                        if (Device.ProgrammingCable != null)
                        {
                            IsBackupRestore = true;

                            string result = await UploadSettingsAsync(Device, false);

                            if (!string.IsNullOrWhiteSpace(result))
                            {
                                _ag.ShowInformationMessageBox(AppResources.AppStrings.UploadingMessage, result);
                                return;
                            }

                            // The extra devices are written only after the connected device
                            // succeeded; an error from the source stops the run before any copy.
                            if (SelectedDevices != null && SelectedDevices.Any())
                            {
                                using (var uploadItemEnumerator = SelectedDevices.GetEnumerator())
                                {
                                    while (uploadItemEnumerator.MoveNext())
                                    {
                                        UploadItem uploadItem = uploadItemEnumerator.Current;
                                        IDevice extraDevice = CreateUploadDevice(Device, uploadItem.Hostname, uploadItem.ID);

                                        // One failed target does not stop the loop; its message is
                                        // kept on the item and its icon shows the failure while
                                        // the rest continue.
                                        result = await UploadSettingsAsync(extraDevice, true);

                                        if (string.IsNullOrWhiteSpace(result))
                                        {
                                            uploadItem.Icon = new BitmapImage(new Uri("/Device.Resources;component/Resources/Images/CheckPassIcon.png", UriKind.Absolute));
                                        }
                                        else
                                        {
                                            uploadItem.Result = result;

                                            uploadItem.Icon = new BitmapImage(new Uri("/Device.Resources;component/Resources/Images/CrossFailIcon.png", UriKind.Absolute));
                                        }
                                    }
                                }
                            }

                            // Reached after the source upload, even when some extra devices
                            // failed.
                            Device.Profile.Editable = false;
                        }
                    }
                    else
                    {
                        _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.AppStrings.NotConnectedMessage);
                    }
                }
            }
            catch (Exception error)
            {
                _ag.ShowErrorMessageBox(AppResources.AppStrings.UploadingMessage, error);
            }
            finally
            {
                IsBackupRestore = false;
            }
        }

        private void AddUploadItem()
        {
            // show message
            ShowInputBoxEvent showInputBoxEvent = _ag.GetEvent<ShowInputBoxEvent>();

            ShowInputBoxMessage showInputBoxMessage = new ShowInputBoxMessage(AddUploadItem_Callback);
            showInputBoxMessage.Input = "";

            if (Device.Type != DeviceType.RtuDevice)
            {
                showInputBoxMessage.Caption = string.Format(AppResources.AppStrings.HostnameIDFormat, Device.ChannelType);
            }
            else
            {
                showInputBoxMessage.Caption = string.Format(AppResources.AppStrings.AddressFormat, Device.ChannelType);
            }

            showInputBoxEvent.Publish(showInputBoxMessage);
        }

        private void AddUploadItem_Callback(string input)
        {
            string hostname = string.Empty;

            // The unit id defaults to 1 when the TCP input holds no colon-separated id.
            int id = 1;

            if (Device.Type == DeviceType.RtuDevice)
            {
                // RTU input must be a plain number, the unit id; anything else is dropped without
                // adding an item.
                if (!int.TryParse(input, out id))
                {
                    return;
                }
            }

            if (Device.Type == DeviceType.TcpDevice)
            {
                // TCP input is "host:id", for example "meter7:3" gives host meter7 and id 3; only
                // the first two colon parts are read.
                if (input.Contains(":"))
                {
                    string[] values = input.Split(new char[] { ':' });
                    hostname = values[0];

                    if (!int.TryParse(values[1], out id))
                    {
                        return;
                    }
                }
                else
                {
                    hostname = input;
                }
            }

            UploadItem uploadItem = new UploadItem
            {
                Icon = new BitmapImage(new Uri("/Device.Resources;component/Resources/Images/HyphenIcon.png", UriKind.Absolute)),
                Hostname = hostname,
                Port = Device.CommunicationSetting.TcpPort,
                ID = id,
                Result = "",
            };

            SelectedDevices.Add(uploadItem);
        }

        private async void UpdateCommunication()
        {
            try
            {
                if (Device != null)
                {
                    // Communication updates need both an open connection and a programming cable.
                    if (IsCommunicating == true && Device.ProgrammingCable != null)
                    {
                        Device.ProgrammingCable.PropertyChanged += OnTaskChanged;
                        Device.ProgrammingCable.ProgressChanged += OnProgressChanged;

                        OnShowProgressView(EventArgs.Empty);

                        string result = await Task.Run(() => UpdateCommunicationSettings());

                        Thread.Sleep(10);

                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            _ag.ShowInformationMessageBox(AppResources.AppStrings.UploadingMessage, result);
                            return;
                        }

                        Device.ProgrammingCable.PropertyChanged -= OnTaskChanged;
                        Device.ProgrammingCable.ProgressChanged -= OnProgressChanged;

                        OnHideProgressView(EventArgs.Empty);

                        ProgressTask = "";
                        ProgressPercentage = 0;
                    }
                    else
                    {
                        _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.AppStrings.NotConnectedMessage);
                    }
                }
            }
            catch (Exception error)
            {
                _ag.ShowErrorMessageBox(AppResources.AppStrings.UploadingMessage, error);
            }
            finally
            {
                OnHideProgressView(EventArgs.Empty);
            }
        }

        private void DeleteUploadItem(UploadItem uploadItem)
        {
            if (uploadItem != null)
            {
                SelectedDevices.Remove(uploadItem);
            }
        }

        /// <summary>
        /// Closing the upload view empties the target list and resets progress.
        /// </summary>
        private void CloseUpload()
        {
            SelectedDevices.Clear();

            OnHideUploadView(EventArgs.Empty);

            ProgressTask = "";
            ProgressPercentage = 0;
        }

        private IDevice CreateUploadDevice(IDevice source, string hostname, int id)
        {
            IDevice newInstance = source.Clone();

            if (newInstance == null)
            {
                return null;
            }

            // The clone keeps every setting of the source; only the host name and unit id
            // registers are overwritten for the target device.
            foreach (KeyValuePair<int, Setting> setting in newInstance.Profile.SettingDictionary)
            {
                if (setting.Value.RegisterId == Device.HostnameRegisterId)
                {
                    setting.Value.SetUnsaved(hostname);
                    // The new values stay unsaved but IsChanged is cleared on them right after
                    // SetUnsaved.
                    setting.Value.IsChanged = false;
                }

                if (setting.Value.RegisterId == Device.UnitIdRegisterId)
                {
                    setting.Value.SetUnsaved(id);
                    setting.Value.IsChanged = false;
                }
            }

            // The unsaved communication setting carries the target host and unit id, so the clone
            // is reached at the new address, not the source's.
            newInstance.UnsavedCommunicationSetting.TcpIpHostName = hostname;
            newInstance.UnsavedCommunicationSetting.TcpUnitID = id;

            return newInstance;
        }

        private async Task<string> UploadSettingsAsync(IDevice device, bool isExtraDevice)
        {
            // An empty result means success; any other text is the failure message.
            string result = "";

            try
            {
                device.ProgrammingCable.PropertyChanged += OnTaskChanged;
                device.ProgrammingCable.ProgressChanged += OnProgressChanged;

                // The extension call runs on a worker thread so the window stays responsive while
                // progress events update the bound properties.
                result = await Task.Run(() => IDeviceExtentions.UploadSettingsAsync(device, isExtraDevice));

                Thread.Sleep(10);

                device.ProgrammingCable.PropertyChanged -= OnTaskChanged;
                device.ProgrammingCable.ProgressChanged -= OnProgressChanged;
            }
            catch (Exception error)
            {
                // Exceptions are turned into the returned message, so callers treat a thrown error
                // and a reported error alike.
                return error.Message;
            }

            return result;
        }

        private void UpdatePassword()
        {
            try
            {
                IsBackupRestore = true;

                if (Device != null && Device.ProgrammingCable != null)
                {
                    // IsBackupRestore is cleared in the continuation, once the password task has
                    // finished, not when this method returns.
                    Task.Factory.StartNew(UpdateDevicePassword).ContinueWith((x) => { IsBackupRestore = false; });
                }
            }
            catch (Exception error)
            {
                _ag.ShowErrorMessageBox(AppResources.ClassStrings.PasswordMessageFLFormat, error);
            }
        }

        private void FactoryReset()
        {
            // A register id of 0 means this device type has no such command, so the user is told
            // instead of writing.
            if (Device.FactoryResetRegisterId == 0)
            {
                _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.ClassStrings.NoRegisterIdFormat);
                return;
            }

            Reset(Device.FactoryResetRegisterId);
        }

        private void ResetDemand()
        {
            if (Device.DemandResetRegisterId == 0)
            {
                _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.ClassStrings.NoRegisterIdFormat);
                return;
            }

            Reset(Device.DemandResetRegisterId);
        }

        private void MinReset()
        {
            if (Device.MinResetRegisterId == 0)
            {
                _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.ClassStrings.NoRegisterIdFormat);
                return;
            }

            Reset(Device.MinResetRegisterId);
        }

        private void MaxReset()
        {
            if (Device.MaxResetRegisterId == 0)
            {
                _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.ClassStrings.NoRegisterIdFormat);
                return;
            }

            Reset(Device.MaxResetRegisterId);
        }

        private void ResetParameter()
        {
            if (Device.ParaResetRegisterId == 0)
            {
                _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.ClassStrings.NoRegisterIdFormat);
                return;
            }

            Reset(Device.ParaResetRegisterId);
        }

        private void EnergyDigitReset()
        {
            if (Device.DigitResetRegisterId == 0)
            {
                _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.ClassStrings.NoRegisterIdFormat);
                return;
            }

            Reset(Device.DigitResetRegisterId);
        }


        private void ResetRunHours()
        {
            if (Device.AlarmResetRegisterId == 0)
            {
                _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.ClassStrings.NoRegisterIdFormat);
                return;
            }

            Reset(Device.AlarmResetRegisterId);
        }

        /// <summary>
        /// Every reset writes the setting stored under the given register id; the connection is
        /// checked inside the task, at the moment of writing.
        /// </summary>
        private void Reset(int registerId)
        {
            try
            {
                // The write runs on a worker thread; any error it reports is shown as a message
                // box from there.
                Task.Factory.StartNew(() =>
                {
                    if (!IsCommunicating || Device.ProgrammingCable == null)
                    {
                        _ag.ShowInformationMessageBox(AppResources.AppStrings.RegisterIDMessage, AppResources.AppStrings.NotConnectedMessage);
                        return;
                    }

                    Setting setting = Device.Profile.SettingDictionary[registerId];
                    string result = IDeviceExtentions.WriteAsync(Device, setting);

                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        _ag.ShowErrorMessageBox(AppResources.AppStrings.RegisterIDMessage, result);
                    }
                }).ContinueWith((x) => { IsBackupRestore = false; });
            }
            catch (Exception error)
            {
                _ag.ShowErrorMessageBox(AppResources.AppStrings.RegisterIDMessage, error);
            }
        }

        private void LoadHome()
        {
            _rg.NavigateIfNotCurrent(AppResources.AppStrings.HomeTitle, "Home");
        }

        # endregion

        # region validation methods

        private string DownloadSettings()
        {
            return IDeviceExtentions.DownloadSettingsAsync(Device);
        }


        private string UpdateCommunicationSettings()
        {
            return IDeviceExtentions.UpdateCommunicationAsync(Device);
        }

        private void UpdateDevicePassword()
        {
            string result = BackupRestore.UpdatePassword(Device);

            if (!string.IsNullOrWhiteSpace(result))
            {
                _ag.ShowInformationMessageBox(AppResources.AppStrings.UpdatingMessage, result);
            }
        }


        private void CommunicationSettingChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Device != null)
            {
                if (Device.Type == DeviceType.RtuDevice)
                {
                    if (e.PropertyName == "RtuBaudRate"
                        || e.PropertyName == "RtuDataBits"
                        || e.PropertyName == "RtuPairity")
                    {
                        // Channel types listed as 16-bit take the baud rate value in 16-bit form;
                        // all others use the 32-bit form.
                        if (RegisterIDs.UintType16ChannelType.Contains(Device.ChannelType))
                        {
                            Device.Profile.SettingDictionary[Device.BaudrateRegisterId].SetUnsaved(Device.CommunicationSetting.RtuBaudRateValue16(4));
                        }
                        else
                        {
                            Device.Profile.SettingDictionary[Device.BaudrateRegisterId].SetUnsaved(Device.CommunicationSetting.RtuBaudRateValue32(4));
                        }
                    }
                }
            }

            // A profile switch re-queues the TCP unit id into the unit id register, but only when
            // the dictionary has that key.
            if (e.PropertyName == "ActiveProfileId")
            {
                if (Device != null && Device.Profile != null && Device.Profile.SettingDictionary != null)
                {
                    if (Device.Profile.SettingDictionary.ContainsKey(Device.UnitIdRegisterId))
                    {
                        Device.Profile.SettingDictionary[Device.UnitIdRegisterId].SetUnsaved(Device.CommunicationSetting.TcpUnitID);
                    }
                }
            }

            if (Device != null)
            {
                if (Device.Type == DeviceType.TcpDevice)
                {
                    if (Device.ChannelType == RegisterIDs.FileTransferChannelType)
                    {
                        if (e.PropertyName == "TcpIpAddress")
                        {
                            Device.Profile.SettingDictionary[81].SetUnsaved(Device.CommunicationSetting.TcpIpAddress);
                        }
                        if (e.PropertyName == "TcpIpHostName")
                        {
                            Device.Profile.SettingDictionary[89].SetUnsaved(Device.CommunicationSetting.TcpIpHostName);
                        }
                        if (e.PropertyName == "TcpIpGetWay")
                        {
                            Device.Profile.SettingDictionary[83].SetUnsaved(Device.CommunicationSetting.TcpIpGetWay);
                        }
                        if (e.PropertyName == "TcpIpSubnetMask")
                        {
                            Device.Profile.SettingDictionary[85].SetUnsaved(Device.CommunicationSetting.TcpIpSubnetMask);
                        }
                        if (e.PropertyName == "TcpPort")
                        {
                            Device.Profile.SettingDictionary[87].SetUnsaved(Device.CommunicationSetting.TcpPort);
                        }
                    }
                }
            }
        }

        private void SettingChanged(object sender, PropertyChangedEventArgs e)
        {
            // The flags stop this handler from re-validating while a download fills the
            // dictionary, and from re-entering itself when Validate changes settings and raises
            // ItemChanged again.
            if (_loading == false && _validating == false)
            {
                _validating = true;
                Device.Validator.Validate(Device);
                _validating = false;
            }
        }

        # endregion

        # region event handler

        /// <summary>
        /// The task text shown is the property name raised by the running operation.
        /// </summary>
        private void OnTaskChanged(object sender, PropertyChangedEventArgs args)
        {
            ProgressTask = args.PropertyName;
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs args)
        {
            ProgressPercentage = args.ProgressPercentage;
        }

        # endregion

        # region events

        public event EventHandler ShowProgressView;

        /// <summary>
        /// Progress is reset before the view opens so it never shows values from the previous run.
        /// </summary>
        protected virtual void OnShowProgressView(EventArgs e)
        {
            ProgressTask = "";
            ProgressPercentage = 0;

            EventHandler handler = ShowProgressView;
            handler?.Invoke(this, e);
        }

        public event EventHandler HideProgressView;

        protected virtual void OnHideProgressView(EventArgs e)
        {
            EventHandler handler = HideProgressView;
            handler?.Invoke(this, e);
        }

        public event EventHandler ShowUploadView;

        protected virtual void OnShowUploadView(EventArgs e)
        {
            ProgressTask = "";
            ProgressPercentage = 0;

            EventHandler handler = ShowUploadView;
            handler?.Invoke(this, e);
        }

        public event EventHandler HideUploadView;

        protected virtual void OnHideUploadView(EventArgs e)
        {
            EventHandler handler = HideUploadView;
            handler?.Invoke(this, e);
        }

        # endregion

        #region INavigationAware

        /// <summary>
        /// The tree is built only on navigation, so TreeItems is null until the view has been
        /// navigated to.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            BuildTree();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // One instance serves every navigation request to this view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Setting Device to null detaches its event handlers; the tree is dropped and rebuilt
            // on return.
            Device = null;
            TreeItems = null;
        }

        #endregion  
    }
}
