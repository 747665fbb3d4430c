/*
 * Syncs lead and customer records with a remote sales service over HTTP, using the shared client
 * and activity logger. The two lead methods first resolve a lead id, by name and then by hardware
 * id. They then PUT the same twelve fields as JSON and report the outcome as a user-facing string.
 * Customer creation searches for the company name first and POSTs a form-encoded record only if no
 * match is found. Every request clears and re-adds its auth headers on the client before sending,
 * because default headers apply to every later call made through it.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Management;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using Newtonsoft.Json; //Nuget

namespace CymeVan
{
    public partial class LicenseAPI
    {
        /// <summary>
        /// Returns a status message rather than throwing: "Lead Not Found", a success text, or an
        /// error text built from the server's message, the HTTP status or an exception message.
        /// </summary>
        public string UpdateTrialLeads(string status, string source, string name, string assigned, string Email, string Phone, string InstituteName, string Address1, string Country, string State, string City, string description)
        {
            string leadId = GetLeadIdByName(name);
            // Only a null result from the name lookup triggers the hardware-id fallback; a
            // fallback result that is null or empty ends the update before any request is sent.
            if (leadId == null)
            {
                leadId = GetLeadIdByHardwareId();
                if (string.IsNullOrEmpty(leadId))
                {
                    return "Lead Not Found";
                }
            }


            // API to update lead
            var leadData = new Dictionary<string, string>
            {
                {"source", source},
                {"status", status},
                {"name", name},
                {"assigned", assigned},
                {"email", Email  },
                {"phonenumber", Phone },
                {"company", InstituteName },
                {"address", Address1 },
                {"city", City },
                {"state", State },
                {"country", Country },
                {"description", description}
            };

            // The dictionary becomes a flat JSON object keyed by the server's field names, such as
            // "phonenumber" and "company"; any null argument is sent as a JSON null.
            string json = JsonConvert.SerializeObject(leadData);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            // The resolved id is appended as the last path segment, so one lead is addressed per
            // call.
            string endpoint = "https://sales.crm-portal.example/sales/api/leads/" + leadId;
            // Headers are cleared before being set, so repeated calls do not stack duplicate
            // "authtoken" values on the shared client.
            client.DefaultRequestHeaders.Clear();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "YOUR_API_TOKEN");
            client.DefaultRequestHeaders.Add("authtoken", "YOUR_API_TOKEN");
            try
            {
                // Make the PUT request to update the lead
                var response = client.PutAsync(endpoint, content).Result;
                // The body is read and written to the console before the status is checked, so
                // error responses are printed too.
                var responseBody = response.Content.ReadAsStringAsync().Result;
                Console.WriteLine($"Response Body: {responseBody}");
                if (response.IsSuccessStatusCode)
                {
                    dynamic responseJson = JsonConvert.DeserializeObject(responseBody);
                    // A missing body or missing status falls back to "false". Only a status that
                    // converts to exactly "True" counts as success, so a server reply of
                    // {"status":false,"message":"x"} returns "Error while updating lead: x".
                    string status1 = responseJson?.status ?? "false";
                    string message = responseJson?.message ?? "No message provided.";
                    if (status1 == "True")
                    {
                        // Logging happens only after the server confirms success, and it records
                        // the full field set that was sent.
                        _activityLogger.LogActivity("Lead Updated: " + JsonConvert.SerializeObject(leadData), FormName, LogUserId);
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
                // Network failures, timeouts and malformed JSON all end here, because the blocking
                // .Result calls and the parsing sit inside the try block.
                return "Exception while updating lead: " + ex.Message;
            }
        }

        /// <summary>
        /// Follows the same lookup, PUT and response rules as the trial update; only the success
        /// message differs.
        /// </summary>
        public string UpdateLicenseLeads(string status, string source, string name, string assigned, string Email, string Phone, string InstituteName, string Address1, string Country, string State, string City, string description)
        {
            // A null name match falls back to the hardware id. An empty fallback result returns
            // "Lead Not Found" without any request.
            string leadId = GetLeadIdByName(name);
            if (leadId == null)
            {
                leadId = GetLeadIdByHardwareId();
                if (string.IsNullOrEmpty(leadId))
                {
                    return "Lead Not Found";
                }
            }


            // API to update lead
            var leadData = new Dictionary<string, string>
            {
                {"source", source},
                {"status", status},
                {"name", name},
                {"assigned", assigned},
                {"email", Email  },
                {"phonenumber", Phone },
                {"company", InstituteName },
                {"address", Address1 },
                {"city", City },
                {"state", State },
                {"country", Country },
                {"description", description}
            };

            string json = JsonConvert.SerializeObject(leadData);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            string endpoint = "https://sales.crm-portal.example/sales/api/leads/" + leadId;
            client.DefaultRequestHeaders.Clear();
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "YOUR_API_TOKEN");
            client.DefaultRequestHeaders.Add("authtoken", "YOUR_API_TOKEN");
            try
            {
                // Make the PUT request to update the lead
                var response = client.PutAsync(endpoint, content).Result;
                var responseBody = response.Content.ReadAsStringAsync().Result;
                Console.WriteLine($"Response Body: {responseBody}");
                if (response.IsSuccessStatusCode)
                {
                    dynamic responseJson = JsonConvert.DeserializeObject(responseBody);
                    // Success requires the status to convert to the exact string "True"; a missing
                    // status counts as "false".
                    string status1 = responseJson?.status ?? "false";
                    string message = responseJson?.message ?? "No message provided.";
                    if (status1 == "True")
                    {
                        _activityLogger.LogActivity("Lead Updated: " + JsonConvert.SerializeObject(leadData), FormName, LogUserId);
                        return "License Lead updated successfully!";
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
                return "Exception while updating lead: " + ex.Message;
            }
        }

        /// <summary>
        /// Runs two steps in order: a search by company name, then creation. Any failure in the
        /// search stops the method before anything is posted.
        /// </summary>
        public string CreateCoustomers(string company, string phonenumber, string address, string city, string state, string country) //Function to create a new customer.
        {
            var data = new Dictionary<string, string> //A dictionary object (data) that holds the customer details:
            {
                { "company", company },
                { "phonenumber", phonenumber },
                { "address", address },
                { "city", city },
                { "state", state },
                { "country", country }
            };
            // The form body is built once from the arguments and reused by the POST, after the
            // search has passed.
            var content = new FormUrlEncodedContent(data);// Used to encapsulate the form-encoded data.

            try
            {
                try
                {
                    // The company name is escaped because it becomes a path segment, so "A/B Ltd"
                    // is sent as "A%2FB%20Ltd".
                    string encodedCompany = Uri.EscapeDataString(company);
                    string searchEndpoint = $"https://sales.crm-portal.example/sales/api/customers/search/{encodedCompany}";


                    client.DefaultRequestHeaders.Clear();
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "YOUR_API_TOKEN");
                    client.DefaultRequestHeaders.Add("authtoken", "YOUR_API_TOKEN");
                    // Check if a customer with the same company name already exists.
                    var searchResponse = client.GetAsync(searchEndpoint).Result;
                    // Any non-success search status returns an error, so creation only goes ahead
                    // when the search call itself succeeds.
                    if (searchResponse.IsSuccessStatusCode)
                    {
                        var searchResponseBody = searchResponse.Content.ReadAsStringAsync().Result;
                        // Expects a JSON array of customer objects. A body that does not parse as
                        // an array throws and is reported through the catch below as "Error: ..."
                        // with the exception message.
                        var customers = JsonConvert.DeserializeObject<List<dynamic>>(searchResponseBody);
                        foreach (var customer in customers)
                        {
                            // Compares each result's company field with the given name; the first
                            // match returns the duplicate message and nothing is posted.
                            if (customer.company == company)
                            {
                                return "Duplicate customer: A customer with this company name already exists.";
                            }
                        }
                    }
                    else
                    {
                        return $"Error: {searchResponse.StatusCode} - {searchResponse.ReasonPhrase}";
                    }
                }

                catch (Exception ex)
                {
                    return "Error: " + ex.Message;
                }




                //Proceeding with Customer Creation

                try
                {
                    // Headers are reset again so the POST carries exactly one set of credentials.
                    client.DefaultRequestHeaders.Clear();
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "YOUR_API_TOKEN");
                    client.DefaultRequestHeaders.Add("authtoken", "YOUR_API_TOKEN");
                    var response = client.PostAsync("https://sales.crm-portal.example/sales/api/customers", content).Result;
                    var responseBody = response.Content.ReadAsStringAsync().Result;

                    if (response.IsSuccessStatusCode)
                    {
                        dynamic responseJson = JsonConvert.DeserializeObject(responseBody);
                        // Here the status is read as a boolean, not compared as a string; a
                        // missing status counts as false and is reported as an unexpected error.
                        bool status = responseJson?.status ?? false;
                        string message = responseJson?.message ?? "No message provided.";
                        if (status)
                        {
                            // Only a confirmed creation is logged, together with the submitted
                            // fields.
                            _activityLogger.LogActivity("Customer generate: " + JsonConvert.SerializeObject(data), FormName, LogUserId);
                            return "Customer generate successfully....." + message;
                        }
                        else
                        {
                            return "Unexpected error: " + message;
                        }
                    }
                    else
                    {
                        return $"Error generating customer: {response.StatusCode} - {response.ReasonPhrase}";
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures in the POST or in parsing its response; the search failures
                    // are reported by the earlier catch with the same "Error: " prefix.
                    return "Error: " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                return "Exception during customer creation: " + ex.Message;
            }
        }
    }
}
