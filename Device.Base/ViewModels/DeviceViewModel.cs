/*
 * Backs a device settings screen. It holds one IDevice, reads its configuration from the device
 * and writes it back, both to that device and to a list of extra targets that each get a copy
 * addressed by host name and unit id. A navigation tree of four tagged items decides which of four
 * mutually exclusive panels is visible. Inside the communication panel, the device type picks the
 * RTU, TCP or cable sub-panel. Reads, writes, password updates and register resets run on worker
 * threads, and reader and writer progress events flow into ProgressTask and ProgressPercentage
 * while plain events tell the view to show or hide its progress and upload views. While a device
 * is set, edits to its current communication settings are mirrored into configuration registers,
 * and any setting change re-runs the device validator unless a download or a validation is already
 * running.
 */
using Device.Base.BaseClasses;
using Device.Base.Classes;
using Device.Base.Events;
using Device.Base.Extensions;
using Device.Base.Helpers;
using Device.Base.Interfaces;
using Device.Base.Messages;
using Device.Base.Types;
using Device.Resources.Classes;
using Device.Resources.Resources;
using Infragistics.Controls.Menus;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Unity;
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
    /// <summary>
    /// Navigation keeps one instance in use: IsNavigationTarget accepts every request,
    /// OnNavigatedTo rebuilds the tree and OnNavigatedFrom releases the device, so the same view
    /// model can be shown again with another device through NewCommand.
    /// </summary>
    public class DeviceViewModel : BaseDeviceViewModel, IDeviceViewModel, INavigationAware
    {
        # region members

        /// <summary>
        /// The device being edited. It is only changed through the Device setter, which moves the
        /// event subscriptions along with it.
        /// </summary>
        private IDevice _device;
        private ObservableCollection<TreeItem> _treeItems;
        private Visibility _communicationVisibility = Visibility.Collapsed;
        /// <summary>
        /// These three start collapsed. Showing the communication panel makes exactly one of RTU,
        /// TCP and cable visible.
        /// </summary>
        private Visibility _rtuVisibility = Visibility.Collapsed;
        private Visibility _tcpVisibility = Visibility.Collapsed;
        private Visibility _cableVisibility = Visibility.Collapsed;

        private XamDataTreeNode _selectedNode;
        /// <summary>
        /// This field has no initializer, so it starts as Visibility.Visible, the enum's default
        /// value. The other three panel fields start collapsed.
        /// </summary>
        private Visibility _measurementsVisibility;
        private Visibility _serviceVisibility = Visibility.Collapsed;
        private Visibility _displayVisibility = Visibility.Collapsed;

        /// <summary>
        /// Set from reader and writer progress events, and reset to empty and zero whenever a
        /// progress or upload view opens.
        /// </summary>
        private string _progressTask;
        private int _progressPercentage;
        /// <summary>
        /// The extra upload targets. The list is null until ShowUpload first runs, and
        /// AddUploadItem_Callback, DeleteUploadItem and CloseUpload expect it to exist.
        /// </summary>
        private ObservableCollection<UploadItem> _selectedDevices;

        /// <summary>
        /// True from just before a download's read until it ends, and the finally block clears it
        /// on every path. While it is set, SettingChanged skips validation for settings changed by
        /// the read.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Set around the validator call in SettingChanged, so setting changes made by the
        /// validator itself don't start a nested validation.
        /// </summary>
        private bool _validating;

        # endregion

        # region constructors

        /// <summary>
        /// Only Download, Upload and UpdateCommunication have a CanExecute check, and they are
        /// enabled while Device is set. The other commands check the device inside their own
        /// methods.
        /// </summary>
        public DeviceViewModel(
            IUnityContainer uc,
            IEventAggregator ag,
            IRegionManager rg) 
            : base(uc, ag, rg)
        {
            NewCommand = new DelegateCommand<IDevice>(New);
            DownloadCommand = new DelegateCommand(Download, () => Device != null);
            UploadCommand = new DelegateCommand(Upload, () => Device != null);
            UpdateCommunicationCommand = new DelegateCommand(UpdateCommunication, () => Device != null);

            // The upload list commands work on SelectedDevices, which ShowUpload creates.
            AddUploadItemCommand = new DelegateCommand(AddUploadItem);
            DeleteUploadItemCommand = new DelegateCommand<UploadItem>(DeleteUploadItem);
            ShowUploadCommand = new DelegateCommand(ShowUpload);
            CloseUploadCommand = new DelegateCommand(CloseUpload);

            UpdatePasswordCommand = new DelegateCommand(UpdatePassword);
            // Each reset command checks Device and its own register number before anything is
            // written.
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
        /// Builds a fresh collection on each call from OnNavigatedTo, so expansion and selection
        /// start over on every visit. The Tag strings must match the cases in SelectedNode exactly
        /// after trimming; a tag added here without a matching case opens no panel. Only the first
        /// item starts selected.
        /// </summary>
        private void BuildTree()
        {
            ObservableCollection<TreeItem> tree = new ObservableCollection<TreeItem>();

            // Tagged ConnectionMonitoring but labelled with the display group, so SelectedNode
            // maps it to DisplayVisibility.
            var connectionMonitoring = new TreeItem
            {
                Icon = new BitmapImage(new Uri("pack://application:,,,/Device.Resources;component/Resources/Images/ConnectionMonitoring.png", UriKind.Absolute)),
                Label = DeviceStrings.SettingsGroupDisplay,
                Tag = "ConnectionMonitoring",
                IsExpanded = false,
                IsSelected = true,
            };
            tree.Add(connectionMonitoring);

            var communication = new TreeItem
            {
                Icon = new BitmapImage(new Uri("pack://application:,,,/Device.Resources;component/Resources/Images/ConnectionMonitoring.png", UriKind.Absolute)),
                Label = DeviceStrings.SettingsGroupCommunication,
                Tag = "Communication",
                IsExpanded = false,
                IsSelected = false,
            };
            tree.Add(communication);

            var measurement = new TreeItem
            {
                Icon = new BitmapImage(new Uri("pack://application:,,,/Device.Resources;component/Resources/Images/ConnectionMonitoring.png", UriKind.Absolute)),
                Label = DeviceStrings.SettingsGroupMeasurements,
                Tag = "Measurement",
                IsExpanded = false,
                IsSelected = false,
            };
            tree.Add(measurement);

            // The variable is named device, but the item is tagged Service and opens the service
            // panel.
            var device = new TreeItem
            {
                Icon = new BitmapImage(new Uri("pack://application:,,,/Device.Resources;component/Resources/Images/ConnectionMonitoring.png", UriKind.Absolute)),
                Label = DeviceStrings.SettingsGroupService,
                Tag = "Service",
                IsExpanded = false,
                IsSelected = false,
            };
            tree.Add(device);               

            // Assigned only once the collection is complete, so the view gets a single change
            // notification for the whole tree.
            TreeItems = tree;
        }

        /// <summary>
        /// Target of NewCommand. The Device setter does the rewiring and the command refresh.
        /// </summary>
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
                // The same device again keeps its handlers.
                if (Equals(_device, value)) return;

                // Handlers come off the outgoing device first. Both handlers always act on the
                // current Device, so events from an old device must no longer reach them.
                if (_device != null)
                {
                    _device.CurCommunicationSettings.PropertyChanged -= CommunicationSettingChanged;
                }

                if (_device != null)
                {
                    _device.Configuration.Settings.ItemChanged -= SettingChanged;
                }

                // The new device's handlers are attached only after it is stored, because both
                // handlers read Device rather than the sender.
                if (SetProperty(ref _device, value))
                {
                    if (_device != null)
                    {
                        _device.CurCommunicationSettings.PropertyChanged += CommunicationSettingChanged;
                    }

                    if (_device != null)
                    {
                        _device.Configuration.Settings.ItemChanged += SettingChanged;
                    }

                    // Re-queries the two CanExecute checks that depend on Device being non-null.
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
                // For RTU, TCP and cable devices this must be non-null, because the checks below
                // read it without a null test.
                CommunicationSettings settings = Device?.NewCommunicationSettings ?? Device?.CurCommunicationSettings;

                if (Device?.DeviceType == DeviceType.RtuDevice)
                {
                    if (!string.IsNullOrWhiteSpace(settings.PortName)
                        && settings.Baudrate > 0
                        && settings.SlaveId > 0)
                    {
                        return true;
                    }
                }
                else if (Device?.DeviceType == DeviceType.TcpDevice)
                {
                    if ((!string.IsNullOrWhiteSpace(settings.Hostname)
                        || !string.IsNullOrWhiteSpace(settings.IpAddress))
                        && settings.PortNumber > 0
                        && settings.SlaveId > 0)
                    {
                        return true;
                    }
                }
                else if (Device?.DeviceType == DeviceType.ProgrammingCable)
                {
                    if (!string.IsNullOrWhiteSpace(settings.PortName))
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
                // Node selection maps the node's tag to one visible panel; each panel's setter
                // collapses the others.
                if (SetProperty(ref _selectedNode, value))
                {
                    // A cleared selection, or a node without data, leaves the panels as they are.
                    if (_selectedNode == null || _selectedNode.Data == null)
                    {
                        return;
                    }

                    TreeItem item = _selectedNode.Data as TreeItem;

                    if (item?.Tag == null)
                    {
                        return;
                    }

                    // Tags are compared after ToString and Trim. An unknown tag changes no panel.
                    switch (item.Tag.ToString().Trim())
                    {
                        case "Communication":
                            {
                                CommunicationVisibility = Visibility.Visible;
                                return;
                            }
                        case "Measurement":
                            {
                                MeasurementsVisibility = Visibility.Visible;
                                return;
                            }
                        case "ConnectionMonitoring":
                            {
                                DisplayVisibility = Visibility.Visible;
                                return;
                            }
                        case "Service":
                            {
                                ServiceVisibility = Visibility.Visible;
                                return;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Making a panel visible collapses the other three, while collapsing it changes nothing
        /// else. The nested setters don't loop back, because they only act when set to Visible.
        /// </summary>
        public Visibility MeasurementsVisibility
        {
            get { return _measurementsVisibility; }
            set 
            { 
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

                        // Device must be set whenever this panel is made visible, since DeviceType
                        // is read without a null check. Any type other than RTU and TCP, such as
                        // the programming cable, gets the cable panel.
                        if (Device.DeviceType == DeviceType.RtuDevice)
                        {
                            RtuVisibility = Visibility.Visible;
                            TcpVisibility = Visibility.Collapsed;
                            CableVisibility = Visibility.Collapsed;
                        }
                        else if (Device.DeviceType == DeviceType.TcpDevice)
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

        /// <summary>
        /// The panel of the ConnectionMonitoring tree item, following the same exclusion rule as
        /// the other three.
        /// </summary>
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

        /// <summary>
        /// Only progress events and the show and close paths set this, through the private setter.
        /// </summary>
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

        /// <summary>
        /// Takes the device as its command parameter and makes it current.
        /// </summary>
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

        /// <summary>
        /// Reads all settings from the device on a worker thread behind the progress view, then
        /// validates them. For TCP devices it also copies the network registers into the
        /// communication settings. A failed connection check, an error text from the read and an
        /// exception each end in a message, and the finally block undoes the setup on every path.
        /// </summary>
        private async void Download()
        {
            try
            {
                if (Device != null)
                {
                    // The progress handlers are hooked to the settings reader before the
                    // progress view opens, so the first task name and percentage reach the view.
                    if (CommunicationSettingsAreValid == true && Device.SettingsReader != null)
                    {
                        Device.SettingsReader.TaskChanged += OnTaskChanged;
                        Device.SettingsReader.ProgressChanged += OnProgressChanged;

                        OnShowProgressView(EventArgs.Empty);

                        // Set before the read so that setting changes raised during it skip the
                        // validator in SettingChanged.
                        _loading = true;

                        // The read returns an error text, which is empty on success. An exception
                        // thrown inside it surfaces here through await and lands in the catch.
                        string result = await Task.Run(() => DownloadSettings());

                        Thread.Sleep(10);

                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            _ag.BasicNotificationMessage(DeviceStrings.messageTitleLoadingData, result);
                            return;
                        }

                        // Validated once for the whole download, while _loading still blocks
                        // per-setting validation in SettingChanged.
                        Device.Validator.Validate(Device);

                        // Cleared before the TCP copy below, so any setting changes from here on
                        // reach the validator again.
                        _loading = false;

                        OnHideProgressView(EventArgs.Empty);

                        ProgressTask = "";
                        ProgressPercentage = 0;

                        // For TCP devices, the downloaded registers are copied into the communication
                        // settings: 81 to address, 83 to gateway, 85 subnet mask, 87 port and 89
                        // host name. The Update group then starts from what the meter holds.
                        if (Device != null && Device.DeviceType == DeviceType.TcpDevice)
                        {
                            // When these properties raise PropertyChanged,
                            // CommunicationSettingChanged writes each trimmed value back into the
                            // same register.
                            Device.CurCommunicationSettings.IpAddress = Device.Configuration.Settings[81].Value.ToString().Trim();
                            Device.CurCommunicationSettings.Gateway = Device.Configuration.Settings[83].Value.ToString().Trim();
                            Device.CurCommunicationSettings.Subnet = Device.Configuration.Settings[85].Value.ToString().Trim();
                            // Convert.ToInt32 throws on a value that isn't numeric, and the catch
                            // then reports it under the loading title.
                            Device.CurCommunicationSettings.PortNumber = Convert.ToInt32(Device.Configuration.Settings[87].Value);
                            Device.CurCommunicationSettings.Hostname = Device.Configuration.Settings[89].Value.ToString().Trim();
                            // The clone makes the pending settings start equal to the current
                            // ones. CommunicationSettingsAreValid prefers the pending settings, so
                            // it checks these values from now on.
                            Device.NewCommunicationSettings = (CommunicationSettings)Device.CurCommunicationSettings.Clone();
                        }
                    }
                    else
                    {
                        _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.errorCouldNotConnectToDevice);
                    }
                }
            }
            catch (Exception error)
            {
                _ag.DisplayOperationResult(DeviceStrings.messageTitleLoadingData, error);
            }
            finally
            {
                // The finally block ends the loading state, detaches the progress handlers and
                // closes the progress view on every path, including errors and early returns.
                _loading = false;
                // Device is tested again here, because it can change while the read is awaited.
                if (Device?.SettingsReader != null)
                {
                    Device.SettingsReader.TaskChanged -= OnTaskChanged;
                    Device.SettingsReader.ProgressChanged -= OnProgressChanged;
                }
                OnHideProgressView(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates the upload list on first use and keeps it between openings. Only CloseUpload and
        /// DeleteUploadItem remove items.
        /// </summary>
        private void ShowUpload()
        {
            if (SelectedDevices == null)
            {
                SelectedDevices = new ObservableCollection<UploadItem>();
            }

            OnShowUploadView(EventArgs.Empty);
        }

        /// <summary>
        /// Writes the current device first. Only if that succeeds are the extra targets written,
        /// one after another, each as a copy of Device addressed by its host name and id. IsBusy
        /// covers the whole run and is cleared in finally. No progress view is opened here, but
        /// writer progress still updates ProgressTask and ProgressPercentage.
        /// </summary>
        private async void Upload()
        {
            try
            {
                if (Device != null)
                {
                    if (CommunicationSettingsAreValid == true)
                    {
                        if (Device.SettingsWriter != null)
                        {
                            IsBusy = true;

                            // false marks the main device; the extra copies pass true to
                            // WriteSettings.
                            string result = await UploadSettingsAsync(Device, false);

                            if (!string.IsNullOrWhiteSpace(result))
                            {
                                _ag.BasicNotificationMessage(DeviceStrings.messageTitleSavingData, result);
                                // A failure on the main device stops the run before any extra
                                // target is tried.
                                return;
                            }

                            if (SelectedDevices != null && SelectedDevices.Any())
                            {
                                foreach (UploadItem uploadItem in SelectedDevices)
                                {
                                    // If CreateCopy returns null, UploadSettingsAsync catches the
                                    // resulting exception and returns its message, so this item is
                                    // marked as failed.
                                    IDevice extraDevice = CreateUploadDevice(Device, uploadItem.Hostname, uploadItem.ID);

                                    // Each target is awaited before the next one starts. A failure
                                    // on one target doesn't stop the rest.
                                    result = await UploadSettingsAsync(extraDevice, true);

                                    BitmapImage icon;
                                    if (string.IsNullOrWhiteSpace(result))
                                    {
                                        icon = new BitmapImage(new Uri("pack://application:,,,/Device.Resources;component/Resources/Images/CheckPassIcon.png", UriKind.Absolute));
                                    }
                                    else
                                    {
                                        // Result is only written on failure. Otherwise it keeps
                                        // the value it already had, which is empty for a newly
                                        // added item.
                                        uploadItem.Result = result;

                                        icon = new BitmapImage(new Uri("pack://application:,,,/Device.Resources;component/Resources/Images/CrossFailIcon.png", UriKind.Absolute));
                                    }

                                    // Frozen, so the view can show an icon made on a worker thread.
                                    icon.Freeze();
                                    uploadItem.Icon = icon;
                                }
                            }
                        }
                    }
                    else
                    {
                        _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.errorCouldNotConnectToDevice);
                    }
                }
            }
            catch (Exception error)
            {
                _ag.DisplayOperationResult(DeviceStrings.messageTitleSavingData, error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Asks for the target through a published ShowInputBoxEvent, and the answer arrives later
        /// in AddUploadItem_Callback. Non-RTU devices are asked for a host name and RTU devices for
        /// a slave id.
        /// </summary>
        private void AddUploadItem()
        {
            if (Device == null) return;

            // show message
            ShowInputBoxEvent showInputBoxEvent = _ag.GetEvent<ShowInputBoxEvent>();

            ShowInputBoxMessage showInputBoxMessage = new ShowInputBoxMessage(AddUploadItem_Callback);
            showInputBoxMessage.DefaultText = "";

            if (Device.DeviceType != DeviceType.RtuDevice)
            {
                showInputBoxMessage.Message = DeviceStrings.messageEnterHostname;
            }
            else
            {
                showInputBoxMessage.Message = DeviceStrings.messageEnterSlaveId;
            }

            showInputBoxEvent.Publish(showInputBoxMessage);
        }

        /// <summary>
        /// Parses the answer by device type. RTU input must be an integer id: "7" gives id 7 and an
        /// empty host. TCP input is a host name with an optional ":id": "host:5" gives host "host"
        /// and id 5, while "host" alone keeps id 1. Any other device type adds an item with an
        /// empty host and id 1. An id that doesn't parse drops the input without a message.
        /// </summary>
        private void AddUploadItem_Callback(string input)
        {
            string hostname = string.Empty;

            int id = 1;

            if (Device.DeviceType == DeviceType.RtuDevice)
            {
                if (!int.TryParse(input, out id))
                {
                    return;
                }
            }

            if (Device.DeviceType == DeviceType.TcpDevice)
            {
                if (input.Contains(":"))
                {
                    // Only the second part is parsed: "a:2:3" gives host "a" and id 2.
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

            // The hyphen icon marks an item not yet uploaded, and Upload replaces it with a pass
            // or fail icon. Every item takes its port from the current device's settings.
            UploadItem uploadItem = new UploadItem
            {
                Icon = new BitmapImage(new Uri("pack://application:,,,/Device.Resources;component/Resources/Images/HyphenIcon.png", UriKind.Absolute)),
                Hostname = hostname,
                Port = Device.CurCommunicationSettings.PortNumber,
                ID = id,
                Result = "",
            };

            // Needs SelectedDevices, which ShowUpload creates.
            SelectedDevices.Add(uploadItem);
        }

        /// <summary>
        /// Writes only the communication settings through the settings writer on a worker thread,
        /// behind the progress view. It handles errors and cleans up like Download, but sets no
        /// _loading flag and runs no validation.
        /// </summary>
        private async void UpdateCommunication()
        {
            try
            {
                if (Device != null)
                {
                    // Communication updates need valid communication settings and a settings writer.
                    if (CommunicationSettingsAreValid == true && Device.SettingsWriter != null)
                    {
                        Device.SettingsWriter.TaskChanged += OnTaskChanged;
                        Device.SettingsWriter.ProgressChanged += OnProgressChanged;

                        OnShowProgressView(EventArgs.Empty);

                        string result = await Task.Run(() => UpdateCommunicationSettings());

                        Thread.Sleep(10);

                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            _ag.BasicNotificationMessage(DeviceStrings.messageTitleSavingData, result);
                            return;
                        }

                        OnHideProgressView(EventArgs.Empty);

                        ProgressTask = "";
                        ProgressPercentage = 0;
                    }
                    else
                    {
                        _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.errorCouldNotConnectToDevice);
                    }
                }
            }
            catch (Exception error)
            {
                _ag.DisplayOperationResult(DeviceStrings.messageTitleSavingData, error);
            }
            finally
            {
                // The progress handlers are detached on every path, errors and early returns too.
                if (Device?.SettingsWriter != null)
                {
                    Device.SettingsWriter.TaskChanged -= OnTaskChanged;
                    Device.SettingsWriter.ProgressChanged -= OnProgressChanged;
                }
                OnHideProgressView(EventArgs.Empty);
            }
        }

        /// <summary>
        /// A null item is ignored, and an item that isn't in the list leaves the list unchanged.
        /// </summary>
        private void DeleteUploadItem(UploadItem uploadItem)
        {
            if (uploadItem != null)
            {
                SelectedDevices.Remove(uploadItem);
            }
        }

        /// <summary>
        /// Clears the list in place, so bindings keep the same collection. ShowUpload must have run
        /// first.
        /// </summary>
        private void CloseUpload()
        {
            SelectedDevices.Clear();

            OnHideUploadView(EventArgs.Empty);

            ProgressTask = "";
            ProgressPercentage = 0;
        }

        /// <summary>
        /// Makes a copy of source for one extra upload target. Register 89 gets the host name and
        /// the slave id register gets the id, both marked clean. The pending communication settings
        /// are then pointed at the same host and id. Returns null when the source can't be copied.
        /// </summary>
        private IDevice CreateUploadDevice(IDevice source, string hostname, int id)
        {
            IDevice newInstance = source.CreateCopy();

            if (newInstance == null)
            {
                return null;
            }

            foreach (KeyValuePair<int, Setting> setting in newInstance.Configuration.Settings)
            {
                if (setting.Value.Id == 89)
                {
                    setting.Value.Value = hostname;
                    // The new values are set but IsDirty is cleared on them right after.
                    setting.Value.IsDirty = false;
                }

                // The register number is taken from the current Device, which is the source when
                // Upload calls this.
                if (setting.Value.Id == Device.SlaveIdRegister)
                {
                    setting.Value.Value = id;
                    setting.Value.IsDirty = false;
                }
            }

            // The new communication settings carry the target host and unit id, so the clone is
            // reached at the new address, not the source's; the source's IP address would be
            // preferred to the host name, so it is cleared. Before any read or update there are
            // no new settings yet: they start from the current ones.
            newInstance.NewCommunicationSettings = newInstance.NewCommunicationSettings ?? (CommunicationSettings)newInstance.CurCommunicationSettings.Clone();
            newInstance.NewCommunicationSettings.IpAddress = null;
            newInstance.NewCommunicationSettings.Hostname = hostname;
            newInstance.NewCommunicationSettings.SlaveId = id;

            return newInstance;
        }

        /// <summary>
        /// Returns the writer's error text (empty on success) or the message of any exception, so
        /// callers only ever test a string. The handlers attach to the given device's writer, so
        /// the progress of extra copies also reaches ProgressTask and ProgressPercentage.
        /// </summary>
        private async Task<string> UploadSettingsAsync(IDevice device, bool isExtraDevice)
        {
            string result = "";

            try
            {
                device.SettingsWriter.TaskChanged += OnTaskChanged;
                device.SettingsWriter.ProgressChanged += OnProgressChanged;

                // The write runs on a worker thread so the window stays responsive while
                // progress events update the bound properties.
                result = await Task.Run(() => device.WriteSettings(isExtraDevice));

                Thread.Sleep(10);
            }
            catch (Exception error)
            {
                return error.Message;
            }
            finally
            {
                // The progress handlers are detached whether the write returns or throws.
                if (device?.SettingsWriter != null)
                {
                    device.SettingsWriter.TaskChanged -= OnTaskChanged;
                    device.SettingsWriter.ProgressChanged -= OnProgressChanged;
                }
            }

            return result;
        }

        /// <summary>
        /// Starts the password update on a worker thread and returns at once. UpdateDevicePassword
        /// reports any error text the device returns.
        /// </summary>
        private void UpdatePassword()
        {
            try
            {
                if (Device != null && Device.SettingsWriter != null)
                {
                    IsBusy = true;

                    // IsBusy is cleared in the continuation, once the password task has
                    // finished, not when this method returns.
                    Task.Factory.StartNew(UpdateDevicePassword).ContinueWith((x) => { IsBusy = false; });
                }
            }
            catch (Exception error)
            {
                _ag.DisplayOperationResult(DeviceStrings.screenConfigLabelPassword, error);
            }
        }

        /// <summary>
        /// A register number of 0 means the device doesn't offer this command, so the user is told
        /// and nothing is written. The other reset commands below follow the same pattern, each
        /// with its own register.
        /// </summary>
        private void FactoryReset()
        {
            if (Device == null) return;
            if (Device.FactoryResetRegister == 0)
            {
                _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.messageCommandNotSupported);
                return;
            }

            Reset(Device.FactoryResetRegister);
        }

        private void ResetDemand()
        {
            if (Device == null) return;
            if (Device.ResetDemandRegister == 0)
            {
                _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.messageCommandNotSupported);
                return;
            }

            Reset(Device.ResetDemandRegister);
        }

        private void MinReset()
        {
            if (Device == null) return;
            if (Device.MinResetRegister == 0)
            {
                _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.messageCommandNotSupported);
                return;
            }

            Reset(Device.MinResetRegister);
        }

        private void MaxReset()
        {
            if (Device == null) return;
            if (Device.MaxResetRegister == 0)
            {
                _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.messageCommandNotSupported);
                return;
            }

            Reset(Device.MaxResetRegister);
        }

        private void ResetParameter()
        {
            if (Device == null) return;
            if (Device.ResetParameterRegister == 0)
            {
                _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.messageCommandNotSupported);
                return;
            }

            Reset(Device.ResetParameterRegister);
        }

        private void EnergyDigitReset()
        {
            if (Device == null) return;
            if (Device.EnergyDigitResetRegister == 0)
            {
                _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.messageCommandNotSupported);
                return;
            }

            Reset(Device.EnergyDigitResetRegister);
        }


        private void ResetRunHours()
        {
            if (Device == null) return;
            if (Device.ResetRunHoursRegister == 0)
            {
                _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.messageCommandNotSupported);
                return;
            }

            Reset(Device.ResetRunHoursRegister);
        }

        /// <summary>
        /// Writes the setting stored under registerId, with whatever value it currently holds, to
        /// the device on a worker thread. The method itself returns at once.
        /// </summary>
        private void Reset(int registerId)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    // The connection check runs inside the task. If it fails, an error is shown
                    // and nothing is written.
                    if (!CommunicationSettingsAreValid || Device.SettingsWriter == null)
                    {
                        _ag.BasicNotificationMessage(DeviceStrings.labelError, DeviceStrings.errorCouldNotConnectToDevice);
                        return;
                    }

                    Setting setting = Device.Configuration.Settings[registerId];
                    string result = Device.WriteSetting(setting);

                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        // An error text from the write is sent as an error message, while
                        // exceptions are left to the continuation.
                        MessageSender.SendErrorMessage(_ag, DeviceStrings.labelError, result);
                    }
                }).ContinueWith((x) =>
                {
                    // The continuation runs whether the task succeeded or faulted.
                    IsBusy = false;
                    // A failure of the write itself, such as a register the device lacks, is shown too.
                    if (x.IsFaulted) _ag.DisplayOperationResult(DeviceStrings.labelError, x.Exception.InnerException);
                });
            }
            catch (Exception error)
            {
                _ag.DisplayOperationResult(DeviceStrings.labelError, error);
            }
        }

        /// <summary>
        /// Navigates the main region to the shell home view.
        /// </summary>
        private void LoadHome()
        {
            _rg.RequestNavigate(StringConst.MAINREGION, StringConst.SHELLHOMEVIEW);
        }

        # endregion

        # region validation methods

        /// <summary>
        /// Runs on a worker thread from Download and returns the reader's error text, which is
        /// empty on success.
        /// </summary>
        private string DownloadSettings()
        {
            return Device.ReadSettings();
        }


        /// <summary>
        /// Runs on a worker thread from UpdateCommunication and returns the writer's error text.
        /// </summary>
        private string UpdateCommunicationSettings()
        {
            return Device.WriteCommunicationSettings();
        }

        /// <summary>
        /// Runs on a worker thread from UpdatePassword. A non-empty result is shown as a message.
        /// </summary>
        private void UpdateDevicePassword()
        {
            string result = Device.UpdatePassword();

            if (!string.IsNullOrWhiteSpace(result))
            {
                _ag.BasicNotificationMessage(DeviceStrings.screenConfigLabelUpdate, result);
            }
        }


        /// <summary>
        /// Keeps registers in step with edits to the current communication settings. For RTU
        /// devices, a change to baud rate, data bits or parity recomputes the RS-485 register. A
        /// profile switch copies the slave id into its register. For TCP devices, each network
        /// property goes to its register, the reverse of the copy at the end of Download. Only the
        /// current settings are subscribed, so edits to NewCommunicationSettings don't reach this
        /// handler.
        /// </summary>
        private void CommunicationSettingChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Device != null)
            {
                if (Device.DeviceType == DeviceType.RtuDevice)
                {
                    if (e.PropertyName == "Baudrate"
                        || e.PropertyName == "DataBits"
                        || e.PropertyName == "Parity")
                    {
                        // The RS-485 code of baud rate, parity and stop bits; 4 when it cannot be
                        // worked out.
                        Device.Configuration.Settings[Device.Rs485Register].Value = Rs485SettingCalculator.CalculatorB(Device.CurCommunicationSettings, 4);
                    }
                }
            }

            // Unlike the blocks around it, this one runs for any device type, and it only writes
            // when the slave id register exists.
            if (e.PropertyName == "ActiveProfileId")
            {
                if (Device != null && Device.Configuration != null && Device.Configuration.Settings != null)
                {
                    if (Device.Configuration.Settings.ContainsKey(Device.SlaveIdRegister))
                    {
                        Device.Configuration.Settings[Device.SlaveIdRegister].Value = Device.CurCommunicationSettings.SlaveId;
                    }
                }
            }

            if (Device != null)
            {
                if (Device.DeviceType == DeviceType.TcpDevice)
                {
                    // These registers are indexed without a ContainsKey check, so a TCP device
                    // must have all five.
                    if (e.PropertyName == "IpAddress")
                    {
                        Device.Configuration.Settings[81].Value = Device.CurCommunicationSettings.IpAddress;
                    }
                    if (e.PropertyName == "Hostname")
                    {
                        Device.Configuration.Settings[89].Value = Device.CurCommunicationSettings.Hostname;
                    }
                    if (e.PropertyName == "Gateway")
                    {
                        Device.Configuration.Settings[83].Value = Device.CurCommunicationSettings.Gateway;
                    }
                    if (e.PropertyName == "Subnet")
                    {
                        Device.Configuration.Settings[85].Value = Device.CurCommunicationSettings.Subnet;
                    }
                    if (e.PropertyName == "PortNumber")
                    {
                        Device.Configuration.Settings[87].Value = Device.CurCommunicationSettings.PortNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Re-runs the whole device validator after any single setting change.
        /// </summary>
        private void SettingChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipped during a download, which validates once at the end. Also skipped while a
            // validation is already running, so changes made by the validator don't recurse.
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
        /// The reader and writer report the name of the current task in PropertyName, which becomes
        /// the progress text.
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
        /// Progress is reset before subscribers run, so a reopened view doesn't show the previous
        /// operation's last task and percentage.
        /// </summary>
        protected virtual void OnShowProgressView(EventArgs e)
        {
            ProgressTask = "";
            ProgressPercentage = 0;

            // Copied to a local first, so a handler removed between the null test and the call
            // can't cause a null reference.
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

        /// <summary>
        /// Resets progress like OnShowProgressView, since uploads report through the same two
        /// properties.
        /// </summary>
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
        /// Rebuilds the tree on every visit, because OnNavigatedFrom clears it.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            BuildTree();
        }

        /// <summary>
        /// Always true, so Prism reuses this instance for every navigation to its view instead of
        /// creating another.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Setting Device to null goes through its setter, so the event handlers come off the old
        /// device before the screen is left.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            Device = null;
            TreeItems = null;
        }

        #endregion  
    }
}
