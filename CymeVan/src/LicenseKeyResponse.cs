namespace CymeVan
{
    /// <summary>
    /// The JSON answer of the licence server's get-license-key-details call: response.licenseKey.validity.
    /// </summary>
    public class LicenseKeyResponse
    {
        public ResponseData response { get; set; }

        public class ResponseData
        {
            public LicenseKeyData licenseKey { get; set; }
        }

        public class LicenseKeyData
        {
            public int validity { get; set; }
        }
    }
}
