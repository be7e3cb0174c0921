/*
 * Shows the Activity records stored in the local SQLite database, read through the injected
 * repository each time the page appears and ordered newest first. The loaded list is exposed as
 * Contacts, and NoContacts flags an empty result for the view. ClearCommand empties both the table
 * and the displayed list.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using FreshMvvm;
using ELSANIA.Mobile.Shared.MobileClients;
using ELSANIA.Mobile.Shared.Models;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Activity = ELSANIA.Mobile.Shared.Models.Mobile.Activity;
using Torretec.Common;
using Torretec.Interfaces;
using SQLite;
using OBRETOR.PageModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace OBRETOR.PageModels
{
    public class ActivitiesPageModel : FreshBasePageModel
    {
        readonly IRepoService<SQLiteAsyncConnection> _repo;
        private readonly ICredentialService _creds;
        private bool _noContacts;
        private ObservableCollection<Activity> _contacts;
        private Activity _SelectedContact;

        private ICommand _clearCommand;

        public ActivitiesPageModel(IRepoService<SQLiteAsyncConnection> repo, ICredentialService creds)
        {
            _creds = creds;
            _repo = repo;
        }



        /// <summary>
        /// Runs on every appearance, so the list is rebuilt from the database each time and
        /// includes rows added since the last visit.
        /// </summary>
        protected override async void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Loading activities...");

            var tblData = _repo.Database.Table<Activity>();
            // Sorting is part of the SQLite query, so the activity with the latest Datestamp comes
            // first.
            Contacts = new System.Collections.ObjectModel.ObservableCollection<Activity>(await tblData.OrderByDescending(o => o.Datestamp).ToListAsync());
            if (Contacts.Count == 0)
                NoContacts = true;
            else
                NoContacts = false;

            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
        }

        public override async void Init(object initData)
        {
            base.Init(initData);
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

        public ObservableCollection<Activity> Contacts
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

        public Activity SelectedContact
        {
            get { return _SelectedContact; }
            set
            {
                if (Equals(_SelectedContact, value))
                    return;

                // A null value is ignored rather than stored, so a selection stays until a
                // different non-null item arrives.
                if (value != null)
                {
                    _SelectedContact = value;
                    RaisePropertyChanged(nameof(SelectedContact));
                }
            }
        }

        public ICommand ClearCommand
        {
            get
            {
                // The command is created on first access and cached, so the view always binds to
                // the same instance.
                return _clearCommand ?? (_clearCommand = new Command(async o =>
                {
                    // Every Activity row is removed before the displayed collection is replaced
                    // with an empty one, so the page and the table match after clearing.
                    await _repo.Database.DeleteAllAsync<Activity>();
                    Contacts = new ObservableCollection<Activity>();


                    Acr.UserDialogs.UserDialogs.Instance.Toast("Deleted all activites");
                }));
            }
        }
    }
}
