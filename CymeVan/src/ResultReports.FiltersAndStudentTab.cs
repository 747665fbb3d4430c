/*
 * Links the roll-number, student-name and institute dropdowns on the three report tabs, resets a
 * tab's filters when tabs change or Clear is pressed, and picks which result report to show from
 * the filters set on the first tab. A change in a roll-number or student-name box looks up
 * matching Candidate_Master rows, refills the partner box with a "--Select--" row at index 0, and
 * auto-selects the first real row. The shared isUpdating flag is set while a box is rebound, so
 * the SelectedIndexChanged events raised by that rebinding return early instead of triggering the
 * opposite lookup. Each lookup opens the shared connection through DbConnecton and closes it once
 * the rows are filled.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.Common;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// Tabs 2 and 3 send roll-number changes through the shared handler, passing that tab's own
        /// student-name and institute boxes so that only that tab is refilled.
        /// </summary>
        private void cmbRollNo2_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleRollNoSelectionChange(cmbRollNo2, CmbStudName2, cmbInstituteName2);
        }
        private void cmbRollNo3_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleRollNoSelectionChange(cmbRollNo3, CmbStudName3, cmbInstituteName3);
        }
        /// <summary>
        /// Each student-name handler passes its own tab's roll-number box as the box to refill, and
        /// that tab's institute box as the optional filter.
        /// </summary>
        private void CmbStudName_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleStudentNameSelectionChange(CmbStudName, cmbRollNo, cmbInstituteName);
        }
        private void CmbStudName2_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleStudentNameSelectionChange(CmbStudName2, cmbRollNo2, cmbInstituteName2);
        }
        private void CmbStudName3_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleStudentNameSelectionChange(CmbStudName3, cmbRollNo3, cmbInstituteName3);
        }
        /// <summary>
        /// Returns at once while another method is rebinding a box, or when the selection is null,
        /// "--Select--" or the 0 value of the default row. The institute counts as unset when it is
        /// null, empty, "0" or "--Select--"; in that case the two-argument overload runs, otherwise
        /// the overload that also filters by institute.
        /// </summary>
        private void HandleRollNoSelectionChange(ComboBox rollNoComboBox, ComboBox studentNameComboBox, ComboBox instituteComboBox)
        {
            if (isUpdating) return;

            if (rollNoComboBox.SelectedValue != null &&
                rollNoComboBox.SelectedValue.ToString() != "--Select--" &&
                rollNoComboBox.SelectedValue.ToString() != "0")
            {
                var rollNumber = rollNoComboBox.SelectedValue.ToString();
                // The ?. operator turns a missing institute value into null instead of throwing,
                // and null then takes the unset branch below.
                var instituteId = instituteComboBox.SelectedValue?.ToString();

                if (string.IsNullOrEmpty(instituteId) || instituteId == "0" || instituteId == "--Select--")
                {
                    UpdateStudentNames(rollNumber, studentNameComboBox);
                }
                else
                {
                    UpdateStudentNames(rollNumber, instituteId, studentNameComboBox);
                }
            }
        }
        /// <summary>
        /// Fills the student-name box with non-deleted candidates whose RollNo equals the selected
        /// value. The bound table holds the placeholder at index 0 followed by the query rows, and
        /// when there is at least one real row the first one is selected.
        /// </summary>
        private void UpdateStudentNames(string rollNumber, ComboBox studentNameComboBox)
        {
            try
            {
                DbConnecton();
                string query = @"SELECT id, FullName FROM Candidate_Master 
                         WHERE RollNo = @RollNo 
                         AND DeleteStatus = 0";
                // Rows are limited to the caller's organization unless the user is "Obvitra" or
                // OrgId is 0. The same test is repeated in each lookup query.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OrganizationId = @OrgId";
                }

                using (var cmd = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(cmd, "@RollNo", rollNumber);
                    // @OrgId is added in every case, even when the organization clause was not
                    // appended and the query text does not reference it.
                    AddParameter(cmd, "@OrgId", OrgId);

                    var adapter = _dbManager.CreateDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    // The connection is closed as soon as the rows are in the DataTable, and the
                    // binding below works only from that table.
                    connection.Close();

                    // The placeholder row has value 0 and text "--Select--", which the selection
                    // handlers and IsValidSelection both read as no choice.
                    InsertDefaultRow1(dt, "id", "FullName");

                    // Assigning DataSource and SelectedValue raises SelectedIndexChanged on this
                    // box. With the flag set, HandleStudentNameSelectionChange returns
                    // immediately, so the roll-number box is not refilled in turn; without it,
                    // each refill would start the other lookup.
                    isUpdating = true;
                    studentNameComboBox.DisplayMember = "FullName";
                    studentNameComboBox.ValueMember = "id";
                    studentNameComboBox.DataSource = dt;

                    // Example: if the query returns one candidate, dt has two rows (the
                    // placeholder and that candidate) and row 1's id is selected. If it returns
                    // nothing, only the placeholder remains and no selection is made here.
                    if (dt.Rows.Count > 1)
                    {
                        studentNameComboBox.SelectedValue = dt.Rows[1]["id"];
                    }
                    isUpdating = false;
                }

            }
            catch (Exception ex)
            {
                string FunctioName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, FunctioName, FormName, lineNumber);
                // The flag is also cleared on failure, so an exception thrown after it was set
                // does not leave every later selection change ignored.
                isUpdating = false;
            }
        }
        /// <summary>
        /// Used when an institute is chosen. It matches the passed value against the id column
        /// rather than RollNo, and narrows the result by InstituteId and organization. Otherwise it
        /// fills and auto-selects the box exactly as the other overload does.
        /// </summary>
        private void UpdateStudentNames(string rollNumber, string instituteId, ComboBox studentNameComboBox)
        {
            try
            {
                DbConnecton();
                string query = @"SELECT id, FullName FROM Candidate_Master 
                         WHERE id = @id 
                         AND DeleteStatus = 0";
                // The institute clause and the @InstituteId parameter are guarded by the same
                // test, so the query text and the command's parameters stay in step.
                if (!string.IsNullOrEmpty(instituteId))
                {
                    query += " AND InstituteId = @InstituteId";
                }
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OrganizationId = @OrgId";
                }

                using (var cmd = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(cmd, "@id", rollNumber);
                    AddParameter(cmd, "@OrgId", OrgId);

                    if (!string.IsNullOrEmpty(instituteId))
                    {
                        AddParameter(cmd, "@InstituteId", instituteId);
                    }

                    var adapter = _dbManager.CreateDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    connection.Close();

                    InsertDefaultRow1(dt, "id", "FullName");

                    isUpdating = true;
                    studentNameComboBox.DisplayMember = "FullName";
                    studentNameComboBox.ValueMember = "id";
                    studentNameComboBox.DataSource = dt;

                    if (dt.Rows.Count > 1)
                    {
                        studentNameComboBox.SelectedValue = dt.Rows[1]["id"];
                    }
                    isUpdating = false;
                }
            }
            catch (Exception ex)
            {
                string FunctionName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, FunctionName, FormName, lineNumber);
                isUpdating = false;
            }
        }
        /// <summary>
        /// Mirrors the roll-number handler with the two boxes swapped. The same null, "--Select--"
        /// and "0" checks apply, and the same rules decide whether the institute filter is used.
        /// </summary>
        private void HandleStudentNameSelectionChange(ComboBox studentNameComboBox, ComboBox rollNoComboBox, ComboBox instituteComboBox)
        {
            if (isUpdating) return;

            if (studentNameComboBox.SelectedValue != null &&
                studentNameComboBox.SelectedValue.ToString() != "--Select--" &&
                studentNameComboBox.SelectedValue.ToString() != "0")
            {
                // The value read here comes from the name box's value member, which
                // UpdateStudentNames binds to the id column, so the lookup below matches on
                // candidate id.
                var studentName = studentNameComboBox.SelectedValue.ToString();
                var instituteId = instituteComboBox.SelectedValue?.ToString();

                if (string.IsNullOrEmpty(instituteId) || instituteId == "0" || instituteId == "--Select--")
                {
                    // Passing null makes UpdateRollNumbers leave out both the institute clause and
                    // its parameter.
                    UpdateRollNumbers(studentName, null, rollNoComboBox);
                }
                else
                {
                    UpdateRollNumbers(studentName, instituteId, rollNoComboBox);
                }
            }
        }
        /// <summary>
        /// Refills the roll-number box from the candidate row with the given id, displaying RollNo
        /// and keeping id as the value. It adds the same placeholder, auto-selects the first real
        /// row, and applies the optional institute filter and the organization filter.
        /// </summary>
        private void UpdateRollNumbers(string studentName, string instituteId, ComboBox rollNoComboBox)
        {
            try
            {
                DbConnecton();
                string query = @"SELECT id, RollNo 
                         FROM Candidate_Master 
                         WHERE id = @id 
                         AND DeleteStatus = 0";
                if (!string.IsNullOrEmpty(instituteId))
                {
                    query += " AND InstituteId = @InstituteId";
                }
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OrganizationId = @OrgId";
                }

                using (var cmd = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(cmd, "@id", studentName);
                    AddParameter(cmd, "@OrgId", OrgId);

                    if (!string.IsNullOrEmpty(instituteId))
                    {
                        AddParameter(cmd, "@InstituteId", instituteId);
                    }

                    var adapter = _dbManager.CreateDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    connection.Close();

                    InsertDefaultRow1(dt, "id", "RollNo");

                    // Here the flag stops HandleRollNoSelectionChange from refilling the
                    // student-name box while this box is rebound.
                    isUpdating = true;
                    rollNoComboBox.DisplayMember = "RollNo";
                    rollNoComboBox.ValueMember = "id";
                    rollNoComboBox.DataSource = dt;

                    if (dt.Rows.Count > 1)
                    {
                        rollNoComboBox.SelectedValue = dt.Rows[1]["id"];
                    }
                    isUpdating = false;
                }
            }
            catch (Exception ex)
            {
                string FunctionName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, FunctionName, FormName, lineNumber);
                isUpdating = false;
            }
        }
        /// <summary>
        /// Inserts the placeholder at position 0 so that real rows start at index 1. The table must
        /// already contain both named columns, which Fill creates from the SELECT list, or the
        /// column indexer throws.
        /// </summary>
        private void InsertDefaultRow1(DataTable table, string valueMember, string displayMember)
        {
            DataRow defaultRow = table.NewRow();
            defaultRow[valueMember] = 0;
            defaultRow[displayMember] = "--Select--";
            table.Rows.InsertAt(defaultRow, 0);
        }
        /// <summary>
        /// On every tab switch, all three report viewers are hidden and the newly selected tab's
        /// filters are cleared. Every report in reportDocuments is then closed and disposed, the
        /// institute boxes are reloaded, and their visibility is set for the current user. Tab
        /// index 2 has no roll-number or paper-series box, so null is passed for both, and
        /// ClearFields skips nulls.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            IndivisualStudentWiseReportViewer.Visible = false;
            FinalReportViewer.Visible = false;
            AbsentStudentReportViewer.Visible = false;

            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    ClearFields(cmbInstituteName, cmbExam, CmbStudName, cmbRollNo, cmbBatchid1, cmbPaperSeries, dtpFromExam, dtpToExam);
                    break;
                case 1:
                    ClearFields(cmbInstituteName2, cmbExam2, CmbStudName2, cmbRollNo2, cmbBatchid2, cmbPaperSeries2, dtpFromExam2, dtpToExam2);
                    break;
                case 2:
                    ClearFields(cmbInstituteName3, cmbExam3, CmbStudName3, null, cmbBatchid3, null, dtpFromExam3, dtpToExam3);
                    break;
            }

            // Each report document is released before the filters are reloaded, since no viewer is
            // showing a report at this point.
            foreach (var report in reportDocuments)
            {
                report.Close();
                report.Dispose();
            }

            FillInstitutecmb();

            // Update the visibility of the institute controls based on the UserId and OrgId
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstituteName.Visible = true;
                cmbInstituteName2.Visible = true;
                cmbInstituteName3.Visible = true;
            }
            else
            {
                // For users other than the unrestricted login, the institute labels are shown, and
                // each institute box is passed with its label and a fallback text to
                // InitializeComboBoxAndLabel.
                lblinstitute.Visible = true;
                lblinstitute2.Visible = true;
                lblinstitute3.Visible = true;
                InitializeComboBoxAndLabel(cmbInstituteName, lblinstitute, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName2, lblinstitute2, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName3, lblinstitute3, "No institute available");
            }
        }
        private void btnClear1_Click(object sender, EventArgs e)
        {
            ClearFields(cmbInstituteName, cmbExam, CmbStudName, cmbRollNo, cmbBatchid1, cmbPaperSeries, dtpFromExam, dtpToExam);
            IndivisualStudentWiseReportViewer.Visible = false;

        }
        private void btnClear2_Click(object sender, EventArgs e)
        {
            ClearFields(cmbInstituteName2, cmbExam2, CmbStudName2, cmbRollNo2, cmbBatchid2, cmbPaperSeries2, dtpFromExam2, dtpToExam2);
            FinalReportViewer.Visible = false;
        }
        private void btnClear3_Click(object sender, EventArgs e)
        {
            ClearFields(cmbInstituteName3, cmbExam3, CmbStudName3, null, cmbBatchid3, null, dtpFromExam3, dtpToExam3);
            AbsentStudentReportViewer.Visible = false;
        }
        /// <summary>
        /// Resets one tab's filters to their "--Select--" state. The exam, student-name,
        /// roll-number and paper-series boxes may be null; batchId and both date pickers are used
        /// without a null check, so callers must always supply them. The institute boxes are
        /// reloaded, and for restricted users all three are re-initialised, not just the one on
        /// this tab.
        /// </summary>
        private void ClearFields(ComboBox instituteComboBox, ComboBox examComboBox, ComboBox studentNameComboBox, ComboBox rollNoComboBox, ComboBox batchId, ComboBox paperSeriesCombo, DateTimePicker FromDate, DateTimePicker ToDate)
        {
            if (examComboBox != null) examComboBox.Text = "--Select--";
            if (studentNameComboBox != null) studentNameComboBox.Text = "--Select--";
            if (rollNoComboBox != null) rollNoComboBox.Text = "--Select--";
            batchId.Text = "--Select--";
            // Paper series is reset by index, so the item at index 0 is expected to be its
            // placeholder.
            if (paperSeriesCombo != null) paperSeriesCombo.SelectedIndex = 0;
            // A custom format of a single space makes the picker look blank, and Checked = false
            // makes btnShowReport1 treat the date as unset (null).
            FromDate.Format = DateTimePickerFormat.Custom;
            FromDate.CustomFormat = " ";
            FromDate.Checked = false;
            ToDate.Format = DateTimePickerFormat.Custom;
            ToDate.CustomFormat = " ";
            ToDate.Checked = false;
            FillInstitutecmb();
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                InitializeComboBoxAndLabel(cmbInstituteName, lblinstitute, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName2, lblinstitute2, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName3, lblinstitute3, "No institute available");
            }
        }
        /// <summary>
        /// Only shows the access-denied warning when the View right is missing; it returns nothing,
        /// so callers still have to check the right themselves and stop.
        /// </summary>
        private void CheckAppliedRights()
        {
            bool check = roleRightManager.CheckRight(RightsFormName, "View");
            if (!check)
            {
                MessageBox.Show("You do not have permission to view reports in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Rejects a To date earlier than the From date, and a To date given without a From date;
        /// both cases warn the user and return false. Example: From 10th and To 5th fails the first
        /// test. A From date alone passes, as do equal dates, because only a strictly earlier To
        /// date fails.
        /// </summary>
        private bool DateFilterValidation(DateTime? fromDate, DateTime? toDate)
        {
            if (fromDate.HasValue && toDate.HasValue)
            {
                if (toDate < fromDate)
                {
                    MessageBox.Show("To date cannot be less than from date. Please select a valid date range where the 'To Date' is on or after the 'From Date'.", "Invalid Date Range", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false; // Validation failed
                }
            }

            if (toDate.HasValue && !fromDate.HasValue)
            {
                MessageBox.Show("Please select both 'From Date' and 'To Date'.", "Invalid Date Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false; // Validation failed
            }

            return true; // Validation passed
        }
        /// <summary>
        /// Requires the View right, then reads each date only when its picker is checked, dropping
        /// the time part through .Date. After validating the dates, it tests the filter selections
        /// against an ordered chain of conditions; the first condition that matches decides which
        /// report runs, so the order of the branches matters.
        /// </summary>
        private void btnShowReport1_Click(object sender, EventArgs e)
        {
            if (!roleRightManager.CheckRight(RightsFormName, "View"))
            {
                CheckAppliedRights();
                return;
            }
            try
            {
                DateTime? fromDate = dtpFromExam.Checked ? (DateTime?)dtpFromExam.Value.Date : null;
                DateTime? toDate = dtpToExam.Checked ? (DateTime?)dtpToExam.Value.Date : null;

                if (!DateFilterValidation(fromDate, toDate))
                {
                    return;
                }

                bool institutionSelected = IsValidSelection(cmbInstituteName);
                bool examSelected = IsValidSelection(cmbExam);
                bool rollNoSelected = IsValidSelection(cmbRollNo);
                bool studentNameSelected = IsValidSelection(CmbStudName);
                bool batchSelected = IsValidSelection(cmbBatchid1);
                // Paper series is tested by index and text rather than through IsValidSelection.
                bool paperSeriesSelected = cmbPaperSeries.SelectedIndex != 0 && cmbPaperSeries.Text != "--Select--";
                bool barcodeSelected = IsValidSelection(cmbBarcode1);

                // With no filter and no date set, the full detail report is shown. The return
                // skips the activity-log step at the end.
                if (!institutionSelected && !examSelected && !rollNoSelected && !studentNameSelected && !batchSelected && !paperSeriesSelected && !barcodeSelected && !fromDate.HasValue && !toDate.HasValue)
                {
                    ShowAllDetailReport();
                    return;
                }
                else if (institutionSelected && !examSelected && !rollNoSelected && !studentNameSelected && !batchSelected && !paperSeriesSelected && !barcodeSelected)
                {
                    ShowInstituteWiseReport(fromDate, toDate);
                }
                else if (examSelected && !institutionSelected && !rollNoSelected && !studentNameSelected && !batchSelected && !paperSeriesSelected && !barcodeSelected)
                {
                    ShowExamWiseReport(fromDate, toDate);
                }
                else if (examSelected && institutionSelected && !rollNoSelected && !studentNameSelected && !batchSelected && !paperSeriesSelected && !barcodeSelected)
                {
                    ShowExamWiseReport(fromDate, toDate);
                }
                else if (rollNoSelected && CmbStudName.Items.Count == 2 && !institutionSelected && !examSelected)
                {
                    ShowRollNoWiseReport(fromDate, toDate);
                }
                else if (studentNameSelected && cmbRollNo.Items.Count == 2 && !institutionSelected && !examSelected)
                {
                    ShowStudentWiseReport(fromDate, toDate);
                }
                else if (institutionSelected && rollNoSelected && CmbStudName.Items.Count == 2 && !examSelected)
                {
                    ShowStudentWiseReport(fromDate, toDate);
                }
                else if (institutionSelected && studentNameSelected && cmbRollNo.Items.Count == 2 && !examSelected)
                {
                    ShowStudentWiseReport(fromDate, toDate);
                }
                else if (!institutionSelected && examSelected && rollNoSelected && CmbStudName.Items.Count == 2)
                {
                    ShowStudentWiseReport(fromDate, toDate);
                }
                else if (!institutionSelected && examSelected && studentNameSelected && cmbRollNo.Items.Count == 2)
                {
                    ShowStudentWiseReport(fromDate, toDate);
                }
                else if (institutionSelected && examSelected && rollNoSelected && CmbStudName.Items.Count == 2)
                {
                    ShowStudentWiseReport(fromDate, toDate);
                }
                else if (institutionSelected && examSelected && studentNameSelected && cmbRollNo.Items.Count == 2)
                {
                    ShowStudentWiseReport(fromDate, toDate);
                }
                else if (batchSelected && !institutionSelected && !examSelected && !rollNoSelected && !studentNameSelected && !paperSeriesSelected)
                {
                    ShowBatchIdWiseReport(fromDate, toDate);
                }
                else if (batchSelected && institutionSelected)
                {
                    ShowBatchIdWiseReport(fromDate, toDate);
                }
                else if (paperSeriesSelected)
                {
                    ShowPaperSeriesWise(fromDate, toDate);
                }
                else if (barcodeSelected)
                {
                    ShowBarcodeWise(fromDate, toDate);
                }
                else if ((fromDate.HasValue || toDate.HasValue) && !institutionSelected && !examSelected && !rollNoSelected && !studentNameSelected && !batchSelected && !paperSeriesSelected && !barcodeSelected)
                {
                    ShowDateWise(fromDate, toDate);
                    return;
                }
            }
            catch (Exception ex)
            {
                string FunctioName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, FunctioName, FormName, lineNumber);
            }
            // The view is logged only when the individual viewer is visible at this point, and
            // this step also runs after an exception has been logged.
            if (IndivisualStudentWiseReportViewer.Visible)
            {
                _activityLogger.LogActivity("View Individual Result Reports", "Results - Individual Result Report", LogUserId);
            }
        }
        /// <summary>
        /// Uses the same three-way test as the selection handlers: null, "--Select--" and the
        /// placeholder value "0" all count as no selection.
        /// </summary>
        private bool IsValidSelection(ComboBox comboBox)
        {
            return comboBox.SelectedValue != null &&
                   comboBox.SelectedValue.ToString() != "--Select--" &&
                   comboBox.SelectedValue.ToString() != "0";
        }
    }
}
