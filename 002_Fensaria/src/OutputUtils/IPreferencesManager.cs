/*
 * Holds preferences of type T, with write and reset operations.
 */
namespace OutputUtils
{
    public interface IPreferencesManager<out T> where T : class, new()
    {
        T Preferences { get; }

        bool Write();

        void ResetPreferences();
    }
}
