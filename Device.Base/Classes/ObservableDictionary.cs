/*
 * Wraps a plain Dictionary and reports every change through one event. Each write path (indexer,
 * Add, Remove, Clear) updates the inner dictionary, then hooks or unhooks the PropertyChanged
 * handler of values that notify, then raises ItemChanged with the dictionary as sender and
 * "Item[]" as property name. When a stored value changes one of its own properties, that change is
 * passed straight on with the value as sender.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Device.Base.Classes
{
    /// <summary>
    /// Dictionary that raises ItemChanged when an entry is added, replaced or removed, and when a
    /// value that notifies changes one of its properties (the sender is then the value).
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// Every read and enumeration goes straight to this dictionary, so Keys and Values are its
        /// live collections.
        /// </summary>
        private readonly Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();

        public event PropertyChangedEventHandler ItemChanged;

        public TValue this[TKey key]
        {
            get { return _items[key]; }
            set
            {
                // The replaced value is unhooked first; otherwise a value no longer stored would
                // keep raising ItemChanged. Setting a key to the object it already holds detaches
                // and then reattaches it, leaving exactly one subscription.
                if (_items.TryGetValue(key, out var old))
                    Detach(old);
                _items[key] = value;
                Attach(value);
                OnItemChanged(this, "Item[]");
            }
        }

        public ICollection<TKey> Keys => _items.Keys;
        public ICollection<TValue> Values => _items.Values;
        public int Count => _items.Count;
        public bool IsReadOnly => false;

        public void Add(TKey key, TValue value)
        {
            // A duplicate key throws here, before Attach, so a failed Add leaves no subscription
            // and raises no event.
            _items.Add(key, value);
            Attach(value);
            OnItemChanged(this, "Item[]");
        }

        public bool Remove(TKey key)
        {
            if (!_items.TryGetValue(key, out var old)) return false;
            _items.Remove(key);
            Detach(old);
            OnItemChanged(this, "Item[]");
            return true;
        }

        public void Clear()
        {
            // Values are detached while they can still be reached; once the dictionary is cleared
            // they could no longer be unhooked. The event fires once even when the dictionary was
            // already empty.
            foreach (var value in _items.Values)
                Detach(value);
            _items.Clear();
            OnItemChanged(this, "Item[]");
        }

        public bool ContainsKey(TKey key) => _items.ContainsKey(key);
        public bool TryGetValue(TKey key, out TValue value) => _items.TryGetValue(key, out value);
        public void Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);
        public bool Contains(KeyValuePair<TKey, TValue> item) => ((ICollection<KeyValuePair<TKey, TValue>>)_items).Contains(item);
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) => ((ICollection<KeyValuePair<TKey, TValue>>)_items).CopyTo(array, arrayIndex);
        /// <summary>
        /// An entry is removed only when both its key and its value match, using the inner
        /// dictionary's default equality.
        /// </summary>
        public bool Remove(KeyValuePair<TKey, TValue> item) => Contains(item) && Remove(item.Key);
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private void Attach(TValue value)
        {
            // The method group binds to the PropertyChangedEventArgs overload, so the value's own
            // event args are forwarded unchanged.
            if (value is INotifyPropertyChanged item)
                item.PropertyChanged += OnItemChanged;
        }

        private void Detach(TValue value)
        {
            if (value is INotifyPropertyChanged item)
                item.PropertyChanged -= OnItemChanged;
        }

        private void OnItemChanged(object sender, string propertyName)
        {
            OnItemChanged(sender, new PropertyChangedEventArgs(propertyName));
        }

        private void OnItemChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemChanged?.Invoke(sender, e);
        }
    }
}
