/*
 * Collects vehicle search criteria from a popup and returns them to the page that opened it as a
 * list of PropertyFilters paired with the Vehicle that held the inputs. Init receives the same
 * Tuple shape that FilterCommand sends back, so earlier criteria can be passed in again and
 * edited. Init then loads the picker lists from the local SQLite tables into Lookups.
 * FilterCommand rebuilds Filters from the current Vehicle on every run. BackButtonCommand closes
 * the popup with null, and ClearFilterCommand resets the inputs and then runs FilterCommand.
 */
using FreshMvvm;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Torretec.Common.FormBuilder.Models;
using Torretec.Interfaces;
using MobileRepo.Models;
using MobileRepo.ViewModels;
using MobileRepo.ViewModels.PopupViewModels;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using OBRETOR.Controls;
using Xamarin.Forms;

namespace OBRETOR.PageModels
{
    public class FiltersPageModel : CustomPopupBasePageModel
    {
        /// <summary>
        /// Local SQLite repository; only LoadLookups reads from it, through its Database
        /// connection.
        /// </summary>
        private readonly IRepoService<SQLiteAsyncConnection> _repo;
        private readonly ICredentialService _creds;

        #region Commands

        ICommand _filterCommand;
        ICommand _clearFilterCommand;
        ICommand _backButtonCommand;

        /// <summary>
        /// The command is created on first read and cached in the backing field, so every binding
        /// shares one instance.
        /// </summary>
        public ICommand FilterCommand => _filterCommand ?? (_filterCommand = new Command(async (o) =>
        {
            // A new list is assigned before anything is added, so PropertyChanged is raised once
            // here. The Add calls below raise no notification, because the setter only runs on
            // assignment.
            Filters = new List<PropertyFilters>();

            // Free-text search adds one Status filter and then tries the same text against ten
            // columns, such as variant, make and model names, year, colour and registration.
            if (!string.IsNullOrEmpty(Vehicle.AnySearchField))
            {
                // Of the filters in this block, only this one sets WhereExpressionType (AndAlso).
                // The column filters that follow leave it at its default.
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Status",
                    FilterValue = "0",
                    WhereFilterType = (byte)WhereFilterTypes.Number,
                    WhereExpressionType = WhereExpressionType.AndAlso
                });

                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "VehicleVariant.Name",
                    FilterValue = Vehicle.AnySearchField,
                    WhereFilterType = (byte)WhereFilterTypes.Text,
                });
                // Year is compared as a Number filter while the other search columns use Text, so
                // the same search text is also checked as a year.
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Year",
                    FilterValue = Vehicle.AnySearchField,
                    WhereFilterType = (byte)WhereFilterTypes.Number
                });
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Colour",
                    FilterValue = Vehicle.AnySearchField,
                    WhereFilterType = (byte)WhereFilterTypes.Text
                });
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Registration",
                    FilterValue = Vehicle.AnySearchField,
                    WhereFilterType = (byte)WhereFilterTypes.Text
                });
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "VehicleMake.Name",
                    FilterValue = Vehicle.AnySearchField,
                    WhereFilterType = (byte)WhereFilterTypes.Text
                });
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "VehicleModel.Name",
                    FilterValue = Vehicle.AnySearchField,
                    WhereFilterType = (byte)WhereFilterTypes.Text
                });
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "ConditionType.Name",
                    FilterValue = Vehicle.AnySearchField,
                    WhereFilterType = (byte)WhereFilterTypes.Text
                });
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "BodyType.Name",
                    FilterValue = Vehicle.AnySearchField,
                    WhereFilterType = (byte)WhereFilterTypes.Text
                });
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "FuelType.Name",
                    FilterValue = Vehicle.AnySearchField,
                    WhereFilterType = (byte)WhereFilterTypes.Text
                });
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "TransmissionType.Name",
                    FilterValue = Vehicle.AnySearchField,
                    WhereFilterType = (byte)WhereFilterTypes.Text
                });
            }

            // Each field below adds a filter only when it has a value. These filters set neither
            // WhereFilterType nor WhereExpressionType, so both keep their defaults.
            if (Vehicle.VehicleVariantId.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "VehicleVariantId",
                    FilterValue = Vehicle.VehicleVariantId.ToString()
                });
            if (Vehicle.Year.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Year",
                    FilterValue = Vehicle.Year.ToString()
                });
            if (!string.IsNullOrEmpty(Vehicle.Colour))
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Colour",
                    FilterValue = Vehicle.Colour
                });
            if (!string.IsNullOrEmpty(Vehicle.Registration))
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Registration",
                    FilterValue = Vehicle.Registration
                });
            if (Vehicle.VehicleMakeId.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "VehicleMakeId",
                    FilterValue = Vehicle.VehicleMakeId.ToString()
                });
            if (Vehicle.VehicleModelId.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "VehicleModelId",
                    FilterValue = Vehicle.VehicleModelId.ToString()
                });
            if (Vehicle.ConditionTypeId.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "ConditionTypeId",
                    FilterValue = Vehicle.ConditionTypeId.ToString()
                });
            if (Vehicle.BodyTypeId.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "BodyTypeId",
                    FilterValue = Vehicle.BodyTypeId.ToString()
                });
            if (Vehicle.FuelTypeId.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "FuelTypeId",
                    FilterValue = Vehicle.FuelTypeId.ToString()
                });
            if (Vehicle.TransmissionTypeId.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "TransmissionTypeId",
                    FilterValue = Vehicle.TransmissionTypeId.ToString()
                });
            // Range bounds add separate filters on the same column. For example, MinYear 2015 and
            // MaxYear 2020 give Year GreaterThanOrEqualTo "2015" and Year LessThanOrEqualTo
            // "2020". Either bound may be given alone.
            if (Vehicle.MinYear.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Year",
                    FilterValue = Vehicle.MinYear.ToString(),
                    WhereExpressionType = WhereExpressionType.GreaterThanOrEqualTo
                });
            if (Vehicle.MaxYear.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Year",
                    FilterValue = Vehicle.MaxYear.ToString(),
                    WhereExpressionType = WhereExpressionType.LessThanOrEqualTo
                });
            if (Vehicle.MinMileage.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Mileage",
                    FilterValue = Vehicle.MinMileage.ToString(),
                    WhereExpressionType = WhereExpressionType.GreaterThanOrEqualTo
                });
            if (Vehicle.MaxMileage.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "Mileage",
                    FilterValue = Vehicle.MaxMileage.ToString(),
                    WhereExpressionType = WhereExpressionType.LessThanOrEqualTo
                });
            if (Vehicle.MinTrade.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "TradeValue",
                    FilterValue = Vehicle.MinTrade.ToString(),
                    WhereExpressionType = WhereExpressionType.GreaterThanOrEqualTo
                });
            if (Vehicle.MaxTrade.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "TradeValue",
                    FilterValue = Vehicle.MaxTrade.ToString(),
                    WhereExpressionType = WhereExpressionType.LessThanOrEqualTo
                });
            if (Vehicle.MinRetail.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "RetailValue",
                    FilterValue = Vehicle.MinRetail.ToString(),
                    WhereExpressionType = WhereExpressionType.GreaterThanOrEqualTo
                });
            if (Vehicle.MaxRetail.HasValue)
                Filters.Add(new PropertyFilters()
                {
                    ColumnName = "RetailValue",
                    FilterValue = Vehicle.MaxRetail.ToString(),
                    WhereExpressionType = WhereExpressionType.LessThanOrEqualTo
                });
            // Sends back both the filter list and the Vehicle so the caller can show the popup
            // again later with the same inputs through Init.
            await CoreMethods.PopPageModel(new Tuple<List<PropertyFilters>, Vehicle>(Filters, Vehicle), true, true);
        }));

        /// <summary>
        /// Resets the inputs and then closes the popup through FilterCommand, so the caller gets a
        /// result built from a fresh Vehicle instead of a cancel.
        /// </summary>
        public ICommand ClearFilterCommand => _clearFilterCommand ?? (_clearFilterCommand = new Command(async (o) =>
        {
            FilterVehicle = new Vehicle();
            // FilterCommand replaces Filters with a new list when it runs next.
            Filters.Clear();
            Vehicle = new Vehicle();
            // Runs synchronously into the async lambda of FilterCommand; it is not awaited here.
            FilterCommand.Execute(null);
        }));

        /// <summary>
        /// Returns null rather than a tuple, which lets the caller tell a cancel apart from applied
        /// filters.
        /// </summary>
        public ICommand BackButtonCommand => _backButtonCommand ?? (_backButtonCommand = new Command(async (o) =>
        {
            await CoreMethods.PopPageModel(null, true, true);
        }));

        #endregion

        /// <summary>
        /// Holds one list of picker entries for each lookup table. The lists stay null until
        /// LoadLookups assigns a filled instance.
        /// </summary>
        public class LookupValues
        {
            public List<ControlLookup> VehicleMake { get; set; }
            public List<ControlLookup> VehicleModel { get; set; }
            public List<ControlLookup> BodyType { get; set; }
            public List<ControlLookup> ConditionType { get; set; }
            public List<ControlLookup> TransmissionType { get; set; }
            public List<ControlLookup> FuelType { get; set; }
            public List<ControlLookup> VehicleVariant { get; set; }
        }

        private LookupValues _lookups;
        /// <summary>
        /// Assigning a new LookupValues notifies the bindings, but changing a list inside it does
        /// not.
        /// </summary>
        public LookupValues Lookups { get => _lookups; set { if (object.Equals(_lookups, value)) return; _lookups = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Because this is async void, the caller cannot await it and the lookups arrive after Init
        /// returns.
        /// </summary>
        public async override void Init(object initData)
        {
            base.Init(initData);

            // Gives bindings a non-null Vehicle and empty Lookups before any data arrives. Both
            // are replaced when matching initData or loaded lookups come in.
            Vehicle = new Vehicle();
            Lookups = new LookupValues();

            // Any other initData, null included, leaves the new empty Vehicle and the Filters list
            // already held.
            if (initData is Tuple<List<PropertyFilters>, Vehicle> filt)
            {
                Filters = filt.Item1;
                Vehicle = filt.Item2;
            }


            // Runs after the inputs are set, so the picker lists come in while the restored values
            // are already showing.
            await LoadLookups();
        }

        /// <summary>
        /// Reads each table in turn into a local LookupValues and assigns it only at the end, so
        /// bindings see one complete change.
        /// </summary>
        private async Task LoadLookups()
        {
            var _lookup = new LookupValues();
            // Only rows with UserHasType set are listed, sorted by Name. Each Id is turned into a
            // string for ControlLookup.
            var res1 = await _repo.Database.Table<ConditionType>().Where(o => o.UserHasType).OrderBy(o => o.Name).ToListAsync();
            _lookup.ConditionType = res1.Select(o => new ControlLookup() { DisplayText = o.Name, Id = o.Id.ToString() }).ToList();

            var res2 = await _repo.Database.Table<BodyType>().Where(o => o.UserHasType).OrderBy(o => o.Name).ToListAsync();
            _lookup.BodyType = res2.Select(o => new ControlLookup() { DisplayText = o.Name, Id = o.Id.ToString() }).ToList();

            var res3 = await _repo.Database.Table<VehicleMake>().Where(o => o.UserHasType).OrderBy(o => o.Name).ToListAsync();
            _lookup.VehicleMake = res3.Select(o => new ControlLookup() { DisplayText = o.Name, Id = o.Id.ToString() }).ToList();

            var res4 = await _repo.Database.Table<VehicleModel>().Where(o => o.UserHasType).OrderBy(o => o.Name).ToListAsync();
            // Each model carries its make id in ValueForVisible, or null when the model has no
            // make.
            _lookup.VehicleModel = res4.Select(o => new ControlLookup() { DisplayText = o.Name, Id = o.Id.ToString(), ValueForVisible = o.VehicleMakeId?.ToString() }).ToList();

            var res7 = await _repo.Database.Table<VehicleVariant>().Where(o => o.UserHasType).OrderBy(o => o.Name).ToListAsync();
            // Each variant carries its model id in ValueForVisible, in the same way as models
            // carry their make id.
            _lookup.VehicleVariant = res7.Select(o => new ControlLookup() { DisplayText = o.Name, Id = o.Id.ToString(), ValueForVisible = o.VehicleModelId?.ToString() }).ToList();

            var res5 = await _repo.Database.Table<TransmissionType>().Where(o => o.UserHasType).OrderBy(o => o.Name).ToListAsync();
            _lookup.TransmissionType = res5.Select(o => new ControlLookup() { DisplayText = o.Name, Id = o.Id.ToString() }).ToList();

            var res6 = await _repo.Database.Table<FuelType>().Where(o => o.UserHasType).OrderBy(o => o.Name).ToListAsync();
            _lookup.FuelType = res6.Select(o => new ControlLookup() { DisplayText = o.Name, Id = o.Id.ToString() }).ToList();

            // Replaces the placeholder set by Init with the loaded lists.
            Lookups = _lookup;
        }

        /// <summary>
        /// The repository and credential service come in through the constructor and are stored for
        /// the life of the page model.
        /// </summary>
        public FiltersPageModel(IRepoService<SQLiteAsyncConnection> repo, ICredentialService creds)
        {
            _creds = creds;

            _repo = repo;
        }

        private Vehicle _filterVehicle = new Vehicle();
        public Vehicle FilterVehicle { get => _filterVehicle; set { if (object.Equals(_filterVehicle, value)) return; _filterVehicle = value; RaisePropertyChanged(); } }

        private List<PropertyFilters> _filters = new List<PropertyFilters>();
        /// <summary>
        /// object.Equals compares the lists by reference, so assigning the same instance again
        /// raises no notification.
        /// </summary>
        public List<PropertyFilters> Filters { get => _filters; set { if (object.Equals(_filters, value)) return; _filters = value; RaisePropertyChanged(); } }

        private Vehicle _vehicle;
        /// <summary>
        /// Holds the inputs the filters are built from. Init replaces it, and ClearFilterCommand
        /// replaces it with a fresh instance.
        /// </summary>
        public Vehicle Vehicle { get => _vehicle; set { if (object.Equals(_vehicle, value)) return; _vehicle = value; RaisePropertyChanged(); } }
    }
}
