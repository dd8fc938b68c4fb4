using System;
using Fensaria;
using TechSmith.ExtensibilityFramework.Plugins;
using TechSmith.ExtensibilityFramework.Plugins.Output;

namespace Example
{
    /// <summary>
    /// Starts the plug-in as the host editor would, with the signed-in user's token, and asks
    /// for the destinations the user may share to.
    /// Usage: Example.exe environment access-token
    /// </summary>
    internal static class Program
    {
        private sealed class PrintingListener : IOutputListener
        {
            public void ReportOutputProgress(int percent, int secondsRemaining) => Console.WriteLine($"Progress: {percent}%");
        }

        private static void Main(string[] args)
        {
            var authentication = new OAuthAuthenticationInfo { AccessToken = args[1] };
            using (var plugin = new FensariaPlugin(args[0], "camtasiastudio", "1.0", authentication, new PrintingListener()))
            {
                var destinations = plugin.GetDestinationsAsync().GetAwaiter().GetResult();
                if (destinations == null)
                {
                    Console.WriteLine("Not entitled: the trial window would open.");
                    return;
                }

                foreach (var destination in destinations)
                {
                    Console.WriteLine($"Destination: {destination.DisplayName} at {destination.BaseUrl}");
                }
            }
        }
    }
}
