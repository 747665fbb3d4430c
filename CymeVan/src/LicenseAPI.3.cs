/*
 * These methods send form-encoded license data to a license server over the class's shared
 * `client` and turn each reply into a single string for the caller. Each method builds a key-value
 * dictionary, posts it, reads the JSON body on a success status, and branches on the numeric
 * `response.code` field. Code 950 counts as success and is recorded through `_activityLogger`. A
 * failed status is checked for a duplicate request, and any exception is logged through `LogError`
 * and returned as text, so callers read the outcome from the returned string.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace CymeVan
{
    public partial class LicenseAPI
    {
        /// <summary>
        /// Posts the full license record plus the owner's contact and address fields to the update
        /// endpoint. The result is one of four message kinds: success, unexpected code, duplicate,
        /// or HTTP error.
        /// </summary>
        public async Task<string> UpdateandActiveRequestLicense(string apiKey, string licenseKeys, string productId, string ownerName, string ownerEmail, string activationLimit, string validity, string status, string createdAt, string identifier, string hardwareIDs, string First_Name, string Last_Name, string Institute_Name, string Address_1, string Address_2, string Country, string State, string City, string Email, string Phone, string Mobile_No, string Pincode)
        {

            // The keys are the form field names the server reads, so renaming one changes what the
            // server receives even though the C# compiles the same. `identifier` is not sent here.
            var values = new Dictionary<string, string>
             {
                 { "api_key", apiKey },
                 { "HardwareID", hardwareIDs },
                 { "license_key", licenseKeys },
                 { "product_id", productId },
                 { "owner_name", ownerName },
                 { "owner_email", ownerEmail },
                 { "activation_limit", activationLimit },
                 { "validity", validity },
                 { "status", status },
                 { "created_at", createdAt },

                 { "First_Name", First_Name },
                 { "Last_Name", Last_Name},
                 { "Institute_Name", Institute_Name},
                 { "Address_1", Address_1 },
                 { "Address_2", Address_2},
                 { "Country", Country},
                 { "State", State },
                 { "City", City},
                 { "Pincode", Pincode},
                 { "Email", Email},
                 { "Phone", Phone },
                 { "Mobile_No", Mobile_No}
            };

            // Each pair is URL-encoded into an application/x-www-form-urlencoded body.
            var content = new FormUrlEncodedContent(values);

            try
            {
                HttpResponseMessage response = await client.PostAsync("https://license-server.example/api/v1/update-license-key", content);

                // Only a 2xx status reaches the JSON parsing. Other statuses fall through to the
                // duplicate check and then to the generic error return below.
                if (response.IsSuccessStatusCode)
                {
                    string responseBody = await response.Content.ReadAsStringAsync();
                    dynamic responseObject = JsonConvert.DeserializeObject(responseBody);
                    int code = responseObject?.response?.code; // Use null conditional operator to avoid null reference
                    // `message` is used only in the default branch, to explain an unexpected code.
                    string message = responseObject?.response?.message ?? "No message provided."; // Provide default message if null


                    string[] licenseKeys1 = { licenseKeys };

                    // Only 950 is treated as success. Any other code, such as 400, returns
                    // "Unexpected error update license request: " followed by the server message
                    // or the fallback text.
                    switch (code)
                    {

                        case 950:
                            _activityLogger.LogActivity("License Request Sent :- " + values?.ToString(), FormName, LogUserId);
                            return "License request sent successfully.....";
                        default:
                            return "Unexpected error update license request: " + message;
                    }

                }
                else
                {
                    // Handle non-successful response by reading content to check for duplicate request
                    string responseBody = await response.Content.ReadAsStringAsync();
                    // A request counts as a duplicate if the body contains the lowercase word
                    // "duplicate" or the status is 409 Conflict. For example, a 500 reply whose
                    // body says "duplicate entry" still returns the duplicate message.
                    if (responseBody.Contains("duplicate") || response.StatusCode == System.Net.HttpStatusCode.Conflict)
                    {
                        return "A License request has already been sent for this hardware ID.";
                    }
                }

                // Reached only for a non-2xx status that is not a duplicate. A 404 gives "Error
                // sending license request: NotFound Not Found".
                return "Error sending license request: " + response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // Get the current line number
                int lineNumber = GetCurrentLineNumber();

                // Only the exception message is passed on, together with the method name,
                // `FormName` and the line number.
                LogError(ex.Message, methodName, FormName, lineNumber);

                // Exceptions from the POST, the body read or the JSON handling all end here as a
                // returned string rather than a thrown error.
                return "Exception during license key creation: " + ex.Message;
            }
        }

        /// <summary>
        /// Looks up an existing license and returns its `id` from the reply. On failure it returns
        /// an error message in the same string slot, so callers must tell an id from message text
        /// by its content.
        /// </summary>
        public async Task<string> GetRequestLicense(string apiKey, string licenseKeys, string productId, string ownerName, string ownerEmail, string activationLimit, string validity, string status, string createdAt, string identifier, string hardwareIDs, string First_Name, string Last_Name, string Institute_Name, string Address_1, string Address_2, string Country, string State, string City, string Email, string Phone, string Mobile_No, string Pincode)
        {

            // Only three fields are posted, and the `Email` argument is sent as `identifier`.
            var values = new Dictionary<string, string>
            {
                { "api_key", apiKey },
                { "license_key", licenseKeys },
                { "identifier", Email },

            };

            var content = new FormUrlEncodedContent(values);

            try
            {
                HttpResponseMessage response = await client.PostAsync("https://license-server.example/api/v1/get-license-key-details", content);

                if (response.IsSuccessStatusCode)
                {
                    string responseBody = await response.Content.ReadAsStringAsync();
                    dynamic responseObject = JsonConvert.DeserializeObject(responseBody);
                    int code = responseObject?.response?.code; // Use null conditional operator to avoid null reference
                    string message = responseObject?.response?.message ?? "No message provided."; // Provide default message if null
                    // The id is read from `response.licenseKey.id`. It stays null if any part of
                    // that path is missing, because each step uses the null-conditional operator.
                    string id = responseObject?.response?.licenseKey?.id;

                    switch (code)
                    {

                        // With code 950 the id is returned even if it is null.
                        case 950:
                            _activityLogger.LogActivity("License Request Sent :- " + values?.ToString(), FormName, LogUserId);
                            return id;
                        default:
                            // With any other code a present id still wins. For example, code 400
                            // with id "17" returns "17", while code 400 with no id returns the
                            // unexpected-error message.
                            if (id != null)
                            {
                                return id;
                            }
                            return "Unexpected error update license request: " + message;
                    }

                }
                else
                {
                    // Handle non-successful response by reading content to check for duplicate request
                    string responseBody = await response.Content.ReadAsStringAsync();
                    // Uses the same duplicate test as the update path, so a lookup can also return
                    // the "already been sent" message.
                    if (responseBody.Contains("duplicate") || response.StatusCode == System.Net.HttpStatusCode.Conflict)
                    {
                        return "A License request has already been sent for this hardware ID.";
                    }
                }

                return "Error sending license request: " + response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // Get the current line number
                int lineNumber = GetCurrentLineNumber();

                LogError(ex.Message, methodName, FormName, lineNumber);

                return "Exception during license key creation: " + ex.Message;
            }
        }

        /// <summary>
        /// Works like the update request but also sends `licenseId` as the `id` field. After any
        /// 2xx reply it then activates the license key.
        /// </summary>
        public async Task<string> UpdateandActivePremiumLicense(string apiKey, string licenseKeys, string productId, string ownerName, string ownerEmail, string activationLimit, string validity, string status, string createdAt, string identifier, string hardwareIDs, string First_Name, string Last_Name, string Institute_Name, string Address_1, string Address_2, string Country, string State, string City, string Email, string Phone, string Mobile_No, string Pincode, string licenseId)
        {

            var values = new Dictionary<string, string>
             {
                 { "api_key", apiKey },
                 { "HardwareID", hardwareIDs },
                 { "id", licenseId },
                 { "license_key", licenseKeys },
                 { "product_id", productId },
                 { "owner_name", ownerName },
                 { "owner_email", ownerEmail },
                 { "activation_limit", activationLimit },
                 { "validity", validity },
                 { "status", status },
                 { "created_at", createdAt },

                 { "First_Name", First_Name },
                 { "Last_Name", Last_Name},
                 { "Institute_Name", Institute_Name},
                 { "Address_1", Address_1 },
                 { "Address_2", Address_2},
                 { "Country", Country},
                 { "State", State },
                 { "City", City},
                 { "Pincode", Pincode},
                 { "Email", Email},
                 { "Phone", Phone },
                 { "Mobile_No", Mobile_No}
            };

            var content = new FormUrlEncodedContent(values);

            try
            {
                HttpResponseMessage response = await client.PostAsync("https://license-server.example/api/v1/update-license-key", content);

                if (response.IsSuccessStatusCode)
                {
                    string responseBody = await response.Content.ReadAsStringAsync();
                    dynamic responseObject = JsonConvert.DeserializeObject(responseBody);
                    int code = responseObject?.response?.code; // Use null conditional operator to avoid null reference
                    string message = responseObject?.response?.message ?? "No message provided."; // Provide default message if null


                    string[] licenseKeys1 = { licenseKeys };
                    // Activation runs for every 2xx reply, before the code is checked. A reply
                    // with code 400 still triggers activation and then returns the
                    // unexpected-error message. `identifier` and `ownerEmail` are used only here,
                    // wrapped with the single key in an array.
                    string activationResult = await ActivateLicenseKey(apiKey, licenseKeys1, identifier, ownerEmail);

                    switch (code)
                    {

                        // The success text is the same as the plain update request's, so the
                        // returned string does not show the activation outcome.
                        case 950:
                            _activityLogger.LogActivity("License Request Sent :- " + values?.ToString(), FormName, LogUserId);
                            return "License request sent successfully.....";
                        default:
                            return "Unexpected error update license request: " + message;
                    }

                }
                else
                {
                    // Handle non-successful response by reading content to check for duplicate request
                    string responseBody = await response.Content.ReadAsStringAsync();
                    // A non-2xx reply skips activation entirely, whether or not it is a duplicate.
                    if (responseBody.Contains("duplicate") || response.StatusCode == System.Net.HttpStatusCode.Conflict)
                    {
                        return "A License request has already been sent for this hardware ID.";
                    }
                }

                return "Error sending license request: " + response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // Get the current line number
                int lineNumber = GetCurrentLineNumber();

                // Exceptions from `ActivateLicenseKey` are also caught here, because the call sits
                // inside this try block.
                LogError(ex.Message, methodName, FormName, lineNumber);

                return "Exception during license key creation: " + ex.Message;
            }
        }
    }
}
