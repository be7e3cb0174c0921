using System.Threading.Tasks;
using Torretec.Interfaces.Strategy;

namespace OBRETOR.Bootstrap
{
    // The app's messages are subscribed where they are handled (the sync provider, the background service and the
    // pages): start-up has none of its own to register.
    class RegisterMessages : IStrategy
    {
        public async Task Run()
        {
        }
    }
}
