/*
 * Shows a form field's image, lets the user replace it from the camera or the gallery, and opens
 * it full size when tapped. The image's file path lives in the shared context's ControlValues,
 * keyed by the control's id. The constructor reads that path to fill the image and binds the
 * view's visibility to the context. The edit button opens a popup of options. The camera and
 * gallery commands close every popup, run the capture, then write the new path back to
 * ControlValues and refresh the image while the actLoading spinner is shown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using FFImageLoading.Forms;
using FFImageLoading.Work;
using FreshTinyIoC;
using Torretec.Common.Common;
using Torretec.Common.FormBuilder.Controls;
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Torretec.Interfaces;
using Plugin.Media.Abstractions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.Formbuiler.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicImage : ContentView
    {
        /// <summary>
        /// Form context shared by the form's controls; its ControlValues entry for this control's
        /// id is read when the view is built and on tap, and written after a capture.
        /// </summary>
        ITorretecFormBuilderContext MainContext;
        IMobileHelper _mobileHelper;
        /// <summary>
        /// Backing fields filled on first read by the command getters, so each getter returns the
        /// same instance afterwards.
        /// </summary>
        ICommand _pickPictureCommand;
        ICommand _takePictureCommand;
        ICommand _clearDocumentCommand;


        public static readonly BindableProperty TorretecControlProperty = BindableProperty.Create("TorretecControl", typeof(TorretecControl), typeof(DynamicImage), null, BindingMode.OneWay);
        public static readonly BindableProperty IsRequiredProperty= BindableProperty.Create("IsRequired", typeof(bool), typeof(DynamicEntry), false, BindingMode.OneWay, propertyChanged: isrequiredChanged);
        public static readonly BindableProperty ImageLoadingProperty = BindableProperty.Create("ImageLoading", typeof(bool), typeof(DynamicImage), false, BindingMode.OneWay);

        public DynamicImage(TorretecControl control, ITorretecFormBuilderContext context)
        {
            _mobileHelper = FreshTinyIoCContainer.Current.Resolve<IMobileHelper>();
            InitializeComponent();
            // BindingContext must be the context so that the ControlVisibility binding path below
            // resolves against it.
            BindingContext = MainContext = context;
            // The stored value is kept as a raw path; the helper turns it into the path the image
            // source uses.
            img.Source = _mobileHelper.GetCorrectPathForFile(context.ControlValues[control.ControlId.ToString()] as string);

            // Binds to the indexer entry for this control, e.g. id 7 binds to
            // ControlVisibility[7], so the context can show or hide the field.
            this.SetBinding(DynamicImage.IsVisibleProperty, $"ControlVisibility[{control.ControlId}]", BindingMode.TwoWay);


            btnEdit.Command = EditPhotoCommand;

            controlLabel.Text = control.Text;
            // GetValueOrDefault turns a null IsRequired into false; the label is set directly
            // because the IsRequired setter skips its update when the value stays false.
            controlLabel.ShowAsRequired = IsRequired = control.IsRequired.GetValueOrDefault();

            // Stored here because TakePicture and PickPicture build their ControlValues key from
            // its ControlId.
            TorretecControl = control;


            var tapRecognizer = new TapGestureRecognizer();
            tapRecognizer.Tapped += (sender, args) =>
            {

                var si = (CachedImage)sender;

                if (si != null)
                {
                    // The path is read again at tap time, not captured earlier, so a photo taken
                    // after construction is the one shown.
                    var path = _mobileHelper.GetCorrectPathForFile(context.ControlValues[control.ControlId.ToString()] as string);

                    // With no stored image there is nothing to enlarge, so the tap is ignored.
                    if (string.IsNullOrEmpty(path))
                    {
                        return;
                    }

                    var popup = new PictureViewPopup();
                    // The anonymous object gives the popup a URLString value to bind to.
                    popup.BindingContext = new { URLString = path };
                    //open popup
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        await PopupNavigation.Instance.PushAsync(popup);
                    });

                }
            };

            img.GestureRecognizers.Add(tapRecognizer);


        }


        public TorretecControl TorretecControl
        {
            get
            {
                return (TorretecControl)GetValue(TorretecControlProperty);
            }
            set
            {
                // Equal values return early, so no change notification is raised.
                if (Object.Equals(TorretecControl, value))
                {
                    return;
                }

                SetValue(TorretecControlProperty, value);
                OnPropertyChanged("TorretecControl");

            }
        }

        static void isrequiredChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }

        public bool IsRequired
        {
            get
            {
                return (bool)GetValue(IsRequiredProperty);
            }
            set
            {
                // Returning early on an unchanged value also avoids touching the label again.
                if (IsRequired == value)
                {
                    return;
                }

                SetValue(IsRequiredProperty, value);
                controlLabel.ShowAsRequired = IsRequired;
                OnPropertyChanged("IsRequired");
            }
        }


        /// <summary>
        /// Each read of this expression-bodied getter builds a new Command; the constructor reads
        /// it once for btnEdit.
        /// </summary>
        public ICommand EditPhotoCommand =>
            new Command(() =>
            {
                var options = new List<View>()
                {
                    new Button { Text = "Camera", Command = TakePictureCommand, StyleClass = new List<string> {"Primary"} },
                    new Button { Text = "Gallery", Command = PickPictureCommand, StyleClass = new List<string> {"Primary"} },
                    new Button { Text = "Clear image", Command = ClearDocumentCommand, StyleClass = new List<string> {"Primary"} }
                };
                var popup = new ListViewPopup();
                popup.SetOptions("Image options available", options);
                // The options popup binds to this view.
                popup.BindingContext = this;
                //open popup
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    await PopupNavigation.Instance.PushAsync(popup);
                });
            });


        public bool ImageLoading
        {
            get
            {
                return (bool)GetValue(ImageLoadingProperty);
            }
            set
            {
                if (ImageLoading == value)
                {
                    return;
                }

                SetValue(ImageLoadingProperty, value);
                OnPropertyChanged("ImageLoading");
            }
        }




        public ICommand PickPictureCommand
        {
            get
            {
                if (_pickPictureCommand == null)
                {
                    _pickPictureCommand = new Command(async () =>
                    {
                        // PopAllAsync closes the options popup and any other open popup before the
                        // picker opens.
                        await PopupNavigation.Instance.PopAllAsync();
                        await PickPicture();
                    }, () => true);
                }
                return _pickPictureCommand;
            }
        }

        public ICommand TakePictureCommand
        {
            get
            {
                if (_takePictureCommand == null)
                {
                    _takePictureCommand = new Command(async () =>
                    {
                        await PopupNavigation.Instance.PopAllAsync();
                        await TakePicture();
                    }, () => true);
                }
                return _takePictureCommand;
            }
        }

        public ICommand ClearDocumentCommand
        {
            get
            {
                if (_clearDocumentCommand == null)
                {
                    _clearDocumentCommand = new Command(async () =>
                    {

                    }, () => true);
                }
                return _clearDocumentCommand;
            }
        }
        /// <summary>
        /// Shows the spinner, then awaits the camera through the resolved media provider. When a
        /// photo comes back, its raw path goes into ControlValues and its converted path into img.
        /// A cancelled capture yields null and leaves the stored value unchanged. The method hides
        /// the spinner and returns true in both cases.
        /// </summary>
        async Task<bool> TakePicture()
        {

            var mediaProvider = FreshTinyIoCContainer.Current.Resolve<IMediaProvider>();

            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                actLoading.IsRunning = true;
                actLoading.IsVisible = true;
            });



            MediaFile picture = await mediaProvider.TakePhoto();
            if (picture != null)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    // The raw path is stored and only converted for display, which matches how the
                    // constructor and the tap handler read it back.
                    MainContext.ControlValues[TorretecControl.ControlId.ToString()] = picture.Path;
                    img.Source = FreshTinyIoCContainer.Current.Resolve<IMobileHelper>().GetCorrectPathForFile(picture.Path); ;
                    // The file is disposed inside the queued action, after its Path has been read.
                    picture.Dispose();
                    picture = null;
                });
            }

            // Queued after the update action, so on the main thread the spinner stops after the
            // new image is assigned.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                actLoading.IsRunning = false;
                actLoading.IsVisible = false;
            });

            return true;
        }



        /// <summary>
        /// Same flow as TakePicture, except the photo comes from the gallery through PickPhoto.
        /// </summary>
        async Task<bool> PickPicture()
        {

            var mediaProvider = FreshTinyIoCContainer.Current.Resolve<IMediaProvider>();


            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                actLoading.IsRunning = true;
                actLoading.IsVisible = true;
            });


            // A null result means the user cancelled; only the spinner is reset in that case.
            MediaFile picture = await mediaProvider.PickPhoto();
            if (picture != null)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    MainContext.ControlValues[TorretecControl.ControlId.ToString()] = picture.Path;
                    img.Source = FreshTinyIoCContainer.Current.Resolve<IMobileHelper>().GetCorrectPathForFile(picture.Path); ;
                    picture.Dispose();
                    picture = null;
                });
            }

            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                actLoading.IsRunning = false;
                actLoading.IsVisible = false;
            });

            return true;
        }

    }
}
