/*
 * Turns a list of license validation errors into one message box for the user, so a caller passes
 * the list after validation and gets at most one dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WK.Libraries.TrialMakerNS.Models;

namespace CymeVan
{
    public static class CheckValidationFunction
    {
        /// <summary>
        /// Shows a message only for the first recognised error in list order. An empty list, or one
        /// holding only other error values, shows nothing. Example: [SystemDateChanged,
        /// LicenseCorrupted] shows only the backdating message.
        /// </summary>
        public static void HandleValidationErrors(List<ValidationErrors> validationErrors)
        {
            // An error that matches no branch falls through to the next item.
            foreach (var error in validationErrors)
            {
                if (error == ValidationErrors.LicenseEmpty)
                {
                    MessageBox.Show("The license is empty.");
                    // Returning here ends the loop, so later errors never raise a second dialog.
                    return;
                }
                else if (error == ValidationErrors.SystemDateChanged)
                {
                    MessageBox.Show("Please do not backdate your system.");
                    return;
                }
                else if (error == ValidationErrors.LicenseCorrupted)
                {
                    MessageBox.Show("The license is corrupted.");
                    return;
                }
                else if (error == ValidationErrors.HardwareIdMisMatched)
                {
                    MessageBox.Show("The device Hardware ID does not match the Hardware ID registered with the license.");
                    return;
                }
                else if (error == ValidationErrors.ProductIdMisMatched)
                {
                    MessageBox.Show("The license's product ID does not mtch the original product ID.");
                    return;
                }
                else if (error == ValidationErrors.ProductNameMisMatched)
                {
                    MessageBox.Show("The license's product name does not match the original product name.");
                    return;
                }
            }
        }
    }
}
