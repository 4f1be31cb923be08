/*
 * Holds one row of the upload list. Every setter goes through SetProperty, which stores the new
 * value and raises PropertyChanged only when it differs from the old one, so a bound view updates
 * whenever a field such as Result changes.
 */
using System.Windows.Media;
using Microsoft.Practices.Prism.Mvvm;

namespace Device.Base.Classes
{
    /// <summary>
    /// A device of the upload list: where it is reached and how its upload ended.
    /// </summary>
    public class UploadItem : BindableBase
    {
        private ImageSource _icon;
        private string _hostname;
        private int _port;
        private int _id;
        private string _result;

        public ImageSource Icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }

        public string Hostname
        {
            get { return _hostname; }
            set { SetProperty(ref _hostname, value); }
        }

        public int Port
        {
            get { return _port; }
            set { SetProperty(ref _port, value); }
        }

        public int ID
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        public string Result
        {
            get { return _result; }
            // Result stays null until it is set. Strings compare by value, so assigning the same
            // text again raises no change.
            set { SetProperty(ref _result, value); }
        }
    }
}
