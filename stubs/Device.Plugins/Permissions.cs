// Stand-in for Plugin.Permissions: Android runtime permissions, answered as the person answers (granted unless the driver says otherwise).
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Camera,
        Contacts,
        Photos,
        Storage
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }
}

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            return Task.FromResult(CrossPermissions.Status(permission));
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var results = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions)
            {
                if (CrossPermissions.Status(permission) != PermissionStatus.Granted)
                {
                    CrossPermissions.Asked.Enqueue(permission);
                    CrossPermissions.Statuses[permission] = CrossPermissions.Answers.TryGetValue(permission, out var answer) ? answer : PermissionStatus.Granted;
                }
                results[permission] = CrossPermissions.Status(permission);
            }
            return Task.FromResult(results);
        }

        // Android hands back the person's answers here; requests above are answered as they are asked, so nothing waits.
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }

    public static class CrossPermissions
    {
        public static PermissionsImplementation Current => PermissionsImplementation.Current;

        // Driver: what the person answers when asked for a permission (Granted where unset).
        public static readonly ConcurrentDictionary<Permission, PermissionStatus> Answers = new ConcurrentDictionary<Permission, PermissionStatus>();

        // Driver: what the phone holds now (Denied where unset, as Android says before the person grants it).
        public static readonly ConcurrentDictionary<Permission, PermissionStatus> Statuses = new ConcurrentDictionary<Permission, PermissionStatus>();

        // Recorded: each permission the person was asked for.
        public static readonly ConcurrentQueue<Permission> Asked = new ConcurrentQueue<Permission>();

        internal static PermissionStatus Status(Permission permission)
        {
            return Statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Denied;
        }
    }
}
