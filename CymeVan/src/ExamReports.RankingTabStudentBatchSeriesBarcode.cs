/*
 * Builds and shows an exam-wise ranking report for one of four selections on the form: a single
 * student, a batch, a paper series or an OMR sheet barcode. Each method first checks its combo
 * box. It then builds the same two-level ranking query over OMR_Scanned_Answer, joined to
 * institute and exam master rows and, in every report except the barcode one, to candidate rows.
 * Optional institute, organisation and exam-date clauses are appended before the subquery is
 * closed. Dates are compared as yyyy-MM-dd text under SQLite and through CONVERT style 105
 * otherwise, as chosen by _dbManager.providerName. The rows fill ExamWiseRanking_DataTable, which
 * is bound to a new ExamWiseRankingReport shown in ExamWiseRankingReportViewer; an empty result
 * only shows a message.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Windows.Forms;
using System.Data.SQLite;

namespace CymeVan
{
    public partial class ExamReports : Form
    {
        /// <summary>
        /// Shows the ranking rows of the student chosen in CmbStudName4, optionally narrowed by
        /// institute, exam, organisation and exam date. Errors other than the three handled cast
        /// failures are caught at the bottom and logged through LogError instead of being passed to
        /// the caller.
        /// </summary>
        private void ShowStudentWiseReport4(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // With no student chosen the method stops before the database is touched, so no
                // report or connection work happens.
                if (CmbStudName4.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Student Name.");
                    return;
                }
                // Runs before the command is built, since CreateCommand below works on the form's
                // connection.
                DbConnecton();
                int studentId;
                try
                {
                    // Only InvalidCastException is handled here. A non-numeric string makes
                    // Convert.ToInt32 throw FormatException, which skips this message and reaches
                    // the outer catch, where it is only logged.
                    studentId = Convert.ToInt32(CmbStudName4.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Student ID is not valid.");
                    return;
                }

                int instituteId;
                try
                {
                    // Convert.ToInt32 turns a null SelectedValue into 0, and 0 is later read as no
                    // institute filter, so an empty institute box widens the report rather than
                    // failing.
                    instituteId = Convert.ToInt32(cmbInstituteName4.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Institute ID is not valid.");
                    return;
                }

                int examId;
                try
                {
                    // Same rule as the institute: 0, including a null selection, means every exam
                    // is included.
                    examId = Convert.ToInt32(cmbExam4.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                // The inner query returns one row per scanned sheet with its institute, exam and
                // candidate. It turns a NULL or empty Total_Marks into 0 and casts the rest to
                // REAL, so the ranking is numeric. The DeleteStatus tests on IM, CM and EM also
                // drop sheets with no matching master row, because a NULL from a LEFT JOIN never
                // equals 0. The outer DENSE_RANK runs after every appended filter, so ranks are
                // only among the selected rows: marks of 90, 90 and 80 in one exam give ranks 1, 1
                // and 2.
                string sqlquery8 = @"SELECT DISTINCT Name,
                                                        Exam,
                                                        Exam_Date,
                                                        RollNo,
                                                        FullName,
														Total_Right_Answers,
														Total_Wrong_Answers,
                                                        Total_Multi_Attempt_Questions,
														Total_Not_Attempt_Questions,
                                                        Total_Marks,
														Exam_Master_Total_Marks,
                                                        DENSE_RANK() OVER(PARTITION BY Exam ORDER BY Total_Marks DESC) AS Rank
                                                    FROM (
                                                        SELECT 
                                                            IM.Name,
                                                            OSA.Exam,
                                                            EM.Exam_Date,
                                                            OSA.RollNo,
                                                            CM.FullName,
															OSA.Total_Right_Answers,
															OSA.Total_Wrong_Answers,
                                                            OSA.Total_Multi_Attempt_Questions,
															OSA.Total_Not_Attempt_Questions,
                                                            CASE 
															WHEN OSA.Total_Marks IS NULL OR OSA.Total_Marks = '' THEN 0 
															ELSE CAST(OSA.Total_Marks AS REAL) 
															END AS Total_Marks,
															CASE 
															WHEN EM.TotalMarks IS NULL OR EM.TotalMarks = '' THEN 0 
															ELSE EM.TotalMarks 
															END AS Exam_Master_Total_Marks,
                                                            DENSE_RANK() OVER(PARTITION BY OSA.Exam ORDER BY OSA.Total_Marks DESC) AS Dense_Rank
                                                        FROM 
                                                            OMR_Scanned_Answer OSA
                                                        LEFT JOIN 
                                                            Institute_Master IM ON IM.Inid = OSA.InstId AND IM.OrganizationId = OSA.OrganizationId
                                                        LEFT JOIN 
                                                            Candidate_Master CM ON CM.RollNo = OSA.RollNo 
                                                                                    AND CM.InstituteId = OSA.InstId 
                                                                                    AND CM.OrganizationId = OSA.OrganizationId
														LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                        WHERE 
                                                            IM.DeleteStatus = 0
                                                            AND OSA.DeleteStatus = 0
                                                            AND CM.DeleteStatus = 0
															AND EM.DeleteStatus=0
                                                            AND CM.id = @StudId"; // @StudId is the parameter

                // The organisation filter is skipped for the "Obvitra" login or when OrgId is 0,
                // so those users see every organisation.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // Every filter is appended to the inner WHERE, so each append must come before
                    // the ") AS Subquery" text is added further down.
                    sqlquery8 += " AND OSA.OrganizationId = @OrgId";
                }

                // An instituteId of 0 leaves the query across all institutes. @InstId is bound
                // below in either case.
                if (instituteId != 0)
                {
                    sqlquery8 += " AND OSA.InstId = @InstId";
                }

                // An examId of 0 leaves every exam in the result, and each exam is ranked
                // separately because the outer rank is partitioned by Exam.
                if (examId != 0)
                {
                    sqlquery8 += " AND OSA.ExamId = @ExamId";
                }

                // Convert the dates to the correct format
                string dateFilter = string.Empty;

                // With both dates the range is inclusive at both ends through BETWEEN. The SQLite
                // branch reads Exam_Date as dd-MM-yyyy text: "25-03-2024" gives substr 7,4 =
                // "2024", substr 4,2 = "03" and substr 1,2 = "25", rebuilt as "2024-03-25". That
                // compares correctly as text with the yyyy-MM-dd parameters. The other branch
                // parses both sides with CONVERT style 105, the dd-mm-yyyy style.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only fromDate the filter matches that single exam day. With only toDate
                    // no date clause is added, although @ToDate is still bound below and the
                    // empty-result message still mentions a date range.
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // dateFilter stays empty when fromDate is null, which leaves the query text
                // unchanged.
                sqlquery8 += dateFilter; // Append date filter to the query

                // Closes the derived table opened after the outer SELECT list. ORDER BY Rank puts
                // the first-ranked rows of every exam before any second-ranked ones, with no set
                // order among equal ranks.
                sqlquery8 += ") AS Subquery ORDER BY Rank";

                // The SQL text holds only parameter names. Every selected value reaches the
                // database through AddParameter.
                var cmd = _dbManager.CreateCommand(sqlquery8, connection);

                // @OrgId, @StudId, @InstId and @ExamId are bound whether or not the matching
                // clause was appended above.
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@StudId", studentId);
                AddParameter(cmd, "@InstId", instituteId);
                AddParameter(cmd, "@ExamId", examId);
                // SQLite gets the dates as yyyy-MM-dd strings so they match the text rebuilt from
                // Exam_Date, and the format drops any time of day. Other providers get DateTime
                // values for CONVERT to use.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string fromDateString = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", fromDateString);
                    }
                    if (toDate.HasValue)
                    {
                        string toDateString = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", toDateString);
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

                // The adapter runs the command and loads the rows into a table named
                // ExamWiseRanking_DataTable. The same name is read back for the empty check, and
                // the whole DataSet becomes the report source.
                var sda = _dbManager.CreateDataAdapter(cmd);
                var dataSet = new System.Data.DataSet();
                sda.Fill(dataSet, "ExamWiseRanking_DataTable");

                // With no rows, the viewer is left as it was and only a message is shown. The
                // message wording depends on whether either date was supplied.
                if (dataSet.Tables["ExamWiseRanking_DataTable"].Rows.Count == 0)
                {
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
                // A new report object is made on every run and added to reportDocuments, a list
                // held by the form. Portrait page settings are applied before the viewer shows it.
                var cryRpt = new ExamWiseRankingReport();
                cryRpt.SetDataSource(dataSet);
                reportDocuments.Add(cryRpt);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(cryRpt);

                // The viewer is made visible and then given the report, so it displays the freshly
                // bound rows.
                ExamWiseRankingReportViewer.Visible = true;
                ExamWiseRankingReportViewer.ReportSource = cryRpt;
            }
            catch (Exception ex)
            {
                // Logs the exception message with this method's name, FormName and the value from
                // GetCurrentLineNumber. Nothing is rethrown, so the caller sees a normal return.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Shows ranking rows for every candidate whose Candidate_Master.BatchId equals the chosen
        /// batch, optionally narrowed by institute, organisation and exam date. Unlike the student
        /// report this method has no try/catch, so database and conversion errors go up to the
        /// caller.
        /// </summary>
        private void ShowBatchIdWiseReport4(DateTime? fromDate, DateTime? toDate)
        {
            if (cmbBatchid4.SelectedValue == null)
            {
                // Without a batch the method returns before any connection or query work.
                MessageBox.Show("Please select a Batch ID.");
                return;
            }
            DbConnecton();
            // The batch id is bound as text, taken from SelectedValue.ToString(), and is not
            // converted to a number.
            string batchId = cmbBatchid4.SelectedValue.ToString();
            // A null selection and the value "0" both mean all institutes and give null here. That
            // null later decides both whether the clause is added and whether @InstId is bound.
            string InstituteId = cmbInstituteName4.SelectedValue != null && cmbInstituteName4.SelectedValue.ToString() != "0" ? cmbInstituteName4.SelectedValue.ToString() : null;
            // Same query shape as the student report, but the candidate filter is CM.BatchId, so
            // each exam's ranks cover everyone in the batch who sat it. For example, five
            // candidates in one exam scoring 70, 65, 65, 60 and 50 get ranks 1, 2, 2, 3 and 4.
            string sqlquery8 = @"SELECT DISTINCT Name,
                                                        Exam,
                                                        Exam_Date,
                                                        RollNo,
                                                        FullName,
														Total_Right_Answers,
														Total_Wrong_Answers,
                                                        Total_Multi_Attempt_Questions,
														Total_Not_Attempt_Questions,
                                                        Total_Marks,
														Exam_Master_Total_Marks,
                                                        DENSE_RANK() OVER(PARTITION BY Exam ORDER BY Total_Marks DESC) AS Rank
                                                    FROM (
                                                        SELECT 
                                                            IM.Name,
                                                            OSA.Exam,
                                                            EM.Exam_Date,
                                                            OSA.RollNo,
                                                            CM.FullName,
															OSA.Total_Right_Answers,
															OSA.Total_Wrong_Answers,
                                                            OSA.Total_Multi_Attempt_Questions,
															OSA.Total_Not_Attempt_Questions,
                                                            CASE 
															WHEN OSA.Total_Marks IS NULL OR OSA.Total_Marks = '' THEN 0 
															ELSE CAST(OSA.Total_Marks AS REAL) 
															END AS Total_Marks,
															CASE 
															WHEN EM.TotalMarks IS NULL OR EM.TotalMarks = '' THEN 0 
															ELSE EM.TotalMarks 
															END AS Exam_Master_Total_Marks,
                                                            DENSE_RANK() OVER(PARTITION BY OSA.Exam ORDER BY OSA.Total_Marks DESC) AS Dense_Rank
                                                        FROM 
                                                            OMR_Scanned_Answer OSA
                                                        LEFT JOIN 
                                                            Institute_Master IM ON IM.Inid = OSA.InstId AND IM.OrganizationId = OSA.OrganizationId
                                                        LEFT JOIN 
                                                            Candidate_Master CM ON CM.RollNo = OSA.RollNo 
                                                                                    AND CM.InstituteId = OSA.InstId 
                                                                                    AND CM.OrganizationId = OSA.OrganizationId
														LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                        WHERE 
                                                            IM.DeleteStatus = 0
                                                            AND OSA.DeleteStatus = 0
                                                            AND CM.DeleteStatus = 0
															AND EM.DeleteStatus=0
                                                        AND CM.BatchId = @BatchId ";

            // Here the institute clause and its parameter are both tied to InstituteId being
            // non-null, unlike the student report, which always binds @InstId.
            if (InstituteId != null)
            {
                sqlquery8 += " AND OSA.InstId = @InstId";
            }

            // Same organisation rule as the student report. Skipping the clause lets rows from
            // every organisation into the ranking.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                sqlquery8 += " AND OSA.OrganizationId = @OrgId";
            }

            // Convert the dates to the correct format
            string dateFilter = string.Empty;

            // Same date rules as the student report: both dates give an inclusive range, only
            // fromDate gives one day, and only toDate adds no date clause.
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

            // Appended before the subquery is closed so the date test belongs to the inner WHERE.
            sqlquery8 += dateFilter;

            // Closes the derived table. The outer rank and ORDER BY then work on the filtered rows
            // only.
            sqlquery8 += ") AS Subquery ORDER BY Rank";
            // Create command with parameters

            var cmd = _dbManager.CreateCommand(sqlquery8, connection);

            // @OrgId is bound even when the organisation clause was skipped above.
            AddParameter(cmd, "@OrgId", OrgId);
            AddParameter(cmd, "@BatchId", batchId);

            // Mirrors the condition on the institute clause, so the parameter is only bound when
            // the query names it.
            if (InstituteId != null)
            {
                AddParameter(cmd, "@InstId", InstituteId);
            }
            // SQLite takes yyyy-MM-dd strings to compare with the rebuilt Exam_Date text. Other
            // providers take DateTime values for CONVERT.
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                if (fromDate.HasValue)
                {
                    string fromDateString = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@FromDate", fromDateString);
                }
                if (toDate.HasValue)
                {
                    string toDateString = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@ToDate", toDateString);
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

            // Loads the result into ExamWiseRanking_DataTable, the table name the empty check
            // reads back.
            var sda = _dbManager.CreateDataAdapter(cmd);
            var dataSet = new System.Data.DataSet();
            sda.Fill(dataSet, "ExamWiseRanking_DataTable");

            // No rows means no report is built. The message says whether a date filter was in
            // force.
            if (dataSet.Tables["ExamWiseRanking_DataTable"].Rows.Count == 0)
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

            // A new report is bound to the whole DataSet, kept in reportDocuments, set to portrait
            // and then placed in the viewer.
            var cryRpt = new ExamWiseRankingReport();
            cryRpt.SetDataSource(dataSet);
            reportDocuments.Add(cryRpt);
            ReportPageDesignSettings.SetReportPageSettingsPortrait(cryRpt);
            ExamWiseRankingReportViewer.Visible = true;
            ExamWiseRankingReportViewer.ReportSource = cryRpt;
        }

        /// <summary>
        /// Ranks every sheet whose OSA.Scan_Booklate equals the paper series chosen in
        /// cmbPaperSeries4, across all candidates, within the optional institute, organisation and
        /// date filters. Like the batch report, it lets exceptions reach the caller.
        /// </summary>
        private void ShowPaperSeriesWise4(DateTime? fromDate, DateTime? toDate)
        {
            // Index 0 is treated as the prompt entry, so a real series must be chosen from a later
            // item.
            if (cmbPaperSeries4.SelectedIndex == 0)
            {
                MessageBox.Show("Please select a Paper Series");
                return;
            }
            DbConnecton();
            // A null selection or "0" gives null, meaning no institute clause and no @InstId
            // binding.
            string InstituteId = cmbInstituteName4.SelectedValue != null && cmbInstituteName4.SelectedValue.ToString() != "0" ? cmbInstituteName4.SelectedValue.ToString() : null;
            // Same query as the other reports except for the OSA.Scan_Booklate filter. The
            // candidate join and its CM.DeleteStatus test still apply, so a sheet with no matching
            // undeleted candidate row is left out of the ranking.
            string sqlquery8 = @"SELECT DISTINCT Name,
                                                        Exam,
                                                        Exam_Date,
                                                        RollNo,
                                                        FullName,
														Total_Right_Answers,
														Total_Wrong_Answers,
                                                        Total_Multi_Attempt_Questions,
														Total_Not_Attempt_Questions,
                                                        Total_Marks,
														Exam_Master_Total_Marks,
                                                        DENSE_RANK() OVER(PARTITION BY Exam ORDER BY Total_Marks DESC) AS Rank
                                                    FROM (
                                                        SELECT 
                                                            IM.Name,
                                                            OSA.Exam,
                                                            EM.Exam_Date,
                                                            OSA.RollNo,
                                                            CM.FullName,
															OSA.Total_Right_Answers,
															OSA.Total_Wrong_Answers,
                                                            OSA.Total_Multi_Attempt_Questions,
															OSA.Total_Not_Attempt_Questions,
                                                            CASE 
															WHEN OSA.Total_Marks IS NULL OR OSA.Total_Marks = '' THEN 0 
															ELSE CAST(OSA.Total_Marks AS REAL) 
															END AS Total_Marks,
															CASE 
															WHEN EM.TotalMarks IS NULL OR EM.TotalMarks = '' THEN 0 
															ELSE EM.TotalMarks 
															END AS Exam_Master_Total_Marks,
                                                            DENSE_RANK() OVER(PARTITION BY OSA.Exam ORDER BY OSA.Total_Marks DESC) AS Dense_Rank
                                                        FROM 
                                                            OMR_Scanned_Answer OSA
                                                        LEFT JOIN 
                                                            Institute_Master IM ON IM.Inid = OSA.InstId AND IM.OrganizationId = OSA.OrganizationId
                                                        LEFT JOIN 
                                                            Candidate_Master CM ON CM.RollNo = OSA.RollNo 
                                                                                    AND CM.InstituteId = OSA.InstId 
                                                                                    AND CM.OrganizationId = OSA.OrganizationId
														LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                        WHERE 
                                                            IM.DeleteStatus = 0
                                                            AND OSA.DeleteStatus = 0
                                                            AND CM.DeleteStatus = 0
															AND EM.DeleteStatus=0
                                                        AND OSA.Scan_Booklate = @Scan_Booklate";
            // Institute, organisation and date clauses follow the same rules as the batch report
            // and must be added before the subquery is closed.
            if (InstituteId != null)
            {
                sqlquery8 += " AND OSA.InstId = @InstId";
            }

            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                sqlquery8 += " AND OSA.OrganizationId = @OrgId";
            }

            // Convert the dates to the correct format
            string dateFilter = string.Empty;

            if (fromDate.HasValue && toDate.HasValue)
            {
                // Inclusive date range. SQLite rebuilds the dd-MM-yyyy Exam_Date text as
                // yyyy-MM-dd; other providers parse it with CONVERT style 105.
                dateFilter = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
            }
            else if (fromDate.HasValue)
            {
                // With only fromDate, the report is limited to that exam day.
                dateFilter = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
            }

            sqlquery8 += dateFilter;
            // Closes the derived table after all inner filters are in place.
            sqlquery8 += ") AS Subquery ORDER BY Rank";
            var cmd = _dbManager.CreateCommand(sqlquery8, connection);
            AddParameter(cmd, "@OrgId", OrgId);
            // The series is matched on the combo box's displayed Text, not its SelectedValue, so
            // that text must equal the stored Scan_Booklate value as the database compares it.
            AddParameter(cmd, "@Scan_Booklate", cmbPaperSeries4.Text);
            if (InstituteId != null)
            {
                AddParameter(cmd, "@InstId", InstituteId);
            }
            // Date parameters are bound in the form each branch's clause expects: strings for
            // SQLite, DateTime values otherwise.
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                if (fromDate.HasValue)
                {
                    string fromDateString = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@FromDate", fromDateString);
                }
                if (toDate.HasValue)
                {
                    string toDateString = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@ToDate", toDateString);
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

            // Fills ExamWiseRanking_DataTable, which is read back by name for the empty check.
            var sda = _dbManager.CreateDataAdapter(cmd);
            var dataSet = new System.Data.DataSet();
            sda.Fill(dataSet, "ExamWiseRanking_DataTable");
            // An empty result shows a message naming the paper series and leaves the viewer
            // untouched.
            if (dataSet.Tables["ExamWiseRanking_DataTable"].Rows.Count == 0)
            {
                if (fromDate.HasValue || toDate.HasValue)
                {
                    MessageBox.Show("No result found for the selected Paper Series within the specified exam date range.");
                }
                else
                {
                    MessageBox.Show("No result found for the selected Paper Series.");
                }
                return;
            }
            // Each run builds and keeps a fresh report object before showing it in portrait
            // layout.
            var cryRpt = new ExamWiseRankingReport();
            cryRpt.SetDataSource(dataSet);
            reportDocuments.Add(cryRpt);
            ReportPageDesignSettings.SetReportPageSettingsPortrait(cryRpt);
            ExamWiseRankingReportViewer.Visible = true;
            ExamWiseRankingReportViewer.ReportSource = cryRpt;
        }

        /// <summary>
        /// Ranks the rows whose OSA.Scan_OMR_Sheet_Barcode equals the barcode in cmbBarcode4. It
        /// does not join Candidate_Master, so sheets are reported even without a candidate record,
        /// and the barcode is put in the FullName column that the shared report shows.
        /// </summary>
        private void ShowBarcodeWise4(DateTime? fromDate, DateTime? toDate)
        {
            // Index 0 is the prompt entry, so a real barcode must be chosen from a later item.
            if (cmbBarcode4.SelectedIndex == 0)
            {
                MessageBox.Show("Please select a Barcode");
                return;
            }
            DbConnecton();
            // A null selection or "0" gives null, which drops both the institute clause and its
            // parameter.
            string InstituteId = cmbInstituteName4.SelectedValue != null && cmbInstituteName4.SelectedValue.ToString() != "0" ? cmbInstituteName4.SelectedValue.ToString() : null;
            // Without the CM join or its DeleteStatus test, only the institute and exam master
            // rows must exist and be undeleted. Aliasing the barcode as FullName keeps the same
            // column names the other three queries feed to ExamWiseRankingReport.
            string sqlquery8 = @"SELECT DISTINCT Name,
                                                        Exam,
                                                        Exam_Date,
                                                        RollNo,
                                                        FullName,
														Total_Right_Answers,
														Total_Wrong_Answers,
                                                        Total_Multi_Attempt_Questions,
														Total_Not_Attempt_Questions,
                                                        Total_Marks,
														Exam_Master_Total_Marks,
                                                        DENSE_RANK() OVER(PARTITION BY Exam ORDER BY Total_Marks DESC) AS Rank
                                                    FROM (
                                                        SELECT 
                                                            IM.Name,
                                                            OSA.Exam,
                                                            EM.Exam_Date,
                                                            OSA.RollNo,
                                                            OSA.Scan_OMR_Sheet_Barcode as FullName,
															OSA.Total_Right_Answers,
															OSA.Total_Wrong_Answers,
                                                            OSA.Total_Multi_Attempt_Questions,
															OSA.Total_Not_Attempt_Questions,
                                                            CASE 
															WHEN OSA.Total_Marks IS NULL OR OSA.Total_Marks = '' THEN 0 
															ELSE CAST(OSA.Total_Marks AS REAL) 
															END AS Total_Marks,
															CASE 
															WHEN EM.TotalMarks IS NULL OR EM.TotalMarks = '' THEN 0 
															ELSE EM.TotalMarks 
															END AS Exam_Master_Total_Marks,
                                                            DENSE_RANK() OVER(PARTITION BY OSA.Exam ORDER BY OSA.Total_Marks DESC) AS Dense_Rank
                                                        FROM 
                                                            OMR_Scanned_Answer OSA
                                                        LEFT JOIN 
                                                            Institute_Master IM ON IM.Inid = OSA.InstId AND IM.OrganizationId = OSA.OrganizationId
														LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                        WHERE 
                                                            IM.DeleteStatus = 0
                                                            AND OSA.DeleteStatus = 0
															AND EM.DeleteStatus=0
                                                       AND OSA.Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode";
            // Filters on the sheet's own InstId, as in the other reports.
            if (InstituteId != null)
            {
                sqlquery8 += " AND OSA.InstId = @InstId";
            }

            // Same organisation rule as the other reports.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                sqlquery8 += " AND OSA.OrganizationId = @OrgId";
            }

            string dateFilter = string.Empty;

            // Same date rules: both dates give an inclusive range, and the SQLite branch compares
            // rebuilt yyyy-MM-dd text against the string parameters.
            if (fromDate.HasValue && toDate.HasValue)
            {
                dateFilter = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
            }
            else if (fromDate.HasValue)
            {
                // With only fromDate, one exam day is matched. With only toDate, no date clause is
                // added.
                dateFilter = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
            }

            sqlquery8 += dateFilter;
            // Closes the derived table. The outer DENSE_RANK ranks only the rows for this barcode,
            // per exam.
            sqlquery8 += ") AS Subquery ORDER BY Rank";
            var cmd = _dbManager.CreateCommand(sqlquery8, connection);
            AddParameter(cmd, "@OrgId", OrgId);
            // The barcode is matched on the combo box's displayed Text, so it must equal the
            // stored value exactly.
            AddParameter(cmd, "@Scan_OMR_Sheet_Barcode", cmbBarcode4.Text);
            if (InstituteId != null)
            {
                AddParameter(cmd, "@InstId", InstituteId);
            }
            // SQLite takes yyyy-MM-dd strings, and other providers take DateTime values, matching
            // the clause chosen above.
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                if (fromDate.HasValue)
                {
                    string fromDateString = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@FromDate", fromDateString);
                }
                if (toDate.HasValue)
                {
                    string toDateString = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@ToDate", toDateString);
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

            // Fills ExamWiseRanking_DataTable, the table name the empty check and the report rely
            // on.
            var sda = _dbManager.CreateDataAdapter(cmd);
            var dataSet = new System.Data.DataSet();
            sda.Fill(dataSet, "ExamWiseRanking_DataTable");
            // No rows means only a message is shown, and it mentions the date range when either
            // date was given.
            if (dataSet.Tables["ExamWiseRanking_DataTable"].Rows.Count == 0)
            {
                if (fromDate.HasValue || toDate.HasValue)
                {
                    MessageBox.Show("No result found for the selected Barcode within the specified exam date range.");
                }
                else
                {
                    MessageBox.Show("No result found for the selected Barcode.");
                }
                return;
            }
            // A new report is bound, kept in reportDocuments, set to portrait and shown in the
            // viewer.
            var cryRpt = new ExamWiseRankingReport();
            cryRpt.SetDataSource(dataSet);
            reportDocuments.Add(cryRpt);
            ReportPageDesignSettings.SetReportPageSettingsPortrait(cryRpt);
            ExamWiseRankingReportViewer.Visible = true;
            ExamWiseRankingReportViewer.ReportSource = cryRpt;
        }
    }
}
