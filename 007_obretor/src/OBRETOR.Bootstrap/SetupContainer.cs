/*
 * Builds the services in dependency order and registers each in FreshIOC: the SQLite connection,
 * the repository over it, the credential service, the web API over the repository, the credentials
 * and the platform's IMobileHelper, then the sync provider over those three.
 */
using System.IO;
using System.Threading.Tasks;
using FreshMvvm;
using Torretec.Common;
using Torretec.Common.Media;
using Torretec.Common.Repo;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Torretec.Interfaces.Strategy;
using SQLite;
using OBRETOR.Navigation.Containers;
using Xamarin.Essentials;

namespace OBRETOR.Bootstrap
{
    // Registers the app's services; the platform's own (IMobileHelper and the like) are registered by the Android
    // head before the app starts.
    class SetupContainer : IStrategy
    {
        public async Task Run()
        {
            // The database file is obretor.db3 in the app data folder; one connection object
            // serves both the container and the repository.
            var db = new SQLiteAsyncConnection(Path.Combine(FileSystem.AppDataDirectory, "obretor.db3"));
            FreshIOC.Container.Register(db);

            var repo = new RepoService(db);
            FreshIOC.Container.Register<IRepoService<SQLiteAsyncConnection>>(repo);

            var cred = new CredentialService();
            FreshIOC.Container.Register<ICredentialService>(cred);

            // IMobileHelper must already be registered by the platform when this runs.
            var api = new WebApiCommsService(repo, cred, FreshIOC.Container.Resolve<IMobileHelper>(), AppInfo.BuildString);
            FreshIOC.Container.Register<IWebApiComms>(api);

            FreshIOC.Container.Register<ISyncDataProvider<SyncAction>>(new SyncDataProvider(api, repo, cred));
            FreshIOC.Container.Register<IMediaProvider>(new MediaProvider());
            FreshIOC.Container.Register<IShellMasterDetailContainer>(new ShellMasterDetailContainer());
        }
    }
}
