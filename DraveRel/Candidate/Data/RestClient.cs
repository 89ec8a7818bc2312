/*
 * Wraps an HttpClient for the candidate app's JSON calls to its backend, with typed GET, POST, PUT
 * and DELETE helpers. Construction sets the timeout and buffer limit and builds session headers
 * from stored settings and the account store. Before each call, VerifyHeader repairs missing
 * session headers. Each call is timed and reported to analytics, and transport exceptions are
 * mapped to app exceptions. ValidateWebRequestStatus then turns status codes into exceptions, and
 * ValidateInnerResponse logs backend error codes before the body is deserialized. The inherited
 * DefaultRequestHeaders are the shared state, and lockObject guards only some of the methods that
 * rebuild them.
 */
using Core;
using Core.Base;
using Core.Exceptions;
using DraveRel.Candidate.Models;
using DraveRel.Candidate.ServiceModels;
using DraveRel.Core;
using DraveRel.Core.DependencyServices;
using DraveRel.Helpers;
using DraveRel.Resources;
using DraveRel.ServiceModels;
using DraveRel.Utilities;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using UnauthorizedAccessException = System.UnauthorizedAccessException;

namespace DraveRel.Candidate.Data
{
    /// <summary>
    /// Inherits from HttpClient, so the inherited DefaultRequestHeaders hold this client's session.
    /// The typed helpers call the base non-generic Get/Post/Put/Delete overloads, because their
    /// argument lists differ from the generic ones here. The parameterless constructor sets no
    /// headers, timeout or Version, so callers must set headers themselves, for example through
    /// PrivateSetConstantheaders or InitSocialHttpHeadersAsync.
    /// </summary>
    public class RestClient : HttpClient
    {
        /// <summary>
        /// Sent as the server_version header, but only read when PrivateInitHttpHeaders or
        /// PrivateSetConstantheaders runs, so changing it later has no effect until one of them is
        /// called again.
        /// </summary>
        public string Version { get; set; }
        //Keeping the lock as non-static since we have non-static HttpClient context in this class.
        private object lockObject = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="RestClient"/> class.
        /// </summary>
        public RestClient()
        {
        }

        /// <summary>
        /// The only constructor that sets the timeout, buffer limit and headers; Version is
        /// assigned inside the initializer before the headers are built.
        /// </summary>
        public RestClient(string version)
        {
            IntializeRestClient(version);
        }

        /// <summary>
        /// Initializes the rest client.
        /// </summary>
        /// <param name="version">The server version.</param>
        private void IntializeRestClient(string version)
        {
            // Responses larger than 256,000,000 bytes fail while buffering, and HttpClient raises
            // that as HttpRequestException, which the helpers turn into WebRequestFailedException.
            // The two-minute timeout below surfaces as TaskCanceledException, which the helpers
            // map to ServerTimeOutException.
            MaxResponseContentBufferSize = 256000000L;
            // Any request that takes longer than 2 minutes is considered a timeout
            Timeout = new TimeSpan(0, 2, 0);
            // Must be set before PrivateInitHttpHeaders runs, since that method copies it into the
            // server_version header.
            Version = version;

            // Any login flag other than "1" is treated as logged out. The stored ServerToken
            // entries are removed and UniqueId is blanked, so the header build at the end runs
            // only after the previous session's token and device id have been wiped. Keep this
            // step before PrivateInitHttpHeaders.
            if (!Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
            {
                try
                {
                    DependencyService.Get<ISaveAccount>().DeleteKeyAsync("ServerToken");
                    SecureStorage.Remove("ServerToken");
                }
                catch (Exception ex)
                {
                    // A failure to remove the stored token is logged only as a warning;
                    // construction continues and UniqueId is still blanked.
                    Logger.Log("RestClient error", ex, AppLogLevel.Warning, ErrorInducedIn.OUR);
                }
                Settings.applySettings("UniqueId", string.Empty);
            }

            PrivateInitHttpHeaders();
        }

        /// <summary>
        /// Clears the headers.
        /// </summary>
        public void ClearHeaders()
        {
            // Removes every default header, including Authorization, DeviceId and ProfileId. For a
            // logged-in user, VerifyHeader later restores only those three from settings and the
            // store; platform, country and version headers stay gone.
            DefaultRequestHeaders.Clear();
        }

        /// <summary>
        /// Initializes the HTTP headers.
        /// </summary>
        public async Task InitSocialHttpHeadersAsync()
        {
            // Takes the access token from the cached social account when it has a non-empty
            // access_token entry; otherwise it reads the same key from the account store under the
            // SocialAccountUsername setting. GetSocialAccount blocks on its lookup.
            var account = GetSocialAccount(Settings.getSettings("SocialAccountUsername"));
            var token = account == null || account.Properties["access_token"].Length == 0 ?
                          await DependencyService.Get<ISaveAccount>().GetValueFromAccountAndKeyAsync(Settings.getSettings("SocialAccountUsername"), "access_token")
                          : account.Properties["access_token"];
            // HttpHeaders.Add appends values, so calling this twice without clearing sends two
            // Provider and two OAuthToken values.
            DefaultRequestHeaders.Add("Provider", Settings.getSettings("SocialAccountUsername"));
            DefaultRequestHeaders.Add("OAuthToken", token);
        }

        /// <summary>
        /// Inits the HTTP headers.
        /// </summary>
        private void PrivateInitHttpHeaders()
        {
            // Serializes rebuilds with PrivateSetConstantheaders and ModifyDefaultHeader on this
            // instance.
            lock (lockObject)
            {
                // Starts from an empty header set so no value from an earlier session or a social
                // login survives the rebuild.
                DefaultRequestHeaders.Clear();
                DefaultRequestHeaders.Clear();
                // Check the OS Platform
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // Any platform other than iOS is reported as Android.
                    DefaultRequestHeaders.Add("platform", DeviceType.iOS.ToString());
                }
                else
                {
                    DefaultRequestHeaders.Add("platform", DeviceType.Android.ToString());
                }

                // The country code is captured now; later changes to the setting reach the header
                // only on the next rebuild.
                var countryCode = Settings.getSettings("selectedCountryCode");

                DefaultRequestHeaders.Add("IsoCountryCode", countryCode);
                DefaultRequestHeaders.Add("server_version", Version);
                DefaultRequestHeaders.Add("client_version", Api.AppVersion);
                DefaultRequestHeaders.Add("RequestFrom", "Candidate");
                // Right after the logged-out branch in the initializer this is blank. VerifyHeader
                // refills it later, but only when the login flag is "1" and UniqueId has been set.
                DefaultRequestHeaders.Add("DeviceId", Settings.getSettings("UniqueId"));

                // Blocks on the token lookup because the method is synchronous and holds the lock.
                // GetTokenAsync catches store errors itself and returns an empty string in that
                // case, so no exception reaches here from the store.
                var tokenTask = GetTokenAsync("ServerToken");
                DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenTask.Result);

                DefaultRequestHeaders.Add("ProfileId", Settings.getSettings("candidateId"));
            }
        }

        /// <summary>
        /// Private SetConstantheaders without token, profile id and access token.
        /// Can be used to excute request without session for specific scenarios
        /// </summary>
        public void PrivateSetConstantheaders()
        {
            // Builds the same constant headers as PrivateInitHttpHeaders but leaves out DeviceId,
            // Authorization and ProfileId. If the login flag is still "1", VerifyHeader adds those
            // back on the next typed request whenever their settings or token are non-blank.
            lock (lockObject)
            {
                DefaultRequestHeaders.Clear();

                // Check the OS Platform
                if (Device.RuntimePlatform == Device.iOS)
                {
                    DefaultRequestHeaders.Add("platform", DeviceType.iOS.ToString());
                }
                else
                {
                    DefaultRequestHeaders.Add("platform", DeviceType.Android.ToString());
                }

                var countryCode = Settings.getSettings("selectedCountryCode");

                DefaultRequestHeaders.Add("IsoCountryCode", countryCode);
                DefaultRequestHeaders.Add("server_version", Version);
                DefaultRequestHeaders.Add("client_version", Api.AppVersion);
                DefaultRequestHeaders.Add("RequestFrom", "Candidate");
            }
        }

        /// <summary>
        /// Gets the asynchronous.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="uri">The URI.</param>
        /// <returns></returns>
        public async Task<T> GetAsync<T>(Uri uri)
        {
            // Stays null only when the offline catch returns early; every other catch throws, so
            // the validation below always sees a response.
            HttpResponseMessage response = null;
            try
            {
                // Only GetAsync has a catch for NotConectedToAnyNetworkException; the other
                // helpers let it reach their callers.
                Common.CheckInternetIsAvailable();
                // A false result only writes a critical log line; the request is still sent with
                // whatever headers are present.
                if (!VerifyHeader())
                {
                    Logger.Log("GetAsync", "This may result in session expiry due to required header missing " + HeadersForLogging(DefaultRequestHeaders) + " :URL:" + uri.AbsoluteUri,
                                AppLogLevel.Critical, ErrorInducedIn.OUR);
                }

                // The timer measures only the network call, not header checks or deserialization.
                var timer = Stopwatch.StartNew();
                response = await GetAsync(uri);
                timer.Stop();

                // The analytics event name uses the path with digit runs masked, so calls to
                // different resource ids are grouped under one event.
                string logEvent = StripURLForLogging(uri);
                Analytics.TrackEvent("GET: " + logEvent, new Dictionary<string, string> {
                    { "Milliseconds", timer.ElapsedMilliseconds.ToString() }
                });
            }
            catch (NotConectedToAnyNetworkException)
            {
                // Instead of throwing, shows a localized alert and returns default(T), which is
                // null for reference types, so callers must handle a null result.
                var lang = CustomResourceManager.Instance;
                await AlertHelper.DisplayAlert(lang.GetString("NoNetworkConnectionTitle"), lang.GetString("NoNetworkConnectionDescription"), lang.GetString("Ok"));
                return default(T);
            }
            catch (WebException exp)
            {
                // The WebException is logged but not attached to the new exception, so callers see
                // only NetworkFailedException.
                Logger.Log("RestClient", exp, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new NetworkFailedException();
            }
            catch (TaskCanceledException ex)
            {
                Logger.Log("RestClient", ex, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                // Covers the two-minute Timeout; callers cannot tell it apart from other task
                // cancellations.
                throw new ServerTimeOutException();
            }
            catch (HttpRequestException ex)
            {
                // Only the URI and the exception message are logged, not the inner exceptions.
                Logger.Log("RestClient", "RequestUri :" + uri?.ToString() + "HttpRequestException :" + ex.Message,
                AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new WebRequestFailedException(Localize.GetString("res_can_failedToReachServer_exception"));
            }

            // Verify response for success status and return the deserialized response content
            await ValidateWebRequestStatus(response);
            // Reached for 2xx, for 426, and for 410 responses whose body has no Responses entries,
            // because ValidateWebRequestStatus does not throw for these.
            return await Common.DeserializeContent<T>(response);
        }

        /// <summary>
        /// Gets the asynchronous from external API.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="uri">The URI.</param>
        /// <returns></returns>
        public async Task<T> GetAsyncFromExternalAPI<T>(Uri uri)
        {
            // Differs from GetAsync: it does no header verification, has no offline alert and does
            // no status validation. The body is deserialized whatever the status code, and this
            // instance's default headers are sent with the request.
            HttpResponseMessage response = null;
            try
            {
                // Here the timer starts before the connectivity check, so the reported
                // milliseconds include that check.
                var timer = Stopwatch.StartNew();
                Common.CheckInternetIsAvailable();
                response = await GetAsync(uri);
                timer.Stop();

                string logEvent = StripURLForLogging(uri);
                Analytics.TrackEvent("GET (EXTERNAL API): " + logEvent, new Dictionary<string, string> {
                    { "Milliseconds", timer.ElapsedMilliseconds.ToString() }
                });
            }
            catch (WebException exp)
            {
                Logger.Log("RestClient", exp, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new NetworkFailedException();
            }
            catch (TaskCanceledException ex)
            {
                Logger.Log("RestClient", ex, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new ServerTimeOutException();
            }
            catch (HttpRequestException ex)
            {
                Logger.Log("RestClient", "RequestUri :" + uri?.ToString() + "HttpRequestException :" + ex.Message,
                AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new WebRequestFailedException(Localize.GetString("res_can_failedToReachServer_exception"));
            }

            // JSON nulls leave members at their defaults. An empty body deserializes to
            // default(T), and an error body is parsed as T like any other.
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync(), new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
            });
        }

        /// <summary>
        /// Posts the asynchronous.
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <typeparam name="TResponse">The type of the T response.</typeparam>
        /// <param name="uri">The URI.</param>
        /// <param name="obj">The object.</param>
        public async Task<TResponse> PostAsync<TRequest, TResponse>(Uri uri, TRequest obj)
        {
            // Serialization happens outside the try, so Json.NET errors reach the caller
            // unwrapped. A null obj is sent as the JSON literal null.
            var content = new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");

            HttpResponseMessage response;

            try
            {
                Common.CheckInternetIsAvailable();

                if (!VerifyHeader())
                {
                    Logger.Log("PostAsync", "This may result in session expiry due to requried header missing " + HeadersForLogging(DefaultRequestHeaders) + " :URL:" + uri.AbsoluteUri,
                                AppLogLevel.Critical, ErrorInducedIn.OUR);
                }

                var timer = Stopwatch.StartNew();
                // Resolves to HttpClient's PostAsync(Uri, HttpContent), not to this generic
                // method.
                response = await PostAsync(uri, content);
                timer.Stop();

                string logEvent = StripURLForLogging(uri);
                Analytics.TrackEvent("POST: " + logEvent, new Dictionary<string, string> {
                    { "Milliseconds", timer.ElapsedMilliseconds.ToString() }
                });
            }
            catch (WebException exp)
            {
                Logger.Log("RestClient", exp, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new NetworkFailedException();
            }
            catch (TaskCanceledException ex)
            {
                Logger.Log("RestClient", ex, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new ServerTimeOutException();
            }
            catch (HttpRequestException ex)
            {
                Logger.Log("RestClient", "RequestUri :" + uri?.ToString() + "HttpRequestException :" + ex.Message,
                AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new WebRequestFailedException(Localize.GetString("res_can_failedToReachServer_exception"));
            }

            // Verify response for success status and return the deserialized response content
            await ValidateWebRequestStatus(response, obj?.GetType());
            // The runtime type of obj passed to validation above decides whether the request body
            // is masked in failure logs; a null obj passes a null type and is never masked.
            return await Common.DeserializeContent<TResponse>(response);
        }

        /// <summary>
        /// Posts the asynchronous.
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="uri"></param>
        /// <param name="obj"></param>
        /// <param name="token"></param>
        public async Task<TResponse> PostAsync<TRequest, TResponse>(Uri uri, TRequest obj, CancellationToken token)
        {
            var content = new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");

            HttpResponseMessage response;

            try
            {
                Common.CheckInternetIsAvailable();

                if (!VerifyHeader())
                {
                    Logger.Log("PostAsync", "This may result in session expiry due to requried header missing " + HeadersForLogging(DefaultRequestHeaders) + " :URL:" + uri.AbsoluteUri,
                                AppLogLevel.Critical, ErrorInducedIn.OUR);
                }

                var timer = Stopwatch.StartNew();
                // The caller's token is passed to the base call; cancelling it throws
                // TaskCanceledException, which is reported below as ServerTimeOutException.
                response = await PostAsync(uri, content, token);
                timer.Stop();

                string logEvent = StripURLForLogging(uri);
                Analytics.TrackEvent("POST: " + logEvent, new Dictionary<string, string> {
                    { "Milliseconds", timer.ElapsedMilliseconds.ToString() }
                });
            }
            catch (WebException exp)
            {
                Logger.Log("RestClient", exp, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new NetworkFailedException();
            }
            catch (TaskCanceledException ex)
            {
                Logger.Log("RestClient", ex, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new ServerTimeOutException();
            }
            catch (HttpRequestException ex)
            {
                Logger.Log("RestClient", "RequestUri :" + uri?.ToString() + "HttpRequestException :" + ex.Message,
                AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new WebRequestFailedException(Localize.GetString("res_can_failedToReachServer_exception"));
            }

            // Verify response for success status and return the deserialized response content
            await ValidateWebRequestStatus(response, obj?.GetType());
            return await Common.DeserializeContent<TResponse>(response);
        }

        /// <summary>
        /// Deletes the asynchronous.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="uri">The URI.</param>
        public async Task<T> DeleteAsync<T>(Uri uri)
        {
            // Assigned in the try; every catch throws, so the response is always set when
            // validation runs.
            HttpResponseMessage response;
            try
            {
                Common.CheckInternetIsAvailable();
                if (!VerifyHeader())
                {
                    Logger.Log("DeleteAsync", "This may result in session expiry due to requried header missing " + HeadersForLogging(DefaultRequestHeaders) + " :URL:" + uri.AbsoluteUri,
                                AppLogLevel.Critical, ErrorInducedIn.OUR);
                }

                var timer = Stopwatch.StartNew();
                // Calls HttpClient's DeleteAsync(Uri), with no body.
                response = await DeleteAsync(uri);
                timer.Stop();

                string logEvent = StripURLForLogging(uri);
                Analytics.TrackEvent("DELETE: " + logEvent, new Dictionary<string, string> {
                    { "Milliseconds", timer.ElapsedMilliseconds.ToString() }
                });
            }
            catch (WebException exp)
            {
                Logger.Log("RestClient", exp, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new NetworkFailedException();
            }
            catch (TaskCanceledException ex)
            {
                Logger.Log("RestClient", ex, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new ServerTimeOutException();
            }
            catch (HttpRequestException ex)
            {
                Logger.Log("RestClient", "RequestUri :" + uri?.ToString() + "HttpRequestException :" + ex.Message,
                AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new WebRequestFailedException(Localize.GetString("res_can_failedToReachServer_exception"));
            }

            // Verify response for success status and return the deserialized response content
            await ValidateWebRequestStatus(response);
            // No request type is passed, and a DELETE carries no content, so ValidateInnerResponse
            // never writes its OperationFailed log for this verb.
            return await Common.DeserializeContent<T>(response);
        }

        /// <summary>
        /// Puts the asynchronous.
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <typeparam name="TResponse">The type of the T response.</typeparam>
        /// <param name="uri">The URI.</param>
        /// <param name="obj">The object.</param>
        public async Task<TResponse> PutAsync<TRequest, TResponse>(Uri uri, TRequest obj)
        {
            // Serialized outside the try, like the POST helpers, so serialization errors are not
            // wrapped.
            var content = new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");

            HttpResponseMessage response;
            try
            {
                Common.CheckInternetIsAvailable();
                if (!VerifyHeader())
                {
                    Logger.Log("PutAsync", "This may result in session expiry due to requried header missing " + HeadersForLogging(DefaultRequestHeaders) + " :URL:" + uri.AbsoluteUri,
                                AppLogLevel.Critical, ErrorInducedIn.OUR);
                }

                var timer = Stopwatch.StartNew();
                // Calls HttpClient's PutAsync(Uri, HttpContent).
                response = await PutAsync(uri, content);
                timer.Stop();

                string logEvent = StripURLForLogging(uri);
                Analytics.TrackEvent("PUT: " + logEvent, new Dictionary<string, string> {
                    { "Milliseconds", timer.ElapsedMilliseconds.ToString() }
                });
            }
            catch (WebException exp)
            {
                Logger.Log("RestClient", exp, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new NetworkFailedException();
            }
            catch (TaskCanceledException ex)
            {
                Logger.Log("RestClient", ex, AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new ServerTimeOutException();
            }
            catch (HttpRequestException ex)
            {
                Logger.Log("RestClient", "RequestUri :" + uri?.ToString() + "HttpRequestException :" + ex.Message,
                AppLogLevel.Error, ErrorInducedIn.OUR, true);
                throw new WebRequestFailedException(Localize.GetString("res_can_failedToReachServer_exception"));
            }

            // Verify response for success status and return the deserialized response content
            await ValidateWebRequestStatus(response, obj?.GetType());
            return await Common.DeserializeContent<TResponse>(response);
        }

        /// <summary>
        /// Validate for Errors in the Web request
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        private async Task ValidateWebRequestStatus(HttpResponseMessage response, Type requestType = null)
        {
            // Any non-success status other than 426, 401, 410, 403 and 503 becomes a generic
            // WebRequestFailedException; for example 404 or 500. Success codes and those five go
            // on to the switch, and 426 has no case there, so it continues to inner validation.
            if (!response.IsSuccessStatusCode
                && (int)response.StatusCode != (int)HttpStatusCode.UpgradeRequired
                && (int)response.StatusCode != (int)HttpStatusCode.Unauthorized
                && (int)response.StatusCode != (int)HttpStatusCode.Gone
                && (int)response.StatusCode != (int)HttpStatusCode.Forbidden
                && (int)response.StatusCode != (int)HttpStatusCode.ServiceUnavailable)
            {
                throw new WebRequestFailedException(Localize.GetString("res_can_failedToReachServer_exception"));
            }

            switch ((int)response.StatusCode)
            {
                case (int)HttpStatusCode.Unauthorized:
                    // The log line uses HeadersForLogging for both the default headers and the
                    // request message's headers, so tokens are left out. The aliased
                    // System.UnauthorizedAccessException is thrown, not a like-named type from the
                    // imported namespaces.
                    Logger.Log("ValidateRequest", "SessionExpiredHeader:" + HeadersForLogging(DefaultRequestHeaders) + " :URL:" + response.RequestMessage.RequestUri.AbsoluteUri +
                        " :RespHeader:" + HeadersForLogging(response.RequestMessage.Headers), AppLogLevel.Critical, ErrorInducedIn.OUR);
                    throw new UnauthorizedAccessException();
                case (int)HttpStatusCode.Gone:
                    Logger.Log("ValidateRequest", "VersionNotFoundHeader:" + HeadersForLogging(DefaultRequestHeaders) + " :URL:" + response.RequestMessage.RequestUri.AbsoluteUri,
                        AppLogLevel.Critical, ErrorInducedIn.OUR);
                    // The 410 body is parsed as BaseResponse, and the first entry's StatusMessage
                    // becomes the exception message. With no entries it only logs, then breaks to
                    // inner validation, so the caller goes on to deserialize the body.
                    var baseResponse = JsonConvert.DeserializeObject<BaseResponse>(await response.Content.ReadAsStringAsync(),
                        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    if (baseResponse != null && baseResponse.Responses != null && baseResponse.Responses.Count > 0)
                    {
                        throw new VersionNotFoundException(baseResponse.Responses[0].StatusMessage);
                    }
                    else
                    {
                        Logger.Log("VersionNotFoundException", "Version expire not thrown", AppLogLevel.Error, ErrorInducedIn.INTERMEDIATE);
                    }
                    break;
                case (int)HttpStatusCode.Forbidden:
                    Logger.Log("ValidateRequest", "Forbidden:" + HeadersForLogging(DefaultRequestHeaders) + " :URL:" + response.RequestMessage.RequestUri.AbsoluteUri,
                        AppLogLevel.Critical, ErrorInducedIn.OUR);
                    // Takes the first WWW-Authenticate value and lower-cases it, so "Privilege"
                    // also matches. Only that case throws ForbiddenException; any other 403,
                    // including one without the header, throws SasExpiryException.
                    if (response.Headers.WwwAuthenticate.FirstOrDefault()?.ToString().ToLower().Contains("privilege") == true)
                    {
                        throw new ForbiddenException();
                    }

                    throw new SasExpiryException();
                case (int)HttpStatusCode.ServiceUnavailable:
                    // 503 maps to a downtime exception with a localized message rather than the
                    // generic failure.
                    throw new ServiceDownTimeException(Localize.GetString("res_can_downtime_exception"));
            }

            // Runs for 2xx, 426, and 410 without response entries.
            await ValidateInnerResponse(response, requestType);
        }

        /// <summary>
        /// Formats the headers for logging without the authentication tokens.
        /// </summary>
        /// <param name="headers">The headers.</param>
        /// <returns></returns>
        private static string HeadersForLogging(HttpHeaders headers)
        {
            // A null collection yields null, which string concatenation in the callers renders as
            // empty.
            if (headers == null)
            {
                return null;
            }

            // Writes one "Key: v1, v2" line per header, joined by newlines. Authorization and
            // OAuthToken are left out whatever their casing, so a bearer header never reaches the
            // logs.
            return string.Join(Environment.NewLine, headers
                .Where(header => !string.Equals(header.Key, "Authorization", StringComparison.OrdinalIgnoreCase)
                              && !string.Equals(header.Key, "OAuthToken", StringComparison.OrdinalIgnoreCase))
                .Select(header => header.Key + ": " + string.Join(", ", header.Value)));
        }

        /// <summary>
        /// Checks session validitiy
        /// </summary>
        ///  <param name="response">The response.</param>
        private async Task ValidateInnerResponse(HttpResponseMessage response, Type requestType)
        {
            // HttpClient buffers response content by default, so reading it here still leaves it
            // readable by the deserializer afterwards.
            string responseContent = await response.Content.ReadAsStringAsync();

            // An empty or whitespace body is logged as critical with the request type, which is
            // blank for GET and DELETE, and the call continues.
            if (!string.IsNullOrWhiteSpace(responseContent))
            {
                var baseResponse = JsonConvert.DeserializeObject<BaseResponse>(responseContent, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                });

                // Only the first entry's StatusCode is examined; later entries are ignored.
                if (baseResponse != null && (baseResponse.Responses.Any()))
                {
                    var responses = baseResponse.Responses;
                    string statusCode = responses[0].StatusCode;

                    // Codes in ExcludedCodes are skipped; every other backend code, including
                    // success codes, goes on to be logged.
                    if (IsErrorToBeLogged(statusCode))
                    {
                        responseContent = ": Response: " + responseContent;

                        string url = "URL:" + response.RequestMessage.RequestUri.AbsoluteUri;

                        // Logging happens only when the request carried content, so GET and DELETE
                        // responses are never logged here, whatever their status code.
                        if (response.RequestMessage.Content != null)
                        {
                            string requestInfo = ": Request:" + await response.RequestMessage.Content.ReadAsStringAsync();

                            // For the sensitive request types, the serialized body is replaced by
                            // a fixed notice while the response and URL are still logged.
                            if (IsrequestContentNeedToBeSecured(requestType))
                            {
                                requestInfo = "Request Content Removed for data security";
                            }

                            // Tagged as backend-induced; the level is Critical for traced codes
                            // and Error otherwise.
                            Logger.Log("OperationFailed", url + responseContent + requestInfo, GetAppLogLevel(statusCode), ErrorInducedIn.BACKEND);
                        }
                    }
                }
            }
            else
            {
                Logger.Log("ValidateInnerResponse JSON response null", "Json response null for " + requestType?.ToString(), AppLogLevel.Critical, ErrorInducedIn.OUR);
            }
        }

        private bool IsrequestContentNeedToBeSecured(Type requestType)
        {
            // Compares exact runtime types, so a subclass of a listed model is not masked. A null
            // type matches none of the five comparisons and returns false.
            if (null != requestType && (typeof(LoginDetails) == requestType ||
                typeof(CandidateRegistration) == requestType ||
                typeof(ChangePasswordModel) == requestType ||
                typeof(ResetPasswordWithDeepLinkRequest) == requestType) ||
                typeof(UpdateBankDetailsRequest) == requestType)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks for the Excluded code and returns if the error code is to be logged or not
        /// </summary>
        /// <param name="statusCode"></param>
        /// <returns></returns>
        private bool IsErrorToBeLogged(string statusCode)
        {
            // Any code in ExcludedCodes is suppressed; all others are logged.
            return !HttpErrorCodes.ExcludedCodes.Contains(statusCode);
        }

        /// <summary>
        /// Gets the level of AppLog based on the satatus code
        /// </summary>
        /// <param name="statusCode"></param>
        /// <returns></returns>
        private AppLogLevel GetAppLogLevel(string statusCode)
        {
            // Traced codes escalate to Critical so they stand out from ordinary backend errors.
            if (HttpErrorCodes.TracedErrorCodes.Contains(statusCode))
            {
                return AppLogLevel.Critical;
            }

            return AppLogLevel.Error;
        }

        /// <summary>
        /// Gets the token asynchronous.
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetTokenAsync(string username)
        {
            // Reads the "token" entry of the named account (this class passes "ServerToken"). If
            // the store throws, it logs with the app's background state and returns an empty
            // string; otherwise it returns the store's value unchanged.
            string token = string.Empty;
            try
            {
                token = await DependencyService.Get<ISaveAccount>().GetValueFromAccountAndKeyAsync(username, "token");
            }
            catch (Exception ex)
            {
                Logger.Log("RestClient GetToken", "App in background: " + App.IsAppInBackground.ToString() + " " + ex, AppLogLevel.Error, ErrorInducedIn.OUR);
            }

            return token;
        }

        /// <summary>
        /// Gets the social account.
        /// </summary>
        /// <returns>The social account.</returns>
        public AuthAccount GetSocialAccount(string username)
        {
            // Blocks on the store's task. Any exception, which Result wraps in AggregateException,
            // is logged and gives null, as does a result that is not an AuthAccount.
            AuthAccount account = null;
            try
            {
                var task = DependencyService.Get<ISaveAccount>().GetAccountAsync(username);
                if (task != null)
                {
                    account = task.Result as AuthAccount;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("GetSocialAccount", ex, AppLogLevel.Error, ErrorInducedIn.INTERMEDIATE);
            }

            return account;
        }

        /// <summary>
        /// Uses a separate HttpClient, so none of this instance's headers, two-minute timeout or
        /// buffer limit apply; the default 100-second timeout does.
        /// </summary>
        public async Task<byte[]> GetStreamData(Uri uri)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // A null or relative URI returns null without sending a request.
                    if (uri != null && uri.IsAbsoluteUri)
                    {
                        var data = await client.GetByteArrayAsync(uri);
                        return data;
                    }

                    return null;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged as infrastructure errors and rethrown to the caller.
                Logger.Log("GetStreamData", ex, AppLogLevel.Error, ErrorInducedIn.INFRASTRUCTURE);
                throw ex;
            }
        }

        /// <summary>
        /// Checks only when the login flag is "1"; otherwise it returns true at once. It checks
        /// DeviceId, then Authorization, then ProfileId, refilling each from settings or the store
        /// when it is missing or blank. It returns false at the first header whose source is blank
        /// and leaves the later ones unchecked; for example, an empty UniqueId returns false
        /// without looking at the token.
        /// </summary>
        public bool VerifyHeader()
        {
            if (Settings.getSettings("isAlreadyLoggedIn").Equals("1"))
            {
                if (!DefaultRequestHeaders.Contains("DeviceId") || string.IsNullOrWhiteSpace(DefaultRequestHeaders.GetValues("DeviceId").FirstOrDefault()))
                {
                    if (!string.IsNullOrWhiteSpace(Settings.getSettings("UniqueId")))
                    {
                        if (DefaultRequestHeaders.Contains("DeviceId"))
                        {
                            DefaultRequestHeaders.Remove("DeviceId");
                        }

                        // ModifyDefaultHeader repeats the missing-or-blank check and the removal
                        // under the lock, so a concurrent rebuild cannot leave a duplicate value.
                        ModifyDefaultHeader("DeviceId", "UniqueId");
                    }
                    else
                    {
                        return false;
                    }
                }

                if (DefaultRequestHeaders.Authorization == null || string.IsNullOrWhiteSpace(DefaultRequestHeaders.Authorization.Parameter))
                {
                    // Blocks on the token lookup, and an empty result from a store failure leads
                    // to false.
                    string token = GetTokenAsync("ServerToken").Result;
                    if (!string.IsNullOrWhiteSpace(token))
                    {
                        DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (!DefaultRequestHeaders.Contains("ProfileId") || string.IsNullOrWhiteSpace(DefaultRequestHeaders.GetValues("ProfileId").FirstOrDefault()))
                {
                    if (!string.IsNullOrWhiteSpace(Settings.getSettings("candidateId")))
                    {
                        if (DefaultRequestHeaders.Contains("ProfileId"))
                        {
                            DefaultRequestHeaders.Remove("ProfileId");
                        }

                        // Copies the candidateId setting into ProfileId; ModifyDefaultHeader takes
                        // the header name first and the settings key second.
                        ModifyDefaultHeader("ProfileId", "candidateId");
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Takes a header name and a settings key. It replaces the header only when the header is
        /// missing or its first value is blank and the setting is non-blank; otherwise nothing
        /// changes. For example, ("DeviceId", "UniqueId") with a blank header and UniqueId "abc"
        /// ends with DeviceId: abc.
        /// </summary>
        public void ModifyDefaultHeader(string key, string newKey)
        {
            lock (lockObject)
            {
                if (!DefaultRequestHeaders.Contains(key) || string.IsNullOrWhiteSpace(DefaultRequestHeaders.GetValues(key).FirstOrDefault()))
                {
                    if (!string.IsNullOrWhiteSpace(Settings.getSettings(newKey)))
                    {
                        if (DefaultRequestHeaders.Contains(key))
                        {
                            DefaultRequestHeaders.Remove(key);
                        }

                        DefaultRequestHeaders.Add(key, Settings.getSettings(newKey));
                    }
                }
            }
        }

        /// <summary>
        /// Replaces any previous id with a new GUID. The request helpers do not call this, so the
        /// same id goes on every request until it is called again.
        /// </summary>
        public void SetUniquecorrelationIdInHeader()
        {
            if (DefaultRequestHeaders.Contains("correlationId"))
            {
                DefaultRequestHeaders.Remove("correlationId");
            }

            DefaultRequestHeaders.Add("correlationId", GenerateGUID());
        }

        /// <summary>
        /// Generates the GUID.
        /// </summary>
        /// <returns>The GUID.</returns>
        public string GenerateGUID()
        {
            // Guid.ToString() uses the "D" format: 36 characters, with hyphens.
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Returns null unless the Authorization header exists and its parameter is non-blank;
        /// otherwise it returns the raw token.
        /// </summary>
        public string TryGetTokenFromHeader()
        {
            if (DefaultRequestHeaders != null && DefaultRequestHeaders.Authorization != null && DefaultRequestHeaders.Authorization.Parameter != null)
            {
                var token = DefaultRequestHeaders.Authorization.Parameter;
                if (string.IsNullOrWhiteSpace(token))
                {
                    return null;
                }

                return token;
            }

            return null;
        }

        private string StripURLForLogging(Uri uri)
        {
            // Masks each run of 2 to 10 digits in the path only, so the query string is dropped.
            // For example, /api/v1/candidates/12345/jobs becomes /api/v1/candidates/{number}/jobs,
            // the single digit in "v1" stays, and an 11-digit run becomes {number} followed by its
            // last digit.
            return Regex.Replace(uri.AbsolutePath, @"\d{2,10}", m => "{number}");
        }
    }
}
