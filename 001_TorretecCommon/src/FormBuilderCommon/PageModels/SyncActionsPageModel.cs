/*
 * Lists the sync actions that have not yet been processed and shows sync progress. Each time the
 * view appears, the page model clears progress through the sync provider and reloads the list from
 * the SQLite repository. It then subscribes to three MessagingCenter messages: one reloads the
 * list, and two update the count text and progress. Disappearing removes the same three
 * subscriptions. The sync command hands the current list to the provider, and delete-all empties
 * the table and reloads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FreshMvvm;
using Torretec.Common.Models;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Plugin.Connectivity;
using SQLite;
using Xamarin.Forms;

namespace Torretec.Common.FormBuilder.PageModels
{
    public class SyncActionsPageModel : FreshBasePageModel
    {
        /// <summary>
        /// Defaults to true; Init replaces the value when the page is opened with a bool.
        /// </summary>
        public bool DebugMode { get => debugMode; set { if (debugMode == value) return; debugMode = value; RaisePropertyChanged(); } }
        bool debugMode = true;

        IRepoService<SQLiteAsyncConnection> _repo;
        bool _noItems = true;
        ISyncDataProvider<SyncAction> _sync;
        int _ProgressPerc;
        public int ProgressPerc { get => _ProgressPerc; set { if (_ProgressPerc == value) return; _ProgressPerc = value; RaisePropertyChanged(); } }
    
        public SyncActionsPageModel(IRepoService<SQLiteAsyncConnection> repo, ISyncDataProvider<SyncAction> sync)
        {
            this._repo = repo;
            // Setting ItemName here also fills PageTitle and the empty-list texts through its
            // setter.
            ItemName = "Sync Actions";
            this._sync = sync;
        }

        /// <summary>
        /// Virtual so a derived page model can supply its own loading; here it only reports true.
        /// </summary>
        public virtual async Task<bool> LoadItems()
        {
            return true;
        }
        public override void Init(object initData)
        {
            base.Init(initData);

            // Any initData that is not a bool, null included, leaves DebugMode at its default.
            if (initData != null && initData is bool)
            {
                var localMode = (bool)initData;
                this.DebugMode = localMode;
            }
        }

        /// <summary>
        /// Called from the SelectedItem setter; empty here, and virtual so a derived class can
        /// supply the action.
        /// </summary>
        public virtual async void ShowActions(SyncAction item)
        {
        }

        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            base.ViewIsDisappearing(sender, e);
            // These match the subscriptions made in ViewIsAppearing, so the handlers stop updating
            // this page model once the view is gone.
            MessagingCenter.Instance.Unsubscribe<string, SyncAction>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "SyncAction");
            MessagingCenter.Instance.Unsubscribe<string, SyncActionProgress>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "Trigger");
            MessagingCenter.Instance.Unsubscribe<string, SyncActionProgress>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "OfflineTrigger");
        }

        protected async override void ViewIsAppearing(object sender, EventArgs e)

        {
            // The loading indicator stays up until the first list refresh finishes.
            UserDialogs.Instance.ShowLoading("Loading...");
            //reset progress values 
            _sync.ClearProgress();
            await RefreshList();


            base.ViewIsAppearing(sender, e);
            UserDialogs.Instance.HideLoading();


            // Unsubscribing before each Subscribe keeps one handler per message even when the view
            // appears repeatedly. Without it, every appearance would add another handler, and each
            // message would refresh the list once per handler.
            MessagingCenter.Instance.Unsubscribe<string, SyncAction>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "SyncAction");
            MessagingCenter.Instance.Subscribe<string, SyncAction>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "SyncAction", async (o, a) =>
             {
                 await RefreshList();
             });

            MessagingCenter.Instance.Unsubscribe<string, SyncActionProgress>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "Trigger");
            MessagingCenter.Subscribe<string, SyncActionProgress>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "Trigger", (o, progress) =>
              {
                  // The progress line shows only while a sync runs with a positive total and the
                  // current count has not passed it. For example, CurrentCount 3 and TotalCount 10
                  // give "Syncing 3 of 10. Current item: ...", and any other case falls back to
                  // the item count.
                  if (progress.SyncInProgress
                    && progress.TotalCount > 0
                    && progress.CurrentCount <= progress.TotalCount)

                  {
                      ItemCountString = string.Format("Syncing {0} of {1}. Current item: {2}", progress.CurrentCount.ToString(), progress.TotalCount.ToString(), progress.Type);
                  }
                  else
                  {
                      ItemCountString = string.Format("{0} items(s)", Items.Count.ToString());
                  }

                  // The percentage is taken whichever text was chosen.
                  ProgressPerc = progress.Perc;
              });
              
              
            MessagingCenter.Instance.Unsubscribe<string, SyncActionProgress>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "OfflineTrigger");           
            MessagingCenter.Subscribe<string, SyncActionProgress>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "OfflineTrigger", (o, progress) =>
              {
                // For example, a TotalCount of 4 shows "4 object(s) require syncing", while a
                // total of 0 shows the list count instead.
                if(progress.TotalCount > 0)
                {
                    ItemCountString = string.Format("{0} object(s) require syncing", progress.TotalCount.ToString());

                }
                else
                {
                    ItemCountString = string.Format("{0} items(s)", Items.Count.ToString());
                }
              });
        }

        private async Task<bool> RefreshList()
        {
            // Only rows not yet processed, newest DateAdded first.
            var i = await _repo.Database.Table<SyncAction>().Where(o => o.Processed == false).OrderByDescending(o => o.DateAdded).ToListAsync();

            // A new collection replaces the old one, so the Items setter always sees a different
            // instance and raises its change.
            Items = new ObservableCollection<SyncAction>(i);
            NoItems = (Items.Count == 0);
            ItemCountString = string.Format("{0} item(s)", Items.Count.ToString());
            return true;
        }

        private string _ItemCountString;
        public string ItemCountString { get => _ItemCountString; set { if (string.Equals(_ItemCountString, value, System.StringComparison.Ordinal)) return; _ItemCountString = value; RaisePropertyChanged(); } }

        /// <summary>
        /// The getter builds a new Command on every read. Without a connection the command only
        /// shows a toast. Otherwise it passes a snapshot list of Items to the provider, so later
        /// changes to Items do not alter that call.
        /// </summary>
        public Command SyncCommand { get => new Command(async () => { 
            if (!CrossConnectivity.Current.IsConnected)
            {
                UserDialogs.Instance.Toast("No data connection to do the sync");
            }
            else
            {
                await this._sync.SyncData(this.Items.ToList());
            }
        }); }

        public Command DeleteAllCommand { get => new Command(async () => {

            // Deletes every SyncAction row, processed ones included, one at a time, then reloads
            // the unprocessed list.
            foreach(var i in await _repo.Database.Table<SyncAction>().ToListAsync())
            {
                await _repo.Delete(i);
            }

            await RefreshList();
            UserDialogs.Instance.Toast("Deleted all sync actions");
        }); }

        private SyncAction _selectedItem;

        public SyncAction SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // Assigning an equal item raises nothing but still reaches ShowActions below.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    RaisePropertyChanged();
                }

                // Any non-null assignment, even of the item already selected, calls ShowActions;
                // assigning null only clears the selection.
                if (_selectedItem != null)
                {
                    ShowActions(value);
                }
            }
        }

        private string _itemName;
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                if (string.Equals(_itemName, value, StringComparison.Ordinal))
                    return;

                _itemName = value;
                // For example, "Sync Actions" gives PageTitle "Sync Actions" and NoItemsText "No
                // Sync Actions"; the detail and button texts are fixed.
                PageTitle = value;
                                
                NoItemsText= "No " + value;
                NoItemsTextDetail = "All syncing complete";
                AddItemText = "Sync now";

                RaisePropertyChanged();
            }
        }


        private ObservableCollection<SyncAction> _items;
        public ObservableCollection<SyncAction> Items
        {
            get => _items;
            set
            {
                if (Equals(_items, value))
                    return;

                _items = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Starts true until the first refresh counts the loaded items.
        /// </summary>
        public bool NoItems
        {
            get => _noItems;
            set
            {
                if (_noItems == value)
                    return;

                _noItems = value;
                RaisePropertyChanged();
            }
        }


        private string _PageTitle;
        public string PageTitle { get => _PageTitle; set { if (string.Equals(_PageTitle, value, System.StringComparison.Ordinal)) return; _PageTitle = value; RaisePropertyChanged(); } }
        private string _NoItemsText;
        public string NoItemsText { get => _NoItemsText; set { if (string.Equals(_NoItemsText, value, System.StringComparison.Ordinal)) return; _NoItemsText = value; RaisePropertyChanged(); } }
        

        private string _NoItemsTextDetail;
        public string NoItemsTextDetail { get => _NoItemsTextDetail; set { if (string.Equals(_NoItemsTextDetail, value, System.StringComparison.Ordinal)) return; _NoItemsTextDetail = value; RaisePropertyChanged(); } }
        

        private string _AddItemText;
        public string AddItemText { get => _AddItemText; set { if (string.Equals(_AddItemText, value, System.StringComparison.Ordinal)) return; _AddItemText = value; RaisePropertyChanged(); } }
        
    }
}
