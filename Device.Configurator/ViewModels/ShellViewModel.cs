/*
 * Runs the main window's menu and the life of the current device: a new one from the wizard, one
 * opened from an encoded file, saving it, and starting download and upload on the device view
 * model. Dialogs and the wizard are requested by publishing event aggregator messages that carry a
 * callback. The callbacks load or write the device, rebuild the menu and navigate the main region
 * to the device's configuration view. Whether _deviceViewModel holds a Device decides the
 * commands: New and Open are enabled only without one, and Save, Download and Upload only with
 * one. _loadedFilename is shared by Open, New and Save to suggest the file name.
 */
using Device.Base.BaseClasses;
using Device.Base.Classes;
using Device.Base.Events;
using Device.Base.Extensions;
using Device.Base.Interfaces;
using Device.Base.Messages;
using Device.Configurator.Interfaces;
using Device.Configurator.Views;
using Device.Configurator.Views.Wizard;
using Device.Resources.Resources;
using Infragistics.Controls.Menus;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Device.Configurator.ViewModels
{
    sealed class ShellViewModel : ValidatingViewModel, IShellViewModel, INavigationAware
    {
        #region Fields

        /// <summary>
        /// Holds the current device. It starts as the injected instance and is resolved from the
        /// container again if it is null when a device is created or loaded.
        /// </summary>
        IDeviceViewModel _deviceViewModel;
        /// <summary>
        /// Bound by the view as the menu; BuildXamMenu replaces the whole collection instead of
        /// editing it.
        /// </summary>
        ObservableCollection<XamMenuItem> _menuItems;
        /// <summary>
        /// Cache for the logo, filled on the first read of CbConfiguratorLogo.
        /// </summary>
        ImageSource _smartCollectLogo;
        /// <summary>
        /// Last file opened or saved, offered as the default name by Save; a new device empties it.
        /// </summary>
        string _loadedFilename;
        #endregion
        #region Constructor

        // The UnityContainer, EventAggregator and RegionManager instances are injected by the 
        // appliction framework
        public ShellViewModel(IUnityContainer uc, IEventAggregator ag, IRegionManager rg, IDeviceViewModel deviceViewModel) : base(uc, ag, rg)
        {
            // Set before the commands are created, because their predicates read this field each
            // time they are queried.
            _deviceViewModel = deviceViewModel;

            // The predicates look only at the device, not at IsBusy, and WPF asks them again only
            // after RaiseCanExecuteChanged.
            NewCommand = new DelegateCommand(New, () =>
                                                  _deviceViewModel == null || _deviceViewModel.Device == null);
            OpenCommand = new DelegateCommand(Open, () => _deviceViewModel == null || 
                                                          _deviceViewModel.Device == null);
            SaveCommand = new DelegateCommand(Save, () => _deviceViewModel != null &&
                                                          _deviceViewModel.Device != null);
            DownloadCommand = new DelegateCommand(Download, () => _deviceViewModel != null &&
                                                                  _deviceViewModel.Device != null);
            UploadCommand = new DelegateCommand(Upload, () => _deviceViewModel != null &&
                                                              _deviceViewModel.Device != null);

            // The menu is there from the start, so New and Open can be chosen.
            BuildXamMenu();
        }
        #endregion
        #region Properties

        public ObservableCollection<XamMenuItem> MenuItems
        {
            get { return _menuItems; }
            // SetProperty raises the change notification, so a rebuilt collection reaches the
            // bound menu.
            private set { SetProperty(ref _menuItems, value); }
        }

        public string ShellTitle => Resources.AppName;

        public ImageSource CbConfiguratorLogo
        {
            get
            {
                // The first read builds the image, and later reads return the same instance.
                if (_smartCollectLogo != null) return _smartCollectLogo;

                var bi = new BitmapImage();
                // A BitmapImage takes UriSource only between BeginInit and EndInit, and loading
                // starts at EndInit.
                bi.BeginInit();
                bi.UriSource = new Uri(KeyStore.SmcLogo);
                bi.EndInit();
                _smartCollectLogo = bi;

                return _smartCollectLogo;
            }
        }

        #endregion

        #region ICommands

        public DelegateCommand NewCommand { get; private set; }

        public DelegateCommand OpenCommand { get; private set; }

        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand DownloadCommand { get; private set; }

        public DelegateCommand UploadCommand { get; private set; }

        #endregion

        #region Private Methods
        /// <summary>
        /// Each of the five items holds a reference to one command, so this must run after the
        /// commands exist, or the items would get null commands. Icons are loaded from pack URIs
        /// into this assembly's resources.
        /// </summary>
        void BuildXamMenu()
        {
            MenuItems = new ObservableCollection<XamMenuItem>
            {
                new XamMenuItem
                {
                    Icon = new Image() {Source = new BitmapImage(new Uri("pack://application:,,,/Device.Configurator;component/Resources/new-source.png", UriKind.Absolute)), Height = 25, Width = 25},
                    Header = DeviceStrings.menuNew,
                    Command = NewCommand,
                    ToolTip = Resources.ToolTip,
                },
                new XamMenuItem
                {
                    Icon = new Image() {Source = new BitmapImage(new Uri("pack://application:,,,/Device.Configurator;component/Resources/open-source.png", UriKind.Absolute)), Height = 25, Width = 25},
                    Header = DeviceStrings.menuOpen,
                    Command = OpenCommand,
                    ToolTip = Resources.ToolTip,
                },
                new XamMenuItem
                {
                    Icon = new Image() {Source = new BitmapImage(new Uri("pack://application:,,,/Device.Configurator;component/Resources/saveAs.png", UriKind.Absolute)), Height = 25, Width = 25},
                    Header = DeviceStrings.menuSave,
                    Command = SaveCommand,
                    ToolTip = Resources.ToolTip,
                },
                new XamMenuItem
                {
                    Icon = new Image() {Source = new BitmapImage(new Uri("pack://application:,,,/Device.Configurator;component/Resources/db_execute.png", UriKind.Absolute)), Height = 25, Width = 25},
                    Header = DeviceStrings.menuDownload,
                    Command = DownloadCommand,
                    ToolTip = Resources.ToolTip,
                },
                new XamMenuItem
                {
                    Icon = new Image() {Source = new BitmapImage(new Uri("pack://application:,,,/Device.Configurator;component/Resources/Upload.png", UriKind.Absolute)), Height = 25, Width = 25},
                    Header = DeviceStrings.menuUpload,
                    Command = UploadCommand,
                    ToolTip = Resources.ToolTip,
                }
            };
        }

        void New()
        {
            // SetBusy is called first, and the wizard result comes back through the message's
            // callback. New_Callback calls SetBusy(false) in its finally block, so each wizard
            // shown here is paired with that cleanup.
            SetBusy(true);
            _ag.GetEvent<ShowDeviceWizardEvent>().Publish(new ShowDeviceWizardMessage(New_Callback));
        }

        /// <summary>
        /// Any exception from copying, resolving, loading or navigating is shown under the
        /// create-failed title instead of leaving the async void method.
        /// </summary>
        async void New_Callback(IDevice dev)
        {
            try
            {
                // A null device means the wizard closed without producing one. The method returns,
                // but finally still runs SetBusy(false).
                if (dev == null) return;

                // A copy is loaded so later edits don't change the object the wizard handed back.
                var newVm = dev.CreateCopy();
                // Resolved here only if the injected instance was null.
                if (_deviceViewModel == null)
                    _deviceViewModel = _uc.Resolve<IDeviceViewModel>();

                _loadedFilename = string.Empty; // Reset cached name of the file in the file system

                // Once the copy is loaded the device view model has a Device, so the finally
                // block's refresh turns New and Open off and Save, Download and Upload on.
                _deviceViewModel.NewCommand.Execute(newVm);

                BuildXamMenu();
                // ConfigViewName on the device gives the view name to navigate to in the content
                // region.
                _rg.RequestNavigate(StringConst.MAINREGION, newVm.ConfigViewName);
            }
            catch (Exception ex)
            {
                _ag.DisplayOperationResult(DeviceStrings.messageTitleCreateDeviceFailed, ex);
            }
            finally
            {
                SetBusy(false);
            }
        }

        /// <summary>
        /// The dialog starts in the folder named by Resources.DirectoryName under the common
        /// application data folder, the same folder Save uses.
        /// </summary>
        void Open()
        {
            _ag.GetEvent<ShowOpenFileDialogEvent>()
                .Publish(new OpenFileMessage(Open_Callback)
                {
                    Title = Resources.OpenDeviceTitle,
                    DefaultExtension = Resources.NormDeviceExtFile,
                    Filter = Resources.NormDeviceFilter,
                    InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.DirectoryName)
                });
        }

        /// <summary>
        /// SetBusy(true) sits inside try so the finally block clears it on every path. An empty or
        /// whitespace name, for example from a cancelled dialog, only sets busy and clears it
        /// again.
        /// </summary>
        async void Open_Callback(string filename)
        {
            try
            {
                SetBusy(true);
                if (!filename.IsNullOrWhiteSpace())
                {
                    // LoadDevice runs on a thread pool thread. Its exceptions come back through
                    // the await into the catch below, and the menu rebuild and navigation run
                    // after it finishes.
                    var viewName = await Task.Factory.StartNew(() => LoadDevice(filename));
                    // LoadDevice returns the view name of the loaded device. Null means nothing
                    // was loaded, so there is no menu rebuild and no navigation.
                    if (!viewName.IsNullOrWhiteSpace())
                    {
                        this.BuildXamMenu();
                        _rg.RequestNavigate(StringConst.MAINREGION, viewName);
                    }
                }
            }
            catch (Exception ex)
            {
                _ag.DisplayOperationResult(DeviceStrings.messageTitleLoadingData, ex);
            }
            finally
            {
                SetBusy(false);
            }
        }

        /// <summary>
        /// The file is read, decoded with the same salt and key Save_Callback encodes with, and
        /// deserialized as a ModbusDevice. Settings are then filled in from a fresh device created
        /// by the registration service: keys in the file keep their file values, and keys only in
        /// the fresh device are added. For example, a file with settings A and B and a fresh device
        /// with A, B and C ends up with the file's A and B plus a clone of C.
        /// </summary>
        string LoadDevice(string filename)
        {
            // Set before the read, so the name stays set even if a later step throws.
            _loadedFilename = filename;
            var json = File.ReadAllText(filename);
            var jsonStr = json.SymmetricDecode(Resources.Salt, MachineKey());
            var dev = JsonConvert.DeserializeObject<ModbusDevice>(jsonStr);
            // A null result, for example a file whose JSON is the literal null, loads nothing and
            // returns null.
            if (dev == null) return null;

            var drService = _uc.Resolve<IDeviceRegistrationService>();
            if (drService.CreateDevice(dev) is { } device)
            {
                foreach (var pair in device.Configuration.Settings)
                {
                    if (dev.Configuration.Settings.ContainsKey(pair.Key)) continue;
                    // Cloned so the loaded device does not share Setting objects with the fresh
                    // one.
                    dev.Configuration.Settings.Add(pair.Key, (Setting)pair.Value.Clone());
                }
            }
            else _ag.BasicNotificationMessage(DeviceStrings.labelError, Resources.FileLoadError);

            if (_deviceViewModel is null)
                _deviceViewModel = _uc.Resolve<IDeviceViewModel>();

            if (_deviceViewModel == null) return null;
            // This runs on the worker thread started by Open_Callback.
            _deviceViewModel.NewCommand.Execute(dev);
            return dev.ConfigViewName;
        }

        /// <summary>
        /// The key of the device files, made from an identifier of this machine.
        /// </summary>
        static string MachineKey()
        {
            // The key is built again on each call from the prefix, a key generated from the bytes
            // of the device identifier, and the suffix.
            return Resources.KeyPrefix + HashHelper.GenerateKey(BitConverter.GetBytes(HashHelper.GenerateDeviceId())) + Resources.KeySuffix;
        }

        void Save()
        {
            if (_deviceViewModel == null || _deviceViewModel.Device == null) return;
            // Without a remembered file, the default name is the device's Model with
            // Resources.FileNameSeparator removed and the device extension appended.
            if (_loadedFilename.IsNullOrWhiteSpace()) _loadedFilename = _deviceViewModel.Device.Model.Replace(Resources.FileNameSeparator, "").AppendExtension(Resources.NormDeviceExt);

            _ag.GetEvent<ShowSaveFileDialogEvent>().Publish(new SaveFileMessage(Save_Callback)
            {
                Title = Resources.SaveDeviceTitle,
                DefaultExtension = Resources.NormDeviceExtFile,
                Filter = Resources.NormDeviceFilter,
                InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.DirectoryName),
                Filename = _loadedFilename
            });
        }

        /// <summary>
        /// Nothing happens if the name is empty or whitespace, or if the device is gone by the time
        /// the dialog returns. Errors are shown under the saving title.
        /// </summary>
        void Save_Callback(string filename)
        {
            try
            {
                if (filename.IsNullOrWhiteSpace()) return;
                if (_deviceViewModel == null || _deviceViewModel.Device == null) return;
                // The chosen name is offered again by the next Save.
                _loadedFilename = filename;
                // The setup is written as JSON encoded with this machine's key, as LoadDevice reads
                // it.
                File.WriteAllText(filename, JsonConvert.SerializeObject(_deviceViewModel.Device).SymmetricEncode(Resources.Salt, MachineKey()));
                // Once the write succeeds, the settings are marked unchanged. If the write
                // throws, this line is skipped and the state stays dirty.
                _deviceViewModel.Device.Configuration.UpdateAllSettingsIsDirty(false);
            }
            catch (Exception ex)
            {
                _ag.DisplayOperationResult(DeviceStrings.messageTitleSavingData, ex);
            }
        }

        void Download()
        {
            try
            {
                if (_deviceViewModel == null) return;
                // The command runs on a thread pool thread and is not awaited, so Download returns
                // at once.
                Task.Run(() => _deviceViewModel.DownloadCommand.Execute());
            }
            catch (Exception ex)
            {
                _ag.DisplayOperationResult(DeviceStrings.messageTitleLoadingData, ex);
            }
        }

        void Upload()
        {
            try
            {
                if (_deviceViewModel != null)
                {
                    // Same pattern as Download: started on the thread pool and not awaited.
                    Task.Run(() => _deviceViewModel.UploadCommand.Execute());
                }
            }
            catch (Exception ex)
            {
                _ag.DisplayOperationResult(DeviceStrings.messageTitleSavingData, ex);
            }
        }

        void LoadHome()
        {
            // Content is navigated before the menu region. Both use the region and view names of
            // StringConst.
            _rg.RequestNavigate(StringConst.MAINREGION, StringConst.SHELLHOMEVIEW);
            // Fills the left region with the home menu, next to the home content.
            _rg.RequestNavigate(StringConst.LEFTREGION, StringConst.SHELLHOMEMENU);
        }

        /// <summary>
        /// Marks the view model busy or idle and lets the menu commands check again whether they
        /// can run.
        /// </summary>
        void SetBusy(bool isBusy)
        {
            IsBusy = isBusy;
            // Notifies all five commands, so a bound menu item re-queries its predicate.
            RaiseCanExecuteChanged();
        }

        void RaiseCanExecuteChanged()
        {
            NewCommand.RaiseCanExecuteChanged();
            OpenCommand.RaiseCanExecuteChanged();
            SaveCommand.RaiseCanExecuteChanged();
            DownloadCommand.RaiseCanExecuteChanged();
            UploadCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region Overrides Methods

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Navigates both the main and the left regions to their home views.
            LoadHome();
            // Back at home no device is loaded any more, so New and Open are enabled again.
            RaiseCanExecuteChanged();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes the region reuse this instance for every navigation request
            // instead of creating a new one.
            return true;
        }

        /// <summary>
        /// Nothing is kept or released when leaving.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        #endregion
    }
}
