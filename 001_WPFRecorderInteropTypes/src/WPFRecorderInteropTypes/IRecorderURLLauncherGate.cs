/*
 * Contract for opening the help link about screen frame-rate settings.
 */
namespace WPFRecorderInteropTypes
{
    public interface IRecorderUrlLauncherGate
    {
        void LaunchScreenFrameRateLearnMore();
    }
}
