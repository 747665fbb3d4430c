using WK.Libraries.TrialMakerNS;
using WK.Libraries.TrialMakerNS.Models;

namespace CymeVan
{
    public static class LicenseManager
    {
        /// <summary>
        /// Deactivates the license if it is currently enabled
        /// </summary>
        public static License DeactivateLicense()
        {
            License license = TrialMaker.RetrievedLicense;
            // Only an enabled licence is switched; any other status is left untouched, so repeated
            // calls are harmless.
            if (license.Status == LicenseStatus.Enabled)
            {
                license.Status = LicenseStatus.Disabled;
            }
            // This method itself saves nothing; it returns the record with its new status.
            return license;
        }

        /// <summary>
        /// Gets the current license status
        /// </summary>
        public static License GetLicenseStatus()
        {
            // Returns the whole record, not just its status field.
            return TrialMaker.RetrievedLicense;
        }
    }
}
