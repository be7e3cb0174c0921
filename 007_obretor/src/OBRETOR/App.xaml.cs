/*
 * Does all start-up synchronously in the constructor, so the first page is chosen only after the
 * container is filled.
 */
using System.Threading.Tasks;
using FreshMvvm;
using Torretec.Interfaces;
using OBRETOR.Bootstrap.Constants;
using OBRETOR.PageModels;
using Xamarin.Forms;

namespace OBRETOR
{
    // Runs the start-up strategies, then shows the sign-in page, or the shell where credentials are saved.
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // Task.Run puts the bootstrap on a pool thread, and Wait blocks until it ends.
            Task.Run(() => BootstrapRunner.Instance.Initialise()).Wait();

            // .Result also blocks until the credential check answers.
            if (FreshIOC.Container.Resolve<ICredentialService>().DoCredentialsExist().Result)
            {
                var shell = FreshIOC.Container.Resolve<IShellMasterDetailContainer>();
                shell.InitShell();
                MainPage = shell.GetBaseContainer();
            }
            else
            {
                var signInPage = FreshPageModelResolver.ResolvePageModel<SignInPageModel>();
                MainPage = new FreshNavigationContainer(signInPage, NavContainers.AuthNavContainer);
            }
        }
    }
}
