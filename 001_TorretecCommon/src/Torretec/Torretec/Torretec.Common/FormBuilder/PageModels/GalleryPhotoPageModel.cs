/*
 * Collects a list of photos and files, each paired with an optional GPS position, and returns that
 * list to the page that opened it. Items come from the camera, the gallery or the file picker, and
 * the user can select or remove them. Init takes a config object that seeds the list and sets the
 * camera options and toggles. While the view is visible, a "PhotoParameter" message can replace
 * the list. Photos, Photo and PhotoPosition share selection state through SetSelectedPhoto, which
 * clears every IsSelected flag and marks one item. Save pops with the edited Photos, while Cancel
 * pops with the list as it was loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FreshMvvm;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.Models;
using Torretec.Interfaces;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using ImageSource = Xamarin.Forms.ImageSource;

namespace Torretec.Common.FormBuilder.PageModels
{
    public partial class GalleryPhotoPageModel : FreshBasePageModel
    {
        #region Private Declarations

        /// <summary>
        /// Set by the constructor and used for the camera capture and the single-photo gallery
        /// pick.
        /// </summary>
        private IMediaProvider _mediaProvider;
        /// <summary>
        /// Every command reads this, so Init must run before any command executes.
        /// </summary>
        private GalleryPhotoPageModelConfig config;

        #endregion Private Declarations

        public GalleryPhotoPageModel(IMediaProvider mediaProvider)
        {
            _mediaProvider = mediaProvider;
        }

        #region Init

        public override void Init(object initData)
        {
            base.Init(initData);

            // Any other initData only gets a default config: Photos, _initialPhotos and the two
            // toggles keep their previous values.
            if (initData is GalleryPhotoPageModelConfig)
            {
                var tempData = (GalleryPhotoPageModelConfig)initData;
                config = tempData as GalleryPhotoPageModelConfig;

                if(tempData.Data != null && tempData.Data.Count > 0)
                {
                    // These are two separate collections holding the same tuple objects, so later
                    // adds and removes touch only Photos, while IsSelected changes on items show
                    // through both.
                    _initialPhotos = new ObservableCollection<Tuple<PhotoPageModelItem, Position>>(tempData.Data);
                    Photos = new ObservableCollection<Tuple<PhotoPageModelItem, Position>>(tempData.Data);
                    // Selecting the first item sets Photo and HasPhoto. For example, three
                    // incoming items select the first and set the counter to "3 item(s)".
                    SetSelectedPhoto(Photos[0]);
                    sItemCount = $"{Photos.Count} item(s)";
                }
                else
                {
                    _initialPhotos = new ObservableCollection<Tuple<PhotoPageModelItem, Position>>();
                    Photos = new ObservableCollection<Tuple<PhotoPageModelItem, Position>>();
                }

                AllowFromGallery = tempData.AllowFromGallery;
                AllowFiles = tempData.AllowPickFiles;
            }
            else
            {
                config = new GalleryPhotoPageModelConfig();
            }
        }

        #endregion Init

        #region Properties
        private bool _allowFromGallery;
        public bool AllowFromGallery
        {
            get
            {
                return _allowFromGallery;
            }
            set
            {
                if (_allowFromGallery == value) return;

                _allowFromGallery = value;
                RaisePropertyChanged("AllowFromGallery");
            }
        }

        private bool _allowFiles;
        public bool AllowFiles
        {
            get
            {
                return _allowFiles;
            }
            set
            {
                if (_allowFiles == value) return;

                _allowFiles = value;
                RaisePropertyChanged("AllowFiles");
            }
        }

        public Command TakePhotoCommand
        {
            get
            {
                // Each read of this property builds a fresh Command.
                return new Command(async () =>
                {
                    // The camera is refused only when the device reports geolocation as available
                    // but disabled. A device with no geolocation goes ahead, and this check runs
                    // whatever config.Geotag says.
                    if(CrossGeolocator.Current.IsGeolocationAvailable && CrossGeolocator.Current.IsGeolocationEnabled == false)
                    {
                        Acr.UserDialogs.UserDialogs.Instance.Toast("Please enable your gps before taking a photo");
                        return;
                    }
                    LoadingPhoto = true;

                    // The file name is config.FileName or, when that is empty, a new GUID. The
                    // photo is medium size, capped at 1920 pixels, with quality 80.
                    var mediaFile = await _mediaProvider.TakePhoto(new StoreCameraMediaOptions { SaveMetaData = true, SaveToAlbum = config.SaveToDevice, Directory = config.Directory, Name = string.IsNullOrEmpty(config.FileName) ? Guid.NewGuid().ToString() : config.FileName, PhotoSize = PhotoSize.Medium, MaxWidthHeight = 1920, CompressionQuality = 80 });
                    if (mediaFile != null)
                    {
                        Position location = null;
                        // This is the last known location and can be null. ViewIsAppearing starts
                        // listening when Geotag is on, so the fix can stay current.
                        if(config.Geotag)
                        {
                            location = await CrossGeolocator.Current.GetLastKnownLocationAsync();
                        }
                        Photo = new PhotoPageModelItem { Path = mediaFile.Path };
                        Tuple<PhotoPageModelItem, Position> item = new Tuple<PhotoPageModelItem, Position>(Photo, location);
                        Photos.Add(item);
                        HasPhoto = true;
                        // The setter selects the new last item. With two items before, Count
                        // becomes 3 and the position becomes 2. If PhotoPosition already holds
                        // that index, the setter returns early and only the direct Photo
                        // assignment above applies.
                        PhotoPosition = Photos.Count - 1;
                        sItemCount = $"{Photos.Count} item(s)";
                    }

                    // StartNew with an async lambda returns a nested task, and awaiting the outer
                    // one does not wait for the delay. The command ends at once, and LoadingPhoto
                    // is cleared about 500 ms later on a background continuation, whether or not a
                    // photo was taken.
                    await Task.Factory.StartNew(async () =>
                    {
                        await Task.Delay(500).ContinueWith(task => { LoadingPhoto = false; });
                    });
                });
            }
        }

        public Command PickPhotoCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // The single-pick path uses the injected media provider. The multiple path
                    // resolves IMobileHelper from the FreshIOC container instead. This branch
                    // never sets LoadingPhoto to true but still clears it.
                    if (!config.UserMultiplePhotoGallery)
                    {
                        var mediaFile = await _mediaProvider.PickPhoto(new PickMediaOptions { SaveMetaData = true, PhotoSize = PhotoSize.Medium, CompressionQuality = 80 });
                        if (mediaFile != null)
                        {
                            Photo = new PhotoPageModelItem { Path = mediaFile.Path, PhotoPicked = true };
                            Photos.Add(new Tuple<PhotoPageModelItem, Position>(Photo, null));
                            PhotoPosition = Photos.Count - 1;
                            HasPhoto = true;
                            sItemCount = $"{Photos.Count} item(s)";
                        }
                        await Task.Factory.StartNew(async () =>
                        {
                            await Task.Delay(500).ContinueWith(task => { LoadingPhoto = false; });
                        });
                    }
                    else
                    {
                        LoadingPhoto = true;
                        // This uses the MaxWidthHeight size mode, so the 1920 cap applies here,
                        // unlike the single-pick options.
                        var pickMediaOptions = new PickMediaOptions { SaveMetaData = true, PhotoSize = PhotoSize.MaxWidthHeight, MaxWidthHeight = 1920, CompressionQuality = 80 };

                        var mediaFiles = await FreshIOC.Container.Resolve<IMobileHelper>().OpenGalleryMultiplePhotos(pickMediaOptions);
                        if (mediaFiles != null)
                        {
                            // Each file is appended and selected in turn, so the last picked file
                            // ends up selected and the counter reflects the full total.
                            foreach (var media in mediaFiles)
                            {
                                Photo = new PhotoPageModelItem { Path = media.Path, PhotoPicked = true };
                                Photos.Add(new Tuple<PhotoPageModelItem, Position>(Photo, null));
                                PhotoPosition = Photos.Count - 1;
                                HasPhoto = true;
                                sItemCount = $"{Photos.Count} item(s)";
                            }
                        }
                        await Task.Factory.StartNew(async () =>
                        {
                            await Task.Delay(500).ContinueWith(task => { LoadingPhoto = false; });
                        });
                    }
                });
            }
        }

        public Command PickFileCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // A null result means the picker was cancelled, and nothing changes.
                    var fileData = await CrossFilePicker.Current.PickFile();
                    if (fileData == null)
                        return; // user canceled file picking

                    if (fileData != null)
                    {
                        // IsPhoto false marks an entry that is not an image. DisplayName keeps the
                        // picked file name, and no position is attached.
                        Photo = new PhotoPageModelItem { Path = fileData.FilePath, DisplayName = fileData.FileName, IsPhoto = false };
                        Photos.Add(new Tuple<PhotoPageModelItem, Position>(Photo, null));
                        PhotoPosition = Photos.Count - 1;
                        HasPhoto = true;
                        sItemCount = $"{Photos.Count} item(s)";

                        // LoadingPhoto is never set to true on this path, so this only clears a
                        // flag left by another command.
                        await Task.Factory.StartNew(async () =>
                        {
                            await Task.Delay(500).ContinueWith(task => { LoadingPhoto = false; });
                        });
                    }
                });
            }
        }

        #endregion Properties

        protected override async void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            // Unsubscribing first keeps repeated appearances from stacking handlers. A non-empty
            // message replaces both lists as Init does, and a null or empty message is ignored.
            MessagingCenter.Unsubscribe<List<Tuple<PhotoPageModelItem, Position>>>(this, "PhotoParameter");
            MessagingCenter.Subscribe<List<Tuple<PhotoPageModelItem, Position>>>(this, "PhotoParameter", (data) =>
            {
                if (data != null && data.Count > 0)
                {
                    _initialPhotos = new ObservableCollection<Tuple<PhotoPageModelItem, Position>>(data);
                    Photos = new ObservableCollection<Tuple<PhotoPageModelItem, Position>>(data);
                    SetSelectedPhoto(Photos[0]);
                    sItemCount = $"{Photos.Count} item(s)";
                }
            });
            // The arguments are a minimum interval of 30 seconds and a minimum distance of 6
            // between position updates.
            if (config.Geotag)
            {
                await CrossGeolocator.Current.StartListeningAsync(TimeSpan.FromSeconds(30), 6);
            }
        }

        protected override async void ViewIsDisappearing(object sender, EventArgs e)
        {
            base.ViewIsDisappearing(sender, e);
            // Listening is stopped even when Geotag was off and it never started.
            await CrossGeolocator.Current.StopListeningAsync();

            MessagingCenter.Unsubscribe<List<Tuple<PhotoPageModelItem, Position>>>(this, "PhotoParameter");
        }
        public Command SavePhotoCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Returns the edited Photos collection to the previous page model and pops
                    // this page modally with animation.
                    await CoreMethods.PopPageModel(Photos, true, true);
                });
            }
        }

        public Command RemovePhotoCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Returns early only when there is no usable selection and the list is empty.
                    // With no selection but a non-empty list, it continues and the lookup yields
                    // -1.
                    if ((Photo == null || string.IsNullOrEmpty(Photo.Path)) && Photos.Count == 0) return;

                    // If Photo matches no tuple, index is -1. RemoveAt then throws, Photos[-2]
                    // throws too, and the list is left unchanged.
                    var index = Photos.IndexOf(Photos.SingleOrDefault(x => x.Item1 == Photo));
                    try
                    {
                        // After removal, the item that slid into the same index is selected.
                        // Removing the last of three items (index 2) makes Photos[2] throw, so the
                        // catch selects Photos[1]. When the list becomes empty, both lookups throw
                        // and the selection is cleared below.
                        Photos.RemoveAt(index);
                        SetSelectedPhoto(Photos[index]);
                        HasPhoto = true;
                    }
                    catch
                    {
                        try
                        {
                            SetSelectedPhoto(Photos[index - 1]);
                            HasPhoto = true;
                        }
                        catch
                        {
                        }
                        if (Photos.Count == 0)
                        {
                            Photo = null;
                            HasPhoto = false;
                        }
                    }
                    // The counter is refreshed on every path that gets past the guard, including
                    // the no-op one.
                    sItemCount = $"{Photos.Count} item(s)";
                });
            }
        }

        private ImageSource _loadingImage;

        public ImageSource LoadingImage
        {
            get
            {
                return _loadingImage;
            }
            set
            {
                if (object.Equals(_loadingImage, value)) return;

                _loadingImage = value;
                RaisePropertyChanged("LoadingImage");
            }
        }

        /// <summary>
        /// Set to true while a capture or multi-pick is in progress, and cleared about 500 ms after
        /// the command finishes.
        /// </summary>
        private bool _loadingPhoto;

        public bool LoadingPhoto
        {
            get
            {
                return _loadingPhoto;
            }
            set
            {
                if (_loadingPhoto == value) return;

                _loadingPhoto = value;
                RaisePropertyChanged("LoadingPhoto");
            }
        }

        private bool _hasPhoto;

        public bool HasPhoto
        {
            get
            {
                return _hasPhoto;
            }
            set
            {
                if (_hasPhoto == value) return;

                _hasPhoto = value;
                RaisePropertyChanged("HasPhoto");
            }
        }

        private string _sItemCount;

        /// <summary>
        /// Holds text such as "2 item(s)". An empty initial list leaves it unset.
        /// </summary>
        public string sItemCount
        {
            get
            {
                return _sItemCount;
            }
            set
            {
                if (string.Equals(_sItemCount, value, StringComparison.Ordinal)) return;

                _sItemCount = value;
                RaisePropertyChanged("sItemCount");
            }
        }

        private int _photoPosition;
        /// <summary>
        /// This is the bound index of the current item. The setter selects Photos[value] only when
        /// value is below Count, so 3 with three items is stored but selects nothing.
        /// </summary>
        public int PhotoPosition
        {
            get { return _photoPosition; }
            set
            {
                if (_photoPosition == value) return;

                _photoPosition = value;
                RaisePropertyChanged("PhotoPosition");
                if (Photos.Count > 0 && Photos.Count > value)
                {
                    SetSelectedPhoto(Photos[value]);
                }
            }
        }

        /// <summary>
        /// The position is not updated here, so after a tap selection PhotoPosition can point at a
        /// different item than Photo.
        /// </summary>
        private void SetSelectedPhoto(Tuple<PhotoPageModelItem, Position> tuple)
        {
            foreach (var item in Photos)
            {
                item.Item1.IsSelected = false;
            }
            tuple.Item1.IsSelected = true;
            Photo = tuple.Item1;
            HasPhoto = true;
        }

        private ObservableCollection<Tuple<PhotoPageModelItem, Position>> _photos;

        public ObservableCollection<Tuple<PhotoPageModelItem, Position>> Photos
        {
            get
            {
                return _photos;
            }
            set
            {
                if (object.Equals(_photos, value)) return;

                _photos = value;
                // Raising changes for the command names makes bindings re-read those getters.
                // RemovePhotoCommand then builds a new Command.
                RaisePropertyChanged("RemovePhotoCommand");
                RaisePropertyChanged("PreviewImageCommand");
                RaisePropertyChanged("Photos");
            }
        }

        private PhotoPageModelItem _photo;

        public PhotoPageModelItem Photo
        {
            get
            {
                return _photo;
            }
            set
            {
                if (object.Equals(_photo, value)) return;

                _photo = value;
                RaisePropertyChanged("RemovePhotoCommand");
                RaisePropertyChanged("Photo");
            }
        }

        private ICommand _previewImageCommand;

        public ICommand PreviewImageCommand
        {
            get
            {
                // This command is cached once, unlike the others. Single throws unless exactly one
                // tuple holds the tapped item.
                return _previewImageCommand ?? (_previewImageCommand = new Command<PhotoPageModelItem>((PhotoPageModelItem img) =>
                {
                    var tuple = Photos.Single(x => x.Item1 == img);
                    SetSelectedPhoto(tuple);
                }));
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Returns the list from Init or from the latest message, which drops any adds
                    // and removes. Selection flags changed on shared items remain.
                    await CoreMethods.PopPageModel(_initialPhotos, true, true);
                });
            }
        }

        /// <summary>
        /// Replaced only in Init and in the PhotoParameter handler, never by the add or remove
        /// commands.
        /// </summary>
        private ObservableCollection<Tuple<PhotoPageModelItem, Position>> _initialPhotos;

        /// <summary>
        /// Same lookup as PreviewImageCommand: Single throws unless exactly one tuple holds img.
        /// </summary>
        private void SelectPhoto(PhotoPageModelItem img)
        {
            var tuple = Photos.Single(x => x.Item1 == img);
            SetSelectedPhoto(tuple);
        }

        ~GalleryPhotoPageModel()
        {
        }
    }
}
