/*
 * Runs a mobile page that lists the signed-in user's stored cards and payment history, and starts
 * card registration or monthly subscription checkouts. Each time the view appears, LoadData reads
 * the cards, the Person row and the payments from the local SQLite repository and republishes them
 * as bindable properties. To add a card or subscribe, a command asks the web API for a checkout
 * id, saves the returned records, stores the id in _checkOutId and passes it to the _peachPayment
 * service. That service's OnResult event later posts the id back to the API, saves the outcome and
 * reloads. _checkOutId and _isSubscriptionPayment are the state shared between the starting
 * command and the result handler, so one checkout is tracked at a time.
 */
using Acr.UserDialogs;
using FreshMvvm;
using Torretec.Common.Models;
using Torretec.Common.Models.Links;
using Torretec.Interfaces;
using ELSANIA.Mobile.Shared.Models.Mobile;
using MobileRepo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using OBRETOR.Navigation.Containers;
using Xamarin.Forms;

namespace OBRETOR.PageModels
{
    public class PaymentMethodsPageModel : FreshBasePageModel
    {
        private IShellMasterDetailContainer _shell;
        private IRepoService<SQLite.SQLiteAsyncConnection> _repo;
        private IWebApiComms _webApi;
        private ICredentialService _cred;
        private IPeachPayment _peachPayment;
        /// <summary>
        /// Id of the checkout currently handed to the payment service. AddNewItemCommand or
        /// SubscribeCommand sets it, and _peachPayment_OnResult reads it and then sets it back to
        /// null. Results that arrive while it is null or empty are ignored.
        /// </summary>
        private string _checkOutId;

        /// <summary>
        /// Tells the result handler which command started the checkout: true for SubscribeCommand,
        /// false for AddNewItemCommand. Only when it is true does a successful result update the
        /// Person's subscription status and refresh the shell pages.
        /// </summary>
        private bool _isSubscriptionPayment = false;

        private string _subscriptionStatus;
        public string SubscriptionStatus
        {
            get => _subscriptionStatus;
            set
            {
                // Ordinal comparison, so only an exact text change raises PropertyChanged;
                // assigning the same string is a no-op.
                if (string.Equals(_subscriptionStatus, value, StringComparison.Ordinal))
                    return;
                _subscriptionStatus = value;

                RaisePropertyChanged(nameof(SubscriptionStatus));
            }
        }

        private bool _suspendedSubscription;
        public bool SuspendedSubscription
        {
            get => _suspendedSubscription;
            set
            {
                if (_suspendedSubscription == value)
                    return;
                _suspendedSubscription = value;

                RaisePropertyChanged(nameof(SuspendedSubscription));
            }
        }

        public PaymentMethodsPageModel(IShellMasterDetailContainer shell, IRepoService<SQLite.SQLiteAsyncConnection> repo, IWebApiComms webApi, ICredentialService cred, IPeachPayment peachPayment)
        {
            _shell = shell;
            _repo = repo;
            _webApi = webApi;
            _cred = cred;
            _peachPayment = peachPayment;

            // Checkout outcomes reach this page model only through these two handlers, not through
            // the command that started the checkout.
            _peachPayment.OnError += _peachPayment_OnError;
            _peachPayment.OnResult += _peachPayment_OnResult;
        }

        //Make sure you override it
        public override void Init(object initData)
        {
            base.Init(initData);
            // The PageHeader strings "Details" and "Payments" must match the cases in the
            // SelectedCarouselItem setter, or selecting a bar item will not move the carousel.
            BottomBarNav = new ObservableCollection<NavigationItemModel>(new List<NavigationItemModel>()
            {
                new NavigationItemModel(){PageHeader = "Details", ImageSource = "resource://Torretec.Xamarin.FontAwesome.light.credit-card.svg?assembly=Torretec.Xamarin.FontAwesome"},
                new NavigationItemModel(){PageHeader = "Payments", ImageSource = "resource://Torretec.Xamarin.FontAwesome.light.dollar-sign.svg?assembly=Torretec.Xamarin.FontAwesome"}
            });

            // Defaults to the Details item. Because _selectedCarouselItem starts null, the setter
            // runs and queues index 0, which equals the current index, so the title stays
            // "Details".
            SelectedCarouselItem = BottomBarNav.First();
        }

        private ObservableCollection<NavigationItemModel> _bottomBarNav = new ObservableCollection<NavigationItemModel>();
        public ObservableCollection<NavigationItemModel> BottomBarNav
        {
            get => _bottomBarNav;
            set
            {
                if (object.Equals(_bottomBarNav, value))
                    return;
                _bottomBarNav = value;
                RaisePropertyChanged(nameof(BottomBarNav));
            }
        }

        private ObservableCollection<PeachPayment> _paymentHistory = new ObservableCollection<PeachPayment>();
        public ObservableCollection<PeachPayment> PaymentHistory
        {
            get => _paymentHistory;
            set
            {
                if (object.Equals(_paymentHistory, value))
                    return;
                _paymentHistory = value;
                RaisePropertyChanged(nameof(PaymentHistory));
            }
        }

        private int _SelectedCarouselIndex = 0;
        public int SelectedCarouselIndex
        {
            get
            {
                return _SelectedCarouselIndex;
            }
            set
            {
                if (_SelectedCarouselIndex == value)
                    return;
                _SelectedCarouselIndex = value;
                RaisePropertyChanged(nameof(SelectedCarouselIndex));

                // Index 0 maps to "Details" and 1 to "Payments"; any other index leaves PageTitle
                // unchanged.
                switch (value)
                {
                    case 0:
                        PageTitle = "Details";
                        break;
                    case 1:
                        PageTitle = "Payments";
                        break;
                }
            }
        }

        private NavigationItemModel _selectedCarouselItem;
        public NavigationItemModel SelectedCarouselItem
        {
            get
            {
                return _selectedCarouselItem;
            }
            set
            {
                if (object.Equals(_selectedCarouselItem, value))
                    return;
                this._selectedCarouselItem = value;

                if (value != null)
                {
                    // The index change is posted to the main thread, so it runs after this setter
                    // returns and after the RaisePropertyChanged below. For example, choosing the
                    // Payments item raises SelectedCarouselItem first; later SelectedCarouselIndex
                    // becomes 1 and PageTitle becomes "Payments". A header outside these two
                    // leaves the index as it is.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        switch (value.PageHeader)
                        {
                            case "Details":
                                SelectedCarouselIndex = 0;
                                break;
                            case "Payments":
                                SelectedCarouselIndex = 1;
                                break;
                        }
                    });
                }

                RaisePropertyChanged(nameof(SelectedCarouselItem));
            }
        }

        private string _pageTitle = "Details";
        public string PageTitle
        {
            get => _pageTitle;
            set
            {
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal))
                    return;
                _pageTitle = value;

                RaisePropertyChanged(nameof(PageTitle));
            }
        }

        public override void ReverseInit(object returnedData)
        {
            base.ReverseInit(returnedData);

        }

        /// <summary>
        /// LoadData is awaited on every appearance, so coming back from another page reloads the
        /// cards, the subscription state and the history.
        /// </summary>
        protected override async void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            //Load your data here
            await LoadData();
        }

        private async Task<bool> LoadData()
        {
            UserDialogs.Instance.ShowLoading("Loading...");

            // The SQLite query keeps only this user's cards whose registration succeeded; the
            // results are then sorted in memory by expiry date, latest first. Cards with a null
            // expiry date sort last.
            var consultations = (await _repo.Database.Table<PeachUserRegistration>().Where(w => w.PersonId == _cred.UserId && w.RegistrationSuccess == true).ToListAsync()).OrderByDescending(c => c.CardExpiryDate);

            List<GenericCardModel> cards = new List<GenericCardModel>();
            foreach (var item in consultations)
            {
                // Each card becomes a display row. The title is the masked number, e.g. "**** ****
                // **** 1234", and the detail is the holder plus expiry as "MM/yyyy", e.g. "... -
                // 03/2027". A null IsDefault counts as false, and Status is left unset.
                cards.Add(new GenericCardModel()
                {
                    Id = item.Id,
                    Title = $"**** **** **** {item.Last4Digits}",
                    Detail = $"{item.CardHolder} - {item.CardExpiryDate?.ToString("MM/yyyy")}",
                    Date = $"{item.CardExpiryDate?.ToString("MM/yyyy")}",
                    IsDefault = item.IsDefault ?? false
                });
            }

            // Assigning a new collection instead of editing the old one runs the ListItems setter,
            // which also recomputes IsEmpty.
            ListItems = new ObservableCollection<GenericCardModel>(cards);

            var person = await _repo.Database.Table<Person>().Where(o => o.Id == _cred.UserId).FirstOrDefaultAsync();

            SubscriptionStatus = person.FriendlySubscriptionStatus;
            ActiveSubscription = person.ActiveSubscription;
            // True only when the status id equals this one fixed Guid; a null or any other id
            // gives false.
            SuspendedSubscription = person.SubscriptionStatusTypeId == null ? false : person.SubscriptionStatusTypeId == Guid.Parse("51E854DC-EAD4-4467-B545-9CB257DCC7B4") ? true : false;

            // The whole history collection is replaced, with the newest Datestamp first.
            PaymentHistory = new ObservableCollection<PeachPayment>(await _repo.Database.Table<PeachPayment>().OrderByDescending(o => o.Datestamp).ToListAsync());

            UserDialogs.Instance.HideLoading();

            // The result is always true; the callers in this class do not use it.
            return true;
        }

        private bool _activeSubscription;
        public bool ActiveSubscription
        {
            get => _activeSubscription;
            set
            {
                if (_activeSubscription == value)
                    return;
                _activeSubscription = value;

                RaisePropertyChanged(nameof(ActiveSubscription));
            }
        }

        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            base.ViewIsDisappearing(sender, e);
        }

        /// <summary>
        /// Display row for one stored card. Id is the PeachUserRegistration Id that the
        /// SelectedItem actions use to find the row to update or delete.
        /// </summary>
        public class GenericCardModel
        {
            public Guid Id { get; set; }
            public string Title { get; set; }
            public string Detail { get; set; }
            public string Date { get; set; }
            public bool IsDefault { get; set; }
            public string Status { get; set; }

        }

        private ObservableCollection<GenericCardModel> _listItems;
        public ObservableCollection<GenericCardModel> ListItems
        {
            get
            {
                return _listItems;
            }
            set
            {
                if (object.Equals(_listItems, value))
                    return;
                _listItems = value;

                // IsEmpty is recomputed only when a whole new collection is assigned. Removing a
                // row from the collection leaves IsEmpty as it was until the next LoadData.
                IsEmpty = value.Count < 1;
                RaisePropertyChanged("ListItems");
            }
        }

        private bool _isEmpty;
        public bool IsEmpty
        {
            get { return _isEmpty; }
            set
            {
                if (_isEmpty == value)
                    return;
                _isEmpty = value;
                RaisePropertyChanged("IsEmpty");
            }
        }

        private PeachPayment _selectedPayment;
        public PeachPayment SelectedPayment
        {
            get { return _selectedPayment; }
            set
            {
                if (object.Equals(_selectedPayment, value))
                    return;
                _selectedPayment = value;
                RaisePropertyChanged("SelectedPayment");
                // The selection is handled on the main thread after the setter returns. Payments
                // whose PaymentSuccess is not true return here, before the reset at the end, so
                // they stay selected.
                Device.BeginInvokeOnMainThread(async () => {
                    if (_selectedPayment?.PaymentSuccess != true)
                        return;

                    // The action sheet is titled with the payment's Datestamp and offers a single
                    // option besides Cancel.
                    var action = await CoreMethods.DisplayActionSheet(value.Datestamp.ToString(), "Cancel", null, new string[] { "Email invoice" });

                    if (action == "Email invoice")
                    {
                        UserDialogs.Instance.ShowLoading("Requesting Invoice...");

                        // Asks the server to resend the invoice for this payment's Id. The
                        // response body is ignored; only Success decides between the toast and the
                        // alert.
                        var results = await _webApi.GetAsync<object>(string.Format("api/peachPaymentsHelper/resendInvoice/{0}", _selectedPayment.Id), "");

                        UserDialogs.Instance.HideLoading();
                        if (results.Success)
                            UserDialogs.Instance.Toast("Invoice emailed.");
                        else
                            UserDialogs.Instance.Alert("Invoice email failed");
                    }
                    // Clearing the selection lets the same payment be tapped again. The reset
                    // re-enters this setter with null, and that queued action stops at the
                    // PaymentSuccess check.
                    SelectedPayment = null;
                });
            }
        }

        GenericCardModel _selectedItem;
        public GenericCardModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (object.Equals(_selectedItem, value))
                    return;

                _selectedItem = value;
                RaisePropertyChanged("SelectedItem");

                // Runs after the setter returns, so the chosen card stays selected while its
                // action sheet is open.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (value != null)
                    {
                        string action = "Cancel";

                        // A default card is not offered "Make this my primary card". In both
                        // sheets the cancel button returns "Cancel".
                        if (!value.IsDefault)
                            action = await CoreMethods.DisplayActionSheet(value.Title, "Cancel", null, new string[] { "Make this my primary card", "Delete this card" });
                        else
                            action = await CoreMethods.DisplayActionSheet(value.Title, "Cancel", null, new string[] { "Delete this card" });

                        switch (action)
                        {
                            // Options are matched by substring: only the make-primary option
                            // contains "primary" and only the delete option contains "Delete". A
                            // null action matches no case and falls through to the reset below.
                            case string a when a.Contains("primary"):

                                // Clears IsDefault on each of this user's current default cards
                                // before the chosen one is marked. After both steps, the chosen
                                // card is the only default among them.
                                var cards = await _repo.Database.Table<PeachUserRegistration>().Where(z => z.PersonId == _cred.UserId && z.IsDefault == true).ToListAsync();

                                foreach (var card in cards)
                                {
                                    card.IsDefault = false;
                                    await _repo.InsertOrUpdate(card, card.ServerCreated, card.ServerCreated);
                                }

                                // Make this registration default
                                var cardItem = await _repo.Database.Table<PeachUserRegistration>().Where(z => z.Id == value.Id).FirstOrDefaultAsync();
                                cardItem.IsDefault = true;
                                await _repo.InsertOrUpdate(cardItem, cardItem.ServerCreated, cardItem.ServerCreated);

                                // Reloads so the list shows the new default card.
                                await LoadData();
                                break;

                            case string a when a.Contains("Delete"):
                                if (await UserDialogs.Instance.ConfirmAsync("Are you sure you would like to delete the item?", "Delete Item", null, null))
                                {
                                    var removedItem = await _repo.Database.Table<PeachUserRegistration>().Where(r => r.Id == value.Id).FirstOrDefaultAsync();
                                    if (removedItem != null)
                                    {
                                        // The row is removed from the displayed list only when the
                                        // repository delete returns true. The list is edited in
                                        // place, with no reload.
                                        if (await _repo.Delete(removedItem, removedItem.ServerCreated, removedItem.ServerCreated))
                                        {
                                            ListItems.Remove(value);
                                            UserDialogs.Instance.Toast("Sucessfully Removed card");
                                        }
                                        else
                                            UserDialogs.Instance.Toast("Oops! Something went wrong deleting the card");
                                    }
                                }
                                break;
                            case string a when a.Contains("Cancel"):
                                // Redundant with the reset after the switch, which runs on every
                                // path; each reset re-enters the setter with null, and that queued
                                // action does nothing.
                                this.SelectedItem = null;
                                break;
                        }
                    }
                    this.SelectedItem = null;
                });
            }
        }

        ICommand _unsubscribeCommand;
        public ICommand UnsubscribeCommand
        {
            get
            {
                // The command is created on first access and cached, so bindings always get the
                // same instance.
                return _unsubscribeCommand ??
                    (_unsubscribeCommand = new Command(async () =>
                    {
                        bool confirmPayment = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
                        {
                            Title = "Unsubscribe",
                            Message = $"You will not be able to use OBRETOR until you subscribe again. Continue?"
                        });

                        if (!confirmPayment)
                            return;

                        // Marks the local Person as not subscribed, saves it through the
                        // repository, then refreshes the shell pages. The cast to the concrete
                        // container is needed to reach RefreshPages.
                        var person = await _repo.Database.Table<Person>().Where(o => o.Id == _cred.UserId).FirstOrDefaultAsync();
                        person.IsSubscribed = false;

                        var savePersonResults = await _repo.InsertOrUpdate(person, true, true);

                        ((ShellMasterDetailContainer)_shell).RefreshPages();
                    }));
            }
        }

        ICommand _subscribeCommand;
        public ICommand SubscribeCommand
        {
            get
            {
                return _subscribeCommand ??
                    (_subscribeCommand = new Command(async () =>
                    {
                        // This fixed amount appears in the dialog text and is compared with the
                        // Amount of the payment the server returns.
                        var subscriptionAmount = 500;

                        var person = await _repo.Database.Table<Person>().Where(o => o.Id == _cred.UserId).FirstOrDefaultAsync();
                        // The Person is marked subscribed and saved before any of the dialogs
                        // below, so it stays saved even if the user cancels later.
                        person.IsSubscribed = true;

                        var savePersonResults = await _repo.InsertOrUpdate(person, true, true);

                        bool confirmPayment = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
                        {
                            Title = $"R{subscriptionAmount} Monthly Subscription",
                            Message = $"This will enable automated deduction of R{subscriptionAmount} for each month to keep using OBRETOR. Continue?"
                        });

                        if (!confirmPayment)
                            return;

                        // The number keyboard does not guarantee an integer, so the text is still
                        // parsed below.
                        var res = await UserDialogs.Instance.PromptAsync("On which day would you like the payment to go off?", "Payment day", "Subscribe", "Cancel", "Day of month", InputType.Number);
                        if (!res.Ok)
                        {
                            return;
                        }

                        // Accepts 1 to 31. For example, "15" passes, while "0", "32" or "abc" show
                        // a toast and stop. Month length is not checked, so 31 is always accepted.
                        if (int.TryParse(res.Value, out int day))
                        {
                            if (day <= 0 || day > 31)
                            {
                                UserDialogs.Instance.Toast("Not a valid day");
                                return;
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.Toast("Not a valid day");
                            return;
                        }

                        UserDialogs.Instance.ShowLoading("Loading payment...");

                        // The raw prompt text goes into the URL path, not the parsed int. For
                        // example, "15" requests .../registerSubscription/15, and "05" is sent as
                        // "05".
                        var results = await _webApi.GetAsync<Tuple<PeachUserRegistration, PeachPayment>>($"api/peachPaymentsHelper/registerSubscription/{res.Value}", "");


                        UserDialogs.Instance.HideLoading();

                        if (results.Success)
                        {
                            // Any returned amount other than 500 is reported only with a toast;
                            // the checkout still goes ahead.
                            if (results.Data.Item2.Amount != subscriptionAmount)
                                UserDialogs.Instance.Toast("Pro rata calculated");

                            // The flag and the checkout id are set before ProcessCheckout, so the
                            // result handler can tell which kind of checkout finished.
                            _isSubscriptionPayment = true;

                            _checkOutId = results.Data.Item1.CheckoutId;
                            // Both returned records are flagged ServerCreated and saved locally
                            // before the checkout is started.
                            results.Data.Item1.ServerCreated = true;
                            results.Data.Item2.ServerCreated = true;
                            await _repo.InsertOrUpdate(results.Data.Item1);
                            await _repo.InsertOrUpdate(results.Data.Item2);

                            _peachPayment.ProcessCheckout(_checkOutId);
                        }
                        else
                            return;
                    }));
            }
        }

        ICommand _newItem;
        public ICommand AddNewItemCommand
        {
            get
            {
                return _newItem ??
                    (_newItem = new Command(async () =>
                    {
                        // The user must accept the R1 reservation notice before any registration
                        // token is requested.
                        bool confirmPayment = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
                        {
                            Title = "R1 Reservation",
                            Message = $"To be able to verify and store the card details R1 will be reserved on the new card."
                        });

                        if (!confirmPayment)
                            return;

                        UserDialogs.Instance.ShowLoading("Loading payment...");

                        var results = await _webApi.GetAsync<PeachUserRegistration>("api/peachPaymentsHelper/registrationToken", "");

                        UserDialogs.Instance.HideLoading();

                        if (results.Success)
                        {
                            // False, so a successful result only reloads the page data and leaves
                            // the subscription status alone.
                            _isSubscriptionPayment = false;
                            _checkOutId = results.Data.CheckoutId;
                            results.Data.ServerCreated = true;
                            // Here the checkout starts before the registration row is saved
                            // locally, unlike SubscribeCommand, which saves first.
                            _peachPayment.ProcessCheckout(_checkOutId);

                            await _repo.InsertOrUpdate(results.Data);
                        }
                        else
                        {
                            return;
                        }
                    }));
            }
        }

        /// <summary>
        /// Any error shows one generic alert. _checkOutId is not cleared here, so a later OnResult
        /// still posts it.
        /// </summary>
        private void _peachPayment_OnError(object sender, IPeachPaymentError e)
        {
            UserDialogs.Instance.Alert("Could not create payment");
        }

        private void _peachPayment_OnResult(object sender, IPeachPaymentTransaction e)
        {
            // Results that arrive with no tracked checkout are ignored.
            if (string.IsNullOrEmpty(_checkOutId))
                return;

            // The work runs on a separate task that the handler does not await, so the event
            // handler returns at once.
            Task.Factory.StartNew(async () =>
            {
                // Posts the checkout id as an object with a CheckoutId property. The reply carries
                // the registration and the payment, and either may be null.
                var results = await _webApi.PostAsync<Tuple<PeachUserRegistration, PeachPayment>>("api/peachPaymentsHelper/regResult", new { CheckoutId = _checkOutId }, "", "");

                if (results.Success)
                {
                    if (results.Data.Item1 != null)
                        await _repo.InsertOrUpdate(results.Data.Item1);

                    if (results.Data.Item2 != null)
                        await _repo.InsertOrUpdate(results.Data.Item2);

                    UserDialogs.Instance.HideLoading();

                    // A null RegistrationSuccess counts as failure.
                    if (results.Data.Item1.RegistrationSuccess ?? false)
                    {
                        if (_isSubscriptionPayment)
                        {
                            var person = await _repo.Database.Table<Person>().Where(o => o.Id == _cred.UserId).FirstOrDefaultAsync();
                            // Sets a fixed status Guid that differs from the one LoadData treats
                            // as suspended, so the reload below shows SuspendedSubscription as
                            // false.
                            person.SubscriptionStatusTypeId = Guid.Parse("B1058504-1841-4BFF-A149-8B798140EF2B");

                            await _repo.InsertOrUpdate(person);

                            ((ShellMasterDetailContainer)_shell).RefreshPages();
                        }

                        await LoadData();
                    }
                    else
                    {
                        // On failure, the payment's result description is shown first and then the
                        // registration's; empty descriptions are skipped.
                        if (!string.IsNullOrEmpty(results.Data.Item2?.ResultCodeDescription))
                            UserDialogs.Instance.Toast($"{results.Data.Item2?.ResultCodeDescription}");

                        if (!string.IsNullOrEmpty(results.Data.Item1?.ResultCodeDescription))
                            UserDialogs.Instance.Toast($"{results.Data.Item1.ResultCodeDescription}");
                    }
                }

                // Cleared whether or not the post succeeded, so a repeated OnResult for the same
                // checkout is ignored.
                _checkOutId = null;
            });
        }
    }
}
