/*
 * Describes a selectable API endpoint as a display name plus a domain suffix, and keeps a static
 * list of three choices. DefaultDomain is the first entry's domain, "com". FindEndpoint returns
 * the matching entry, or the first entry when the domain is unknown, so it returns null only if
 * the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NortaTor.Classes
{
    public class ApiEndpoint
    {
        public ApiEndpoint(string name, string domain)
        {
            Name = name;
            Domain = domain;
        }

        public string Name { get; private set; }
        public string Domain { get; private set; }

        public override string ToString() => Name;

        public static List<ApiEndpoint> AvailableEndpoints { get; private set; } = new List<ApiEndpoint>()
        {
            new ApiEndpoint("International", "com"),
            new ApiEndpoint("Romania", "ro"),
            new ApiEndpoint("Sweden", "se")
        };

        public static string DefaultDomain => AvailableEndpoints.First().Domain;

        /// <summary>
        /// The match is exact and case-sensitive: "se" passes, but "SE" or null does not.
        /// </summary>
        public static bool IsValidDomain(string domain) => AvailableEndpoints.Select(it => it.Domain).Contains(domain);

        public static ApiEndpoint FindEndpoint(string domain)
        {
            var endp = AvailableEndpoints.Find(it => it.Domain == domain);
            if (endp == null)
                return AvailableEndpoints.FirstOrDefault();
            else
                return endp;
        }
    }
}
