// Stand-in for Plugin.ContactService: the contacts the person's phone holds, which the driver fills; Android shows them only with the Contacts permission granted.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.ContactService.Shared;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace Plugin.ContactService.Shared
{
    public class Contact
    {
        public string Name { get; set; }

        public string Number { get; set; }

        public string Email { get; set; }
    }
}

namespace Plugin.ContactService
{
    public class ContactServiceImplementation
    {
        public Task<IList<Contact>> GetContactListAsync()
        {
            IList<Contact> contacts = new List<Contact>();
            if (CrossPermissions.Status(Permission.Contacts) == PermissionStatus.Granted)
            {
                lock (CrossContactService.Contacts)
                {
                    contacts = new List<Contact>(CrossContactService.Contacts);
                }
            }
            return Task.FromResult(contacts);
        }
    }

    public static class CrossContactService
    {
        public static ContactServiceImplementation Current { get; } = new ContactServiceImplementation();

        // Driver: the phone's address book (empty by default).
        public static readonly List<Contact> Contacts = new List<Contact>();
    }
}
