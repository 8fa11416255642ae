using System;
using SplitMediaLabs.StreamingSdk;


namespace FennoVik
{
    internal static class Urls
    {
        /// <summary>
        /// The API's base address; the environment variable FENNOVIK_API_URL points it elsewhere.
        /// </summary>
        private static readonly string Base = Environment.GetEnvironmentVariable("FENNOVIK_API_URL") ?? "https://api.fennovik.example";
        public static readonly string Token = Base + "/app/oauth/v1/token/";
        public static readonly string Accounts = Base + "/app/inventory/v1/accounts/";
        /// <summary>
        /// {account_name} is a placeholder that has to be replaced with the account name before
        /// this URL is requested.
        /// </summary>
        public static readonly string LivesTemplate = Base + "/cdn/api/v1/{account_name}/resource/live";
    }
}
