using System;
using System.Net;

namespace NortaTor.Classes
{
    /// <summary>
    /// The one address setting: when NORTATOR_EXCHANGE_URL is set (e.g. http://127.0.0.1:5080), every request to the
    /// outside hosts the program names goes to that base URL, same path and query; unset, the addresses stay as coded.
    /// </summary>
    public static class ExchangeUrl
    {
        public const string Variable = "NORTATOR_EXCHANGE_URL";

        static readonly string[] hostPrefixes =
        {
            "https://identitysso.betfair.com/", "https://identitysso.betfair.ro/", "https://identitysso.betfair.se/",
            "https://api.betfair.com/", "https://api-au.betfair.com/", "https://ips.betfair.com/",
            "https://livevideo.betfair.com/", "https://xtsd.betfair.com/", "http://content-cache.betfair.com/",
            "https://subscriptions.example/",
        };

        public static void ApplySetting()
        {
            string url = Environment.GetEnvironmentVariable(Variable);
            if (string.IsNullOrWhiteSpace(url))
                return;
            var creator = new Redirect(new Uri(url));
            foreach (string prefix in hostPrefixes)
                WebRequest.RegisterPrefix(prefix, creator);
        }

        class Redirect : IWebRequestCreate
        {
            readonly Uri baseUri;
            public Redirect(Uri baseUri) { this.baseUri = baseUri; }
            /// <summary>
            /// Each host keeps its own connections (a group named after it), as on its own address:
            /// responses left open on one host (a silk picture whose ladder closed while it loaded) do not use up
            /// the connections of the others.
            /// </summary>
            public WebRequest Create(Uri uri)
            {
                var request = WebRequest.CreateDefault(new Uri(baseUri, uri.PathAndQuery));
                request.ConnectionGroupName = uri.Host;
                return request;
            }
        }
    }
}
