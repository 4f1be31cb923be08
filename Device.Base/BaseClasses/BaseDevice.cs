/*
 * Holds the descriptive data of a device (brand, model, icon, image, view names), its reboot
 * timeout and its configuration, and leaves reading and writing of settings to derived classes as
 * abstract methods that return strings. Every property setter goes through SetProperty, which
 * stores a changed value and raises PropertyChanged with the property's name, so bound views
 * follow each change. The constructor fills Configuration before any caller can read it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Device.Base.Annotations;
using Device.Base.Classes;
using Device.Base.Interfaces;

namespace Device.Base.BaseClasses
{
    public abstract class BaseDevice : INotifyPropertyChanged
    {
        private string _brand;
        private string _model;
        private string _deviceIcon;
        private string _deviceImage;
        private string _viewModelName;
        private string _configViewName;
        private DeviceConfiguration _configuration;
        private int _rebootTimeout;

        public string Brand
        {
            get => _brand;
            set => SetProperty(ref _brand, value);
        }

        public string Model
        {
            get => _model;
            set => SetProperty(ref _model, value);
        }

        public string DeviceIcon
        {
            get => _deviceIcon;
            set => SetProperty(ref _deviceIcon, value);
        }

        public string DeviceImage
        {
            get => _deviceImage;
            set => SetProperty(ref _deviceImage, value);
        }

        public string ViewModelName
        {
            get => _viewModelName;
            set => SetProperty(ref _viewModelName, value);
        }

        public string ConfigViewName
        {
            get => _configViewName;
            set => SetProperty(ref _configViewName, value);
        }

        public int RebootTimeout
        {
            get => _rebootTimeout;
            set => SetProperty(ref _rebootTimeout, value);
        }

        public DeviceConfiguration Configuration
        {
            get => _configuration;
            set => SetProperty(ref _configuration, value);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract string ReadSettings();

        public abstract string WriteSettings(bool isExtraDevice);

        public abstract string WriteCommunicationSettings();

        public abstract string WriteSetting(Setting setting);

        protected BaseDevice()
        {
            // Runs while nothing can have subscribed yet, so the change event fires into no
            // handler; derived constructors start with a non-null configuration.
            this.Configuration = new DeviceConfiguration();
        }

        /// <summary>
        /// Equals(storage, value) handles nulls, so setting null over null or an equal value
        /// returns false and raises nothing; callers can use the result to act only on a real
        /// change.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value)) return false;
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
