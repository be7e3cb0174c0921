/*
 * Data for registering a device: its id, a token per platform, user name and project id.
 */
namespace Torretec.Common
{
    public class VMDeviceRegister
    {
        public string DeviceId { get; set; }
        public string DroidToken { get; set; }
        public string iOSToken { get; set; }
        public string Username { get; set; }
        public int ProjectId { get; set; }
    }
}
