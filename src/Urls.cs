using SplitMediaLabs.StreamingSdk;


namespace FennoVik
{
    internal static class Urls
    {
        public const string Token = "https://api.fennovik.example/app/oauth/v1/token/";
        public const string Accounts = "https://api.fennovik.example/app/inventory/v1/accounts/";
        /// <summary>
        /// {account_name} is a placeholder that has to be replaced with the account name before
        /// this URL is requested.
        /// </summary>
        public const string LivesTemplate = "https://api.fennovik.example/cdn/api/v1/{account_name}/resource/live";
    }
}
