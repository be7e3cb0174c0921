/*
 * A picker bound to a list of ControlLookup entries shows each entry's DisplayText and exposes the
 * chosen entry's Id as SelectedValue. The two directions meet through SelectedIndex. A user pick
 * runs OnSelectedIndexChanged, which maps the index to an Id, while setting SelectedValue runs
 * OnSelectedItemChanged, which maps the Id back to an index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Xamarin.Forms;
using Torretec.Common.FormBuilder.Models;

namespace Torretec.Common.FormBuilder.CustomControls
{
    public class BindablePicker : Picker {
        public BindablePicker() {
            this.SelectedIndexChanged += OnSelectedIndexChanged;
        }
        public IEnumerable<ControlLookup> ItemsSource {
            get { return (IEnumerable<ControlLookup>)GetValue(ItemsSourceProperty); }
            set {
                if (Equals(ItemsSource, value))
                    return;
                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged("ItemsSource");
            }
        }

        public String SelectedValue
        {
            get { return (String)GetValue(SelectedValueProperty); }
            set {
                if (string.Equals(SelectedValue, value))
                    return;

                SetValue(SelectedValueProperty, value);
                OnPropertyChanged("SelectedValue");
            }
        }

        public static BindableProperty ItemsSourceProperty = BindableProperty.Create<BindablePicker, IEnumerable<ControlLookup>>(o => o.ItemsSource, null, BindingMode.OneWay, null, (bindable, oldvalue, newvalue) => {
            var picker = bindable as BindablePicker;
            // The value is saved before the list is rebuilt because index changes during the
            // rebuild run OnSelectedIndexChanged, which can overwrite SelectedValue. Writing it
            // back afterwards looks the Id up again in the new list.
            var selectedValue = picker.SelectedValue;
            picker.Items.Clear();
            if (newvalue != null)
                foreach (var item in newvalue)
                    picker.Items.Add(item.DisplayText);
            picker.SelectedValue = selectedValue;
        });

        public static BindableProperty SelectedValueProperty = BindableProperty.Create<BindablePicker, String>(o => o.SelectedValue, null, BindingMode.TwoWay, null, OnSelectedItemChanged);

        private void OnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
                if ((this.SelectedIndex < 0) || (this.SelectedIndex > this.Items.Count - 1)) {
                    this.SelectedValue = null;
                } else {
                    // The index maps back through DisplayText, so when two entries share a text
                    // the first one's Id wins. For example, with entries (A, Red) and (B, Blue),
                    // index 1 gives Blue and then SelectedValue B.
                    this.SelectedValue = this.ItemsSource.First(o => o.DisplayText == this.Items[this.SelectedIndex]).Id;
                }
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var picker = bindable as BindablePicker;
            if(newvalue !=null && picker.ItemsSource!=null)
            {
                var items = picker.ItemsSource.ToList();
                // The Id is matched against the value's string form. With the same entries, B
                // gives index 1, while an unknown Id, a null value or no source clears the
                // selection to -1.
                var index = picker.ItemsSource.FirstOrDefault(o => o.Id == newvalue.ToString());
                if (index != null)
                    picker.SelectedIndex = items.IndexOf(index);
                else
                    picker.SelectedIndex = -1;
            }
            else
            {
                picker.SelectedIndex = -1;
            }
        }

    }
}
