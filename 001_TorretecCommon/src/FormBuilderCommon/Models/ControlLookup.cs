/*
 * Bindable lookup entry for form controls. Each property setter compares the new value with the
 * stored one and, only when it differs, stores it and raises PropertyChanged with that property's
 * name. The constructors assign through those setters, and ToString joins the display and detail
 * text for plain text output.
 */
using System.ComponentModel;

namespace Torretec.Common.FormBuilder.Models
{
    public class ControlLookup : INotifyPropertyChanged
    {
        private string _displayText;
        private string _detailText;
        private string _id;
        private bool _checked;
        private string _valueForVisible;
        private string _imageSrc;

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayText
        {
            get
            {
                return _displayText;
            }
            set
            {
                // string.Equals compares ordinally and treats two nulls as equal, so assigning the
                // same text again raises no event.
                if (string.Equals(_displayText, value))
                {
                    return;
                }
                _displayText = value;
                this.OnPropertyChanged(nameof(DisplayText));
            }
        }

        public string DetailText
        {
            get
            {
                return _detailText;
            }
            set
            {
                if (string.Equals(_detailText, value))
                {
                    return;
                }
                _detailText = value;
                this.OnPropertyChanged(nameof(DetailText));
            }
        }

        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (string.Equals(_id, value))
                {
                    return;
                }
                _id = value;
                this.OnPropertyChanged(nameof(Id));
            }
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                {
                    return;
                }
                _checked = value;
                this.OnPropertyChanged(nameof(Checked));
            }
        }

        public string ValueForVisible
        {
            get => _valueForVisible;
            set
            {
                if (string.Equals(_valueForVisible, value))
                {
                    return;
                }
                _valueForVisible = value;
                this.OnPropertyChanged(nameof(ValueForVisible));
            }
        }

        public string ImageSrc
        {
            get => _imageSrc;
            set
            {
                if (string.Equals(_imageSrc, value))
                {
                    return;
                }
                _imageSrc = value;
                this.OnPropertyChanged(nameof(ImageSrc));
            }
        }     

        /// <summary>
        /// Null parts become empty strings in the concatenation, so DisplayText "Apple" with
        /// DetailText null gives "Apple " with a trailing space.
        /// </summary>
        public override string ToString()
        {
            return DisplayText + " " + DetailText;
        }

        /// <summary>
        /// Assigning Checked through its setter changes the field, and raises an event, only when
        /// true is passed, since the field starts false.
        /// </summary>
        public ControlLookup(string id, string displaytext, bool Checked = false)
        {
            this.Id = id;
            this.DisplayText = displaytext;
            this.Checked = Checked;
        }

        public ControlLookup(string id, string displaytext, string detailText, bool Checked = false)
        {
            this.Id = id;
            this.DisplayText = displaytext;
            this.Checked = Checked;
            this.DetailText = detailText;
        }

        /// <summary>
        /// The display text doubles as the Id, so ControlLookup("Red") has Id "Red" and DisplayText
        /// "Red"; two entries with the same text therefore share an Id.
        /// </summary>
        public ControlLookup(string displaytext, bool Checked = false)
        {
            this.Id = displaytext;
            this.DisplayText = displaytext;
            this.Checked = Checked;
        }

        public ControlLookup()
        {
        }

        /// <summary>
        /// Assignments made inside the constructors run before any handler can subscribe, so they
        /// raise nothing.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
