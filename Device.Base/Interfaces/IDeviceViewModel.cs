/*
 * View-model contract for a device screen built on WPF, Prism and an Infragistics data tree. It
 * exposes the current device, a tree of items with its selected node, a visibility for each
 * section, progress text and percentage, a list of devices queued for upload, error state and a
 * busy flag. Actions run through Prism commands. Four events ask the view to show or hide its
 * progress and upload panels, and three navigation methods mirror Prism's navigation callbacks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Device.Resources.Classes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Infragistics.Controls.Menus;

namespace Device.Base.Interfaces
{
    public interface IDeviceViewModel
    {
        // Main properties
        IDevice Device { get; set; }
        ObservableCollection<TreeItem> TreeItems { get;}
        XamDataTreeNode SelectedNode { get; set; }
        bool CommunicationSettingsAreValid { get; }
        Visibility CommunicationVisibility { get; set; }
        Visibility RtuVisibility { get; set; }
        Visibility TcpVisibility { get; set; }
        Visibility CableVisibility { get; set; }
        Visibility MeasurementsVisibility { get; set; }
        Visibility ServiceVisibility { get; set; }

        Visibility DisplayVisibility { get; set; }
        string ProgressTask { get; }
        int ProgressPercentage { get; }
        /// <summary>
        /// Pairs with the upload-item commands; DeleteUploadItemCommand receives the UploadItem to
        /// act on as its parameter.
        /// </summary>
        ObservableCollection<Device.Base.Classes.UploadItem> SelectedDevices { get;}
        Cursor Cursor { get; }

        // Command declarations
        DelegateCommand<IDevice> NewCommand { get; }
        DelegateCommand DownloadCommand { get; }
        DelegateCommand UploadCommand { get; }
        DelegateCommand UpdateCommunicationCommand { get; }
        DelegateCommand ShowUploadCommand { get; }
        DelegateCommand CloseUploadCommand { get; }
        DelegateCommand AddUploadItemCommand { get; }
        DelegateCommand<Device.Base.Classes.UploadItem> DeleteUploadItemCommand { get; }
        DelegateCommand UpdatePasswordCommand { get; }
        DelegateCommand FactoryResetCommand { get; }
        DelegateCommand ResetDemandCommand { get; }
        DelegateCommand MinResetCommand { get; }
        DelegateCommand MaxResetCommand { get; }
        DelegateCommand ResetParameterCommand { get; }
        DelegateCommand EnergyDigitResetCommand { get; }
        DelegateCommand ResetRunHoursCommand { get; }

        DelegateCommand LoadHomeCommand { get; }

        List<string> SerialPorts { get; }
        string SelectedPort { get; set; }
        bool HasErrors { get; }
        string ErrorMessage { get; }
        bool IsBusy { get; set; }

        // Event declarations
        event EventHandler ShowProgressView;
        event EventHandler HideProgressView;
        event EventHandler ShowUploadView;
        event EventHandler HideUploadView;

        // Implementation of INavigationAware
        void OnNavigatedTo(NavigationContext navigationContext);
        bool IsNavigationTarget(NavigationContext navigationContext);
        void OnNavigatedFrom(NavigationContext navigationContext);
    }
}
