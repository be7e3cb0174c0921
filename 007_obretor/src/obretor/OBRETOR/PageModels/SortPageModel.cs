/*
 * A popup page model where the user picks a sort column and a direction, and gets back the choice
 * as a PropertySort when the popup closes. Init builds two fixed option lists and preselects the
 * entries that match any PropertySort passed in. FilterCommand closes the popup and returns the
 * current selection, falling back to "Datestamp" with type 1. ClearFilterCommand resets both
 * selections to those defaults and then runs FilterCommand. BackButtonCommand closes the popup
 * with a null result.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using MobileRepo.Models;
using SQLite;
using Torretec.Common.FormBuilder;
using Newtonsoft.Json;
using OBRETOR.Controls;
using Xamarin.Forms;
using Torretec.Interfaces;
using Torretec.Common.FormBuilder.Models;
using MobileRepo.ViewModels;

namespace OBRETOR.PageModels
{
	public class SortPageModel : CustomPopupBasePageModel
	{

		private readonly IRepoService<SQLiteAsyncConnection> _repo;
		private readonly ICredentialService _creds;

		private ControlLookup _selectedColumn;
		private ControlLookup _selectedSortType;
		private PropertySort _sort = new PropertySort();
		private ICommand _filterCommand;
		private ICommand _clearFilterCommand;
		private ICommand _backButtonCommand;
		private ObservableCollection<ControlLookup> _columns;
		private ObservableCollection<ControlLookup> _sortType;


		public override async void Init(object initData)
		{
			base.Init(initData);

			// Each Id here is what FilterCommand returns as the sort key, so nested paths such as
			// "VehicleMake.Name" go back to the caller unchanged.
			Columns = new ObservableCollection<ControlLookup>() { 
				new ControlLookup("Datestamp","Date modified", false), 
				new ControlLookup("Year","Year", false),
				new ControlLookup("Mileage","Mileage", false),
				new ControlLookup("TradeValue","Trade Value", false),
				new ControlLookup("RetailValue","Retail Value", false),
				new ControlLookup("VehicleMake.Name","Make", false),	
				new ControlLookup("VehicleModel.Name","Model", false),
				new ControlLookup("Registration","Registration", false),
				new ControlLookup("VehicleVariant.Name","Variant", false),
				new ControlLookup("BodyType.Name","Body Type", false),
				new ControlLookup("FuelType.Name","Fuel Type", false),
				new ControlLookup("TransmissionType.Name","Transmission", false)
			};

			// These Ids are numeric strings because FilterCommand runs int.Parse on them. "-1" is
			// labelled Ascending and "1" is labelled Descending.
			SortType = new ObservableCollection<ControlLookup>() {
				new ControlLookup("-1","Ascending", false),
				new ControlLookup("1","Descending", false)
			};

			// This check must come after both lists are built, because the lookups search them. If
			// a key or type has no match, FirstOrDefault sets that selection to null, and
			// FilterCommand then uses its defaults.
			if (initData is PropertySort sort)
			{
				SelectedColumn = Columns.FirstOrDefault(o => o.Id == sort.Key);
				SelectedSortType = SortType.FirstOrDefault(o => o.Id == sort.Type.ToString());
			}

		}

		public ControlLookup SelectedColumn
		{
			get => _selectedColumn;
			set
			{
				if (Equals(_selectedColumn, value)) return;
				_selectedColumn = value;
				RaisePropertyChanged();
			}
		}

		public ControlLookup SelectedSortType
		{
			get => _selectedSortType;
			set
			{
				if (Equals(_selectedSortType, value)) return;
				_selectedSortType = value;
				RaisePropertyChanged();
			}
		}

		public PropertySort Sort
		{
			get => _sort;
			set
			{
				if (Equals(_sort, value)) return;
				_sort = value;
				RaisePropertyChanged();
			}
		}

		public ICommand FilterCommand
		{
			get
			{
				return _filterCommand ??
					   (_filterCommand = new Command(
						   (async (o) =>
						   {
							   // With nothing selected, this returns Key "Datestamp" and Type 1.
							   // int.Parse only ever sees "-1", "1" or the "1" fallback.
							   await CoreMethods.PopPageModel(new PropertySort()
							   {
								   Key = SelectedColumn?.Id ?? "Datestamp",
								   Type = int.Parse(SelectedSortType?.Id ?? "1")
							   }, true, true) ;
						   })));
			}
		}

		public ICommand ClearFilterCommand
		{
			get
			{
				return _clearFilterCommand ??
					   (_clearFilterCommand = new Command(
						   (async (z) =>
						   {
							    // Clearing does not leave the popup open: after the reset,
							    // FilterCommand returns the default sort straight away.
							    SelectedColumn = Columns.FirstOrDefault(o => o.Id == "Datestamp");
								SelectedSortType = SortType.FirstOrDefault(o => o.Id == "1");
								FilterCommand.Execute(null);
						   })));
			}
		}

		public ICommand BackButtonCommand
		{
			get
			{
				return _backButtonCommand ??
					   (_backButtonCommand = new Command(
						   (async (o) => {
							   // This passes null instead of a PropertySort, so no sort choice
							   // goes back to the caller.
							   await CoreMethods.PopPageModel(null, true, true);
						   }
						)));
			}
		}

		public ObservableCollection<ControlLookup> Columns
		{
			get => _columns;
			set
			{
				if (Equals(_columns, value)) return;
				_columns = value;
				RaisePropertyChanged();
			}
		}

		public ObservableCollection<ControlLookup> SortType
		{
			get => _sortType;
			set
			{
				if (Equals(_sortType, value)) return;
				_sortType = value;
				RaisePropertyChanged();
			}
		}

		public SortPageModel(IRepoService<SQLiteAsyncConnection> repo, ICredentialService creds)
		{
			_creds = creds;
			_repo = repo;
		}
	}
}
