/*
 * Lets the user share a vehicle's photos: Init takes the photo documents and the vehicle as a
 * tuple, starts with every photo selected, and mirrors the selection onto each document's
 * IsSelected flag. ShareCommand reads each selected full-size file, saves a copy to disk through
 * the file provider, puts the vehicle's text on the clipboard and passes the saved paths to a
 * share provider resolved from the IoC container. CloseCommand pops the page. SelectedPhotos holds
 * objects, so each element must be a FileCabinetDocument or the casts throw.
 */
using Acr.UserDialogs;
using FreshMvvm;
using FreshTinyIoC;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Torretec.Interfaces;
using MobileRepo.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;


namespace OBRETOR.PageModels

{
    public class SharePhotosPageModel : FreshBasePageModel
    {
        //Injecting services
        private IShellMasterDetailContainer _shell;
        private ICredentialService _cred;
        private IRepoService<SQLiteAsyncConnection> _repo;
        private IWebApiComms _comms;
        private readonly IMobileHelper _mobileHelper;
        private readonly IFileProvider _file;

        private ICommand _shareCommand;
        private ICommand _closeCommand;

        //To be bound and used to manipulate service parameter call data

        private Vehicle _vehicle;
        public Vehicle Vehicle { get => _vehicle; set { if (Equals(_vehicle, value)) return; _vehicle = value; RaisePropertyChanged(); } }

        private ObservableCollection<object> _selectedPhotos = new ObservableCollection<object>();
        public ObservableCollection<object> SelectedPhotos { get => _selectedPhotos; set { if (Equals(_selectedPhotos, value)) return; _selectedPhotos = value; RaisePropertyChanged(); } }

        private ObservableCollection<FileCabinetDocument> _photos = new ObservableCollection<FileCabinetDocument>();
        public ObservableCollection<FileCabinetDocument> Photos { get => _photos; set { if (Equals(_photos, value)) return; _photos = value; RaisePropertyChanged(); } }

        

        public SharePhotosPageModel(ICredentialService cred, IShellMasterDetailContainer shell, IRepoService<SQLiteAsyncConnection> repo, IWebApiComms comms, IMobileHelper mobileHelper, IFileProvider file)
        {
            _shell = shell;
            _cred = cred;
            _repo = repo;
            _comms = comms;
            _mobileHelper = mobileHelper;
            _file = file;
        }

        public async override void Init(Object initData)
        {
            base.Init(initData);


            // Any other kind of initData leaves Photos and SelectedPhotos empty and Vehicle null.
            if (initData is Tuple<ObservableCollection<FileCabinetDocument>, Vehicle> tuple)
            {
                Photos = tuple.Item1;
                Vehicle = tuple.Item2;

                // The copy makes every photo start selected, and later removals from
                // SelectedPhotos leave Photos unchanged.
                this.SelectedPhotos = new ObservableCollection<object>(Photos);
                this.SetSelectedState();
            }



        }



        
        /// <summary>
        /// Matches by Id: with Photos Ids 1, 2, 3 and selected Ids 1, 3, documents 1 and 3 get true
        /// and 2 gets false. Call it again after SelectedPhotos changes.
        /// </summary>
        public void SetSelectedState()
        {
            // This is a lazy query, so each Contains call below enumerates SelectedPhotos again.
            var selectedCollection = SelectedPhotos.Select(o => ((FileCabinetDocument)o).Id);

            foreach (var doc in Photos)
            {
                if (selectedCollection.Contains(doc.Id))
                    doc.IsSelected = true;
                else
                    doc.IsSelected = false;
            }
        }






        public ICommand ShareCommand
        {
            get
            {
                return _shareCommand ?? (_shareCommand = new Command(async (o) =>
                {
                    List<string> pictures = new List<string>();
                    foreach(var file in SelectedPhotos)
                    {
                        // The stored path is mapped through GetCorrectPathForFile before the bytes
                        // are read, and the copy keeps the original file name.
                        var bytes = _mobileHelper.GetBlob(_mobileHelper.GetCorrectPathForFile(((FileCabinetDocument)file).FullSizeFilePath));

                        var np = await _file.SaveFileToDisk(bytes, Path.GetFileName(((FileCabinetDocument)file).FullSizeFilePath));

                        pictures.Add(np);

                    }

                    // The share provider is resolved from the container when the command runs, not
                    // injected through the constructor.
                    var test = FreshTinyIoCContainer.Current.Resolve<IShareProvider>();

                    // This needs Init to have set Vehicle, and it puts the text on the clipboard
                    // before the share sheet opens.
                    await Xamarin.Essentials.Clipboard.SetTextAsync(Vehicle.ToString());

                    test.ShareFiles(pictures, null);


                }));
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand = new Command(async (o) =>
                {

                    // In FreshMvvm the arguments mean a non-modal pop with animation.
                    await CoreMethods.PopPageModel(false, true);  
                    

                }));
            }
        }


    }
}
