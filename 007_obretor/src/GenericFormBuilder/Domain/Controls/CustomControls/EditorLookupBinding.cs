/*
 * An Editor that works as a lookup field: focusing it opens a search popup over ControlLookup
 * items, and the chosen item's Id is written back through two-way bindable properties. The Text
 * shown is the DisplayText of the item whose Id matches the selection. The focus handler builds a
 * DropSearchPageModel from ItemsSource and the current SelectedValue, passes along the filter and
 * endpoint settings, and pushes the popup on the main thread. When the popup closes with a choice,
 * SelectedValue receives the Id and SelectedGuidValue receives that Id parsed as a Guid, or null.
 * Change callbacks on ItemsSource, SelectedValue and SelectedGuidValue look the Id up in
 * ItemsSource and set Text, or clear it when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torretec.Common.FormBuilder.Models;
using Rg.Plugins.Popup.Services;
using OBRETOR.Controls;
using OBRETOR.PageModels;
using Xamarin.Forms;

namespace GenericFormBuilder.Domain.Controls.CustomControls
{
    public class EditorLookupBinding : Editor
    {
        /// <summary>
        /// ItemsSource is one-way, and the selection properties are two-way so a choice made in the
        /// popup flows back to the bound model. Only the first three properties have change
        /// callbacks that refresh Text.
        /// </summary>
        public static BindableProperty ItemsSourceProperty = BindableProperty.Create<EditorLookupBinding, IEnumerable<ControlLookup>>(o => o.ItemsSource, null, BindingMode.OneWay, null, OnItemSourceChanged);
        public static BindableProperty SelectedValueProperty = BindableProperty.Create<EditorLookupBinding, string>(o => o.SelectedValue, null, BindingMode.TwoWay, null, OnSelectedItemChanged);
        public static BindableProperty SelectedGuidValueProperty = BindableProperty.Create<EditorLookupBinding, Guid?>(o => o.SelectedGuidValue, default(Guid?), BindingMode.TwoWay, null, OnSelectedGuidItemChanged);
        public static BindableProperty LookupBinding = BindableProperty.Create<EditorLookupBinding, string>(o => o.SelectedValue, null, BindingMode.TwoWay, null, null);
        public static BindableProperty FilteredValueProperty = BindableProperty.Create<EditorLookupBinding, Guid?>(o => o.FilteredValue, default(Guid?), BindingMode.TwoWay, null, null);
        public static BindableProperty SearchEndPointProperty = BindableProperty.Create<EditorLookupBinding, string>(o => o.SearchEndpoint, null, BindingMode.TwoWay, null, null);
        public static BindableProperty SearchOnFilteredValueProperty = BindableProperty.Create<EditorLookupBinding, bool>(o => o.SearchOnFilteredValue, false, BindingMode.TwoWay, null, null);

        public EditorLookupBinding()
        {
            HeightRequest = 80;
            // Focus is what opens the lookup popup, so the editor is used as a tap target rather
            // than for typing.
            Focused += EditorLookupBinding_Focused;
        }

        void EditorLookupBinding_Focused(object sender, FocusEventArgs e)
        {
            var _popup = new DropdownSearchPopup();
            // The initial item is found by ordinal match of SelectedValue against Id. An empty or
            // unmatched SelectedValue gives the popup model null as its starting item.
            var c = new DropSearchPageModel(ItemsSource.ToList(), ItemsSource.FirstOrDefault(o => o.Id == SelectedValue));
            c.FilteredValue = FilteredValue;
            c.SearchEndpoint = SearchEndpoint;
            c.SearchOnFilteredValue = SearchOnFilteredValue;
            // When the popup closes without a SelectedLookup, both selection values stay as they
            // were, so dismissing the popup keeps the earlier choice.
            c.OnClose += (i, o) =>
            {
                if (((DropSearchPageModel)i).SelectedLookup == null)
                    return;
                // SelectedValue is set first, and its callback updates Text. The Guid is then
                // derived from the same Id: for example, an Id of "42" fails to parse, so
                // SelectedGuidValue becomes null.
                SelectedValue = ((DropSearchPageModel)i).SelectedLookup.Id;
                Guid guidValue;
                if (Guid.TryParse(((DropSearchPageModel)i).SelectedLookup.Id, out guidValue))
                    SelectedGuidValue = guidValue;
                else
                    SelectedGuidValue = null;
            };
            _popup.BindingContext = c;



            // The push is queued on the UI thread and not awaited here, so the handler carries on
            // before the popup is shown.
            Device.BeginInvokeOnMainThread(async () => await PopupNavigation.Instance.PushAsync(_popup, true));

            // Dropping focus right away means a later tap raises Focused again and reopens the
            // popup.
            this.Unfocus();
        }


        public IEnumerable<ControlLookup> ItemsSource
        {
            get
            {
                return (IEnumerable<ControlLookup>)GetValue(ItemsSourceProperty);
            }
            set
            {
                // Returning early on an equal value avoids a redundant SetValue and a second
                // property-changed notification.
                if (Equals(ItemsSource, value))
                    return;

                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged("ItemsSource");
            }
        }

        public string SelectedValue
        {
            get
            {
                // A null stored value is read back as "". Because of that, setting null while the
                // value is already null still passes the ordinal check below, since "" and null
                // are not equal.
                return GetValue(SelectedValueProperty) == null ? "" : GetValue(SelectedValueProperty).ToString();
            }
            set
            {
                if (string.Equals(SelectedValue, value, StringComparison.Ordinal))
                    return;

                SetValue(SelectedValueProperty, value);
                OnPropertyChanged("SelectedValue");
            }
        }

        public Guid? FilteredValue
        {
            get
            {
                return (Guid?)GetValue(FilteredValueProperty);
            }
            set
            {
                if (Equals(FilteredValue, value))
                    return;

                SetValue(FilteredValueProperty, value);
                OnPropertyChanged("FilteredValue");
            }
        }

        public string SearchEndpoint
        {
            get
            {
                return GetValue(SearchEndPointProperty) == null ? "" : GetValue(SearchEndPointProperty).ToString();
            }
            set
            {
                if (string.Equals(SearchEndpoint, value, StringComparison.Ordinal))
                    return;

                SetValue(SearchEndPointProperty, value);
                OnPropertyChanged("SearchEndpoint");
            }
        }

        public bool SearchOnFilteredValue
        {
            get
            {
                return (bool)GetValue(SearchOnFilteredValueProperty);
            }
            set
            {
                if (SearchOnFilteredValue == value)
                    return;

                SetValue(SearchOnFilteredValueProperty, value);
                OnPropertyChanged("SearchOnFilteredValue");
            }
        }

        public Guid? SelectedGuidValue
        {
            get
            {
                // A missing value comes back as null rather than as an empty Guid.
                return GetValue(SelectedGuidValueProperty) == null ? (Guid?)null : (Guid?)GetValue(SelectedGuidValueProperty);
            }
            set
            {
                if (Equals(SelectedGuidValue, value))
                    return;

                SetValue(SelectedGuidValueProperty, value);
                OnPropertyChanged("SelectedGuidValue");
            }
        }

        public string LookupBindingValue
        {
            get
            {
                var v = GetValue(LookupBinding);
                return v == null ? "" : v.ToString();
            }
            set
            {
                if (string.Equals(LookupBindingValue, value, StringComparison.Ordinal))
                    return;

                SetValue(LookupBinding, value);
                OnPropertyChanged("LookupBindingValue");
            }
        }

        /// <summary>
        /// Text is rebuilt from SelectedGuidValue only, so items that arrive after a Guid was bound
        /// still display it. If no Guid is selected, Text is left unchanged. Guid.ToString gives
        /// the lowercase hyphenated form, and Ids must be in that form to match.
        /// </summary>
        private static void OnItemSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var picker = bindable as EditorLookupBinding;
            if (picker.ItemsSource == null)
                return;

            if (picker.SelectedGuidValue != null)
            {
                var p = picker.ItemsSource.FirstOrDefault(o => o.Id == picker.SelectedGuidValue.ToString());
                if (p == null)
                {
                    picker.Text = "";
                }
                else
                {
                    picker.Text = p.DisplayText;
                }

            }
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var picker = bindable as EditorLookupBinding;
            // A null or empty selection clears Text. Otherwise the null-conditional lookup also
            // clears Text when ItemsSource is not set yet or holds no matching Id.
            if (newvalue == null || (newvalue != null && string.IsNullOrEmpty(newvalue.ToString())))
            {
                picker.Text = "";
            }
            else
            {
                var p = picker.ItemsSource?.FirstOrDefault(o => o.Id == newvalue.ToString());
                if (p == null)
                {
                    picker.Text = "";
                }
                else
                {
                    picker.Text = p.DisplayText;
                }

            }
        }

        /// <summary>
        /// Without ItemsSource this returns early and leaves Text as it is. The ItemsSource
        /// callback fills Text in once the items are set.
        /// </summary>
        private static void OnSelectedGuidItemChanged(BindableObject bindable, Guid? oldvalue, Guid? newvalue)
        {
            var picker = bindable as EditorLookupBinding;
            if (picker.ItemsSource == null)
                return;

            if (newvalue == null)
            {
                picker.Text = "";
            }
            else
            {
                var p = picker.ItemsSource.FirstOrDefault(o => o.Id == newvalue.ToString());
                if (p == null)
                {
                    picker.Text = "";
                }
                else
                {
                    picker.Text = p.DisplayText;
                }

            }

        }
    }
}
