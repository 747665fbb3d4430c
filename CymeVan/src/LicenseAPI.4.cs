/*
 * Three members of the partial LicenseAPI class send form or JSON requests to a remote licensing
 * service through the shared client field, and turn its JSON replies into a bool or a message
 * string. Each call blocks the calling thread on .Result until the reply arrives. When the reply
 * reports no duplicate, CreateReservedLicenseKey also gathers the trial license, SplashScreen
 * geolocation data and assembly version info and passes them to CreateLeads and UpdateCreatedLeads
 * before it picks its return message. Failures are caught and come back as false or as a message
 * rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using WK.Libraries.TrialMakerNS;

namespace CymeVan
{
    public partial class LicenseAPI
    {
        /// <summary>
        /// Returns true for a success HTTP status with any JSON code except 204. A 204 code, an
        /// HTTP error status or any exception gives false. For example, response.code 200 gives
        /// true, and a missing code reads as 0, which also gives true.
        /// </summary>
        public bool VerifyLicenseKeyIsBlocked(string apiKey, string licenseKey)
        {
            // Only the key pair comes from the caller; identifier and email are fixed values.
            var values = new Dictionary<string, string>
            {
                { "api_key", apiKey },
                { "license_key", licenseKey },
                {"identifier", "sales@vendor.example" },
                {"email", "sales@vendor.example" }

            };

            var content = new FormUrlEncodedContent(values);
            try
            {

                string url = "https://licensing.vendor.example/api/v1/verify";
                // Blocking on the post wraps network failures in an AggregateException, which the
                // catch turns into false.
                var response = client.PostAsync(url, content).Result;
                var responseString = response.Content.ReadAsStringAsync().Result;

                if (response.IsSuccessStatusCode)
                {
                    var jsonResponse = JsonConvert.DeserializeObject<dynamic>(responseString);
                    // The null-conditional and ?? turn a missing response object or code into 0,
                    // which the switch treats like any code other than 204.
                    int statusCode = jsonResponse.response?.code ?? 0;
                    string message = jsonResponse.response?.message ?? "No message provided.";

                    switch (statusCode)
                    {
                        case 204: 
                            return false;


                    }


                    return true;
                }
                else
                {
                    string errorMessage = $"Error verifying license key: {response.StatusCode} - {response.ReasonPhrase}";
                    // An HTTP-level failure reports not blocked, the same as a 204 code.
                    return false;
                }
            }
            catch (Exception ex)
            {
                string exceptionMessage = "Exception during license key verification: " + ex.Message;
                return false;
            }
        }


        /// <summary>
        /// Form-posts the keys as one JSON array string field, so keys A and B are sent as
        /// ["A","B"]. Possible messages are duplicate, success for code 900, an unexpected code, or
        /// an HTTP failure.
        /// </summary>
        public string CreateReservedLicenseKey(string apiKey, string[] licenseKeys, string productId, string activationLimit, string validity, string status)
        {
            var values = new Dictionary<string, string>
    {
        { "api_key", apiKey },
        { "license_keys", JsonConvert.SerializeObject(licenseKeys) }, // This will be an array of string, each being a valid license key
        { "product_id", productId },
        { "activation_limit", activationLimit },
        { "validity", validity },
        { "status", status }
    };
            var content = new FormUrlEncodedContent(values);

            try
            {
                string url = "https://licensing.vendor.example/api/v1/create-license-keys";
                var response = client.PostAsync(url, content).Result;
                var responseString = response.Content.ReadAsStringAsync().Result;


                if (response.IsSuccessStatusCode)
                {
                    var jsonResponse = JsonConvert.DeserializeObject<dynamic>(responseString);

                    int statusCode = jsonResponse.response?.code ?? 0;
                    string message = jsonResponse.response?.message ?? "No message provided.";
                    // duplicate defaults to 0 when it is absent, so a reply without the field
                    // takes the lead-creation path.
                    int duplicate = jsonResponse.response?.duplicate ?? 0;

                    // Lead creation runs before the return message is chosen, so it also runs for
                    // code 900 and for unexpected codes. The return value does not depend on its
                    // results.
                    if (duplicate == 0)
                    {



                        // Needs TrialMaker to hold a retrieved license with device info; several
                        // HardwareID entries are joined with ", ".
                        WK.Libraries.TrialMakerNS.Models.License license = TrialMaker.RetrievedLicense;
                        string product_id = "20";
                        string module_id = "17";
                        string hardware_id = string.Join(", ", license.DeviceInfo.HardwareID);
                        string srctype_id = "3";
                        string country = SplashScreen.GeoLocationData.Country;
                        // Only these two spellings are mapped to the numeric code; any other
                        // country value passes unchanged.
                        if(country=="IN" || country == "India")
                        {
                            //102 India
                            country= "102";
                        }
                        string state = SplashScreen.GeoLocationData.State;
                        string city = SplashScreen.GeoLocationData.City;
                        string location = SplashScreen.GeoLocationData.Location;
                        string crawler_count = "1";
                        // Local time, written day first with a 24-hour clock.
                        string post_date = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");

                        // Version info is read from the executing assembly's file, and placeholder
                        // text stands in for a missing name or version.
                        string applicationPath = Assembly.GetExecutingAssembly().Location;
                        FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(applicationPath);
                        string productName = fileVersionInfo.ProductName ?? "Unknown Product";
                        string productVersion = fileVersionInfo.ProductVersion ?? "Unknown Version";



                        // The lines are joined with CRLF, and the splash screen's info message
                        // comes last.
                        string misc_info = $"Product Name: {productName}\r\nProduct Version: {productVersion}\r\nDate: {post_date}\r\n{SplashScreen.infoMessage}";
                        string category_id = "25";





                        string creatresponse = CreateLeads(product_id, module_id, hardware_id, srctype_id,location,city,state,country, misc_info, category_id);
                        // Runs after CreateLeads and gets the possibly remapped country.
                        string response1 = UpdateCreatedLeads(country);
                    }







                    // duplicate is checked before the code, so duplicate 1 returns this message
                    // whatever the code is.
                    if ( duplicate == 1)
                    {

                        return "License request already exists.....";
                    }else if (statusCode == 900)
                    {
                        // Logs a copy of the form fields with api_key removed, which keeps the key
                        // out of the activity log and leaves values intact.
                        var loggedValues = new Dictionary<string, string>(values);
                        loggedValues.Remove("api_key");
                        _activityLogger.LogActivity("License Request Sent: " + JsonConvert.SerializeObject(loggedValues), FormName, LogUserId);





                        // The caller's status is appended directly after the dots.
                        return "License request sent successfully....." + status;

                    }
                    else
                    {

                        return $"Unexpected error: {message}";
                    }
                }
                else
                {

                    // On a non-success status, a body containing "duplicate" (case-sensitive) or a
                    // 409 Conflict counts as an existing request. Any other failure returns the
                    // status and reason phrase.
                    if (responseString.Contains("duplicate") || response.StatusCode == HttpStatusCode.Conflict)
                    {
                        return "A license request has already been sent for this hardware ID.";
                    }
                    string errorMessage = $"Error sending license request: {response.StatusCode} - {response.ReasonPhrase}";
                    return errorMessage;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the request, from JSON parsing, or from a null license or
                // geolocation object end here as a message.
                return "Exception during license key creation: " + ex.Message;
            }
        }
        /// <summary>
        /// Posts JSON to the activate endpoint under apiUrl. Only a response code of 200 counts as
        /// success.
        /// </summary>
        public string ActivateReservedLicenseKey(string apiKey, string[] licenseKeys, string identifier, string ownerEmail)
        {
            try
            {


                string url = $"{apiUrl}/api/v1/activate";
                WK.Libraries.TrialMakerNS.Models.License license = TrialMaker.RetrievedLicense;

                // license_keys carries the trial license's HardwareIDs. The caller's keys go under
                // a member named licenseKeys, taken from the variable name, and identifier is
                // named the same way.
                var requestObj = new
                {
                    api_key = apiKey,
                    license_keys = license.HardwareIDs,
                    licenseKeys,
                    identifier,
                    owner_email = ownerEmail
                };
                string jsonRequest = JsonConvert.SerializeObject(requestObj);
                var content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");
                var response = client.PostAsync(url, content).Result;

                if (response.IsSuccessStatusCode)
                {
                    string jsonResponse = response.Content.ReadAsStringAsync().Result;
                    dynamic data = JsonConvert.DeserializeObject(jsonResponse);
                    var responseDetails = data?.response;
                    int responseCode = responseDetails?.code;
                    string message = responseDetails?.message ?? "No message provided.";
                    string status = responseDetails?.status ?? "Unknown status";

                    // Any other code returns the service's message after "Activation failed:".
                    if (responseCode == 200)
                    {

                        return "License key activated successfully.";
                    }
                    else
                    {
                        return $"Activation failed: {message}";
                    }
                }
                else
                {
                    
                    string errorResponse = response.Content.ReadAsStringAsync().Result;
                    // The text holds only the HTTP status and reason phrase, e.g. "Activation
                    // failed: NotFound Not Found".
                    return $"Activation failed: {response.StatusCode} {response.ReasonPhrase}";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the request, the license lookup or reading the reply come back
                // as text rather than being thrown.
                return "Exception during license key activation: " + ex.Message;
            }
        }
       
    }
}
