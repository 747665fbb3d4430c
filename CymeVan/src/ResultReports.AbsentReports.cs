/*
 * Builds the absent-student report on this form. A click handler reads five filter combos and two
 * optional exam dates, then picks one report method. Each report method queries for candidates who
 * have no live scanned answer for an exam of their organization. Each method opens the shared
 * connection, appends organization, id and date clauses to the same base SQL, fills a DataSet
 * table named AbsentStudent_DataTable, and binds a new AbsentStudentReport to
 * AbsentStudentReportViewer. Date clauses come in two forms, one for SQLite and one in T-SQL,
 * chosen by _dbManager.providerName. Each method catches its own errors and passes them to
 * LogError instead of showing them.
 */
namespace CymeVan
{
    using System;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;
    using System.Data.SQLite;
    using System.Data.Common;

    public partial class ResultReports : Form
    {
        /// <summary>
        /// Routes a click to one report method by testing which combos hold a real choice; a combo
        /// counts as unset when its SelectedValue text is the placeholder or "0". The else-if chain
        /// stops at the first matching condition. Several branches contain a second test, so a
        /// matched branch whose inner test fails shows nothing. Only the date-only test at the end
        /// stands outside the chain.
        /// </summary>
        private void btnShowReport3_Click(object sender, EventArgs e)
        {
            // Runs before the try block, so any exception it throws is not caught by this
            // handler's catch.
            CheckAppliedRights();
            try
            {
                // An unchecked picker yields null, which the report methods treat as no bound on
                // that side; .Date drops the time so comparisons are by day.
                DateTime? FromExamDate = dtpFromExam3.Checked ? dtpFromExam3.Value.Date : (DateTime?)null;
                DateTime? ToExamDate = dtpToExam3.Checked ? dtpToExam3.Value.Date : (DateTime?)null;

                // Validate the date range
                if (!DateFilterValidation(FromExamDate, ToExamDate))
                {
                    // When DateFilterValidation rejects the pair, the handler returns before any
                    // combo is read, and the activity check at the end is skipped too.
                    return;
                }
                // Every SelectedValue.ToString() call here and below throws NullReferenceException
                // if a combo has no selected value; the catch then logs it and no report is shown.
                if ((cmbInstituteName3.SelectedValue.ToString() == "--Select--" || cmbInstituteName3.SelectedValue.ToString() == "0") &&
                        (cmbExam3.SelectedValue.ToString() == "--Select--" || cmbExam3.SelectedValue.ToString() == "0") &&
                        (cmbRollNo3.SelectedValue.ToString() == "--Select--" || cmbRollNo3.SelectedValue.ToString() == "0") &&
                        (CmbStudName3.SelectedValue.ToString() == "--Select--" || CmbStudName3.SelectedValue.ToString() == "0") &&
                        (cmbBatchid3.SelectedValue.ToString() == "--Select--" || cmbBatchid3.SelectedValue.ToString() == "0") && !FromExamDate.HasValue &&
                        !ToExamDate.HasValue)
                {
                    // Reached only when all five combos are unset and both dates are unchecked.
                    // The date-only test below is false in this case, so just this one report
                    // runs.
                    ShowAllDetailReport3();
                }
                else if (cmbInstituteName3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0" &&
                        (cmbExam3.SelectedValue.ToString() == "--Select--" || cmbExam3.SelectedValue.ToString() == "0") &&
                        (cmbRollNo3.SelectedValue.ToString() == "--Select--" || cmbRollNo3.SelectedValue.ToString() == "0") &&
                        (CmbStudName3.SelectedValue.ToString() == "--Select--" || CmbStudName3.SelectedValue.ToString() == "0") &&
                        (cmbBatchid3.SelectedValue.ToString() == "--Select--" || cmbBatchid3.SelectedValue.ToString() == "0"))
                {
                    // Institute set with exam, roll number, student name and batch all unset.
                    // Example: an institute plus only a From date gives an institute report
                    // limited to exams on exactly that day.
                    ShowInstituteWiseReport3(FromExamDate, ToExamDate);
                }
                else if ((cmbExam3.SelectedValue.ToString() != "--Select--" && cmbExam3.SelectedValue.ToString() != "0") &&
                        (cmbRollNo3.SelectedValue.ToString() == "--Select--" || cmbRollNo3.SelectedValue.ToString() == "0") &&
                        (CmbStudName3.SelectedValue.ToString() == "--Select--" || CmbStudName3.SelectedValue.ToString() == "0") &&
                        (cmbBatchid3.SelectedValue.ToString() == "--Select--" || cmbBatchid3.SelectedValue.ToString() == "0"))
                {
                    // Taken when an exam is set and roll number, student name and batch are unset,
                    // whatever the institute holds. With both institute and exam picked, the
                    // previous branch fails on its exam test and this one wins, so the institute
                    // choice does not narrow the query.
                    ShowExamWiseReport3(FromExamDate, ToExamDate);
                }
                else if (cmbRollNo3.Items.Count >= 0 && CmbStudName3.Items.Count == 2 &&
                        (cmbInstituteName3.SelectedValue.ToString() == "--Select--" || cmbInstituteName3.SelectedValue.ToString() == "0") &&
                        (cmbExam3.SelectedValue.ToString() == "--Select--" || cmbExam3.SelectedValue.ToString() == "0"))
                {
                    // This branch matches when institute and exam are unset and the student-name
                    // combo holds exactly two items, even if no roll number is picked. The chain
                    // ends here either way, so an unpicked roll number shows nothing.
                    if (cmbRollNo3.SelectedValue.ToString() != "--Select--" && cmbRollNo3.SelectedValue.ToString() != "0")
                    {
                        ShowRollNoWiseReport3(FromExamDate, ToExamDate);
                    }
                }
                else if (CmbStudName3.Items.Count >= 0 && cmbRollNo3.Items.Count == 2 &&
                        (cmbInstituteName3.SelectedValue.ToString() == "--Select--" || cmbInstituteName3.SelectedValue.ToString() == "0") &&
                        (cmbExam3.SelectedValue.ToString() == "--Select--" || cmbExam3.SelectedValue.ToString() == "0"))
                {
                    // Mirror of the previous branch with the roles swapped: the roll-number combo
                    // must hold exactly two items and a student name must be picked, and it leads
                    // to the student-wise report.
                    if (CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedValue.ToString() != "0")
                    {
                        ShowStudentWiseReport3(FromExamDate, ToExamDate);
                    }
                }
                else if ((cmbInstituteName3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0") &&
                    cmbRollNo3.Items.Count >= 0 && CmbStudName3.Items.Count == 2 &&
                    cmbRollNo3.SelectedValue.ToString() != "--Select--" && cmbRollNo3.SelectedIndex != 0 &&
                    (cmbExam3.SelectedValue.ToString() == "--Select--" || cmbExam3.SelectedValue.ToString() == "0"))
                {
                    // From here through the last student branch, each one pairs an institute and
                    // exam state with a picked roll number or student name. Every one calls
                    // ShowStudentWiseReport3, even when the roll number is the chosen field. The
                    // extra SelectedIndex != 0 test rejects the first item whatever its value.
                    if (cmbRollNo3.SelectedValue.ToString() != "--Select--" && cmbRollNo3.SelectedValue.ToString() != "0")
                    {
                        ShowStudentWiseReport3(FromExamDate, ToExamDate);
                    }
                }
                else if ((cmbInstituteName3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0") &&
                    CmbStudName3.Items.Count >= 0 && cmbRollNo3.Items.Count == 2 &&
                    CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedIndex != 0 &&
                    (cmbExam3.SelectedValue.ToString() == "--Select--" || cmbExam3.SelectedValue.ToString() == "0"))
                {
                    // Institute set, exam unset, student name picked and the roll-number combo
                    // holding exactly two items.
                    if (CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedValue.ToString() != "0")
                    {
                        ShowStudentWiseReport3(FromExamDate, ToExamDate);
                    }
                }
                else if ((cmbInstituteName3.SelectedValue.ToString() == "--Select--" || cmbInstituteName3.SelectedValue.ToString() == "0") &&
                cmbRollNo3.Items.Count >= 0 && CmbStudName3.Items.Count == 2 &&
                cmbRollNo3.SelectedValue.ToString() != "--Select--" && cmbRollNo3.SelectedIndex != 0 &&
                (cmbExam3.SelectedValue.ToString() != "--Select--" && cmbExam3.SelectedValue.ToString() != "0"))
                {
                    // Institute unset and exam set, with a roll number picked and exactly two
                    // student-name items.
                    if (cmbRollNo3.SelectedValue.ToString() != "--Select--" && cmbRollNo3.SelectedValue.ToString() != "0")
                    {
                        ShowStudentWiseReport3(FromExamDate, ToExamDate);
                    }
                }
                else if ((cmbInstituteName3.SelectedValue.ToString() == "--Select--" || cmbInstituteName3.SelectedValue.ToString() == "0") &&
                    CmbStudName3.Items.Count >= 0 && cmbRollNo3.Items.Count == 2 &&
                    CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedIndex != 0 &&
                    (cmbExam3.SelectedValue.ToString() != "--Select--" && cmbExam3.SelectedValue.ToString() != "0"))
                {
                    // Institute unset and exam set, with a student name picked and exactly two
                    // roll-number items.
                    if (CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedValue.ToString() != "0")
                    {
                        ShowStudentWiseReport3(FromExamDate, ToExamDate);
                    }
                }
                else if ((cmbInstituteName3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0") &&
                    cmbRollNo3.Items.Count >= 0 && CmbStudName3.Items.Count == 2 &&
                    cmbRollNo3.SelectedValue.ToString() != "--Select--" && cmbRollNo3.SelectedIndex != 0 &&
                    (cmbExam3.SelectedValue.ToString() != "--Select--" && cmbExam3.SelectedValue.ToString() != "0"))
                {
                    // Institute and exam both set, with a roll number picked and exactly two
                    // student-name items; the exam-wise branch earlier already took the case where
                    // roll number, name and batch are all unset.
                    if (cmbRollNo3.SelectedValue.ToString() != "--Select--" && cmbRollNo3.SelectedValue.ToString() != "0")
                    {
                        ShowStudentWiseReport3(FromExamDate, ToExamDate);
                    }
                }
                else if ((cmbInstituteName3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0") &&
                    CmbStudName3.Items.Count >= 0 && cmbRollNo3.Items.Count == 2 &&
                    CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedIndex != 0 &&
                    (cmbExam3.SelectedValue.ToString() != "--Select--" && cmbExam3.SelectedValue.ToString() != "0"))
                {
                    // Institute and exam both set, with a student name picked and exactly two
                    // roll-number items.
                    if (CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedValue.ToString() != "0")
                    {
                        ShowStudentWiseReport3(FromExamDate, ToExamDate);
                    }
                }
                else if (cmbBatchid3.Items.Count >= 0 &&
                    (cmbInstituteName3.SelectedValue.ToString() == "--Select--" || cmbInstituteName3.SelectedValue.ToString() == "0"))
                {
                    // An item count is never negative, so this branch is reached whenever the
                    // institute is unset and no earlier branch matched. It shows the batch report
                    // only if a batch is picked, and otherwise ends the chain with no report.
                    if (cmbBatchid3.SelectedValue.ToString() != "--Select--" && cmbBatchid3.SelectedValue.ToString() != "0")
                    {
                        ShowBatchIdWiseReport3(FromExamDate, ToExamDate);
                    }
                }

                else if (cmbBatchid3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0")
                {
                    // Reached with an institute other than "0" when no earlier branch matched. The
                    // outer test compares the batch only to the placeholder, while this inner test
                    // checks the batch against both the placeholder and "0".
                    if (cmbBatchid3.SelectedValue.ToString() != "--Select--" && cmbBatchid3.SelectedValue.ToString() != "0")
                    {
                        ShowBatchIdWiseReport3(FromExamDate, ToExamDate);
                    }
                }

                // This condition is true when no combo is set and at least one date is set. It is
                // tested on its own, after the chain above, and no branch of the chain shows a
                // report in that case.
                if (!((cmbInstituteName3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0") ||
               (cmbExam3.SelectedValue.ToString() != "--Select--" && cmbExam3.SelectedValue.ToString() != "0") ||
               (cmbRollNo3.SelectedValue.ToString() != "--Select--" && cmbRollNo3.SelectedValue.ToString() != "0") ||
               (CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedValue.ToString() != "0") ||
               (cmbBatchid3.SelectedValue.ToString() != "--Select--" && cmbBatchid3.SelectedValue.ToString() != "0") ||
               (!FromExamDate.HasValue && !ToExamDate.HasValue)))
                {
                    // It may receive a From date alone, a To date alone, or both.
                    ShowDateWise3(FromExamDate, ToExamDate);
                }
            }
            catch (Exception ex)
            {
                // Records the failure with this handler's name and the form name instead of
                // showing it; execution then continues to the visibility check below.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int errorLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLineNumber);
            }

            // Nothing in this handler hides the viewer, so a viewer left visible by an earlier
            // click also triggers an activity entry, even when this click showed no new report or
            // failed.
            if (AbsentStudentReportViewer.Visible)
            {
                _activityLogger.LogActivity("View Absent Reports", "Results - Absent Report", LogUserId);
            }
        }

        /// <summary>
        /// Lists every candidate–exam pair in scope that has no live scanned answer, with no id or
        /// date filter. Exam_Master is joined by organization only, so each candidate is paired
        /// with every exam of their organization. NOT EXISTS then keeps the pairs that lack a
        /// scanned answer with DeleteStatus 0. Example: 3 candidates and 2 exams give 6 pairs; if 4
        /// have live answers, 2 rows remain. The IM and EM DeleteStatus tests also drop rows with
        /// no matching institute or exam, since NULL fails = 0.
        /// </summary>
        private void ShowAllDetailReport3()
        {
            try
            {
                // Called first so that connection is ready when the command below is built on it.
                DbConnecton();

                // SQL query to fetch students with missing exams
                string query = @"SELECT DISTINCT 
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

                // Rows are limited to one organization only when LogUserId is not "Obvitra" and
                // OrgId is non-zero. Otherwise every organization's absentees are returned.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND CM.OrganizationId = @OrgId AND IM.OrganizationId = @OrgId";
                }

                // Sorting by RollNo places each candidate's missed exams next to each other in the
                // filled table.
                query += " ORDER BY CM.RollNo";

                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                // Added whether or not the organization clause was appended; when it was not, the
                // query text does not use it.
                AddParameter(cmd, "@OrgId", OrgId);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet ds = new DataSet();
                // The table name must match the one looked up below, because a lookup by another
                // name returns no table and the Rows access would throw.
                adapter.Fill(ds, "AbsentStudent_DataTable");

                // An empty result shows a message and returns, leaving the viewer's current source
                // and visibility as they were.
                if (ds.Tables["AbsentStudent_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No result found for the specified Exam.");
                    return;
                }

                // A new report object is created per call and added to reportDocuments, so the
                // form keeps a reference to every report it has shown.
                AbsentStudentReport cr = new AbsentStudentReport();
                cr.SetDataSource(ds);
                reportDocuments.Add(cr);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(cr);
                // The click handler reads this visibility afterwards to decide whether to log the
                // view.
                AbsentStudentReportViewer.Visible = true;
                AbsentStudentReportViewer.ReportSource = cr;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int errorLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLineNumber);
            }
        }

        private void ShowInstituteWiseReport3(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // Returns with a prompt when no institute is selected, before the connection is
                // opened.
                if (cmbInstituteName3.SelectedValue == null)
                {
                    MessageBox.Show("Please select an institute.");
                    return;
                }
                DbConnecton();

                int instituteId;
                try
                {
                    // Convert.ToInt32 raises InvalidCastException for values with no numeric
                    // conversion, which is handled here; a non-numeric string raises
                    // FormatException instead, which the outer catch logs.
                    instituteId = Convert.ToInt32(cmbInstituteName3.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected institute ID is not valid.");
                    return;
                }

                // Base SQL query
                string query = @"SELECT DISTINCT 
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
                                                    )AND IM.Inid = @InstId";

                // The organization limit follows the same rule as the full report.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND CM.OrganizationId = @OrgId AND IM.OrganizationId = @OrgId";
                }

                // Stays empty when no date is set or only the To date is set, so those cases apply
                // no date filter.
                string dateFilter = string.Empty;

                if (fromDate.HasValue && toDate.HasValue)
                {
                    // With both dates set the range is an inclusive BETWEEN. SQLite rebuilds
                    // Exam_Date taking characters 7–10 as year, 4–5 as month and 1–2 as day, so
                    // text shaped dd-MM-yyyy becomes yyyy-MM-dd; T-SQL style 105 reads the same
                    // dd-mm-yyyy layout. Rebuilt text that is not a valid date makes strftime
                    // return NULL, and the row fails the test.
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // A From date alone matches exams held on exactly that day, not on or after
                    // it.
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // The date clause must be appended before ORDER BY, since a condition placed after
                // the sort clause would not be valid SQL.
                query += dateFilter;
                query += " ORDER BY CM.RollNo";

                // Create database command
                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                // Add parameters
                AddParameter(cmd, "@OrgId", OrgId);
                // Bound as the int produced above.
                AddParameter(cmd, "@InstId", instituteId);

                // SQLite receives the dates as yyyy-MM-dd strings so they compare as text with the
                // strftime output; zero-padded year-month-day text sorts in date order. The other
                // provider gets DateTime values.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // Convert to string for SQLite
                        string fromDateStr = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", fromDateStr);
                    }
                    if (toDate.HasValue)
                    {
                        // Convert to string for SQLite
                        string toDateStr = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", toDateStr);
                    }
                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        AddParameter(cmd, "@FromDate", fromDate.Value);
                    }
                    if (toDate.HasValue)
                    {
                        AddParameter(cmd, "@ToDate", toDate.Value);
                    }
                }

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "AbsentStudent_DataTable");

                // The message mentions the date range whenever either date was set, including a
                // lone To date that applied no filter.
                if (ds.Tables["AbsentStudent_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected institute within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected institute.");
                    }
                    return;
                }

                // Display follows the full report: a new report is bound to the DataSet, tracked
                // in reportDocuments, given portrait page settings, and shown in the viewer.
                AbsentStudentReport cr = new AbsentStudentReport();
                cr.SetDataSource(ds);
                reportDocuments.Add(cr);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(cr);
                AbsentStudentReportViewer.Visible = true;
                AbsentStudentReportViewer.ReportSource = cr;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int errorLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLineNumber);
            }
        }

        private void ShowExamWiseReport3(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // Returns with a prompt when no exam is selected, before the connection is opened.
                if (cmbExam3.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Exam.");
                    return;
                }
                DbConnecton();
                int examId;
                try
                {
                    // As for the institute id: InvalidCastException is handled here, while a
                    // FormatException from non-numeric text reaches the outer catch.
                    examId = Convert.ToInt32(cmbExam3.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                // Base SQL query
                string query = @"SELECT DISTINCT 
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
                                                    )AND EM.Eid = @ExamId";

                // The organization limit follows the same rule as the other reports.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND CM.OrganizationId = @OrgId AND IM.OrganizationId = @OrgId";
                }

                string dateFilter = string.Empty;

                // Date handling matches the institute report: both dates give an inclusive range,
                // a From date alone gives an exact day, and a To date alone gives no filter.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                query += dateFilter;
                query += " ORDER BY CM.RollNo";

                // Create database command
                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                // Add parameters
                AddParameter(cmd, "@OrgId", OrgId);
                // The exam id is bound as an int; @OrgId above is bound even when the organization
                // clause was not appended.
                AddParameter(cmd, "@ExamId", examId);

                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // Convert to string for SQLite
                        string fromDateStr = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", fromDateStr);
                    }
                    if (toDate.HasValue)
                    {
                        // Convert to string for SQLite
                        string toDateStr = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", toDateStr);
                    }
                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        AddParameter(cmd, "@FromDate", fromDate.Value);
                    }
                    if (toDate.HasValue)
                    {
                        AddParameter(cmd, "@ToDate", toDate.Value);
                    }
                }

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "AbsentStudent_DataTable");

                // The two messages differ only by whether either date picker was checked.
                if (ds.Tables["AbsentStudent_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected Exam within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected Exam.");
                    }
                    return;
                }

                // A new report is built, tracked and shown exactly as in the other report methods.
                AbsentStudentReport cr = new AbsentStudentReport();
                cr.SetDataSource(ds);
                reportDocuments.Add(cr);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(cr);
                AbsentStudentReportViewer.Visible = true;
                AbsentStudentReportViewer.ReportSource = cr;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int errorLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLineNumber);
            }
        }

        /// <summary>
        /// Lists absent pairs for a single roll number. Unlike the institute and exam reports, the
        /// value is not converted to an int but bound as text.
        /// </summary>
        private void ShowRollNoWiseReport3(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // Returns with a prompt when no roll number is selected, before the connection is
                // opened.
                if (cmbRollNo3.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Roll Number.");
                    return;
                }

                DbConnecton();

                // Read from the combo's value text; the click handler calls this method only after
                // rejecting the placeholder and "0".
                string rollNo = cmbRollNo3.SelectedValue.ToString();

                // Base SQL query
                string query = @"SELECT DISTINCT 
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
                                                    )AND CM.RollNo = @Rollno";

                // When this clause applies, a roll number from another organization yields no
                // rows, because CM.OrganizationId must equal @OrgId.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND CM.OrganizationId = @OrgId AND IM.OrganizationId = @OrgId";
                }

                // The date rules match the institute and exam reports.
                string dateFilter = string.Empty;

                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                query += dateFilter;
                query += " ORDER BY CM.RollNo";

                // Create database command
                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                // Add parameters
                AddParameter(cmd, "@OrgId", OrgId);
                // The name @Rollno must match the placeholder in the query text as written.
                AddParameter(cmd, "@Rollno", rollNo);

                // Dates are bound the same way as in the other filtered reports: as text for
                // SQLite, as DateTime values otherwise.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // Convert to string for SQLite
                        string fromDateStr = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", fromDateStr);
                    }
                    if (toDate.HasValue)
                    {
                        // Convert to string for SQLite
                        string toDateStr = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", toDateStr);
                    }
                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        AddParameter(cmd, "@FromDate", fromDate.Value);
                    }
                    if (toDate.HasValue)
                    {
                        AddParameter(cmd, "@ToDate", toDate.Value);
                    }
                }

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "AbsentStudent_DataTable");

                // An empty result leaves any previously shown report in the viewer.
                if (ds.Tables["AbsentStudent_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected Roll Number within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected Roll Number.");
                    }
                    return;
                }

                // A new report is built, tracked and shown exactly as in the other report methods.
                AbsentStudentReport cr = new AbsentStudentReport();
                cr.SetDataSource(ds);
                reportDocuments.Add(cr);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(cr);
                AbsentStudentReportViewer.Visible = true;
                AbsentStudentReportViewer.ReportSource = cr;
            }
            catch (Exception ex)
            {
                // Logged under this method's name; the click handler still runs its visibility
                // check afterwards.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int errorLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLineNumber);
            }
        }
    }
}
