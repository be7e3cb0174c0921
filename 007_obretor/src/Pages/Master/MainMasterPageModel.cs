/*
 * Backs the app's master menu: it shows the signed-in user's name and the app version and handles
 * signing out. UserName is read from the credential service each time the view appears. Sign-out
 * closes the menu, deletes the stored credentials, stops the message broker and push
 * subscriptions, and then swaps the root navigation to the authentication container built around
 * the sign-in page.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ButtonCircle.FormsPlugin.Abstractions;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using FreshMvvm;
using IdentityModel.Client;
using Torretec.Common.PushNotifications;
using Torretec.Interfaces;
using Torretec.Interfaces.HttpClient;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Plugin.FirebasePushNotification;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using SQLite;
using OBRETOR.Bootstrap.Constants;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.PageModels
{
    class MainMasterPageModel : FreshMvvm.FreshBasePageModel
    {
        private IShellMasterDetailContainer _shell;
        private ICredentialService _cred;
        private IRepoService<SQLiteAsyncConnection> _repo;

        public MainMasterPageModel(
            IShellMasterDetailContainer shell,
            ICredentialService cred,
            IRepoService<SQLiteAsyncConnection> repo
        )
        {
            _shell = shell;
            _cred = cred;
            _repo = repo;
        }
        /// <summary>
        /// iOS adds " (Test)" after the version; for example, version 1.2.3 reads "v 1.2.3 (Test)"
        /// on iOS and "v 1.2.3" elsewhere.
        /// </summary>
        public string AppVersion
        {
            get
            {
                var additional = "";
                if (Device.RuntimePlatform == Device.iOS)
                {
                    additional = " (Test)";
                }
                return "v " + AppInfo.VersionString + additional;
            }
        }

        private ICommand _signOutCommand;
        public ICommand SignOutCommand => _signOutCommand ?? (
             _signOutCommand = new Command(async () =>
             {
                 ((MasterDetailPage)_shell.GetBaseContainer()).IsPresented = false;
                 // The menu is hidden before the credentials are deleted, and the deletion
                 // finishes before the broker and push topics are stopped.
                 await _cred.DeleteCredentials();
                 MessageBrokerImplementation.Stop();
                 CrossFirebasePushNotification.Current.UnsubscribeAll();
                 var loginPage = FreshMvvm.FreshPageModelResolver.ResolvePageModel<SignInPageModel>();
                 // A container named AuthNavContainer is built around a fresh sign-in page before
                 // the switch, which looks the container up by that same name.
                 var authPageStack = new FreshNavigationContainer(loginPage, NavContainers.AuthNavContainer);
                 CoreMethods.SwitchOutRootNavigation(NavContainers.AuthNavContainer);
                 
             }));

        private string _userName;

        public String UserName
        {
            get { return _userName; }
            set
            {
                if (string.Equals(_userName, value, StringComparison.Ordinal))
                    return;
                _userName = value;
                RaisePropertyChanged(nameof(UserName));
            }
        }

        protected override async void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            // Read on every appearance so that whoever is signed in at that point is shown.
            UserName = _cred.UserName;
        }
    }
}
