/*
 * Narrows the role grid to rows whose IsVerified text is "Not Verified" and highlights them, and
 * releases the form's resources on disposal. Filtering copies the bound table's schema, copies the
 * matching rows into it, rebinds the grid, then colors the grid rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class InstituteMaster : Form
    {
        private void btnNotVerifiedROLE_Click(object sender, EventArgs e)
        {
            // The grid's DataSource must be a DataTable for this cast. Clone copies the columns
            // but no rows.
            DataTable notVerifiedTable = ((DataTable)dgvRole.DataSource).Clone();

            // Add rows with "Not Verified" status to the new DataTable
            foreach (DataRow row in ((DataTable)dgvRole.DataSource).Rows)
            {
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newRow = notVerifiedTable.NewRow();
                    // Values are copied through ItemArray because a DataRow can belong to only one
                    // table.
                    newRow.ItemArray = row.ItemArray;
                    notVerifiedTable.Rows.Add(newRow);
                }
            }
            // Set the DataSource to the filtered table
            dgvRole.DataSource = notVerifiedTable;

            // Color the rows in DataGridView
            foreach (DataGridViewRow row in dgvRole.Rows)
            {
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
            // Runs whether or not disposing is true, before the base form is disposed.
            DisposeResources();
            base.Dispose(disposing);
        }

    }
}
