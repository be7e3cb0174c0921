/*
 * Declares the private state of a FreshMvvm page model, declared partial: injected services,
 * display flags, a preview image and observable photo collections whose entries pair each photo
 * item with a location.
 */
using Torretec.Common.FormBuilder.Commands;
using Torretec.Common.FormBuilder.Customs;
using Torretec.Common.FormBuilder.Helpers;
using Torretec.Common.FormBuilder.Models;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Torretec.Common.FormBuilder.PageModels
{
    using Torretec.Common.Models;
    using Torretec.Interfaces;
    using System;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    public partial class GalleryPhotoPageModel : FreshMvvm.FreshBasePageModel
    {
        private IMediaProvider _mediaProvider;
        private GalleryPhotoPageModelConfig config;

        private bool _galleryPhotoListView;
        private bool _noItemFound;
        private ImageSource _previewImage;
        private bool _displayLoader;

        private bool _displayLocation;

        private string _currentUserImagePath;

        private int _photoPosition;

        /// <summary>
        /// Each tuple pairs a photo item with a Position, which resolves to the Plugin.Geolocator
        /// type, so a photo's coordinates travel with it.
        /// </summary>
        private ObservableCollection<Tuple<PhotoPageModelItem, Position>> _initialPhotos;

        /// <summary>
        /// Same tuple shape as _initialPhotos, so entries can move between the two collections
        /// unchanged.
        /// </summary>
        private ObservableCollection<Tuple<PhotoPageModelItem, Position>> _photos;
        private PhotoPageModelItem selectedImageModel;
        private ICommand _previewImageCommand;
    }
}
