/*
 * Acts as the landing page model: it shows the signed-in user's name and sends each menu tap to a
 * named section of the shell container. Init copies the user name from the credential service, and
 * each command calls ExternalNavigateTo with a fixed section label. The shell and credential
 * service both come in through the constructor.
 */
using Acr.UserDialogs;
using FreshMvvm;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Torretec.Common.FormBuilder.Models;
using Torretec.Interfaces;
using Plugin.ContactService.Shared;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.Windows.Input;
using OBRETOR.Helpers;
using Xamarin.Forms;

namespace OBRETOR.PageModels
{
    public class LandingPageModel : FreshBasePageModel
    {
        private IShellMasterDetailContainer _shell;
        private ICredentialService _cred;

        public LandingPageModel(ICredentialService cred, IShellMasterDetailContainer shell)
        {
            _shell = shell;
            _cred = cred;
        }

        #region Commands

        ICommand _contactsPageCommand;
        ICommand _vehiclesCommand;
        ICommand _activitiesCommand;
        ICommand _settingsCommand;

        /// <summary>
        /// Each command is created on first read and cached. Its label string must match a section
        /// name the shell recognises.
        /// </summary>
        public ICommand ContactsPageCommand => _contactsPageCommand ?? (_contactsPageCommand = new Command(async (o) =>
        {
            _shell.ExternalNavigateTo("My Traders");
        }));

        public ICommand VehiclesCommand => _vehiclesCommand ?? (_vehiclesCommand = new Command(async (o) =>
        {
            _shell.ExternalNavigateTo("Vehicles");
        }));

        public ICommand ActivitiesCommand => _activitiesCommand ?? (_activitiesCommand = new Command(async (o) =>
        {
            _shell.ExternalNavigateTo("Activities");
        }));

        public ICommand SettingsCommand => _settingsCommand ?? (_settingsCommand = new Command(async (o) =>
        {
            _shell.ExternalNavigateTo("Settings");
        }));

        #endregion

        /// <summary>
        /// The user name is read once, here, and is not refreshed when the view appears again.
        /// </summary>
        public override void Init(object initData)
        {
            base.Init(initData);

            Username = _cred.UserName;
        }

        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
        }

        private string _username;
        /// <summary>
        /// string.Equals skips the notification when the same name is set again.
        /// </summary>
        public string Username { get => _username; set { if (string.Equals(_username, value)) return; _username = value; RaisePropertyChanged(); } }
    }
}
