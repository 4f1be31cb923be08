/*
 * Bindable node for a tree view holding an icon, label, expansion, selection, checkbox flag, tag,
 * a parent link and child items. Each setter returns early when the new value equals the current
 * one, so PropertyChanged fires only on a real change. Parent and Children are separate: setting
 * one never updates the other, so whoever builds the tree must set both.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace Device.Resources.Classes
{
    /// <summary>
    /// Structure TreeView.
    /// </summary>
    public class TreeItem : INotifyPropertyChanged
    {
        #region Fields
        private BitmapImage _icon;
        private string _label;
        private bool _isExpanded;
        /// <summary>
        /// Nullable, so an item can be true, false or unset; the tree's SelectTreeNode treats only
        /// true as selected.
        /// </summary>
        private bool? _isSelected;
        private bool _showCheckbox;
        private object _tag;

        private TreeItem _parent;
        /// <summary>
        /// Starts as an empty collection, so Children is not null unless a caller assigns null.
        /// </summary>
        private ObservableCollection<TreeItem> _children = new ObservableCollection<TreeItem>();
        #endregion

        #region Constructor
        public TreeItem()
        {
        }
        #endregion

        #region Inotify
        // Declare the PropertyChanged event
        public event PropertyChangedEventHandler PropertyChanged;

        // OnPropertyChanged is a member function which raises the event
        private void OnPropertyChanged(string propertyName)
        {
            // If the event is non-null:
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Properties
        // Reads and sets the Icon.
        public BitmapImage Icon
        {
            get { return _icon; }
            set
            {
                // Reference comparison: a different BitmapImage with the same picture still counts
                // as a change.
                if (_icon == value)
                    return;

                _icon = value;
                OnPropertyChanged("Icon");
            }
        }

        // Reads and sets the Label.
        public string Label
        {
            get { return _label; }
            set
            {
                // String comparison is by content, so assigning an equal string raises nothing.
                if (_label != value)
                {
                    _label = value;
                    OnPropertyChanged("Label");
                }
            }
        }

        // Reads and sets whether the item is Expanded.
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        // Reads and sets whether the item is Selected.
        public bool? IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Comparison on bool? is lifted: null equals only null, so going from null to
                // false counts as a change.
                if (_isSelected == value)
                    return;

                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        // Reads and sets whether to show the checkbox.
        public bool ShowCheckbox
        {
            get { return _showCheckbox; }
            set
            {
                if (_showCheckbox == value)
                    return;

                _showCheckbox = value;
                OnPropertyChanged("ShowCheckbox");
            }
        }

        /// <summary>
        /// Reads and sets the tag.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set
            {
                // Reference comparison on object, so boxed values differ even when equal:
                // assigning a freshly boxed 5 over a boxed 5 still raises Tag.
                if (_tag == value)
                    return;

                _tag = value;
                OnPropertyChanged("Tag");
            }
        }

        //Parent item.
        public TreeItem Parent
        {
            get { return _parent; }
            set
            {
                if (_parent == value)
                    return;

                _parent = value;
                OnPropertyChanged("Parent");
            }
        }

        // Reads and sets the Children collection.
        public ObservableCollection<TreeItem> Children
        {
            get { return _children; }
            set
            {
                // Replacing the whole collection raises Children so bindings switch to the new
                // one; adding to or removing from it raises only the collection's own events.
                if (_children == value)
                    return;

                _children = value;
                OnPropertyChanged("Children");
            }
        }
        #endregion
    }
}
