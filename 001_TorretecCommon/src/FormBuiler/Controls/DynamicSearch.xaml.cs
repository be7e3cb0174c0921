/*
 * A Xamarin.Forms view for a form-builder lookup field shows the current selection and has a
 * button that opens a search popup, which is given this view. SelectedItem is bound two-way to a
 * path on the form context, so choosing, clearing or loading a value updates the labels and writes
 * back to the form. Searching goes through SearchCommand to OnlineSearch, which uses reflection to
 * call a generic web API method and maps the returned objects into ControlLookup items sorted by
 * display text. PopupOpen is shared state. The button sets it after pushing the popup, and the
 * selection callback and commands clear it after closing popups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PanCardView;
using Plugin.Connectivity;
using Acr.UserDialogs;
using Torretec.Interfaces;
using DLToolkit.Forms.Controls;
using Torretec.Common.FormBuilder.Models;
using Xamarin.Essentials;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Extensions;
using FreshTinyIoC;
using Torretec.Common.FormBuilder.Interfaces;

namespace Torretec.Common.Formbuiler.Controls
{
    [XamlFilePath("FormBuilder\\Controls\\DynamicSearch.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicSearch : ContentView
    {
        /// <summary>
        /// Form context that also serves as this view's BindingContext, so the binding paths set in
        /// the constructor resolve against it. It is passed on to each popup.
        /// </summary>
        private ITorretecFormBuilderContext MainContext;
        private Label Label;
        /// <summary>
        /// A null value shows the placeholder text and hides the detail label. Any other value
        /// shows its DisplayText, and shows DetailText only when it is non-empty. When a value is
        /// picked while the popup is open, all popups are closed on the main thread, so a selection
        /// ends the search.
        /// </summary>
        public static BindableProperty SelectedItemProperty =
         BindableProperty.Create("SelectedItem",
                                 typeof(ControlLookup),
                                 typeof(DynamicSearch),
                                  new ControlLookup(),
                                 BindingMode.TwoWay,
                                 propertyChanged: (o, e, newValue) =>
                                 {
                                     var slider = (DynamicSearch)o;
                                     if (newValue == null)
                                     {
                                         slider.txtLabel.Text = "No item Selected";
                                         slider.txtLabelDetail.IsVisible = false;
                                     }
                                     else
                                     {
                                         var value = (ControlLookup)newValue;
                                         slider.txtLabel.Text = value.DisplayText;
                                         if (!string.IsNullOrEmpty(value.DetailText))
                                         {
                                             slider.txtLabelDetail.IsVisible = true;
                                             slider.txtLabelDetail.Text = value.DetailText;
                                         }
                                         else
                                             slider.txtLabelDetail.IsVisible = false;


                                         // This runs only for non-null values. ClearCommand
                                         // therefore closes the popups itself after setting null.
                                         if (slider.PopupOpen)
                                             Device.BeginInvokeOnMainThread(async() =>
                                             {
                                                 await slider.Navigation.PopAllPopupAsync();
                                                 slider.PopupOpen = false;
                                             });

                                     }
                                 }
                                 );

        /// <summary>
        /// Holds the control definition. SearchCommand and OnlineSearch read its
        /// TorretecOnlineSearchParams.
        /// </summary>
        public static BindableProperty TorretecControlProperty =
                                        BindableProperty.Create("TorretecControl", 
                                        typeof(TorretecControl), 
                                        typeof(DynamicSearch));

        public static BindableProperty IsRequiredProperty =
                                        BindableProperty.Create("IsRequired", typeof(bool),
                                        typeof(DynamicEntry),
                                        default(bool),
                                        BindingMode.OneWay,
                                        propertyChanged: isrequiredChanged);

        /// <summary>
        /// True only between a completed popup push and the next pop made by this view. The
        /// SelectedItem callback uses it to decide whether to close popups.
        /// </summary>
        bool popupOpen;
        public bool PopupOpen
        {
            get => popupOpen;
            set
            {
                if (popupOpen == value)
                    return;
                popupOpen = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting BindingContext first makes both bindings resolve on the context. For example,
        /// ControlId "A" binds IsVisible to the context's ControlVisibility indexer with key A.
        /// </summary>
        public DynamicSearch(TorretecControl control, ITorretecFormBuilderContext context)
        {
            InitializeComponent();
            MainContext = context;
            BindingContext = MainContext;
            TorretecControl = control;
            this.SetBinding(IsVisibleProperty, $"ControlVisibility[{control.ControlId}]", BindingMode.TwoWay);
            this.SetBinding(SelectedItemProperty, control.BindingProperty, BindingMode.TwoWay);
            Label = txtLabel;
            // Each tap builds a new popup around this view. PopupOpen is set only after the push
            // finishes on the main thread.
            btnFrame.Command = new Command(() => {
                var popup = new DynamicSearchPopup(control, MainContext, this);
                Device.BeginInvokeOnMainThread(async () => {
                    await Navigation.PushPopupAsync(popup);
                    PopupOpen = true;
                });
            });
            controlLabel.Text = control.Text;
            // IsRequired becomes true only when control.IsRequired equals true. The label is also
            // set directly, because the setter returns early when the value is unchanged, for
            // example when it stays false.
            controlLabel.ShowAsRequired = this.IsRequired = control.IsRequired == true;
            // Nothing has been searched yet, so the view starts in the no-results state.
            NoLookups = true;
        }


        /// <summary>
        /// Equal values are skipped. Otherwise SetValue runs the change callback and pushes the
        /// value back through the two-way binding.
        /// </summary>
        public ControlLookup SelectedItem
        {
            get => (ControlLookup)GetValue(SelectedItemProperty);
            set
            {
                if (Equals(SelectedItem, value)) return;
                SetValue(SelectedItemProperty, value);
                OnPropertyChanged();
            }
        }


        string itemCountString;
        public string ItemCountString
        {
            get => itemCountString;
            set
            {
                if (string.Equals(itemCountString, value, StringComparison.Ordinal)) return;
                itemCountString = value;
                OnPropertyChanged();
            }
        }

        public TorretecControl TorretecControl
        {
            get => (TorretecControl)GetValue(TorretecControlProperty);
            set
            {
                if (Equals(TorretecControl, value))
                    return;
                SetValue(TorretecControlProperty,value);
                OnPropertyChanged();
            }
        }

        static void isrequiredChanged(BindableObject bindable, object oldValue, object newValue) { }

        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set
            {
                if (IsRequired == value)
                    return;
                SetValue(IsRequiredProperty, value);
                controlLabel.ShowAsRequired = IsRequired;
                OnPropertyChanged();
            }
        }

        string searchText;
        public string SearchText
        {
            get => searchText;
            set
            {
                if (string.Equals(searchText, value, StringComparison.Ordinal))
                    return;
                searchText = value;
                OnPropertyChanged();
            }
        }

        bool searchLoading;
        public bool SearchLoading
        {
            get => searchLoading;
            set
            {
                if (searchLoading == value)
                    return;
                searchLoading = value;
                OnPropertyChanged();
            }
        }

        bool noLookups;
        public bool NoLookups
        {
            get => noLookups;
            set
            {
                if (noLookups == value)
                    return;
                noLookups = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A new Command is built on every get. The results are reset to empty before any search,
        /// so without online search parameters the outcome is always "Found 0 item(s)". With 3
        /// mapped items, NoLookups becomes false and the text reads "Found 3 item(s)". The loading
        /// flag is toggled through the main thread on both sides of the search.
        /// </summary>
        public Command SearchCommand
        {
            get
            {
                return new Command(async () => {
                    
                    Device.BeginInvokeOnMainThread(() => {
                        SearchLoading = true;
                        
                    });
                    
                    Lookups = new ObservableCollection<ControlLookup>();
                    NoLookups = true;
                    if (TorretecControl.TorretecOnlineSearchParams != null)
                    {
                        await OnlineSearch();
                    }
                    NoLookups = Lookups.Count == 0;
                    ItemCountString = $"Found {Lookups.Count} item(s)";
                    Device.BeginInvokeOnMainThread(() => {
                        SearchLoading = false;
                    });
                });
            }
        }

        /// <summary>
        /// Setting null shows the placeholder and writes null back to the form, and then every
        /// popup is closed.
        /// </summary>
        public Command ClearCommand
        {
            get
            {
                return new Command( async () => {
                    SelectedItem = null;
                    await Navigation.PopAllPopupAsync();
                    PopupOpen = false;
                });
            }
        }
        /// <summary>
        /// Closes the popups and leaves the current selection unchanged.
        /// </summary>
        public Command CancelCommand
        {
            get
            {
                return new Command(async () => {
                    await Navigation.PopAllPopupAsync();
                    PopupOpen = false;
                });
            }
        }
        ObservableCollection<ControlLookup> lookups;
        public ObservableCollection<ControlLookup> Lookups
        {
            get => lookups;
            set
            {
                if (Equals(lookups, value))
                    return;
                lookups = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The item type is known only by its assembly-qualified name, so List&lt;T&gt; is built at
        /// runtime and GetAsync is closed over that list type. The MethodInfo comes from
        /// WebApiCommsService, so Invoke needs the resolved IWebApiComms to be that class or
        /// derived from it. The URL is ApiSearchUrl with the trimmed SearchText appended. For
        /// example, a base of "x/" and text " ab " give "x/ab", and null text appends nothing. The
        /// return value is not used by SearchCommand, which counts Lookups instead.
        /// </summary>
        async Task<bool> OnlineSearch()
        {
            Type listType = typeof(List<>);
            Type apiObjcectType = Type.GetType(TorretecControl.TorretecOnlineSearchParams.TypeAssemblyQualifiedName);
            Type constructedListType = listType.MakeGenericType(apiObjcectType);
            var myConstructedClass = Activator.CreateInstance(constructedListType);
            var resultType = myConstructedClass.GetType();

            var dtoWebs = FreshTinyIoCContainer.Current.Resolve<IWebApiComms>();
            MethodInfo method = typeof(WebApiCommsService).GetMethod("GetAsync");
            MethodInfo generic = method.MakeGenericMethod(resultType);
            var dt = (Task)generic.Invoke(dtoWebs, new object[] { TorretecControl.TorretecOnlineSearchParams.ApiSearchUrl + SearchText?.Trim(), "" ,false,false });

            // Result is read through reflection because the task's generic type is not known at
            // compile time. The response object is expected to expose a Data property that holds
            // the list.
            await dt;
            var res = dt.GetType().GetProperty("Result").GetValue(dt);
            // A null response or null Data gives an empty result, which SearchCommand reports as
            // zero items.
            if (res == null)
            {
                Lookups = new ObservableCollection<ControlLookup>();
                return false;
            }
            var data = res.GetType().GetProperty("Data").GetValue(res);
            if (data == null)
            {
                Lookups = new ObservableCollection<ControlLookup>();
                return false;
            }
            var temp = new List<ControlLookup>();

            // Key and display property names come from the search parameters. The detail property
            // is looked up only when its name is given, so pDetailDisplay stays null otherwise.
            PropertyInfo pKey = apiObjcectType.GetProperty(TorretecControl.TorretecOnlineSearchParams.KeyPropertyName);
            PropertyInfo pDisplay = apiObjcectType.GetProperty(TorretecControl.TorretecOnlineSearchParams.DisplayPropertyName);
            PropertyInfo pDetailDisplay = null;
            if (!string.IsNullOrEmpty(TorretecControl.TorretecOnlineSearchParams.DetailDisplayPropertyName))
            {
                pDetailDisplay = apiObjcectType.GetProperty(TorretecControl.TorretecOnlineSearchParams.DetailDisplayPropertyName);
            }

            // Data is treated as a non-generic ICollection. A failure on one item, such as a
            // property name that does not exist and leaves a null PropertyInfo, is logged, and the
            // remaining items are still mapped.
            foreach (var item in (ICollection)data)
            {
                try
                {
                    var key = pKey.GetValue(item);
                    var disp = pDisplay.GetValue(item);
                    // Key and display values are converted with ToString, and a null value stays
                    // null rather than becoming text.
                    var look = new ControlLookup(key?.ToString(), disp != null ? disp.ToString() : null, false);
                    if (pDetailDisplay != null)
                    {
                        look.DetailText = pDetailDisplay.GetValue(item)?.ToString();
                    }
                    // Every item gets the same image source from the search parameters, and only
                    // when one is configured.
                    if (!string.IsNullOrEmpty(TorretecControl.TorretecOnlineSearchParams.ImageSource))
                        look.ImageSrc = TorretecControl.TorretecOnlineSearchParams.ImageSource;

                    temp.Add(look);
                }
                catch (Exception)
                {
                    Console.WriteLine("Could not add lookup to dynamicSearch " );
                }
            }
            // Items are sorted ascending by DisplayText with the default string comparer, which
            // places null display texts first. Replacing the collection raises a change
            // notification for Lookups.
            Lookups = new ObservableCollection<ControlLookup>(temp.OrderBy(o => o.DisplayText));
            return true;
        }
    }
}
