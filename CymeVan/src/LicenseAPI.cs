/*
 * Checks and registers software licenses against a remote HTTP licensing service and records
 * failures in a database error table. The verify methods build a JSON payload, POST it and read
 * response.code from the reply, treating 200 as valid; VerifyLicenseKey1 first asks the
 * key-details endpoint whether the key is already known and skips verification if so. Exceptions
 * in those paths go to LogError, which gets a usable connection through DbConnecton, inserts a row
 * into ErrorDetails and closes the connection again. The HttpClient and the database connection
 * are created once per instance in the constructor, and DisposeResources releases the connection
 * once.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data;
using WK.Libraries.TrialMakerNS;
using WK.Libraries.TrialMakerNS.Models;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data.Common;
using System.Management;

namespace CymeVan
{
    public partial class LicenseAPI
    {
        /// <summary>
        /// One client per instance, reused by every request method below.
        /// </summary>
        private readonly HttpClient client;
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Shared by LogError, DbConnecton and DisposeResources; DbConnecton may replace this
        /// object, so other code should read the field each time rather than keep an earlier
        /// reference.
        /// </summary>
        private DbConnection connection = null;
        private ActivityLogger _activityLogger;
        string ipAddress;
        /// <summary>
        /// Set by DisposeResources even when closing fails, so any later call to it does nothing.
        /// </summary>
        private bool disposed = false;
        private const string FormName = "LicenseAPI";
        private readonly string apiUrl = "https://licensing.example";
        /// <summary>
        /// Read from Login.userid when the instance is created, so a later change to that value is
        /// not seen by this instance.
        /// </summary>
        string LogUserId = Login.userid;
        /// <summary>
        /// Static, so these values are shared by every instance; nothing in this class assigns
        /// them.
        /// </summary>
        public static string LicenseDetails;
        public static string LicenseStatus;
        public LicenseAPI()
        {
            client = new HttpClient();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            // The connection is fetched here, before any method needs it; DbConnecton replaces it
            // later if it has been closed or broken.
            connection = _dbManager.GetDatabaseConnection();
        }
      
        /// <summary>
        /// Skips its own frame, so frame 0 is the caller and the result is the caller's line; it is
        /// 0 when no debug symbols are present. Callers invoke it inside their catch blocks, so the
        /// logged line is that catch line, not the line that threw.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            var trace = new StackTrace(1, true);
            var frame = trace.GetFrame(0);
            return frame.GetFileLineNumber();
        }
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            // A null value becomes DBNull.Value so the database receives NULL instead of the
            // parameter failing to bind.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
        /// <summary>
        /// Reads State first, and reading it on a disposed connection throws
        /// ObjectDisposedException, which the first catch handles by fetching a new one.
        /// </summary>
        private void DbConnecton()
        {
            try
            {
                // Check if the connection is null or closed
                if (connection == null || connection.State == ConnectionState.Closed || connection.State == ConnectionState.Broken)
                {
                    // Reconnect if needed
                    connection = _dbManager.GetDatabaseConnection();
                }
            }
            catch (ObjectDisposedException)
            {
                // The connection object was disposed, recreate it
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                // Any other failure shows the exception text and then asks whether to exit;
                // answering No leaves the connection as it was, so the next database call may fail
                // again.
                string msg = "Something wrong with database please contact Obvitra Pvt. Ltd." + ex;
                // Message box
                string title = "Database";
                MessageBoxButtons btn = MessageBoxButtons.OK;
                DialogResult dr = MessageBox.Show(msg, title, btn, MessageBoxIcon.Error);
                if (dr == DialogResult.OK)
                {
                    // Show the message box
                    string message = "Are you sure you want to exit the application?";
                    string titl = "Confirm Exit";
                    MessageBoxButtons button = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;

                    // Show the message box and capture the result
                    DialogResult result = MessageBox.Show(message, titl, button, icon);

                    if (result == DialogResult.Yes)
                    {
                        // The connection is released before Application.Exit so it is not left
                        // open when the process ends.
                        DisposeResources();
                        // If the user selects 'Yes', close the application
                        Application.Exit();
                    }
                }
            }
        }
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    // Dispose of resources like database connections, etc.
                    try
                    {
                        // Only an open connection is closed first; a closed or broken one goes
                        // straight to Dispose.
                        if (connection != null)
                        {
                            if (connection.State == ConnectionState.Open)
                            {
                                connection.Close();
                            }
                            connection.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        string methodName = MethodBase.GetCurrentMethod().Name;  // Get the method name
                        int lineNumber = GetCurrentLineNumber(); // Get the line number
                        // LogError calls DbConnecton first, which fetches a fresh connection when
                        // this one is closed, broken or disposed, so the error can still be
                        // written.
                        LogError("Error while disposing resources:: " + ex, methodName, FormName, lineNumber);
                    }
                }
                finally
                {
                    disposed = true;  // Mark as disposed to avoid multiple calls to Dispose
                } 
            }
        }
       
        /// <summary>
        /// Never throws: any failure, including a failed reconnect or insert, is written to the
        /// console only. The connection is closed after each insert, and the next call reopens it
        /// through DbConnecton because its state is then Closed.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                string insertqury = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                   "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
                using (DbCommand cmd = _dbManager.CreateCommand(insertqury, connection))
                {
                    AddParameter(cmd, "@ErrorDateTime", DateTime.Now);
                    AddParameter(cmd, "@ErrorMessage", errorMessage);
                    // ErrorSeverity and ErrorState are fixed values for every row written here.
                    AddParameter(cmd, "@ErrorSeverity", 16); // You can adjust this as needed
                    AddParameter(cmd, "@ErrorState", 1); // Adjust this as needed
                    AddParameter(cmd, "@EventName", eventName);
                    AddParameter(cmd, "@FormName", formName);
                    AddParameter(cmd, "@ErrorLineNumber", lineNumber);
                    AddParameter(cmd, "@Created_IP_Last", ipAddress);

                    cmd.ExecuteNonQuery(); // Execute the insert command
                }
                connection.Close();
            }
            catch (Exception logEx)
            {
                // If logging fails, we just output to the console (log to another place, maybe a file)
                Console.WriteLine("Error logging failed: " + logEx.Message);
            }
        }
        /// <summary>
        /// Sends the hardware IDs of the license TrialMaker has retrieved as both license_keys and
        /// device_id. The HTTP call must succeed and the JSON must contain response.code; for
        /// example a body with response.code 200 returns true, and code 202 returns false. Any
        /// exception is logged and becomes false.
        /// </summary>
        public async Task<bool> VerifyLicenseKey(string apiKey, string[] licenseKeys, string identifier, string email)
        {
            try
            {
                var url = $"{apiUrl}/api/v1/verify";
                // If no license has been retrieved, reading HardwareIDs throws
                // NullReferenceException, which the catch turns into false.
                License license = TrialMaker.RetrievedLicense;
                var payload = new
                {
                    api_key = apiKey,
                    license_keys = license.HardwareIDs,
                    device_id = license.HardwareIDs,
                    identifier = identifier,
                    email = email
                };
                var json = JsonConvert.SerializeObject(payload);
                var content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
                var response = await client.PostAsync(url, content);
                response.EnsureSuccessStatusCode();
                var responseData = await response.Content.ReadAsStringAsync();
                dynamic result = JsonConvert.DeserializeObject<dynamic>(responseData);
                var responseObject = result?.response;

                // When response or code is missing, the dynamic null cannot convert to int and a
                // binder exception is thrown, which also ends in the catch and returns false.
                int code = responseObject?.code; // Cast to int
                string message = responseObject?.message; // Cast to string

                // Handle null message
                message = message ?? "No message provided.";  // Default message if null
                // The telemetry call runs on every parsed reply before the code is compared, and
                // its result does not change the return value.
                bool isValid = FinalSendTelemetryData(); ;
                if (isValid)
                {
                }
                return code == 200;
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;  // Get the method name
                int lineNumber = GetCurrentLineNumber(); // Get the line number
                LogError(ex.Message, methodName, FormName, lineNumber);
                return false;
            }
        }
        /// <summary>
        /// Synchronous form of VerifyLicenseKey, except that it sends the caller's licenseKeys as
        /// license_keys and only the hardware IDs as device_id.
        /// </summary>
        public bool VerifyLicenseKeyLicenceForm(string apiKey, string[] licenseKeys, string identifier, string email)
        {
            try
            {
                var url = $"{apiUrl}/api/v1/verify";
                License licese = TrialMaker.RetrievedLicense;
                var payload = new
                {
                    api_key = apiKey,
                    license_keys = licenseKeys,
                    device_id = licese.HardwareIDs,
                    identifier = identifier,
                    email = email
                };
                var json = JsonConvert.SerializeObject(payload);
                var content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
                // .Result blocks the calling thread until the request and the body read finish; a
                // failure surfaces wrapped in AggregateException, so the logged text is that
                // wrapper's message.
                var response = client.PostAsync(url, content).Result;
                response.EnsureSuccessStatusCode();
                var responseData = response.Content.ReadAsStringAsync().Result;
                dynamic result = JsonConvert.DeserializeObject<dynamic>(responseData);
                var responseObject = result?.response;

                int code = responseObject?.code; // Cast to int
                string message = responseObject?.message; // Cast to string

                // Handle null message
                message = message ?? "No message provided.";  // Default message if null
                bool isValid = FinalSendTelemetryData(); ;
                if (isValid)
                {
                }
                return code == 200;
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;  // Get the method name
                int lineNumber = GetCurrentLineNumber(); // Get the line number
                LogError(ex.Message, methodName, FormName, lineNumber);
                return false;
            }
        }
        /// <summary>
        /// Throws ArgumentException before the try when no keys are given, so that case reaches the
        /// caller instead of returning false. Only the first key is checked.
        /// </summary>
        public async Task<bool> VerifyLicenseKey1(string apiKey, string[] licenseKeys, string identifier, string email)
        {
            if (licenseKeys == null || licenseKeys.Length == 0)
            {
                throw new ArgumentException("No license keys provided.");
            }
            // Get the first license key 
            string licenseKey1 = licenseKeys.FirstOrDefault();
            // If the key-details endpoint reports the key as known, true is returned without
            // calling verify or sending telemetry.
            bool isValid1 = await IsLicenseKeyExistsAsync(apiKey, licenseKey1, identifier);
            if (isValid1)
            {
                return true;
            }
            try
            {
                // Get the first license key
                string licenseKey = licenseKeys.FirstOrDefault();
                // Unlike the other verify methods, this payload carries a single license_key and
                // no device_id.
                var payload = new
                {
                    api_key = apiKey,
                    license_key = licenseKey,
                    identifier = identifier,
                    email = email
                };

                var json = JsonConvert.SerializeObject(payload);
                var content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
                var url = $"{apiUrl}/api/v1/verify";
                var response = await client.PostAsync(url, content);
                response.EnsureSuccessStatusCode();

                var responseData = await response.Content.ReadAsStringAsync();
                dynamic result = JsonConvert.DeserializeObject<dynamic>(responseData);

                var responseObject = result?.response;

                int code = responseObject?.code; // Cast to int
                string message = responseObject?.message; // Cast to string

                // Handle null message
                message = message ?? "No message provided.";  // Default message if null
                bool isValid = FinalSendTelemetryData(); ;
                if (isValid)
                {
                }
                return code == 200;
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;  // Get the method name
                int lineNumber = GetCurrentLineNumber(); // Get the line number
                LogError(ex.Message, methodName, FormName, lineNumber);
                return false;
            }
        }
        /// <summary>
        /// Returns false on reply code 202 and on any exception, including a non-success HTTP
        /// status; every other parsed code counts as existing. For example, a reply with
        /// response.code 200 or 404 returns true.
        /// </summary>
        private async Task<bool> IsLicenseKeyExistsAsync(string apiKey, string licenseKey, string identifier)
        {
            try 
            {
                var url = $"{apiUrl}/api/v1/get-license-key-details";
                var payload = new
                {
                    api_key = apiKey,
                    license_key = licenseKey,
                    identifier = identifier
                };

                var json = JsonConvert.SerializeObject(payload);
                var content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");

                var response = await client.PostAsync(url, content);
                response.EnsureSuccessStatusCode();

                var responseData = await response.Content.ReadAsStringAsync();
                dynamic result = JsonConvert.DeserializeObject<dynamic>(responseData);

                var responseObject = result?.response;

                int code = responseObject?.code; // Cast to int
                string message = responseObject?.message; // Cast to string

                // Handle null message
                message = message ?? "No message provided.";  // Default message if null
                // A missing code makes the int conversion above throw, so that case also ends in
                // the catch and returns false.
                if (code == 202)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogError(ex.Message, "IsLicenseKeyExistsAsync", FormName, GetCurrentLineNumber()); // Log error for debugging
                return false; // Return false if there is an error (e.g., API request failed, network issue)
            }
        }
        /// <summary>
        /// Registers license metadata and then activates it, returning a descriptive string in
        /// every outcome instead of throwing from the request. The hardwareIDs argument is sent
        /// both as HardwareID and as license_key, while activation receives the licenseKeys array.
        /// </summary>
        public async Task<string> CreateAndActivateLicenseKeyMeta(string apiKey, string[] licenseKeys, string productId, string ownerName, string ownerEmail, string activationLimit, string validity, string status, string assignedAt, string identifier,string hardwareIDs)
        {
            License license = TrialMaker.RetrievedLicense;
            var values = new Dictionary<string, string>
        {
        { "api_key", apiKey }, // The API key of the license product
          { "HardwareID",hardwareIDs },
          { "license_key",hardwareIDs},
          { "identifier", identifier },
          { "product_id", productId },
            { "owner_name", ownerName },   //  The license owner's name
            { "owner_email", ownerEmail },  // The license owner's email
            { "activation_limit", activationLimit },
            { "validity", validity },
             { "status", status },
              { "assigned_at", assignedAt },
                { "key", "test-key" },
                   { "value", "test value" },
        };

            // Sent as form-urlencoded fields, not JSON like the verify requests.
            var content = new FormUrlEncodedContent(values);
            var url = $"{apiUrl}/api/v1/create-license-key-meta";
            try
            {
                // Send the POST request to create the license key
                var response = await client.PostAsync(url, content);
                // Activation and the activity log entry happen only after the create call returns
                // a success status; the returned text joins both response bodies on separate
                // lines.
                if (response.IsSuccessStatusCode)
                {
                    var responseBody = await response.Content.ReadAsStringAsync();

                    // After creating the license key, call ActivateLicenseKeyMeta to activate it
                    var activationResult = await ActivateLicenseKeyMeta(apiKey, licenseKeys, identifier, ownerEmail);
                    _activityLogger.LogActivity("Create and Activate License Key :- " + values, FormName, LogUserId);
                    return $"License key created successfully: {responseBody}\n{activationResult}"; // Return the activation result
                }
                else
                {
                    // StatusCode prints as its enum name, so a 403 reply yields "Error creating
                    // license key: Forbidden" followed by the reason phrase.
                    return $"Error creating license key: {response.StatusCode} {response.ReasonPhrase}";
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;  // Get the method name
                int lineNumber = GetCurrentLineNumber(); // Get the line number
                // Network and timeout failures are logged and returned as text; nothing is
                // activated in that case.
                LogError(ex.Message, methodName, FormName, lineNumber);
                return $"Exception during license key creation: {ex.Message}";
            }
        }
    }
}
