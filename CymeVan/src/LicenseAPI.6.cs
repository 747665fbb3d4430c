/*
 * Wraps a sales service's lead API for the current installation, keyed by the hardware ID of the
 * license TrialMaker has retrieved. GetLeadIdByHardwareId searches leads by that ID and returns
 * the first match's id. CreateLeads and UpdateCreatedLeads call it first: CreateLeads posts a new
 * lead only when none is found, and UpdateCreatedLeads changes the country only when one is. All
 * three share the class's client, clear its default headers before each call, and block on async
 * calls through .Result. Outcomes come back as message strings or null rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using WK.Libraries.TrialMakerNS;
using WK.Libraries.TrialMakerNS.Models;

namespace CymeVan
{
    public partial class LicenseAPI
    {
        /// <summary>
        /// Returns the id of the first lead the search finds for this installation. It returns null
        /// when there is no match, when the status is not a success, or when anything throws; the
        /// latter two are logged.
        /// </summary>
        public string GetLeadIdByHardwareId()
        {
            try
            {
                // Retrieve the license information
                var NewLicense = TrialMaker.RetrievedLicense;

                // Concatenate device information into a single string
                var Installlation = string.Join(", ", NewLicense.DeviceInfo.HardwareID);

                // URL-encode the hardware ID string
                string encodedInstallation = Uri.EscapeDataString(Installlation);

                // Construct the API URL
                string url = $"https://sales.example/sales/api/leads/search/{encodedInstallation}";

                var request = new HttpRequestMessage(HttpMethod.Get, url);
                // Clearing drops the Bearer and authtoken defaults left by CreateLeads or
                // UpdateCreatedLeads, so this request carries only the header added on the message
                // itself.
                client.DefaultRequestHeaders.Clear();
                request.Headers.Add("authtoken", "YOUR_API_AUTH_TOKEN"); // Add auth header here

                // Send the GET request synchronously using .Result
                var response = client.SendAsync(request).Result;

                // Check for success
                if (response.IsSuccessStatusCode)
                {
                    string responseBody = response.Content.ReadAsStringAsync().Result;
                    var responseData = JsonConvert.DeserializeObject<dynamic>(responseBody);

                    // Check if the response holds at least one lead
                    if (responseData != null && responseData.Count > 0)
                    {
                        // Only the first element is used when several leads match; its id becomes
                        // the string the callers test for null or empty.
                        return responseData[0]?.id; // Accesses the 'id' of the first lead
                    }
                }
                else
                {
                    _activityLogger.LogActivity($"Failed to retrieve lead by name: {Installlation}. Error: {response.StatusCode} - {response.ReasonPhrase}", FormName, LogUserId);
                }
            }
            catch (Exception ex)
            {
                _activityLogger.LogActivity("Exception during lead retrieval: " + ex.Message, FormName, LogUserId);
            }
            // Reached on no match, on a failed status and after a caught exception alike, so
            // callers cannot tell these cases apart.
            return null;
        }

        /// <summary>
        /// Creates a lead from the given fields unless one already exists for this hardware ID,
        /// returning a message string in every case.
        /// </summary>
        public string CreateLeads(string status, string source, string name, string assigned, string Address, string City, string State, string Country, string description, string LeadCategory)
        {
            try
            {
                // The lookup must run before the headers below are set, because it clears the
                // client's default headers itself.
                string LeadId = GetLeadIdByHardwareId();
                if (!String.IsNullOrEmpty(LeadId))
                {
                   // A found lead stops here, so no POST is sent.
                   return "Lead already exist";
                }


                // Create form content with each parameter
                var formData = new Dictionary<string, string>
                {
                    { "status", status },
                    { "source", source },
                    { "name", name },
                    { "assigned", assigned },
                    { "address", Address },
                    { "city", City },
                    { "state", State },
                    { "country", Country },
                    { "description", description },
                    { "leadcategory", LeadCategory }
                };
                // The keys are the lowercase field names sent in the form body.
                var content = new FormUrlEncodedContent(formData);

                // Set the content type for form-urlencoded
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");


                string url = @"https://sales.example/sales/api/leads";

                // Clear headers and authenticate
                client.DefaultRequestHeaders.Clear();

                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
                 "Bearer", "YOUR_API_AUTH_TOKEN");

                client.DefaultRequestHeaders.Add("authtoken", "YOUR_API_AUTH_TOKEN"); // Add auth header here


                try
                {
                    // Make the POST request
                    var response = client.PostAsync(url, content).Result;

                    // Read the response content
                    string responseBody = response.Content.ReadAsStringAsync().Result;

                    if (response.IsSuccessStatusCode)
                    {
                        // Deserialize the response manually
                        var result = JsonConvert.DeserializeObject<dynamic>(responseBody);

                        // A JSON boolean true converts to "True", so it matches the check below; a
                        // missing status falls back to "false", which never does.
                        string addedStatus = result?.status ?? "false";
                        string message = result?.message ?? "No message provided.";



                        // Check whether the API reports a duplicate lead
                        int isDuplicate = result?.duplicate ?? 0;

                        // The duplicate flag is checked before status, so a duplicate report wins
                        // even when status is true.
                        if (isDuplicate == 1)
                        {
                            return $"New Installation Leads already exists.....";
                        }


                        if (addedStatus == "True")
                        {
                            // Log the creation action
                            _activityLogger.LogActivity($"New Installation Lead Generate: {JsonConvert.SerializeObject(formData)}", FormName, LogUserId);
                            // The status argument is appended with no separator, so status "New"
                            // gives "New Installation Lead generate successfully.....New". Only
                            // this path is logged.
                            return $"New Installation Lead generate successfully....." + status;
                           
                        }
                        else
                        {
                            return $"Unexpected error: {message}";
                        }
                    }
                    else
                    {
                        return $"Error generating New installation lead: {response.StatusCode} - {response.ReasonPhrase}";
                    }
                }
                catch (Exception ex)
                {
                    // Same text as the outer handler, which covers failures before the request,
                    // such as building the form content.
                    return "Exception during new installation lead creation: " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                // General exception handling
                return "Exception during new installation lead creation: " + ex.Message;
            }
        }

        /// <summary>
        /// Sets only the country of the lead found for this hardware ID, through a JSON PUT to that
        /// lead's URL.
        /// </summary>
        public string UpdateCreatedLeads(string Country)
        {
            string LeadId = GetLeadIdByHardwareId();
            // Returns before any header change or request when no lead matches.
            if (string.IsNullOrEmpty(LeadId))
            {
                return "Lead Not Found";
            }

            string url = @"https://sales.example/sales/api/leads/" + LeadId;

            // Create a dictionary to hold the data you want to send in the body
            var data = new Dictionary<string, string>
            {
                { "country", Country }
            };

            // Serialize the dictionary to JSON
            string jsonData = JsonConvert.SerializeObject(data);

            // Set the content type
            var content = new StringContent(jsonData, Encoding.UTF8, "application/json");

            // Set the authorization header
            client.DefaultRequestHeaders.Clear();
            // Set after the lookup, since the lookup clears the default headers.
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
                "Bearer", "YOUR_API_AUTH_TOKEN");

            client.DefaultRequestHeaders.Add("authtoken", "YOUR_API_AUTH_TOKEN"); // Add auth header here

            try
            {

                // Send the PUT request synchronously
                var response = client.PutAsync(url, content).Result;

                // Read response content
                string responseBody = response.Content.ReadAsStringAsync().Result;
                // The raw body goes to the console before parsing, whatever the status code.
                Console.WriteLine("Response Body: " + responseBody);

                if (response.IsSuccessStatusCode)
                {
                    // Deserialize the response manually
                    var result = JsonConvert.DeserializeObject<dynamic>(responseBody);

                    string addedStatus = result?.status ?? "false";
                    string message = result?.message ?? "No message provided.";


                    // Same exact "True" check as in CreateLeads; unlike there, no duplicate flag
                    // is read and nothing is logged.
                    if (addedStatus == "True")
                    {
                        return "Trial Lead updated successfully!";
                    }
                    else
                    {
                        return "Error while updating lead: " + message;
                    }
                }
                else
                {
                    return $"Error updating lead: {response.StatusCode} - {response.ReasonPhrase}";
                }
            }
            catch (Exception ex)
            {
                // Covers send, read and parse failures; the lookup above handles its own
                // exceptions.
                return "Exception while updating lead: " + ex.Message;
            }
        }

    }
}
