/*
 * Backs the exam form's template picker, paper-series and barcode dropdowns, and its CSV export
 * and import of exam records. The dropdown loaders query the database over the shared connection
 * field, which each one first sets up with DbConnecton, opens and closes again, and they insert a
 * "--Select--" row with value 0 at the top of each list. Export writes the visible rows of
 * dgvExamMaster to a CSV file. Import checks the header row against a fixed set of 18 columns,
 * then inserts one Exam_Master row per valid line along with a comma-joined CRC string, and
 * reloads the grid with GetExamData.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using ListViewItem = System.Windows.Forms.ListViewItem;
using Timer = System.Windows.Forms.Timer;

namespace CymeVan
{
    public partial class ExamMaster : Form
    {
        private void FillTemplate()
        {
            try
            {
                // DbConnecton prepares the shared connection field, and the open check stops a
                // second Open call on a connection that is already open.
                DbConnecton();
                if (connection.State != ConnectionState.Open) { connection.Open(); }
                string query;
                // The user "Obvitra" with OrgId 0 sees templates for the chosen institute across
                // all organisations. Everyone else is limited to templates whose exam, institute
                // and user rows all belong to OrgId and that institute.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = $"select DISTINCT Temp_ID,Temp_Name \r\n                                    FROM Template_Master TM\r\n                                    LEFT JOIN Exam_Master EM ON EM.Eid = TM.Exam_ID\r\n                                    left join Institute_Master IM ON IM.Inid = EM.InstituteId\r\n                                    where EM.InstituteId = @InstId\r\n                                        AND IM.Inid = @InstId\r\n                                    and IM.DeleteStatus = 0 AND TM.Delete_Status = 0";
                }
                else
                {
                    query = $"select DISTINCT Temp_ID,Temp_Name \r\n                                    FROM Template_Master TM\r\n                                    LEFT JOIN Exam_Master EM ON EM.Eid = TM.Exam_ID\r\n                                    left join Institute_Master IM ON IM.Inid = EM.InstituteId\r\n                                    left join UserMaster UM ON UM.InstituteId = EM.InstituteId \r\n                                    where EM.OrganizationId = @OrgId\r\n\t\t\t\t\t\t\t\t\t\tAND UM.OrganizationId = @OrgId\r\n\t\t\t\t\t\t\t\t\t\tAND IM.OrganizationId = @OrgId\r\n\t\t\t\t\t\t\t\t\t\tAND IM.Inid = @InstId\r\n\t\t\t\t\t\t\t\t\t\tAND EM.InstituteId = @InstId\r\n\t\t\t\t\t\t\t\t\t\tAND UM.InstituteId = @InstId\r\n                                    and IM.DeleteStatus = 0 and UM.DeleteStatus=0 AND TM.Delete_Status = 0";
                }
                // The command is built through _dbManager rather than a concrete provider class,
                // so only the DbCommand and DbDataAdapter base APIs are used here.
                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@InstId", cmbInstitute.SelectedValue);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                // The adapter has already filled the table, so the connection can be closed before
                // the placeholder row is added and the table is bound.
                if (connection.State != ConnectionState.Closed) { connection.Close(); }
                // The placeholder row gets Temp_ID 0 and sits at index 0.
                // ddlTemp_SelectedIndexChanged reads index 0 as "no template chosen" and unlocks
                // the block-size box again.
                DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                // DataSource is set before DisplayMember and ValueMember, so each list entry is a
                // DataRowView, and SelectedValue gives Temp_ID only after ValueMember is set.
                ddlTemp.DataSource = dt;
                ddlTemp.DisplayMember = "Temp_Name";
                ddlTemp.ValueMember = "Temp_ID";
            }
            catch (Exception ex)
            {
                string functionName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, functionName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Ticking the box enables ddlTemp and re-queries the templates on every tick, so the list
        /// follows the institute chosen at that moment. Unticking only disables the list and keeps
        /// its current selection.
        /// </summary>
        private void chkUseExistTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseExistTemp.Checked)
            {
                ddlTemp.Enabled = true;
                FillTemplate();
            }
            else if (!chkUseExistTemp.Checked)
            {
                ddlTemp.Enabled = false;
            }
        }

        /// <summary>
        /// When a real template is chosen, the answer block size is taken from that template's exam
        /// and the box is locked. Choosing the placeholder unlocks the box again.
        /// </summary>
        private void ddlTemp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlTemp.SelectedIndex != 0 && ddlTemp.SelectedItem.ToString() != "--Select--")
            {
                // The box is disabled before the lookup, so the user cannot pick a size that
                // differs from the template's exam.
                cmbAnsBlockSize.Enabled = false;
                DbConnecton();
                if (connection.State != ConnectionState.Open) { connection.Open(); }
                if (connection.State != ConnectionState.Open) { connection.Open(); }
                // The query joins the template back to its exam through Exam_ID and reads the
                // exam's Block value. Only the first row returned is used.
                string query2 = "SELECT EM.Block \r\n                   FROM Exam_Master EM\r\n                   LEFT JOIN Template_Master TM ON TM.Exam_ID = EM.Eid\r\n                   WHERE TM.Delete_Status = 0\r\n                     AND TM.Temp_ID = @TempId";
                DbCommand cmd = _dbManager.CreateCommand(query2, connection);
                AddParameter(cmd, "@TempId", ddlTemp.SelectedValue);
                DbDataAdapter adap = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                adap.Fill(dt);
                // Items are matched by their string form against Block. For example, if Block is
                // 4, the item whose ToString() is "4" gets selected. If nothing matches, the
                // previous selection stays as it is.
                foreach (var item in cmbAnsBlockSize.Items)
                {
                    if (item.ToString() == dt.Rows[0]["Block"].ToString())
                    {
                        cmbAnsBlockSize.SelectedItem = item;
                        break;
                    }
                }
                if (connection.State != ConnectionState.Closed) { connection.Close(); }
            }
            else if (ddlTemp.SelectedIndex == 0)
            {
                // Going back to the placeholder re-enables manual choice and selects the item at
                // index 1, the second entry in the box, as the default.
                cmbAnsBlockSize.Enabled = true;
                if (cmbAnsBlockSize.Items.Count > 0)
                {
                    cmbAnsBlockSize.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Rebuilds the displayed summary text when the dropdown closes, because closing can reset
        /// the text the control shows.
        /// </summary>
        private void cmbPaperSeries1_DropDownClosed(object sender, EventArgs e)
        {
            UpdateComboBoxText();
        }

        private void cmbPaperSeries1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // BeginUpdate and EndUpdate wrap the text rebuild so the control repaints once instead
            // of on each change.
            cmbPaperSeries1.BeginUpdate();
            UpdateComboBoxText();
            cmbPaperSeries1.EndUpdate();
        }
        /// <summary>
        /// Joins the names of the checked paper-series items with ", " and puts the result in the
        /// combo's text. For example, checked items A and C give "A, C". With nothing checked, the
        /// text becomes empty.
        /// </summary>
        private void UpdateComboBoxText()
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // The checked items have a different type depending on the form's mode. In create
                // mode they are CCBoxItem and their Name is used. Otherwise they are CCBoxItem1
                // and their Text is used. A cast that doesn't match the item type ends up in the
                // catch block.
                if (lblTaskExam.Text == "Create New Exam")
                {
                    foreach (CCBoxItem item in cmbPaperSeries1.CheckedItems)
                    {
                        sb.Append(item.Name).Append(", ");
                    }
                }
                else
                {
                    foreach (CCBoxItem1 item in cmbPaperSeries1.CheckedItems)
                    {
                        sb.Append(item.Text).Append(", ");
                    }
                }

                if (sb.Length > 0)
                {
                    // This runs only when at least one item was appended, so the builder always
                    // ends in ", " at this point.
                    sb.Length -= 2; // Remove the trailing ", "
                }

                cmbPaperSeries1.Text = sb.ToString();
            }
            catch (Exception ex)
            {
                string functionName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message.ToString(), functionName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Fills cmbBarcodeLang with the barcode rows whose Barcode_Type matches the chosen mark
        /// type. Clearing the mark type instead clears and disables the barcode list.
        /// </summary>
        private void MarkTypeOMRSB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MarkTypeOMRSB.SelectedIndex != -1)
            {
                cmbBarcodeLang.Enabled = true;
                // Both 1D orientations share one barcode type, so the literal "1D" is bound
                // instead of the combo text, which would not match Barcode_Type.
                if (MarkTypeOMRSB.Text == "1D - Horizontal" || MarkTypeOMRSB.Text == "1D - Vertical")
                {
                    DbConnecton();
                    if (connection.State != ConnectionState.Open) { connection.Open();     }
                    string barcodeType = "1D";

                    string queryBarcode = "select ID,Barcode_Name from Barcode WHERE Barcode_Type = @Barcode_Type";
                    DbCommand cmdBarcode = _dbManager.CreateCommand(queryBarcode, connection);
                    AddParameter(cmdBarcode, "@Barcode_Type", barcodeType);
                    DbDataAdapter adBarcode = _dbManager.CreateDataAdapter(cmdBarcode);
                    DataTable dtBarcode = new DataTable();
                    adBarcode.Fill(dtBarcode);
                    connection.Close();

                    // As in the template list, a placeholder row with ID 0 is put at index 0 so
                    // that the first entry means nothing has been chosen.
                    DataRow dr = dtBarcode.NewRow();
                    dr[0] = 0;
                    dr[1] = "--Select--";
                    dtBarcode.Rows.InsertAt(dr, 0);
                    cmbBarcodeLang.DataSource = dtBarcode;
                    cmbBarcodeLang.DisplayMember = "Barcode_Name";
                    cmbBarcodeLang.ValueMember = "ID";
                }
                else if (MarkTypeOMRSB.Text == "2D")
                {
                    DbConnecton();
                    if (connection.State != ConnectionState.Open) { connection.Open(); }
                    string queryBarcode = "select ID,Barcode_Name from Barcode WHERE Barcode_Type = @Barcode_Type";

                    DbCommand cmdBarcode = _dbManager.CreateCommand(queryBarcode, connection);
                    // For 2D the combo text is bound directly. Mark types other than the three
                    // named here leave the barcode list as it was, but still enabled.
                    AddParameter(cmdBarcode, "@Barcode_Type", MarkTypeOMRSB.Text);
                    DbDataAdapter adBarcode = _dbManager.CreateDataAdapter(cmdBarcode);
                    DataTable dtBarcode = new DataTable();
                    adBarcode.Fill(dtBarcode);
                    connection.Close();

                    DataRow dr = dtBarcode.NewRow();
                    dr[0] = 0;
                    dr[1] = "--Select--";
                    dtBarcode.Rows.InsertAt(dr, 0);
                    cmbBarcodeLang.DataSource = dtBarcode;
                    cmbBarcodeLang.DisplayMember = "Barcode_Name";
                    cmbBarcodeLang.ValueMember = "ID";
                }
            }
            else if (MarkTypeOMRSB.SelectedIndex == -1)
            {
                // Setting SelectedIndex to -1 before disabling leaves no barcode chosen while
                // there is no mark type.
                cmbBarcodeLang.SelectedIndex = -1;
                cmbBarcodeLang.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the grid's visible rows to a CSV file the user picks. Every value column is
        /// wrapped in double quotes, and checkbox columns are written as bare TRUE or FALSE, which
        /// is the form btnImport_Click reads back as true.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Export is gated on the "View" right, not a separate export right. Without it, the
            // method stops before touching the grid.
            bool hasPermission = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasPermission)
            {
                MessageBox.Show(
                    "You do not have permission to export data from the " + RightsSubMenu + " module.",
                    "Access Denied",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }
            try
            {
                // The export needs the grid to be bound to a DataTable. The table is only checked,
                // though, and the values are read from the grid's rows and cells, so the current
                // sort order and hidden columns are reflected in the file.
                DataTable dataTable = dgvExamMaster.DataSource as DataTable;
                if (dataTable == null)
                {
                    MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Filter = "CSV files (*.csv)|*.csv"
                };
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog.FileName;

                    // The using block flushes and closes the file before the success message, so
                    // the file is complete when the user sees it. Cancelling the dialog writes
                    // nothing and logs no activity.
                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        // Write headers (Exclude 'Update' and 'Delete' columns)
                        for (int i = 0; i < dgvExamMaster.Columns.Count; i++)
                        {
                            DataGridViewColumn column = dgvExamMaster.Columns[i];
                            // The same visibility and header test is repeated for the data cells
                            // below, so each row lines up with the header row column for column.
                            if (column.Visible && column.HeaderText != "Update" && column.HeaderText != "Delete")
                            {
                                writer.Write("\"" + column.HeaderText + "\"");
                                // The comma is decided by the column's position in the grid, not
                                // by whether a later column will be written.
                                if (i < dgvExamMaster.Columns.Count - 1) writer.Write(",");
                            }
                        }
                        writer.WriteLine();

                        // Write rows (Exclude 'Update' and 'Delete' columns)
                        foreach (DataGridViewRow row in dgvExamMaster.Rows)
                        {
                            // IsNewRow skips the blank entry row that a grid allowing new rows
                            // shows at the bottom.
                            if (!row.IsNewRow)
                            {
                                for (int i = 0; i < dgvExamMaster.Columns.Count; i++)
                                {
                                    DataGridViewColumn column = dgvExamMaster.Columns[i];
                                    if (column.Visible && column.HeaderText != "Update" && column.HeaderText != "Delete")
                                    {
                                        object cellValue = row.Cells[i].Value;

                                        // Handle Checkbox columns (Negative, Multi-Attempt, Flags)
                                        if (column is DataGridViewCheckBoxColumn)
                                        {
                                            bool isTrue = false;
                                            // Checkbox cells can hold a bool, a string such as
                                            // "True" or "1", or an integer. Anything else,
                                            // including a null or DBNull value, counts as false.
                                            // For example, the string "true" gives TRUE and the
                                            // long 0 gives FALSE.
                                            if (cellValue is bool) isTrue = (bool)cellValue;
                                            else if (cellValue is string) isTrue = string.Equals(cellValue.ToString(), "True", StringComparison.OrdinalIgnoreCase) || string.Equals(cellValue.ToString(), "1");
                                            else if (cellValue is int || cellValue is long) isTrue = Convert.ToInt32(cellValue) == 1;

                                            writer.Write(isTrue ? "TRUE" : "FALSE");
                                        }
                                        else
                                        {
                                            // Replace null/empty cells with ""
                                            string formattedValue = "\"" + (cellValue?.ToString() ?? string.Empty) + "\"";
                                            // Null values become an empty quoted field. Values are
                                            // wrapped in quotes as they are, so any quote
                                            // characters inside them are written unchanged.
                                            writer.Write(formattedValue);
                                        }

                                        if (i < dgvExamMaster.Columns.Count - 1) writer.Write(",");
                                    }
                                }
                                writer.WriteLine();
                            }
                        }
                    }
                    // The activity log entry is written only after the success box returns OK.
                    DialogResult result = MessageBox.Show("The exam data has been successfully exported to a CSV file.", "Export Complete",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Export", "Exam Master", LogUserId);
                    }
                }
            }
            catch (Exception ex)
            {
                string functionName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, functionName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Imports exams from a CSV file. First it checks the header row as a whole, then it
        /// handles each data row on its own: a row is skipped, counted as invalid, counted as a
        /// duplicate, counted as an unknown institute, or inserted. At the end it shows a summary
        /// and reloads the grid.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Import is gated on the "Create" right, since it adds Exam_Master rows.
            bool hasPermission = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!hasPermission)
            {
                MessageBox.Show(
                    "You do not have permission to import data from the " + RightsSubMenu + " module.",
                    "Access Denied",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "CSV Files|*.csv",
                Title = "Select a CSV File"
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The whole file is read into memory. An empty file has no lines[0], so
                    // indexing it throws and the general catch logs the error.
                    string[] lines = File.ReadAllLines(openFileDialog.FileName);
                    // The header row is split on every comma with no quote handling, unlike the
                    // data rows, which go through ParseCsvLine.
                    string[] headers = lines[0].Split(',');
                    List<string> headerCheckedValues = new List<string>();
                    List<string> duplicateColumns = new List<string>();
                    List<string> missingColumns = new List<string>();
                    List<string> extraColumns = new List<string>();
                    List<string> blankColumns = new List<string>();

                    // Trim column names
                    for (int i = 0; i < headers.Length; i++)
                    {
                        headers[i] = headers[i].Trim();
                    }

                    // Blank headers are reported by their 1-based column position. For example,
                    // the header line "A,,B" reports "Column 2".
                    for (int i = 0; i < headers.Length; i++)
                    {
                        if (string.IsNullOrEmpty(headers[i]))
                        {
                            blankColumns.Add("Column " + (i + 1));
                        }
                    }
                    // Header names are compared exactly after trimming, so "Exam Name" and "exam
                    // name" count as two different columns, not a duplicate.
                    foreach (var header in headers)
                    {
                        if (headerCheckedValues.Contains(header))
                        {
                            duplicateColumns.Add(header);
                        }
                        else
                        {
                            headerCheckedValues.Add(header);
                        }
                    }

                    // These 18 names must all be present and no others may appear. Their order in
                    // the file doesn't matter here, but each data row is read by fixed position
                    // below, so the values must come in this order.
                    string[] requiredColumns = { "Institute Name", "Exam Name", "Exam Date", "No of Questions",
                           "Option Per Question", "Total Marks", "Answer In Words", "Negative Marking", "Multi-Attempt",
                        "Capture Roll Number", "Subject code", "Paper Type", "OMR BarCode", "Mobile Number", "Other1",
                        "Other2", "Other3", "Other4" };

                    bool hasAllRequiredColumns = true;
                    foreach (var column in requiredColumns)
                    {
                        if (!headers.Contains(column))
                        {
                            hasAllRequiredColumns = false;
                            missingColumns.Add(column);
                        }
                    }

                    // A blank header is also not a required name, so it is counted here as an
                    // extra column as well as a blank one.
                    foreach (var header in headers)
                    {
                        if (!requiredColumns.Contains(header))
                        {
                            extraColumns.Add(header);
                        }
                    }

                    // Any header problem stops the whole import before the database is opened, and
                    // every problem found is listed in a single warning.
                    if (duplicateColumns.Count > 0 || hasAllRequiredColumns == false || extraColumns.Count > 0 || blankColumns.Count > 0)
                    {
                        string message = "";
                        if (duplicateColumns.Count > 0)
                        {
                            message += "Duplicate column names found: " + string.Join(", ", duplicateColumns) + "\n\n";
                        }
                        if (missingColumns.Count > 0)
                        {
                            message += "The following required columns are missing from the CSV file:\n" + string.Join("\n", missingColumns) + "\n\n";
                        }
                        if (extraColumns.Count > 0)
                        {
                            message += "The following extra columns are found in the CSV file and will be removed:\n" + string.Join("\n", extraColumns) + "\n\n";
                        }
                        if (blankColumns.Count > 0)
                        {
                            message += "The following columns are blank and will be ignored:\n" + string.Join(", ", blankColumns);
                        }

                        MessageBox.Show(message, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (headers.Length != 18)
                    {
                        MessageBox.Show("CSV file format is incorrect.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The counters and lists below collect the skipped rows for the final summary.
                    // Each rejection reason has its own count and its own list of file row
                    // numbers.
                    int invalidEntriesCount = 0;
                    int duplicateInstituteCount = 0;
                    int instituteNotExist = 0;
                    List<int> invalidLines = new List<int>();
                    List<int> duplicateLines = new List<int>();
                    List<string> instituteValue = new List<string>();
                    List<int> instituteLineNo = new List<int>();
                    List<string> duplicateInstitute = new List<string>();
                    int totalImportedCount = 0;
                    DbConnecton();
                    {
                        if (connection.State != ConnectionState.Open) { connection.Open(); }
                        // Data starts at lines[1]. Messages use i + 1, the row number in the file,
                        // so lines[1] is reported as row 2.
                        for (int i = 1; i < lines.Length; i++)
                        {
                            // ParseCsvLine keeps commas that are inside quotes and drops the quote
                            // characters, so values written by the export come back without their
                            // quotes.
                            string[] data = ParseCsvLine(lines[i]);

                            // A row with the wrong number of fields gets its own message box and
                            // is skipped. It is not counted in the summary.
                            if (data.Length != 18)
                            {
                                MessageBox.Show($"Row {i + 1} is incorrectly formatted and was skipped.", "Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                continue;
                            }

                            // Every one of the 18 fields must hold some text, flags included. A
                            // single blank or all-space field rejects the whole row as invalid.
                            if (data.Any(field => string.IsNullOrWhiteSpace(field)))
                            {
                                invalidEntriesCount++;
                                invalidLines.Add(i + 1);
                                continue;
                            }

                            string InstitutionName = data[0].Trim();
                            string ExamName = data[1].Trim();
                            string ExamDate = data[2].ToString().Trim();
                            string NoOfQuestions = data[3].Trim();
                            string options = data[4].Trim();
                            string totalMarks = data[5].Trim();
                            string answerInWords = data[6].Trim();
                            // A flag is true only if its trimmed text equals "TRUE" ignoring case.
                            // Any other text, such as "1" or "yes", is stored as 0.
                            bool neg = data[7].Trim().ToUpper() == "TRUE";
                            bool multi = data[8].Trim().ToUpper() == "TRUE";
                            bool captureRoll = data[9].Trim().ToUpper() == "TRUE";
                            bool subjectCode = data[10].Trim().ToUpper() == "TRUE";
                            bool paperType = data[11].Trim().ToUpper() == "TRUE";
                            bool omrBarcode = data[12].Trim().ToUpper() == "TRUE";
                            bool mobileNumber = data[13].Trim().ToUpper() == "TRUE";
                            bool other1 = data[14].Trim().ToUpper() == "TRUE";
                            bool other2 = data[15].Trim().ToUpper() == "TRUE";
                            bool other3 = data[16].Trim().ToUpper() == "TRUE";
                            bool other4 = data[17].Trim().ToUpper() == "TRUE";

                            // The institute is looked up by name ignoring case, and only rows with
                            // DeleteStatus 0 count. When no row is found, ExecuteScalar returns
                            // null and the row is recorded as an unknown institute.
                            string queryGetInstId = "SELECT Inid \r\n                                                     FROM Institute_Master \r\n                                                     WHERE LOWER (Name) = LOWER(@InstituteName)\r\n                                                     AND DeleteStatus = 0";
                            using (DbCommand cmdGetInstId = _dbManager.CreateCommand(queryGetInstId, connection))
                            {
                                AddParameter(cmdGetInstId, "@InstituteName", InstitutionName);
                                object resultInstId = cmdGetInstId.ExecuteScalar();
                                if (resultInstId == null)
                                {
                                    instituteNotExist++;
                                    instituteValue.Add(InstitutionName ?? "");
                                    instituteLineNo.Add(i + 1);
                                    continue;
                                }
                                int instId = Convert.ToInt32(resultInstId);

                                // An exam is a duplicate when an undeleted exam with the same
                                // name, ignoring case, already exists under the same institute.
                                // Rows are inserted one at a time on this connection, so a later
                                // row that repeats an earlier row of the same file is caught here
                                // too.
                                string queryCheckDuplicateCOndition = "SELECT COUNT(*) FROM Exam_Master \r\n                                           WHERE LOWER (ExamName) = LOWER(@ExamName) \r\n                                           AND InstituteId = @Instid \r\n                                           AND DeleteStatus = 0";
                                using (DbCommand cmdCheckDuplicateCOndition = _dbManager.CreateCommand(queryCheckDuplicateCOndition, connection))
                                {
                                    AddParameter(cmdCheckDuplicateCOndition, "@ExamName", ExamName);
                                    AddParameter(cmdCheckDuplicateCOndition, "@Instid", instId);
                                    int isExist = Convert.ToInt32(cmdCheckDuplicateCOndition.ExecuteScalar());
                                    if (isExist > 0)
                                    {
                                        duplicateInstituteCount++;
                                        duplicateInstitute.Add(ExamName + " (Institute: " + InstitutionName + ")");
                                        duplicateLines.Add(i + 1);
                                        continue;
                                    }
                                }
                                // The organization comes from the institute's own row. The local
                                // OrgId hides the form's OrgId field in this block, so the
                                // logged-in user's organization is not used for imported exams.
                                string queryGetOrgId = "SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                                DbCommand GetOrgIdCmd = _dbManager.CreateCommand(queryGetOrgId, connection);
                                AddParameter(GetOrgIdCmd, "@Inid", instId);
                                object resultOrgId = GetOrgIdCmd.ExecuteScalar();
                                // A missing institute row gives organization 0.
                                int OrgId = resultOrgId != null ? Convert.ToInt32(resultOrgId) : 0;
                                string examName = ExamName;
                                string examDate = ExamDate;
                                string noOfQuestions = NoOfQuestions;
                                string optPerQue = options;
                                // Block, subject series, subject marks and mark type are not
                                // columns in the CSV. They are left empty or 0 so that they still
                                // take their place in the signature.
                                string blockValue = "";
                                string subjectCodeSeries = "";
                                int negative = neg ? 1 : 0;
                                int multiAttempt = multi ? 1 : 0;
                                int paperSeries = paperType ? 1 : 0;
                                int captureRollNo = captureRoll ? 1 : 0;
                                int subjectCodeChk = subjectCode ? 1 : 0;
                                int omrBarcodeChk = omrBarcode ? 1 : 0;
                                int mobileNumberChk = mobileNumber ? 1 : 0;
                                int other1Chk = other1 ? 1 : 0;
                                int other2Chk = other2 ? 1 : 0;
                                int other3Chk = other3 ? 1 : 0;
                                int other4Chk = other4 ? 1 : 0;
                                string subjectMarkTypes = "";
                                int markType = 0;
                                string subjectMarks = "";
                                string answersInWords = answerInWords;
                                string instituteId = instId.ToString();
                                string organizationId = OrgId.ToString();
                                string createdBy = LogUserId;
                                // Computed once and used for both the signature and @Created, so
                                // the stored date matches the date that went into the CRC exactly.
                                string createdDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                string modifiedDate = "";
                                string modifiedBy = "";
                                string deleteBy = "";

                                // Holds one CRC per field, 30 in all, in this fixed order. Flags
                                // are hashed as their "1" or "0" text. Changing the order, the
                                // count or the text form of any value changes the stored CRC
                                // string.
                                string[] signature =
                                {
                                    CrcUtility.CalculateCRC(examName),
                                    CrcUtility.CalculateCRC(examDate),
                                    CrcUtility.CalculateCRC(noOfQuestions),
                                    CrcUtility.CalculateCRC(optPerQue),
                                    CrcUtility.CalculateCRC(blockValue),
                                    CrcUtility.CalculateCRC(subjectCodeSeries),
                                    CrcUtility.CalculateCRC(answersInWords),
                                    CrcUtility.CalculateCRC(totalMarks),
                                    CrcUtility.CalculateCRC(negative.ToString()),
                                    CrcUtility.CalculateCRC(multiAttempt.ToString()),
                                    CrcUtility.CalculateCRC(captureRollNo.ToString()),
                                    CrcUtility.CalculateCRC(subjectCodeChk.ToString()),
                                    CrcUtility.CalculateCRC(paperSeries.ToString()),
                                    CrcUtility.CalculateCRC(omrBarcodeChk.ToString()),
                                    CrcUtility.CalculateCRC(mobileNumberChk.ToString()),
                                    CrcUtility.CalculateCRC(other1Chk.ToString()),
                                    CrcUtility.CalculateCRC(other2Chk.ToString()),
                                    CrcUtility.CalculateCRC(other3Chk.ToString()),
                                    CrcUtility.CalculateCRC(other4Chk.ToString()),
                                    CrcUtility.CalculateCRC(subjectMarkTypes),
                                    CrcUtility.CalculateCRC(subjectMarks),
                                    CrcUtility.CalculateCRC(markType.ToString()),
                                    CrcUtility.CalculateCRC(instituteId),
                                    CrcUtility.CalculateCRC(organizationId),
                                    CrcUtility.CalculateCRC(createdBy),
                                    CrcUtility.CalculateCRC(createdDate),
                                    CrcUtility.CalculateCRC(ipAddress),
                                    CrcUtility.CalculateCRC(modifiedDate),
                                    CrcUtility.CalculateCRC(modifiedBy),
                                    CrcUtility.CalculateCRC(deleteBy)
                                };

                                // The per-field CRCs are joined with commas into the single value
                                // bound to @CRC.
                                string CRC = string.Join(",", signature);


                                // Only the columns the CSV supplies, plus the creation data and
                                // CRC, are inserted. Columns that are left out get whatever
                                // default the table defines.
                                string query = "INSERT INTO Exam_Master\r\n                                            (ExamName,Exam_Date, NoQuestion, OptionPerQue, \r\n                                            InstituteId,OrganizationId, Negative,\r\n                                            MultiAttempt,TotalMarks, Answer_In_Word,\r\n                                            Capture_Roll_No, Subject_Code, Paper_Type,\r\n                                            OMR_Barcode, Mobile_Number, Other1,\r\n                                            Other2, Other3, Other4,\r\n                                            CreatedDate, Createdby,Created_IP_Last,CRC)\r\n                                    VALUES (@ExamName,@Exam_Date, @NoOfQue, @optPQue,\r\n                                            @Instid, @OrgId, @Neg, \r\n                                            @MultiAttempt,@TotMark, @AnsInWord,\r\n                                            @Chk1, @Chk2, @Chk3,\r\n                                            @Chk4, @Chk5, @Chk6,\r\n                                            @Chk7, @Chk8, @Chk9, \r\n                                            @Created, @Cby,@Created_IP_Last,@CRC)";
                                using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
                                {
                                    AddParameter(cmd, "@ExamName", ExamName);
                                    AddParameter(cmd, "@Exam_Date", ExamDate);
                                    AddParameter(cmd, "@NoOfQue", NoOfQuestions);
                                    AddParameter(cmd, "@optPQue", options);
                                    AddParameter(cmd, "@Instid", instId);
                                    AddParameter(cmd, "@OrgId", OrgId);
                                    AddParameter(cmd, "@Neg", neg ? 1 : 0);
                                    AddParameter(cmd, "@MultiAttempt", multi ? 1 : 0);
                                    AddParameter(cmd, "@TotMark", totalMarks);
                                    AddParameter(cmd, "@AnsInWord", answerInWords);
                                    AddParameter(cmd, "@Chk1", captureRoll ? 1 : 0);
                                    AddParameter(cmd, "@Chk2", subjectCode ? 1 : 0);
                                    AddParameter(cmd, "@Chk3", paperType ? 1 : 0);
                                    AddParameter(cmd, "@Chk4", omrBarcode ? 1 : 0);
                                    AddParameter(cmd, "@Chk5", mobileNumber ? 1 : 0);
                                    AddParameter(cmd, "@Chk6", other1 ? 1 : 0);
                                    AddParameter(cmd, "@Chk7", other2 ? 1 : 0);
                                    AddParameter(cmd, "@Chk8", other3 ? 1 : 0);
                                    AddParameter(cmd, "@Chk9", other4 ? 1 : 0);
                                    AddParameter(cmd, "@Created", createdDate);
                                    AddParameter(cmd, "@Cby", LogUserId);
                                    AddParameter(cmd, "@Created_IP_Last", ipAddress);
                                    AddParameter(cmd, "@CRC", CRC);
                                    // Each row is written at once and outside any transaction, so
                                    // a failure on a later row leaves the earlier rows inserted.
                                    // The exception then skips the summary.
                                    cmd.ExecuteNonQuery();
                                    totalImportedCount++;
                                }
                            }
                        }
                        // The connection stays open for the whole loop and is closed only after
                        // every row has been handled.
                        connection.Close();

                        // The summary always shows the number imported, then a section for each
                        // reason that had at least one rejected row. Rows skipped for a wrong
                        // field count are not listed.
                        var msg = new StringBuilder();
                        msg.AppendLine("Import completed.");
                        msg.AppendLine($"Exam Imported : {totalImportedCount}");
                        if (invalidEntriesCount > 0)
                        {
                            msg.AppendLine($"\nInvalid Entries (null or empty) : {invalidEntriesCount}");
                            msg.AppendLine("Lines : " + string.Join(", ", invalidLines));
                        }
                        if (duplicateInstituteCount > 0)
                        {
                            msg.AppendLine($"\nDuplicate Exams for the Same Institute: {duplicateInstituteCount}");
                            msg.AppendLine("Duplicate Exam Name : " + string.Join(", ", duplicateInstitute));
                            msg.AppendLine("Lines : " + string.Join(", ", duplicateLines));
                        }
                        if (instituteNotExist > 0)
                        {
                            msg.AppendLine($"\nNot-Exist institutes : {instituteNotExist}");
                            msg.AppendLine("Not-Exist institute Name : " + string.Join(", ", instituteValue));
                            msg.AppendLine("Lines : " + string.Join(", ", instituteLineNo));
                        }
                        DialogResult result = MessageBox.Show(
                            msg.ToString(),
                            "Import Summary",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                        );
                        if (result == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Import", "Exam Master", LogUserId);
                        }
                        // The grid is reloaded so the newly imported exams appear straight away.
                        GetExamData();
                    }
                }
                catch (IOException ioEx)
                {
                    // The IOException message from File.ReadAllLines is shown to the user, while
                    // any other exception is only logged.
                    MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ioEx.Message,
                        "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception exc)
                {
                    string functionName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("An error occurred: " + exc.ToString(), functionName, FormName, lineNumber);
                }
            }
        }
        /// <summary>
        /// Splits one CSV line on commas that are outside double quotes and trims each field. A
        /// quote only switches the in-quotes state and is never kept. For example, "A, B",C gives
        /// [A, B] and [C], and an empty line gives one empty field.
        /// </summary>
        private string[] ParseCsvLine(string line)
        {
            List<string> result = new List<string>();
            bool inQuotes = false;
            string field = string.Empty;

            foreach (char c in line)
            {
                // A doubled quote switches the state twice, so it adds nothing to the field and
                // leaves the state unchanged.
                if (c == '"')
                {
                    inQuotes = !inQuotes;
                }
                else if (c == ',' && !inQuotes)
                {
                    // Fields are trimmed as they are cut, so spaces around a quoted value are
                    // removed as well.
                    result.Add(field.Trim());
                    field = string.Empty;
                }
                else
                {
                    field += c;
                }
            }
            // The last field has no comma after it, so it is added after the loop. A trailing
            // comma therefore gives a final empty field.
            result.Add(field.Trim());
            return result.ToArray();
        }

        /// <summary>
        /// Closing hides the exam panel and also removes the overlay that was shown with it.
        /// </summary>
        private void btnClose1_Click(object sender, EventArgs e)
        {

            panelExam.Visible = false;
            HideOverlay();
        }

        private void btnClose1_MouseHover(object sender, EventArgs e)
        {
            // The hover colours are reset in MouseLeave, which puts back the button's normal
            // colours.
            btnClose1.BackColor = Color.Red;
            btnClose1.ForeColor = Color.White;
        }

        private void btnClose1_MouseLeave(object sender, EventArgs e)
        {
            btnClose1.BackColor = SystemColors.GradientInactiveCaption;
            btnClose1.ForeColor = Color.Black;
        }
    }
}
