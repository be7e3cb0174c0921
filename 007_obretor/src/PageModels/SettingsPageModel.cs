/*
 * Loads the signed-in user's Person and Settings rows from the local SQLite store each time the
 * view appears, and writes both back through the repository when SaveCommand runs.
 * ClearDataCommand deletes the cached vehicle and file-cabinet tables and the app's local folder,
 * and ExportDataCommand asks the web API to start a data export. Each command is built on the
 * first read of its property and then reused. The bound properties raise change notification only
 * when the new value differs by Equals.
 */
using FreshMvvm;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Torretec.Interfaces;
using MobileRepo.Models;
using SQLite;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Acr.UserDialogs;
using Setting = MobileRepo.Models.Settings;


namespace OBRETOR.PageModels

{
    public class SettingsPageModel : FreshBasePageModel
    {
        //Injecting services
        private IShellMasterDetailContainer _shell;
        private ICredentialService _cred;
        private IRepoService<SQLiteAsyncConnection> _repo;
        private IWebApiComms _comms;

        private ICommand _saveCommand;
        private ICommand _clearDataCommand;
        private ICommand _exportDataCommand;

        //To be bound and used to manipulate service parameter call data
        private Setting _settings;
        /// <summary>
        /// Setting is the alias for MobileRepo.Models.Settings declared in the usings, and this
        /// property is reassigned on every appearance.
        /// </summary>
        public Setting Settings { get => _settings; set { if (Equals(_settings, value)) return; _settings = value; RaisePropertyChanged(); } }

        private Person _person;
        public Person Person { get => _person; set { if (Equals(_person, value)) return; _person = value; RaisePropertyChanged(); } }


        public SettingsPageModel(ICredentialService cred, IShellMasterDetailContainer shell, IRepoService<SQLiteAsyncConnection> repo, IWebApiComms comms)
        {
            _shell = shell;
            _cred = cred;
            _repo = repo;
            _comms = comms;
        }

        public async override void Init(Object initData)
        {
            base.Init(initData);
        }





        protected async override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            // Reloading here rather than in Init means changes stored elsewhere show up each time
            // the page appears. FirstOrDefaultAsync gives null when the user has no row, and
            // SaveCommand would then pass that null on.
            this.Person = await _repo.Database.Table<Person>().Where(o => o.Id == _cred.UserId).FirstOrDefaultAsync();
            this.Settings = await _repo.Database.Table<Setting>().Where(o => o.UserId == _cred.UserId).FirstOrDefaultAsync();


        }

        public ICommand SaveCommand
        {
            get
            {
                // The null-coalescing assignment hands back the same Command instance on every
                // binding read.
                return _saveCommand ?? (_saveCommand = new Command(async o =>
                {
                    // Settings is saved before Person, and the toast appears only after both
                    // awaits complete, so an exception in either save skips it.
                    await _repo.InsertOrUpdate(Settings);
                    await _repo.InsertOrUpdate(Person, true, true);

                    UserDialogs.Instance.Toast("Settings updated");

                }));
            }
        }

    





        public ICommand ClearDataCommand
        {
            get
            {
                return _clearDataCommand ?? (_clearDataCommand = new Command(async (o) =>
                {

                    // HideLoading is called only after the last step, so the overlay stays up
                    // until every delete and the folder removal have finished.
                    UserDialogs.Instance.ShowLoading("Clearing cached data, please wait...");

                    // delete all local photos and anything saved into the database
                    await _repo.Database.ExecuteAsync($"DELETE FROM {nameof(Vehicle)}");
                    // Table names come from nameof on the model types, so they follow the class
                    // names. Person and Settings are not in this list and survive clearing.
                    await _repo.Database.ExecuteAsync($"DELETE FROM {nameof(VehicleOffer)}");

                    await _repo.Database.ExecuteAsync($"DELETE FROM {nameof(VehicleFileCabinet)}");         
                    await _repo.Database.ExecuteAsync($"DELETE FROM {nameof(FileCabinet)}");

                    await _repo.Database.ExecuteAsync($"DELETE FROM {nameof(FileCabinetDocument)}");


                    // Delete(true) below removes this folder with all its files and subfolders.
                    // The Exists check avoids an exception when nothing has been cached yet.
                    var localPath = System.IO.Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "OBRETOR");

                    if (System.IO.Directory.Exists(localPath))
                    {
                        System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(localPath);

                        //delete all.
                        dir.Delete(true);

                    }


                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.Toast("Cached data cleared");

                }));
            }

        }


        public ICommand ExportDataCommand
        {
            get
            {
                return _exportDataCommand ?? (_exportDataCommand = new Command(async (o) =>
                {

                    UserDialogs.Instance.ShowLoading("Requesting data...");

                    // The bool payload is not read; only Success decides which toast is shown.
                    var export = await _comms.GetAsync<bool>("api/Person/ExportData", "", false, false);


                    UserDialogs.Instance.HideLoading();

                    if (export.Success)
                    {
                        UserDialogs.Instance.Toast("Data will be emailed shortly");
                    }
                    else
                    {
                        UserDialogs.Instance.Toast("Failed to request data export");

                    }



                }));
            }

        }


    }
}
