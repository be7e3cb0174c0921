/*
 * Backs a searchable lookup picker: it holds the full list of ControlLookup choices, a filtered
 * list shown to the user, and the chosen item. Setting SearchText either filters the local list
 * or, when SearchEndpoint is set, starts a delayed web search whose results replace the filtered
 * list. Choosing or clearing an item raises OnClose so the host can close the picker and read
 * SelectedLookup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Torretec.Common.FormBuilder.Models;
using Torretec.Interfaces;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using SQLite;
using OBRETOR.Bootstrap;
using OBRETOR.PageModels;
using Xamarin.Forms;

namespace OBRETOR.PageModels
{
    public class DropSearchPageModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only by the injected constructor; the lookup-list constructor leaves _repo and
        /// _creds null and resolves just _comms.
        /// </summary>
        private readonly IRepoService<SQLiteAsyncConnection> _repo;
        private readonly ICredentialService _creds;
        private readonly IWebApiComms _comms;
        /// <summary>
        /// Source of the latest online search; each SearchOnline call cancels it and makes a new
        /// one, so only the most recent request can update results.
        /// </summary>
        private CancellationTokenSource tokenSource;
        private CancellationToken token;

        public event EventHandler OnClose;

        public event PropertyChangedEventHandler PropertyChanged;

        public DropSearchPageModel(
            IRepoService<SQLiteAsyncConnection> repo, 
            ICredentialService creds, 
            IWebApiComms comms)
        {
            _creds = creds;
            _repo = repo;
            _comms = comms;
        }

        /// <summary>
        /// Starts with the supplied lookups as both Contacts and FilteredContacts, so the full list
        /// shows before any search. Assigning selected runs the SelectedLookup setter, which raises
        /// OnClose, but no handler can be attached yet.
        /// </summary>
        public DropSearchPageModel(List<ControlLookup> lookups, ControlLookup selected)
        {
            Contacts = new ObservableCollection<ControlLookup>(lookups);

            if (Contacts.Count == 0) NoContacts = true;
            else NoContacts = false;

            FilteredContacts = Contacts;
            SelectedLookup = selected;
            _comms = FreshTinyIoC.FreshTinyIoCContainer.Current.Resolve<IWebApiComms>();
        }

        //SEARCHABLE Properties
        public Guid? FilteredValue { get; set; }
        public string SearchEndpoint { get; set; }
        public bool SearchOnFilteredValue { get; set; }
        /// <summary>
        /// Reset to true when the search text is cleared; SearchOnline sets it to false.
        /// </summary>
        public bool IsLocalData { get; set; } = true;

        public bool NoContacts
        {
            get { return _noContacts; }
            set { _noContacts = value; }
        }

        public bool Loading { get; set; }

        private bool _initialValueSet = false;

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                // Ordinal equality skips all work when the same text is set again.
                if (string.Equals(_searchText, value, StringComparison.Ordinal))
                    return;

                _searchText = value;

                // Clearing the text restores the full list and drops any online results.
                if (string.IsNullOrEmpty(_searchText))
                {
                    IsLocalData = true;
                    FilteredContacts = Contacts;
                }
                else
                {
                    if (string.IsNullOrEmpty(SearchEndpoint))
                    {
                        // Local filter: a case-insensitive substring match on DisplayText or
                        // DetailText. When FilteredValue holds a non-empty Guid, the item's
                        // ValueForVisible must also equal it as text. E.g. "cor" matches
                        // DisplayText "Corolla".
                        FilteredContacts = new ObservableCollection<ControlLookup>(
                            Contacts.Where(o => ((o.DisplayText != null && o.DisplayText.ToLower().Contains(_searchText.ToLower()))
                                                || (o.DetailText != null && o.DetailText.ToLower().Contains(_searchText.ToLower())))
                                                && (!FilteredValue.HasValue || FilteredValue == Guid.Empty
                                                    || o.ValueForVisible?.ToString() == FilteredValue.ToString()))
                                .ToList());
                    }
                    else
                    {
                        // Not awaited; results arrive later from another thread.
                        SearchOnline(_searchText, SearchEndpoint, SearchOnFilteredValue, FilteredValue);
                    }
                }

                // For an online search this still reflects the previous FilteredContacts;
                // SearchOnline updates it again when its results arrive.
                if (FilteredContacts.Count == 0) NoContacts = true;
                else NoContacts = false;
            }
        }

        /// <summary>
        /// Waits 300 ms before calling the API, so rapid typing cancels earlier requests before
        /// they reach the network. The URL is the endpoint, then the filter value and a slash when
        /// searchFilteredValue is set, then the text. E.g. endpoint "models/", filter id F and text
        /// "ab" give "models/F/ab".
        /// </summary>
        public void SearchOnline(string searchText, string searchEndpoint, bool searchFilteredValue, Guid? filteredValue)
        {
            IsLocalData = false;
            
            // CancellationToken is a struct, so only tokenSource decides; the first call has
            // nothing to cancel.
            if (token != null && tokenSource != null)
                tokenSource.Cancel();

            tokenSource = new CancellationTokenSource();
            token = tokenSource.Token;
            // A captured copy, so this task checks its own token even after a later call replaces
            // the token field.
            var localToken = token;

            Task.Factory.StartNew(async () =>
            {
                try
                {
                    await Task.Delay(300, localToken);
                    Loading = true;

                    var results = await _comms.GetAsync<List<SearchLookupModel>>(
                        $"{searchEndpoint}{(searchFilteredValue ? $"{filteredValue}/" : "")}{searchText}");

                    // A newer search may have started while this request ran; stale results are
                    // discarded.
                    if (localToken.IsCancellationRequested)
                        return;

                    if (results.Success)
                        FilteredContacts = new ObservableCollection<ControlLookup>(
                            results.Data.Select(o => new ControlLookup(o.Id.ToString(), o.Name, false)
                            {
                                ValueForVisible = o.VehicleMakeId ?? o.VehicleModelId
                            }).ToList());
                    else
                        UserDialogs.Instance.Toast("Could not search online");

                    if (FilteredContacts.Count == 0) NoContacts = true;
                    else NoContacts = false;
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                    // Any other failure, including in the network call, shows the same toast as an
                    // unsuccessful response.
                    UserDialogs.Instance.Toast("Could not search online");
                }
                finally
                {
                    // Cleared even when the search is cancelled or fails.
                    Loading = false;
                }
            }, token);
        }

        private ObservableCollection<ControlLookup> _filteredContacts = new ObservableCollection<ControlLookup>();
        
        public ObservableCollection<ControlLookup> FilteredContacts
        {
            get { return _filteredContacts; }
            set { _filteredContacts = value; }
        }

        public ObservableCollection<ControlLookup> Contacts
        {
            get { return _contacts; }
            set { _contacts = value; }
        }

        /// <summary>
        /// Setting a different item raises OnClose; setting the same item again does nothing.
        /// </summary>
        public ControlLookup SelectedLookup
        {
            get { return _selectedLookup; }
            set
            {
                if (Equals(_selectedLookup, value))
                    return;

                _selectedLookup = value;
                OnClose?.Invoke(this, null);
            }
        }

        public ICommand ClearCommand
        {
            get
            {
                if (_clearCommand == null)
                    _clearCommand = new Command(async (o) =>
                    {
                        // If an item was selected, the setter already raises OnClose, so handlers
                        // see it twice; with none selected only the next line raises it.
                        SelectedLookup = null;
                        OnClose?.Invoke(this, null);
                    });
                return _clearCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                    _cancelCommand = new Command(async (o) =>
                    {
                        // Removes every open popup, not just this one.
                        await PopupNavigation.Instance.PopAllAsync();
                    });

                return _cancelCommand;
            }
        }

        private bool _noContacts;
        private string _searchText;
        private ObservableCollection<ControlLookup> _contacts;
        private ControlLookup _selectedLookup;
        private ICommand _clearCommand;
        private ICommand _cancelCommand;

        /// <summary>
        /// Shape of each item returned by the online search endpoint.
        /// </summary>
        public class SearchLookupModel
        {
            public Guid Id { get; set; }
            public string Name { get; set; }
            public string VehicleModelId { get; set; }
            public string VehicleMakeId { get; set; }
        }
    }
}
