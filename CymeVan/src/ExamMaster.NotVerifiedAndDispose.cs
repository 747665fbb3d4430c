using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ExamMaster : Form
    {
        private void btnNotVerifiedExam_Click(object sender, EventArgs e)
        {
            // The cast assumes the grid is bound directly to a DataTable; after one click it is
            // bound to the filtered copy, so a second click filters that copy again.
            DataTable originalData = (DataTable)dgvExamMaster.DataSource;

            // Create a clone of the data structure (no rows)
            DataTable filteredTable = originalData.Clone();

            // Loop through original data rows and copy those that are "Not Verified"
            foreach (DataRow row in originalData.Rows)
            {
                // Compares the cell's text exactly, so only rows whose IsVerified value reads "Not
                // Verified" are kept; a DBNull cell gives an empty string and is skipped.
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newRow = filteredTable.NewRow();
                    newRow.ItemArray = row.ItemArray;
                    filteredTable.Rows.Add(newRow);
                }
            }

            // Bind the filtered table back to DataGridView
            dgvExamMaster.DataSource = filteredTable;

            // Apply row formatting if needed
            foreach (DataGridViewRow row in dgvExamMaster.Rows)
            {
                // The grid rows exist only after the rebinding above, so the colouring must follow
                // it.
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    row.DefaultCellStyle.BackColor = Color.Red;
                    row.DefaultCellStyle.ForeColor = Color.White;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so it also runs during finalization.
            DisposeResources();
            base.Dispose(disposing);
        }
    }
}
