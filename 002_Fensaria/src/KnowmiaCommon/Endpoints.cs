/*
 * Reads an environment's named service URL from Endpoints.json in the folder of the assembly that
 * holds this class, parsing the file anew on every call.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace KnowmiaCommon
{
    /// <summary>
    /// The web service addresses per environment, read from Endpoints.json beside the plug-in.
    /// </summary>
    internal static class Endpoints
    {
        public static string GetEntitlementBaseUrl(string environment) => Read(environment, "EntitlementBaseUrl");

        public static string GetTrialUrl(string environment) => Read(environment, "TrialUrl");

        private static string Read(string environment, string name)
        {
            var path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Endpoints).Assembly.CodeBase).LocalPath), "Endpoints.json");
            // A missing environment or name gives null through ?. and becomes an
            // InvalidDataException naming the file, the key and the environment.
            return (string)JObject.Parse(File.ReadAllText(path))[environment]?[name]
                ?? throw new InvalidDataException($"{path} has no {name} for the environment '{environment}'.");
        }
    }
}
