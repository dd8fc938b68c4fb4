// Stand-in for the host editor's plug-in types: only the members this plug-in reads or calls.
// The host program that loads the plug-in hands these in; it is not rebuilt here.

namespace TechSmith.ExtensibilityFramework.Plugins
{
    /// <summary>
    /// The signed-in user's token, as the host hands it to the plug-in.
    /// </summary>
    public class OAuthAuthenticationInfo
    {
        public string AccessToken { get; set; }
    }
}

namespace TechSmith.ExtensibilityFramework.Plugins.Output
{
    /// <summary>
    /// The host's receiver of output progress.
    /// </summary>
    public interface IOutputListener
    {
        void ReportOutputProgress(int percent, int secondsRemaining);
    }

    /// <summary>
    /// The file the host produced for output.
    /// </summary>
    public class FileMetadata
    {
        public string FilePath { get; set; }

        public long FileSize { get; set; }
    }
}
