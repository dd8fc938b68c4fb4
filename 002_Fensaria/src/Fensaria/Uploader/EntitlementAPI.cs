/*
 * Asks an entitlement web service which products the signed-in user holds and, for those still
 * active, which upload locations they grant. KnowmiaProductExistsAsync fetches the user's
 * entitlements and stores each product's expiry in a shared dictionary.
 * GetEntitlementLocationsAsync reads only that dictionary, so it returns an empty list unless the
 * existence check has already run and found an unexpired product. Both paths pass every response
 * through one status check that throws on failure. The request helper carries the access token set
 * at construction or by ResetOauthAuthenticationInfo, and it is disposed along with this object.
 */
using Flurl;
using Knowmia.Assistant_Editor_Data_Classes;
using Fensaria.Properties;
using Newtonsoft.Json;
using OutputWebUtils;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using TechSmith.ExtensibilityFramework.Plugins;

namespace Fensaria.Uploader {
  internal class EntitlementAPI : IDisposable {
    private readonly IRequestHelper _requestHelper;
    /// <summary>
    /// Maps product id to expiry time in UTC comparisons; products reported as non-expiring hold
    /// DateTime.MaxValue. Only ParseEntitlementProducts fills it, and nothing clears it.
    /// </summary>
    private Dictionary<string, DateTime> _knowmiaProducts;

    public EntitlementAPI(IRequestHelper requestHelper, OAuthAuthenticationInfo oAuthAuthenticationInfo) {
      _requestHelper = requestHelper;
      // The token is applied before any request can be sent through the helper.
      _requestHelper.AuthenticateRequests(oAuthAuthenticationInfo.AccessToken);
      _knowmiaProducts = new Dictionary<string, DateTime>();
    }

    public void ResetOauthAuthenticationInfo(OAuthAuthenticationInfo oAuthAuthenticationInfo) {
      _requestHelper.AuthenticateRequests(oAuthAuthenticationInfo.AccessToken);
    }

    public void Dispose() {
      Dispose(true);
    }

    protected virtual void Dispose(bool dispose) {
      if (dispose) {
        _requestHelper.Dispose();
      }
    }

    public async Task<List<Assistant_Editor_Data_Classes.Location>> GetEntitlementLocationsAsync(string environment) {
      List<Location> entitlementLocations = new List<Location>();

      string baseUrl = Endpoints.GetEntitlementBaseUrl(environment);
      // A product counts only while its stored expiry is later than the current UTC time;
      // Enterprise locations are added to the result before Pro ones.
      if (_knowmiaProducts.ContainsKey("KnowmiaEnterprise") && _knowmiaProducts["KnowmiaEnterprise"] > DateTime.UtcNow) {
        string enterpriseLocationUrl = Url.Combine(baseUrl, "/api/v1/Entitlements/me/KnowmiaEnterprise/locations");
        List<Location> enterpriseLocations = await GetEntitlementLocationFromProductAsync(enterpriseLocationUrl).ConfigureAwait(false);
        if (enterpriseLocations != null && enterpriseLocations.Count > 0) {
          entitlementLocations.AddRange(enterpriseLocations);
        }
      }
      if (_knowmiaProducts.ContainsKey("KnowmiaPro") && _knowmiaProducts["KnowmiaPro"] > DateTime.UtcNow) {
        string proLocationUrl = Url.Combine(baseUrl, "/api/v1/Entitlements/me/KnowmiaPro/locations");
        List<Location> proLocations = await GetEntitlementLocationFromProductAsync(proLocationUrl).ConfigureAwait(false);
        if (proLocations != null && proLocations.Count > 0) {
          entitlementLocations.AddRange(proLocations);
        }
      }
      return entitlementLocations;
    }

    /// <summary>
    /// Returns null when the body is blank or neither product id is listed, true when at least one
    /// listed product is unexpired, and false when every listed one has expired, e.g. only
    /// KnowmiaPro expiring yesterday gives false.
    /// </summary>
    public async Task<bool?> KnowmiaProductExistsAsync(string enviroment) {
      HttpResponseMessage responseMessage = await _requestHelper.SendGetRequestResponseMessageAsync(Url.Combine(Endpoints.GetEntitlementBaseUrl(enviroment), "/api/v1/Entitlements/me")).ConfigureAwait(false);
      ThrowOnUnsuccessfulResponseMessage(responseMessage);

      string entitlementJson = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
      if (String.IsNullOrWhiteSpace(entitlementJson)) {
        return null;
      }

      // Entries accumulate in the dictionary across calls, and Dictionary.Add throws
      // ArgumentException for a product id already present.
      ParseEntitlementProducts(entitlementJson);
      if (!_knowmiaProducts.ContainsKey("KnowmiaPro") && !_knowmiaProducts.ContainsKey("KnowmiaEnterprise")) {
        return null; //have no knowmia products found
      }
      else if ((_knowmiaProducts.ContainsKey("KnowmiaPro") && _knowmiaProducts["KnowmiaPro"] > DateTime.UtcNow) ||
                 (_knowmiaProducts.ContainsKey("KnowmiaEnterprise") && _knowmiaProducts["KnowmiaEnterprise"] > DateTime.UtcNow)) {
        return true; //found an active knowmia product
      }
      else {
        return false;
      }
    }

    /// <summary>
    /// A blank body yields null rather than an empty list; the caller checks for null before
    /// adding.
    /// </summary>
    private async Task<List<Assistant_Editor_Data_Classes.Location>> GetEntitlementLocationFromProductAsync(string requestUrl) {
      HttpResponseMessage responseMessage = await _requestHelper.SendGetRequestResponseMessageAsync(requestUrl).ConfigureAwait(false);
      ThrowOnUnsuccessfulResponseMessage(responseMessage);

      string locationDataJson = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
      if (String.IsNullOrWhiteSpace(locationDataJson)) {
        return null;
      }
      return ParseLocationResponse(locationDataJson);
    }

    private void ParseEntitlementProducts(string responseJson) {
      dynamic responseObj = JsonConvert.DeserializeObject(responseJson);
      // A response without an entitlements property leaves the dictionary unchanged.
      if (responseObj.entitlements == null) {
        return;
      }
      foreach (var entitlement in responseObj.entitlements) {
        var productId = entitlement.product.Value;
        // When expires is false the product is stored as never expiring, so the later
        // DateTime.UtcNow comparisons always treat it as active.
        var expirationDate = entitlement.expires.Value ? entitlement.expirationDate.Value : DateTime.MaxValue;
        _knowmiaProducts.Add(productId, expirationDate);
      }
    }

    private List<Location> ParseLocationResponse(string responseJson) {
      dynamic responseObj = JsonConvert.DeserializeObject(responseJson);
      List<Location> locations = new List<Location>();
      foreach (var location in responseObj.locations) {
        // Each location takes the product name from the top level of the response, so all
        // locations in one response share it.
        Location tempLocation = new Location {
          BaseUrl = location.baseUrl.Value,
          DisplayName = location.displayName.Value,
          ProductName = responseObj.product.Value
        };
        locations.Add(tempLocation);
      }
      return locations;
    }

    private void ThrowOnUnsuccessfulResponseMessage(HttpResponseMessage responseMessage) {
      if (responseMessage?.IsSuccessStatusCode == true) {
        return;
      }

      // A null response raises HttpRequestException, a 401 raises UnauthorizedAccessException, and
      // any other status puts its enum name, such as NotFound for 404, into the localized
      // ErrorRetrievingLocation message.
      if (responseMessage == null) {
        throw new HttpRequestException();
      }
      else if (responseMessage.StatusCode == HttpStatusCode.Unauthorized) {
        throw new UnauthorizedAccessException();
      }
      else {
        string reason = responseMessage?.StatusCode.ToString();
        string innerMessage = string.Format(Resources.ErrorRetrievingLocation, reason);
        throw new Exception(innerMessage);
      }
    }
  }
}
