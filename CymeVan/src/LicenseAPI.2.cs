/*
 * Talks to a remote licensing service and collects machine details for it.
 * CreateAndActivateLicenseKey posts a form to create keys and, only when that call succeeds, goes
 * on to ActivateLicenseKey, which reads a JSON reply from a nested response object holding code
 * and message. The CheckLicenseKeyVerified variants read the license held by
 * TrialMaker.RetrievedLicense, set the shared LicenseDetails and LicenseStatus values, read the
 * user email from settings.ini and pass it to verification calls. SendTelemetryData posts a flat
 * JSON record, and the private Get helpers each look up one machine property whose value lines up
 * with one of its parameters, returning a readable text or null when the lookup fails.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Management;
using WK.Libraries.TrialMakerNS;
using Newtonsoft.Json.Linq;
using static CymeVan.SplashScreen;
using WK.Libraries.TrialMakerNS.Models;


namespace CymeVan
{
    public partial class LicenseAPI
    {
        /// <summary>
        /// Creates keys with a form-encoded POST and, on a 2xx reply, activates the same keys,
        /// returning one combined text. Failures also come back as text, so callers must inspect
        /// the string rather than catch exceptions. For example, a 2xx creation followed by a
        /// rejected activation yields "License key created successfully: ..." then a newline and
        /// "Activation failed: ...".
        /// </summary>
        public async Task<string> CreateAndActivateLicenseKey(string apiKey, string[] licenseKeys, string productId, string ownerName, string ownerEmail, string activationLimit, string validity, string status, string assignedAt, string identifier, string hardwareIDs)
        {
            // Every value travels as a form field. licenseKeys is first turned into JSON array
            // text, so {"K1","K2"} is sent as ["K1","K2"] inside license_keys. The hardwareIDs
            // argument is sent only here; the activation step takes hardware IDs from the
            // retrieved license instead.
            var values = new Dictionary<string, string>
    {
        { "api_key", apiKey },
        { "HardwareID", hardwareIDs },
        { "license_keys", JsonConvert.SerializeObject(licenseKeys) },
        { "product_id", productId },
        { "owner_name", ownerName },
        { "owner_email", ownerEmail },
        { "activation_limit", activationLimit },
        { "validity", validity },
        { "status", status },
        { "assigned_at", assignedAt }
    };
            // FormUrlEncodedContent percent-encodes the pairs into an
            // application/x-www-form-urlencoded body.
            var content = new FormUrlEncodedContent(values);

            try
            {
                // Uses the shared client field with a fixed, absolute creation endpoint rather
                // than apiUrl, which the activation methods build on.
                HttpResponseMessage response = await client.PostAsync("https://licensing.example/api/v1/create-license-keys", content);
                // Activation runs only after creation reports a 2xx status; any other status skips
                // it and returns the status text.
                if (response.IsSuccessStatusCode)
                {
                    var responseBody = await response.Content.ReadAsStringAsync();
                    // ActivateLicenseKey catches its own errors and returns text, so a failed
                    // activation never reaches the catch below and the creation success prefix is
                    // still returned.
                    var activationResult = await ActivateLicenseKey(apiKey, licenseKeys, identifier, ownerEmail);
                    _activityLogger.LogActivity("Create and Activate License Key :- " + values?.ToString(), FormName, LogUserId);
                    return $"License key created successfully: {responseBody}\n{activationResult}";
                }
                else
                {
                    // For example, a 400 reply returns "Error creating license key: BadRequest Bad
                    // Request".
                    return $"Error creating license key: {response.StatusCode} {response.ReasonPhrase}";
                }
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                // Nothing is rethrown; the caller receives the exception message inside the
                // returned text.
                return $"Exception during license key creation: {ex.Message}";
            }
        }

        /// <summary>
        /// Sends the keys to the activate endpoint as JSON and reports the outcome as text. There
        /// are two failure layers: a non-2xx HTTP status, and a 2xx reply whose body carries a
        /// response.code other than 200. The message "License key already active" still comes back
        /// as a failure text but is kept out of the error log.
        /// </summary>
        private async Task<string> ActivateLicenseKey(string apiKey, string[] licenseKeys, string identifier, string ownerEmail)
        {
            try
            {
                // Construct the URL for activating the license key
                var url = apiUrl + "/api/v1/activate";

                // Hardware IDs come from the license loaded by TrialMaker, not from a parameter.
                // If that license is null, the property access throws and the catch returns an
                // exception text.
                var lic = TrialMaker.RetrievedLicense;
                // Create the payload with the required data
                var payload = new
                {
                    api_key = apiKey,
                    hardwareid = lic.HardwareIDs,
                    license_keys = licenseKeys,
                    Identifier = identifier,
                    OwnerEmail = ownerEmail
                };

                // Serialize the payload to JSON
                var json = JsonConvert.SerializeObject(payload);
                // Json.NET keeps the anonymous members' names exactly as written, so the body keys
                // are api_key, hardwareid, license_keys, Identifier and OwnerEmail with that
                // casing. Renaming a member changes what the server receives.
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                // Send the POST request
                var response = await client.PostAsync(url, content);

                // Check if the response is successful
                if (!response.IsSuccessStatusCode)
                {
                    // The body is read before returning so that its text can go to the error log
                    // along with the status.
                    var responseContent = await response.Content.ReadAsStringAsync();
                    // Log the error details for better debugging
                    LogError($"Error while activating license key. Status: {response.StatusCode}, Content: {responseContent}", "ActivateLicenseKey", FormName, GetCurrentLineNumber());
                    // For example, a 500 reply returns "Activation failed: InternalServerError
                    // Internal Server Error".
                    return $"Activation failed: {response.StatusCode} {response.ReasonPhrase}";
                }

                // Deserialize the response JSON to an object
                var responseData = await response.Content.ReadAsStringAsync();
                // The code walks the shape {"response":{"code":...,"message":...}} at run time
                // through dynamic member lookup.
                dynamic result = JsonConvert.DeserializeObject(responseData);
                // The ?. guards only against a null top-level value, such as a body of just null.
                var responseObject = result?.response;

                // Converting the dynamic value to int needs a numeric code. If response or code is
                // absent, the conversion fails at run time and the catch returns an exception text
                // instead of "Activation failed".
                int code = responseObject?.code;
                                                      // Extract 'message' from 'response', ensuring it's a string, with default message if not present
                string message = responseObject?.message ?? "No message provided."; // Default message if missing

                // A 2xx HTTP status is not enough on its own: a body code of, say, 404 still
                // counts as failure.
                if (code != 200)
                {

                    // An already-active key is the one expected rejection. It is not logged as an
                    // error, but it still returns "Activation failed: License key already active".
                    if (message != "License key already active")
                    {
                        // Log the failure message and code
                        LogError(message, "ActivateLicenseKey", FormName, GetCurrentLineNumber());
                    }
                    return $"Activation failed: {message}";

                }

                // Return success message if activation is successful
                return $"License key activated successfully.";


            }
            catch (Exception ex)
            {
                // Applies the same exemption when that text arrives as an exception message; every
                // other exception is logged.
                if (ex.Message != "License key already active")
                {
                    // Log the exception message as an error
                    LogError(ex.Message, "ActivateLicenseKey", FormName, GetCurrentLineNumber());
                }
                // Callers get a string in every case.
                return $"Exception during license key activation: {ex.Message}";

            }
        }

        /// <summary>
        /// Handles the request and reply the same way as ActivateLicenseKey but fills the payload
        /// from the retrieved license: hardwareid carries lic.LicenseKey and license_keys carries
        /// lic.HardwareIDs. The licenseKeys argument is not placed in the body. Errors are logged
        /// under the name ActivateLicenseKey, so log entries from the two methods look alike.
        /// </summary>
        private async Task<string> ActivateLicenseKeyMeta(string apiKey, string[] licenseKeys, string identifier, string ownerEmail)
        {
            try
            {
                // Construct the URL for activating the license key
                var url = apiUrl + "/api/v1/activate";

                // Both license-dependent payload values are read from this object; a null license
                // ends in the catch.
                var lic = TrialMaker.RetrievedLicense;
                // Create the payload with the required data
                var payload = new
                {
                    api_key = apiKey,
                    hardwareid = lic.LicenseKey,
                    license_keys = lic.HardwareIDs,
                    Identifier = identifier,
                    OwnerEmail = ownerEmail
                };

                // Serialize the payload to JSON
                var json = JsonConvert.SerializeObject(payload);
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                // Send the POST request
                var response = await client.PostAsync(url, content);

                // Check if the response is successful
                if (!response.IsSuccessStatusCode)
                {
                    var responseContent = await response.Content.ReadAsStringAsync();
                    // Log the error details for better debugging
                    LogError($"Error while activating license key. Status: {response.StatusCode}, Content: {responseContent}", "ActivateLicenseKey", FormName, GetCurrentLineNumber());
                    return $"Activation failed: {response.StatusCode} {response.ReasonPhrase}";
                }

                // Deserialize the response JSON to an object
                var responseData = await response.Content.ReadAsStringAsync();
                dynamic result = JsonConvert.DeserializeObject(responseData);
                var responseObject = result?.response;

                // As in ActivateLicenseKey, a missing response or code makes this conversion
                // throw, and the catch answers with an exception text.
                int code = responseObject?.code;
                                                      // Extract 'message' from 'response', ensuring it's a string, with default message if not present
                string message = responseObject?.message ?? "No message provided."; // Default message if missing

                if (code != 200)
                {

                    // The already-active message is again the one body failure left out of the
                    // log.
                    if (message != "License key already active")
                    {
                        // Log the failure message and code
                        LogError(message, "ActivateLicenseKey", FormName, GetCurrentLineNumber());
                    }
                    return $"Activation failed: {message}";

                }

                // Return success message if activation is successful
                return $"License key activated successfully.";


            }
            catch (Exception ex)
            {
                if (ex.Message != "License key already active")
                {
                    // Log the exception message as an error
                    LogError(ex.Message, "ActivateLicenseKey", FormName, GetCurrentLineNumber());
                }
                return $"Exception during license key activation: {ex.Message}";

            }
        }

        /// <summary>
        /// A synchronous license check for the licence form. A trial license passes only while a
        /// network is available, a full license is verified online when possible and accepted
        /// offline, and any other type fails. LicenseDetails and LicenseStatus are set before the
        /// result is decided, so they reflect the type even when false is returned.
        /// </summary>
        public bool CheckLicenseKeyVerifiedLicenceForm()
        {
            var lic = TrialMaker.RetrievedLicense;
            switch (lic.Type)
            {
                case LicenseTypes.Trial:
                    {
                        LicenseDetails = "License Is Free Trial";
                        LicenseStatus = "Trial";
                        // Trial use therefore needs connectivity; offline trial use returns false.
                        if (!IsNetworkAvailable())
                        {
                            return false;
                        }
                        return true;
                    }
                case LicenseTypes.Full:
                    {
                        LicenseDetails = "License Is Premium";
                        LicenseStatus = "Active";
                        var apiKey = "YOUR_LICENSE_API_KEY";

                        // Only the stored license key is verified, wrapped in a one-item array.
                        var licenseKeys = new string[] { lic.LicenseKey };

                        string iniFilePath = "settings.ini";
                        IniFile ini = new IniFile(iniFilePath);

                        // Identifier and email both read the Email key of the UserDetails section,
                        // so the two arguments always hold the same value.
                        string identifier = ini.Read("Email", "UserDetails");
                        string email = ini.Read("Email", "UserDetails");

                        // Offline, the full license is accepted as is; online, the verification
                        // result decides.
                        if (IsNetworkAvailable())
                        {
                            return VerifyLicenseKeyLicenceForm(apiKey, licenseKeys, identifier, email);
                        }
                        return true;
                    }
            }
            // Reached for any license type other than Trial or Full.
            return false;
        }

        private bool IsNetworkAvailable()
        {
            // Reports whether any network interface is usable. It says nothing about whether the
            // licensing service can be reached.
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// An async twin of the form check with the same outcome for each license type, but it
        /// awaits VerifyLicenseKey instead. The default branch makes every other type return false.
        /// </summary>
        public async Task<bool> CheckLicenseKeyVerified()
        {
            var lic = TrialMaker.RetrievedLicense;

            switch (lic.Type)
            {
                case LicenseTypes.Trial:
                    LicenseDetails = "License Is Free Trial";
                    LicenseStatus = "Trial";
                    if (!IsNetworkAvailable())
                    {
                        return false;
                    }
                    return true;

                case LicenseTypes.Full:
                    LicenseDetails = "License Is Premium";
                    LicenseStatus = "Active";
                    var apiKey = "YOUR_LICENSE_API_KEY";
                    var licenseKeys = new string[] { lic.LicenseKey };
                    string iniFilePath = "settings.ini";
                    IniFile ini = new IniFile(iniFilePath);
                    string identifier = ini.Read("Email", "UserDetails");
                    string email = ini.Read("Email", "UserDetails");

                    if (IsNetworkAvailable())
                    {
                        // The awaited result becomes this method's result. There is no exception
                        // handling here, so anything VerifyLicenseKey throws reaches the caller.
                        return await VerifyLicenseKey(apiKey, licenseKeys, identifier, email);
                    }
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// With part of license key
        /// </summary>
        /// <returns></returns>
        public async Task<bool> CheckLicenseKeyVerified1()
        {

            // Unlike the other checks, this one ignores the license type and network state and
            // always goes on to VerifyLicenseKey1.
            var lic = TrialMaker.RetrievedLicense;

            var apiKey = "YOUR_LICENSE_API_KEY";

            // A null license key would make StartsWith throw a NullReferenceException, which is
            // not caught here.
            var licenseKey = lic.LicenseKey;
            // Ensure the license key is in the correct format
            if (licenseKey.StartsWith("Free-"))
            {
                // Removes the five-character "Free-" prefix, so "Free-AB12CD" becomes "AB12CD".
                // Keys without the prefix pass unchanged.
                licenseKey = licenseKey.Substring(5);
            }

            var licenseKeys = new string[] { licenseKey };

            string iniFilePath = "settings.ini";
            IniFile ini = new IniFile(iniFilePath);
            string identifier = ini.Read("Email", "UserDetails");

            // As in the other checks, the email value doubles as the identifier.
            string email = ini.Read("Email", "UserDetails");
            return await VerifyLicenseKey1(apiKey, licenseKeys, identifier, email);
        }

        /// <summary>
        /// Free Trial Version Created ID 
        /// </summary>
        /// <param name="apiKey"></param>
        /// <param name="dataType"></param>
        /// <param name="textData"></param>
        /// <param name="productId"></param>
        /// <param name="licenseKey"></param>
        /// <param name="dataGroup"></param>
        /// <param name="userIdentifier"></param>
        /// <param name="activationIdentifier"></param>
        /// <param name="productVersion"></param>
        /// <param name="LoggedInUserName"></param>
        /// <param name="LoggedInDomainName"></param>
        /// <param name="MachineName"></param>
        /// <param name="OSVersion"></param>
        /// <param name="Architecture"></param>
        /// <param name="ProcessorInfo"></param>
        /// <param name="IPAddress"></param>
        /// <param name="NetworkType"></param>
        /// <param name="MakeAddress"></param>
        /// <param name="MotherBoardManufacturer"></param>
        /// <param name="MotherBoardSerialNumber"></param>
        /// <param name="MotherBoardName"></param>
        /// <param name="HDDModel"></param>
        /// <param name="HDDSerialNumber"></param>
        /// <param name="HDDSize"></param>
        /// <param name="publicIPAdderss"></param>
        /// <param name="geolocationinfo"></param>
        /// <param name="UserName"></param>
        /// <param name="InstituteName"></param>
        /// <param name="OrganizationName"></param>
        /// <returns></returns>
        public bool SendTelemetryData(string apiKey, string dataType, string textData, string productId, string licenseKey, string dataGroup, string userIdentifier, string activationIdentifier, string productVersion, string LoggedInUserName, string LoggedInDomainName, string MachineName, string OSVersion, string Architecture, string ProcessorInfo, string IPAddress, string NetworkType, string MakeAddress, string MotherBoardManufacturer, string MotherBoardSerialNumber, string MotherBoardName, string HDDModel, string HDDSerialNumber, string HDDSize, string publicIPAdderss, string geolocationinfo, string UserName, string InstituteName, string OrganizationName)
        {
            // Posts one flat JSON record per call. Returns true only when the HTTP status is 2xx
            // and the body's response.code is 200. Any exception, including the one
            // EnsureSuccessStatusCode raises for a non-2xx status, is logged and becomes false.
            try
            {
                // Define the API endpoint
                var url = apiUrl + "/api/v1/send-telemetry-date";

                // Only the hardware ID list is read from the license; a null license throws and
                // the method returns false.
                var lic = TrialMaker.RetrievedLicense;
                // Prepare the data payload
                apiKey = apiKey ?? "API Key not provided";
                // Null values in the leading identifying fields are replaced by descriptive texts,
                // while machine fields such as MachineName go out as given, so a null there
                // serializes as JSON null. RestrictedhardwareID joins the IDs with a comma and
                // space: ["A","B"] gives "A, B", and a null or empty list gives "No Hardware IDs
                // found". The "o" format writes local time with its UTC offset.
                var payload = new
                {
                    UUID = apiKey,
                    RestrictedhardwareID = (lic.HardwareIDs?.Any() == true) ? string.Join(", ", lic.HardwareIDs) : "No Hardware IDs found",
                    LicenseKey = licenseKey ?? "License Key not provided",
                    ProductID = productId ?? "Product ID not provided",
                    ProductVersion = productVersion ?? "Product Version not provided",
                    DataType = dataType ?? "Data Type not specified",
                    DataGroup = dataGroup ?? "Data Group not specified",
                    TextData = textData ?? "No text data provided",
                    UserIdentifier = userIdentifier ?? "User Identifier not provided",
                    ActivationIdentifier = activationIdentifier ?? "Activation Identifier not provided",

                    LoggedInUserName = LoggedInUserName,
                    LoggedInDomainName = LoggedInDomainName,
                    DateTime = DateTime.Now.ToString("o"),        // DateTime
                    MachineName = MachineName,
                    OSVersion = OSVersion,
                    Architecture = Architecture,
                    ProcessorInfo = ProcessorInfo,
                    IPAddress = IPAddress,
                    networktype = NetworkType,
                    MakeAddress = MakeAddress, // MAC
                    MotherBoardManufacturer = MotherBoardManufacturer,
                    MotherBoardSerialNumber = MotherBoardSerialNumber,
                    MotherBoardName = MotherBoardName,
                    HDDModel = HDDModel,
                    HDDSerialNumber = HDDSerialNumber,
                    HDDSize = HDDSize,
                    publicIPAdderss = publicIPAdderss,
                    geolocationinfo = geolocationinfo,

                    UserName = UserName,
                    InstituteName = InstituteName,
                    OrganizationName = OrganizationName
                };

                // Serialize the payload to JSON
                var json = JsonConvert.SerializeObject(payload);
                // Uses the same JSON body pattern as the activation calls.
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                // Send the POST request
                var httpClient = new HttpClient();
                // Blocks the calling thread until the reply arrives so that the method stays
                // synchronous. It uses a new HttpClient rather than the shared client field.
                var response = httpClient.PostAsync(url, content).GetAwaiter().GetResult();

                // Throws HttpRequestException on a non-2xx status, which the catch below turns
                // into false.
                response.EnsureSuccessStatusCode();
                var responseData = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                // Process the response
                dynamic result = JsonConvert.DeserializeObject(responseData);
                var responseObject = result?.response;

                // A missing response or code makes this conversion throw, which also ends in
                // false.
                int code = responseObject?.code;

                // Extract 'message' from 'response', ensuring it's a string, with default message if not present
                string message = responseObject?.message ?? "No message provided."; // Default message if missing

                // Once the status check has passed, the body code alone decides success.
                return code == 200;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                // Every failing step yields the same false after logging, so callers cannot tell
                // which step failed.
                return false;
            }
        }

        /// <summary>
        /// Get Processor Details
        /// </summary>
        /// <returns></returns>
        private string GetProcessorInfo()
        {
            try
            {
                // Reads the processor description from the PROCESSOR_IDENTIFIER environment
                // variable, which is null when the variable is absent.
                string processorInfo = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");

                if (string.IsNullOrEmpty(processorInfo))
                {
                    return "Processor information not available.";
                }

                // Splitting on commas and rejoining with ", " drops empty segments but keeps the
                // spaces around them. "A,,B" becomes "A, B", while "A, B" becomes "A,  B" with two
                // spaces.
                return string.Join(", ", processorInfo.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(e.Message, methodName, FormName, lineNumber);
                return "An error occurred while retrieving processor information.";
            }
        }

        /// <summary>
        /// Get Local Ip Address
        /// </summary>
        /// <returns></returns>
        private string GetLocalIPAddress()
        {
            try
            {
                // Resolves the machine's own host name through DNS to list its addresses. This can
                // throw when name resolution fails, and the catch reports that.
                System.Net.IPHostEntry host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    // Only IPv4 is accepted, and the first IPv4 address in list order wins.
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        return ip.ToString();
                    }
                }
                // Reached when the host lists only IPv6 addresses or none at all.
                return "127.0.0.1"; // Fallback to localhost if no IPv4 address is found
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                // This text is returned in place of an address, so the result cannot always be
                // parsed as an IP address.
                return "Error retrieving IP address.";
            }
        }

        /// <summary>
        /// Get Network Type
        /// </summary>
        /// <returns></returns>
        private string GetNetworkType()
        {
            try
            {
                // Interfaces are checked in the order the system reports them.
                foreach (var networkInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                    {
                        // Returns the enum name of the first interface marked Up, for example
                        // Ethernet or Wireless80211, whatever its kind.
                        return networkInterface.NetworkInterfaceType.ToString();
                    }
                }
                return "No active network interfaces found.";
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                return "Error retrieving network type.";
            }
        }

        /// <summary>
        /// Get MAC Address
        /// </summary>
        /// <returns></returns>
        private string GetMacAddress()
        {
            try
            {
                string macAddress = string.Empty;
                var networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

                foreach (var networkInterface in networkInterfaces)
                {
                    if (networkInterface.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                    {
                        // PhysicalAddress.ToString gives hex digits without separators, such as
                        // 001A2B3C4D5E. An Up interface with no hardware address gives an empty
                        // string.
                        macAddress = networkInterface.GetPhysicalAddress().ToString();
                        // The loop stops at the first Up interface even when its address was
                        // empty, so later interfaces are not tried and the fallback text is
                        // returned.
                        break;
                    }
                }

                return string.IsNullOrEmpty(macAddress) ? "No active MAC address found." : macAddress;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                return "Error retrieving MAC address.";
            }
        }

        /// <summary>
        /// Get Mother Board Information
        /// </summary>
        /// <returns></returns>
        private MotherBoardInfo GetMotherBoardInfo()
        {
            try
            {
                // A WMI query on Win32_BaseBoard; the using block disposes the searcher.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Manufacturer, Name, SerialNumber FROM Win32_BaseBoard"))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        // Only the first row is used. Each property may be missing, in which case
                        // it is passed on as null.
                        return new MotherBoardInfo
                        {
                            Manufacturer = obj["Manufacturer"]?.ToString(),
                            Name = obj["Name"]?.ToString(),
                            SerialNumber = obj["SerialNumber"]?.ToString()
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex.Message, "GetMotherBoardInfo", FormName, GetCurrentLineNumber());
            }
            // Null means either the query returned no rows or it threw.
            return null;
        }

        /// <summary>
        /// Get HDD Details 
        /// </summary>
        /// <returns></returns>
        private HDDInfo GetHDDDetails()
        {
            List<object> drives = new List<object>();
            try
            {
                // A WMI query on Win32_DiskDrive that describes only the first disk returned.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Model, SerialNumber, Size FROM Win32_DiskDrive"))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        // Size arrives in bytes and is divided by 1024³ with whole-number
                        // division, so 500107862016 bytes gives "465 GB". A missing size gives
                        // "Unknown".
                        return new HDDInfo
                        {
                            Model = obj["Model"]?.ToString(),
                            SerialNumber = obj["SerialNumber"]?.ToString(),
                            Size = obj["Size"] != null ? (Convert.ToInt64(obj["Size"]) / (1024 * 1024 * 1024)).ToString() + " GB" : "Unknown"
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex.Message, "GetHDDDetails", FormName, GetCurrentLineNumber());
            }
            // Null means either no disk was listed or the query failed.
            return null;
        }


        /// <summary>
        /// Get Public IP Address
        /// </summary>
        /// <returns></returns>
        private string GetPublicIPAddress()
        {
            // A public service that answers with the caller's public address as plain text.
            string url = "https://api.ipify.org";

            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    // Blocks until the reply arrives, like the telemetry post.
                    HttpResponseMessage response = httpClient.GetAsync(url).GetAwaiter().GetResult();
                    response.EnsureSuccessStatusCode();
                    // The body is returned as is, with no parsing or trimming.
                    return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
            }
            catch (HttpRequestException ex)
            {
                // Only HttpRequestException is handled here, including the one raised for a
                // non-2xx status. Other exceptions, such as the cancellation a timeout raises,
                // reach the caller. This error goes to the console rather than to LogError.
                Console.WriteLine("Error retrieving public IP: " + ex.Message);
                // Null signals that no public address could be fetched.
                return null;

            }
        }
    }
}
