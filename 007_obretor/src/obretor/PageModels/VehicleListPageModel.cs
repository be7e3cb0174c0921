/*
 * Drives a paged vehicle list that is fetched from a web API and mirrored into the local SQLite
 * repository. LoadData sends the current filters, sort, column list and page offset. It then
 * replaces or extends the observable list and saves vehicles, file cabinet links and offers
 * locally. Next it gives each vehicle a picture, either from locally cached documents or from a
 * batch request for small images. Search text, the load-more command and values returned by the
 * filter and sort pages all set CurrentStartCount first and then call LoadData. A separate count
 * request decides whether the load-more button shows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FreshMvvm;
using Torretec.Interfaces;
using ELSANIA.Mobile.Shared.Models.Mobile;
using MobileRepo.Models;
using MobileRepo.ViewModels;
using SQLite;
using OBRETOR.StaticData;
using Xamarin.Forms;
using Acr.UserDialogs;
using Torretec.Common.Sync;
using ELSANIA.Mobile.Shared.Models.Crm;

namespace OBRETOR.PageModels
{
    public class VehicleListPageModel : FreshBasePageModel
    {
        // Lazy list loading
        private readonly IRepoService<SQLiteAsyncConnection> _repo;
        /// <summary>
        /// Used only in Init, to subscribe to the sync success event that marks the list for a
        /// refresh.
        /// </summary>
        private readonly ISyncDataProvider<SyncAction> _sync;
        /// <summary>
        /// Carries all three server calls: the vehicle page, the matching total count and the
        /// small-image batch.
        /// </summary>
        private readonly IWebApiComms _comms;
        /// <summary>
        /// UserId selects the Settings row, is part of both vehicle API paths and prefixes the
        /// names of image files saved locally.
        /// </summary>
        private readonly ICredentialService _creds;
        
        private Settings _settings;
        /// <summary>
        /// Re-read from the local table on every LoadData; it is null when the user has no Settings
        /// row.
        /// </summary>
        public Settings Settings { get => _settings; set { if (Equals(_settings, value)) return; _settings = value; RaisePropertyChanged(nameof(Settings));} }

#region GenerateSortingFilters

        /// <summary>
        /// Sent unchanged with both the list and the count request. The search command and the
        /// filter page replace the whole list, so the two sources of filters never merge.
        /// </summary>
        private List<PropertyFilters> _filters = new List<PropertyFilters>();

        public List<PropertyFilters> Filters { get => _filters; set { if (Equals(_filters, value)) return; _filters = value; RaisePropertyChanged(nameof(Filters));} }

#endregion

        /// <summary>
        /// Default sort on Datestamp, used until the sort page returns another PropertySort. Type
        /// is passed to the server as is.
        /// </summary>
        private PropertySort _sort = new PropertySort
        {
            Key = "Datestamp",
            Type = 1
        };

        public PropertySort Sort { get => _sort; set { if (Equals(_sort, value)) return; _sort = value; RaisePropertyChanged(nameof(Sort));} }

        /// <summary>
        /// Handles values handed back by child pages. A tuple comes from the filter page and a
        /// PropertySort from the sort page; any other value is ignored. Both cases reset the offset
        /// to 0, so LoadData replaces the list instead of appending.
        /// </summary>
        public override async void ReverseInit(object returnedData)
        {
            base.ReverseInit(returnedData);
#region GenerateSortingFilters
            if (returnedData is Tuple<List<PropertyFilters>, Vehicle> filt)
            {
                Filters = filt.Item1;
                VehicleFilter = filt.Item2;
                CurrentStartCount = 0;
                await LoadData();
            }
#endregion
            if (returnedData is PropertySort sort)
            {
                Sort = sort;
                CurrentStartCount = 0;
                await LoadData();
            }
        }

        private bool _loading;
        public bool Loading { get => _loading; set { if (_loading == value) return; _loading = value; RaisePropertyChanged(nameof(Loading));} }

        /// <summary>
        /// Stays null until a load with CurrentStartCount 0 succeeds, because only that branch
        /// assigns a new collection.
        /// </summary>
        private ObservableCollection<Vehicle> _articles;

        public ObservableCollection<Vehicle> Vehicles { get => _articles; set { if (Equals(_articles, value)) return; _articles = value; RaisePropertyChanged(nameof(Vehicles));} }

        /// <summary>
        /// Column names the server is asked to return. Dotted entries such as "VehicleMake.Name"
        /// name the Name of a related entity. The list is static, so every instance shares it.
        /// </summary>
        public static List<string> Columns { get; set; } = new List<string>
        {
            nameof(Vehicle.Id),
            nameof(Vehicle.Datestamp),
            nameof(Vehicle.Status),
            nameof(Vehicle.Year),
            nameof(Vehicle.Colour),
            nameof(Vehicle.Mileage),
            nameof(Vehicle.Registration),
            nameof(Vehicle.BodyTypeId),
            nameof(Vehicle.ConditionTypeId),
            nameof(Vehicle.FuelTypeId),
            nameof(Vehicle.TransmissionTypeId),
            nameof(Vehicle.VehicleMakeId),
            nameof(Vehicle.VehicleModelId),
            nameof(Vehicle.VehicleVariantId),
            nameof(Vehicle.TradeValue),
            nameof(Vehicle.RetailValue),
            nameof(Vehicle.MainVehicleFileCabinetId),
            nameof(Vehicle.Comments),
            nameof(Vehicle.ReceivedFromPersonId),
            nameof(Vehicle.BodyType)+"."+nameof(VehicleBodyType.Name),
            nameof(Vehicle.ConditionType)+"."+nameof(VehicleConditionType.Name),
            nameof(Vehicle.FuelType)+"."+nameof(VehicleFuelType.Name),
            nameof(Vehicle.TransmissionType)+"."+nameof(VehicleTransmissionType.Name),
            nameof(Vehicle.VehicleMake)+"."+nameof(VehicleMake.Name),
            nameof(Vehicle.VehicleModel)+"."+nameof(VehicleModel.Name),
            nameof(Vehicle.VehicleVariant)+"."+nameof(VehicleVariant.Name),
            nameof(Vehicle.VehicleFileCabinets),
            nameof(Vehicle.VehicleOffers)
        };

        /// <summary>
        /// Loads one page with the current search state, then fills in each vehicle's picture.
        /// Offset 0 replaces Vehicles and a positive offset appends, which is how LoadMoreCommand
        /// pages forward.
        /// </summary>
        private async Task LoadData()
        {
            // Clearing the flag here means a refresh requested by a sync event is used up by
            // whichever load runs next, not only by the one in ViewIsAppearing.
            RefreshOnAppear = false;
            Settings = await _repo.Database.Table<Settings>().Where(o => o.UserId == _creds.UserId).FirstOrDefaultAsync();
            // Falls back to 20 rows per page when there is no Settings row or it holds no page
            // count.
            PageCount = Settings?.PageCount ?? 20;
            Loading = true;
            // StartNew with an async lambda yields a Task<Task>, and awaiting it only waits for
            // the outer task. The count request therefore usually finishes alongside the list
            // request rather than before it.
            await Task.Factory.StartNew(() => UpdateCountData());

            var response = await _comms.PostAsync<List<Vehicle>>($"api/vehicle/lazyPerson/{_creds.UserId}/1", new SearchParams
            {
                StartCount = CurrentStartCount,
                PageSize = PageCount,
                SelectedColumns = Columns,
                Filters = Filters,
                Sort = Sort
            });

            if (response.Success)
            {
                // Appending keeps rows from earlier pages. Assigning a new collection raises a
                // change on Vehicles so the view rebinds.
                if (CurrentStartCount > 0)
                    foreach (var item in response.Data)
                        Vehicles.Add(item);
                else
                    Vehicles = new ObservableCollection<Vehicle>(response.Data);

                // Save to local database
                await _repo.InsertOrUpdateRange(response.Data);

                // Cleared before the picture work below, so the list shows while local and remote
                // images are still being resolved.
                Loading = false;
                // Compares the server's cabinet links for each vehicle with the ones already
                // stored, so that only new or changed links are written.
                foreach (var veh in response.Data)
                {
                    var existin = await _repo.Database.Table<VehicleFileCabinet>().Where(o => o.VehicleId == veh.Id)
                        .ToListAsync();
                    var existinFileIds = existin.Select(o => o.FileCabinetId).ToList();
                    var imgs = await _repo.Database.Table<FileCabinetDocument>()
                        .Where(o => existinFileIds.Contains(o.Id)).ToListAsync();

                    foreach (var file in veh.VehicleFileCabinets)
                    {
                        var exis = false;
                        // A link counts as unchanged only when a stored row has the same Id and
                        // the same Datestamp. Only then can a cached document supply the picture;
                        // otherwise the flag is set and the link is saved.
                        if (existin.FirstOrDefault(o => o.Id == file.Id && o.Datestamp == file.Datestamp) != null)
                        {
                            // Runs only while the vehicle has no picture. After the first match
                            // sets one, later matches for the same vehicle skip this, since the
                            // choice does not depend on which link matched.
                            if (veh.PicturePath == null)
                            {
                                Guid? defaultFileCabinetId = null;
                                // Converts the main link's Id into its FileCabinetId, so
                                // ImgSortFunction can rank that document first.
                                if (veh.MainVehicleFileCabinetId.HasValue)
                                    defaultFileCabinetId = existin
                                        .FirstOrDefault(o => o.Id == veh.MainVehicleFileCabinetId)?.FileCabinetId;
                                // Considers only documents with a local file. The full-size path
                                // wins over the small one on the chosen document.
                                var img = imgs.Where(o => o.SmallFilePath != null || o.FullSizeFilePath != null)
                                    .OrderBy(o => ImgSortFunction(o, defaultFileCabinetId)).FirstOrDefault();
                                if (img != null)
                                    veh.PicturePath = img.FullSizeFilePath ?? img.SmallFilePath;
                            }
                        }
                        else
                            exis = true;

                        if (exis) await _repo.InsertOrUpdate(file);
                    }

                    await _repo.InsertOrUpdateRange(veh.VehicleOffers);
                }

                // Vehicles still without a picture but with at least one cabinet link are marked
                // as loading and requested from the server.
                var toFetchImgs = response.Data.Where(o =>
                    o.PicturePath == null && o.VehicleFileCabinets.Count > 0).ToList();

                foreach (var veh in toFetchImgs)
                    veh.LoadingPicture = true;
                // One document id per vehicle: the main link's FileCabinetId when that link is in
                // the list, else the first link's. For example, a MainVehicleFileCabinetId that
                // matches no link falls back to the first link.
                var args = new
                {
                    ids = toFetchImgs.Select(o => o.MainVehicleFileCabinetId.HasValue
                            ? o.VehicleFileCabinets.FirstOrDefault(z => z.Id == o.MainVehicleFileCabinetId)
                                ?.FileCabinetId ?? o.VehicleFileCabinets.FirstOrDefault().FileCabinetId
                            : o.VehicleFileCabinets.FirstOrDefault().FileCabinetId)
                        .ToList()
                };
                // Skips the image request when every vehicle already has a picture or has no
                // links.
                if (args.ids.Count > 0)
                {
                    // Now lets lazy load images
                    var loadedImages = await _comms.PostAsync<List<FileCabinetDocument>>("api/FileCabinetDocument/getImagesSmall", args);


                    if (loadedImages.Success)
                    {
                        foreach (var file in loadedImages.Data)
                        {
                            // Writes each returned image to the app folder under a name built from
                            // the user id and a fresh Guid. The returned path is both shown and
                            // stored.
                            var resize = await FreshTinyIoC.FreshTinyIoCContainer.Current.Resolve<IFileProvider>()
                                .SaveFileToAppFolder(file.Data, $"{_creds.UserId}_{Guid.NewGuid()}");

                            // Searches all loaded Vehicles, earlier pages included. When several
                            // vehicles share a document, only the first one found is updated.
                            var veh = Vehicles.FirstOrDefault(o => o.VehicleFileCabinets.Any(i => i.FileCabinetId == file.Id));
                            if (veh != null)
                            {
                                veh.LoadingPicture = false;
                                veh.PicturePath = resize;
                            }

                            file.SmallFilePath = resize;
                        }

                        // Saved with SmallFilePath set, so a later load finds these documents
                        // through the local lookup instead of fetching them again.
                        await _repo.InsertOrUpdateRange(loadedImages.Data);
                    }
                }
            }
            else
            {
                Loading = false;
                UserDialogs.Instance.Toast("Could not fetch data");
            }
        }
#region Sorting Functions
        /// <summary>
        /// Ranks candidate pictures: 0 for the main cabinet document, 1 for any with a full-size
        /// file, 2 for small only. The boxed ints compare as numbers under OrderBy, so the lowest
        /// rank is picked.
        /// </summary>
        private object ImgSortFunction(FileCabinetDocument o, Guid? defaultFileCabinetId)
        {
            if (defaultFileCabinetId.HasValue && o.Id == defaultFileCabinetId)
                return 0;
            if (o.FullSizeFilePath != null)
                return 1;
            return 2;
        }
        #endregion
        /// <summary>
        /// Selecting a vehicle opens its detail page. The value is then reset to null so the same
        /// row can be tapped again; the reset only raises a change.
        /// </summary>
        public Vehicle SelectedVehicle
        {
            get { return _selectedVehicle;  }
            set
            {
                if (Equals(_selectedVehicle, value)) return;
                _selectedVehicle = value;
                RaisePropertyChanged(nameof(SelectedVehicle));
                if (value != null)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await CoreMethods.PushPageModel<VehicleDetailPageModel>(value);
                        SelectedVehicle = null;
                    });
                }
            }
        }

        /// <summary>
        /// Set by the sync handler in Init and checked in ViewIsAppearing; LoadData clears it.
        /// </summary>
        public bool RefreshOnAppear { get => _refreshOnAppear; set { if (_refreshOnAppear == value) return; _refreshOnAppear = value; RaisePropertyChanged(nameof(RefreshOnAppear));} }

        public int PageCount { get => _pageCount; set { if (_pageCount == value) return; _pageCount = value; RaisePropertyChanged(nameof(PageCount));} }

        /// <summary>
        /// Row offset sent to the server. 0 means the next load replaces the list.
        /// </summary>
        public int CurrentStartCount { get => _currentStartCount; set { if (_currentStartCount == value) return; _currentStartCount = value; RaisePropertyChanged(nameof(CurrentStartCount));} }

        private int _pageCount = 20;
        private int _currentStartCount = 0;
        private Vehicle _vehicleFilter = new Vehicle();
        private bool _refreshOnAppear;
        private bool _showLoadMore;
        private string _loadMoreText;
        private int _totalCount;

        /// <summary>
        /// Reloads only when a sync event has marked the list stale since the last load.
        /// </summary>
        protected override async void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            if (RefreshOnAppear)
            {
                await LoadData();
            }
        }

        public VehicleListPageModel(IRepoService<SQLiteAsyncConnection> repo, ISyncDataProvider<SyncAction> sync, IWebApiComms comms, ICredentialService creds)
        {
            _repo = repo;
            _sync = sync;
            _comms = comms;
            _creds = creds;
        }

        public int TotalCount { get => _totalCount; set { if (_totalCount == value) return; _totalCount = value; RaisePropertyChanged(nameof(TotalCount));} }

        /// <summary>
        /// Posts the same search parameters to the count endpoint and updates the load-more state.
        /// Example: TotalCount 45 with offset 20 and page 20 gives 45 &gt; 40, so the button shows
        /// "Load more (5 remaining)". LoadMoreText is left unchanged whenever the button hides.
        /// </summary>
        private async Task UpdateCountData()
        {
            var resultCount = await _comms.PostAsync<int>($"api/vehicle/lazyPersonCount/{_creds.UserId}/1",
                new SearchParams
                {
                    StartCount = CurrentStartCount,
                    PageSize = PageCount,
                    SelectedColumns = Columns,
                    Filters = Filters,
                    Sort = Sort
                });

            if (resultCount.Success)
            {
                TotalCount = resultCount.Data;
                ShowLoadMore = TotalCount > (CurrentStartCount + PageCount);
                if(ShowLoadMore)
                    LoadMoreText = $"Load more ({TotalCount - (CurrentStartCount + PageCount)} remaining)";
            }
        }

        /// <summary>
        /// Starts the first load on the main thread. It also subscribes to sync successes and only
        /// flags a refresh for "CustomActivity" events, so nothing reloads until the page next
        /// appears.
        /// </summary>
        public override void Init(object initData)
        {
            base.Init(initData);

            Device.BeginInvokeOnMainThread(async () => { await LoadData(); });
            _sync.OnSuccessProcess += async (sender, e) =>
            {
                if (e.Type == "CustomActivity")
                {
                    RefreshOnAppear = true;
                }
            };
        }

        private string _searchString;
        /// <summary>
        /// Clearing a non-empty search runs the search command, which sends no filters and so
        /// reloads the unfiltered list.
        /// </summary>
        public string SearchString { get => _searchString; set { if (string.Equals(_searchString, value, StringComparison.Ordinal)) return; var old = _searchString; _searchString = value; RaisePropertyChanged(nameof(SearchString)); if (!string.IsNullOrEmpty(old) && string.IsNullOrEmpty(value)) SearchAnyCommand.Execute(null); } }

        private ICommand _searchAnyCommand;

        /// <summary>
        /// Rebuilds Filters from the search text, one group of filters per space-separated word.
        /// Example: "red golf" adds two groups of ten filters, twenty in all. Consecutive spaces
        /// yield empty words, which also get a group. The offset is reset so results replace the
        /// list.
        /// </summary>
        public ICommand SearchAnyCommand
        {
            get
            {
                if (_searchAnyCommand == null)
                    _searchAnyCommand = new Command(async o =>
                    {
                        Filters = new List<PropertyFilters>();
                        if (!string.IsNullOrEmpty(SearchString))
                        {
                            foreach (var split in SearchString.Split(' '))
                            {
                                AddSearchStringFilters(split);
                            }
                        }

                        CurrentStartCount = 0;
                        await LoadData();
                    });
                return _searchAnyCommand;
            }
        }

        private ICommand _showVehicleOptions;

        public ICommand ShowVehicleOptions
        {
            get
            {
                if (_showVehicleOptions == null)
                    _showVehicleOptions = new Command(async o =>
                    {
                        // Offers View, which reuses the SelectedVehicle navigation, or Archive.
                        // Cancel or dismissal does nothing.
                        var res = await CoreMethods.DisplayActionSheet("Vehicle Actions", "Cancel", null, "View", "Archive");
                        if (res == "View")
                            SelectedVehicle = (Vehicle) o;
                        else if (res == "Archive")
                        {
                            var reason = await UserDialogs.Instance.PromptAsync("Vehicle will no longer be listed. Please specify a reason", "Reason for archiving", "Archive");

                            if (reason.Ok)
                            {
                                var vehicle = (Vehicle) o;
                                // Archiving sets Status 2 with the entered reason as
                                // StatusComments. The vehicle is saved locally and removed from
                                // the visible list without reloading.
                                vehicle.Status = 2;
                                vehicle.StatusComments = reason.Value;
                                await _repo.InsertOrUpdate(vehicle, true, true);
                                
                                UserDialogs.Instance.Toast("Vehicle archived");
                                Vehicles.Remove(vehicle);
                            }
                        }


                    });
                return _showVehicleOptions;
            }
        }

        /// <summary>
        /// Adds ten filters for one search word. The first is Status equals "0" marked And; the
        /// other nine are Contains matches of the word on the listed columns, with
        /// WhereExpressionType left at its default.
        /// </summary>
        private void AddSearchStringFilters(string search)
        {
            Filters.Add(new PropertyFilters
            {
                ColumnName = nameof(Vehicle.Status),
                FilterValue = "0",
                WhereFilterType = WhereFilterType.Equals,
                WhereExpressionType = WhereExpressionType.And
            });
            Filters.Add(new PropertyFilters
            {
                ColumnName = nameof(Vehicle.VehicleVariant)+"."+nameof(VehicleVariant.Name),
                FilterValue = search,
                WhereFilterType = WhereFilterType.Contains
            });
            Filters.Add(new PropertyFilters
            {
                ColumnName = nameof(Vehicle.Colour),
                FilterValue = search,
                WhereFilterType = WhereFilterType.Contains
            });
            Filters.Add(new PropertyFilters
            {
                ColumnName = nameof(Vehicle.Registration),
                FilterValue = search,
                WhereFilterType = WhereFilterType.Contains
            });
            Filters.Add(new PropertyFilters
            {
                ColumnName = nameof(Vehicle.VehicleMake)+"."+nameof(VehicleMake.Name),
                FilterValue = search,
                WhereFilterType = WhereFilterType.Contains
            });
            Filters.Add(new PropertyFilters
            {
                ColumnName = nameof(Vehicle.VehicleModel)+"."+nameof(VehicleModel.Name),
                FilterValue = search,
                WhereFilterType = WhereFilterType.Contains
            });
            Filters.Add(new PropertyFilters
            {
                ColumnName = nameof(Vehicle.ConditionType)+"."+nameof(VehicleConditionType.Name),
                FilterValue = search,
                WhereFilterType = WhereFilterType.Contains
            });
            Filters.Add(new PropertyFilters
            {
                ColumnName = nameof(Vehicle.BodyType)+"."+nameof(VehicleBodyType.Name),
                FilterValue = search,
                WhereFilterType = WhereFilterType.Contains
            });
            Filters.Add(new PropertyFilters
            {
                ColumnName = nameof(Vehicle.FuelType)+"."+nameof(VehicleFuelType.Name),
                FilterValue = search,
                WhereFilterType = WhereFilterType.Contains
            });
            Filters.Add(new PropertyFilters
            {
                ColumnName = nameof(Vehicle.TransmissionType)+"."+nameof(VehicleTransmissionType.Name),
                FilterValue = search,
                WhereFilterType = WhereFilterType.Contains
            });
        }


        private ICommand _showFiltersCommand;

        /// <summary>
        /// Opens the filter page with the current filters and VehicleFilter. The edited pair
        /// returns through ReverseInit as the same tuple type.
        /// </summary>
        public ICommand ShowFiltersCommand
        {
            get
            {
                if (_showFiltersCommand == null)
                    _showFiltersCommand = new Command(async o =>
                    {
                        await CoreMethods.PushPageModel<FiltersPageModel>(new Tuple<List<PropertyFilters>, Vehicle>(Filters, VehicleFilter), true);
                    });
                return _showFiltersCommand;
            }
        }

        private ICommand _showSortingCommand;

        /// <summary>
        /// Opens the sort page with the current sort. The chosen PropertySort returns through
        /// ReverseInit.
        /// </summary>
        public ICommand ShowSortingCommand
        {
            get
            {
                if (_showSortingCommand == null)
                    _showSortingCommand = new Command(async o =>
                    {
                        await CoreMethods.PushPageModel<SortPageModel>(Sort, true);
                    });
                return _showSortingCommand;
            }
        }

        private ICommand _loadMoreCommand;

        /// <summary>
        /// Moves the offset forward by one page before loading, e.g. from 0 to 20 with a page size
        /// of 20, so LoadData appends the next rows.
        /// </summary>
        public ICommand LoadMoreCommand
        {
            get
            {
                if (_loadMoreCommand == null)
                    _loadMoreCommand = new Command(async o =>
                    {
                        CurrentStartCount+=PageCount;
                        await LoadData();
                    });
                return _loadMoreCommand;
            }
        }

        /// <summary>
        /// Sent to and received from the filter page alongside Filters.
        /// </summary>
        public Vehicle VehicleFilter { get => _vehicleFilter; set { if (Equals(_vehicleFilter, value)) return; _vehicleFilter = value; RaisePropertyChanged(nameof(VehicleFilter));} }

        public bool ShowLoadMore { get => _showLoadMore; set { if (_showLoadMore == value) return; _showLoadMore = value; RaisePropertyChanged(nameof(ShowLoadMore));} }

        private Vehicle _selectedVehicle;

        /// <summary>
        /// Takes the filters from the popped filter page. The sender must be a FiltersPageModel or
        /// the cast throws.
        /// </summary>
        private void VehicleListPageModel_PageWasPopped(object sender, EventArgs e)
        {
            // Filter popped off
            List<PropertyFilters> newFilters = ((FiltersPageModel) sender).Filters;
            Filters = newFilters;
        }

        public string LoadMoreText { get => _loadMoreText; set { if (string.Equals(_loadMoreText, value, StringComparison.Ordinal)) return; _loadMoreText = value; RaisePropertyChanged(nameof(LoadMoreText));} }

        private void PageModel_PageWasPopped(object sender, EventArgs e)
        {
        }
    }
}
