/*
 * Bindable photo item. Every setter returns early when the value is unchanged, and otherwise
 * stores it and raises PropertyChanged. Strings are compared ordinally, so text that differs only
 * in letter case counts as a change.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Torretec.Common.FormBuilder.Models
{
    public class PhotoPageModelItem : INotifyPropertyChanged
    {
        private string _path;
        private Guid _id;
        private bool _isSelected;
        private bool _photoPicked;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Path
        {
            get { return _path; }
            set
            {
                if (string.Equals(_path, value, StringComparison.Ordinal))
                    return;

                _path = value;
                OnPropertyChanged();
            }
        }

        public Guid Id
        {
            get => _id;
            set
            {
                if (_id == value)
                    return;

                _id = value;
                OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                    return;

                _isSelected = value;
                OnPropertyChanged();
            }
        }

        public bool PhotoPicked
        {
            get => _photoPicked;
            set
            {
                if (_photoPicked == value)
                    return;

                _photoPicked = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Defaults to true, so a new item counts as a photo until set otherwise.
        /// </summary>
        private bool _isPhoto = true;
        public bool IsPhoto { get => _isPhoto; set { if (_isPhoto == value) return; _isPhoto = value; OnPropertyChanged(); } }
        /// <summary>
        /// Starts as an empty string rather than null, so a binding reads empty text before any
        /// name is set.
        /// </summary>
        private string _displayName = "";
        public string DisplayName { get => _displayName; set { if (string.Equals(_displayName, value, System.StringComparison.Ordinal)) return; _displayName = value; OnPropertyChanged(); } }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter raises its event
        /// with its own name without passing it; a name passed explicitly overrides that.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
