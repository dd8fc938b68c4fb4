/*
 * Keeps the chosen entitlement Location as a settable preference.
 */
namespace Fensaria
{
    using Fensaria.Entitlements;

    public class Preferences
    {
        public Location EntitlementLocation { get; set; }
    }
}
