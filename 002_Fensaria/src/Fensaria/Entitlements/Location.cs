/*
 * Describes a location by display name, base URL and product name, where equality and hashing use
 * only DisplayName, so locations differing just in URL or product compare equal.
 */
namespace Fensaria.Entitlements
{
    using System;

    [Serializable]
    public sealed class Location
    {
        public string DisplayName { get; set; }
        public string BaseUrl { get; set; }
        public string ProductName { get; set; }

        #region Object overrides

        public override bool Equals(object obj)
        {
            var location = obj as Location;
            return location?.DisplayName == DisplayName;
        }

        public override int GetHashCode()
        {
            return DisplayName.GetHashCode();
        }

        #endregion

        public static bool operator ==(Location loc1, Location loc2)
        {
            // Null is checked by reference so this operator does not call itself.
            if (ReferenceEquals(loc1, null))
            {
                return ReferenceEquals(loc2, null);
            }

            return loc1.Equals(loc2);
        }
        public static bool operator !=(Location loc1, Location loc2)
        {
            return !(loc1 == loc2);
        }
    }
}
