/*
 * Lists, edits and soft-deletes Exam_Master records on the ExamMaster form, and each action first
 * checks a role right. GetExamData builds a filtered query from the search controls and binds the
 * result to dgvExamMaster. It then recomputes each row's combined CRC from the row's own field
 * values and flags rows whose stored CRC differs. Next it adds the checkbox and Update/Delete
 * button columns and hides the internal columns. Clicking a button cell, or pressing Enter on one,
 * is routed by column name to UpdateExam, which clears and refills the exam panel from the
 * database and sets ExamId, or to DeleteExam, which marks the exam deleted and reloads the grid.
 * Each method opens and closes the form's shared connection itself.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CymeVan {
    public partial class ExamMaster : Form {
        /// <summary>
        /// Loads the exams that match the search controls into dgvExamMaster and marks each row
        /// Verified or Not Verified against its stored CRC. notVerifiedExamCount is reset first
        /// because the loop below only ever increments it. It is also called after a delete, so the
        /// grid rebuilds from scratch on every call.
        /// </summary>
        private void GetExamData() {
            notVerifiedExamCount = 0;

            try {
                // Check for permission
                bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");

                // Without the View right the method returns before querying. The grid, the
                // not-verified label and its button keep whatever the previous load left in them.
                if (!hasViewRight) {
                    MessageBox.Show($"You do not have permission to view data in the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // DbConnecton is expected to prepare the shared connection, and Open is called
                // only when it is not already open, because opening an open connection throws.
                // Close is called once the table is filled.
                DbConnecton();
                if (connection.State != ConnectionState.Open) {
                    this.connection.Open();
                }

                string str;

                // For one fixed login id with OrgId 0, the query lists every exam whose
                // DeleteStatus is 0, with no organisation or user restriction. Any other
                // combination falls through to the restricted query below.
                if (LogUserId == "Obvitra" && OrgId == 0) {
                    str = @"select EM.Eid [ID],
                                IM.Name [Institute Name],
                                EM.ExamName [Exam Name],
                                EM.Exam_Date [Exam Date],
                                EM.NoQuestion [No of Questions],
                                EM.OptionPerQue [Option Per Question],
                                EM.Mark_Type [Mark Type],
								CASE WHEN EM.Negative = 1 THEN '1' ELSE '0' END AS Negative,
                                CASE WHEN EM.MultiAttempt = 1 THEN '1' ELSE '0' END AS MultiAttemptProcess,
                                EM.TotalMarks [Total Marks],
								EM.Answer_In_Word [Answer In Words],
                                CASE WHEN EM.Capture_Roll_No = 1 THEN '1' ELSE '0' END AS Capture_Roll_No,
                                CASE WHEN EM.Subject_Code = 1 THEN '1' ELSE '0' END AS Subject_Code,
                                CASE WHEN EM.Paper_Type = 1 THEN '1' ELSE '0' END AS Paper_Type,
                                CASE WHEN EM.OMR_Barcode = 1 THEN '1' ELSE '0' END AS OMR_Barcode,
                                CASE WHEN EM.Mobile_Number = 1 THEN '1' ELSE '0' END AS Mobile_Number,
                                CASE WHEN EM.Other1 = 1 THEN '1' ELSE '0' END AS Other1,
                                CASE WHEN EM.Other2 = 1 THEN '1' ELSE '0' END AS Other2,
                                CASE WHEN EM.Other3 = 1 THEN '1' ELSE '0' END AS Other3,
                                CASE WHEN EM.Other4 = 1 THEN '1' ELSE '0' END AS Other4,
                                TM.Temp_Name [Temp Name],
                                CASE WHEN EM.TempAsBoolean = 1 THEN '1' ELSE '0' END AS TempAsBoolean,
                                EM.Block,EM.TempId,EM.Paper_Series,
								EM.InstituteId,EM.OrganizationId,
								EM.CreatedBy,EM.CreatedDate,EM.Created_IP_Last,
								EM.UpdatedBy,EM.UpdatedDate,EM.Updated_IP_Last,EM.CRC,EM.Instructions
                                from Exam_Master EM 
                                left  join Institute_Master IM on IM.Inid = EM.InstituteId
                                left  join Template_Master TM on TM.Temp_ID = EM.TempId
                                where EM.DeleteStatus=0";
                }
                else {
                    // Keeps only exams of the caller's organisation whose institute has a live
                    // UserMaster row with the logged-in email. For example, if the login belongs
                    // to a user of institute 3 in organisation 5, only that institute's exams in
                    // organisation 5 are listed. Institute and template names come through left
                    // joins, so an exam with no matching institute or template still appears, with
                    // an empty name.
                    str = @"select EM.Eid [ID],
                                        IM.Name [Institute Name],
                                        EM.ExamName [Exam Name],
                                        EM.Exam_Date [Exam Date],
                                        EM.NoQuestion [No of Questions],
                                        EM.OptionPerQue [Option Per Question],
                                        EM.Mark_Type [Mark Type],
                                        CASE WHEN EM.Negative = 1 THEN '1' ELSE '0' END AS Negative,
                                        CASE WHEN EM.MultiAttempt = 1 THEN '1' ELSE '0' END AS MultiAttemptProcess,
                                        EM.TotalMarks [Total Marks],
										EM.Answer_In_Word [Answer In Words],
                                        CASE WHEN EM.Capture_Roll_No = 1 THEN '1' ELSE '0' END AS Capture_Roll_No,
                                        CASE WHEN EM.Subject_Code = 1 THEN '1' ELSE '0' END AS Subject_Code,
                                        CASE WHEN EM.Paper_Type = 1 THEN '1' ELSE '0' END AS Paper_Type,
                                        CASE WHEN EM.OMR_Barcode = 1 THEN '1' ELSE '0' END AS OMR_Barcode,
                                        CASE WHEN EM.Mobile_Number = 1 THEN '1' ELSE '0' END AS Mobile_Number,
                                        CASE WHEN EM.Other1 = 1 THEN '1' ELSE '0' END AS Other1,
                                        CASE WHEN EM.Other2 = 1 THEN '1' ELSE '0' END AS Other2,
                                        CASE WHEN EM.Other3 = 1 THEN '1' ELSE '0' END AS Other3,
                                        CASE WHEN EM.Other4 = 1 THEN '1' ELSE '0' END AS Other4,
                                        TM.Temp_Name [Temp Name],
                                        CASE WHEN EM.TempAsBoolean = 1 THEN '1' ELSE '0' END AS TempAsBoolean,
                                        EM.Block,EM.TempId,EM.Paper_Series,
								        EM.InstituteId,EM.OrganizationId,
								        EM.CreatedBy,EM.CreatedDate,EM.Created_IP_Last,
								        EM.UpdatedBy,EM.UpdatedDate,EM.Updated_IP_Last,EM.CRC,EM.Instructions
                                        from Exam_Master EM 
                                        left  join Institute_Master IM on IM.Inid = EM.InstituteId
                                        left  join Template_Master TM on TM.Temp_ID = EM.TempId
										LEFT join UserMaster UM on UM.InstituteId = EM.InstituteId
                                        where EM.DeleteStatus=0 
										and UM.DeleteStatus = 0
										and EM.OrganizationId=@OrgId
										AND UM.Email = @LogUserId";
                }

                // Each filter is appended as " and ..." after the WHERE clause, so the active
                // filters combine with AND. A cleared combo, no selection, or a selected value of
                // "0" adds no institute condition.
                if (!string.IsNullOrEmpty(cmbInstitute_S.Text) && cmbInstitute_S.SelectedIndex != -1 && cmbInstitute_S.SelectedValue.ToString() != "0") {
                    str = str + " and EM.InstituteId = @InstituteId ";
                }

                // The exam filter follows the same rule, matching on Eid; a selected value of "0"
                // means every exam.
                if (!string.IsNullOrEmpty(cmbExam_S.Text) && cmbExam_S.SelectedIndex != -1 && cmbExam_S.SelectedValue.ToString() != "0") {
                    str = str + " and EM.Eid = @Eid ";
                }
                // A value of 0 in either numeric box adds no filter. So 0 questions or 0 options
                // per question can never be searched for as an exact value.
                if (nudNofQue_S.Value != 0) {
                    str = str + " and EM.NoQuestion = @NoQuestion ";
                }
                if (nudOPQue_S.Value != 0) {
                    str = str + " and EM.OptionPerQue = @OptionPerQue ";
                }
                // The mark-type filter uses the combo's text, not its selected value. This combo
                // is also reset by clearExamPanel and set by UpdateExam, so opening an exam for
                // update changes what the next search filters on.
                if (!string.IsNullOrEmpty(cmbQueMarkType.Text)) {
                    str = str + " and EM.Mark_Type = @MarkType ";
                }

                // Create parameterized command
                var command = _dbManager.CreateCommand(str, connection);
                // All seven parameters are added on every call. The query text refers only to
                // @OrgId and @LogUserId in the restricted branch, and to the others only when
                // their filter clause was appended above.
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@LogUserId", LogUserId);
                AddParameter(command, "@InstituteId", cmbInstitute_S.SelectedValue?.ToString() ?? "");
                AddParameter(command, "@Eid", cmbExam_S.SelectedValue?.ToString() ?? "");
                AddParameter(command, "@NoQuestion", nudNofQue_S.Value.ToString());
                AddParameter(command, "@OptionPerQue", nudOPQue_S.Value.ToString());
                AddParameter(command, "@MarkType", cmbQueMarkType.Text ?? "");

                // Create adapter using abstraction
                var da = _dbManager.CreateDataAdapter(command);
                DataTable dataTable = new DataTable();
                // The adapter fills the table from the already open connection. The connection is
                // then closed before any grid work, so the rest of the method touches no database.
                da.Fill(dataTable);
                connection.Close();

                // Add IsVerified column to DataTable for checking. It is added before the grid is
                // bound, so the grid generates a column for it (Mono's grid does not pick up a
                // column added to an already bound table).
                dataTable.Columns.Add("IsVerified", typeof(string));
                // Every load starts from an empty grid, so the bound, checkbox and button columns
                // below are laid out as on the first load (Mono's grid drops the raw columns a
                // checkbox column binds when a new table is bound).
                dgvExamMaster.Columns.Clear();
                dgvExamMaster.DataSource = dataTable;

                // Recomputes each row's integrity hash from the bound values and compares it with
                // the stored CRC column. Only rows with a non-empty stored CRC get a verdict.
                foreach (DataRow row in dataTable.Rows) {
                    // Extract values from query result
                    string examName = row["Exam Name"].ToString();
                    // Every field is taken in its ToString text form. A NULL column gives an empty
                    // string, and dates and numbers are hashed as they print, so a value written
                    // in another text form hashes differently.
                    string examDate = row["Exam Date"].ToString();
                    string noQuestion = row["No of Questions"].ToString();
                    string optionPerQue = row["Option Per Question"].ToString();
                    string markTypeValue = row["Mark Type"].ToString();
                    string negative = row["Negative"].ToString();
                    string multiAttemptProcess = row["MultiAttemptProcess"].ToString();
                    string totalMarks = row["Total Marks"].ToString();
                    string answerInWordValue = row["Answer In Words"].ToString();
                    string capture_Roll_No = row["Capture_Roll_No"].ToString();
                    string subject_Code = row["Subject_Code"].ToString();
                    string paper_Type = row["Paper_Type"].ToString();
                    string oMR_Barcode = row["OMR_Barcode"].ToString();
                    string mobile_Number = row["Mobile_Number"].ToString();
                    string other1 = row["Other1"].ToString();
                    string other2 = row["Other2"].ToString();
                    string other3 = row["Other3"].ToString();
                    string other4 = row["Other4"].ToString();
                    string tempID = row["TempId"].ToString();
                    string tempAsBoolean = row["TempAsBoolean"].ToString();
                    string block = row["Block"].ToString();
                    string paper_Series = row["Paper_Series"].ToString();
                    string instituteId = row["InstituteId"].ToString();
                    string organizationId = row["OrganizationId"].ToString();
                    string createdBy = row["CreatedBy"].ToString();
                    string createdDate = row["CreatedDate"].ToString();
                    string createdIPLast = row["Created_IP_Last"].ToString();
                    string updatedBy = row["UpdatedBy"].ToString();
                    string updatedDate = row["UpdatedDate"].ToString();
                    string updatedIPLast = row["Updated_IP_Last"].ToString();
                    string crcFromDb = row["CRC"].ToString();

                    // Convert fields to hash
                    string examNameH = CrcUtility.CalculateCRC(examName);
                    string examDateH = CrcUtility.CalculateCRC(examDate);
                    string noQuestionH = CrcUtility.CalculateCRC(noQuestion);
                    string optionPerQueH = CrcUtility.CalculateCRC(optionPerQue);
                    string markTypeValueH = CrcUtility.CalculateCRC(markTypeValue);
                    string answerInWordValueH = CrcUtility.CalculateCRC(answerInWordValue);
                    string negativeH = CrcUtility.CalculateCRC(negative);
                    string multiAttemptProcessH = CrcUtility.CalculateCRC(multiAttemptProcess);
                    string totalMarksH = CrcUtility.CalculateCRC(totalMarks);
                    string capture_Roll_NoH = CrcUtility.CalculateCRC(capture_Roll_No);
                    string subject_CodeH = CrcUtility.CalculateCRC(subject_Code);
                    string paper_TypeH = CrcUtility.CalculateCRC(paper_Type);
                    string oMR_BarcodeH = CrcUtility.CalculateCRC(oMR_Barcode);
                    string mobile_NumberH = CrcUtility.CalculateCRC(mobile_Number);
                    string other1H = CrcUtility.CalculateCRC(other1);
                    string other2H = CrcUtility.CalculateCRC(other2);
                    string other3H = CrcUtility.CalculateCRC(other3);
                    string other4H = CrcUtility.CalculateCRC(other4);
                    string tempIDH = CrcUtility.CalculateCRC(tempID);
                    string tempAsBooleanH = CrcUtility.CalculateCRC(tempAsBoolean);
                    string blockH = CrcUtility.CalculateCRC(block);
                    string paper_SeriesH = CrcUtility.CalculateCRC(paper_Series);
                    string instituteIdH = CrcUtility.CalculateCRC(instituteId);
                    string organizationIdH = CrcUtility.CalculateCRC(organizationId);
                    string createdByH = CrcUtility.CalculateCRC(createdBy);
                    string createdDateH = CrcUtility.CalculateCRC(createdDate);
                    string createdIPLastH = CrcUtility.CalculateCRC(createdIPLast);
                    string updatedByH = CrcUtility.CalculateCRC(updatedBy);
                    string updatedDateH = CrcUtility.CalculateCRC(updatedDate);
                    string updatedIPLastH = CrcUtility.CalculateCRC(updatedIPLast);

                    // Generate combined CRC
                    string combinedHash = string.Join(",", new[] { examNameH, examDateH, noQuestionH, optionPerQueH,
                                markTypeValueH, blockH, answerInWordValueH, totalMarksH, negativeH, multiAttemptProcessH, capture_Roll_NoH, subject_CodeH,
                                paper_TypeH, oMR_BarcodeH, mobile_NumberH, other1H, other2H, other3H, other4H, tempIDH, paper_SeriesH,
                                tempAsBooleanH, instituteIdH, organizationIdH, createdByH, createdDateH, createdIPLastH,
                                updatedByH, updatedDateH, updatedIPLastH});

                    // Check if CRC from DB exists
                    if (!string.IsNullOrEmpty(crcFromDb)) {
                        // The combined value is 30 per-field hashes joined by commas (29 commas),
                        // in the fixed order listed above, which differs from the SELECT order.
                        // Institute Name, Temp Name, Instructions and the ID are not part of it.
                        // Any change to that order, or to any field's text form, makes every
                        // stored CRC compare unequal.
                        if (combinedHash == crcFromDb) {
                            row["IsVerified"] = "Verified";
                        } else {
                            // Only mismatches are counted. A row with an empty stored CRC is
                            // neither Verified nor counted, and its IsVerified stays null.
                            row["IsVerified"] = "Not Verified";
                            notVerifiedExamCount++;
                        }
                    }
                }

                // Reads the verdict back through the grid cells, which exist because IsVerified
                // was added before binding. A null verdict prints as an empty string, so those
                // rows keep the default colours.
                foreach (DataGridViewRow row in dgvExamMaster.Rows) {
                    if (row.Cells["IsVerified"].Value.ToString() == "Not Verified") {
                        row.DefaultCellStyle.BackColor = Color.Red;
                        row.DefaultCellStyle.ForeColor = Color.White;
                    }
                }

                // Update label
                lblNotVerifiedExamCount.Text = notVerifiedExamCount.ToString();
                // The count label and its button are shown only when at least one row failed
                // verification. With zero mismatches both are hidden.
                btnNotVerifiedExam.Visible = notVerifiedExamCount > 0;
                lblNotVerifiedExamCount.Visible = notVerifiedExamCount > 0;

                // These raw flag columns are indexed directly without a Contains check. That works
                // because the bind above always generates them from the query's aliases.
                dgvExamMaster.Columns["Capture_Roll_No"].Visible = false;
                dgvExamMaster.Columns["Subject_Code"].Visible = false;
                dgvExamMaster.Columns["Paper_Type"].Visible = false;
                dgvExamMaster.Columns["OMR_Barcode"].Visible = false;
                dgvExamMaster.Columns["Mobile_Number"].Visible = false;
                dgvExamMaster.Columns["Other1"].Visible = false;
                dgvExamMaster.Columns["Other2"].Visible = false;
                dgvExamMaster.Columns["Other3"].Visible = false;
                dgvExamMaster.Columns["Other4"].Visible = false;

                // Add Negative checkbox column
                if (dgvExamMaster.Columns["NegMark"] == null) {
                    // After the Clear above, none of the added column names exist, so each
                    // checkbox column here and below is added once per load. FalseValue "0" and
                    // TrueValue "1" match the '0'/'1' strings the CASE expressions return for the
                    // bound property.
                    DataGridViewCheckBoxColumn negativeCheckBoxColumn = new DataGridViewCheckBoxColumn();
                    negativeCheckBoxColumn.Name = "NegMark";
                    negativeCheckBoxColumn.HeaderText = "Negative Marking";
                    negativeCheckBoxColumn.FalseValue = "0";
                    negativeCheckBoxColumn.TrueValue = "1";
                    negativeCheckBoxColumn.DataPropertyName = "Negative";
                    dgvExamMaster.Columns.Add(negativeCheckBoxColumn);
                }

                // Add MultiAttempt checkbox column
                if (dgvExamMaster.Columns["MultiAttempt"] == null) {
                    // Multi-Attempt binds to MultiAttemptProcess, the alias of the query's CASE on
                    // EM.MultiAttempt. It is named MultiAttempt so it does not clash with the
                    // bound column of that alias.
                    DataGridViewCheckBoxColumn multiAttemptCheckBoxColumn = new DataGridViewCheckBoxColumn();
                    multiAttemptCheckBoxColumn.Name = "MultiAttempt";
                    multiAttemptCheckBoxColumn.HeaderText = "Multi-Attempt";
                    multiAttemptCheckBoxColumn.FalseValue = "0";
                    multiAttemptCheckBoxColumn.TrueValue = "1";
                    multiAttemptCheckBoxColumn.DataPropertyName = "MultiAttemptProcess";
                    dgvExamMaster.Columns.Add(multiAttemptCheckBoxColumn);
                }

                foreach (DataGridViewRow row in dgvExamMaster.Rows) {
                    // Copies the hidden Negative string into the NegMark checkbox as a bool.
                    // Convert.ToInt32 accepts the '0'/'1' text the query returns, so 1 becomes
                    // checked and 0 unchecked.
                    int value = Convert.ToInt32(row.Cells["Negative"].Value);
                    bool checkBoxValue = (value == 1);

                    if (row.Cells["NegMark"] is DataGridViewCheckBoxCell checkBoxCell) {
                        checkBoxCell.Value = checkBoxValue;
                    }
                }

                foreach (DataGridViewRow row in dgvExamMaster.Rows) {
                    // Does the same for MultiAttemptProcess into the Multi-Attempt checkbox. The
                    // pattern check skips the row if the cell is not a checkbox cell.
                    int value = Convert.ToInt32(row.Cells["MultiAttemptProcess"].Value);
                    bool checkBoxValue = (value == 1);

                    if (row.Cells["MultiAttempt"] is DataGridViewCheckBoxCell checkBoxCell) {
                        checkBoxCell.Value = checkBoxValue;
                    }
                }

                if (dgvExamMaster.Columns["checkBox"] == null) {
                    // The Capture Roll Number checkbox shows the Capture_Roll_No flag. The eight
                    // blocks after it (checkBox1..checkBox8) cover Subject_Code, Paper_Type,
                    // OMR_Barcode, Mobile_Number and Other1..Other4 in the same way. Each checkbox
                    // maps "0"/"1" like the two above.
                    DataGridViewCheckBoxColumn checkBoxColumn = new DataGridViewCheckBoxColumn();
                    checkBoxColumn.Name = "checkBox";
                    checkBoxColumn.HeaderText = "Capture Roll Number";
                    checkBoxColumn.FalseValue = "0";
                    checkBoxColumn.TrueValue = "1";
                    checkBoxColumn.DataPropertyName = "Capture_Roll_no";
                    dgvExamMaster.Columns.Add(checkBoxColumn);
                    dgvExamMaster.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // Assigns the same DataTable to DataSource again after the column is added.
                    // Every block below repeats this step.
                    dgvExamMaster.DataSource = dataTable;
                }

                if (dgvExamMaster.Columns["checkBox1"] == null) {
                    DataGridViewCheckBoxColumn checkBoxColumnSubj = new DataGridViewCheckBoxColumn();
                    checkBoxColumnSubj.Name = "checkBox1";
                    checkBoxColumnSubj.HeaderText = "Subject code";
                    checkBoxColumnSubj.FalseValue = "0";
                    checkBoxColumnSubj.TrueValue = "1";
                    checkBoxColumnSubj.DataPropertyName = "Subject_Code";
                    dgvExamMaster.Columns.Add(checkBoxColumnSubj);
                    dgvExamMaster.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvExamMaster.DataSource = dataTable;
                }

                if (dgvExamMaster.Columns["checkBox2"] == null) {
                    DataGridViewCheckBoxColumn checkBoxColumnP = new DataGridViewCheckBoxColumn();
                    checkBoxColumnP.Name = "checkBox2";
                    checkBoxColumnP.HeaderText = "Paper Type";
                    checkBoxColumnP.FalseValue = "0";
                    checkBoxColumnP.TrueValue = "1";
                    checkBoxColumnP.DataPropertyName = "Paper_Type";
                    dgvExamMaster.Columns.Add(checkBoxColumnP);
                    dgvExamMaster.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvExamMaster.DataSource = dataTable;
                }

                if (dgvExamMaster.Columns["checkBox3"] == null) {
                    DataGridViewCheckBoxColumn checkBoxColumnOB = new DataGridViewCheckBoxColumn();
                    checkBoxColumnOB.Name = "checkBox3";
                    checkBoxColumnOB.HeaderText = "OMR BarCode";
                    checkBoxColumnOB.FalseValue = "0";
                    checkBoxColumnOB.TrueValue = "1";
                    checkBoxColumnOB.DataPropertyName = "OMR_Barcode";
                    dgvExamMaster.Columns.Add(checkBoxColumnOB);
                    dgvExamMaster.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvExamMaster.DataSource = dataTable;
                }

                if (dgvExamMaster.Columns["checkBox4"] == null) {
                    DataGridViewCheckBoxColumn checkBoxColumnMN = new DataGridViewCheckBoxColumn();
                    checkBoxColumnMN.Name = "checkBox4";
                    checkBoxColumnMN.HeaderText = "Mobile Number";
                    checkBoxColumnMN.FalseValue = "0";
                    checkBoxColumnMN.TrueValue = "1";
                    checkBoxColumnMN.DataPropertyName = "Mobile_Number";
                    dgvExamMaster.Columns.Add(checkBoxColumnMN);
                    dgvExamMaster.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvExamMaster.DataSource = dataTable;
                }

                if (dgvExamMaster.Columns["checkBox5"] == null) {
                    DataGridViewCheckBoxColumn checkBoxColumnO1 = new DataGridViewCheckBoxColumn();
                    checkBoxColumnO1.Name = "checkBox5";
                    checkBoxColumnO1.HeaderText = "Other1";
                    checkBoxColumnO1.FalseValue = "0";
                    checkBoxColumnO1.TrueValue = "1";
                    checkBoxColumnO1.DataPropertyName = "Other1";
                    dgvExamMaster.Columns.Add(checkBoxColumnO1);
                    dgvExamMaster.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvExamMaster.DataSource = dataTable;
                }

                if (dgvExamMaster.Columns["checkBox6"] == null) {
                    DataGridViewCheckBoxColumn checkBoxColumnO2 = new DataGridViewCheckBoxColumn();
                    checkBoxColumnO2.Name = "checkBox6";
                    checkBoxColumnO2.HeaderText = "Other2";
                    checkBoxColumnO2.FalseValue = "0";
                    checkBoxColumnO2.TrueValue = "1";
                    checkBoxColumnO2.DataPropertyName = "Other2";
                    dgvExamMaster.Columns.Add(checkBoxColumnO2);
                    dgvExamMaster.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvExamMaster.DataSource = dataTable;
                }

                if (dgvExamMaster.Columns["checkBox7"] == null) {
                    DataGridViewCheckBoxColumn checkBoxColumnO3 = new DataGridViewCheckBoxColumn();
                    checkBoxColumnO3.Name = "checkBox7";
                    checkBoxColumnO3.HeaderText = "Other3";
                    checkBoxColumnO3.FalseValue = "0";
                    checkBoxColumnO3.TrueValue = "1";
                    checkBoxColumnO3.DataPropertyName = "Other3";
                    dgvExamMaster.Columns.Add(checkBoxColumnO3);
                    dgvExamMaster.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvExamMaster.DataSource = dataTable;
                }

                if (dgvExamMaster.Columns["checkBox8"] == null) {
                    DataGridViewCheckBoxColumn checkBoxColumnO4 = new DataGridViewCheckBoxColumn();
                    checkBoxColumnO4.Name = "checkBox8";
                    checkBoxColumnO4.HeaderText = "Other4";
                    checkBoxColumnO4.FalseValue = "0";
                    checkBoxColumnO4.TrueValue = "1";
                    checkBoxColumnO4.DataPropertyName = "Other4";
                    dgvExamMaster.Columns.Add(checkBoxColumnO4);
                    dgvExamMaster.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvExamMaster.DataSource = dataTable;
                }


                //Button column
                if (dgvExamMaster.Columns.Count <= 47) {
                    // The table carries 36 columns: 35 selected plus IsVerified. The steps above
                    // add 11 checkbox columns, for 47 in all. The buttons are inserted only while
                    // the count is at most 47.
                    DataGridViewButtonColumn deleteButtonColumn = new DataGridViewButtonColumn();
                    deleteButtonColumn.HeaderText = "Update";
                    deleteButtonColumn.Text = "Update";
                    deleteButtonColumn.UseColumnTextForButtonValue = true;
                    deleteButtonColumn.Width = 80;
                    deleteButtonColumn.Name = "UpdateExam"; // Set column name
                    // Update is inserted at position 0 and Delete at position 1, ahead of every
                    // data column. Other code finds columns by name, so the shift in column
                    // indexes does not affect those lookups.
                    dgvExamMaster.Columns.Insert(0, deleteButtonColumn);

                    DataGridViewButtonColumn deleteButtonColumn1 = new DataGridViewButtonColumn();
                    deleteButtonColumn1.HeaderText = "Delete";
                    deleteButtonColumn1.Text = "Delete";
                    deleteButtonColumn1.UseColumnTextForButtonValue = true;
                    deleteButtonColumn1.Width = 80;
                    // The click and Enter handlers dispatch on the names UpdateExam and RmvExam,
                    // so these column names must stay in step with those checks.
                    deleteButtonColumn1.Name = "RmvExam"; // Set column name
                    dgvExamMaster.Columns.Insert(1, deleteButtonColumn1);
                }

                // Each internal column is hidden only if present, so a column missing from the
                // query does not throw here. ID stays in the grid, hidden, because UpdateExam and
                // DeleteExam read the exam key from it.
                if (dgvExamMaster.Columns.Contains("ID")) {
                    dgvExamMaster.Columns["ID"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("Mark Type")) {
                    dgvExamMaster.Columns["Mark Type"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("Other4")) {
                    dgvExamMaster.Columns["Other4"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("Negative")) {
                    dgvExamMaster.Columns["Negative"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("MultiAttemptProcess")) {
                    dgvExamMaster.Columns["MultiAttemptProcess"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("Temp Name")) {
                    dgvExamMaster.Columns["Temp Name"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("TempAsBoolean")) {
                    dgvExamMaster.Columns["TempAsBoolean"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("Block")) {
                    dgvExamMaster.Columns["Block"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("TempId")) {
                    dgvExamMaster.Columns["TempId"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("Paper_Series")) {
                    dgvExamMaster.Columns["Paper_Series"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("InstituteId")) {
                    dgvExamMaster.Columns["InstituteId"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("OrganizationId")) {
                    dgvExamMaster.Columns["OrganizationId"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("CreatedBy")) {
                    dgvExamMaster.Columns["CreatedBy"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("CreatedDate")) {
                    dgvExamMaster.Columns["CreatedDate"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("UpdatedBy")) {
                    dgvExamMaster.Columns["UpdatedBy"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("UpdatedDate")) {
                    dgvExamMaster.Columns["UpdatedDate"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("Created_IP_Last")) {
                    dgvExamMaster.Columns["Created_IP_Last"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("Updated_IP_Last")) {
                    dgvExamMaster.Columns["Updated_IP_Last"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("CRC")) {
                    dgvExamMaster.Columns["CRC"].Visible = false;
                }
                if (dgvExamMaster.Columns.Contains("Instructions")) {
                    dgvExamMaster.Columns["Instructions"].Visible = false;
                }
                // The verdict column is hidden, so verification shows only as the red rows and the
                // not-verified count.
                if (dgvExamMaster.Columns.Contains("IsVerified")) {
                    dgvExamMaster.Columns["IsVerified"].Visible = false;
                }
            } catch (Exception ex) {
                // Any failure is only logged, with the message, method name and line number. No
                // message box appears, and the grid keeps whatever state it had reached when the
                // exception occurred.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int ErrorLineNo = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, ErrorLineNo);
            }
        }

        /// <summary>
        /// Returns the exam panel to a blank state before UpdateExam fills it. It resets the text
        /// fields, the section grid, the question-range combos, checkBox1..checkBox9 and the nine
        /// other-details mark-type combos.
        /// </summary>
        private void clearExamPanel() {
            try {
                lblTaskExam.Text = "Task";
                txtExamName.Text = "";
                cmbInstitute.Text = "--Select--";
                nudNoOfQue.Value = 0;
                nudOptionPerQue.Text = "";

                txtSectionName.Text = "";
                // The question-range combos lose their items as well as their text, so they must
                // be refilled before sections can be picked again.
                cmbQueFrom.Items.Clear();
                cmbToQuetion.Items.Clear();
                dgvSection.Rows.Clear();

                txtTotalQue.Text = "";
                cmbQueFrom.Text = "";
                cmbToQuetion.Text = "";
                txtTotalMarks.Text = "";
                chkNegMark.Checked = false;
                txtTotMarkPerSection.Text = "";
                txtNegRemark.Text = "";
                txtTotalMark_Section.Text = "";
                // cmbQueMarkType is also the search grid's mark-type filter in GetExamData, so
                // clearing it here drops that filter from the next search.
                cmbQueMarkType.SelectedIndex = -1;

                // Controls.Find searches recursively by name, so checkBox1..checkBox9 are found
                // even when nested in panels. A missing or non-CheckBox control is skipped instead
                // of throwing.
                for (int i = 1; i <= 9; i++) {
                    var checkBox = this.Controls.Find("checkBox" + i.ToString(), true).FirstOrDefault() as CheckBox;
                    if (checkBox != null) {
                        checkBox.Checked = false;
                    }
                }

                // A SelectedIndex of -1 clears the selection of each other-details mark-type
                // combo.
                ComboBox[] cmb = { MarkTypeCRN, MarkTypeSC, MarkTypePT, MarkTypeOMRSB, MarkTypeMN, MarkTypeO1, MarkTypeO2, MarkTypeO3, MarkTypeO4 };
                foreach (var combo in cmb) {
                    combo.SelectedIndex = -1;
                }

            } catch (Exception ex) {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int ErrorLineNo = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, ErrorLineNo);
            }
        }
        /// <summary>
        /// Resets the not-verified count and reloads the grid with the current filters.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e) {
            notVerifiedExamCount = 0;
            GetExamData();
            // Records a Search activity only when the grid has at least one row after the load.
            if (dgvExamMaster.Rows.Count > 0) {
                _activityLogger.LogActivity("Search", "Exam Master", LogUserId);
            }
        }

        private void dgvExamMaster_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            try {
                // A RowIndex of -1 is the header row, so header clicks on the button columns do
                // nothing.
                if (e.RowIndex >= 0) {
                    if (dgvExamMaster.Columns[e.ColumnIndex].Name == "RmvExam") {
                        DeleteExam(e.RowIndex);
                    } else if (dgvExamMaster.Columns[e.ColumnIndex].Name == "UpdateExam") {
                        UpdateExam(e.RowIndex);
                    }
                }

            } catch (Exception ex) {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int ErrorLineNo = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, ErrorLineNo);
            }
        }

        private void dgvExamMaster_KeyDown(object sender, KeyEventArgs e) {
            // Lets Enter on a button cell act like a click. Only the first selected cell counts,
            // even when several are selected.
            if (e.KeyCode == Keys.Return) {
                if (dgvExamMaster.SelectedCells.Count > 0) {
                    int rowIndex = dgvExamMaster.SelectedCells[0].RowIndex;
                    if (dgvExamMaster.Columns[dgvExamMaster.SelectedCells[0].ColumnIndex].Name == "RmvExam") {
                        DeleteExam(rowIndex);
                    } else if (dgvExamMaster.Columns[dgvExamMaster.SelectedCells[0].ColumnIndex].Name == "UpdateExam") {
                        UpdateExam(rowIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the exam panel in update mode for the clicked row's exam: its Exam_Master fields,
        /// paper series, live sections and other-details rows are loaded into the panel. ExamId
        /// marks the exam that btnSave_Click then rewrites.
        /// </summary>
        private void UpdateExam(int rowIndex) {
            try {
                // Without the Update right the method returns before the panel is cleared or
                // shown.
                bool hasPermission = roleRightManager.CheckRight(RightsFormName, "Update");
                if (!hasPermission) {
                    MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.",
                        "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The panel is cleared before filling, so nothing from an earlier exam remains.
                // The overlay is added and shown before the panel.
                clearExamPanel();
                CreateOverlayPanel();
                Controls.Add(overlayPanel);
                overlayPanel.BringToFront();
                ShowOverlay();
                panelExam.Visible = true;
                panelExam.Location = new Point(7, 4);
                this.Controls.Add(panelExam);
                // Child index 0 puts the exam panel at the top of the z-order, above the overlay
                // that was just brought to front.
                this.Controls.SetChildIndex(panelExam, 0);
                lblTaskExam.Text = "Update Existing Exam";
                // ExamId comes from the hidden ID column of the clicked row. The exam is then
                // reloaded by this key instead of from the grid cells.
                ExamId = Convert.ToInt32(dgvExamMaster.Rows[rowIndex].Cells["ID"].Value);

                DbConnecton();
                if (connection.State != ConnectionState.Open) { connection.Open(); }
                // As in Create New, only the organisation-0 account may pick another institute.
                var superCmd = _dbManager.CreateCommand("SELECT COUNT(*) FROM UserMaster WHERE OrganizationId = 0 AND Email = @LogUserId", connection);
                AddParameter(superCmd, "@LogUserId", LogUserId);
                // The && short-circuits, so the UserMaster count runs only when OrgId is 0. The
                // institute combo is editable only when that account also has a UserMaster row in
                // organisation 0.
                bool superUser = OrgId == 0 && Convert.ToInt32(superCmd.ExecuteScalar()) > 0;
                // The exam is read from the table: the grid's checkbox columns rewrite its flag values.
                var examCmd = _dbManager.CreateCommand("SELECT * FROM Exam_Master WHERE Eid = @Eid", connection);
                AddParameter(examCmd, "@Eid", ExamId);
                DataTable exam = new DataTable();
                _dbManager.CreateDataAdapter(examCmd).Fill(exam);
                // If no row matches the Eid, Rows[0] throws and the catch logs it. The overlay and
                // panel stay shown but unfilled.
                DataRow row = exam.Rows[0];
                // A flag counts as set only when it is non-null and converts to 1. NULL, 0 and any
                // other number read as unchecked.
                Func<string, bool> isSet = column => row[column] != DBNull.Value && Convert.ToInt32(row[column]) == 1;
                cmbInstitute.SelectedValue = row["InstituteId"];
                // A non-super user sees a label with the institute name instead of the combo. The
                // label takes its text from the combo after SelectedValue has been set.
                cmbInstitute.Visible = superUser;
                lblinstitute.Visible = !superUser;
                lblinstitute.Text = cmbInstitute.Text;

                txtExamName.Text = row["ExamName"].ToString();
                // The date is read only in the exact dd-MM-yyyy form with the invariant culture.
                // Any other text leaves dtpExam at its current value.
                if (DateTime.TryParseExact(row["Exam_Date"].ToString(), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out DateTime examDate)) {
                    dtpExam.Value = examDate;
                }
                nudNoOfQue.Value = Convert.ToDecimal(row["NoQuestion"]);
                nudOptionPerQue.Text = row["OptionPerQue"].ToString();
                // The stored answer words are split on commas into row 0 of dgvAnswerInWords,
                // stopping at the shorter of the word count and column count. For example,
                // "A,B,C,D" with five columns fills cells 0 to 3 and leaves cell 4 as it was.
                string[] words = row["Answer_In_Word"].ToString().Split(',');
                for (int i = 0; i < words.Length && i < dgvAnswerInWords.Columns.Count; i++) {
                    dgvAnswerInWords.Rows[0].Cells[i].Value = words[i];
                }
                // SelectedItem only changes when the stored mark-type text equals one of the
                // combo's items. A stored value with no match leaves the combo cleared by
                // clearExamPanel.
                cmbQueMarkType.SelectedItem = row["Mark_Type"].ToString();
                txtTotalMarks.Text = row["TotalMarks"].ToString();
                chkNegMark.Checked = isSet("Negative");
                chkMulti.Checked = isSet("MultiAttempt");
                txtinstruction.Text = row["Instructions"].ToString();

                // FillTemplate runs before the template lookup, so ddlTemp holds its rows when the
                // loop below searches them.
                FillTemplate();
                chkUseExistTemp.Checked = isSet("TempAsBoolean");
                string tempId = row["TempId"].ToString();
                // Scans the template list for the stored TempId, and the last match sets the
                // selection. If nothing matches, the current selection is kept.
                for (int i = 0; i < ddlTemp.Items.Count; i++) {
                    if (((DataRowView)ddlTemp.Items[i])["Temp_ID"].ToString() == tempId) { ddlTemp.SelectedIndex = i; }
                }
                // After the template: selecting a template entry resets the block size.
                cmbAnsBlockSize.SelectedItem = row["Block"].ToString();

                // Update mode lists the series as CCBoxItem1, which UpdateComboBoxText expects.
                string[] series = row["Paper_Series"].ToString().Split(',').Select(x => x.Trim()).ToArray();
                // Each colour is added with its index equal to its position in coloursArr, so
                // SetItemChecked(i) marks the right entry. Stored text such as "A, B" is trimmed
                // to {"A","B"} before being compared.
                cmbPaperSeries1.Items.Clear();
                for (int i = 0; i < coloursArr.Length; i++) {
                    cmbPaperSeries1.Items.Add(new CCBoxItem1(coloursArr[i]));
                    if (series.Contains(coloursArr[i])) { cmbPaperSeries1.SetItemChecked(i, true); }
                }

                // The flags, in the order checkBox1..checkBox9 are stored.
                string[] flags = { "Capture_Roll_No", "Subject_Code", "Paper_Type", "OMR_Barcode", "Mobile_Number", "Other1", "Other2", "Other3", "Other4" };
                for (int i = 0; i < flags.Length; i++) {
                    // checkBox1 holds Capture_Roll_No, checkBox2 holds Subject_Code, and so on up
                    // to checkBox9 for Other4. A missing control is skipped.
                    if (this.Controls.Find("checkBox" + (i + 1), true).FirstOrDefault() is CheckBox checkBox) {
                        checkBox.Checked = isSet(flags[i]);
                    }
                }

                // Only live sections of this exam are loaded, in SectionNo order, so the grid rows
                // follow section numbering.
                var secCmd = _dbManager.CreateCommand(@"SELECT SectionNo, Name, FromQuestion, ToQuestion, NegativeMarks, TotalQue, TotalMarksPerSection
                                FROM Section_Master WHERE ExamId = @ExamId AND DeleteStatus = 0 ORDER BY SectionNo", connection);
                AddParameter(secCmd, "@ExamId", ExamId);
                DataTable sections = new DataTable();
                _dbManager.CreateDataAdapter(secCmd).Fill(sections);
                foreach (DataRow s in sections.Rows) {
                    // The values are passed positionally, so their order must match the column
                    // order of dgvSection. The last cell is the literal "Update".
                    dgvSection.Rows.Add(s["SectionNo"], s["Name"], s["FromQuestion"], s["ToQuestion"], s["NegativeMarks"], s["TotalQue"], s["TotalMarksPerSection"], "Update");
                }
                TotalOfQuetion();

                // Sizes, mark types and cell values of the other details; the arrays pair up as in btnSave_Click.
                Label[] labels = { label19, label20, label21, label23, label24, label25, label26, label27, label22 };
                // The size text boxes and grids have eight entries, while labels and mark-type
                // combos have nine. Index 8, the last label, therefore has only a mark type and no
                // sizes or grid.
                TextBox[] textBoxes = { CaptureRollNumberRows, SubjectCodeRows, PaperTypeRows, MoNoRows, Other1Rows, Other2Rows, Other3Rows, Other4Rows };
                TextBox[] textBoxes1 = { CaptureRollNumberCoulmns, SubjectCodeColumns, PaperTypeColumn, MoNoColumns, Other1Columns, Other2Columns, Other3Columns, Other4Columns };
                DataGridView[] dataGridViews = { dgvOtherDetailsCapRollNoValue, dgvOtherDetailsSubCodeValue, dgvOtherDetailsPaperTypeValue,
                    dgvOtherDetailsOther1Value, dgvOtherDetailsOther2Value, dgvOtherDetailsOther3Value, dgvOtherDetailsOther4Value, dgvOtherDetailsOther5Value };
                // Each mark-type combo pairs by index with the label at the same position in
                // labels, not with the search-tab order used in clearExamPanel.
                ComboBox[] comboBoxes = { MarkTypeCRN, MarkTypeSC, MarkTypePT, MarkTypeMN, MarkTypeO1, MarkTypeO2, MarkTypeO3, MarkTypeO4, MarkTypeOMRSB };
                var odCmd = _dbManager.CreateCommand(@"SELECT OtherDetails_Name, OtherDetails_Checked_Unchecked, OtherDetails_Mark_Type,
                                OtherDetails_Rows, OtherDetails_Columns, OtherDetails_Array FROM OtherDetails_TemplateDetails WHERE ExamId = @ExamId", connection);
                AddParameter(odCmd, "@ExamId", ExamId);
                DataTable details = new DataTable();
                _dbManager.CreateDataAdapter(odCmd).Fill(details);
                // The connection is closed once the last query has filled its table. Everything
                // after this point only fills controls.
                connection.Close();
                foreach (DataRow d in details.Rows) {
                    // Each stored detail is matched to a control set by comparing its name with
                    // the label texts. A detail name that no label shows gives -1.
                    int i = Array.FindIndex(labels, l => l.Text == d["OtherDetails_Name"].ToString());
                    // Details with no matching label, or whose checked flag is not "1", are
                    // skipped. Their controls keep the blank state from clearExamPanel.
                    if (i < 0 || d["OtherDetails_Checked_Unchecked"].ToString() != "1") { continue; }
                    // Sizes and grid cells are filled only for indexes 0 to 7. Index 8 falls
                    // through to set its mark type only.
                    if (i < textBoxes.Length) {
                        textBoxes[i].Text = d["OtherDetails_Rows"].ToString();
                        textBoxes1[i].Text = d["OtherDetails_Columns"].ToString();
                        // "[(a,b),\r\n(c,d)]": one bracketed group per grid row.
                        string[] gridRows = d["OtherDetails_Array"].ToString().Trim('[', ']').Split(new[] { ")," }, StringSplitOptions.None);
                        // Traced for "[(a,b),\r\n(c,d)]": trimming the brackets and splitting on
                        // ")," gives "(a,b" and "\r\n(c,d)". Trimming whitespace and parentheses
                        // then gives "a,b" and "c,d". Rows and cells beyond the grid's size are
                        // dropped.
                        for (int r = 0; r < gridRows.Length && r < dataGridViews[i].Rows.Count; r++) {
                            // Cell text is split on commas, so a value that itself contains a
                            // comma lands in two cells.
                            string[] cells = gridRows[r].Trim().Trim('(', ')').Split(',');
                            for (int c = 0; c < cells.Length && c < dataGridViews[i].Columns.Count; c++) {
                                dataGridViews[i].Rows[r].Cells[c].Value = cells[c];
                            }
                        }
                    }
                    // Sets the mark type for every matched and checked detail, index 8 included.
                    // As with cmbQueMarkType, text that is not one of the combo's items leaves it
                    // unselected.
                    comboBoxes[i].SelectedItem = d["OtherDetails_Mark_Type"].ToString();
                }
            } catch (Exception ex) {
                // A failure partway through leaves the panel partly filled and ExamId already set,
                // and is only logged.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int ErrorLineNo = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, ErrorLineNo);
            }
        }

        /// <summary>
        /// Soft-deletes the exam of the clicked row after the Delete right and a confirmation, logs
        /// the deletion and reloads the grid.
        /// </summary>
        private void DeleteExam(int rowIndex) {
            try {
                // Without the Delete right nothing is asked or changed.
                bool hasDeleteRight = roleRightManager.CheckRight(RightsFormName, "Delete");
                if (!hasDeleteRight) {
                    MessageBox.Show($"You do not have permission to delete entries in the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The exam key is read from the row before the confirmation dialog appears.
                int id = Convert.ToInt32(dgvExamMaster.Rows[rowIndex].Cells["ID"].Value);
                DialogResult result = MessageBox.Show("Are you sure you want to delete this exam?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Any answer other than Yes leaves the database and the grid unchanged.
                if (result == DialogResult.Yes) {
                    DbConnecton();
                    if (connection.State != ConnectionState.Open) { connection.Open(); }
                    // The row is not removed. Setting DeleteStatus to 1 hides the exam from
                    // GetExamData, which lists only DeleteStatus 0, and the deletion time, user
                    // and IP are stored alongside it.
                    var cmd = _dbManager.CreateCommand(@"update Exam_Master set DeleteStatus=1,
                                DeletedDate=@Ddate,DeletedBy=@Dby,Deleted_IP_Last=@Deleted_IP_Last where Eid = @Eid", connection);
                    // The deletion time is local time formatted as text with a 24-hour clock, down
                    // to seconds.
                    AddParameter(cmd, "@Ddate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    AddParameter(cmd, "@Dby", LogUserId);
                    AddParameter(cmd, "@Deleted_IP_Last", ipAddress);
                    AddParameter(cmd, "@Eid", id);
                    cmd.ExecuteNonQuery();
                    connection.Close();
                    // The Delete activity is logged only when the success dialog returns OK.
                    if (MessageBox.Show("Exam deleted successfully.", "Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK) {
                        _activityLogger.LogActivity("Delete", "Exam Master", LogUserId);
                    }
                    // Reloading rebuilds the grid and its columns and recounts the not-verified
                    // exams, so the deleted exam disappears from the list.
                    GetExamData();
                }
            } catch (Exception ex) {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int ErrorLineNo = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, ErrorLineNo);
            }
        }
    }
}
