/*
 * Names of the app's navigation containers; App names the sign-in page's container
 * AuthNavContainer.
 */
namespace OBRETOR.Bootstrap.Constants
{
    public static class NavContainers
    {
        public const string MainNavContainer = "MainNavContainer";
        public const string AuthNavContainer = "AuthNavContainer";
        public const string ClaimNavContainer = "ClaimNavContainer";
    }
}
