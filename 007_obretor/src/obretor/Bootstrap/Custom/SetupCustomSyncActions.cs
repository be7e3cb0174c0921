/*
 * Adds custom upload handling to the sync provider resolved from the FreshIOC container: one
 * callback builds a per-record upload path for Vehicle, and two callbacks upload
 * PersonLinkedContact and FileCabinetDocument records in several steps. Each multi-step callback
 * loads the local row matching the AffectedId it is given and posts the parent record first. It
 * then marks the parent ServerCreated and saves it locally, and only after that posts the
 * dependent record and marks it too. A failed post returns Success = false and skips the later
 * steps, and exceptions reach the caller. Run needs the sync, comms, credential, repo and
 * mobile-helper services already registered.
 */
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Torretec.Interfaces.Strategy;
using ELSANIA.Mobile.Shared.Models.Mobile;
using MobileRepo.Repo;
using System;
using System.Linq;
using System.Threading.Tasks;
using FreshMvvm;
using System.IO;

namespace OBRETOR.Bootstrap
{
    class SetupCustomUploadSyncActions : IStrategy
    {
        public object Parameter { get; set; }
        public object Result { get; private set; }

        public async Task Run()
        {
            ISyncDataProvider<SyncAction> _sync = FreshIOC.Container.Resolve<ISyncDataProvider<SyncAction>>();
            IWebApiComms _comms = FreshIOC.Container.Resolve<IWebApiComms>();
            ICredentialService _creds = FreshIOC.Container.Resolve<ICredentialService>();
            IRepoService<SQLite.SQLiteAsyncConnection> _repo = FreshIOC.Container.Resolve<IRepoService<SQLite.SQLiteAsyncConnection>>();
            IMobileHelper _mobileHelper = FreshIOC.Container.Resolve<IMobileHelper>();

            _sync.RegisterCustomUrlUploadVisitor(nameof(Vehicle), async (o) =>
            {
                // The Id is appended to the fixed path, so a Vehicle with Id 42 gives
                // api/vehicle/updateMobile/42.
                return "api/vehicle/updateMobile/" + ((Vehicle)o).Id;
            });

            _sync.RegisterCustomSyncUploadVisitor(nameof(PersonLinkedContact), async (o) =>
            {
                try
                {
                    var linkedContact = await _repo.Database.Table<PersonLinkedContact>().Where(z => z.Id == o.AffectedId).FirstOrDefaultAsync();
                    // The person is found through the link's LinkedPersonId and is posted before
                    // the link, and the link is posted only if the person post succeeds.
                    var person = await _repo.Database.Table<Person>().Where(z => z.Id == linkedContact.LinkedPersonId).FirstOrDefaultAsync();

                    var serverResponse = await _comms.PostAsync<object>("api/person/create", person);
                    if (serverResponse.Success)
                    {
                        // The flag is saved before the link is posted, so if the link post fails
                        // the person stays marked as created.
                        person.ServerCreated = true;
                        await _repo.InsertOrUpdate(person);
                        var linkedContactResponse = await _comms.PostAsync<object>("api/PersonLinkedContact/create", linkedContact);
                        if (linkedContactResponse.Success)
                        {
                            linkedContact.ServerCreated = true;
                            await _repo.InsertOrUpdate(linkedContact);
                            return new SyncActionWithData { Success = true };
                        }
                        else
                            return new SyncActionWithData { Success = false };
                    }
                    return new SyncActionWithData { Success = false };
                }
                catch (Exception e)
                {
                    throw e;
                }

            });

            _sync.RegisterCustomSyncUploadVisitor(nameof(FileCabinetDocument), async (o) =>
            {
                try
                {
                    var file = await _repo.Database.Table<FileCabinetDocument>().Where(z => z.Id == o.AffectedId).FirstOrDefaultAsync();


                    // The file bytes are read from FullSizeFilePath into Data so that they are
                    // sent inside the posted document.
                    file.Data = _mobileHelper.GetBlob(file.FullSizeFilePath);

                    // The FileCabinet sent with the document reuses the document's Id, stamps the
                    // local time and current user id, and keeps only the file name, so
                    // /a/b/scan.jpg gives scan.jpg.
                    var serverResponse = await _comms.PostAsync<object>("api/FileCabinetDocument/uploadNewFilesMobile", new { document = file, fileCabinet = new FileCabinet { Id = file.Id, Datestamp = DateTime.Now, ChangedById = _creds.UserId, FileName = Path.GetFileName(file.FullSizeFilePath), Status = 1 } });

                    if (serverResponse.Success)
                    {
                        if (serverResponse.Success)
                        {
                            file.ServerCreated = true;
                            await _repo.InsertOrUpdate(file);

                            var fileCabinet = await _repo.Database.Table<VehicleFileCabinet>().Where(z => z.FileCabinetId == file.Id).FirstOrDefaultAsync();

                            // Without a VehicleFileCabinet row for this document the action fails,
                            // even though the document is already saved as ServerCreated.
                            if (fileCabinet == null)
                                return new SyncActionWithData { Success = false };

                            var r2 = await _comms.PostAsync<object>("api/VehicleFileCabinet/create", fileCabinet);
                            if (r2.Success)
                            {
                                fileCabinet.ServerCreated = true;
                                await _repo.InsertOrUpdate(fileCabinet);
                            }
                            else
                                return new SyncActionWithData { Success = false };

                        }
                        return new SyncActionWithData { Success = true };
                    }

                    return new SyncActionWithData { Success = false };
                }
                catch (Exception e)
                {
                    throw e;
                }

            });

        }
    }
}
