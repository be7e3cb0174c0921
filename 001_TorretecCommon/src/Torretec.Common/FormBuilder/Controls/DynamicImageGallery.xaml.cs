/*
 * Shows a form control's list of photos paired with geolocation positions and opens a gallery page
 * to edit them. The constructor loads the control's saved value from the shared form context's
 * ControlValues, rewrites each photo path through the resolved IMobileHelper, and binds Data and
 * visibility to that context. Either button marks this control as the context's
 * CurrentModalControlId and pushes the gallery page with the current list. When the context raises
 * OnReverseInit for that id, the returned collection replaces Data and is written back to
 * ControlValues.
 */
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.ViewModels;
using Torretec.Common.Models;
using Torretec.Interfaces;
using Plugin.Geolocator.Abstractions;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using System.IO;
using FreshTinyIoC;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Torretec.Common.FormBuilder.Models;
using Rg.Plugins.Popup.Pages;

using System.Collections.ObjectModel;
using Torretec.Common.FormBuilder.PageModels;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.Formbuiler.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicImageGallery : ContentView
    {
        IMobileHelper MobileHelper;
        private ITorretecFormBuilderContext MainContext;
        public DynamicImageGallery(TorretecControl control, ITorretecFormBuilderContext context, bool isMinimal = false, bool allowFilepicker = false)
        {
            this.InitializeComponent();
            this.MainContext = context;
            this.BindingContext = MainContext;
            // Each read of OpenGalleryCommand builds a new Command, so the two buttons hold
            // separate but equivalent commands.
            this.btnFrame.Command = OpenGalleryCommand;
            this.btnFrameMinimal.Command = OpenGalleryCommand;

            // Set before the bindings below, which read TorretecControl.BindingProperty.
            TorretecControl = control;

            if (isMinimal)
            {
                this.fullStack.IsVisible = false;
                this.minimalStack.IsVisible = true;
            }
            // Must be resolved before Data is first assigned, because the Data change callback
            // calls MobileHelper for every item in a non-empty list.
            MobileHelper = FreshTinyIoCContainer.Current.Resolve<IMobileHelper>();

            // The "as" cast yields null for a value of any other type, for example an
            // ObservableCollection, and an empty list is used instead.
            var data = context.ControlValues[control.ControlId.ToString()] as List<Tuple<PhotoPageModelItem, Position>>;

            if (data != null)
            {
                foreach (var item in data)
                {
                    // Paths are rewritten in place on the shared item objects, so the list held in
                    // ControlValues sees the new paths too.
                    item.Item1.Path = MobileHelper.GetCorrectPathForFile(item.Item1.Path);
                }
                this.Data = data;
            }
            else
            {
                this.Data = new List<Tuple<PhotoPageModelItem, Position>>();
            }
            if (allowFilepicker)
            {
                this.btnFrameMinimal.Icon = "fa-file";
            }
            // The binding path indexes by control id, so a control with id 12 binds to
            // "ControlVisibility[12]".
            this.SetBinding(IsVisibleProperty, $"ControlVisibility[{control.ControlId}]", mode: BindingMode.TwoWay);
            this.SetBinding(DataProperty, this.TorretecControl.BindingProperty, mode: BindingMode.TwoWay);
            this.controlLabel.Text = control.Text;
            // A null IsRequired counts as false; the chained assignment sets both the property and
            // the label flag.
            controlLabel.ShowAsRequired = IsRequired = control.IsRequired ?? false;

            MainContext.OnReverseInit += delegate (object sender, ReverseInitArgs args)
            {
                // The context is shared by every control on the form, so only the control that
                // opened the modal accepts the returned data.
                if (!(MainContext.CurrentModalControlId == TorretecControl.ControlId))
                {
                    return;
                }
                if (args != null)
                {
                    var returnedData = args.ReturnedData as ObservableCollection<Tuple<PhotoPageModelItem, Position>>;

                    if (returnedData != null)
                    {
                        // A new List instance is built so the Data setter, which compares
                        // references, sees a change and raises notifications.
                        Data = new List<Tuple<PhotoPageModelItem, Position>>(returnedData);
                    }
                }
                else
                {
                    // Null args clear the photos rather than keep the old list.
                    Data = new List<Tuple<PhotoPageModelItem, Position>>();
                }
                // Stores the same list instance that Data now holds, so a later RefreshBinding
                // reads it back.
                context.ControlValues[control.ControlId.ToString()] = Data;
            };
        }

        /// <summary>
        /// Unlike the constructor, a missing or mistyped stored value leaves Data unchanged instead
        /// of resetting it.
        /// </summary>
        public void RefreshBinding()
        {
            var data = MainContext.ControlValues[TorretecControl.ControlId.ToString()] as List<Tuple<PhotoPageModelItem, Position>>;

            if (data != null)
            {
                foreach (var item in data)
                {
                    item.Item1.Path = MobileHelper.GetCorrectPathForFile(item.Item1.Path);
                }
                this.Data = data;
            }
        }

        public static BindableProperty DataProperty = BindableProperty.Create("Data", typeof(List<Tuple<PhotoPageModelItem, Position>>), typeof(DynamicImageGallery), default(List<Tuple<PhotoPageModelItem, Position>>), propertyChanged: OnTabSizeOptionChanged, defaultBindingMode: BindingMode.OneWay);
        public List<Tuple<PhotoPageModelItem, Position>> Data
        {
            get { return (List<Tuple<PhotoPageModelItem, Position>>)GetValue(DataProperty); }
            // List does not override Equals, so this compares references: assigning the same list
            // again does nothing, even if its contents changed.
            set
            {
                if (Object.Equals(this.Data, value))
                {
                    return;
                }
                base.SetValue(DataProperty, value);
                OnPropertyChanged(nameof(Data));
            }
        }

        /// <summary>
        /// Runs on every Data change, so each newly assigned list has its item paths rewritten in
        /// place through MobileHelper.
        /// </summary>
        static void OnTabSizeOptionChanged(BindableObject bindable, object oldValue, object newValue)
        {

            var control = bindable as DynamicImageGallery;
            if (control != null)
            {
                if (control.Data != null)
                {
                    foreach (var item in control.Data)
                    {
                        item.Item1.Path = control.MobileHelper.GetCorrectPathForFile(item.Item1.Path);
                    }
                }
            }
        }



        public static BindableProperty TorretecControlProperty = BindableProperty.Create("TorretecControl", typeof(TorretecControl), typeof(DynamicImage), default(TorretecControl), defaultBindingMode: BindingMode.OneWay);
        public TorretecControl TorretecControl
        {
            get { return (TorretecControl)GetValue(TorretecControlProperty); }
            set
            {
                if (Object.Equals(this.TorretecControl, value))
                {
                    return;
                }
                base.SetValue(TorretecControlProperty, value);
                OnPropertyChanged(nameof(TorretecControl));
            }
        }

        public static BindableProperty IsRequiredProperty = BindableProperty.Create("IsRequired", typeof(bool), typeof(DynamicEntry), false, propertyChanged: isrequiredChanged, defaultBindingMode: BindingMode.OneWay);
        private static void isrequiredChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }
        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set
            {
                if (IsRequired == value)
                {
                    return;
                }
                base.SetValue(IsRequiredProperty, value);
                // Keeps the label's required marker in step with the property when it is changed
                // after construction.
                controlLabel.ShowAsRequired = IsRequired;
                OnPropertyChanged(nameof(IsRequired));
            }
        }


        public ICommand OpenGalleryCommand => new Command(async () =>
        {

            // Recorded before the push so the OnReverseInit handler can tell that this control
            // opened the gallery.
            MainContext.CurrentModalControlId = TorretecControl.ControlId;
            // The current list reference is passed, not a copy; the page is asked to geotag photos
            // and not save them to the device.
            await MainContext.CoreMethods.PushPageModel<GalleryPhotoPageModel>(new GalleryPhotoPageModelConfig()
            {
                Data = this.Data,
                Geotag = true,
                SaveToDevice = false
            }, true, true);
        });

    }
}
