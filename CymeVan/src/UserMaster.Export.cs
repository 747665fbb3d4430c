/*
 * Fills the role list for a chosen designation, resets the role-and-rights search area, releases
 * the form's database connection, and exports either the users grid or the role-and-rights grid to
 * a CSV file. Both export handlers check the form's "View" right first. Each then reads the
 * DataTable behind its grid, asks for a target file through a SaveFileDialog, and writes a header
 * line followed by one line per row. Cells holding commas, quotes or newlines are quoted. A
 * finished export shows a confirmation and records an activity entry. Exceptions inside each
 * handler's try block go to LogError with the method name, form name and line number, and the user
 * sees no error message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class UserMaster : Form
    {
        /// <summary>
        /// Rebuilds the role combo from the current institute, department and designation
        /// selections each time the designation changes.
        /// </summary>
        private void cmbDesig_S_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                DbConnecton();

                string query;
                // When the login is "Obvitra" and OrgId is 0, roles from every organization are
                // listed. Any other login, or a nonzero OrgId, limits the list to roles of OrgId.
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    query = @"select Rid,RName from Inst_Role_Master
                                   where DeleteStatus=0 and InstId=@InstId and DeptId =@DeptId and DesgId=@DesgId";
                }
                else
                {
                    query = @"select Rid,RName from Inst_Role_Master
                                   where DeleteStatus=0 and InstId=@InstId and DeptId =@DeptId and DesgId=@DesgId and OrganizationId=@OrgId";
                }

                // All four parameters are bound whichever query text was chosen, so @OrgId is
                // passed even to the query that does not filter by organization.
                System.Data.Common.DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@InstId", cmbInstitute_S.SelectedValue);
                AddParameter(cmd, "@DeptId", cmbDept_S.SelectedValue);
                AddParameter(cmd, "@DesgId", cmbDesig_S.SelectedValue);
                AddParameter(cmd, "@OrgId", OrgId);
                System.Data.Common.DbDataAdapter cda = _dbManager.CreateDataAdapter(cmd);
                DataTable dts = new DataTable();
                cda.Fill(dts);
                // A placeholder row with Rid 0 and the text "--Select--" is inserted at index 0
                // after the fill. The combo therefore opens on a neutral choice, and SelectedValue
                // is 0 while that row is chosen.
                DataRow row = dts.NewRow();
                row[0] = 0;
                row[1] = "--Select--";
                dts.Rows.InsertAt(row, 0);
                // Binding a new DataTable replaces the previous role list completely, so roles
                // left over from an earlier designation do not remain.
                cmbRole_S.DataSource = dts;
                cmbRole_S.DisplayMember = "RName";
                cmbRole_S.ValueMember = "Rid";

                connection.Close();
            }
            catch (Exception ex)
            {
                // The current method name and line number are recorded with the full exception
                // text; the handler then simply returns.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError("An Eroor Occure : " + ex, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// The three Fill calls run before the try block, so an exception thrown by any of them is
        /// not caught by this handler's catch.
        /// </summary>
        private void btnClearRole_Click(object sender, EventArgs e)
        {
            FillDepartment();
            FillDesignation();
            FillRole();
            try
            {
                // Each search combo's Text is set to the same placeholder caption used by the
                // inserted "--Select--" rows.
                this.cmbUser_S.Text = "--Select--";
                this.cmbInstitute_S.Text = "--Select--";
                this.cmbDept_S.Text = "--Select--";
                this.cmbDesig_S.Text = "--Select--";
                this.cmbRole_S.Text = "--Select--";

                // Setting DataSource to null unbinds the grid. Columns.Clear also removes any
                // columns that were added outside the binding, so the next binding starts from an
                // empty column set.
                this.dgvRoleRight.DataSource = null;
                this.dgvRoleRight.Columns.Clear();
                this.panelRoleRight.Visible = false;


                // The not-verified button and its count label are hidden together with the rights
                // panel, so none of them show stale results after a reset.
                this.btnNotVaerifiedRR.Visible = false;
                this.lblNotVaerifiedRRCount.Visible = false;
            }

            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError("An Eroor Occure : " + ex, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Closes and disposes the form's connection at most once. Because disposed is set in
        /// finally, even a close or dispose that throws marks the resources as released, and every
        /// later call returns without doing anything.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    if (connection != null)
                    {
                        // Only an open connection is closed before Dispose is called; a connection
                        // in any other state goes straight to Dispose.
                        if (connection.State == System.Data.ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        connection.Dispose();
                    }
                }
                catch (System.Exception ex)
                {
                    string methodName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("Error while disposing resources:: " + ex, methodName, FormName, lineNumber);
                }
                finally
                {
                    disposed = true;
                }
            }
        }

        /// <summary>
        /// Exports the table behind the users grid. Without the "View" right, only the
        /// access-denied message is shown and no file dialog opens.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            bool btnExportRight = roleRightManager.CheckRight(RightsFormName, "View");
            if (btnExportRight == false)
            {
                MessageBox.Show("You do not have permission to export data from the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    // The as-cast gives null when the grid is unbound or bound to something other
                    // than a DataTable. In either case the user gets the no-data message and the
                    // method returns.
                    DataTable dtExport = dgvUsers.DataSource as DataTable;
                    if (dtExport == null)
                    {
                        MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "CSV files (*.csv)|*.csv";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = sfd.FileName;
                        // StreamWriter(path) creates the chosen file or overwrites an existing
                        // one. The using block closes the file before the confirmation is shown.
                        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filePath))
                        {
                            bool firstColumn = true;

                            // Write headers (avoid extra comma at the end)
                            foreach (DataGridViewColumn column in dgvUsers.Columns)
                            {
                                // The UpdateUser and RmvUser columns are never exported, even when
                                // they are visible.
                                if ((column.Name == "UpdateUser" || column.Name == "RmvUser"))
                                {
                                    continue;
                                }

                                // The exported columns are the visible ones plus the Password
                                // column even when it is hidden. The row loop uses the same two
                                // tests, which keeps each header above its cells; changing one
                                // loop without the other shifts every later column.
                                if (column.Visible || column.DataPropertyName == "Password")
                                {
                                    if (!firstColumn)
                                    {
                                        writer.Write(",");
                                    }
                                    WriteCSVCell(writer, column.HeaderText);
                                    firstColumn = false;
                                }
                            }
                            writer.WriteLine(); // Write new line for data rows

                            // Write data rows
                            foreach (DataRow row in dtExport.Rows)
                            {
                                // Rows are read from the DataTable itself, not from the grid's
                                // displayed rows. They therefore follow the table's own order, and
                                // each cell is looked up by the column's DataPropertyName.
                                firstColumn = true;
                                foreach (DataGridViewColumn column in dgvUsers.Columns)
                                {
                                    if ((column.Name == "UpdateUser" || column.Name == "RmvUser"))
                                    {
                                        continue;
                                    }

                                    if (column.Visible || column.DataPropertyName == "Password")
                                    {
                                        if (!firstColumn)
                                        {
                                            writer.Write(",");
                                        }

                                        // If a visible column has no data property,
                                        // row[columnName] throws. The catch then logs it, and the
                                        // file is left partly written.
                                        string columnName = column.DataPropertyName;

                                        // Force Password column to be an empty string
                                        if (columnName == "Password")
                                        {
                                            WriteCSVCell(writer, string.Empty);
                                        }

                                        else
                                        {
                                            WriteCSVCell(writer, row[columnName].ToString());
                                        }

                                        firstColumn = false;
                                    }
                                }
                                writer.WriteLine(); // Move to the next row
                            }
                        }

                        // The activity entry is recorded only when the confirmation dialog returns
                        // OK, after the file has been fully written and closed.
                        DialogResult result = MessageBox.Show("User data has been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (result == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Export", "User Master - Users", UserIDLogin);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string methodName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("An Error Occurred: " + ex, methodName, FormName, lineNumber);
                }
            }

        }

        //common method
        private void WriteCSVCell(System.IO.StreamWriter writer, string cellContent)
        {
            // Prevent splitting the text with commas
            if (cellContent.Contains(",") || cellContent.Contains("\"") || cellContent.Contains("\n"))
            {
                // Wraps the text in double quotes and doubles each embedded quote. For example,
                // Smith, "Jr" is written as "Smith, ""Jr""". Text with no comma, quote or newline
                // is written unchanged.
                writer.Write("\"" + cellContent.Replace("\"", "\"\"") + "\"");
            }
            else
            {
                writer.Write(cellContent);
            }
        }

        /// <summary>
        /// Exports the table behind the role-and-rights grid. Unlike the users export, its columns
        /// come from the DataTable, so the grid's column visibility has no effect and only the
        /// names in excludedColumns are dropped.
        /// </summary>
        private void btnExport1_Click(object sender, EventArgs e)
        {

            bool btnExportRight = roleRightManager.CheckRight(RightsFormName, "View");
            if (btnExportRight == false)
            {
                MessageBox.Show("You do not have permission to export data from the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    // Cast the DataSource to DataTable (assuming it is a DataTable)
                    DataTable dtExport = dgvRoleRight.DataSource as DataTable;
                    if (dtExport == null)
                    {
                        MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Initialize SaveFileDialog
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "CSV files (*.csv)|*.csv";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = sfd.FileName;

                        // List of columns to exclude
                        List<string> excludedColumns = new List<string>
                        {
                            "id",
                            "UserId",
                            "RoleId",
                            "DesignationId",
                            "DepartmentId",
                            "InstituteId",
                            "OrganizationId",
                            "CreatedBy",
                            "CreatedDate",
                            "UpdatedBy",
                            "UpdatedDate",
                            "Created_IP_Last",
                            "Updated_IP_Last",
                            "CRC",
                            "IsVerified",
                            "View",
                            "Create",
                            "Update",
                            "Delete"
                        };

                        // Write data to CSV
                        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filePath))
                        {
                            // List.Contains compares names case-sensitively. A column named "ID"
                            // or "userId" is therefore not matched by the exclusion list and is
                            // exported.
                            bool firstColumn = true;

                            // Write headers
                            for (int i = 0; i < dtExport.Columns.Count; i++)
                            {
                                string columnName = dtExport.Columns[i].ColumnName;

                                if (excludedColumns.Contains(columnName)) continue; // Skip excluded columns

                                if (!firstColumn)
                                {
                                    writer.Write(",");
                                }
                                // Header names are written as they are, without the quoting
                                // applied to data cells.
                                writer.Write(columnName);
                                firstColumn = false;
                            }
                            writer.WriteLine(); // Write new line for data rows

                            // Write data rows
                            foreach (DataRow row in dtExport.Rows)
                            {
                                firstColumn = true;
                                for (int i = 0; i < dtExport.Columns.Count; i++)
                                {
                                    string columnName = dtExport.Columns[i].ColumnName;

                                    if (excludedColumns.Contains(columnName)) continue; // Skip excluded columns

                                    if (!firstColumn)
                                    {
                                        writer.Write(",");
                                    }

                                    // A DBNull value gives an empty string here, which fails the
                                    // int parse and is written as an empty cell.
                                    string cellValue = row[columnName].ToString();

                                    // Convert 1 → TRUE
                                    if (int.TryParse(cellValue, out int intValue))
                                    {
                                        // Any value that parses as an int becomes a flag. For
                                        // example, "1" becomes TRUE, while "0", "2" and "-1"
                                        // become FALSE. Text such as "1.0", "True" or a name stays
                                        // as it is. This applies to every column not in the
                                        // exclusion list.
                                        cellValue = (intValue == 1) ? "TRUE" : "FALSE";
                                    }

                                    // Escape CSV values (handle commas, newlines, and quotes)
                                    if (cellValue.Contains(",") || cellValue.Contains("\"") || cellValue.Contains("\n"))
                                    {
                                        // This is the same quoting rule as WriteCSVCell, applied
                                        // inline after the flag conversion. The converted TRUE and
                                        // FALSE never need quotes.
                                        cellValue = "\"" + cellValue.Replace("\"", "\"\"") + "\"";
                                    }

                                    writer.Write(cellValue);
                                    firstColumn = false;
                                }
                                writer.WriteLine(); // Move to the next row
                            }
                        }

                        // As in the users export, the activity entry is recorded only once the
                        // confirmation returns OK.
                        DialogResult result = MessageBox.Show("Role & Rights Data exported to CSV file successfully.", "Export Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (result == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Export", "User Master - Role & Rights", UserIDLogin);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string methodName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("An Eroor Occure : " + ex, methodName, FormName, lineNumber);
                }
            }
        }
    }
}
