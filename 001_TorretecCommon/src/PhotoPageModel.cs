/*
 * Backs a photo page that keeps a list of photos, each paired with an optional GPS position.
 * Photos arrive from the camera, from the gallery, or as a list sent over MessagingCenter when the
 * view appears. Taking or picking a photo appends to Photos and moves PhotoPosition to the new
 * last index; that setter updates SelectedPhoto, which in turn sets Photo. RemovePhotoCommand
 * deletes the item at PhotoPosition, and SavePhotoCommand hands the whole collection back to the
 * previous page model. Location listening runs from ViewIsAppearing until ViewIsDisappearing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FreshMvvm;
using Torretec.Common.FormBuilder.Models;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace Torretec.Common.FormBuilder.PageModels
{
    public class PhotoPageModel : FreshBasePageModel
    {
        public PhotoPageModel()
        {
            // Photos starts empty rather than null, because the PhotoPosition setter and the
            // message handler read Photos.Count.
            Photos = new ObservableCollection<Tuple<PhotoPageModelItem, Position>>();

            HasPhoto = false;

            // The placeholder image is decoded once from the embedded base64 literal and kept in a
            // byte array.
            byte[] bytes = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAgAAAAIACAYAAAD0eNT6AAAgAElEQVR4Xux9B7hWxbX2HFAURHoVEQFBEAELoqjYe000JrHF3PzxGntico3JNTeaqkYFNWKLGhVQiWCPvWM3sYsNY4umKPZghf9592GOc+ZMWdP2t7/vm3me8xw4e2bNzJqZtd5Zs2ZNC8spcyBzIHMgcyBzIHOg6TjQ0nQ9zh3OHMgcyBzIHMgcyBxgGQDkSZA5kDmQOZA5kDnQhBzIAKAJBz13OXMgcyBzIHMgcyADgDwHMgcyBzIHMgcyB5qQAxkANOGg5y5nDmQOZA5kDmQOZACQ50DmQOZA5kDmQOZAE3IgA4AmHPTc5cyBzIHMgcyBzIEMAPIcyBzIHMgcyBzIHGhCDmQA0ISDnrucOZA5kDmQOZA5kAFAngOZA5kDmQOZA5kDTciBDACacNBzlzMHMgcyBzIHMgcyAMhzIHMgcyBzIHMgc6AJOZABQBMOeu5y5kDmQOZA5kDmQAYAeQ5kDmQOZA5kDmQONCEHMgBowkHPXc4cyBzIHMgcyBzIACDPgcyBzIHMgcyBzIEm5EAGAE046LnLmQOZA5kDmQOZAxkA5DmQOZA5kDmQOZA50IQcyACgCQc9dzlzIHMgcyBzIHMgA4A8BzIHMgcyBzIHMgeakAMZADThoOcuZw5kDmQOZA5kDmQAkOdA5kDmQOZA5kDmQBNyIAOAJhz03OXMgcyBzIHMgcyBDADyHMgcyBzIHMgcyBxoQg5kANCEg567nDmQOZA5kDmQOZABQJ4DmQOZA5kDmQOZA03IgQwAmnDQc5czBzIHMgcyBzIHMgDIcyBzIHMgcyBzIHOgCTmQAUATDnrucuZA5kDmQOZA5kAGAHkOZA5kDmQOZA5kDjQhBzIAaMJBz13OHMgcyBzIHMgcyADAcQ6cd955qy5ZsmTXpUuXbtHS0jJ+6dKlQ5YuXbpyp06d2vGypaU9a+X/o9qQv+nKm/7u2FW2dOlSZRGXv6vy+v6NUo6SB52i5JPzUMqoaFPKUfJQaFeNDqXNOU/7dUYZw5yHsSVLlvynU6dOrzPGnliyZMmdS5YsuXrWrFn4f05EDmQAQGTU2WefvdkXX3zx45aWlh1FZR+ixGOXjan8OVtClb2vcPdV0jHriyVkKW2i1EWhk/NkZWpauz6gljI3K5Jn6ZIlS25saWk58ZJLLrmLKNqbOlsGAJbhnzFjxgjG2JktLS07xFTYIbRcrAcxZjdlcbsIHV8lVUVQQOVNgwvetmlG4UeZeShzjdKeTKe9JKHwzGfOx+LzkiVL/rxkyZLDZ8+e/VIMGdioNDIAMIzsjBkz/qulpeVMxlhXF6Wb2vxPBQ9i11RlxO+6nX6oYqcqbcrCp9LyEU5l047VxkynvhQTZZ5TxjTTIY37Ry0tLYdefPHFFzWqAg/tVwYACg4ed9xxnQYMGDC9paXlcJsSjaXsqUqdmo+326b45e6bgICvYKIIq7IVsG+bKDzIeczCuUz+UMaZ0p5Mh6Rw22WqpQVAGq/pI0eO/OFxxx23JFRhNlr5DACkEV2m/P/IGNvfR7lTFDQlT4jFwVf5m3b7VAUdko8iiGPloQj0nKf+z9MpY0iZU5lOXQMAOP1etMYaa3wng4D245gBgAQAZsyYcTpjrNj52wCAryJPXU4HHlzQa4jzXyyBSgUTlPqaOU8zKy9K36uWhzJXKW3OdDrcYpp+ySWX/MBFDjZ63gwAhBE+66yzvrN06dLzqbvvlIrcl3YM5W+yBMQSKhQBVq8AgNK3WHzMdOrfSkEZw1rmodRdR3P+gJkzZ17c6Iqd2r8MAJZx6pxzzhn5xRdfPOni8EdR0rHyUCwSNuWv8wcIPfePJSAoQsQXFMRqY6ZjVrhV44/vnKL0I+cxHwtUyAegaCjas2TJko8YYxPy7YDWscsAYNkcnjFjxk2Mse34lLaZ/2NaCSggIQQAUB0BKQLNV6Bmxe2+U6XwOtaYNSodCg9zHve5SZkvqfJQ6FrG9PqZM2fuQt0lN3K+DAAYY2edddZWS5cuvU0caAoAGDhwIJswYQIbPHgwW2GFFRp5njR830xWkEbsfDP1txn62mx9/Oyzz9jrr7/ObrvtNvbwww87R/ZsaWnZIgcLyhaAQrbPmDHjRsbY9lQAsOqqq7J1112XDRo0SBnOtxEVRqP3qRkEqDyGzdLnZuhnM/fx3XffZVdccQV78MEH201xyxHEn2fOnLlzo8s1W/+a3gLw+9//fhhj7G/UWP5rr702Gzt2LOvdu7eNt/l7nXGgGYSoOCTN0t/czzpbiIbm6sby008/ZXfccUcBBHiyAIClnTp1GnrxxRf/vXG4496TpgcAZ5555mEtLS1nyKxTHQFg57/++uszmP5zajwONIui0AnIxhvRL3vUDGPb7H1cvHgxu/DCC9mjjz5aDDzBCfGQmTNnntXI897Wt6YHADNmzABk3JMCAKZOncpGjx7NOnfubONr/l6nHGgGIZoBQJ1OTkuzm2Hu2vq4cOFCdsIJJ1ABwJyZM2d+ozFnA61XTQ8AzjzzzOdbWlpG2QBAt27d2A477MD69+9P42zOVZccsAmYuuyUh0k197P+ONAMc9fWx48//pj99Kc/ZR988IHVAtDS0vLsJZdcMrb+Rjpei5seAJxxxhkfde7cuZsNAPTr149tt912bOWVV47H/UypchywCZjKNTiwQc3S32boZ+4jY1988QU78cQT2d/+9jcrAEBMgNmzZ3cPXEJ1XbypAcCcOXM6//vf//6ccg8fHv9bb7016969qedLXU92auObQZA22zFAM4xp7iNDoB82bdo09uyzz1oBAPg1a9asptaBTd354447brn+/ft/lgEAVTU2R75mEKQZADTeXG6GeWvrIwDA9OnT2YIFCzIAIEzxDAD69/8MfLIF/skWAMJsaqAsNkHTQF1VBlFppP41E9hp9Hlr618GAG4rNwOARADgP//5j7NgpYbsdRvixs2dkl82QVNPXLXxqZH6ahoXXT9t/KmnsW7UseSRVm39ywDAbbZmAJAIALz88stOACC1EKp3+jYnTbdpHyd3ap6GtLLKbQvpl2vZzAczx2wK1ZXfqfL36dOHLb/88gV5U5szAHAbgQwAKgAAUgqplLT5VCujjlrUpVtKZfbXZTlXtV0uffDJ26z99uGVS5kqgYMMAFxGjp43AwANAMBCUbC4+gBQLQAphVdK2mUr5DL6Yls2VWhDFS0hNr7F+F5F3sfoVz3SqAUwyAAgzUzJAKCGACClUEtJWwZHaabmF1RT98XW/lrXr2pfFdtk4yP1eyP3jcqDeqPmtXyJsZgAiRZ5AAgNsAAAAABJRU5ErkJggg==");
            byte[] loadingImageStream = bytes;
            // The factory builds a fresh MemoryStream over the same bytes each time it is called,
            // so the image source can be read more than once.
            LoadingImage = ImageSource.FromStream(() =>
            {
                return new MemoryStream(loadingImageStream);
            });

            // The page starts in the loading state; the message handler or a command's delayed
            // reset clears it.
            LoadingPhoto = true;

        }

        ~PhotoPageModel()
        {
        }

        public Command TakePhotoCommand
        {
            get
            {
                // The getter builds a new Command on every read, so each binding holds its own
                // instance.
                return new Command(async () =>
                {
                    // Only blocks the capture when geolocation exists on the device but is
                    // switched off; if it is unavailable, the capture still goes ahead and no
                    // position is recorded.
                    if (CrossGeolocator.Current.IsGeolocationAvailable && CrossGeolocator.Current.IsGeolocationEnabled == false)
                    {
                        UserDialogs.Instance.Toast("Please enable your gps before taking a photo");
                        return;
                    }

                    LoadingPhoto = true;

                    // Each capture gets a new Guid as its file name, so repeated shots do not
                    // collide.
                    var photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                    {
                        SaveMetaData = true,
                        Name = Guid.NewGuid().ToString(),
                        PhotoSize = PhotoSize.Medium,
                        CompressionQuality = 80
                    });

                    // A null result means nothing was captured: the list is left unchanged, but
                    // the loading flag is still reset below.
                    if (photo != null)
                    {
                        // Uses the last known fix, not a fresh reading; it can be null, and that
                        // null is stored with the photo.
                        var position = await CrossGeolocator.Current.GetLastKnownLocationAsync();

                        Photo = new PhotoPageModelItem()
                        {
                            Path = photo.Path
                        };
                        Photos.Add(new Tuple<PhotoPageModelItem, Position>(Photo, position));

                        HasPhoto = true;

                        // Moving to the last index selects the new photo through the PhotoPosition
                        // setter; with 3 photos already present, the new one lands at index 3.
                        PhotoPosition = Photos.Count - 1;
                    }

                    // LoadingPhoto is cleared about one second after the command ends, whether or
                    // not a photo was taken or picked.
                    await Task.Factory.StartNew(async () =>
                    {   
                        await Task.Delay(1000)
                            .ContinueWith(
                            a =>
                            {
                                LoadingPhoto = false;
                            });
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
                    LoadingPhoto = true;

                    // Gallery picks carry no file name option, and each one is stored with a null
                    // position.
                    var photo = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions()
                    {
                        SaveMetaData = true,
                        PhotoSize = PhotoSize.Medium,
                        CompressionQuality = 80
                    });

                    if (photo != null)
                    {
                        Photo = new PhotoPageModelItem()
                        {
                            Path = photo.Path
                        };
                        Photos.Add(new Tuple<PhotoPageModelItem, Position>(Photo, null));

                        // PhotoPosition is set before HasPhoto here; the order in TakePhotoCommand
                        // is the reverse.
                        PhotoPosition = Photos.Count - 1;

                        HasPhoto = true;
                    }

                    await Task.Factory.StartNew(async () =>
                    {
                        await Task.Delay(1000)
                            .ContinueWith(
                            a =>
                            {
                                LoadingPhoto = false;
                            });
                    });
                });
            }
        }

        /// <summary>
        /// Each appearance subscribes again; ViewIsDisappearing removes the subscription so that
        /// they stay paired.
        /// </summary>
        protected override async void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);

            // The sender must publish a List of the same tuple type under "PhotoParameter"; other
            // payload types do not reach this handler.
            MessagingCenter.Subscribe<List<Tuple<PhotoPageModelItem, Position>>>(this, "PhotoParameter", PhotoPage =>
            {
                // A non-empty list replaces Photos with a copy and shows its first item. A null or
                // empty list keeps the current photos but still clears the loading flag.
                if (PhotoPage != null && PhotoPage.Count > 0)
                {
                    Photos = new ObservableCollection<Tuple<PhotoPageModelItem, Position>>(PhotoPage);
                    Photo = Photos[0].Item1;
                }

                LoadingPhoto = false;

                if (Photos.Count > 0)
                {
                    HasPhoto = true;
                }

            }, null);

            // Location updates are requested with a 30-second minimum interval, a minimum distance
            // of 6 and no heading. They keep running until the view disappears.
            await CrossGeolocator.Current.StartListeningAsync(TimeSpan.FromSeconds(30), 6, false, null);

            UserDialogs.Instance.Toast("Swipe left or right to view multiple photos");
        }

        protected override async void ViewIsDisappearing(object sender, EventArgs e)
        {
            base.ViewIsDisappearing(sender, e);

            // Stops the listener started in ViewIsAppearing before dropping the message
            // subscription.
            await CrossGeolocator.Current.StopListeningAsync();

            MessagingCenter.Unsubscribe<List<Tuple<PhotoPageModelItem, Position>>>(this, "PhotoParameter");
        }

        public Command SavePhotoCommand
        {
            get
            {
                // The pop is marshalled onto the main thread, and Photos is passed back as the
                // returned data. The true argument marks the page as modal.
                return new Command(() =>
                {
                    Device.BeginInvokeOnMainThread(
                        async () =>
                        {
                            await CoreMethods.PopPageModel(Photos, true);
                        });
                });
            }
        }

        public Command RemovePhotoCommand
        {
            get
            {
                // Requires PhotoPosition to index an existing item. Example: with 3 photos at
                // position 2, index 2 is removed and the position becomes 1.
                return new Command(() =>
                {
                    Photos.RemoveAt(PhotoPosition);

                    // Clamped at 0. Removing the first item leaves the position at 0, so the
                    // setter returns early and selects nothing new.
                    PhotoPosition = Math.Max(PhotoPosition - 1, 0);

                    if (Photos.Count > 0)
                    {
                        // SelectedPhoto is set explicitly because the PhotoPosition setter skips
                        // selection when the value did not change, as in the index-0 case.
                        SelectedPhoto = Photos[PhotoPosition];
                        HasPhoto = true;
                    }
                    else
                    {
                        HasPhoto = false;
                    }
                });
            }
        }

        ImageSource _loadingImage;
        public ImageSource LoadingImage
        {
            get => _loadingImage;

            set
            {
                // Equals handles a null on either side, so clearing or setting the same source
                // raises no notification.
                if (Equals(_loadingImage, value)) return;
                _loadingImage = value;
                RaisePropertyChanged(nameof(LoadingImage));
            }
        }

        bool _loadingPhoto;

        public bool LoadingPhoto
        {
            get => _loadingPhoto;

            set
            {
                if (_loadingPhoto == value) return;
                _loadingPhoto = value;
                RaisePropertyChanged(nameof(LoadingPhoto));
            }
        }

        bool _hasPhoto;

        public bool HasPhoto
        {
            get => _hasPhoto;

            set
            {
                if (_hasPhoto == value) return;
                _hasPhoto = value;
                RaisePropertyChanged(nameof(HasPhoto));
            }
        }

        int _photoPosition;
        public int PhotoPosition
        {
            get => _photoPosition;

            set
            {
                if (_photoPosition == value) return;
                _photoPosition = value;
                // Raises a change notification for RemovePhotoCommand as well as for the position,
                // so bindings re-read that command.
                RaisePropertyChanged(nameof(RemovePhotoCommand));

                RaisePropertyChanged();

                // Out-of-range values are stored and announced, but they leave SelectedPhoto
                // unchanged.
                if (Photos.Count > 0 && value >= 0 && value < Photos.Count)
                {
                    SelectedPhoto = Photos[value];
                }
            }
        }

        ObservableCollection<Tuple<PhotoPageModelItem, Position>> photos;

        public ObservableCollection<Tuple<PhotoPageModelItem, Position>> Photos
        {
            get => photos;
            set
            {
                if (Equals(photos, value)) return;
                photos = value;
                // Replacing the collection also raises a change for RemovePhotoCommand, so
                // bindings re-read the command against the new list.
                RaisePropertyChanged(nameof(RemovePhotoCommand));
                RaisePropertyChanged(nameof(Photos));
            }
        }

        PhotoPageModelItem _photo;

        public PhotoPageModelItem Photo
        {
            get => _photo;

            set
            {
                if (Equals(_photo, value)) return;
                _photo = value;
                RaisePropertyChanged(nameof(Photo));
            }
        }

        Tuple<PhotoPageModelItem, Position> _selectedPhoto;
        public Tuple<PhotoPageModelItem, Position> SelectedPhoto
        {
            get => _selectedPhoto;

            set
            {
                // Compares through the property getter. A null value is stored, but Photo is left
                // unchanged and no change is raised.
                if (Equals(SelectedPhoto, value)) return;
                _selectedPhoto = value;
                if (value != null)
                {
                    // Keeping Photo in step with the selection makes SelectedPhoto the single path
                    // by which position changes reach the displayed item.
                    Photo = value.Item1;
                    RaisePropertyChanged();
                }
            }
        }

    }
}
