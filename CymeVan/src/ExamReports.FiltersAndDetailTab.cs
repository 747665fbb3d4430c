/*
 * Fills the filter combo boxes on the exam report tabs from database queries, keeps each tab's
 * roll number and student name combos in step, resets a tab's filters when tabs change or Clear is
 * pressed, and on the first tab picks which report to show from the filters that are set. Every
 * list starts with a placeholder row whose value is 0 and text is "--Select--", and hs treats that
 * row, or no selection, as "filter not set". When LogUserId is "Obvitra" and OrgId is 0, each
 * query leaves out the OrganizationId filter; otherwise results are scoped to OrgId. The shared
 * isUpdating flag mutes the selection handlers while an update method swaps a combo's DataSource,
 * so the name and roll combos don't keep re-querying each other.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.Common;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;

namespace CymeVan
{
    public partial class ExamReports : Form
    {
        /// <summary>
        /// Runs five institute-scoped queries, fills one DataTable per query, puts a placeholder
        /// row at the top of each table whose combo is in use, and binds the tables to their
        /// combos. The exam and name combos are always bound. The roll number and batch combos are
        /// bound only when they are non-null. All five queries run even when a combo is null, so
        /// callers may pass null for a tab that lacks that filter.
        /// </summary>
        private void PopulateComboBox(string instituteId, ComboBox cmbExam, ComboBox cmbStudentName, ComboBox cmbRollNo, ComboBox cmbBatchId, ComboBox cmbBarcode)
        {
            try
            {
                // Every command below is created on the shared connection, so DbConnecton runs
                // before any command is created.
                DbConnecton();

                string examQuery;
                // This branch's query text has no @OrgId, yet @OrgId is still added as a parameter
                // further down. The other branch adds "EM.OrganizationId = @OrgId" to the same
                // query.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    examQuery = @"
                            select DISTINCT EM.Eid, EM.ExamName 
                            from Generate_Exam GE
                            left join Exam_Master EM on EM.Eid = GE.ExamId
                            where EM.DeleteStatus = 0 
                            and GE.DeleteStatus = 0
                            and EM.InstituteId = @InstId and EM.ExamName IS NOT NULL
                            order by EM.ExamName";
                }
                else
                {
                    examQuery = @"
                            select DISTINCT EM.Eid, EM.ExamName 
                            from Generate_Exam GE
                            left join Exam_Master EM on EM.Eid = GE.ExamId
                            where EM.DeleteStatus = 0 
                            and GE.DeleteStatus = 0 
                            and EM.OrganizationId = @OrgId
                            and EM.InstituteId = @InstId and EM.ExamName IS NOT NULL
                            order by EM.ExamName";
                }

                string studentNameQuery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    studentNameQuery = @"
            select DISTINCT CM.id, CM.FullName 
            from Candidate_Master CM
            where CM.DeleteStatus = 0
            and CM.InstituteId = @InstId and CM.FullName IS NOT NULL
            order by CM.FullName";
                }
                else
                {
                    studentNameQuery = @"
            select DISTINCT CM.id, CM.FullName 
            from Candidate_Master CM
            where CM.DeleteStatus = 0
            and CM.OrganizationId = @OrgId
            and CM.InstituteId = @InstId and CM.FullName IS NOT NULL
            order by CM.FullName";
                }

                string rollNoQuery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    rollNoQuery = @"
            select DISTINCT CM.id, CM.RollNo
            from Candidate_Master CM
            where CM.DeleteStatus = 0
            and CM.InstituteId = @InstId and CM.RollNo IS NOT NULL
            order by CM.RollNo";
                }
                else
                {
                    rollNoQuery = @"
            select DISTINCT CM.id, CM.RollNo
            from Candidate_Master CM
            where CM.DeleteStatus = 0
            and CM.OrganizationId = @OrgId
            and CM.InstituteId = @InstId and CM.RollNo IS NOT NULL
            order by CM.RollNo";
                }

                string batchIdQuery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    batchIdQuery = @"
                select DISTINCT CM.BatchId
                from Candidate_Master CM
                where CM.DeleteStatus = 0
                and CM.InstituteId = @InstId 
                and CM.BatchId IS NOT NULL
                order by CM.BatchId";
                }
                else
                {
                    batchIdQuery = @"
                select DISTINCT CM.BatchId
                from Candidate_Master CM
                where CM.DeleteStatus = 0
                and CM.OrganizationId = @OrgId
                and CM.InstituteId = @InstId 
                and CM.BatchId IS NOT NULL
                order by CM.BatchId";
                }
                // Unlike the other four, this query also drops empty-string barcodes and has no
                // ORDER BY, so the barcodes come back in whatever order the database returns them.
                string barcode;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    barcode = @"
                select DISTINCT Scan_OMR_Sheet_Barcode 
                from OMR_Scanned_Answer 
                where DeleteStatus = 0 
                and InstId = @InstId 
                AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                AND Scan_OMR_Sheet_Barcode != ''";
                }
                else
                {
                    barcode = @"
                select DISTINCT Scan_OMR_Sheet_Barcode 
                from OMR_Scanned_Answer 
                where DeleteStatus = 0 
                and InstId = @InstId 
                AND OrganizationId = @OrgId
                AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                AND Scan_OMR_Sheet_Barcode != ''";
                }
                DataTable dtExam = new DataTable();
                DataTable dtStudentName = new DataTable();
                DataTable dtRollNo = new DataTable();
                DataTable dtBatchId = new DataTable();
                DataTable dtBarcode = new DataTable();

                // The five commands share one connection, and their adapters fill one after
                // another inside the nested using blocks, so commands and adapters are disposed
                // when the block ends.
                using (DbCommand cmdExam = _dbManager.CreateCommand(examQuery, connection))
                using (DbCommand cmdStudentName = _dbManager.CreateCommand(studentNameQuery, connection))
                using (DbCommand cmdRollNo = _dbManager.CreateCommand(rollNoQuery, connection))
                using (DbCommand cmdBatchId = _dbManager.CreateCommand(batchIdQuery, connection))
                using (DbCommand cmdBarcode = _dbManager.CreateCommand(barcode, connection))

                {
                    // @InstId and @OrgId are added to every command whichever query text was
                    // chosen, so the code doesn't need to know which branch was taken.
                    AddParameter(cmdExam, "@InstId", instituteId);
                    AddParameter(cmdExam, "@OrgId", OrgId);

                    AddParameter(cmdStudentName, "@InstId", instituteId);
                    AddParameter(cmdStudentName, "@OrgId", OrgId);

                    AddParameter(cmdRollNo, "@InstId", instituteId);
                    AddParameter(cmdRollNo, "@OrgId", OrgId);

                    AddParameter(cmdBatchId, "@InstId", instituteId);
                    AddParameter(cmdBatchId, "@OrgId", OrgId);

                    AddParameter(cmdBarcode, "@InstId", instituteId);
                    AddParameter(cmdBarcode, "@OrgId", OrgId);

                    using (DbDataAdapter adapterExam = _dbManager.CreateDataAdapter(cmdExam))
                    using (DbDataAdapter adapterStudentName = _dbManager.CreateDataAdapter(cmdStudentName))
                    using (DbDataAdapter adapterRollNo = _dbManager.CreateDataAdapter(cmdRollNo))
                    using (DbDataAdapter adapterBatchId = _dbManager.CreateDataAdapter(cmdBatchId))
                    using (DbDataAdapter adapterBarcode = _dbManager.CreateDataAdapter(cmdBarcode))
                    {
                        adapterExam.Fill(dtExam);
                        adapterStudentName.Fill(dtStudentName);
                        adapterRollNo.Fill(dtRollNo);
                        adapterBatchId.Fill(dtBatchId);
                        adapterBarcode.Fill(dtBarcode);
                    }
                }

                // The placeholder is inserted after Fill, so it lands at index 0 ahead of the
                // query's ORDER BY results and becomes the combo's first item.
                InsertDefaultRow(dtExam, "Eid", "ExamName");
                InsertDefaultRow(dtStudentName, "id", "FullName");
                if (cmbRollNo != null)
                {
                    InsertDefaultRow(dtRollNo, "id", "RollNo");
                }
                if (cmbBatchId != null)
                {
                    // Value and display are the same column here, so InsertDefaultRow's second
                    // write wins and the placeholder's value ends up as the text "--Select--"
                    // rather than 0. That is one reason hs checks for that text as well as "0".
                    InsertDefaultRow(dtBatchId, "BatchId", "BatchId"); // Use specific values
                }
                if (cmbBarcode!= null)
                {
                    InsertDefaultRow(dtBarcode, "Scan_OMR_Sheet_Barcode", "Scan_OMR_Sheet_Barcode"); // Use specific values
                }
                // DisplayMember and ValueMember are set before DataSource, so the binding picks up
                // the column names as soon as the table is attached.
                cmbExam.DisplayMember = "ExamName"; 
                cmbExam.ValueMember = "Eid";
                cmbExam.DataSource = dtExam;

                cmbStudentName.DisplayMember = "FullName";
                cmbStudentName.ValueMember = "id";
                cmbStudentName.DataSource = dtStudentName;

                if (cmbRollNo != null)
                {
                    cmbRollNo.DisplayMember = "RollNo";
                    cmbRollNo.ValueMember = "id";
                    cmbRollNo.DataSource = dtRollNo;
                }

                if (cmbBatchId != null)
                {
                    cmbBatchId.DisplayMember = "BatchId";
                    cmbBatchId.ValueMember = "BatchId"; // Use actual column name
                    cmbBatchId.DataSource = dtBatchId;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with method name and line and are not rethrown, so the
                // combos keep whatever data source they had before.
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, LineNo);
            }
        }

        /// <summary>
        /// Builds the placeholder row from the table's own schema and inserts it at position 0.
        /// Both column names must exist in the query's select list, or the indexer throws.
        /// </summary>
        private void InsertDefaultRow(DataTable table, string valueMember, string displayMember)
        {
            DataRow newRow = table.NewRow();
            newRow[valueMember] = 0; // Assuming '0' is reserved for the default option.
            newRow[displayMember] = "--Select--";
            table.Rows.InsertAt(newRow, 0);
        }

        /// <summary>
        /// Each tab's handler passes that tab's own roll, name and institute combos to the shared
        /// logic. Tab 3 has no roll number combo, so there is no handler for it.
        /// </summary>
        private void cmbRollNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleRollNoSelectionChange(cmbRollNo, CmbStudName, cmbInstituteName);
        }
        private void cmbRollNo2_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleRollNoSelectionChange(cmbRollNo2, CmbStudName2, cmbInstituteName2);
        }

        private void cmbRollNo4_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleRollNoSelectionChange(cmbRollNo4, CmbStudName4, cmbInstituteName4);
        }

        private void CmbStudName_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleStudentNameSelectionChange(CmbStudName, cmbRollNo, cmbInstituteName);
        }

        private void CmbStudName2_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleStudentNameSelectionChange(CmbStudName2, cmbRollNo2, cmbInstituteName2);
        }

        private void CmbStudName4_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleStudentNameSelectionChange(CmbStudName4, cmbRollNo4, cmbInstituteName4);
        }
        /// <summary>
        /// Reacts to a roll number pick by reloading the matching student name list. Returns at
        /// once while isUpdating is set, because rebinding a combo inside an update method raises
        /// SelectedIndexChanged again.
        /// </summary>
        private void HandleRollNoSelectionChange(ComboBox rollNoComboBox, ComboBox studentNameComboBox, ComboBox instituteComboBox)
        {
            if (isUpdating) return;

            // The placeholder row and an unbound combo are both ignored, so choosing "--Select--"
            // leaves the name combo as it is.
            if (rollNoComboBox.SelectedValue != null &&
                rollNoComboBox.SelectedValue.ToString() != "--Select--" &&
                rollNoComboBox.SelectedValue.ToString() != "0")
            {
                // SelectedValue comes from the combo's ValueMember, which PopulateComboBox and
                // UpdateRollNumbers set to the id column, not to RollNo.
                string selectedRollNo = rollNoComboBox.SelectedValue.ToString();
                string selectedInstitute = instituteComboBox.SelectedValue?.ToString();

                // If Institute is not selected or is 0, update Student Names based only on Roll No
                if (string.IsNullOrEmpty(selectedInstitute) || selectedInstitute == "0" || selectedInstitute == "--Select--")
                {
                    // The two-argument overload matches this value against the RollNo column. The
                    // three-argument overload below matches it against id.
                    UpdateStudentNames(selectedRollNo, studentNameComboBox);
                }
                else
                {
                    UpdateStudentNames(selectedRollNo, selectedInstitute, studentNameComboBox);
                }
            }
        }

        /// <summary>
        /// Loads the candidates whose RollNo equals the given value, org-scoped unless the
        /// unrestricted login is active. It then rebinds the name combo with a placeholder on top
        /// and selects the first real match.
        /// </summary>
        private void UpdateStudentNames(string rollNumber, ComboBox studentNameComboBox)
        {
            try
            {
                DbConnecton();
                string query;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"SELECT id, FullName FROM Candidate_Master 
                         WHERE RollNo = @RollNo 
                         AND DeleteStatus = 0";
                }
                else
                {
                    query = @"SELECT id, FullName FROM Candidate_Master 
                         WHERE RollNo = @RollNo 
                         AND DeleteStatus = 0 
                         AND OrganizationId = @OrgId";
                }

                using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(cmd, "@RollNo", rollNumber);
                    AddParameter(cmd, "@OrgId", OrgId);
                    DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);

                    DataTable dtStudentName = new DataTable();
                    adapter.Fill(dtStudentName);
                    // The connection is closed right after Fill. The adapter here is not in a
                    // using block.
                    connection.Close();

                    // Add default option
                    InsertDefaultRow1(dtStudentName, "id", "FullName");

                    // isUpdating stays true across the DataSource assignment and the SelectedValue
                    // write, because both raise SelectedIndexChanged on the name combo. Without
                    // it, HandleStudentNameSelectionChange would fire and reload the roll combo
                    // mid-update.
                    isUpdating = true;
                    studentNameComboBox.DisplayMember = "FullName";
                    studentNameComboBox.ValueMember = "id";
                    studentNameComboBox.DataSource = dtStudentName;

                    // Rows.Count includes the placeholder, so more than 1 means at least one real
                    // match. With one match, Rows.Count is 2 and row 1 is selected. With none, the
                    // placeholder stays selected.
                    if (dtStudentName.Rows.Count > 1)
                    {
                        studentNameComboBox.SelectedValue = dtStudentName.Rows[1]["id"];
                    }
                    isUpdating = false;
                }
            }
            catch (Exception ex)
            {
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, LineNo);
                // Cleared here too, so a failed query cannot leave both selection handlers muted
                // for the rest of the session.
                isUpdating = false;
            }
        }

        /// <summary>
        /// Like the overload above, but it matches on the id column, so at most the rows with that
        /// id come back. When an institute is given, it also requires InstituteId to match.
        /// </summary>
        private void UpdateStudentNames(string rollNumber, string instituteId, ComboBox studentNameComboBox)
        {
            try
            {
                DbConnecton();
                string query;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"SELECT id, FullName FROM Candidate_Master 
                         WHERE id = @id 
                         AND DeleteStatus = 0";
                }
                else
                {
                    query = @"SELECT id, FullName FROM Candidate_Master 
                         WHERE id = @id 
                         AND DeleteStatus = 0 
                         AND OrganizationId = @OrgId";
                }

                // Only add InstituteId filter if it's provided
                if (!string.IsNullOrEmpty(instituteId))
                {
                    // The clause is appended after either branch's WHERE conditions, so it adds
                    // one more AND in both the restricted and the unrestricted query.
                    query += " AND InstituteId = @InstituteId";
                }

                using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(cmd, "@id", rollNumber);
                    AddParameter(cmd, "@OrgId", OrgId);
                    // The parameter is added under the same test as the clause, so the query text
                    // and the parameter list always agree.
                    if (!string.IsNullOrEmpty(instituteId))
                    {
                        AddParameter(cmd, "@InstituteId", instituteId);
                    }

                    DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                    DataTable dtStudentName = new DataTable();
                    adapter.Fill(dtStudentName);
                    connection.Close();

                    InsertDefaultRow1(dtStudentName, "id", "FullName");

                    isUpdating = true;
                    studentNameComboBox.DisplayMember = "FullName";
                    studentNameComboBox.ValueMember = "id";
                    studentNameComboBox.DataSource = dtStudentName;

                    if (dtStudentName.Rows.Count > 1)
                    {
                        studentNameComboBox.SelectedValue = dtStudentName.Rows[1]["id"];
                    }
                    isUpdating = false;
                }
            }
            catch (Exception ex)
            {
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, LineNo);
                isUpdating = false;
            }
        }

        /// <summary>
        /// Mirror of HandleRollNoSelectionChange: a student name pick reloads the roll number
        /// combo. It skips the placeholder and returns early while isUpdating is set.
        /// </summary>
        private void HandleStudentNameSelectionChange(ComboBox studentNameComboBox, ComboBox rollNoComboBox, ComboBox instituteComboBox)
        {
            if (isUpdating) return;

            if (studentNameComboBox.SelectedValue != null &&
                studentNameComboBox.SelectedValue.ToString() != "--Select--" &&
                studentNameComboBox.SelectedValue.ToString() != "0")
            {
                string selectedStudent = studentNameComboBox.SelectedValue.ToString();
                string selectedInstitute = instituteComboBox.SelectedValue?.ToString();

                // If Institute is not selected, update Roll Numbers based only on Student Name
                if (string.IsNullOrEmpty(selectedInstitute) || selectedInstitute == "0" || selectedInstitute == "--Select--")
                {
                    // Passing null is treated like an empty string in UpdateRollNumbers, so the
                    // InstituteId clause and parameter are both left out.
                    UpdateRollNumbers(selectedStudent, null, rollNoComboBox);
                }
                else
                {
                    UpdateRollNumbers(selectedStudent, selectedInstitute, rollNoComboBox);
                }
            }
        }

        /// <summary>
        /// Despite the parameter name, studentName carries the name combo's SelectedValue, which is
        /// the candidate id, and the query matches it against id. The result is rebound to the roll
        /// combo with a placeholder, and the first real row is selected under the isUpdating guard.
        /// </summary>
        private void UpdateRollNumbers(string studentName, string instituteId, ComboBox rollNoComboBox)
        {
            try
            {
                DbConnecton();
                string query;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"SELECT id, RollNo 
                         FROM Candidate_Master 
                         WHERE id = @id 
                         AND DeleteStatus = 0";
                }
                else
                {
                    query = @"SELECT id, RollNo 
                         FROM Candidate_Master 
                         WHERE id = @id 
                         AND DeleteStatus = 0 
                         AND OrganizationId = @OrgId";
                }

                // Only add InstituteId filter if it's provided
                if (!string.IsNullOrEmpty(instituteId))
                {
                    query += " AND InstituteId = @InstituteId";
                }

                using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(cmd, "@id", studentName);
                    AddParameter(cmd, "@OrgId", OrgId);
                    if (!string.IsNullOrEmpty(instituteId))
                    {
                        AddParameter(cmd, "@InstituteId", instituteId);
                    }

                    DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                    DataTable dtRollNumbers = new DataTable();
                    adapter.Fill(dtRollNumbers);
                    connection.Close();

                    // After this insert, the roll combo holds exactly two items when one candidate
                    // matched. btnShowReport1_Click tests for that count of 2 to spot a
                    // single-student selection.
                    InsertDefaultRow1(dtRollNumbers, "id", "RollNo");

                    isUpdating = true;
                    rollNoComboBox.DisplayMember = "RollNo";
                    rollNoComboBox.ValueMember = "id";
                    rollNoComboBox.DataSource = dtRollNumbers;

                    if (dtRollNumbers.Rows.Count > 1)
                    {
                        rollNoComboBox.SelectedValue = dtRollNumbers.Rows[1]["id"];
                    }
                    isUpdating = false;
                }
            }
            catch (Exception ex)
            {
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, LineNo);
                isUpdating = false;
            }
        }

        /// <summary>
        /// Same placeholder logic as InsertDefaultRow, used by the three update methods.
        /// </summary>
        private void InsertDefaultRow1(DataTable table, string valueMember, string displayMember)
        {
            DataRow newRow = table.NewRow();
            newRow[valueMember] = 0;
            newRow[displayMember] = "--Select--";

            table.Rows.InsertAt(newRow, 0);
        }

        /// <summary>
        /// On a tab switch, hides all four report viewers and resets only the newly selected tab's
        /// filters. It then closes and disposes every report document in reportDocuments and
        /// refills the institute combos.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ExamWiseResultDetailsReportViewer.Visible = false;
            ExamWiseResultReportViewer.Visible = false;
            ExamWiseResultWithSectionReportViewer.Visible = false;
            ExamWiseRankingReportViewer.Visible = false;
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    ClearFields(cmbInstituteName, cmbExam, CmbStudName, cmbRollNo, cmbBatchid1, cmbPaperSeries,dtpFromExam,dtpToExam);
                    break;

                case 1:
                    ClearFields(cmbInstituteName2, cmbExam2, CmbStudName2, cmbRollNo2, cmbBatchid2, cmbPaperSeries2, dtpFromExam2, dtpToExam2);
                    break;

                case 2:
                    // Tab index 2 has no roll number combo, so null is passed and ClearFields
                    // skips that field.
                    ClearFields(cmbInstituteName3, cmbExam3, CmbStudName3, null, cmbBatchid3, cmbPaperSeries3, dtpFromExam3, dtpToExam3);
                    break;

                case 3:
                    ClearFields(cmbInstituteName4, cmbExam4, CmbStudName4, cmbRollNo4, cmbBatchid4, cmbPaperSeries4, dtpFromExam4, dtpToExam4);
                    break;
            }

            // Dispose of report documents safely
            foreach (var reportDoc in reportDocuments)
            {
                // Close runs before Dispose for each document.
                reportDoc.Close();
                reportDoc.Dispose();
            }
            FillInstitutecmb();
            // The unrestricted login sees the institute combos. Every other login gets the
            // institute labels shown, and each combo and label is passed to
            // InitializeComboBoxAndLabel with "No institute available".
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstituteName.Visible = true;
                cmbInstituteName2.Visible = true;
                cmbInstituteName3.Visible = true;
                cmbInstituteName4.Visible = true;
            }
            else
            {
                lblinstitute.Visible = true;
                lblinstitute2.Visible = true;
                lblinstitute3.Visible = true;
                lblinstitute4.Visible = true;
                InitializeComboBoxAndLabel(cmbInstituteName, lblinstitute, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName2, lblinstitute2, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName3, lblinstitute3, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName4, lblinstitute4, "No institute available");
            }
        }

        /// <summary>
        /// Clears tab 1's filters and hides its viewer. Only this tab also unchecks chkonereport.
        /// </summary>
        private void btnClear1_Click(object sender, EventArgs e)
        {
            ClearFields(cmbInstituteName, cmbExam, CmbStudName, cmbRollNo, cmbBatchid1, cmbPaperSeries, dtpFromExam, dtpToExam);
            ExamWiseResultDetailsReportViewer.Visible = false;
            chkonereport.Checked = false;
        }

        private void btnClear2_Click(object sender, EventArgs e)
        {
            ClearFields(cmbInstituteName2, cmbExam2, CmbStudName2, cmbRollNo2, cmbBatchid2, cmbPaperSeries2, dtpFromExam2, dtpToExam2);
            ExamWiseResultReportViewer.Visible = false;
        }

        private void btnClear3_Click(object sender, EventArgs e)
        {
            ClearFields(cmbInstituteName3, cmbExam3, CmbStudName3, null, cmbBatchid3, cmbPaperSeries3, dtpFromExam3, dtpToExam3);
            ExamWiseResultWithSectionReportViewer.Visible = false;
        }

        private void btnClear4_Click(object sender, EventArgs e)
        {
            ClearFields(cmbInstituteName4, cmbExam4, CmbStudName4, cmbRollNo4, cmbBatchid4, cmbPaperSeries4, dtpFromExam4, dtpToExam4);
            ExamWiseRankingReportViewer.Visible = false;
        }

        /// <summary>
        /// Resets one tab's filters: combos go back to the placeholder text, paper series to its
        /// first item, and both date pickers are blanked. SelectedIndex = 0 on the paper series
        /// combo throws if that combo has no items. The instituteComboBox argument is not used
        /// directly; FillInstitutecmb refills the institute combos instead.
        /// </summary>
        private void ClearFields(ComboBox instituteComboBox, ComboBox examComboBox, ComboBox studentNameComboBox, ComboBox rollNoComboBox, ComboBox batchId,ComboBox paperSeriesCombo
            ,DateTimePicker FromDate,DateTimePicker ToDate)
        {
            examComboBox.Text = "--Select--";
            studentNameComboBox.Text = "--Select--";
            if (rollNoComboBox != null)
            {
                rollNoComboBox.Text = "--Select--";
            }
            batchId.Text = "--Select--";
            paperSeriesCombo.SelectedIndex = 0;
            // A custom format of a single space blanks the displayed date, and Checked = false
            // makes btnShowReport1_Click read the picker as null, so the date is treated as no
            // filter.
            FromDate.Format= DateTimePickerFormat.Custom;
            FromDate.CustomFormat = " ";
            FromDate.Checked = false ;
            ToDate.Format = DateTimePickerFormat.Custom;
            ToDate.CustomFormat = " ";
            ToDate.Checked = false;
            FillInstitutecmb();
            // This test uses && with both comparisons negated, so it runs only when the login is
            // not "Obvitra" and OrgId is non-zero. A login other than "Obvitra" with OrgId 0 skips
            // it, unlike the tab-switch handler, whose else branch covers that case.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                InitializeComboBoxAndLabel(cmbInstituteName, lblinstitute, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName2, lblinstitute2, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName3, lblinstitute3, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName4, lblinstitute4, "No institute available");
            }
        }

        private void cmbBatchid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only shows the warning and returns nothing. Callers must check the right again
        /// themselves to stop, as btnShowReport1_Click does.
        /// </summary>
        private void CheckAppliedRights()
        {
            bool canView = roleRightManager.CheckRight(RightsFormName, "View");
            if (!canView)
            {
                MessageBox.Show($"You do not have permission to view reports in the {RightsSubMenu} module.",
                                "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// True while the combo is at its default: nothing selected, the placeholder text or the
        /// placeholder id 0.
        /// </summary>
        private bool hs(ComboBox comboBox)
        {
            // Comparing via ToString covers both the numeric 0 ids and the batch placeholder,
            // whose value is the text "--Select--".
            return comboBox.SelectedValue == null || comboBox.SelectedValue.ToString() == "--Select--" || comboBox.SelectedValue.ToString() == "0";
        }

        /// <summary>
        /// Returns false, after a message, when both dates are set and To is before From, or when
        /// only To is set. From alone or no dates passes. Example: From the 10th and To the 5th
        /// gives false, while From the 10th with To empty gives true.
        /// </summary>
        private bool DateFilterValidation(DateTime? fromDate, DateTime? toDate)
        {
            if (fromDate.HasValue && toDate.HasValue)
            {
                if (toDate < fromDate)
                {
                    MessageBox.Show("To date cannot be less than from date. Please select a valid date range where the 'To Date' is on or after the 'From Date'.",
                                    "Invalid Date Range", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }  
            }
            if (toDate.HasValue && !fromDate.HasValue)
            {
                MessageBox.Show("Please select both 'From Date' and 'To Date'.",
                                   "Invalid Date Selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;   
        }

        /// <summary>
        /// Builds the filter state of tab 1 and walks a fixed list of filter combinations from top
        /// to bottom. The first match shows its report and returns, so the order of the checks
        /// decides which report wins when several filters are set. If nothing matches, no report is
        /// shown.
        /// </summary>
        private void btnShowReport1_Click(object sender, EventArgs e)
        {
            CheckAppliedRights();
            if (!roleRightManager.CheckRight(RightsFormName, "View"))
            {
                return;
            }
            try
            {

                // An unchecked picker counts as no date. .Date drops the time, so a From and To on
                // the same day compare as equal and pass DateFilterValidation.
                DateTime? fromDate = dtpFromExam.Checked ? dtpFromExam.Value.Date : (DateTime?)null;
                DateTime? toDate = dtpToExam.Checked ? dtpToExam.Value.Date : (DateTime?)null;

                if (!DateFilterValidation(fromDate, toDate))
                {
                    return;
                }
                // Nothing set at all, paper series at its first item or placeholder text, and no
                // dates, so the full detail report is shown.
                if (hs(cmbInstituteName) && hs(cmbExam) && hs(cmbRollNo) && hs(CmbStudName) && hs(cmbBatchid1) && hs(cmbBarcode1) &&
                    ((cmbPaperSeries.SelectedIndex == 0) || cmbPaperSeries.Text == "--Select--")&& !fromDate.HasValue && !toDate.HasValue
                    )
                {
                    ShowAllDetailReport();
                    InsertActivityLog();
                    return;
                }


                //3.InstituteWiseResultReport
                if (!hs(cmbInstituteName) && hs(cmbExam) && hs(cmbRollNo) && hs(CmbStudName) && hs(cmbBatchid1) && hs(cmbBarcode1) &&
                    (cmbPaperSeries.SelectedIndex == 0))
                {
                    // Institute is the only combo set. Dates are passed through, so this branch
                    // also covers institute plus a date range.
                    ShowInstituteWiseReport(fromDate,toDate);
                    InsertActivityLog();
                    return;
                }

                //4.
                if (!hs(cmbExam) && hs(cmbInstituteName) && hs(cmbRollNo) && hs(CmbStudName) && hs(cmbBatchid1) && hs(cmbBarcode1) &&
                   (cmbPaperSeries.SelectedIndex == 0))
                {                   
                    // Exam is the only combo set. The branch below sends exam plus institute to
                    // the same exam-wise report.
                    ShowExamWiseReport(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }

                if (!hs(cmbExam) && !hs(cmbInstituteName) && hs(cmbRollNo) && hs(CmbStudName) && hs(cmbBatchid1) && hs(cmbBarcode1) &&
                  (cmbPaperSeries.SelectedIndex == 0))
                {
                    ShowExamWiseReport(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }

                // A name combo count of 2 means placeholder plus one student, which is what
                // UpdateStudentNames leaves after a roll pick. So this catches a single resolved
                // student picked by roll number.
                if (cmbRollNo.Items.Count > 0 && CmbStudName.Items.Count == 2 && !hs(cmbRollNo) && hs(cmbExam) && hs(cmbInstituteName) && hs(cmbBatchid1) && hs(cmbBarcode1) && (cmbPaperSeries.SelectedIndex == 0))
                {
                    ShowRollNoWiseReport(fromDate, toDate);
                    return;
                }



                //5.
                if (CmbStudName.Items.Count > 0 && cmbRollNo.Items.Count == 2 && !hs(CmbStudName) && hs(cmbExam) && hs(cmbInstituteName) && hs(cmbBatchid1) && hs(cmbBarcode1) &&
                   (cmbPaperSeries.SelectedIndex == 0))
                {
                    // Mirror case: a roll combo count of 2 means UpdateRollNumbers resolved the
                    // picked name to one candidate.
                    ShowStudentWiseReport(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }

                // Second condition check
                if (!hs(cmbExam) && cmbRollNo.Items.Count > 0 && CmbStudName.Items.Count == 2 && !hs(cmbRollNo) && hs(cmbInstituteName) && hs(cmbBatchid1) && hs(cmbBarcode1) &&
                    (cmbPaperSeries.SelectedIndex == 0))
                {
                    // Exam together with a single resolved roll number still goes to the
                    // roll-number report.
                    ShowRollNoWiseReport(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }

                // Second condition check
                if (CmbStudName.Items.Count > 0 && cmbRollNo.Items.Count == 2 && !hs(CmbStudName) && hs(cmbExam) && hs(cmbInstituteName) && hs(cmbBatchid1) && hs(cmbBarcode1) &&
                    (cmbPaperSeries.SelectedIndex == 0))
                {
                    ShowStudentWiseReport(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }

                // Batch without institute. Exam, name, roll and paper series are not checked, so
                // any batch pick reaching this point gets the batch report.
                if (cmbBatchid1.Items.Count > 0 && hs(cmbInstituteName) && !hs(cmbBatchid1))
                {
                    ShowBatchIdWiseReport(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }
                

                

                // Second condition check
                if (!hs(cmbInstituteName) && cmbRollNo.Items.Count > 0 && CmbStudName.Items.Count == 2 && !hs(cmbRollNo))
                {
                    // Institute plus a roll number that resolved to one student goes to the
                    // student report.
                    ShowStudentWiseReport(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }

                // Second condition check
                if (!hs(cmbInstituteName) && CmbStudName.Items.Count > 0 && cmbRollNo.Items.Count == 2 && !hs(CmbStudName))
                {
                    // Institute plus a student name whose roll combo resolved to one entry also
                    // goes to the student report.
                    ShowStudentWiseReport(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }


                if (!hs(cmbInstituteName) && !hs(cmbBatchid1))
                {
                    // Institute plus batch is checked only after the institute-plus-student cases,
                    // so a resolved student takes priority over the batch.
                    ShowBatchIdWiseReport(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }
                // Second condition check
                if (!hs(cmbInstituteName) && cmbRollNo.Items.Count > 0 && CmbStudName.Items.Count == 2 && !hs(cmbRollNo))
                {
                    ShowStudentWiseReport(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }

                //9.
                if (cmbPaperSeries.SelectedIndex != 0 && cmbPaperSeries.Text != "--Select--")
                {
                    // Paper series is reached only when no earlier combination matched. It needs
                    // both a non-first index and text other than the placeholder.
                    ShowPaperSeriesWise(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }
                //9.
                if (cmbBarcode1.SelectedIndex != 0 && cmbBarcode1.Text != "--Select--")
                {
                    // An empty barcode combo has SelectedIndex -1, which passes the first test, so
                    // the text check is what keeps the placeholder from counting.
                    ShowBarcodeWise(fromDate, toDate);
                    InsertActivityLog();
                    return;
                }

                if(hs(cmbInstituteName) && hs(cmbExam) && hs(cmbRollNo) && hs(CmbStudName) && hs(cmbBatchid1) && hs(cmbBarcode1) &&
                    (cmbPaperSeries.SelectedIndex == 0 || cmbPaperSeries.Text == "--Select--") && (fromDate.HasValue || toDate.HasValue))
                {
                    // Last case: only a date range is set, with at least one of From or To.
                    // DateFilterValidation has already rejected To without From.
                    ShowDateWise(fromDate,toDate);
                    InsertActivityLog();
                    return;
                }
            }
            catch (Exception ex)
            {
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                // Errors from any report branch are logged and swallowed, so the button simply
                // shows nothing further.
                LogError(ex.Message, MethodName, FormName, LineNo);
            }
        }

        /// <summary>
        /// Writes the activity entry only if ExamWiseResultDetailsReportViewer is visible at the
        /// time of the call, so a report path that leaves that viewer hidden records nothing.
        /// </summary>
        private void InsertActivityLog()
        {
            if (ExamWiseResultDetailsReportViewer.Visible == true)
            {
                _activityLogger.LogActivity("View Result Details Reports", "Exams - Result Details Report", LogUserId);
            }
        }
    }
}
