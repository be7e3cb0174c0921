/*
 * Edits or creates a trader contact (Person) and saves it to the local repository. Init decides
 * the mode: a passed Person is edited and its WhatsappName becomes the title, while anything else
 * starts a blank Person titled "New Trader". SaveCommand uses Id == Guid.Empty to tell a new
 * record from an existing one. For a new Person it stores the record and also a
 * PersonLinkedContact that ties it to the signed-in user. Both save and cancel close the page,
 * returning the Person or null.
 */
using Acr.UserDialogs;
using FreshMvvm;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Torretec.Common.FormBuilder.Models;
using Torretec.Interfaces;
using MobileRepo.Models;
using Plugin.ContactService.Shared;
using Plugin.Media;
using Plugin.Media.Abstractions;
using SQLite;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace OBRETOR.PageModels
{
    public class LinkedContactPageModel : FreshBasePageModel
    {
        readonly IRepoService<SQLiteAsyncConnection> _repo;
        readonly ISyncDataProvider<Torretec.Common.Sync.SyncAction> _sync;
        readonly IWebApiComms _comms;
        private readonly ICredentialService _creds;

        public LinkedContactPageModel(
            IRepoService<SQLiteAsyncConnection> repo
            , ISyncDataProvider<Torretec.Common.Sync.SyncAction> sync
            , IWebApiComms comms
            , ICredentialService creds)
        {
            _repo = repo;
            _sync = sync;
            _comms = comms;
            _creds = creds;
        }

        #region Commands

        ICommand _saveCommand;
        ICommand _cancelCommand;

        /// <summary>
        /// Stamps the time before either branch so both new and existing records save with the
        /// current Datestamp.
        /// </summary>
        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new Command(async () =>
        {
            Person.Datestamp = DateTime.Now;

            if (Person.Id == Guid.Empty)
            {
                // The id must be assigned before the link is built, because the link stores
                // Person.Id as LinkedPersonId.
                Person.Id = Guid.NewGuid();
                await _repo.InsertOrUpdate(Person);
                // Links the signed-in user (PersonId) to the new person (LinkedPersonId), records
                // the same user as ChangedById and starts the link as Active.
                PersonLinkedContact plink = new PersonLinkedContact()
                {
                    Id = Guid.NewGuid(),
                    ChangedById = _creds.UserId,
                    Datestamp = DateTime.Now,
                    LinkedPersonId = Person.Id,
                    PersonId = _creds.UserId,
                    Status = (byte)ActivityState.Active
                };
                // The link is saved with both extra flags true, unlike the plain save of the new
                // Person just above.
                await _repo.InsertOrUpdate(plink, true, true);
            }
            else
            {
                // Existing people are flagged ServerCreated and saved with both flags true.
                Person.ServerCreated = true;
                await _repo.InsertOrUpdate(Person, true, true);
            }
            // The saved Person goes back to the caller, and the toast is shown after the page is
            // popped.
            await CoreMethods.PopPageModel(Person, true, true);
            UserDialogs.Instance.Toast("Saved");
        }));

        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new Command(async () =>
        {
            // Returns null, so the caller can tell a cancel from a save.
            await CoreMethods.PopPageModel(null, true, true);
        }));

        #endregion

        private MobileRepo.Models.Settings _settings;
        /// <summary>
        /// Bindable setting values, not read or set in this page model.
        /// </summary>
        public MobileRepo.Models.Settings Settings { get => _settings; set { if (object.Equals(_settings, value)) return; _settings = value; RaisePropertyChanged(); } }

        private bool _loadingGallery;
        public bool LoadingGallery { get => _loadingGallery; set { if (_loadingGallery == value) return; _loadingGallery = value; RaisePropertyChanged(); } }

        public async override void Init(object initData)
        {
            base.Init(initData);

            // A person built by the else branch is treated as new by SaveCommand only while its Id
            // is Guid.Empty.
            if (initData is Person person)
            {
                Person = person;
                PageTitle = person.WhatsappName;
            }
            else
            {
                Person = new Person();
                PageTitle = "New Trader";
            }
        }

        private string _pagetitle;
        public string PageTitle { get => _pagetitle; set { if (string.Equals(_pagetitle, value)) return; _pagetitle = value; RaisePropertyChanged(); } }

        private Person _person;
        public Person Person { get => _person; set { if (object.Equals(_person, value)) return; _person = value; RaisePropertyChanged(); } }
    }
}
