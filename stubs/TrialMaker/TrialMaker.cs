// Stand-in for WK.Libraries.TrialMakerNS (licensing library, not served here). It holds no licence on this
// machine and makes none: RetrievedLicense is neither a trial nor a full licence, and validating it reports
// an empty licence. Nothing here can make a licence pass.
using System.Collections.Generic;
using WK.Libraries.TrialMakerNS.Models;

namespace WK.Libraries.TrialMakerNS.Models
{
    public enum LicenseTypes { None, Trial, Full }
    public enum LicenseStatus { Enabled, Disabled }
    public enum ValidationErrors { LicenseEmpty, SystemDateChanged, LicenseCorrupted, HardwareIdMisMatched, ProductIdMisMatched, ProductNameMisMatched }

    public class DeviceInfo
    {
        public List<string> HardwareID { get; } = new List<string>();
    }

    public class License
    {
        public LicenseTypes Type { get; } = LicenseTypes.None;
        public string LicenseKey { get; } = string.Empty;
        public List<string> HardwareIDs { get; } = new List<string>();
        public DeviceInfo DeviceInfo { get; } = new DeviceInfo();
        public LicenseStatus Status { get; set; } = LicenseStatus.Disabled;
    }
}

namespace WK.Libraries.TrialMakerNS
{
    public static class TrialMaker
    {
        /// <summary>The licence found on this machine: none.</summary>
        public static License RetrievedLicense { get; } = new License();

        /// <summary>What is wrong with the retrieved licence.</summary>
        public static List<ValidationErrors> Validate()
        {
            return new List<ValidationErrors> { ValidationErrors.LicenseEmpty };
        }
    }
}
