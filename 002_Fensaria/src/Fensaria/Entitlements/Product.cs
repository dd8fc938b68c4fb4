/*
 * Holds a product name together with an expiration date and time.
 */
namespace Fensaria.Entitlements
{
    using System;

    internal sealed class Product
    {
        public string Name { get; set; }
        public DateTime Expiration { get; set; }
    }
}
