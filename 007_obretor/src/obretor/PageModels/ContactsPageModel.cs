/*
 * Lets the user pick entries from the device's address book and save them as Person records linked
 * to the signed-in user. Init can pass in contacts that are already chosen. When the view appears,
 * the device contacts are loaded and cleaned up, then matched against that list to prefill
 * SelectedContacts. SearchText narrows Contacts into FilteredContacts, which also drives the
 * NoContacts flag. SaveContactsCommand writes the selection through the repository and returns to
 * the previous page, while BackButtonCommand returns without saving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using FreshMvvm;
using ELSANIA.Mobile.Shared.MobileClients;
using ELSANIA.Mobile.Shared.Models;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Torretec.Common;
using Torretec.Interfaces;
using SQLite;
using OBRETOR.PageModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace OBRETOR.PageModels
{
    public class ContactsPageModel : FreshBasePageModel
    {
        readonly IRepoService<SQLiteAsyncConnection> _repo;
        private readonly ICredentialService _creds;
        private bool _noContacts;
        /// <summary>
        /// Contacts passed in through Init, which are matched against the loaded device list by
        /// name and number when the view appears.
        /// </summary>
        List<PhoneContact> PreSelected = new List<PhoneContact>();
        private string _searchText;
        private ObservableCollection<PhoneContact> _filteredContacts = new ObservableCollection<PhoneContact>();
        private ObservableCollection<PhoneContact> _contacts;
        /// <summary>
        /// Holds the items the view marks as selected; each entry must be a PhoneContact, because
        /// the save command casts every one.
        /// </summary>
        IList<object> _selectedContacts = new List<object>();
        private ICommand _saveContactsCommand;
        private ICommand _backButtonCommand;
        private ICommand _selectedItemsChanged;

        public override async void Init(object initData)
        {
            base.Init(initData);
            // Any other initData, including null, leaves PreSelected as an empty list, so nothing
            // is prefilled.
            if (initData is List<PhoneContact> data)
            {
                PreSelected = data;
            }
        }


        public ContactsPageModel(IRepoService<SQLiteAsyncConnection> repo, ICredentialService creds)
        {
            _creds = creds;
            _repo = repo;
        }



        protected override async void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Loading contacts...");

            var conts = await Plugin.ContactService.CrossContactService.Current.GetContactListAsync();

            // Each device contact becomes a PhoneContact whose number is passed through
            // ConvertNumer. Entries are then dropped if the number is null, empty or whitespace,
            // or if the name is null or empty. This filter runs after conversion, so a number that
            // converts to blank is also removed.
            Contacts = new ObservableCollection<PhoneContact>(conts.OrderBy(o => o.Name).Select(o => new PhoneContact()
            {
                Name = o.Name,
                Number = ConvertNumer(o.Number),
                Email = o.Email
            }).ToList().Where(o => o.Number != null && o.Number.Trim() != "" && o.Name != null && o.Name != ""));
            // The list starts unfiltered, sharing the same collection instance as Contacts.
            FilteredContacts = Contacts;
            if (PreSelected.Count > 0)
            {
                foreach (var contact in PreSelected.Where(o => o.Name != null))
                {
                    // The name match ignores case, but the number must match exactly. Contacts
                    // holds only non-null names, and PreSelected entries with null names are
                    // skipped above, so ToLower is never called on null.
                    var listContact = Contacts.FirstOrDefault(o => o.Name.ToLower() == contact.Name.ToLower() && o.Number == contact.Number);

                    if (listContact != null)
                        SelectedContacts.Add(listContact);
                }
            }

            if (FilteredContacts.Count == 0)
                NoContacts = true;
            else
                NoContacts = false;

            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
        }

        public bool NoContacts
        {
            get { return _noContacts; }
            set
            {
                if (_noContacts == value)
                    return;

                _noContacts = value;
                RaisePropertyChanged(nameof(NoContacts));
            }
        }

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                // The ordinal comparison treats a change in letter case as a new search term.
                if (string.Equals(_searchText, value, StringComparison.Ordinal))
                    return;

                _searchText = value;


                // An empty term restores the full list; otherwise the filter is a case-insensitive
                // substring match on name or number, so the text "an" keeps both "Anna" and "Dan".
                if (string.IsNullOrEmpty(_searchText))
                    FilteredContacts = Contacts;
                else
                    FilteredContacts = new ObservableCollection<PhoneContact>(Contacts.Where(o => (o.Name != null && o.Name.ToLower().Contains(_searchText.ToLower())) || (o.Number != null && o.Number.ToLower().Contains(_searchText.ToLower()))).ToList());

                if (FilteredContacts.Count == 0)
                    NoContacts = true;
                else
                    NoContacts = false;

                RaisePropertyChanged(nameof(SearchText));
            }
        }

        public ObservableCollection<PhoneContact> FilteredContacts
        {
            get { return _filteredContacts; }
            set
            {
                if (Equals(_filteredContacts, value))
                    return;

                _filteredContacts = value;
                RaisePropertyChanged(nameof(FilteredContacts));
            }
        }

        public ObservableCollection<PhoneContact> Contacts
        {
            get { return _contacts; }
            set
            {
                if (Equals(_contacts, value))
                    return;

                _contacts = value;
                RaisePropertyChanged(nameof(Contacts));
            }
        }

        public ICommand SaveContactsCommand
        {
            get
            {
                return _saveContactsCommand ?? (_saveContactsCommand = new Command(async o =>
                {
                    Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Saving contacts...");

                    // Each selected contact is looked up by exact name and number in the Person
                    // table. Only contacts with no match get a new Person and a link, so existing
                    // people are neither updated nor linked again.
                    foreach (var sel in SelectedContacts)
                    {
                        var c = (PhoneContact)sel;
                        var existingPerson = await _repo.Database.Table<Person>().Where(z => z.WhatsappName == c.Name && z.WhatsappNumber == c.Number).FirstOrDefaultAsync();

                        if (existingPerson == null)
                        {
                            // The WhatsApp fields and the general name and mobile fields are all
                            // filled from the same phone contact values.
                            var obj = new Person()
                            {
                                Id = Guid.NewGuid(),
                                Status = (byte)Statuses.Active,
                                Datestamp = DateTime.Now,
                                WhatsappName = c.Name,
                                WhatsappNumber = c.Number,
                                Email = c.Email,
                                Firstname = c.Name,
                                MobileNumber = c.Number,

                            };

                            await _repo.InsertOrUpdate(obj, false, false);

                            // Links the current user, whose id comes from the credential service,
                            // to the newly created person.
                            var userLink = new PersonLinkedContact()
                            {
                                Id = Guid.NewGuid(),
                                Datestamp = DateTime.Now,
                                LinkedPersonId = obj.Id,
                                Status = (byte)Statuses.Active,
                                PersonId = _creds.UserId
                            };
                            await _repo.InsertOrUpdate(userLink, true, true);
                        }


                    }


                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    // The page is popped only after every selected contact has been processed.
                    await CoreMethods.PopPageModel(false, true);
                }));
            }
        }

        public ICommand BackButtonCommand
        {
            get
            {
                return _backButtonCommand ?? (_backButtonCommand = new Command(async o =>
                {
                    await CoreMethods.PopPageModel(false, true);
                }));
            }
        }

        public ICommand SelectedItemsChanged
        {
            get
            {
                return _selectedItemsChanged ?? (_selectedItemsChanged = new Command(async o =>
                {

                }));
            }
        }

        public IList<object> SelectedContacts
        {
            get => _selectedContacts;
            set
            {
                if (Equals(_selectedContacts, value))
                    return;

                _selectedContacts = value;
                RaisePropertyChanged("SelectedContacts"); 
            }
        }

        
         /// <summary>
         /// Extracts a plain number from text that contains the literal CNPhoneNumber; any other
         /// input, including null, is returned unchanged.
         /// </summary>
         string ConvertNumer(string number)
        {
            try
            {
                if (number != null && number.Contains("CNPhoneNumber"))
                   {
                       var split = number.Split(':');

                       // Takes the third colon-separated segment, keeps the part before its first
                       // comma, removes the stringValue= label and trims. For example,
                       // "CNPhoneNumber:x: stringValue=555,y" gives "555".
                       return split[2].Split(',')[0].Replace("stringValue=", "").Trim();
                   }
                   else
                       return number;

            }
            catch
            {
                // Any failure, such as text with fewer than three colon-separated segments, falls
                // back to the original value.
                return number;
            }
        }

        public class PhoneContact
        {
            public string Name { get; set; }
            public string Number { get; set; }

            public string Email { get; set; }
        }
    }
}
