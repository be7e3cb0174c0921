/*
 * Backs a page for viewing and editing one VehicleOffer that is passed in at navigation. Init
 * takes the offer, loads its linked Person from the local SQLite repository, and fills Traders
 * from every other Person. SaveCommand stamps the offer, copies the chosen person's WhatsApp
 * details onto it, writes it through the repository, and pops back with the offer. CancelCommand
 * pops back with null. The bound properties raise change notifications only when the value really
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using FreshMvvm;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Torretec.Interfaces;
using Acr.UserDialogs;
using MobileRepo.Models;
using Torretec.Common.Sync;
using SQLite;
using Torretec.Common.FormBuilder.Models;

namespace OBRETOR.PageModels
{
    public class OfferDetailPageModel : FreshBasePageModel
    {
        private readonly IRepoService<SQLiteAsyncConnection> _repo;
        private readonly ISyncDataProvider<SyncAction> _sync;
        private readonly IWebApiComms _comms;
        private readonly ICredentialService _creds;

        public OfferDetailPageModel(IRepoService<SQLiteAsyncConnection> repo, ISyncDataProvider<SyncAction> sync, IWebApiComms comms, ICredentialService creds)
        {
            _repo = repo;
            _sync = sync;
            _comms = comms;
            _creds = creds;
        }

        #region Properties
        private Settings _settings;
        public Settings Settings
        {
            get { return _settings; }
            set
            {
                if (Equals(_settings, value)) return;
                _settings = value;
                RaisePropertyChanged();
            }
        }

        private bool _loadingGallery;
        public bool LoadingGallery
        {
            get { return _loadingGallery; }
            set
            {
                if (_loadingGallery == value) return;
                _loadingGallery = value;
                RaisePropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Init is async void, so navigation does not wait for it. OfferPerson and Traders may be
        /// filled in after the page is already shown. If initData is not a VehicleOffer,
        /// VehicleOffer and PageTitle stay unset, and only Traders is loaded.
        /// </summary>
        public override async void Init(object initData)
        {
            base.Init(initData);

            if (initData is VehicleOffer data)
            {
                VehicleOffer = data;

                if (VehicleOffer.OfferPersonId.HasValue)
                    VehicleOffer.OfferPerson = await _repo.Database.Table<Person>().Where(o => o.Id == data.OfferPersonId).FirstOrDefaultAsync();

                PageTitle = $"Offer";
            }

            // Comparing Id with _creds.UserId leaves the signed-in user out of the list of people
            // who can be picked.
            var lu = await _repo.Database.Table<Person>()
                .Where(o => o.Id != _creds.UserId)
                .ToListAsync();

            // Entries are sorted by WhatsappName. Each one shows the name, has the number as
            // detail text, and carries the person's Id as a string.
            Traders = new List<ControlLookup>(lu.OrderBy(o=> o.WhatsappName).Select(o => new ControlLookup
            {
                DisplayText = o.WhatsappName,
                DetailText = o.WhatsappNumber,
                Id = o.Id.ToString()
            }).ToList());
        }

     
        public ICommand SaveCommand
        {
            get
            {
                // The command is built on first access and cached in _saveCommand, so every
                // binding gets the same instance.
                if (_saveCommand == null)
                    _saveCommand = new Xamarin.Forms.Command(async () =>
                    {
                        // An empty Guid marks a new offer, which gets a fresh id here. Any offer
                        // that already has an id is flagged ServerCreated instead.
                        if (VehicleOffer.Id == Guid.Empty)
                        {
                            VehicleOffer.Id = Guid.NewGuid();
                        }
                        else
                            VehicleOffer.ServerCreated = true;
                        // Datestamp is set to local time on every save, not only when the offer is
                        // created.
                        VehicleOffer.Datestamp = DateTime.Now;

                        // The person is read again at save time, so the stored WhatsApp name and
                        // number match whoever OfferPersonId points to now.
                        if(VehicleOffer.OfferPersonId != null)
                        {
                            var person = await _repo.Database.Table<Person>().Where(o=> o.Id == VehicleOffer.OfferPersonId).FirstOrDefaultAsync();
                            VehicleOffer.OfferPerson_WhatsappName = person.WhatsappName;
                            VehicleOffer.OfferPerson_WhatsappNumber = person.WhatsappNumber;
                            VehicleOffer.OfferPerson = person;
                        }
                        await _repo.InsertOrUpdate(VehicleOffer, true, true);
                        
                        // FreshMvvm hands this offer to the previous page model's ReverseInit. The
                        // toast is shown after the pop has been started.
                        await CoreMethods.PopPageModel(VehicleOffer, true, true);
                        UserDialogs.Instance.Toast("Saved");
                    });
                return _saveCommand;
            }
        }
        private ICommand _saveCommand;

        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                    _cancelCommand = new Xamarin.Forms.Command(async () =>
                    {
                        // Popping with null gives the previous page no offer to apply.
                        await CoreMethods.PopPageModel(null, true, true);
                    });
                return _cancelCommand;
            }
        }
        private ICommand _cancelCommand;

        #region Fields
        private string _pageTitle;
        public string PageTitle
        {
            get { return _pageTitle; }
            set
            {
                // The comparison is ordinal, so a change only in letter case still raises a
                // notification.
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return;
                _pageTitle = value;
                RaisePropertyChanged();
            }
        }

        private VehicleOffer _vehicleOffer;
        public VehicleOffer VehicleOffer
        {
            get
            {
                return _vehicleOffer;
            }
            set
            {
                // Setting the same instance again raises nothing. Changing fields inside the offer
                // does not refresh bindings through this property.
                if (Equals(_vehicleOffer, value)) return;
                _vehicleOffer = value;
                RaisePropertyChanged();
            }
        }

        private List<ControlLookup> _traders;
        public List<ControlLookup> Traders
        {
            get
            {
                return _traders;
            }
            set
            {
                // Init always builds a new list, so this reference check lets each load notify the
                // view.
                if (Equals(_traders, value)) return;
                _traders = value;
                RaisePropertyChanged();
            }
        }
        #endregion
    }
}
