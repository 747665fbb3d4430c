/*
 * At startup the form waits one second after it is shown, then gathers a snapshot of the host:
 * user, machine and OS details, the processor identifier, the first IPv4 address, the first active
 * network interface and its physical address, the first baseboard and disk drive returned by WMI,
 * and, when a network is available, the public IP and its geolocation. Each of these lookups
 * except IsNetworkAvailable catches its own exceptions, writes them to the ErrorDetails table
 * through LogError, and returns a fallback text or null, which tmr_Tick turns into a "not
 * available" text. If any checked detail is missing, the report is shown in a warning and the
 * application exits. Otherwise LicenceActivationForm is opened and this form is hidden. The
 * database connection opened in the constructor is shared by the logging path and released through
 * DisposeResources, which the exit, close and Dispose paths all call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace CymeVan
{
    public partial class SplashScreen : Form
    {
        // To create and  maintain database connection
        private Timer tmr;
        /// <summary>
        /// Kept for the form's lifetime because DbConnecton asks it for a new connection and
        /// LogError asks it to build commands.
        /// </summary>
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Opened in the constructor, closed by LogError after each insert, and replaced by
        /// DbConnecton whenever it is null, Closed or Broken. Every log write therefore starts by
        /// checking or renewing it.
        /// </summary>
        private System.Data.Common.DbConnection connection;
        /// <summary>
        /// Used only in the constructor, to read the local address that every error row records.
        /// </summary>
        private ActivityLogger _activityLogger;
        /// <summary>
        /// Written to Created_IP_Last in each error row. GetGeoLocationData has a parameter of the
        /// same name that hides this field inside that method.
        /// </summary>
        string ipAddress;
        /// <summary>
        /// Stored in the FormName column of every error row this form logs.
        /// </summary>
        const string FormName = "SplashScreen";
        private string LogUserId = Login.userid;
        private HttpClient client;

        /// <summary>
        /// Holds the first Win32_BaseBoard row. Any property can be null when WMI reports no value,
        /// and tmr_Tick replaces those nulls with "not available" texts.
        /// </summary>
        public class MotherBoardInfo
        {
            public string Manufacturer { get; set; }
            public string SerialNumber { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Size is already text: whole gigabytes followed by " GB", or "Unknown" when WMI gives no
        /// size.
        /// </summary>
        public class HDDInfo
        {
            public string Model { get; set; }
            public string SerialNumber { get; set; }
            public string Size { get; set; }
        }
        /// <summary>
        /// Public and static, so the report that tmr_Tick appends to stays readable from other code
        /// after this form is hidden. This class only appends lines to it.
        /// </summary>
        public static StringBuilder infoMessage = new StringBuilder();

        //to check if the resource has been disposed
        private bool disposed = false;
        LicenseAPI licenseApi = new LicenseAPI();

        /// <summary>
        /// InitializeComponent runs first so that the Shown and FormClosed handlers are wired
        /// before anything else. The logger is created before ipAddress is read from it, and the
        /// connection is opened eagerly so that LogError has one from the start.
        /// </summary>
        public SplashScreen()
        {
            InitializeComponent();

            // Initialize activity logger for user activities
            _activityLogger = new ActivityLogger();

            // Initialize the ActivityLogger to capture client machine's I/P address
            ipAddress = _activityLogger.GetLocalIPAddress();

            //get database connection
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
        }

        /// <summary>
        /// Defers all data collection until the form has been displayed, so the splash image
        /// appears before the blocking WMI and HTTP calls start.
        /// </summary>
        private void SplashScreen_Shown(object sender, EventArgs e)
        {
            tmr = new Timer();
            tmr.Interval = 1000;
            tmr.Start();
            // Subscribing after Start still catches the first tick, because ticks are delivered
            // through the UI message loop, which cannot run until this handler returns.
            tmr.Tick += new EventHandler(tmr_Tick);
        }

        /// <summary>
        /// Gets current line number where exception occured
        /// </summary>
        /// <returns></returns>
        private int GetCurrentLineNumber()
        {
            // Skipping one frame drops GetCurrentLineNumber itself, so frame 0 is the calling
            // catch block. Passing true requests file data; without debug symbols the line number
            // comes back as 0.
            StackTrace stackTrace = new StackTrace(1, true);
            StackFrame frame = stackTrace.GetFrame(0);
            return frame.GetFileLineNumber();
        }

        /// <summary>
        /// To add parameter values to the form
        /// </summary>
        /// <param name="command"></param>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        private void AddParameter(System.Data.Common.DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            // A null Value would leave the parameter unset for ADO.NET providers, so null is
            // mapped to DBNull.Value, which writes SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Method to connect with database
        /// </summary>
        private void DbConnecton()
        {
            // Reconnects only when the connection is null, Closed or Broken. An open connection is
            // reused as is.
            try
            {
                if (connection == null || connection.State == ConnectionState.Closed || connection.State == ConnectionState.Broken)
                {
                    connection = _dbManager.GetDatabaseConnection();
                }
            }
            catch (ObjectDisposedException)
            {
                // An ObjectDisposedException gets a fresh connection without asking the user
                // anything.
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                DialogResult dr; string errorMsg;
                // The message embeds the full exception text, including the stack trace.
                errorMsg = "Something wrong with database please contact Obvitra Pvt. Ltd.." + ex;
                string title = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result;
                result = MessageBox.Show(errorMsg, title, buttons, MessageBoxIcon.Error);

                // If the user answers No to the exit prompt, the method returns with the
                // connection unchanged, and the caller goes on to use it.
                if (result == DialogResult.OK)
                {
                    string message = "Are you sure you want to exit the application?";
                    string title1 = "Confirm Exit";
                    MessageBoxButtons buttons1 = MessageBoxButtons.YesNo;
                    DialogResult result1 = MessageBox.Show(message, title1, buttons1, MessageBoxIcon.Question);
                    
                    // If yes then exit the application
                    if (result1 == DialogResult.Yes)
                    {
                        // Resources are released before Application.Exit so the connection is
                        // closed even though the exit skips the remaining startup.
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// Dispose objects created for database connection
        /// </summary>
        public void DisposeResources()
        {
            // The flag makes repeated calls from DbConnecton, tmr_Tick, FormClosed and Dispose
            // harmless. Only the first call closes and disposes the connection.
            if (!disposed)
            {
                try
                {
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
                    string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    // LogError renews the connection through DbConnecton before writing, so this
                    // write does not depend on the connection that just failed.
                    LogError("Error while disposing resources:: " + ex, EventName, FormName, lineNumber);
                }
                finally
                {
                    // Set in finally, so a Close or Dispose that throws is not attempted again on
                    // a later call.
                    disposed = true;
                }
            }
        }

        /// <summary>
        /// Method to logging error
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="eventName"></param>
        /// <param name="formName"></param>
        /// <param name="lineNumber"></param>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            // Severity is fixed at 16 and state at 1. A failure to log goes only to the console,
            // so this method never throws back into the catch blocks that call it.
            try
            {
                DbConnecton();
                // Insert error details to the ErrorDetails table
                string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                    "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
                // The command is bound to the shared connection, which DbConnecton has just
                // checked or renewed.
                using (var command = _dbManager.CreateCommand(query, connection))
                {
                    // Add parameter values to the form
                    AddParameter(command, "@ErrorDateTime", DateTime.Now);
                    AddParameter(command, "@ErrorMessage", errorMessage);
                    AddParameter(command, "@ErrorSeverity", 16);
                    AddParameter(command, "@ErrorState", 1);
                    AddParameter(command, "@EventName", eventName);
                    AddParameter(command, "@FormName", formName);
                    AddParameter(command, "@ErrorLineNumber", lineNumber);
                    AddParameter(command, "@Created_IP_Last", ipAddress);
                    command.ExecuteNonQuery();
                }
                // Close database connection after use
                connection.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }

        /// <summary>
        /// To get processor's information
        /// </summary>
        private string GetProcessorInfo()
        {
            try
            {
                // Reads the processor description from the environment rather than WMI, so no
                // query is issued here.
                string processorInfo = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
                if (string.IsNullOrEmpty(processorInfo))
                {
                    // This text contains "not available", so tmr_Tick counts the processor as
                    // missing. The two error texts below do not contain that phrase and are not
                    // counted.
                    return "Processor information not available.";
                }

                // Splits on commas, drops empty pieces and rejoins with ", ". For example,
                // "Intel64 Family 6 Model 158, GenuineIntel" keeps its shape, while "a,,b" becomes
                // "a, b".
                string[] processorDetails = processorInfo.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                return string.Join(", ", processorDetails);
            }
            catch (HttpRequestException httpEx)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(httpEx.Message, EventName, FormName, lineNumber);
                return "Error retrieving processor information.";
            }
            catch (Exception ex)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(ex.Message, EventName, FormName, lineNumber);
                return "An error occurred while retrieving processor information.";
            }
        }

        /// <summary>
        /// To get system's I/P address
        /// </summary>
        private string GetLocalIPAddress()
        {
            try
            {
                // Resolves the machine's own host name and takes the first IPv4 entry in the order
                // DNS returns them. IPv6 entries are skipped.
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ip.ToString(); // First IPv4 address
                    }
                }
                // The loopback fallback does not contain "not available", so tmr_Tick accepts it
                // as a valid local address.
                return "127.0.0.1"; // Default localhost IP if no IPv4 address found
            }
            catch (HttpRequestException httpEx)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(httpEx.Message, EventName, FormName, lineNumber);
                return "Error retrieving IP address."; // Return error message
            }
            catch (Exception ex)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(ex.Message, EventName, FormName, lineNumber);
                return "Error retrieving IP address."; // Return error message
            }
        }

        /// <summary>
        /// To get network type
        /// </summary>
        private string GetNetworkType()
        {
            try
            {
                // Returns the type of the first interface reported as Up in enumeration order, for
                // example "Ethernet" or "Wireless80211". Later interfaces are not examined.
                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.OperationalStatus == OperationalStatus.Up)
                    {
                        return networkInterface.NetworkInterfaceType.ToString();
                    }
                }
                // This text lacks "not available", so a machine with no active interface is not
                // flagged for network type. The MAC check below would still flag it.
                return "No active network interfaces found.";
            }
            catch (HttpRequestException httpEx)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(httpEx.Message, EventName, FormName, lineNumber);
                return null;
            }
            catch (Exception ex)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(ex.Message, EventName, FormName, lineNumber);
                return "Error retrieving network type.";
            }
        }

        /// <summary>
        /// To get MAC Address
        /// </summary>
        private string GetMacAddress()
        {
            try
            {
                string macAddress = string.Empty;
                NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface networkInterface in networkInterfaces)
                {
                    // Check if the network interface is active and has a physical address
                    if (networkInterface.OperationalStatus == OperationalStatus.Up)
                    {
                        // Takes the address of the same first Up interface that GetNetworkType
                        // reports. ToString gives bare hex digits with no separators, for example
                        // "001A2B3C4D5E", and an empty string when the interface has no physical
                        // address.
                        macAddress = networkInterface.GetPhysicalAddress().ToString();
                        break;
                    }
                }
                // An empty result becomes this text, which tmr_Tick counts as a missing MAC
                // address.
                return string.IsNullOrEmpty(macAddress) ? "No active MAC address found." : macAddress;
            }
            catch (HttpRequestException httpEx)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(httpEx.Message, EventName, FormName, lineNumber);
                return null;
            }
            catch (Exception ex)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(ex.Message, EventName, FormName, lineNumber);
                return null;
            }
        }

        /// <summary>
        /// To get motherboard's details
        /// </summary>
        private MotherBoardInfo GetMotherBoardInfo()
        {
            try
            {
                // Only the first returned row is used. A query with no rows leaves the loop and
                // reaches the final return null.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Manufacturer, Name, SerialNumber FROM Win32_BaseBoard"))
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        return new MotherBoardInfo
                        {
                            Manufacturer = queryObj["Manufacturer"]?.ToString(),
                            Name = queryObj["Name"]?.ToString(),
                            SerialNumber = queryObj["SerialNumber"]?.ToString()
                        };
                    }
                }
            }
            catch (HttpRequestException httpEx)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(httpEx.Message, EventName, FormName, lineNumber);
                return null;
            }
            catch (Exception ex)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(ex.Message, EventName, FormName, lineNumber);
                return null;
            }
            // Reached when WMI returns no baseboard rows. tmr_Tick then marks all three
            // motherboard fields as missing.
            return null;
        }

        /// <summary>
        /// To get HDD's details
        /// </summary>
        private HDDInfo GetHDDDetails()
        {
            List<object> hardDisks = new List<object>();
            try
            {
                // Only the first disk drive in the order WMI returns them is reported.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Model, SerialNumber, Size FROM Win32_DiskDrive"))
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        return new HDDInfo
                        {
                            Model = queryObj["Model"]?.ToString(),
                            SerialNumber = queryObj["SerialNumber"]?.ToString(),
                            Size = queryObj["Size"] != null ? (Convert.ToInt64(queryObj["Size"]) / (1024 * 1024 * 1024)) + " GB" : "Unknown"
                        };
                    }
                }
            }
            catch (HttpRequestException httpEx)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(httpEx.Message, EventName, FormName, lineNumber);
                return null;
            }
            catch (Exception ex)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(ex.Message, EventName, FormName, lineNumber);
                return null;
            }
            // Reached when WMI lists no disk drives, which makes all three disk fields count as
            // missing.
            return null;
        }

        /// <summary>
        /// To get public I/P address
        /// </summary>
        private string GetPublicIPAddress()
        {
            try
            {
                // Blocks the UI thread until the public IP echo service replies, so the splash
                // screen stays frozen during the request.
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = client.GetAsync("https://api.ipify.org").GetAwaiter().GetResult();
                    // A non-success status throws here and is caught below, so the caller receives
                    // null rather than an error page. The response body is the address as plain
                    // text.
                    response.EnsureSuccessStatusCode();
                    return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
            }
            catch (HttpRequestException httpEx)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(httpEx.Message, EventName, FormName, lineNumber);
                return null;
            }
            catch (Exception ex)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(ex.Message, EventName, FormName, lineNumber);
                return null;
            }
        }

        /// <summary>
        /// To Get Geolocation Data
        /// </summary>
        private object GetGeoLocationData(string ipAddress)
        {
            // ipAddress here is the parameter, which tmr_Tick fills with its public-IP text, and
            // not the field with the local address.
            string url = $"https://ipinfo.io/{ipAddress}/json";
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
                    response.EnsureSuccessStatusCode();
                    var result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    var json = JObject.Parse(result);
                    // Also fills the static GeoLocationData as a side effect, so other code can
                    // read the location after this form is gone.
                    GeoLocationData.City = (string)json["city"]; // City
                    GeoLocationData.State = (string)json["region"]; // State (Region)
                    GeoLocationData.Country = (string)json["country"]; // Country
                    GeoLocationData.Location = (string)json["loc"]; // Latitude and Longitude

                    // Return the geolocation data as an anonymous object
                    return new
                    {
                        City = (string)json["city"],  // City
                        Region = (string)json["region"],// State (Region)
                        Country = (string)json["country"], // Country
                        Loc = (string)json["loc"] // Latitude and Longitude
                    };
                }
            }
            catch (HttpRequestException httpEx)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(httpEx.Message, EventName, FormName, lineNumber);
                return null;
            }
            catch (Exception ex)
            {
                string EventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Log the error to the database
                LogError(ex.Message, EventName, FormName, lineNumber);
                return null;
            }
        }

        /// <summary>
        /// Check network's connectivity
        /// </summary>
        /// <returns></returns>
        private bool IsNetworkAvailable()
        {
            // True when any interface is up and is not a loopback or tunnel interface. This gates
            // the two internet lookups in tmr_Tick.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Static and filled only by a successful GetGeoLocationData. Otherwise it keeps whatever
        /// values it held before.
        /// </summary>
        public static class GeoLocationData
        {
            public static string Country { get; set; }
            public static string State { get; set; }
            public static string City { get; set; }
            public static string Location { get; set; }
        }

        /// <summary>
        /// Runs the whole collection synchronously on the UI thread, then either exits the
        /// application or moves on to licence activation.
        /// </summary>
        private void tmr_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopped first so the one-second timer fires only once.
                tmr.Stop();

                // Check network availability
                bool isNetworkAvailable = IsNetworkAvailable();
                // The motherboard and disk queries run first. Their results may be null, and the
                // ?. accesses below turn that null into the fallback texts.
                var motherBoardInfo = GetMotherBoardInfo();
                var hddInfo = GetHDDDetails();

                // List to track missing details
                List<string> missingDetails = new List<string>();

                // Check each detail and add to the missing list if it's "not available"
                string userName = Environment.UserName ?? "Logged-in User Name not available";

                string domainName = Environment.UserDomainName ?? "Logged-in Domain Name not available";

                string machineName = Environment.MachineName ?? "Machine Name not available";

                string osVersion = Environment.OSVersion.ToString() ?? "OS Version not available";

                // Always yields a value, so architecture is never treated as missing.
                string architecture = Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit";

                // GetProcessorInfo never returns null, so this fallback only guards against that
                // case.
                string processorInfo = GetProcessorInfo() ?? "Processor Info not available";

                string localIp = GetLocalIPAddress() ?? "Local IP Address not available";

                string networkType = GetNetworkType() ?? "Network Type not available";

                string macAddress = GetMacAddress() ?? "MAC Address not available";

                string motherBoardManufacturer = motherBoardInfo?.Manufacturer ?? "MotherBoard Manufacturer not available";

                string motherBoardSerial = motherBoardInfo?.SerialNumber ?? "MotherBoard Serial Number not available";

                string motherBoardName = motherBoardInfo?.Name ?? "MotherBoard Name not available";

                string hddModel = hddInfo?.Model ?? "HDD Model not available";

                string hddSerial = hddInfo?.SerialNumber ?? "HDD Serial Number not available";

                string hddSize = hddInfo?.Size ?? "HDD Size not available";

                // Get public IP address only if network is available
                string publicIp = isNetworkAvailable ? (GetPublicIPAddress() ?? "Public IP Address not available") : "Not Applicable";

                // Get geolocation data
                dynamic geoLocationData = isNetworkAvailable ? GetGeoLocationData(publicIp) : null;
                // Three outcomes: the formatted location, a "not available" text when the lookup
                // failed while online, or "Not Applicable" when offline.
                string geoLocationDetails = geoLocationData != null
                    ? $"City: {geoLocationData.City}, Region: {geoLocationData.Region}, Country: {geoLocationData.Country}, Location: {geoLocationData.Loc}"
                    : isNetworkAvailable ? "Geolocation data not available" : "Not Applicable";

                // Check for missing details and add to the missing list
                if (userName.Contains("not available")) missingDetails.Add("Logged-in User Name");
                // Detection relies on each fallback text containing "not available". Any new
                // fallback text must contain that phrase, or the value will not be counted as
                // missing. For example, a null motherboard result adds three entries here.
                if (machineName.Contains("not available")) missingDetails.Add("Machine Name");
                if (osVersion.Contains("not available")) missingDetails.Add("OS Version");
                if (processorInfo.Contains("not available")) missingDetails.Add("Processor Info");
                if (localIp.Contains("not available")) missingDetails.Add("Local IP Address");
                if (networkType.Contains("not available")) missingDetails.Add("Network Type");
                if (macAddress.Contains("not available")) missingDetails.Add("MAC Address");
                if (motherBoardManufacturer.Contains("not available")) missingDetails.Add("MotherBoard Manufacturer");
                if (motherBoardSerial.Contains("not available")) missingDetails.Add("MotherBoard Serial Number");
                if (motherBoardName.Contains("not available")) missingDetails.Add("MotherBoard Name");
                if (hddModel.Contains("not available")) missingDetails.Add("HDD Model");
                if (hddSerial.Contains("not available")) missingDetails.Add("HDD Serial Number");
                if (hddSize.Contains("not available")) missingDetails.Add("HDD Size");

                // Check public IP and geolocation data if network is available
                if (isNetworkAvailable)
                {
                    // Checked only when online, because offline publicIp holds "Not Applicable".
                    if (publicIp.Contains("not available")) missingDetails.Add("Public IP Address");
                    if (geoLocationData == null) missingDetails.Add("Geolocation data");
                }

                // Build the information message
                infoMessage.AppendLine($"Logged-in User Name: {userName}");
                // The domain name and architecture are reported but never checked, so they cannot
                // stop startup.
                infoMessage.AppendLine($"Logged-in Domain Name: {domainName}");
                infoMessage.AppendLine($"Machine Name: {machineName}");
                infoMessage.AppendLine($"OS Version: {osVersion}");
                infoMessage.AppendLine($"Architecture: {architecture}");
                infoMessage.AppendLine($"Processor Info.: {processorInfo}");
                infoMessage.AppendLine($"Local IP Address: {localIp}");
                infoMessage.AppendLine($"Network Type: {networkType}");
                infoMessage.AppendLine($"Make Address: {macAddress}");
                infoMessage.AppendLine($"MotherBoard Manufacturer: {motherBoardManufacturer}");
                infoMessage.AppendLine($"MotherBoard Serial Number: {motherBoardSerial}");
                infoMessage.AppendLine($"MotherBoard Name: {motherBoardName}");
                infoMessage.AppendLine($"HDD Model: {hddModel}");
                infoMessage.AppendLine($"HDD Serial Number: {hddSerial}");
                infoMessage.AppendLine($"HDD Size: {hddSize}");
                infoMessage.AppendLine($"Public IP Address: {publicIp}");
                infoMessage.AppendLine($"Geolocation Info.: {geoLocationDetails}");

                // Show a MessageBox if there are missing details
                if (missingDetails.Count > 0)
                {
                    // For example, ["MAC Address", "HDD Size"] becomes "MAC Address, HDD Size".
                    string missingDetailsStr = string.Join(", ", missingDetails);
                    // The warning shows the whole report followed by the list of missing items.
                    MessageBox.Show(
                        $"-------------------- SYSTEM INFORMATION --------------------\n\n" +
                        $"{infoMessage}" +
                        $"-----------------------------------------------------------------------\n\n" +
                        $"The following system information is missing: {missingDetailsStr}.\n\n" +
                        $"Please check your system configuration or try using a different PC.\n" +
                        $"If the issue persists, contact your administrator for assistance.",
                        "Missing Information",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    // Dispose resources and close the application
                    DisposeResources();
                    // The return ensures LicenceActivationForm is not created after exit has been
                    // requested.
                    Application.Exit();
                    return; // Exit early since we don't want to show the Licenseform
                }

                // Open the LicenseForm after all operations are complete
                LicenceActivationForm form = new LicenceActivationForm();
                // The next form is shown before this one is hidden, so a visible window stays on
                // screen throughout.
                form.Show();
                // The form is hidden rather than closed, because closing would raise FormClosed,
                // whose handler exits the application.
                this.Hide(); // Hide the SplashScreen form    
            }
            catch (Exception ex)
            {
                // Only a message is shown. The timer is already stopped, so the splash screen
                // stays up and nothing further happens on its own.
                MessageBox.Show($"An error occurred: {ex.Message}");
            }
        }

        /// <summary>
        /// Application exit if splash screen is closed after tmr interval
        /// </summary>
        private void SplashScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the splash screen at any time ends the whole application. The disposed flag
            // keeps the connection from being released twice.
            DisposeResources();
            Application.Exit(); // Ensures application closes
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released first, then the database connection through
            // DisposeResources, which does nothing if it has already run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources();
            base.Dispose(disposing);
        }
    }
}
