/*
 * Builds and shows the detailed exam result report on this form in four ways: for every scanned
 * answer sheet, for one institute, for one exam (optionally narrowed to an institute), or for one
 * roll number (optionally narrowed to an exam). The three filtered methods first check their combo
 * box selection. Every method then calls DbConnecton, builds one SQL text over the scanned answers
 * joined to the institute, candidate and exam masters, appends optional filters and binds
 * parameters through _dbManager and AddParameter. Rows land in the ExamWiseResultDetails_DataTable
 * table of a new DataSet. An empty table shows a message; otherwise a landscape report over it is
 * kept in reportDocuments and shown in ExamWiseResultDetailsReportViewer.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ExamReports : Form
    {
        #region Show Button :  Primary , Institute Wise , Exam Exam Wise , Rollno Wise
        #region Primary : Show all report
        /// <summary>
        /// Lists every undeleted scanned result with no institute, exam, roll number or date
        /// filter. Only the organisation limit below can narrow it, and the rows are ordered by
        /// roll number.
        /// </summary>
        private void ShowAllDetailReport()
        {
            // Runs before the command is built on the form's connection field, so every report
            // method calls it first.
            DbConnecton();
            // DISTINCT collapses rows that match in every selected column. The CASE turns a NULL
            // or empty Total_Marks into 0 and casts anything else to REAL, so a stored '72.5'
            // comes out as 72.5. The joins are LEFT JOINs, but the WHERE tests DeleteStatus of IM,
            // CM and EM as well. A NULL there never equals 0, so a scanned row with no matching
            // undeleted institute, candidate and exam row is left out. Only this query strips
            // spaces from the answer arrays, turning '1, 4, 7' into '1,4,7'.
            string query = @"SELECT DISTINCT
                                            OSA.Exam,
                                            OSA.RollNo,
                                            IM.Name,
                                            CM.FullName,
                                            CASE 
                                                WHEN OSA.Total_Marks IS NULL OR OSA.Total_Marks = '' THEN 0 
                                                ELSE CAST(OSA.Total_Marks AS REAL)
                                            END AS Total_Marks,
                                            OSA.No_Of_Questions,
                                            TRIM(REPLACE(OSA.Right_Answer_Array, ' ', '')) AS Right_Answer_Array,
                                            TRIM(REPLACE(OSA.Wrong_Answer_Array, ' ', '')) AS Wrong_Answer_Array,
                                            OSA.Not_Attempt_Questions,
                                            OSA.Total_Right_Answers,
                                            OSA.Scanned_Total_Positive_Marks,
                                            OSA.Total_Wrong_Answers,
                                            OSA.Scanned_Total_Negative_Marks,
                                            OSA.Total_Not_Attempt_Questions,
                                            OSA.Not_Attempt_Question_Marks,
                                            OSA.Answer_Key,
                                            OSA.Right_MultiAttempt_Answer_Array,
											OSA.Wrong_MultiAttempt_Answer_Array,
											OSA.Total_Multi_Attempt_Questions,
											OSA.Multi_Attempt_Question_Marks,
                                            CASE 
                                                WHEN EM.TotalMarks IS NULL OR EM.TotalMarks = '' THEN 0 
                                                ELSE EM.TotalMarks 
                                            END AS Exam_Total_Marks
                                        FROM
                                            OMR_Scanned_Answer OSA
                                        LEFT JOIN
                                            Institute_Master IM ON IM.Inid = OSA.InstId AND IM.OrganizationId = OSA.OrganizationId
                                        LEFT JOIN
                                            Candidate_Master CM ON CM.RollNo = OSA.RollNo AND CM.InstituteId = OSA.InstId AND CM.OrganizationId = OSA.OrganizationId
                                        LEFT JOIN
                                            Exam_Master EM ON EM.Eid = OSA.ExamId
                                        WHERE
                                            IM.DeleteStatus = 0
                                            AND OSA.DeleteStatus = 0
                                            AND CM.DeleteStatus = 0
                                            AND EM.DeleteStatus = 0";

            // Only users other than "Obvitra", and only with a non-zero OrgId, are limited to
            // their own organisation's rows. When OrgId is 0, every organisation is listed.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                query += " AND OSA.OrganizationId = @OrgId";
            }

            // ORDER BY is appended only after the optional filter, because any AND condition must
            // come before it in the SQL text.
            query += " ORDER BY OSA.RollNo";

            DbCommand cmd = _dbManager.CreateCommand(query, connection);
            // @OrgId is bound whether or not the query text refers to it. The SQL alone decides
            // whether the organisation filter applies.
            AddParameter(cmd, "@OrgId", OrgId);
            DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
            DataSet ds = new DataSet();
            // The empty check below reads this same table name back, so renaming it means changing
            // both places.
            adapter.Fill(ds, "ExamWiseResultDetails_DataTable");


            // When nothing matches, no report is created, and the viewer keeps whatever source it
            // already had.
            if (ds.Tables["ExamWiseResultDetails_DataTable"].Rows.Count == 0)
            {
                MessageBox.Show("No result found for the specified Exam.");
            }
            else
            {
                // The checkbox only picks which of two report classes renders the same DataSet.
                // The query and data are identical in both branches.
                if (chkonereport.Checked == true)
                {
                    ExamWiseResultDetailsReport1 ExamWiseResultDetailReport = new ExamWiseResultDetailsReport1();
                    ExamWiseResultDetailReport.SetDataSource(ds);
                    // Each shown report is added to the form's reportDocuments list, so the list
                    // grows with every successful Show.
                    reportDocuments.Add(ExamWiseResultDetailReport);
                    // The landscape page settings are applied before the report reaches the
                    // viewer, so the first render already uses them.
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(ExamWiseResultDetailReport);
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = ExamWiseResultDetailReport;

                }
                else
                {
                    // Same steps as the checked branch, using the other report class.
                    ExamWiseResultDetailsReport ExamWiseResultDetailReport = new ExamWiseResultDetailsReport();
                    ExamWiseResultDetailReport.SetDataSource(ds);
                    reportDocuments.Add(ExamWiseResultDetailReport);
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(ExamWiseResultDetailReport);
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = ExamWiseResultDetailReport;

                }
            }
        }
        #endregion

        #region : Show Institute Wise report
        /// <summary>
        /// Shows the results of the institute chosen in cmbInstituteName, optionally limited by
        /// exam date. With both dates set it keeps an inclusive range. With only fromDate set it
        /// matches that single day. With only toDate set, no date condition is added at all.
        /// </summary>
        private void ShowInstituteWiseReport(DateTime? fromDate, DateTime? toDate)
        {
            // Stops before touching the database when no institute is selected.
            if (cmbInstituteName.SelectedValue == null)
            {
                MessageBox.Show("Please select an institute.");
                return;
            }

            DbConnecton();

            int instituteId;
            try
            {
                // Convert.ToInt32 accepts boxed numbers or numeric strings. Only
                // InvalidCastException is turned into a message here.
                instituteId = Convert.ToInt32(cmbInstituteName.SelectedValue);
            }
            catch (InvalidCastException)
            {
                MessageBox.Show("Selected institute ID is not valid.");
                return;
            }
            // Same columns and join rules as the all-results query, but the answer arrays are
            // returned as stored, without stripping spaces. It also always filters on the chosen
            // institute through @InstId.
            string query = @"SELECT DISTINCT
                                           OSA.Exam, IM.Name, CM.FullName,
                                           OSA.RollNo,
                                           CASE 
                                            WHEN OSA.Total_Marks IS NULL OR OSA.Total_Marks = '' THEN 0 
                                            ELSE CAST(OSA.Total_Marks AS REAL) 
                                            END AS Total_Marks,
                                           OSA.No_Of_Questions,
                                           OSA.Right_Answer_Array,
                                           OSA.Wrong_Answer_Array,
                                           OSA.Not_Attempt_Questions,
                                           OSA.Total_Right_Answers,
                                           OSA.Scanned_Total_Positive_Marks,
                                           OSA.Total_Wrong_Answers,
                                           OSA.Scanned_Total_Negative_Marks,
                                           OSA.Total_Not_Attempt_Questions,
                                           OSA.Not_Attempt_Question_Marks,
                                           OSA.Answer_Key,
											OSA.Right_MultiAttempt_Answer_Array,
											OSA.Wrong_MultiAttempt_Answer_Array,
											OSA.Total_Multi_Attempt_Questions,
											OSA.Multi_Attempt_Question_Marks,
                                           CASE  WHEN EM.TotalMarks IS NULL OR EM.TotalMarks = '' THEN 0 
                                            ELSE EM.TotalMarks 
                                            END AS Exam_Total_Marks
                                        FROM OMR_Scanned_Answer OSA
                                        LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId AND IM.OrganizationId = OSA.OrganizationId
                                        LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo AND CM.InstituteId = OSA.InstId AND CM.OrganizationId = OSA.OrganizationId
                                        LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId 
                                        WHERE IM.DeleteStatus = 0
                                        AND EM.DeleteStatus=0 AND OSA.DeleteStatus = 0 
                                        AND CM.DeleteStatus = 0
                                        AND OSA.InstId = @InstId";

            // Same organisation limit as the all-results report. @OrgId is again bound below
            // whether or not it is appended here.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                query += " AND OSA.OrganizationId = @OrgId";
            }

            // Date range filter
            string dateCondition = string.Empty;
            // The date text differs by provider because Exam_Date is compared as text in SQLite
            // but converted to DATETIME in SQL Server. BETWEEN keeps both end days.
            if (fromDate.HasValue && toDate.HasValue)
            {
                // The SQLite form rebuilds Exam_Date from characters 7 to 10 (year), 4 and 5
                // (month) and 1 and 2 (day). A DD-MM-YYYY value therefore becomes YYYY-MM-DD, and
                // text comparison then follows date order. The SQL Server form parses Exam_Date
                // with style 105, which is dd-mm-yyyy.
                dateCondition = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
            }
            else if (fromDate.HasValue)
            {
                // With only a start date, the filter is an exact match on that day, not everything
                // from that day on.
                dateCondition = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
            }

            // The date condition goes after the id and organisation filters and before ORDER BY.
            // An empty dateCondition adds nothing.
            query += dateCondition;
            query += " ORDER BY OSA.RollNo";

            DbCommand cmd = _dbManager.CreateCommand(query, connection);
            // Both parameters are bound in every case, and the query always uses @InstId.
            AddParameter(cmd, "@OrgId", OrgId);
            AddParameter(cmd, "@InstId", instituteId);

            // The SQLite branch binds the dates as yyyy-MM-dd strings so they compare as text
            // against the rebuilt Exam_Date. Any time of day is dropped, so a fromDate in the
            // afternoon still matches that whole day.
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                if (fromDate.HasValue)
                {
                    string formattedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@FromDate", formattedFromDate);
                }
                if (toDate.HasValue)
                {
                    string formattedToDate = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@ToDate", formattedToDate);
                }
            }
            else // System.Data.SqlClient
            {
                // SQL Server gets DateTime values, which the query wraps in CONVERT with style
                // 105.
                if (fromDate.HasValue)
                {
                    AddParameter(cmd, "@FromDate", fromDate.Value);
                }
                // @ToDate is bound whenever toDate has a value, even when fromDate is null and no
                // date condition refers to it.
                if (toDate.HasValue)
                {
                    AddParameter(cmd, "@ToDate", toDate.Value);
                }
            }

            DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
            DataSet ds = new DataSet();
            adapter.Fill(ds, "ExamWiseResultDetails_DataTable");

            // The message depends on whether either date was supplied, not on which date condition
            // was built.
            if (ds.Tables["ExamWiseResultDetails_DataTable"].Rows.Count == 0)
            {
                if (fromDate.HasValue || toDate.HasValue)
                {
                    MessageBox.Show("No result found for the selected institute within the specified exam date range.");
                }
                else
                {
                    MessageBox.Show("No result found for the selected institute.");
                }
            }
            else
            {
                // Same report choice and display steps as in ShowAllDetailReport.
                if (chkonereport.Checked == true)
                {
                    ExamWiseResultDetailsReport1 ExamWiseResultDetailReport = new ExamWiseResultDetailsReport1();
                    ExamWiseResultDetailReport.SetDataSource(ds);
                    reportDocuments.Add(ExamWiseResultDetailReport);
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(ExamWiseResultDetailReport);
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = ExamWiseResultDetailReport;
                }
                else
                {
                    ExamWiseResultDetailsReport ExamWiseResultDetailReport = new ExamWiseResultDetailsReport();
                    ExamWiseResultDetailReport.SetDataSource(ds);
                    reportDocuments.Add(ExamWiseResultDetailReport);
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(ExamWiseResultDetailReport);
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = ExamWiseResultDetailReport;
                }
            }
        }
        #endregion

        #region: Show Exam Wise report
        /// <summary>
        /// Shows the results of the exam chosen in cmbExam. They can be narrowed to the institute
        /// selected in cmbInstituteName and limited by exam date with the same range, single-day
        /// and toDate-only rules as the institute report.
        /// </summary>
        private void ShowExamWiseReport(DateTime? fromDate, DateTime? toDate)
        {
            // Stops before touching the database when no exam is selected.
            if (cmbExam.SelectedValue == null)
            {
                MessageBox.Show("Please select an Exam.");
                return;
            }

            DbConnecton();

            int Examid;
            try
            {
                // Only InvalidCastException is turned into a message.
                Examid = Convert.ToInt32(cmbExam.SelectedValue);
            }
            catch (InvalidCastException)
            {
                MessageBox.Show("Selected Exam ID is not valid.");
                return;
            }

            // A null selection and a selected value of "0" are both treated as no institute, so
            // every institute is included. Any other value is kept as a string and later bound as
            // @InstId.
            string instituteId = (cmbInstituteName.SelectedValue != null && cmbInstituteName.SelectedValue.ToString() != "0") ? cmbInstituteName.SelectedValue.ToString() : null;

            // Same columns and join rules as the institute query, with the exam fixed through
            // @Examid instead of the institute.
            string query = @"SELECT DISTINCT OSA.Exam,IM.Name, CM.FullName,
                                           OSA.RollNo,
                                           CASE 
                                            WHEN OSA.Total_Marks IS NULL OR OSA.Total_Marks = '' THEN 0 
                                            ELSE CAST(OSA.Total_Marks AS REAL) 
                                            END AS Total_Marks,
                                           OSA.No_Of_Questions,
                                           OSA.Right_Answer_Array,
                                           OSA.Wrong_Answer_Array,
                                           OSA.Not_Attempt_Questions,
                                           OSA.Total_Right_Answers,
                                           OSA.Scanned_Total_Positive_Marks,
                                           OSA.Total_Wrong_Answers,
                                           OSA.Scanned_Total_Negative_Marks,
                                           OSA.Total_Not_Attempt_Questions,
                                           OSA.Not_Attempt_Question_Marks,
                                           OSA.Answer_Key,
											OSA.Right_MultiAttempt_Answer_Array,
											OSA.Wrong_MultiAttempt_Answer_Array,
											OSA.Total_Multi_Attempt_Questions,
											OSA.Multi_Attempt_Question_Marks,
                                           CASE 
                                            WHEN EM.TotalMarks IS NULL OR EM.TotalMarks = '' THEN 0 
                                            ELSE EM.TotalMarks 
                                           END AS Exam_Total_Marks
                                        FROM OMR_Scanned_Answer OSA
                                        LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId AND IM.OrganizationId = OSA.OrganizationId
                                        LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo AND CM.InstituteId = OSA.InstId AND CM.OrganizationId = OSA.OrganizationId
                                        LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId 
                                        WHERE IM.DeleteStatus = 0 
                                        AND EM.DeleteStatus=0 AND OSA.DeleteStatus = 0 
                                        AND CM.DeleteStatus = 0 
                                        AND OSA.ExamId = @Examid";

            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                query += " AND OSA.OrganizationId = @OrgId";
            }
            // The institute condition is appended only when an institute id was kept above. The
            // @InstId binding below is guarded by the same test.
            if (instituteId != null)
            {
                query += " AND OSA.InstId = @InstId ";
            }

            // Same provider-specific date conditions as in ShowInstituteWiseReport.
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

            query += dateCondition;
            query += " ORDER BY OSA.RollNo";

            DbCommand cmd = _dbManager.CreateCommand(query, connection);
            // @OrgId and @Examid are bound unconditionally. @InstId is bound only when its
            // condition was added.
            AddParameter(cmd, "@OrgId", OrgId);
            AddParameter(cmd, "@Examid", Examid);
            if (instituteId != null)
            {
                AddParameter(cmd, "@InstId", instituteId);
            }

            // Dates become yyyy-MM-dd strings for SQLite and stay DateTime values for SQL Server,
            // as in the institute report.
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                if (fromDate.HasValue)
                {
                    string formattedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@FromDate", formattedFromDate);
                }
                if (toDate.HasValue)
                {
                    string formattedToDate = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@ToDate", formattedToDate);
                }
            }
            else // System.Data.SqlClient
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
            adapter.Fill(ds, "ExamWiseResultDetails_DataTable");

            // The no-result message depends on whether either date was supplied.
            if (ds.Tables["ExamWiseResultDetails_DataTable"].Rows.Count == 0)
            {
                if (fromDate.HasValue || toDate.HasValue)
                {
                    MessageBox.Show("No result found for the selected Exam within the specified exam date range.");
                }
                else
                {
                    MessageBox.Show("No result found for the selected exam.");
                }
            }
            else
            {
                // Same report choice and display steps as the other methods.
                if (chkonereport.Checked == true)
                {
                    ExamWiseResultDetailsReport1 ExamWiseResultDetailReport = new ExamWiseResultDetailsReport1();
                    ExamWiseResultDetailReport.SetDataSource(ds);
                    reportDocuments.Add(ExamWiseResultDetailReport);
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(ExamWiseResultDetailReport);
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = ExamWiseResultDetailReport;
                }
                else
                {
                    ExamWiseResultDetailsReport ExamWiseResultDetailReport = new ExamWiseResultDetailsReport();
                    ExamWiseResultDetailReport.SetDataSource(ds);
                    reportDocuments.Add(ExamWiseResultDetailReport);
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(ExamWiseResultDetailReport);
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = ExamWiseResultDetailReport;
                }
            }
        }
        #endregion

        #region: Show Rollno Wise report
        /// <summary>
        /// Shows the results of the roll number chosen in cmbRollNo. An exam chosen in cmbExam
        /// narrows them further, and the same date rules apply as in the other filtered reports.
        /// </summary>
        private void ShowRollNoWiseReport(DateTime? fromDate, DateTime? toDate)
        {
            // Stops before touching the database when no roll number is selected.
            if (cmbRollNo.SelectedValue == null)
            {
                MessageBox.Show("Please select an Roll Number.");
                return;
            }

            DbConnecton();

            // The roll number is kept as a string and bound as @Rollno.
            string Rollno = cmbRollNo.SelectedValue.ToString();
            int ExamId;
            try
            {
                // Convert.ToInt32 returns 0 for a null SelectedValue. So when no exam is selected,
                // ExamId is 0 rather than a caught error.
                ExamId = Convert.ToInt32(cmbExam.SelectedValue);
            }
            catch (InvalidCastException)
            {
                MessageBox.Show("Selected Exam ID is not valid.");
                return;
            }

            // Same columns and join rules as the other filtered queries, fixed to one roll number.
            // Under DISTINCT, each differing scanned row for that roll number stays a separate
            // line.
            string query = @"SELECT DISTINCT OSA.Exam,IM.Name, CM.FullName,
                                           OSA.RollNo,
                                           CASE 
                                                WHEN OSA.Total_Marks IS NULL OR OSA.Total_Marks = '' THEN 0 
                                                ELSE CAST(OSA.Total_Marks AS REAL) 
                                            END AS Total_Marks,
                                            OSA.No_Of_Questions,
                                           OSA.Right_Answer_Array,
                                           OSA.Wrong_Answer_Array,
                                           OSA.Not_Attempt_Questions,
                                           OSA.Total_Right_Answers,
                                           OSA.Scanned_Total_Positive_Marks,
                                           OSA.Total_Wrong_Answers,
                                           OSA.Scanned_Total_Negative_Marks,
                                           OSA.Total_Not_Attempt_Questions,
                                           OSA.Not_Attempt_Question_Marks,
                                           OSA.Answer_Key,
											OSA.Right_MultiAttempt_Answer_Array,
											OSA.Wrong_MultiAttempt_Answer_Array,
											OSA.Total_Multi_Attempt_Questions,
											OSA.Multi_Attempt_Question_Marks,
                                           CASE 
                                            WHEN EM.TotalMarks IS NULL OR EM.TotalMarks = '' THEN 0 
                                            ELSE EM.TotalMarks 
                                           END AS Exam_Total_Marks
                                        FROM OMR_Scanned_Answer OSA
                                        LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId AND IM.OrganizationId = OSA.OrganizationId
                                        LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo AND CM.InstituteId = OSA.InstId AND CM.OrganizationId = OSA.OrganizationId
                                        LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId 
                                        WHERE IM.DeleteStatus = 0 AND EM.DeleteStatus=0 
                                        AND OSA.DeleteStatus = 0 AND CM.DeleteStatus = 0
                                        AND OSA.RollNo = @Rollno";

            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                query += " AND OSA.OrganizationId = @OrgId";
            }
            // An ExamId of 0 skips the exam filter. For example, with no exam selected, the roll
            // number's results from every exam are listed.
            if (ExamId != 0)
            {
                query += " AND OSA.ExamId = @ExamId";
            }

            // Same provider-specific date conditions as in the other filtered reports.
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

            query += dateCondition;
            query += " ORDER BY OSA.RollNo";

            DbCommand cmd = _dbManager.CreateCommand(query, connection);
            AddParameter(cmd, "@OrgId", OrgId);
            AddParameter(cmd, "@Rollno", Rollno);
            // @ExamId is bound even when ExamId is 0 and the query does not use it.
            AddParameter(cmd, "@ExamId", ExamId);

            // The SQLite branch binds yyyy-MM-dd strings; the SQL Server branch binds DateTime
            // values.
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                if (fromDate.HasValue)
                {
                    string formattedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@FromDate", formattedFromDate);
                }
                if (toDate.HasValue)
                {
                    string formattedToDate = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@ToDate", formattedToDate);
                }
            }
            else // System.Data.SqlClient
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
            adapter.Fill(ds, "ExamWiseResultDetails_DataTable");

            // The no-result message depends on whether either date was supplied.
            if (ds.Tables["ExamWiseResultDetails_DataTable"].Rows.Count == 0)
            {
                if (fromDate.HasValue || toDate.HasValue)
                {
                    MessageBox.Show("No result found for the selected roll number within the specified exam date range.");
                }
                else
                {
                    MessageBox.Show("No result found for the selected roll number.");
                }
            }
            else
            {
                // Same report choice and display steps as the other methods.
                if (chkonereport.Checked == true)
                {
                    ExamWiseResultDetailsReport1 ExamWiseResultDetailReport = new ExamWiseResultDetailsReport1();
                    ExamWiseResultDetailReport.SetDataSource(ds);
                    reportDocuments.Add(ExamWiseResultDetailReport);
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(ExamWiseResultDetailReport);
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = ExamWiseResultDetailReport;
                }
                else
                {
                    ExamWiseResultDetailsReport ExamWiseResultDetailReport = new ExamWiseResultDetailsReport();
                    ExamWiseResultDetailReport.SetDataSource(ds);
                    reportDocuments.Add(ExamWiseResultDetailReport);
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(ExamWiseResultDetailReport);
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = ExamWiseResultDetailReport;
                }
            }
        }
        #endregion
        #endregion
    }
}
