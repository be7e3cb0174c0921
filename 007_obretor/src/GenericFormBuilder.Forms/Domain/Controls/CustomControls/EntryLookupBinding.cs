/*
 * An Entry that works as a lookup picker. Focusing it opens a searchable popup over a list of
 * ControlLookup items, and closing that popup writes the chosen item's Id back into bindable
 * properties. SelectedValue holds the Id as text, and SelectedGuidValue holds it parsed as a Guid.
 * A change to either of them, or to ItemsSource, sets the Entry's Text to the matching item's
 * DisplayText. FilteredValue and SearchOnFilteredValue narrow the items handed to the popup, and a
 * non-empty SearchEndpoint also starts an online search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torretec.Common.FormBuilder.Models;
using OBRETOR.Controls;
using OBRETOR.PageModels;
using Rg.Plugins.Popup.Services;

using Xamarin.Forms;


namespace GenericFormBuilder.Domain.Controls.CustomControls
{
    public class EntryLookupBinding : Entry
    {
        /// <summary>
        /// Each new list runs OnItemSourceChanged, so a Guid selected before the items arrived
        /// still gets its display text once they exist.
        /// </summary>
        public static BindableProperty ItemsSourceProperty = BindableProperty.Create<EntryLookupBinding, List<ControlLookup>>(
            o => o.ItemsSource,
            null,
            BindingMode.OneWay,
            propertyChanged: OnItemSourceChanged);
        public static BindableProperty SelectedValueProperty = BindableProperty.Create<EntryLookupBinding, string>(
            o => o.SelectedValue,
            null,
            BindingMode.TwoWay,
            propertyChanged: OnSelectedItemChanged);
        public static BindableProperty SelectedGuidValueProperty = BindableProperty.Create<EntryLookupBinding, Guid?>(
            o => o.SelectedGuidValue,
            null,
            BindingMode.TwoWay,
            propertyChanged: OnSelectedGuidItemChanged);
        /// <summary>
        /// Read and written only through LookupBindingValue, and it has no change callback.
        /// </summary>
        public static BindableProperty LookupBinding = BindableProperty.Create<EntryLookupBinding, string>(
            o => o.SelectedValue,
            null,
            BindingMode.TwoWay);
        public static BindableProperty FilteredValueProperty = BindableProperty.Create<EntryLookupBinding, Guid?>(
            o => o.FilteredValue,
            null,
            BindingMode.TwoWay);
        public static BindableProperty SearchEndPointProperty = BindableProperty.Create<EntryLookupBinding, string>(
           o => o.SearchEndpoint,
           null,
           BindingMode.TwoWay);
        /// <summary>
        /// Defaults to false, so by default every item in ItemsSource is offered in the popup.
        /// </summary>
        public static BindableProperty SearchOnFilteredValueProperty = BindableProperty.Create<EntryLookupBinding, bool>(
           o => o.SearchOnFilteredValue,
           false,
           BindingMode.TwoWay);
        public static BindableProperty DisplayValueProperty = BindableProperty.Create<EntryLookupBinding, string>(
           o => o.DisplayValue,
           null,
           BindingMode.TwoWay);
        /// <summary>
        /// A new popup is created on every focus, and this field keeps only the latest one.
        /// </summary>
        DropdownSearchPopup _popup;
        public EntryLookupBinding()
        {
            this.Focused += EntryLookupBinding_Focused;
        }

        private void EntryLookupBinding_Focused(object sender, FocusEventArgs e)
        {
            _popup = new DropdownSearchPopup();
            // With SearchOnFilteredValue true, only items whose ValueForVisible equals
            // FilteredValue as text are passed. For example, FilteredValue 3f2a…-… keeps just the
            // items tagged with that same lowercase Guid string. The second argument is the item
            // whose Id matches SelectedValue, or null if no item matches.
            var model = new DropSearchPageModel(ItemsSource.Where(o => SearchOnFilteredValue == true ? o.ValueForVisible == FilteredValue?.ToString() : true).ToList(), ItemsSource.FirstOrDefault(o => o.Id == SelectedValue));
            model.FilteredValue = FilteredValue;
            model.SearchEndpoint = SearchEndpoint;
            model.SearchOnFilteredValue = SearchOnFilteredValue;
            if (!string.IsNullOrEmpty(SearchEndpoint))
            {
                // The search starts with an empty query, so the popup can show server results
                // before the user types anything.
                model.SearchOnline("", SearchEndpoint, SearchOnFilteredValue, FilteredValue);
            }

            model.OnClose += async (i, o) =>
            {
                // Clearing the selection in the popup clears both the string Id and the Guid Id.
                if (((DropSearchPageModel)i).SelectedLookup == null)
                {
                    SelectedValue = null;
                    SelectedGuidValue = null;
                }
                else
                {

                    // The item is added before SelectedValue is set because OnSelectedItemChanged
                    // looks the Id up in ItemsSource. Without this step, an item found only by the
                    // online search would leave Text blank. The list is changed in place, so the
                    // ItemsSource callback does not run.
                    if (ItemsSource.FirstOrDefault(z => z.Id == ((DropSearchPageModel)i).SelectedLookup.Id) == null)
                        ItemsSource.Add(((DropSearchPageModel)i).SelectedLookup);
                    SelectedValue = ((DropSearchPageModel)i).SelectedLookup.Id;
                    Guid outp;
                    // An Id that is not Guid text, such as "A12", leaves SelectedGuidValue null
                    // while SelectedValue keeps "A12".
                    if (Guid.TryParse(((DropSearchPageModel)i).SelectedLookup.Id, out outp))
                        SelectedGuidValue = outp;
                    else
                        SelectedGuidValue = null;
                }

                // PopAllAsync closes every open popup, not only this one.
                await PopupNavigation.Instance.PopAllAsync();
            };
            _popup.BindingContext = model;
            // The push is queued on the main thread. Unfocus then runs at once, so the Entry does
            // not keep focus and the next tap raises Focused again.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.Instance.PushAsync(_popup);
            });
            Unfocus();
        }

        public Guid? FilteredValue
        {
            get { return (Guid?)GetValue(FilteredValueProperty); }
            set
            {
                // Guid? equality compares values, so assigning the current value raises no change
                // notification.
                if (FilteredValue.Equals(value)) return;
                SetValue(FilteredValueProperty, value);
                OnPropertyChanged(nameof(FilteredValue));
            }
        }

        public string DisplayValue
        {
            // A null stored value reads back as an empty string.
            get { return GetValue(DisplayValueProperty) == null ? "" : GetValue(DisplayValueProperty).ToString(); }
            set
            {
                if (String.Equals(DisplayValue, value, StringComparison.Ordinal)) return;
                SetValue(DisplayValueProperty, value);
                OnPropertyChanged(nameof(DisplayValue));
            }
        }
        public string SearchEndpoint
        {
            get { return GetValue(SearchEndPointProperty) == null ? "" : GetValue(SearchEndPointProperty).ToString(); }
            set
            {
                if (String.Equals(SearchEndpoint, value, StringComparison.Ordinal)) return;
                SetValue(SearchEndPointProperty, value);
                OnPropertyChanged(nameof(SearchEndpoint));
            }
        }

        public bool SearchOnFilteredValue
        {
            get { return (bool)GetValue(SearchOnFilteredValueProperty); }
            set
            {
                if (SearchOnFilteredValue.Equals(value)) return;
                SetValue(SearchOnFilteredValueProperty, value);
                OnPropertyChanged(nameof(SearchOnFilteredValue));
            }
        }
        public List<ControlLookup> ItemsSource
        {
            get { return (List<ControlLookup>)GetValue(ItemsSourceProperty); }
            set
            {
                if (Equals(ItemsSource, value)) return;
                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged(nameof(ItemsSource));
            }
        }

        public string SelectedValue
        {
            // Setting null stores null but reads back as "". So after the popup clears the
            // selection, the getter still returns "".
            get { return GetValue(SelectedValueProperty) == null ? "" : GetValue(SelectedValueProperty).ToString(); }
            set
            {
                if (String.Equals(SelectedValue, value, StringComparison.Ordinal)) return;
                SetValue(SelectedValueProperty, value);
                OnPropertyChanged(nameof(SelectedValue));
            }
        }
        public Guid? SelectedGuidValue
        {
            get
            {
                return GetValue(SelectedGuidValueProperty) != null ? (Guid?)GetValue(SelectedGuidValueProperty) : null;
            }
            set
            {
                // Equal values are skipped, so OnSelectedGuidItemChanged only runs for a real
                // change.
                if (SelectedGuidValue.Equals(value)) return;
                SetValue(SelectedGuidValueProperty, value);
                OnPropertyChanged(nameof(SelectedGuidValue));
            }
        }

        public string LookupBindingValue
        {
            get
            {
                var res = GetValue(LookupBinding);
                return res == null ? "" : res.ToString();
            }
            set
            {
                // The comparison is ordinal, so "abc" and "ABC" count as different values and both
                // get stored.
                if (String.Equals(LookupBindingValue, value, StringComparison.Ordinal)) return;
                SetValue(LookupBinding, value);
                OnPropertyChanged(nameof(LookupBindingValue));
            }
        }

        /// <summary>
        /// Runs only when a Guid is already selected. A non-empty DisplayValue wins over the
        /// lookup. Otherwise Text comes from the item whose Id matches the Guid, or is cleared if
        /// no item matches.
        /// </summary>
        static void OnItemSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
        {

            var picker = bindable as EntryLookupBinding;
            if (picker.ItemsSource is null) return;
            if (picker.SelectedGuidValue != null)
            {

                if (string.IsNullOrEmpty(picker.DisplayValue))
                {
                    // Guid.ToString gives the lowercase hyphenated form, so an Id stored in upper
                    // case or without hyphens never matches here.
                    var value = picker.ItemsSource.FirstOrDefault(o => o.Id == picker.SelectedGuidValue.ToString());
                    if (value == null)
                    {
                        picker.Text = "";

                    }
                    else
                    {
                        picker.Text = value.DisplayText;


                    }
                }
                else picker.Text = picker.DisplayValue;

            }

        }
        static void OnSelectedItemChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var picker = bindable as EntryLookupBinding;
            // Null and empty Ids both clear Text and skip the lookup.
            if (newvalue == null || (newvalue != null && string.IsNullOrEmpty(newvalue.ToString())))
            {
                picker.Text = "";
                return;
            }
            // The null-conditional lets this run before ItemsSource is set. In that case value is
            // null and Text is cleared.
            var value = picker.ItemsSource?.FirstOrDefault(o => o.Id == newvalue.ToString());
            if (value == null)
            {
                picker.Text = "";

            }
            else
            {
                picker.Text = value.DisplayText;


            }

        }
        static void OnSelectedGuidItemChanged(BindableObject bindable, Guid? oldvalue, Guid? newvalue)
        {
            var picker = bindable as EntryLookupBinding;
            // Unlike the string callback, this returns without touching Text when there is no list
            // yet. OnItemSourceChanged then fills Text in once the items are bound.
            if (picker.ItemsSource is null) return;
            if (newvalue == null)
            {
                picker.Text = "";
                return;
            }
            // For example, a Guid 0f8fad5b-d9cb-469f-a165-70867728950e matches only an item whose
            // Id is exactly that lowercase hyphenated string.
            var value = picker.ItemsSource.FirstOrDefault(o => o.Id == newvalue.ToString());
            if (value == null)
            {
                picker.Text = "";

            }
            else
            {
                picker.Text = value.DisplayText;


            }


        }
    }
}
