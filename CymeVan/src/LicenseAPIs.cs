/*
 * Collects machine, network, user and license details and reports them, and sends license-related
 * form posts to the licensing server. FinalSendTelemetryData gathers values from helper methods,
 * the environment, the stored trial license and the login session, and puts a "not available" text
 * in place of each missing value. When the network is up it also adds a geolocation lookup through
 * GetGeoLocationData, then passes both a combined text block and the separate fields to
 * SendTelemetryData. The three async methods each build a form-encoded body, post it through the
 * class's client to one update endpoint, and turn every outcome, exceptions included, into a
 * message string. Accepted posts are recorded through the activity logger with FormName and
 * LogUserId.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Diagnostics.Eventing.Reader;
using System.Net.NetworkInformation;
using System.Management;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Policy;
using WK.Libraries.TrialMakerNS;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace CymeVan
{
    public partial class LicenseAPI
    {
        /// <summary>
        /// Looks up city, region, country and coordinates for an IP address and returns them as an
        /// anonymous object, so callers must read the members through dynamic. A non-success status
        /// makes EnsureSuccessStatusCode throw HttpRequestException, which is caught here and
        /// yields null. Other failures, such as a body that is not valid JSON, are not caught and
        /// reach the caller.
        /// </summary>
        private object GetGeoLocationData(string ipAddress)
        {
            string url = $"https://ipinfo.io/{ipAddress}/json";
            try
            {
                // A client is created and disposed on every call, separate from the class's client
                // field used by the posting methods.
                using (var httpClient = new HttpClient())
                {
                    // The request and the body read both block the calling thread until they
                    // finish.
                    var response = httpClient.GetAsync(url).GetAwaiter().GetResult();
                    response.EnsureSuccessStatusCode();
                    var responseBody = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    var geoLocationData = JObject.Parse(responseBody);

                    // A field missing from the JSON gives a null member rather than an exception,
                    // because the explicit string cast of an absent token yields null.
                    return new
                    {
                        City = (string)geoLocationData["city"],
                        Region = (string)geoLocationData["region"],
                        Country = (string)geoLocationData["country"],
                        Loc = (string)geoLocationData["loc"]
                    };
                }
            }
            catch (HttpRequestException ex)
            {
                Console.WriteLine("Request error: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Gathers the telemetry snapshot and sends it, returning SendTelemetryData's result, or
        /// false when any step throws. License, board and disk details are read first, then the
        /// network check decides whether the public IP and geolocation lookups run at all. Any
        /// exception, including one from a helper or from the geolocation parse, is logged with the
        /// method name, FormName and line number and becomes false, so callers never receive it.
        /// </summary>
        public bool FinalSendTelemetryData()
        {
            try
            {

                // If no license has been retrieved, reading HardwareIDs below throws and the
                // method returns false through the catch.
                var retrievedLicense = TrialMaker.RetrievedLicense;
                var _MotherBoardInfo = GetMotherBoardInfo();
                var _HDDInfo = GetHDDDetails();

                bool _Network = IsNetworkAvailable();

                string apiKey = "YOUR_API_KEY";
                string identifier = "text";
                string productId = "1";
                // Several hardware IDs become one comma-separated value; IDs A and B give "A, B".
                string hardwareID = string.Join(", ", retrievedLicense.HardwareIDs);
                string licenseKeys = retrievedLicense.LicenseKey;

                string productName = "Obvitra OMR System";

                string userIdentifier = "YOUR_USER_IDENTIFIER";
                string activationIdentifier = "YOUR_ACTIVATION_IDENTIFIER";
                string version = "1.0.1";

                // Each missing value is replaced by a readable text, so no field that is sent is
                // null.
                string _LoggedInUserName = Environment.UserName ?? "Logged-in User Name not available";
                string _LoggedInDomainName = Environment.UserDomainName ?? "Logged-in Domain Name not available";
                string _MachineName = Environment.MachineName ?? "Machine Name not available";
                string _OSVersion = Environment.OSVersion.ToString() ?? "OS Version not available";
                string _Architecture = Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit";
                string _Processor = GetProcessorInfo() ?? "Processor Info not available";
                string _LANIP_Address = GetLocalIPAddress() ?? "Local IP Address not available";
                string Network_Type = GetNetworkType() ?? "Network Type not available";
                string MAC_Address = GetMacAddress() ?? "MAC Address not available";

                // The board and disk objects may be null, so null-conditional access falls through
                // to the fallback text instead of throwing.
                string _MotherBoardManufacturer = _MotherBoardInfo?.Manufacturer ?? "MotherBoard Manufacturer not available";
                string _MotherBoardSerialNumber = _MotherBoardInfo?.SerialNumber ?? "MotherBoard Serial Number not available";
                string _MotherBoardName = _MotherBoardInfo?.Name ?? "MotherBoard Name not available";

                string _HDDModel = _HDDInfo?.Model ?? "HDD Model not available";
                string _HDDSerial_Number = _HDDInfo?.SerialNumber ?? "HDD Serial Number not available";
                string HDD_Size = _HDDInfo?.Size ?? "HDD Size not available";

                // Without a network the public IP is reported as Not Applicable and no lookup is
                // made.
                string _WANIP_Address = _Network ? (GetPublicIPAddress() ?? "Public IP Address not available") : "Not Applicable";

                // Three outcomes: with a network and a result, the four fields are formatted, e.g.
                // "City: X, Region: Y, Country: Z, Location: lat,long"; with a network but a null
                // result, the text says the data is not available; without a network, it is Not
                // Applicable.
                var locationInfo = _Network ? GetGeoLocationData(_WANIP_Address) : null;
                string _GeolocationInfo = locationInfo != null
                    ? $"City: {((dynamic)locationInfo).City}, Region: {((dynamic)locationInfo).Region}, Country: {((dynamic)locationInfo).Country}, Location: {((dynamic)locationInfo).Loc}"
                    : _Network ? "Geolocation data not available" : "Not Applicable";

                // Session values come from the Login class and fall back to text when null.
                string userName = Login.userid ?? "User Name not available";
                string InstName = Login.InstName ?? "Institute Name not available";
                string orgName = Login.OrgName ?? "Organization Name not available";


                // Builds one readable block with a label and value on each CRLF-separated line,
                // which is sent along with the same values as separate arguments.
                string combinedValues = $"API Key : {apiKey},\r\n" +
                                        $"HardwareID : {hardwareID},\r\n" +
                                        $"License Key : {licenseKeys},\r\n" +
                                        $"Product ID : {productId},\r\n" +
                                        $"Product Version : {version},\r\n" +
                                        $"User Identifier : {userIdentifier},\r\n" +
                                        $"Activation Identifier : {activationIdentifier},\r\n" +
                                        $"LoggedIn User Name : {_LoggedInUserName},\r\n" +
                                        $"LoggedIn Domain Name : {_LoggedInDomainName},\r\n" +
                                        $"Machine Name : {_MachineName},\r\n" +
                                        $"OS Version: {_OSVersion},\r\n" +
                                        $"Architecture : {_Architecture},\r\n" +
                                        $"Processor Info. : {_Processor},\r\n" +
                                        $"Local IP Address : {_LANIP_Address},\r\n" +
                                        $"Network Type : {Network_Type},\r\n" +
                                        $"Make Address : {MAC_Address},\r\n" +
                                        $"MotherBoard Manufacturer : {_MotherBoardManufacturer},\r\n" +
                                        $"MotherBoard Serial Number : {_MotherBoardSerialNumber},\r\n" +
                                        $"MotherBoard Name : {_MotherBoardName},\r\n" +
                                        $"HDD Model : {_HDDModel},\r\n" +
                                        $"HDD Serial Number : {_HDDSerial_Number},\r\n" +
                                        $"HDD Size : {HDD_Size},\r\n" +
                                        $"Public IP Address : {_WANIP_Address};\r\n" +
                                        $"Geolocation Info : {_GeolocationInfo},\r\n" +
                                        $"User Name : {userName},\r\n" +
                                        $"Institute Name : {InstName},\r\n" +
                                        $"Organization Name : {orgName}";

                // An exception thrown inside SendTelemetryData is also caught below and becomes
                // false.
                return SendTelemetryData(apiKey, identifier, combinedValues, productId, licenseKeys, productName, userIdentifier, activationIdentifier, version, _LoggedInUserName, _LoggedInDomainName, _MachineName, _OSVersion, _Architecture, _Processor, _LANIP_Address, Network_Type, MAC_Address, _MotherBoardManufacturer, _MotherBoardSerialNumber, _MotherBoardName, _HDDModel, _HDDSerial_Number, HDD_Size, _WANIP_Address, _GeolocationInfo, userName, InstName, orgName);            
            }
            catch (Exception ex)
            {
                // Records where the failure happened before false is returned.
                string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int line = GetCurrentLineNumber();
                LogError(ex.Message, method, FormName, line);
                return false;
            }
        }

        /// <summary>
        /// Posts the API key and the value passed as hardwareID under license_key with status
        /// reserved, and reports the outcome as text. A success status logs the activity and
        /// returns a fixed confirmation. Any other status returns its code and reason, e.g. "Error
        /// canceling license key: NotFound Not Found", and an exception returns its message.
        /// Request failures do not throw, so callers must inspect the returned string.
        /// </summary>
        public async Task<string> UpdateLicenseKey(string apiKey, string hardwareID)
        {
            var values = new Dictionary<string, string>
            {
                { "api_key", apiKey },
                { "license_key", hardwareID },
                { "status", "reserved" },
            };

            var content = new FormUrlEncodedContent(values);

            try
            {
                var response = await client.PostAsync("https://license.vendor.example/api/v1/update-license-key", content);

                if (response.IsSuccessStatusCode)
                {
                    var responseBody = await response.Content.ReadAsStringAsync();
                    _activityLogger.LogActivity("License Cancellation :- " + values, FormName, LogUserId);
                    return "License key canceled successfully: ";
                }
                else
                {
                    return "Error canceling license key: " + response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                return "Exception during license key cancellation: " + ex.Message;
            }
        }

        /// <summary>
        /// Sends a trial license request with owner, contact and address details as form fields and
        /// returns a message describing the outcome. Success needs both a success HTTP status and a
        /// response.code of 950 in the JSON body. A success status with any other code is reported
        /// as an unexpected error carrying the server's message. Failures are mapped to text
        /// instead of thrown, so the caller decides how to show them.
        /// </summary>
        public async Task<string> SendRequestTrialLicense(string apiKey,
                                                 string licenseKeys,
                                                 string productId,
                                                 string ownerName,
                                                 string ownerEmail,
                                                 string activationLimit,
                                                 string validity,
                                                 string status,
                                                 string createdAt,
                                                 string identifier,
                                                 string hardwareIDs,
                                                 string First_Name,
                                                 string Last_Name,
                                                 string Institute_Name,
                                                 string Address_1,
                                                 string Address_2,
                                                 string Country,
                                                 string State,
                                                 string City,
                                                 string Email,
                                                 string Phone,
                                                 string Mobile_No,
                                                 string Pincode)
        {
            // Keys become the form field names exactly as spelled and cased here, with mixed
            // naming styles between the first ten and the rest.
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
            { "Last_Name", Last_Name },
            { "Institute_Name", Institute_Name },
            { "Address_1", Address_1 },
            { "Address_2", Address_2 },
            { "Country", Country },
            { "State", State },
            { "City", City },
            { "Pincode", Pincode },
            { "Email", Email },
            { "Phone", Phone },
            { "Mobile_No", Mobile_No }
        };

            var content = new FormUrlEncodedContent(values);

            try
            {
                // Uses the same endpoint as UpdateLicenseKey and SendRequestLicense, so the
                // requests differ only in their form fields.
                var response = await client.PostAsync("https://license.vendor.example/api/v1/update-license-key", content);

                if (response.IsSuccessStatusCode)
                {
                    var responseBody = await response.Content.ReadAsStringAsync();
                    dynamic responseObject = JsonConvert.DeserializeObject(responseBody);
                    // The body is read as {"response":{"code":950,"message":"..."}}, and the code
                    // picks the branch below.
                    int code = responseObject?.response?.code;
                    string message = responseObject?.response?.message;

                    // A missing message is replaced so the error text below is never built from
                    // null.
                    message = message ?? "No message provided.";

                    switch (code)
                    {
                        // 950 is the only code treated as success, and only then is the request
                        // logged as activity.
                        case 950:
                            _activityLogger.LogActivity("Trial License Request Sent :- " + values, FormName, LogUserId);
                            return "Trial License request sent successfully.....";
                        default:
                            return $"Unexpected error: {message}";
                    }
                }
                else
                {
                    var responseBody = await response.Content.ReadAsStringAsync();
                    // A failed request counts as a duplicate if the body contains the lowercase
                    // word duplicate (the match is case-sensitive) or the status is 409 Conflict.
                    // For example, a 400 with body "duplicate entry" gives the already-sent
                    // message, while "Duplicate entry" falls through to the generic error.
                    if (responseBody.Contains("duplicate") || response.StatusCode == System.Net.HttpStatusCode.Conflict)
                    {
                        return "A Trial license request has already been sent for this hardware ID.";
                    }
                    return "Error sending trial license request: " + response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and also returned as text, so the caller sees its
                // message.
                string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int line = GetCurrentLineNumber();
                LogError(ex.Message, method, FormName, line);
                return "Exception during license key creation: " + ex.Message;
            }
        }

        /// <summary>
        /// Sends a full license request with the same fields and handling as
        /// SendRequestTrialLicense, differing only in the logged activity text and the returned
        /// messages. A success status plus response.code 950 means the request was accepted. A
        /// failed status with a duplicate body or 409 means a request was already sent for this
        /// hardware ID.
        /// </summary>
        public async Task<string> SendRequestLicense(string apiKey,
                                                  string licenseKeys,
                                                  string productId,
                                                  string ownerName,
                                                  string ownerEmail,
                                                  string activationLimit,
                                                  string validity,
                                                  string status,
                                                  string createdAt,
                                                  string identifier,
                                                  string hardwareIDs,
                                                  string First_Name,
                                                  string Last_Name,
                                                  string Institute_Name,
                                                  string Address_1,
                                                  string Address_2,
                                                  string Country,
                                                  string State,
                                                  string City,
                                                  string Email,
                                                  string Phone,
                                                  string Mobile_No,
                                                  string Pincode)
        {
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
                { "Last_Name", Last_Name },
                { "Institute_Name", Institute_Name },
                { "Address_1", Address_1 },
                { "Address_2", Address_2 },
                { "Country", Country },
                { "State", State },
                { "City", City },
                { "Pincode", Pincode },
                { "Email", Email },
                { "Phone", Phone },
                { "Mobile_No", Mobile_No }
            };

            var content = new FormUrlEncodedContent(values);

            try
            {
                var response = await client.PostAsync("https://license.vendor.example/api/v1/update-license-key", content);

                if (response.IsSuccessStatusCode)
                {
                    var responseBody = await response.Content.ReadAsStringAsync();
                    dynamic responseObject = JsonConvert.DeserializeObject(responseBody);
                    // Same response shape as the trial request; code 950 selects the success
                    // branch below.
                    int code = responseObject?.response?.code;
                    string message = responseObject?.response?.message;

                    // Ensures the unexpected-error text always has a message to show.
                    message = message ?? "No message provided.";

                    switch (code)
                    {
                        case 950:
                            _activityLogger.LogActivity("License Request Sent :- " + values, FormName, LogUserId);
                            return "License request sent successfully.....";
                        default:
                            return $"Unexpected error update license request: {message}";
                    }
                }
                else
                {
                    var responseBody = await response.Content.ReadAsStringAsync();
                    // Duplicate detection matches the trial request: lowercase duplicate in the
                    // body, or 409 Conflict.
                    if (responseBody.Contains("duplicate") || response.StatusCode == System.Net.HttpStatusCode.Conflict)
                    {
                        return "A License request has already been sent for this hardware ID.";
                    }
                    return "Error sending license request: " + response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, and its message is returned to the caller as text.
                string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int line = GetCurrentLineNumber();
                LogError(ex.Message, method, FormName, line);
                return "Exception during license key creation: " + ex.Message;
            }
        }
    }
}
