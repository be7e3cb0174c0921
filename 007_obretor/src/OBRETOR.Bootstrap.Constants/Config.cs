namespace OBRETOR.Bootstrap.Constants
{
    public static class Config
    {
        public const string AppName = "OBRETOR";
        public const int ProjectId = 1;
        // The Firebase server key is not part of the source; without it the app skips checking its push token with Google.
        public const string FirebaseServerKey = "";
    }
}
