/*
 * Queries an entitlement service over HTTP to learn which Knowmia products the signed-in user
 * holds and where each product's locations are. KnowmiaProductExistsAsync fetches the user's
 * entitlements and records each product's expiration in a shared dictionary.
 * GetEntitlementLocationsAsync reads that dictionary and requests locations only for the
 * Enterprise and Pro products that are still unexpired, so it returns an empty list unless the
 * first method has run. Requests go through one request helper that carries the OAuth access
 * token, and each response passes a shared status check that turns failures into exceptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Fensaria.Properties;
using Flurl;
using KnowmiaCommon;
using Newtonsoft.Json;
using OutputUtils;
using TechSmith.ExtensibilityFramework.Plugins;

namespace Fensaria.Entitlements
{
    internal sealed class EntitlementApi : IDisposable
    {
        private readonly IRequestHelper _requestHelper;
        /// <summary>
        /// Maps a product name to its expiration time, which is compared against DateTime.UtcNow.
        /// Products that do not expire get DateTime.MaxValue.
        /// </summary>
        private readonly Dictionary<string, DateTime> _knowmiaProducts;

        public EntitlementApi(IRequestHelper requestHelper, OAuthAuthenticationInfo oAuthAuthenticationInfo)
        {
            _requestHelper = requestHelper;
            // Requests sent after this carry this access token. ResetOauthAuthenticationInfo
            // repeats this step when the token changes.
            _requestHelper.AuthenticateRequests(oAuthAuthenticationInfo.AccessToken);

            _knowmiaProducts = new Dictionary<string, DateTime>();
        }

        public void ResetOauthAuthenticationInfo(OAuthAuthenticationInfo oAuthAuthenticationInfo)
        {
            _requestHelper.AuthenticateRequests(oAuthAuthenticationInfo.AccessToken);
        }

        public void Dispose()
        {
            _requestHelper?.Dispose();
        }

        public async Task<List<Location>> GetEntitlementLocationsAsync(string environment)
        {
            var entitlementLocations = new List<Location>();

            var baseUrl = Endpoints.GetEntitlementBaseUrl(environment);

            // Enterprise locations are fetched and added before Pro ones, so they come first in
            // the result. A product that is expired or was never recorded is skipped without any
            // request.
            if (_knowmiaProducts.TryGetValue("KnowmiaEnterprise", out var entExpiration) && entExpiration > DateTime.UtcNow)
            {
                var entLocations =
                    await GetEntitlementLocationFromProductAsync(Url.Combine(baseUrl, "/api/v1/Entitlements/me/KnowmiaEnterprise/locations")).ConfigureAwait(false);

                if (entLocations != null && entLocations.Count > 0)
                {
                    entitlementLocations.AddRange(entLocations);
                }
            }

            if (_knowmiaProducts.TryGetValue("KnowmiaPro", out var proExpiration) && proExpiration > DateTime.UtcNow)
            {
                var proLocations =
                    await GetEntitlementLocationFromProductAsync(Url.Combine(baseUrl, "/api/v1/Entitlements/me/KnowmiaPro/locations")).ConfigureAwait(false);

                if (proLocations != null && proLocations.Count > 0)
                {
                    entitlementLocations.AddRange(proLocations);
                }
            }

            return entitlementLocations;
        }

        public async Task<bool?> KnowmiaProductExistsAsync(string enviroment)
        {
            var requestUrl = Url.Combine(Endpoints.GetEntitlementBaseUrl(enviroment), "/api/v1/Entitlements/me");

            var responseMessage = await _requestHelper.SendGetRequestResponseMessageAsync(requestUrl).ConfigureAwait(false);

            ThrowOnUnsuccessfulResponseMessage(responseMessage);

            var responseJson = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            // An empty body yields null, and so does a body that lists neither product. A result
            // of false means at least one of the two products is listed but every listed one has
            // expired.
            if (string.IsNullOrWhiteSpace(responseJson))
            {
                return null;
            }

            ParseEntitlementProducts(responseJson);

            if (!_knowmiaProducts.ContainsKey("KnowmiaPro") &&
                !_knowmiaProducts.ContainsKey("KnowmiaEnterprise"))
            {
                return null;
            }

            if ((_knowmiaProducts.ContainsKey("KnowmiaPro") &&
                 _knowmiaProducts["KnowmiaPro"] > DateTime.UtcNow) ||
                (_knowmiaProducts.ContainsKey("KnowmiaEnterprise") &&
                 _knowmiaProducts["KnowmiaEnterprise"] > DateTime.UtcNow))
            {
                return true;
            }

            return false;
        }

        private async Task<List<Location>> GetEntitlementLocationFromProductAsync(string requestUrl)
        {
            var responseMessage = await _requestHelper.SendGetRequestResponseMessageAsync(requestUrl).ConfigureAwait(false);
            ThrowOnUnsuccessfulResponseMessage(responseMessage);

            var responseJson = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            return string.IsNullOrWhiteSpace(responseJson) ? null : ParseLocationResponse(responseJson);
        }

        private void ParseEntitlementProducts(string responseJson)
        {
            dynamic deserializeObject = JsonConvert.DeserializeObject(responseJson);

            var entitlements = deserializeObject?.entitlements;

            if (entitlements == null)
            {
                return;
            }

            foreach (var item in entitlements)
            {
                var product = item.product.Value;

                var isValid = item.expires.Value;

                // When expires is false the product never lapses and gets DateTime.MaxValue. For
                // example, expires true with an expirationDate one day in the past makes the
                // product count as expired.
                var expiration = isValid ? item.expirationDate.Value : DateTime.MaxValue;

                // Add throws ArgumentException if the product name is already a key, including
                // names recorded by an earlier call on this instance.
                _knowmiaProducts.Add(product, expiration);
            }
        }

        private static List<Location> ParseLocationResponse(string responseJson)
        {
            dynamic deserializeObject = JsonConvert.DeserializeObject(responseJson);
            var returnList = new List<Location>();

            if (deserializeObject != null)
            {
                foreach (var item in deserializeObject.locations)
                {
                    // ProductName comes from the response's top-level product field, so every
                    // location in the list gets the same value.
                    returnList.Add(new Location {BaseUrl = (string)item.baseUrl.Value, DisplayName = (string)item.displayName.Value, ProductName = (string)deserializeObject.product.Value});
                }
            }

            return returnList;
        }

        private static void ThrowOnUnsuccessfulResponseMessage(HttpResponseMessage responseMessage)
        {
            // The checks run in this order: a success returns, a null response throws a bare
            // HttpRequestException, and a 401 becomes UnauthorizedAccessException. Any other
            // status throws HttpRequestException with the status code formatted into the resource
            // message.
            if (responseMessage?.IsSuccessStatusCode == true)
            {
                return;
            }

            if (responseMessage == null)
            {
                throw new HttpRequestException();
            }

            if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedAccessException();
            }

            throw new HttpRequestException(string.Format(CultureInfo.InvariantCulture, Resources.ErrorRetrievingLocation, responseMessage?.StatusCode));
        }
    }
}
