/*
 * Drives a vehicle detail screen with three tabs (details, offers, gallery), switched from a
 * bottom bar. Init takes either a Vehicle or a Guid; for a Guid the vehicle is first fetched from
 * the web API. VehicleLoaded then sorts the offers, resolves the person the vehicle came from,
 * reads the user's Settings, and in the background downloads missing photos and loads the gallery
 * from the local SQLite repo. Offers and photos are acted on through bound selection properties,
 * whose setters open action sheets on the main thread. Edits are saved through SaveCommand, which
 * first needs the lookup lists that EditCommand loads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.IO;
using Acr.UserDialogs;
using FreshMvvm;
using FreshTinyIoC;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.Models;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using MobileRepo.Models;
using MobileRepo.ViewModels;
using Newtonsoft.Json;
using Plugin.Media.Abstractions;
using Rg.Plugins.Popup.Services;
using SQLite;
using OBRETOR.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace OBRETOR.PageModels
{
    /// <summary>
    /// FreshMvvm calls Init when this page is pushed. It calls ReverseInit when a page pushed from
    /// here, such as the offer editor, pops back with data.
    /// </summary>
    public class VehicleDetailPageModel : FreshBasePageModel
    {
        private readonly IMediaProvider _photoProvider;
        #region "Constructor"
        /// <summary>
        /// Only stores the injected services; all loading starts in Init.
        /// </summary>
        public VehicleDetailPageModel(IRepoService<SQLiteAsyncConnection> repo, ISyncDataProvider<SyncAction> sync, IWebApiComms comms, ICredentialService creds, IMobileHelper mHelper, IFileProvider fileProvider, IMediaProvider photoProvider)
        {
            _repo = repo;
            _sync = sync;
            _comms = comms;
            _creds = creds;
            _photoProvider = photoProvider;
            _mobileHelper = mHelper;
            _file = fileProvider;
        }
        #endregion
        #region "Properties"
        /// <summary>
        /// Tab index behind SelectedCarouselIndex: 0 is Details, 1 is Offers, 2 is Gallery.
        /// </summary>
        private int _SelectedCarouselIndex = 0;

        private readonly IRepoService<SQLiteAsyncConnection> _repo;
        private readonly ISyncDataProvider<SyncAction> _sync;
        private readonly IWebApiComms _comms;
        private readonly ICredentialService _creds;
        private readonly IMobileHelper _mobileHelper;
        private readonly IFileProvider _file;

        /// <summary>
        /// The current user's settings row, read in VehicleLoaded. Its AutoDownloadPictures flag
        /// decides whether SyncGallery fetches missing photos without being asked.
        /// </summary>
        public Settings Settings { get => _settings; set { if (Equals(_settings, value)) return; _settings = value; RaisePropertyChanged("Settings"); } }
        private Settings _settings;
        
        #endregion

        #region "Overrides"
        /// <summary>
        /// Receives an offer back from OfferDetailPageModel. An offer with a known Id replaces the
        /// old entry in place; an unknown Id is appended.
        /// </summary>
        public override async void ReverseInit(object returnedData)
        {
            base.ReverseInit(returnedData);
            if (returnedData is VehicleOffer off)
            {
                VehicleOffer existing = VehicleOffers.FirstOrDefault(o => o.Id == off.Id);
                if (existing != null)
                {
                    VehicleOffers[VehicleOffers.IndexOf(existing)] = off;
                }
                else
                {
                    VehicleOffers.Add(off);
                }

                // Re-sorting builds a new collection, so the list is ordered by amount again after
                // an edit. Example: amounts 500, 300 plus a returned 400 become 500, 400, 300.
                VehicleOffers = new ObservableCollection<VehicleOffer>(VehicleOffers.OrderByDescending(o => o.Amount));
                // Points the visible list at the full list and clears the search, so a returned
                // offer is not hidden by an old filter.
                FilteredVehicleOffers = VehicleOffers;
                SearchTextOffers = "";
            }
        }

        /// <summary>
        /// Builds the bottom bar, then loads the vehicle from initData. Any initData that is
        /// neither a Vehicle nor a Guid leaves the page empty.
        /// </summary>
        public override async void Init(object initData)
        {
            Guid id = Guid.Empty;
            base.Init(initData);

            //Bottom
            BottomBarNav = new ObservableCollection<NavigationItemModel>(new[]
            {
                new NavigationItemModel()
                {
                    // These PageHeader strings must match the cases in SelectedCarouselItem and
                    // SelectedCarouselIndex, or tapping the tab does nothing.
                    PageHeader = "Details"
                        , ImageSource = "resource://Torretec.Xamarin.FontAwesome.light.car.svg?assembly=Torretec.Xamarin.FontAwesome"
                },
                new NavigationItemModel()
                {
                    PageHeader = "Offers"
                    
                    , ImageSource = "resource://Torretec.Xamarin.FontAwesome.light.dollar-sign.svg?assembly=Torretec.Xamarin.FontAwesome"
                },
                new NavigationItemModel()
                {
                    PageHeader = "Gallery"
                    ,ImageSource = "resource://Torretec.Xamarin.FontAwesome.light.images.svg?assembly=Torretec.Xamarin.FontAwesome"
                },

            });
            // Selecting the first item schedules tab index 0 on the main thread through the
            // SelectedCarouselItem setter.
            SelectedCarouselItem = BottomBarNav.First();
            PageTitle = "Details";

            //Call api for more details

            if (initData is Vehicle v)
            {
                Vehicle = v;

                // A Vehicle passed in is used as it is, without calling the API.
                await VehicleLoaded();
            }
            else if (initData is Guid)
            {
                id = (Guid)initData;
                // LoadVehicle leaves Vehicle null when the API call fails or finds no match. That
                // case ends in the alert instead of VehicleLoaded.
                await LoadVehicle(id);
                if (Vehicle != null)
                    await VehicleLoaded();
                else
                    UserDialogs.Instance.Alert("Failed to load vehicle");
            }
        }
        #endregion

        #region "Presentation Props"
        public string PageTitle
        {
            get { return _pageTitle; }
            set
            {
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return;
                _pageTitle = value;
                RaisePropertyChanged("PageTitle");
            }
        }

        private string _pageTitle;

        public Vehicle Vehicle
        {
            get { return _vehicle; }
            set { if (Equals(_vehicle, value)) return; _vehicle = value; RaisePropertyChanged("Vehicle"); }
        }

        private Vehicle _vehicle;

        public bool LoadingVehicle
        {
            get { return _loadingVehicle; }
            set { if (_loadingVehicle == value) return; _loadingVehicle = value; RaisePropertyChanged("LoadingVehicle"); }
        }

        private bool _loadingVehicle;

        /// <summary>
        /// Search text for the offers tab. Each change rebuilds FilteredVehicleOffers from the
        /// current VehicleOffers; later changes to VehicleOffers are not filtered again until the
        /// text changes.
        /// </summary>
        public string SearchTextOffers
        {
            get { return _searchTextOffers; }
            set
            {
                if (string.Equals(_searchTextOffers, value, StringComparison.Ordinal)) return;
                _searchTextOffers = value;
                RaisePropertyChanged("SearchTextOffers");
                // Null or empty text shows the full list itself, not a copy.
                if (string.IsNullOrEmpty(_searchTextOffers))
                {
                    FilteredVehicleOffers = VehicleOffers;
                }
                else
                {
                    // Case-insensitive substring match on the offer person's WhatsApp name or
                    // number, skipping null fields. Example: "ab" matches a name "Abby" or any
                    // number that contains "ab".
                    FilteredVehicleOffers = new ObservableCollection<VehicleOffer>(VehicleOffers.Where(o => (o.OfferPerson_WhatsappName != null && o.OfferPerson_WhatsappName.ToLower().Contains(_searchTextOffers.ToLower())) || (o.OfferPerson_WhatsappNumber != null && o.OfferPerson_WhatsappNumber.ToLower().Contains(_searchTextOffers.ToLower()))).ToList());
                }
            }
        }
        private string _searchTextOffers;

        /// <summary>
        /// What the offers list binds to: either the same collection as VehicleOffers or a filtered
        /// copy from SearchTextOffers.
        /// </summary>
        public ObservableCollection<VehicleOffer> FilteredVehicleOffers
        {
            get { return _filteredVehicleOffers; }
            set { if (Equals(_filteredVehicleOffers, value)) return; _filteredVehicleOffers = value; RaisePropertyChanged("FilteredVehicleOffers"); }
        }
        private ObservableCollection<VehicleOffer> _filteredVehicleOffers = new ObservableCollection<VehicleOffer>();
        /// <summary>
        /// All offers for the vehicle, ordered by amount, highest first, wherever this page builds
        /// it.
        /// </summary>
        public ObservableCollection<VehicleOffer> VehicleOffers
        {
            get { return _vehicleOffers; }
            set { if (Equals(_vehicleOffers, value)) return; _vehicleOffers = value; RaisePropertyChanged("VehicleOffers"); }
        }
        private ObservableCollection<VehicleOffer> _vehicleOffers = new ObservableCollection<VehicleOffer>();

        /// <summary>
        /// Local documents linked to the vehicle, rebuilt as a new collection by LoadPictures.
        /// </summary>
        public ObservableCollection<FileCabinetDocument> Pictures
        {
            get { return _pictures; }
            set { if (Equals(_pictures, value)) return; _pictures = value; RaisePropertyChanged("Pictures"); }
        }
        private ObservableCollection<FileCabinetDocument> _pictures = new ObservableCollection<FileCabinetDocument>();
        /// <summary>
        /// Tapping a photo sets this property. A non-null value opens an action sheet on the main
        /// thread; the change notification is raised at once, before any choice is made.
        /// </summary>
        public FileCabinetDocument SelectedPhoto
        {
            get { return _selectedPhoto; }
            set
            {
                if (Equals(_selectedPhoto, value)) return;
                _selectedPhoto = value;
                if (value != null)
                {
                    //load as a popup
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // The returned string is the tapped button text, or "Cancel". Only the
                        // three named actions have cases.
                        string action = await CoreMethods.DisplayActionSheet("Actions", "Cancel", null, new string[] { "View", "Set as Default", "Delete" });

                        switch (action)
                        {
                            case "View":
                                // The popup gets the full-size local path and uses this page model
                                // as its binding context.
                                var p = new ImagePopup();
                                p.SetImage(value.FullSizeFilePath);
                                p.BindingContext = this;
                                await PopupNavigation.Instance.PushAsync(p);
                                // Clearing the selection allows the same photo to be tapped again,
                                // because the setter ignores a value equal to the current one.
                                SelectedPhoto = null;

                                break;
                            case "Set as Default":
                                {
                                    // The vehicle points at the link row, not at the document.
                                    // Finding the link by document Id yields the id stored in
                                    // MainVehicleFileCabinetId; with no link row it becomes null.
                                    VehicleFileCabinet vehicleFileCabinet = await _repo.Database.Table<VehicleFileCabinet>().Where(o => o.FileCabinetId == _selectedPhoto.Id).FirstOrDefaultAsync();
                                    Vehicle.MainVehicleFileCabinetId = vehicleFileCabinet?.Id;
                                    await _repo.InsertOrUpdate(Vehicle, true, true);
                                    UserDialogs.Instance.Toast("Updated");
                                    // Moves the IsDefault flag in memory so the gallery updates
                                    // without a reload. At most one picture is flagged at a time.
                                    FileCabinetDocument old = Pictures.FirstOrDefault(o => o.IsDefault);
                                    if (old != null)
                                        old.IsDefault = false;

                                    FileCabinetDocument newMain = Pictures.FirstOrDefault(o => o.Id == _selectedPhoto.Id);
                                    newMain.IsDefault = true;
                                    vehicleFileCabinet = null;
                                    old = null;
                                    newMain = null;
                                }
                                break;
                            case "Delete":
                                bool confirm = await UserDialogs.Instance.ConfirmAsync("Are you sure you would like to delete the item?", "Delete Item");
                                if (confirm)
                                {
                                    try
                                    {
                                        // Removing the local file is best effort; any error is
                                        // ignored, and the database rows are still deleted.
                                        File.Delete(_selectedPhoto.FullSizeFilePath);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    await _repo.Delete(_selectedPhoto, true, false);
                                    // The FileCabinet row shares the document's Id, so both are
                                    // removed by the same key.
                                    FileCabinet doc = await _repo.Database.Table<FileCabinet>().Where(o => o.Id == _selectedPhoto.Id).FirstOrDefaultAsync();
                                    if (doc != null)
                                        await _repo.Delete(doc, true, false);

                                    // Removes the link row too; otherwise LoadPictures would still
                                    // list the id for this vehicle.
                                    VehicleFileCabinet docFile = await _repo.Database.Table<VehicleFileCabinet>().Where(o => o.FileCabinetId == _selectedPhoto.Id).FirstOrDefaultAsync();
                                    if (docFile != null)
                                        await _repo.Delete(docFile, true, false);
                                    UserDialogs.Instance.Toast("Deleted");
                                    Pictures.Remove(_selectedPhoto);
                                    // Deletions go to the server through the repo's background
                                    // sync, not through a direct API call.
                                    _repo.TriggerBackgroundSync();
                                    doc = null;
                                    docFile = null;
                                }
                                break;

                        }
                    });
                }
                RaisePropertyChanged("SelectedPhoto");
            }
        }
        private FileCabinetDocument _selectedPhoto;

        /// <summary>
        /// Setting the tab index also sets the page title. Values other than 0, 1 and 2 keep the
        /// old title.
        /// </summary>
        public int SelectedCarouselIndex
        {
            get => _SelectedCarouselIndex;
            set
            {
                if (_SelectedCarouselIndex == value)
                    return;
                _SelectedCarouselIndex = value;
                RaisePropertyChanged(nameof(SelectedCarouselIndex));
                switch (value)
                {
                    case 0:
                        PageTitle = "Details";
                        break;
                    case 1:
                        PageTitle = "Offers";
                        break;
                    case 2:
                        PageTitle = "Gallery";
                        break;
                }
            }
        }
        
        /// <summary>
        /// Bound to the bottom bar. The tapped item's header is mapped to a tab index on the main
        /// thread. Example: "Offers" sets index 1, and that sets PageTitle to "Offers".
        /// </summary>
        public NavigationItemModel SelectedCarouselItem
        {
            get
            {
                return _selectedCarouselItem;
            }
            set
            {
                if (Equals(_selectedCarouselItem, value)) return;
                _selectedCarouselItem = value;

                if (value != null)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        switch (value.PageHeader)
                        {
                            case "Details":
                                SelectedCarouselIndex = 0;
                                break;
                            case "Offers":
                                SelectedCarouselIndex = 1;
                                break;
                            case "Gallery":
                                SelectedCarouselIndex = 2;
                                break;
                        }
                    });
                }
                RaisePropertyChanged("SelectedCarouselItem");
            }
        }

        private NavigationItemModel _selectedCarouselItem;

        public int SelectedPictureIndex { get => _selectedPictureIndex; set { if (_selectedPictureIndex == value) return; _selectedPictureIndex = value; RaisePropertyChanged(nameof(SelectedPictureIndex)); } }
        private int _selectedPictureIndex;

        /// <summary>
        /// Set by LoadPictures from the picture count; lets the view tell an empty gallery apart
        /// from a filled one.
        /// </summary>
        public bool HasPictures { get => _hasPictures; set { if (_hasPictures == value) return; _hasPictures = value; RaisePropertyChanged(nameof(HasPictures)); } }
        private bool _hasPictures;
        /// <summary>
        /// Set true in VehicleLoaded only when auto download is on, and cleared when LoadPictures
        /// finishes.
        /// </summary>
        public bool LoadingGallery { get => _loadingGallery; set { if (_loadingGallery == value) return; _loadingGallery = value; RaisePropertyChanged(nameof(LoadingGallery)); } }
        private bool _loadingGallery;

        public ObservableCollection<NavigationItemModel> BottomBarNav
        {
            get { return _bottomBarNav; }
            set { if (Equals(_bottomBarNav, value)) return; _bottomBarNav = value; RaisePropertyChanged("BottomBarNav"); }
        }
        private ObservableCollection<NavigationItemModel> _bottomBarNav = new ObservableCollection<NavigationItemModel>();

        /// <summary>
        /// True between EditCommand and SaveCommand or CancelCommand.
        /// </summary>
        public bool EditMode { get => _editMode; set { if (_editMode == value) return; _editMode = value; RaisePropertyChanged(nameof(EditMode)); } }
        private bool _editMode;
        /// <summary>
        /// Raised by SyncGallery when a photo is missing locally and downloads are neither
        /// automatic nor requested. Only DownloadPicturesCommand clears it. While it is set,
        /// ShareVehicle refuses to share photos.
        /// </summary>
        public bool RequirePictureDownload { get => _requirePictureDownload; set { if (_requirePictureDownload == value) return; _requirePictureDownload = value; RaisePropertyChanged(nameof(RequirePictureDownload)); } }
        private bool _requirePictureDownload = false;

        /// <summary>
        /// One-shot request from DownloadPicturesCommand that makes SyncGallery download even when
        /// auto download is off. SyncGallery resets it when it finishes.
        /// </summary>
        public bool ManualDownloadPictures { get => _manualDownloadPictures; set { if (_manualDownloadPictures == value) return; _manualDownloadPictures = value; RaisePropertyChanged(nameof(ManualDownloadPictures)); } }
        private bool _manualDownloadPictures = false;
        #endregion

        #region "Private Functions"

        /// <summary>
        /// Needs Vehicle already set. Offers are sorted by amount, highest first, both in the bound
        /// collection and on the Vehicle itself, so other code reading Vehicle.VehicleOffers sees
        /// the same order.
        /// </summary>
        private async Task VehicleLoaded()
        {
            VehicleOffers = new ObservableCollection<VehicleOffer>(Vehicle.VehicleOffers.OrderByDescending(o => o.Amount));
            FilteredVehicleOffers = VehicleOffers;
            Vehicle.VehicleOffers = Vehicle.VehicleOffers.OrderByDescending(o => o.Amount).ToList();
            // Guid.Empty is treated like null, so no person lookup is made for an unset id.
            if (Vehicle.ReceivedFromPersonId != null && Vehicle.ReceivedFromPersonId != Guid.Empty)
            {
                Vehicle.ReceivedFromPerson = await _repo.Database.Table<Person>().Where(o => o.Id == Vehicle.ReceivedFromPersonId).FirstOrDefaultAsync();
            }
            // The lambda is async, so StartNew returns a task that wraps an inner task. Awaiting
            // the outer task does not wait for the settings read, gallery sync and picture load.
            await Task.Factory.StartNew(async () =>
           {
               Settings = await _repo.Database.Table<Settings>().Where(o => o.UserId == _creds.UserId).FirstOrDefaultAsync();
               // SyncGallery reads Settings, so Settings must be loaded before it runs.
               if (Settings.AutoDownloadPictures)
                   LoadingGallery = true;
               await SyncGallery();
               await LoadPictures();
           });
        }

        /// <summary>
        /// Asks the API for one vehicle by filtering on Id with an equality test, page size 1, and
        /// the same columns as the vehicle list. Vehicle ends as the first result or null.
        /// </summary>
        private async Task LoadVehicle(Guid id)
        {
            LoadingVehicle = true;

            var result = await _comms.PostAsync<List<Vehicle>>($"api/vehicle/lazyPerson/{_creds.UserId}", new SearchParams()
            {
                StartCount = 0,
                PageSize = 1,
                SelectedColumns = VehicleListPageModel.Columns,
                Filters = new System.Collections.Generic.List<PropertyFilters>()
                {
                    new PropertyFilters()
                    {
                        ColumnName = "Id",
                        FilterValue = id.ToString(),
                        WhereExpressionType = MobileRepo.ViewModels.WhereExpressionType.Equal
                    }
                },
                Sort = new PropertySort()
                {
                    Key = "Datestamp",
                    Type = 1
                }
            });

            // LoadingVehicle is cleared on both paths. On failure Vehicle keeps its earlier value,
            // which is null on first load.
            if (result.Success)
            {
                LoadingVehicle = false;
                Vehicle = result.Data.FirstOrDefault();
            }
            else
            {
                LoadingVehicle = false;
            }
        }

        /// <summary>
        /// Replaces VehicleOffers with the local offers for this vehicle, ordered by Datestamp
        /// ascending, not by amount.
        /// </summary>
        private async Task LoadOffers()
        {
            var vehicleFileCabinets = await _repo.Database.Table<VehicleOffer>().Where(o => o.VehicleId == Vehicle.Id).ToListAsync();
            var q = _repo.Database.Table<VehicleOffer>().Where(o => o.VehicleId == Vehicle.Id);
            VehicleOffers = new ObservableCollection<VehicleOffer>(await q.OrderBy(o => o.Datestamp).ToListAsync());
        }

        /// <summary>
        /// Fetches up to 50 offers for this vehicle from the API, including the person's WhatsApp
        /// name and number, and upserts them into the local database. On failure nothing is
        /// written.
        /// </summary>
        private async Task SyncOffers()
        {

            //call webapi
            var result = await _comms.PostAsync<List<VehicleOffer>>($"api/vehicleOffer/lazyPerson/{_creds.UserId}/{Vehicle.Id}", new SearchParams()
            {
                StartCount = 0,
                PageSize = 50,
                SelectedColumns = new List<string>() { "Amount","Id",  "OfferPersonId", "Datestamp", "VehicleId", "OfferPerson.WhatsappName", "OfferPerson.WhatsappNumber" },
                Filters = new List<PropertyFilters>(),
                Sort = new PropertySort()
            });

            if (result.Success)
            {
                await _repo.InsertOrUpdateRange(result.Data);
            }
        }

        /// <summary>
        /// Makes sure every photo linked to the vehicle exists locally. Link rows whose document is
        /// missing or has no file path are downloaded, or only flagged when downloading is not
        /// allowed.
        /// </summary>
        private async Task SyncGallery()
        {
            //get existing pics
            var vehicleFileCabinets = await _repo.Database.Table<VehicleFileCabinet>().Where(o => o.VehicleId == Vehicle.Id).ToListAsync();
            // Ids of the documents linked to this vehicle; used to fetch all matching local
            // documents in one query.
            var existinFileIds = vehicleFileCabinets.Select(o => o.FileCabinetId).ToList();

            var existingFileDocs = await _repo.Database.Table<FileCabinetDocument>().Where(o => existinFileIds.Contains(o.Id)).ToListAsync();

            foreach (VehicleFileCabinet file in vehicleFileCabinets)
            {
                FileCabinetDocument fileDoc = existingFileDocs.FirstOrDefault(o => o.Id == file.FileCabinetId);
                // A document with a stored path counts as present; the file itself is not checked
                // on disk.
                if (fileDoc != null && fileDoc.FullSizeFilePath != null)
                {
                    //Have it - no need to download again
                }
                else
                {
                    // With auto download off and no manual request, the photo is skipped and the
                    // page is flagged so the user can start the download.
                    if (!Settings.AutoDownloadPictures && !ManualDownloadPictures)
                    {
                        RequirePictureDownload = true;

                        continue;
                    }
                    //get picture
                    var resultImgs = await _comms.GetAsync<FileCabinetDocument>($"api/FileCabinetDocument/detail/{file.FileCabinetId}");
                    // A failed request is skipped without notice; the photo stays missing and is
                    // tried again on the next sync.
                    if (resultImgs.Success)
                    {

                        string ext = "";
                        //get extension
                        if (resultImgs.Data.FileCabinet?.FileName != null)
                        {
                            try
                            {
                                // The extension is taken from the server's file name with the
                                // leading dot removed. Example: "front.JPG" gives "JPG". A
                                // malformed name leaves it empty.
                                ext = Path.GetExtension(resultImgs.Data.FileCabinet?.FileName).TrimStart('.');
                            }
                            catch { };
                        }

                        IFileProvider dep = FreshTinyIoCContainer.Current.Resolve<IFileProvider>();
                                            
                        // Saves the downloaded bytes under a new unique name,
                        // "{userId}_{newGuid}.JPG" in the example above, with no dot when the
                        // extension is empty.
                        string path = await dep.SaveFileToAppFolder(resultImgs.Data.Data, $"{_creds.UserId}_{Guid.NewGuid()}{(ext != "" ? "." + ext : "")}");

                        //change the file path
                        resultImgs.Data.FullSizeFilePath = path;
                        //Save the picture to database
                        await _repo.InsertOrUpdate(resultImgs.Data);
                    }
                }
            }
            // Resets the one-shot manual request so later automatic syncs follow the settings
            // again.
            ManualDownloadPictures = false;
        }

        /// <summary>
        /// Reloads Pictures from the local database through the vehicle's link rows, then marks the
        /// default photo and updates the gallery flags.
        /// </summary>
        public async Task LoadPictures()
        {
            var vehicleFileCabinets = await _repo.Database.Table<VehicleFileCabinet>().Where(o => o.VehicleId == Vehicle.Id).ToListAsync();
            var vehicleFileCabinetIds = vehicleFileCabinets.Select(o => o.FileCabinetId).ToList();

            var q = _repo.Database.Table<FileCabinetDocument>();
            Pictures = new System.Collections.ObjectModel.ObservableCollection<FileCabinetDocument>(await q.Where(o => vehicleFileCabinetIds.Contains(o.Id)).ToListAsync());

            // MainVehicleFileCabinetId names a link row, so the default photo is found in two
            // steps: link row, then its FileCabinetId. Nothing is marked if either step finds
            // nothing.
            if (Vehicle.MainVehicleFileCabinetId != null)
            {
                VehicleFileCabinet vehicleFileCabinet = await _repo.Database.Table<VehicleFileCabinet>().Where(o => o.Id == Vehicle.MainVehicleFileCabinetId).FirstOrDefaultAsync();
                FileCabinetDocument mainPicture = Pictures.FirstOrDefault(o => o.Id == vehicleFileCabinet?.FileCabinetId);
                if (mainPicture != null)
                    mainPicture.IsDefault = true;
            }
                
            HasPictures = Pictures.Count > 0;
            LoadingGallery = false;
        }



        #endregion
        #region "Offers"
        /// <summary>
        /// Tapping an offer sets this property. A non-null value opens an action sheet titled with
        /// the person's WhatsApp name on the main thread; setting it back to null does nothing but
        /// notify.
        /// </summary>
        public VehicleOffer SelectedOffer
        {
            get { return _selectedOffer; }
            set
            {
                if (Equals(_selectedOffer, value)) return;
                _selectedOffer = value;
                RaisePropertyChanged("SelectedOffer");

                if (value != null)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (value != null)
                        {
                            string action = await CoreMethods.DisplayActionSheet(value.OfferPerson_WhatsappName, "Cancel", null, "Edit", "Delete");

                            //What to do next
                            switch (action)
                            {
                                case "Edit":
                                    // Opens the offer editor modally with this offer. The edited
                                    // offer comes back through ReverseInit.
                                    await CoreMethods.PushPageModel<OfferDetailPageModel>(value, true, true);
                                    SelectedOffer = null;
                                    break;
                                case "Delete":
                                    bool confirm = await UserDialogs.Instance.ConfirmAsync("Are you sure you would like to delete the item?", "Delete Item");
                                    if (confirm)
                                    {
                                        // The offer is removed from the list before the delete is
                                        // attempted, so it disappears even when the repo reports
                                        // failure.
                                        VehicleOffers.Remove(value);
                                        //delete
                                        bool success = await _repo.Delete(value, true, true);
                                        if (success)
                                            UserDialogs.Instance.Toast("Sucessfully removed");
                                        else
                                            UserDialogs.Instance.Toast("Oops! Something went wrong deleting");
                                    }
                                    SelectedOffer = null;
                                    break;
                                case "Cancel":
                                    SelectedOffer = null;
                                    break;
                            }
                        }
                        // Clears the selection on every path, including a dismissed sheet, so the
                        // same offer can be picked again.
                        SelectedOffer = null;
                    });
                }
            }
        }

        private VehicleOffer _selectedOffer;
        #endregion


        #region "Commands"
        /// <summary>
        /// Saves the edited vehicle locally. For each set lookup id it makes sure a local row
        /// flagged UserHasType exists, copies the name into the vehicle's matching _Name field, and
        /// then upserts the vehicle.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                    _saveCommand = new Command<object>(async (z) =>
                    {
                        //Update basic info
                        Vehicle.ServerCreated = true;
                        // The toast and leaving edit mode happen before any database write, so
                        // they do not mean the save has finished.
                        UserDialogs.Instance.Toast("Saved");
                        EditMode = false;
                        if (Vehicle.BodyTypeId != null)
                        {
                            // Only a row with UserHasType counts as present. If the row exists
                            // without the flag, a new object with the same Id and the flag set is
                            // passed to InsertOrUpdate.
                            BodyType existing = await _repo.Database.Table<BodyType>().Where(o => o.Id == Vehicle.BodyTypeId && o.UserHasType).FirstOrDefaultAsync();
                            if (existing == null)
                            {
                                // The lookup lists come from LoadLookups, so EditCommand must have
                                // run first. Ids are compared as strings: Guid.ToString() here and
                                // in LoadLookups give the same lower-case hyphenated form.
                                var newLookup = BodyTypes.FirstOrDefault(p => p.Id == Vehicle.BodyTypeId.ToString());
                                existing = new BodyType()
                                {
                                    Id = (Guid)Vehicle.BodyTypeId,
                                    Name = newLookup.DisplayText,
                                    UserHasType = true
                                };
                                await _repo.InsertOrUpdate(existing);
                            }
                            Vehicle.BodyType_Name = existing.Name;
                        }
                        if (Vehicle.ConditionTypeId != null)
                        {
                            ConditionType existing = await _repo.Database.Table<ConditionType>().Where(o => o.Id == Vehicle.ConditionTypeId && o.UserHasType).FirstOrDefaultAsync();

                            if (existing == null)
                            {
                                // Same pattern as body type: ensure a flagged local row, then copy
                                // its name.
                                var newLookup = ConditionTypes.FirstOrDefault(p => p.Id == Vehicle.ConditionTypeId.ToString());
                                existing = new ConditionType()
                                {
                                    Id = (Guid)Vehicle.ConditionTypeId,
                                    Name = newLookup.DisplayText,
                                    UserHasType = true
                                };
                                await _repo.InsertOrUpdate(existing);
                            }
                            Vehicle.ConditionType_Name = existing.Name;
                        }
                        if (Vehicle.FuelTypeId != null)
                        {
                            FuelType existing = await _repo.Database.Table<FuelType>().Where(o => o.Id == Vehicle.FuelTypeId && o.UserHasType).FirstOrDefaultAsync();

                            if (existing == null)
                            {
                                // Same pattern for fuel type.
                                var newLookup = FuelTypes.FirstOrDefault(p => p.Id == Vehicle.FuelTypeId.ToString());
                                existing = new FuelType()
                                {
                                    Id = (Guid)Vehicle.FuelTypeId,
                                    Name = newLookup.DisplayText,
                                    UserHasType = true
                                };
                                await _repo.InsertOrUpdate(existing);
                            }
                            Vehicle.FuelType_Name = existing.Name;
                        }
                        if (Vehicle.TransmissionTypeId != null)
                        {
                            TransmissionType existing = await _repo.Database.Table<TransmissionType>().Where(o => o.Id == Vehicle.TransmissionTypeId && o.UserHasType).FirstOrDefaultAsync();

                            if (existing == null)
                            {
                                // Same pattern for transmission type.
                                var newLookup = TransmissionTypes.FirstOrDefault(p => p.Id == Vehicle.TransmissionTypeId.ToString());
                                existing = new TransmissionType()
                                {
                                    Id = (Guid)Vehicle.TransmissionTypeId,
                                    Name = newLookup.DisplayText,
                                    UserHasType = true
                                };
                                await _repo.InsertOrUpdate(existing);
                            }
                            Vehicle.TransmissionType_Name = existing.Name;
                        }
                        if (Vehicle.VehicleMakeId != null)
                        {
                            VehicleMake existing = await _repo.Database.Table<VehicleMake>().Where(o => o.Id == Vehicle.VehicleMakeId && o.UserHasType).FirstOrDefaultAsync();

                            if (existing == null)
                            {
                                // Same pattern for vehicle make.
                                var newLookup = VehicleMakes.FirstOrDefault(p => p.Id == Vehicle.VehicleMakeId.ToString());
                                existing = new VehicleMake()
                                {
                                    Id = (Guid)Vehicle.VehicleMakeId,
                                    Name = newLookup.DisplayText,
                                    UserHasType = true
                                };
                                await _repo.InsertOrUpdate(existing);
                            }
                            Vehicle.VehicleMake_Name = existing.Name;
                        }
                        if (Vehicle.VehicleModelId != null)
                        {
                            VehicleModel existing = await _repo.Database.Table<VehicleModel>().Where(o => o.Id == Vehicle.VehicleModelId && o.UserHasType).FirstOrDefaultAsync();

                            if (existing == null)
                            {
                                var newLookup = VehicleModels.FirstOrDefault(p => p.Id == Vehicle.VehicleModelId.ToString());
                                existing = new VehicleModel()
                                {
                                    Id = (Guid)Vehicle.VehicleModelId,
                                    Name = newLookup.DisplayText,
                                    UserHasType = true,
                                    VehicleMakeId = new Guid(newLookup.ValueForVisible)
                                };
                                await _repo.InsertOrUpdate(existing);
                            }
                            Vehicle.VehicleModel_Name = existing.Name;
                        }

                        if (Vehicle.VehicleVariantId != null)
                        {
                            VehicleVariant existing = await _repo.Database.Table<VehicleVariant>().Where(o => o.Id == Vehicle.VehicleVariantId && o.UserHasType).FirstOrDefaultAsync();

                            if (existing == null)
                            {
                                var newLookup = VehicleVariants.FirstOrDefault(p => p.Id == Vehicle.VehicleVariantId.ToString());
                                existing = new VehicleVariant()
                                {
                                    Id = (Guid)Vehicle.VehicleVariantId,
                                    Name = newLookup.DisplayText,
                                    UserHasType = true,
                                    VehicleModelId = new Guid(newLookup.ValueForVisible)
                                };
                                await _repo.InsertOrUpdate(existing);
                            }
                            Vehicle.VehicleVariant_Name = existing.Name;
                        }

                        // The vehicle is written last, after all lookup names it shows have been
                        // filled in.
                        await _repo.InsertOrUpdate(Vehicle, true, true);

                    });
                return _saveCommand;
            }
        }

        public ICommand EditCommand
        {
            get
            {
                if (_editCommand == null)
                    _editCommand = new Command<object>(async (o) =>
                    {
                        // Lookups are loaded before edit mode is turned on, so the pickers and
                        // SaveCommand have lists to work with.
                        await LoadLookups();
                        EditMode = true;
                    });
                return _editCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                    _cancelCommand = new Command<object>(async (o) =>
                    {
                        // Only leaves edit mode; Vehicle is not reloaded.
                        EditMode = false;
                    });
                return _cancelCommand;
            }
        }

        public ICommand DownloadPicturesCommand
        {
            get
            {
                if (_downloadPicturesCommand == null)
                    _downloadPicturesCommand = new Command<object>(async (o) =>
                    {
                        // Order matters: the manual flag must be set before SyncGallery reads it.
                        // The requirement flag is cleared up front and raised again if a photo is
                        // still skipped.
                        ManualDownloadPictures = true;
                        RequirePictureDownload = false;
                        await SyncGallery();
                        await LoadPictures();
                    });
                return _downloadPicturesCommand;
            }
        }

        public ICommand AddOfferCommand
        {
            get
            {
                if (_addOfferCommand == null)
                    _addOfferCommand = new Command<object>(async (o) =>
                    {
                        // A new offer prefilled with status 1, the current time, this vehicle and
                        // the current user. It is saved by the offer editor and returns through
                        // ReverseInit.
                        await CoreMethods.PushPageModel<OfferDetailPageModel>(new VehicleOffer() { Status = 1, Datestamp = DateTime.Now, ChangedById = _creds.UserId, VehicleId = Vehicle.Id, PersonId = _creds.UserId }, true, true);
                    });
                return _addOfferCommand;
            }
        }

        public ICommand AddGalleryCommand
        {
            get
            {
                if (_addGalleryCommand == null)
                    _addGalleryCommand = new Command<object>(async (o) =>
                    {

                    });
                return _addGalleryCommand;
            }
        }
        #endregion
        #region "Lookups"
        /// <summary>
        /// Fills the picker lists from the local tables, each sorted by name, with the id as a
        /// string and the name as display text. Model and variant entries carry their parent id in
        /// ValueForVisible.
        /// </summary>
        public async Task LoadLookups()
        {
            List<VehicleMake> vm = await _repo.Database.Table<VehicleMake>().OrderBy(o => o.Name).ToListAsync();
            VehicleMakes = vm.Select(o => new ControlLookup(o.Id.ToString(), o.Name)).ToList();

            List<VehicleModel> vmodel = await _repo.Database.Table<VehicleModel>().OrderBy(o => o.Name).ToListAsync();
            VehicleModels = vmodel.Select(o => new ControlLookup(o.Id.ToString(), o.Name) { ValueForVisible = o.VehicleMakeId.ToString() }).ToList();

            List<VehicleVariant> variant = await _repo.Database.Table<VehicleVariant>().OrderBy(o => o.Name).ToListAsync();
            VehicleVariants = variant.Select(o => new ControlLookup(o.Id.ToString(), o.Name) { ValueForVisible = o.VehicleModelId.ToString() }).ToList();

            List<BodyType> bodyType = await _repo.Database.Table<BodyType>().OrderBy(o => o.Name).ToListAsync();
            BodyTypes = bodyType.Select(o => new ControlLookup(o.Id.ToString(), o.Name)).ToList();
            
            List<TransmissionType> transmissionType = await _repo.Database.Table<TransmissionType>().OrderBy(o => o.Name).ToListAsync();
            TransmissionTypes = transmissionType.Select(o => new ControlLookup(o.Id.ToString(), o.Name)).ToList();
            
            List<ConditionType> conditionTypes = await _repo.Database.Table<ConditionType>().OrderBy(o => o.Name).ToListAsync();
            ConditionTypes = conditionTypes.Select(o => new ControlLookup(o.Id.ToString(), o.Name)).ToList();
            
            List<FuelType> fuelTypes = await _repo.Database.Table<FuelType>().OrderBy(o => o.Name).ToListAsync();
            FuelTypes = fuelTypes.Select(o => new ControlLookup(o.Id.ToString(), o.Name)).ToList();

            
           
            // Traders are all local people except the current user, sorted by WhatsApp name, with
            // the number as detail text.
            var person = await _repo.Database.Table<Person>().Where(o => o.Id != _creds.UserId).ToListAsync();

            Traders = new System.Collections.Generic.List<ControlLookup>(person.OrderBy(o => o.WhatsappName).Select(o => new ControlLookup() { DisplayText = o.WhatsappName, DetailText = o.WhatsappNumber, Id = o.Id.ToString() }).ToList());
        }

        public List<ControlLookup> VehicleMakes
        {
            get { return _vehicleMakes; }
            set { if (Equals(_vehicleMakes, value)) return; _vehicleMakes = value; RaisePropertyChanged("VehicleMakes"); }
        }

        private List<ControlLookup> _vehicleMakes;

        public List<ControlLookup> VehicleModels
        {
            get { return _vehicleModels; }
            set { if (Equals(_vehicleModels, value)) return; _vehicleModels = value; RaisePropertyChanged("VehicleModels"); }
        }

        private List<ControlLookup> _vehicleModels;

        public List<ControlLookup> VehicleVariants
        {
            get { return _vehicleVariants; }
            set { if (Equals(_vehicleVariants, value)) return; _vehicleVariants = value; RaisePropertyChanged("VehicleVariants"); }
        }

        private List<ControlLookup> _vehicleVariants;

        public List<ControlLookup> BodyTypes
        {
            get { return _bodyTypes; }
            set { if (Equals(_bodyTypes, value)) return; _bodyTypes = value; RaisePropertyChanged("BodyTypes"); }
        }

        private List<ControlLookup> _bodyTypes;

        public List<ControlLookup> TransmissionTypes
        {
            get { return _transmissionTypes; }
            set { if (Equals(_transmissionTypes, value)) return; _transmissionTypes = value; RaisePropertyChanged("TransmissionTypes"); }
        }

        private List<ControlLookup> _transmissionTypes;

        public List<ControlLookup> ConditionTypes
        {
            get { return _conditionTypes; }
            set { if (Equals(_conditionTypes, value)) return; _conditionTypes = value; RaisePropertyChanged("ConditionTypes"); }
        }

        private List<ControlLookup> _conditionTypes;

        public List<ControlLookup> FuelTypes { get => _fuelTypes; set { if (Equals(_fuelTypes, value)) return; _fuelTypes = value; RaisePropertyChanged(nameof(FuelTypes)); } }
        private List<ControlLookup> _fuelTypes;

        public List<ControlLookup> Traders { get => _traders; set { if (Equals(_traders, value)) return; _traders = value; RaisePropertyChanged(nameof(Traders)); } }
        private List<ControlLookup> _traders;
        #endregion

        /// <summary>
        /// Adds a photo from the camera or the gallery. A document with a new Id and the media
        /// file's local path is created, plus a link row tying it to the vehicle; then the gallery
        /// is reloaded.
        /// </summary>
        public ICommand AddPhotoCommand
        {
            get
            {
                if (_addPhotoCommand == null)
                    _addPhotoCommand = new Command<object>(async (o) =>
                    {
                        string res = await CoreMethods.DisplayActionSheet("Add photo", "Cancel", null, "From Camera", "From Gallery");
                        if (res == "From Camera")
                        {
                            MediaFile picture = await _photoProvider.TakePhoto();
                            if (picture != null)
                            {
                                FileCabinetDocument doc = new FileCabinetDocument()
                                {
                                    Id = Guid.NewGuid(),
                                    FullSizeFilePath = picture.Path,
                                };

                                VehicleFileCabinet vehicleFileCabinet = new VehicleFileCabinet()
                                {
                                    Id = Guid.NewGuid(),
                                    ChangedById = _creds.UserId,
                                    Datestamp = DateTime.Now,
                                    FileCabinetId = doc.Id,
                                    VehicleId = Vehicle.Id

                                };
                                // The link row is written first; the document upsert uses the same
                                // extra flags as the other document writes in this class.
                                await _repo.InsertOrUpdate(vehicleFileCabinet);
                                await _repo.InsertOrUpdate(doc, true, true);
                                picture.Dispose();
                                picture = null;
                                UserDialogs.Instance.Toast("Picture added");
                                // Reloading rebuilds Pictures and the default flag from the
                                // database instead of inserting into the list.
                                await LoadPictures();
                            }
                        }
                        else if (res == "From Gallery")
                        {
                            // Same steps as the camera branch, with the file picked from the
                            // device gallery.
                            MediaFile picture = await _photoProvider.PickPhoto();
                            if (picture != null)
                            {
                                FileCabinetDocument doc = new FileCabinetDocument()
                                {
                                    Id = Guid.NewGuid(),
                                    FullSizeFilePath = picture.Path,
                                };

                                VehicleFileCabinet vehicleFileCabinet = new VehicleFileCabinet()
                                {
                                    Id = Guid.NewGuid(),
                                    ChangedById = _creds.UserId,
                                    Datestamp = DateTime.Now,
                                    FileCabinetId = doc.Id,
                                    VehicleId = Vehicle.Id

                                };
                                await _repo.InsertOrUpdate(vehicleFileCabinet);
                                await _repo.InsertOrUpdate(doc, true, true);
                                picture.Dispose();
                                picture = null;
                                UserDialogs.Instance.Toast("Picture added");
                                await LoadPictures();
                            }
                        }


                    });
                return _addPhotoCommand;
            }
        }


        public ICommand ShareCommand
        {
            get
            {
                if (_shareCommand == null)
                    _shareCommand = new Command(async () =>
                    {
                        await ShareVehicle();
                    });
                return _shareCommand;
            }
        }

        /// <summary>
        /// With no pictures the choice defaults to sharing the vehicle text without asking.
        /// Cancelling the sheet returns "Cancel", which matches no case, so nothing is shared.
        /// </summary>
        private async Task ShareVehicle()
        {
            string action = "Share vehicle details";
            if (Pictures.Count > 0)
            {
                action = await UserDialogs.Instance.ActionSheetAsync("Share Vehicle", "Cancel", null, null, "Share vehicle details", "Share vehicle photos");
            }
            switch (action)
            {
                case "Share vehicle details":

                    // The shared text is whatever Vehicle.ToString() returns, titled with the make
                    // name.
                    await Share.RequestAsync(new ShareTextRequest
                    {
                        Title = Vehicle.VehicleMake_Name,
                        Text = Vehicle.ToString()
                    });
                    break;
                case "Share vehicle photos":
                    // Photos can be chosen only when Pictures had items, but this check runs again
                    // before sharing and falls back to text.
                    if (Pictures.Count == 0)
                    {
                        //Show text
                        await Share.RequestAsync(new ShareTextRequest
                        {
                            Title = Vehicle.VehicleMake_Name,
                            Text = Vehicle.ToString()
                        });
                        return;
                    }


                    try
                    {
                        if (RequirePictureDownload)
                        {
                            UserDialogs.Instance.Alert("Click on the download pictures button on gallery before being able to share the photos", "Require photo download");
                            // Leaves the switch without opening the share page while photos still
                            // need downloading.
                            break;

                        }
                        // The share page gets the current picture collection and vehicle as a
                        // tuple and is pushed as a normal, non-modal page.
                        await CoreMethods.PushPageModel<SharePhotosPageModel>(new Tuple<ObservableCollection<FileCabinetDocument>, Vehicle>(Pictures, Vehicle), false, true);
                    }
                    catch (Exception e)
                    {
                        // Any error is serialized and reported through the API comms as a failed
                        // call, with no message shown to the user.
                        await _comms.SendFailedAPICall("Share vehicle photos", JsonConvert.SerializeObject(e), "Share", "", _creds.UserId);
                    }
                    break;
            }


        }

        #region "Commands"
        /// <summary>
        /// Backing fields for the commands. Each getter creates its command on first access and
        /// returns the same instance after that.
        /// </summary>
        private ICommand _saveCommand;

        private ICommand _editCommand;

        private ICommand _cancelCommand;

        private ICommand _downloadPicturesCommand;

        private ICommand _addOfferCommand;

        private ICommand _addGalleryCommand;


        private ICommand _addPhotoCommand;

        private ICommand _shareCommand;
        #endregion


    }




}
