/*
 * Builds and shows the absent-student report on a Windows form in three ways: for one candidate,
 * for one batch, or for all candidates, each optionally narrowed by exam date. Each report method
 * checks the combo selections, calls DbConnecton, assembles one SQL text from a shared base query,
 * appends organization, id and date clauses, binds parameters, and fills a DataSet table named
 * AbsentStudent_DataTable. That table is handed to a Crystal report shown in
 * AbsentStudentReportViewer. Every report created is added to reportDocuments, which the
 * tab-change handler and Dispose close and dispose. The load handler sets up date pickers and
 * institute combos, then checks the licence and exits the application when the check fails.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Threading.Tasks;

namespace CymeVan
{
    public partial class ResultReports : Form
    {

        /// <summary>
        /// Reports the exams that a single candidate, chosen by the id held in CmbStudName3, has no
        /// live scanned answers for. The exam and institute combos narrow the result further, and a
        /// value of 0 in either leaves that filter off. Any exception other than the handled cast
        /// failures is logged through LogError with this method's name; it is not shown or
        /// rethrown.
        /// </summary>
        private void ShowStudentWiseReport3(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                if (CmbStudName3.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Student Name.");
                    return;
                }

                // Called before the command is created, because CreateCommand below uses the
                // connection field.
                DbConnecton();

                int studId;
                try
                {
                    // Convert.ToInt32 turns a null SelectedValue into 0 and throws
                    // InvalidCastException for a value that is not convertible. A non-numeric
                    // string throws FormatException instead, which is not caught here and reaches
                    // the outer catch to be logged.
                    studId = Convert.ToInt32(CmbStudName3.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Student ID is not valid.");
                    return;
                }

                int instituteId;
                try
                {
                    // An empty institute selection converts to 0, which leaves out the institute
                    // clause further down.
                    instituteId = Convert.ToInt32(cmbInstituteName3.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected institute ID is not valid.");
                    return;
                }

                int examId;
                try
                {
                    // Likewise, 0 here means every exam of the organization is considered.
                    examId = Convert.ToInt32(cmbExam3.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                // The base query pairs each non-deleted candidate with every non-deleted exam of
                // the same organization. It keeps only the pairs for which no non-deleted
                // OMR_Scanned_Answer row matches roll number, exam and organization, which is what
                // marks the candidate absent for that exam. The LEFT JOINs to Institute_Master and
                // Exam_Master behave like inner joins because the WHERE clause tests their
                // DeleteStatus. DISTINCT collapses repeats that the OSA join produces when several
                // deleted scan rows exist. The text ends with the candidate id test, so later
                // clauses are appended with AND.
                string Query = @"SELECT DISTINCT 
                                                    IM.Name,
                                                    EM.ExamName AS Exam,
                                                    EM.Exam_Date,
                                                    CM.RollNo,
                                                    CM.FullName
                                                FROM 
                                                    Candidate_Master CM
                                                LEFT JOIN 
                                                    Institute_Master IM ON IM.Inid = CM.InstituteId 
                                                                        AND IM.OrganizationId = CM.OrganizationId
                                                LEFT JOIN 
                                                    Exam_Master EM ON EM.OrganizationId = CM.OrganizationId
                                                LEFT JOIN 
                                                    OMR_Scanned_Answer OSA ON OSA.RollNo = CM.RollNo 
                                                                                AND OSA.ExamId = EM.Eid
                                                                                AND OSA.OrganizationId = CM.OrganizationId
                                                WHERE 
                                                    CM.DeleteStatus = 0
                                                    AND IM.DeleteStatus = 0
                                                    AND EM.DeleteStatus = 0
                                                    AND NOT EXISTS (
                                                        SELECT 1 
                                                        FROM OMR_Scanned_Answer OSA_inner
                                                        WHERE OSA_inner.RollNo = CM.RollNo
                                                            AND OSA_inner.ExamId = EM.Eid
                                                            AND OSA_inner.OrganizationId = CM.OrganizationId
                                                            AND OSA_inner.DeleteStatus = 0
                                                    )
                                                    AND EXISTS (
                                                        SELECT 1 
                                                        FROM Exam_Master EM_inner
                                                        WHERE EM_inner.OrganizationId = CM.OrganizationId
                                                    )AND CM.id = @StudId";

                // The organization clause is skipped for the login id "Obvitra" and whenever OrgId
                // is 0, so the query then spans all organizations; otherwise both the candidate
                // and the institute must belong to OrgId.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    Query += " AND CM.OrganizationId = @OrgId AND IM.OrganizationId = @OrgId";
                }

                if (examId != 0)
                {
                    Query += " AND EM.Eid = @ExamId";
                }

                if (instituteId != 0)
                {
                    Query += " AND IM.Inid = @InstId";
                }

              

                // Date filtering has three cases. Both dates give an inclusive range, and only
                // fromDate gives an exact-day match. Only toDate, or neither date, adds no date
                // clause at all, although @ToDate is still bound below when toDate is set.
                string dateCondition = string.Empty;
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // The SQLite branch reads Exam_Date as day-month-year text. It takes
                    // characters 7-10 as the year, 4-5 as the month and 1-2 as the day, and
                    // rebuilds them with dashes, so dd-MM-yyyy text becomes yyyy-MM-dd. That
                    // string sorts the same way as the date, so it can be compared with the
                    // parameters formatted the same way. Other providers use SQL Server's CONVERT
                    // with style 105, which reads dd-mm-yyyy text.
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                Query += dateCondition;

                // Ordering is by roll number alone; the order of several exams for the same roll
                // number is left to the database.
                Query += " ORDER BY CM.RollNo";

                // All four id parameters are bound whether or not their clause was appended, so
                // these names must stay in step with the text built above.
                DbCommand dbCommand = _dbManager.CreateCommand(Query,connection);
                AddParameter(dbCommand, "@OrgId", OrgId);
                AddParameter(dbCommand, "@StudId", studId);
                AddParameter(dbCommand, "@ExamId", examId);
                AddParameter(dbCommand, "@InstId", instituteId);

                // For SQLite the dates are bound as yyyy-MM-dd strings to match the rebuilt
                // Exam_Date text; other providers receive the DateTime values unchanged.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string fromDateFormatted = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(dbCommand, "@FromDate", fromDateFormatted);
                    }
                    if (toDate.HasValue)
                    {
                        string toDateFormatted = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(dbCommand, "@ToDate", toDateFormatted);
                    }

                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        AddParameter(dbCommand, "@FromDate", fromDate.Value);
                    }
                    if (toDate.HasValue)
                    {
                        AddParameter(dbCommand, "@ToDate", toDate.Value);
                    }

                }

                DbDataAdapter QryResult = _dbManager.CreateDataAdapter(dbCommand);
                DataSet dsResult = new DataSet();

                // Fill creates the table under the name AbsentStudent_DataTable, and the row-count
                // lookup below depends on that exact name.
                QryResult.Fill(dsResult, "AbsentStudent_DataTable");

                if (dsResult.Tables["AbsentStudent_DataTable"].Rows.Count == 0)
                {
                    // The message mentions a date range whenever either date was supplied,
                    // including the toDate-only case, where no date clause was applied.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected Student within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected Student.");
                    }
                    return;
                }

                // The report is kept in reportDocuments so that the tab handler and Dispose can
                // close it later. The viewer is made visible here because the tab handler hides
                // it.
                AbsentStudentReport cryRpt = new AbsentStudentReport();
                cryRpt.SetDataSource(dsResult);
                reportDocuments.Add(cryRpt);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(cryRpt);
                AbsentStudentReportViewer.Visible = true;
                AbsentStudentReportViewer.ReportSource = cryRpt;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int errorlinenumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorlinenumber);
            }
        }

        /// <summary>
        /// Produces the same report as the student version, but for every candidate whose BatchId
        /// equals the batch combo's value, bound as a string. The institute filter applies only
        /// when an institute other than "0" is selected, and there is no exam filter.
        /// </summary>
        private void ShowBatchIdWiseReport3(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                if (cmbBatchid3.SelectedValue == null)
                {
                    MessageBox.Show("Please select a Batch ID.");
                    return;
                }

                DbConnecton();

                // The batch id keeps the text form of SelectedValue, with no numeric conversion.
                string batchId = cmbBatchid3.SelectedValue.ToString();
                // A null selection and the value "0" both mean no institute filter, and both are
                // signalled by null.
                string instituteId = (cmbInstituteName3.SelectedValue != null && cmbInstituteName3.SelectedValue.ToString() != "0")
                    ? cmbInstituteName3.SelectedValue.ToString() : null;

                string Query = @"SELECT DISTINCT 
                                                    IM.Name,
                                                    EM.ExamName AS Exam,
                                                    EM.Exam_Date,
                                                    CM.RollNo,
                                                    CM.FullName
                                                FROM 
                                                    Candidate_Master CM
                                                LEFT JOIN 
                                                    Institute_Master IM ON IM.Inid = CM.InstituteId 
                                                                        AND IM.OrganizationId = CM.OrganizationId
                                                LEFT JOIN 
                                                    Exam_Master EM ON EM.OrganizationId = CM.OrganizationId
                                                LEFT JOIN 
                                                    OMR_Scanned_Answer OSA ON OSA.RollNo = CM.RollNo 
                                                                                AND OSA.ExamId = EM.Eid
                                                                                AND OSA.OrganizationId = CM.OrganizationId
                                                WHERE 
                                                    CM.DeleteStatus = 0
                                                    AND IM.DeleteStatus = 0
                                                    AND EM.DeleteStatus = 0
                                                    AND NOT EXISTS (
                                                        SELECT 1 
                                                        FROM OMR_Scanned_Answer OSA_inner
                                                        WHERE OSA_inner.RollNo = CM.RollNo
                                                            AND OSA_inner.ExamId = EM.Eid
                                                            AND OSA_inner.OrganizationId = CM.OrganizationId
                                                            AND OSA_inner.DeleteStatus = 0
                                                    )
                                                    AND EXISTS (
                                                        SELECT 1 
                                                        FROM Exam_Master EM_inner
                                                        WHERE EM_inner.OrganizationId = CM.OrganizationId
                                                    )AND CM.BatchId = @BatchId";

                // Follows the same organization rule as the student report.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    Query += " AND CM.OrganizationId = @OrgId AND IM.OrganizationId = @OrgId";
                }

                if (instituteId != null)
                {
                    Query += " AND IM.Inid = @InstId";
                }

              

                string dateCondition = string.Empty;
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                Query += dateCondition;

                Query += " ORDER BY CM.RollNo";

                DbCommand dbCommand = _dbManager.CreateCommand(Query,connection);
                AddParameter(dbCommand, "@OrgId", OrgId);
                AddParameter(dbCommand, "@BatchId", batchId);
                // Unlike the student version, @InstId is bound only when its clause was added.
                if (instituteId != null)
                {
                    AddParameter(dbCommand, "@InstId", instituteId);
                }
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string fromDateFormatted = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(dbCommand, "@FromDate", fromDateFormatted);
                    }
                    if (toDate.HasValue)
                    {
                        string toDateFormatted = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(dbCommand, "@ToDate", toDateFormatted);
                    }

                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        AddParameter(dbCommand, "@FromDate", fromDate.Value);
                    }
                    if (toDate.HasValue)
                    {
                        AddParameter(dbCommand, "@ToDate", toDate.Value);
                    }

                }

                DbDataAdapter QryResult = _dbManager.CreateDataAdapter(dbCommand);
                DataSet dsResult = new DataSet();

                QryResult.Fill(dsResult, "AbsentStudent_DataTable");

                if (dsResult.Tables["AbsentStudent_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected Batch ID within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected Batch ID.");
                    }
                    return;
                }

                AbsentStudentReport cryRpt = new AbsentStudentReport();
                cryRpt.SetDataSource(dsResult);
                reportDocuments.Add(cryRpt);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(cryRpt);
                AbsentStudentReportViewer.Visible = true;
                AbsentStudentReportViewer.ReportSource = cryRpt;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int errorlinenumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorlinenumber);
            }
        }

        /// <summary>
        /// Lists every absent candidate-exam pair within the organization scope, with no candidate,
        /// batch or institute filter, so the date arguments are the only narrowing. With no dates
        /// and the organization clause skipped, the result covers every organization's candidates
        /// against each exam of their own organization.
        /// </summary>
        private void ShowDateWise3(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                DbConnecton();

                string Query = @"SELECT DISTINCT 
                                                    IM.Name,
                                                    EM.ExamName AS Exam,
                                                    EM.Exam_Date,
                                                    CM.RollNo,
                                                    CM.FullName
                                                FROM 
                                                    Candidate_Master CM
                                                LEFT JOIN 
                                                    Institute_Master IM ON IM.Inid = CM.InstituteId 
                                                                        AND IM.OrganizationId = CM.OrganizationId
                                                LEFT JOIN 
                                                    Exam_Master EM ON EM.OrganizationId = CM.OrganizationId
                                                LEFT JOIN 
                                                    OMR_Scanned_Answer OSA ON OSA.RollNo = CM.RollNo 
                                                                                AND OSA.ExamId = EM.Eid
                                                                                AND OSA.OrganizationId = CM.OrganizationId
                                                WHERE 
                                                    CM.DeleteStatus = 0
                                                    AND IM.DeleteStatus = 0
                                                    AND EM.DeleteStatus = 0
                                                    AND NOT EXISTS (
                                                        SELECT 1 
                                                        FROM OMR_Scanned_Answer OSA_inner
                                                        WHERE OSA_inner.RollNo = CM.RollNo
                                                            AND OSA_inner.ExamId = EM.Eid
                                                            AND OSA_inner.OrganizationId = CM.OrganizationId
                                                            AND OSA_inner.DeleteStatus = 0
                                                    )
                                                    AND EXISTS (
                                                        SELECT 1 
                                                        FROM Exam_Master EM_inner
                                                        WHERE EM_inner.OrganizationId = CM.OrganizationId
                                                    )";

                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    Query += " AND CM.OrganizationId = @OrgId AND IM.OrganizationId = @OrgId";
                }


                // Uses the same three date cases as the other report methods: a range, an exact
                // fromDate day, or no clause.
                string dateCondition = string.Empty;
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                Query += dateCondition;

                Query += " ORDER BY CM.RollNo";

                DbCommand dbCommand = _dbManager.CreateCommand(Query,connection);
                // @OrgId is the only id parameter bound, since this query references no other.
                AddParameter(dbCommand, "@OrgId", OrgId);

                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string fromDateFormatted = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(dbCommand, "@FromDate", fromDateFormatted);
                    }
                    if (toDate.HasValue)
                    {
                        string toDateFormatted = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(dbCommand, "@ToDate", toDateFormatted);
                    }

                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        AddParameter(dbCommand, "@FromDate", fromDate.Value);
                    }
                    if (toDate.HasValue)
                    {
                        AddParameter(dbCommand, "@ToDate", toDate.Value);
                    }

                }

                DbDataAdapter QryResult = _dbManager.CreateDataAdapter(dbCommand);
                DataSet dsResult = new DataSet();

                QryResult.Fill(dsResult, "AbsentStudent_DataTable");

                if (dsResult.Tables["AbsentStudent_DataTable"].Rows.Count == 0)
                {
                    // A single message covers both the dated and the undated cases.
                    MessageBox.Show("No result found for the selected Date Wise.");
                    return;
                }

                AbsentStudentReport cryRpt = new AbsentStudentReport();
                cryRpt.SetDataSource(dsResult);
                reportDocuments.Add(cryRpt);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(cryRpt);
                AbsentStudentReportViewer.Visible = true;
                AbsentStudentReportViewer.ReportSource = cryRpt;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int errorlinenumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorlinenumber);
            }
        }

        /// <summary>
        /// Hides all three report viewers, then closes and disposes every report created so far.
        /// The list itself is not emptied, so Dispose later runs Close and Dispose again on the
        /// same documents.
        /// </summary>
        private void tabControl1_TabIndexChanged(object sender, EventArgs e)
        {
            IndivisualStudentWiseReportViewer.Visible = false;
            FinalReportViewer.Visible = false;
            AbsentStudentReportViewer.Visible = false;
            foreach (ReportDocument document in reportDocuments)
            {
                document.Close();
                document.Dispose();
            }
        }
        
        /// <summary>
        /// Sets both paper series combos to their first item and blanks the six date pickers. It
        /// then runs FillInstitutecmb before the institute combos' item counts are inspected. The
        /// licence check runs on a thread-pool task, and the await lets the form keep responding
        /// while it runs.
        /// </summary>
        private async void ResultReports_Load(object sender, EventArgs e)
        {
            cmbPaperSeries.SelectedIndex = 0;
            cmbPaperSeries2.SelectedIndex = 0;

            SetDateTimePickerDefault(dtpFromExam, dtpToExam, dtpFromExam2, dtpToExam2, dtpFromExam3, dtpToExam3);

            FillInstitutecmb();

            // Only the login id "Obvitra" with OrgId 0 gets selectable institute combos. Every
            // other login sees labels showing the item preselected at index 1.
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstituteName.Visible = true;
                cmbInstituteName2.Visible = true;
                cmbInstituteName3.Visible = true;
            }
            else
            {
                lblinstitute.Visible = true;
                lblinstitute2.Visible = true;
                lblinstitute3.Visible = true;
                InitializeComboBoxAndLabel(cmbInstituteName, lblinstitute, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName2, lblinstitute2, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName3, lblinstitute3, "No institute available");
            }

            // A passing check does nothing. On failure, isProgrammaticClick is set before
            // btnDeactivatelicence is clicked in code; then the user is warned, DisposeResources
            // runs and the application exits.
            await Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (isValid)
                {
                }
                else
                {
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DisposeResources();
                    Application.Exit();
                }
            });
        }

        /// <summary>
        /// When there are at least two items, selects index 1 and copies its display text into the
        /// label. With zero or one item the combo is left as it is and the label shows
        /// noInstituteText, so a lone first item never counts as an institute. Exceptions are
        /// logged, not rethrown.
        /// </summary>
        private void InitializeComboBoxAndLabel(ComboBox comboBox, Label label, string noInstituteText)
        {
            try
            {
                if (comboBox.Items.Count > 1)
                {
                    comboBox.SelectedIndex = 1;
                    label.Text = comboBox.Text.ToString();
                }
                else
                {
                    label.Text = noInstituteText;
                }
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int errorlinenumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorlinenumber);
            }
        }

        /// <summary>
        /// Makes each picker look empty by using a single-space custom format and marks it
        /// unchecked. It then hooks the shared ValueChanged handler, which reveals the date on the
        /// first change. The handler is added on every call, so calling this twice for the same
        /// picker attaches it twice.
        /// </summary>
        private void SetDateTimePickerDefault(params DateTimePicker[] dtpControls)
        {
            foreach (var dtp in dtpControls)
            {
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = " ";
                dtp.Checked = false; // an untouched picker means no date
                dtp.ValueChanged += DateTimePicker_ValueChanged;
            }
        }

        /// <summary>
        /// Once the user changes a picker's value, switches it from the blank custom format to the
        /// short date format and marks it checked. A sender that is not a DateTimePicker is
        /// ignored.
        /// </summary>
        private void DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (sender is DateTimePicker dtp)
            {
                dtp.Format = DateTimePickerFormat.Short;
                dtp.Checked = true;
            }
        }

        /// <summary>
        /// Disposes the designer components only when disposing is true. DisposeResources and the
        /// close-and-dispose of every stored report document run in both cases, before the base
        /// form's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources();
            foreach (ReportDocument document in reportDocuments)
            {
                document.Close();
                document.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
