namespace Torretec.Xamarin.FontAwesome
{
    // The FontAwesome icon library's start-up hook: creating it makes sure its assembly, whose embedded svg icons the
    // pages name as resource://Torretec.Xamarin.FontAwesome.*, is loaded.
    public class Initialise
    {
    }
}
