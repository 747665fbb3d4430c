using Microsoft.Win32;
using System.Management;
using System.Security.Principal;
using System.Windows.Forms;

namespace CymeVan
{
    /// <summary>
    /// Holds a query string; the shown code never runs or reads it.
    /// </summary>
    class CustomManagementObjectSearcher
    {
        private string query;

        /// <summary>
        /// A null query is stored as given, with no check.
        /// </summary>
        public CustomManagementObjectSearcher(string query)
        {
            this.query = query;
        }
    }
}
