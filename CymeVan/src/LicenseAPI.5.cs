/*
 * Talks to a remote license service and a CRM lead search over the shared HTTP client field
 * `client`, turning each reply into a simple value for the caller. Verification posts form-encoded
 * fields and maps the service's response code to a bool. Deactivation posts JSON that includes
 * hardware IDs from TrialMaker's retrieved license and returns a status sentence. The details
 * lookup returns the key's validity number, and the lead search returns the first matching id.
 * Every method catches exceptions and returns false, 0, a message or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CymeVan;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WK.Libraries.TrialMakerNS;
using WK.Libraries.TrialMakerNS.Models;


namespace CymeVan
{
    public partial class LicenseAPI
    {
        /// <summary>
        /// Blocks on the POST until the reply arrives, then returns true for service codes 900, 200
        /// and 201, and false for any other code, a non-success HTTP status or an exception.
        /// </summary>
        public bool VerifyReservedLicenseKey(string apiKey, string licenseKey, string identifier, string email)
        {
            var values = new Dictionary<string, string>
            {
                { "api_key", apiKey },
                { "license_key", licenseKey },
                { "identifier", identifier },
                { "email", email }
            };

            var content = new FormUrlEncodedContent(values);

            try
            {
                var response = client.PostAsync("https://license.vendor.example/api/v1/verify", content).Result;
                var responseString = response.Content.ReadAsStringAsync().Result;

                if (response.IsSuccessStatusCode)
                {
                    var responseObject = JsonConvert.DeserializeObject<dynamic>(responseString);
                    // The null-conditional chain falls back to 0 when the body has no response or
                    // code; 0 matches no branch below, so such a reply yields false.
                    int responseCode = responseObject?.response?.code ?? 0;
                    string responseMessage = responseObject?.response?.message ?? "No message provided.";

                    // For example, a body of {"response":{"code":900}} returns true at once, while
                    // code 404 in the body reaches the final else and returns false.
                    if (responseCode == 900)
                    {
                        return true;
                    }
                    else if (responseCode == 201)
                    {
                        MessageBox.Show("Your Trial License is pending. Please contact Vendor Pvt. Ltd.\n\n" +
                                        "Email: sales@vendor.example\n" +
                                        "Website: https://www.vendor.example/",
                                        "Pending Trial License",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);

                      // MessageBox.Show blocks until the user presses OK, so cleanup and the exit
                      // request happen only after the notice is dismissed; the method still
                      // returns true to its caller.
                      DisposeResources();
                        Application.Exit();
                        return true;
                    }

                    else if (responseCode == 200)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    string errorResponse = $"Error verifying license key: {response.StatusCode} - {response.ReasonPhrase}";
                    return false;
                }
            }
            catch (Exception ex)
            {
                string errorMessage = "Exception during license key verification: " + ex.Message;
                return false;
            }
        }

        public async Task<string> DeActivateLicenseKey(string apiKey, string[] licenseKeys, string identifier, string ownerEmail)
        {
            try
            {
                // Unlike the other calls here, the host comes from the apiUrl field rather than a
                // fixed address.
                var url = apiUrl + "/api/v1/deactivate";

                // If no license has been retrieved and RetrievedLicense is null, reading
                // HardwareIDs throws and the catch below returns the exception text.
                License lic = TrialMaker.RetrievedLicense;
                // The anonymous type's property names become the JSON keys exactly as written, so
                // the payload carries apiKey, HardwareId, licenseKeys, identifier and ownerEmail.
                var payload = new
                {
                    apiKey = apiKey,
                    HardwareId = lic.HardwareIDs,
                    licenseKeys = licenseKeys,
                    identifier = identifier,
                    ownerEmail = ownerEmail,
                };
                var json = JsonConvert.SerializeObject(payload);
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(url, content);
                // A non-success status does not end the method; the body is still parsed below and
                // its code decides the result.
                if (!response.IsSuccessStatusCode)
                {
                    var responseContent = await response.Content.ReadAsStringAsync();
                }

                var responseData = await response.Content.ReadAsStringAsync();
                var result = JsonConvert.DeserializeObject<dynamic>(responseData);
                var responseObject = result?.response;
                // A missing code makes this assignment from a null dynamic throw, which the catch
                // turns into an exception message.
                int code = responseObject?.code;
                string message = responseObject?.message ?? "No message provided.";

                // Only code 200 counts as success, and only then is the deactivation logged with
                // the identifier.
                if (code == 200)
                {
                    _activityLogger.LogActivity("Deactive License Key :- " + identifier, FormName, LogUserId);
                    return "License key deactivated successfully."; // Success message
                }
                else
                {
                    return "Activation failed: " + message; // Failure message
                }
            }
            catch (Exception ex)
            {
                return "Exception during license key deactivation: " + ex.Message; // Exception message
            }
        }

        /// <summary>
        /// Returns 0 on a non-success status, because EnsureSuccessStatusCode throws into the
        /// catch, on any other exception, and when the reply lacks validity, so callers cannot tell
        /// a real 0 from a failure.
        /// </summary>
        public int RetrieveLicenseKeysDetails(string apiKey, string licenseKey, string identifier)
        {
            try
            {
                var values = new
                {
                    api_key = apiKey,
                    license_key = licenseKey,
                    identifier = identifier,
                };

                // Serialize the payload into JSON
                var json = JsonConvert.SerializeObject(values);
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var response = client.PostAsync("https://license.vendor.example/api/v1/get-license-key-details", content).Result;
                response.EnsureSuccessStatusCode(); // Ensure we get a success response

                // Read and parse the response
                var responseString = response.Content.ReadAsStringAsync().Result;

                // Parse the JSON response
                var licenseKeyDetails = JsonConvert.DeserializeObject<LicenseKeyResponse>(responseString);


                // For example, {"response":{"licenseKey":{"validity":30}}} yields 30, while
                // {"response":{}} yields 0.
                return licenseKeyDetails?.response?.licenseKey?.validity ?? 0;
            }

            catch (Exception ex)
            {
                Console.WriteLine("Error fetching license keys: " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns the id of the first lead the CRM search returns for the name, or null, logging
        /// HTTP failures and exceptions through _activityLogger.
        /// </summary>
        private string GetLeadIdByName(string name)
        {
            try
            {
                // Encode the name for URL
                string encodedName = Uri.EscapeDataString(name);
                // EscapeDataString keeps the whole name in one path segment, so "A B/C" becomes
                // "A%20B%2FC".
                string requestUrl = $"https://crm.vendor.example/sales/api/leads/search/{encodedName}";

                // Create the request
                var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
                // Clearing the default headers changes the shared client, so later requests from
                // the other methods are sent without them too.
                client.DefaultRequestHeaders.Clear();
                // Add the authorization token directly to the request
                request.Headers.Add("authtoken", "YOUR_AUTH_TOKEN");

                // The auth token travels on this request only, not in the client defaults.
                var response = client.SendAsync(request).Result;

                // Check if the response is successful
                if (response.IsSuccessStatusCode)
                {
                    // Parse the response content
                    var responseString = response.Content.ReadAsStringAsync().Result;
                    // Parse the response into a dynamic object
                    var responseObject = JsonConvert.DeserializeObject<dynamic>(responseString); // Use JsonConvert.DeserializeObject

                    // Check if any leads were found
                    if (responseObject != null && responseObject.Count > 0)
                    {
                        // Return the first lead's ID
                        return responseObject[0]?.id;
                    }
                }
                else
                {
                    _activityLogger.LogActivity($"Failed to retrieve lead by name: {name}. Error: {response.StatusCode} - {response.ReasonPhrase}", FormName, LogUserId);
                }
            }
            catch (Exception ex)
            {
                _activityLogger.LogActivity("Exception during lead retrieval: " + ex.Message, FormName, LogUserId);
            }
            return null; // Return null if no lead was found
        }
    }
}
