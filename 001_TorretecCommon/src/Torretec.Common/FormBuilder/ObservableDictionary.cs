using System.Collections.Generic;
using System.ComponentModel;

namespace Torretec.Common.FormBuilder
{
    // A dictionary that raises PropertyChanged as "Item[key]" when a value is added or changed, so that bindings to
    // "ControlValues[key]" follow it and FormBuilder can tell which control changed.
    public class ObservableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public new TValue this[TKey key]
        {
            get { return base[key]; }
            set
            {
                if (TryGetValue(key, out TValue old) && Equals(old, value))
                    return;
                base[key] = value;
                OnPropertyChanged(key);
            }
        }

        public new void Add(TKey key, TValue value)
        {
            base.Add(key, value);
            OnPropertyChanged(key);
        }

        private void OnPropertyChanged(TKey key)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs($"Item[{key}]"));
        }
    }
}
