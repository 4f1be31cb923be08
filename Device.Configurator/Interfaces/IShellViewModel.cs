using Device.Configurator.ViewModels;
using Infragistics.Controls.Menus;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;

namespace Device.Configurator.Interfaces
{
    /// <summary>
    /// IShellViewModel
    /// </summary>    
    public interface IShellViewModel
    {
        /// <summary>
        /// Gets our menu items list
        /// </summary>
        ObservableCollection<XamMenuItem> MenuItems { get; }

        /// <summary>
        /// Gets the CB configurator logo
        /// </summary>
        ImageSource CbConfiguratorLogo { get; }

        /// <summary>
        /// Gets the shell title.
        /// </summary>
        string ShellTitle { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is busy.
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Gets the cursor.
        /// </summary>
        Cursor Cursor { get; }

        #region Commands

        /// <summary>
        /// Gets the new command.
        /// </summary>
        DelegateCommand NewCommand { get; }

        /// <summary>
        /// Gets the open command.
        /// </summary>
        DelegateCommand OpenCommand { get; }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        DelegateCommand SaveCommand { get; }

        /// <summary>
        /// Gets the download command.
        /// </summary>
        DelegateCommand DownloadCommand { get; }

        /// <summary>
        /// Gets the upload command.
        /// </summary>
        DelegateCommand UploadCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        void OnNavigatedTo(NavigationContext navigationContext);

        /// <summary>
        /// Determines whether [is navigation target] [the specified navigation context].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        bool IsNavigationTarget(NavigationContext navigationContext);

        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        void OnNavigatedFrom(NavigationContext navigationContext);

        #endregion
    }
}
