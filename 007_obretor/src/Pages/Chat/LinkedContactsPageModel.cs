/*
 * Shows the user's linked contacts from the local SQLite store and lets them search, add, edit or
 * delete them. Each time the view appears, LoadData reads every PersonLinkedContact row, loads the
 * Person rows those rows point to, and fills Contacts. FilteredContacts starts as that same
 * collection and is swapped for a filtered copy whenever SearchText changes, while NoContacts
 * tracks whether the shown list is empty. Adding goes through an action sheet that leads either to
 * a details page or to the phonebook picker, and choosing a row through SelectedContact opens an
 * edit/delete sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using System.Windows.Input;
using ELSANIA.Mobile.Shared.Constants;
using ButtonCircle.FormsPlugin.Abstractions;
using Plugin.ContactService;
using PanCardView;
using Plugin.ContactService.Shared;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using FFImageLoading.Forms;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Plugin.Connectivity;
using Torretec.Interfaces;
using SQLite;
using Torretec.Interfaces.HttpClient;
using Acr.UserDialogs;

namespace OBRETOR.PageModels
{
    public class LinkedContactsPageModel : FreshMvvm.FreshBasePageModel
	{
        /// <summary>
        /// Local database access: its Database connection is queried directly, and its Delete
        /// removes rows.
        /// </summary>
        private readonly IRepoService<SQLiteAsyncConnection> _repo;
        private readonly ICredentialService _creds;

        /// <summary>
        /// True when the list currently shown has no entries; it is set after every load and every
        /// search change.
        /// </summary>
        private bool _noContacts;
        public bool NoContacts
        {
            get => _noContacts;
            set
            {
                if (_noContacts == value)
                    return;
                _noContacts = value;
                RaisePropertyChanged(nameof(NoContacts));
            }
        }

        private string _searchText;
        public string SearchText
        {
            get => _searchText;
            set
            {
                // Ordinal comparison means a change of letter case alone still refilters.
                if (string.Equals(_searchText, value, StringComparison.Ordinal))
                    return;
                _searchText = value;
                // A null or empty search shows the Contacts collection itself, not a copy. Any
                // other text builds a new collection of contacts whose name or number contains it,
                // ignoring case through ToLower; for example, "07" matches the number "0712..."
                // and also any name containing "07".
                if (string.IsNullOrEmpty(_searchText))
                    FilteredContacts = Contacts;
                else
                    FilteredContacts = new ObservableCollection<Person>(Contacts.Where(o => (o.WhatsappName != null && o.WhatsappName.ToLower().Contains(_searchText.ToLower()))
                    || (o.WhatsappNumber != null && o.WhatsappNumber.ToLower().Contains(_searchText.ToLower()))));

                // This is checked against the shown list, so a search with no matches shows the
                // empty state even when contacts exist.
                if (FilteredContacts.Count == 0)
                    NoContacts = true;
                else
                    NoContacts = false;

                // Raised after FilteredContacts and NoContacts so that listeners see both already
                // updated.
                RaisePropertyChanged(nameof(SearchText));
            }
        }

        private ObservableCollection<Person> _filteredContacts;
        public ObservableCollection<Person> FilteredContacts
        {
            get => _filteredContacts;
            set
            {
                if (Equals(_filteredContacts, value))
                    return;
                _filteredContacts = value;
                RaisePropertyChanged(nameof(FilteredContacts));
            }
        }

        private ObservableCollection<Person> _contacts;
        public ObservableCollection<Person> Contacts
        {
            get => _contacts;
            set
            {
                if (Equals(_contacts, value))
                    return;
                _contacts = value;
                RaisePropertyChanged(nameof(Contacts));
            }
        }

        public LinkedContactsPageModel(
            IRepoService<SQLiteAsyncConnection> repo,
            ICredentialService creds)
        {
            _creds = creds;
            _repo = repo;
        }

        /// <summary>
        /// This only defers to the base; the list is refreshed when the view reappears.
        /// </summary>
        public override async void ReverseInit(object returnedData)
        {
            base.ReverseInit(returnedData);
        }

        protected override async void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            // Reloading from the database on every appearance makes rows added, edited or deleted
            // on other pages show up when the user returns here.
            await LoadData();
        }

        private async Task LoadData()
        {
            // The overlay stays up across both queries and is hidden at the end of this method.
            UserDialogs.Instance.ShowLoading("Loading contacts...");
            var linkedContacts = await _repo.Database.Table<PersonLinkedContact>().ToListAsync();
            // Ids of the people each link row points to; duplicate ids do no harm because they
            // only feed the Contains test below.
            var linkedPersonIds = linkedContacts.Select(o => o.LinkedPersonId);
            var contactPersons = await _repo.Database.Table<Person>().Where(o => linkedPersonIds.Contains(o.Id)).ToListAsync();

            // Contacts are sorted by name, and people with a null or blank number or a null or
            // empty name are dropped. A number of only spaces counts as blank, but a name of only
            // spaces is kept.
            Contacts = new ObservableCollection<Person>(contactPersons.OrderBy(o => o.WhatsappName).Where(o => o.WhatsappNumber != null && o.WhatsappNumber.Trim() != "" && o.WhatsappName != null && o.WhatsappName != ""));
            // Both properties refer to the same collection until a search replaces
            // FilteredContacts.
            FilteredContacts = Contacts;
            if (FilteredContacts.Count == 0)
                NoContacts = true;
            else
                NoContacts = false;
            UserDialogs.Instance.HideLoading();
        }

        public override async void Init(object initData)
        {
            base.Init(initData);
        }

        private ICommand _addContactFromPhonebookCommand;
        /// <summary>
        /// Checks the contacts permission and asks for it if it isn't granted. It then opens the
        /// phonebook picker whatever the answer, passing the current contacts as PhoneContact items
        /// with name, number and email.
        /// </summary>
        public ICommand AddContactFromPhonebookCommand => _addContactFromPhonebookCommand
            ?? (_addContactFromPhonebookCommand = new Command(async (z) =>
            {
                var permissionStatus = new Dictionary<Permission, PermissionStatus>();
                permissionStatus.Add(Permission.Storage, await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Contacts));

                if (permissionStatus
                    .Count(o => o.Value != PermissionStatus.Granted) > 0)
                {
                    // The result isn't inspected, so the navigation below runs either way.
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Contacts);
                }

                // Contacts is null before the first load, and then null is passed as init data.
                // The two flags open the page non-modally with animation.
                await CoreMethods.PushPageModel<ContactsPageModel>(
                    Contacts?.Select(o => new ContactsPageModel.PhoneContact() { Name = o.WhatsappName, Number = o.WhatsappNumber, Email = o.Email }).ToList(),
                    false,
                    true);
            }));

        private ICommand _addContactCommand;
        public ICommand AddContactCommand => _addContactCommand
            ?? (_addContactCommand = new Command(async (z) =>
            {
                var permissionStatus = new Dictionary<Permission, PermissionStatus>();

                // The sheet returns the chosen button text; anything other than the two options,
                // such as Cancel, does nothing.
                var res = await CoreMethods.DisplayActionSheet("Add contact", "Cancel", null, "Enter Details", "From phonebook");
                if (res == "Enter Details")
                {
                    // The page opens modally with no data, unlike the edit path, which passes the
                    // selected Person.
                    await CoreMethods.PushPageModel<LinkedContactPageModel>(null, true, true);
                }
                else if (res == "From phonebook")
                    AddContactFromPhonebookCommand.Execute(null);

            }));

        private ICommand _backButtonCommand;
        public ICommand BackButtonCommand => _backButtonCommand
            ?? (_backButtonCommand = new Command(async (o) =>
            {
                await CoreMethods.PopPageModel();
            }));


        /// <summary>
        /// Set by list selection. Besides storing the value, the setter opens an action sheet for
        /// the chosen contact.
        /// </summary>
        private Person _SelectedContact;
        public Person SelectedContact
        {
            get => _SelectedContact;
            set
            {
                if (Equals(_SelectedContact, value))
                    return;
                _SelectedContact = value;
                RaisePropertyChanged(nameof(SelectedContact));
                // Posted to the main thread, so the setter returns before the sheet appears.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (value != null)
                    {
                        var action = "Cancel";
                        action = await CoreMethods.DisplayActionSheet(value.WhatsappName, "Cancel", null, "Edit", "Delete");

                        switch (action)
                        {
                            case null:
                                break;

                            // Buttons are matched by substring on their text; the null case for a
                            // dismissed sheet comes first, so Contains is never called on null.
                            case var s when s.Contains("Edit"):
                                await CoreMethods.PushPageModel<LinkedContactPageModel>(value, true, true);
                                break;

                            case var s when s.Contains("Delete"):
                                bool confirm = await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync("Are you sure you would like to delete the item?", "Delete Item");
                                if (!confirm) break;
                                // Only the first link row for this person is removed, and the link
                                // row goes before the Person itself. If no link row exists, the
                                // Person is still deleted.
                                var linkedContact = await _repo.Database.Table<PersonLinkedContact>().Where(o => o.LinkedPersonId == value.Id).FirstOrDefaultAsync();
                                if (linkedContact != null) 
                                    await _repo.Delete(
                                        linkedContact,
                                        linkedContact.ServerCreated,
                                        linkedContact.ServerCreated);
                                var success = await _repo.Delete(
                                    value,
                                    value.ServerCreated,
                                    value.ServerCreated);
                                // Only the result of the Person delete decides which toast is
                                // shown.
                                if (success)
                                {
                                    // While no search is active, FilteredContacts is this same
                                    // collection, so the row also leaves the shown list.
                                    Contacts.Remove(value);
                                    UserDialogs.Instance.Toast("Sucessfully removed");
                                }
                                else
                                    UserDialogs.Instance.Toast("Oops! Something went wrong deleting");
                                break;

                            case var s when s.Contains("Cancel"):
                                break;
                        }
                        _SelectedContact = null;
                    }
                    // Cleared through the field rather than the property, so no change
                    // notification fires and selecting the same contact again still gets past the
                    // equality check.
                    _SelectedContact = null;
                });
            }
        }
    }
}
