/*
 * Builds and shows exam result reports for one of four selections: a single student, a batch, a
 * paper series or a scanned sheet barcode. Each of the four methods follows the same path. It
 * checks its combo box, calls DbConnecton and builds a SELECT over OMR_Scanned_Answer joined to
 * the institute and exam tables, and to the candidate table except for barcode. It then appends
 * optional institute, organization and exam-date conditions, binds parameters and fills a DataSet
 * table named ExamWiseResultDetails_DataTable. An empty table produces a message box; otherwise
 * the DataSet is bound to a Crystal report shown in ExamWiseResultDetailsReportViewer. The date
 * SQL and parameter formats branch on _dbManager.providerName, so each method serves both SQLite
 * and SQL Server style CONVERT syntax, and all four share form state such as cmbInstituteName,
 * LogUserId, OrgId, connection, chkonereport and the reportDocuments list.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ExamReports : Form
    {
        /// <summary>
        /// Shows results for the candidate chosen in CmbStudName, optionally narrowed by exam,
        /// institute and exam date. fromDate and toDate are both optional, and which of them are
        /// set decides the date condition built below. The method returns early with a message box,
        /// before building any query, when no student is selected or a conversion throws
        /// InvalidCastException.
        /// </summary>
        private void ShowStudentWiseReport(DateTime? fromDate, DateTime? toDate)
        {
            // SelectedValue is null when nothing is selected, so this check runs before
            // DbConnecton and no database call happens for an empty selection.
            if (CmbStudName.SelectedValue == null)
            {
                MessageBox.Show("Please select an Student Name.");
                return;
            }

            // Called only after the student check has passed; the connection field is handed to
            // CreateCommand further down, once the SQL text is complete.
            DbConnecton();
            int cmbStudName;

            try
            {
                // The converted value is matched against CM.id in the query, not against the roll
                // number, so the combo's value must be the candidate's id column.
                cmbStudName = Convert.ToInt32(CmbStudName.SelectedValue);
            }
            catch (InvalidCastException)
            {
                MessageBox.Show("Selected Student ID is not valid.");
                return;
            }

            int cmbExam1;

            try
            {
                // Convert.ToInt32 returns 0 for a null argument instead of throwing, and 0 is
                // treated below as no exam filter. Leaving the exam combo empty therefore returns
                // the student's results across all exams.
                cmbExam1 = Convert.ToInt32(cmbExam.SelectedValue);
            }
            catch (InvalidCastException)
            {
                MessageBox.Show("Selected Exam ID is not valid.");
                return;
            }

            int cmbInstitut;

            try
            {
                // The same rule as the exam ID applies here: 0, including a null selection, skips
                // the institute condition. For example, institute 0 with exam 7 appends only the
                // ExamId condition, so every institute is searched for exam 7.
                cmbInstitut = Convert.ToInt32(cmbInstituteName.SelectedValue);
            }
            catch (InvalidCastException)
            {
                MessageBox.Show("Selected Institute ID is not valid.");
                return;
            }

            // DISTINCT collapses identical rows that the joins can produce. Total_Marks is
            // normalised: NULL or an empty string becomes 0, and anything else is cast to REAL, so
            // '12.5' yields 12.5. Although the joins are LEFT JOINs, the WHERE tests on IM, EM and
            // CM DeleteStatus need a matching row in each table, because a NULL column is never
            // equal to 0. The candidate join also requires the same roll number, institute and
            // organization as the scanned row.
            string selectQuery = @"SELECT DISTINCT OSA.Exam,IM.Name, CM.FullName,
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
                                        AND CM.id = @StudId";


            // Check if the user is Obvitra
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                // If the user is not Obvitra, add the filter for OrgId
                selectQuery += " AND OSA.OrganizationId = @OrgId";
            }
            // Every appended condition starts with AND, so each one extends the WHERE of the base
            // query; they must all come before the ORDER BY that is added last.
            if (cmbExam1 != 0)
            {
                selectQuery += " AND OSA.ExamId = @ExamId";

            }


            // An institute value of 0 leaves rows from every institute that the other conditions
            // allow.
            if (cmbInstitut != 0)
            {
                selectQuery += " AND OSA.InstId = @InstId";
            }

            // dateCondition stays empty when no date is given, and also when only toDate is given,
            // so a toDate-only call applies no date restriction at all.
            string dateCondition = string.Empty;

            // With both bounds, BETWEEN is inclusive at each end, so a range whose from and to
            // fall on the same day matches exams on that day. The non-SQLite branch applies
            // CONVERT style 105, the dd-mm-yyyy format, to both the column and the parameters.
            if (fromDate != null && toDate != null)
            {

                // Exam_Date is read as day-month-year text. Characters 7–10 are taken as the year,
                // 4–5 as the month and 1–2 as the day, then rejoined as yyyy-MM-dd. That order
                // makes plain text comparison with the yyyy-MM-dd parameters follow calendar
                // order. The alias appears as em here, which SQLite matches case-insensitively to
                // EM.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // For SQLite database, use the appropriate condition 
                    dateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate";
                }
                else
                {
                    // For other database types, use the appropriate condition
                    dateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
            }
            else if (fromDate != null)
            {

                // With only a start date, the query matches exams on exactly that day, not from
                // that day onward.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // For SQLite database, use the appropriate condition
                    dateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate";
                }

                else
                {
                    // For other database types, use the appropriate condition
                    dateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

            }

            // The date condition is appended after the organization, exam and institute
            // conditions; an empty string leaves the query unchanged.
            selectQuery += dateCondition;
            // Rows are sorted by roll number. ORDER BY is appended last because it has to follow
            // every WHERE condition.
            selectQuery += " ORDER BY OSA.RollNo";

            // The command takes the finished SQL text, so any new condition must be appended
            // before this line.
            DbCommand command = _dbManager.CreateCommand(selectQuery, connection);
            // These four parameters are bound whether or not their condition was appended; the
            // values are the integers converted above and OrgId from the form.
            AddParameter(command, "@OrgId", OrgId);
            AddParameter(command, "@StudId", cmbStudName);
            AddParameter(command, "@ExamId", cmbExam1);
            AddParameter(command, "@InstId", cmbInstitut);

            // Adjust the date format based on the database provider
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                // SQLite receives the dates as yyyy-MM-dd strings so they compare as text against
                // the rebuilt Exam_Date. The format drops any time part of the DateTime.
                if (fromDate.HasValue)
                {
                    string fromDateString = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(command, "@FromDate", fromDateString);
                }

                // @ToDate is bound whenever toDate has a value, although it only appears in the
                // SQL when fromDate is also set.
                if (toDate.HasValue)
                {
                    string toDateString = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(command, "@ToDate", toDateString);
                }
            }
            else
            {
                // Other providers receive the DateTime values unformatted, and the SQL wraps the
                // parameters in CONVERT with style 105.
                if (fromDate.HasValue)
                {
                    AddParameter(command, "@FromDate", fromDate.Value);
                }

                if (toDate.HasValue)
                {
                    AddParameter(command, "@ToDate", toDate.Value);
                }
            }

            // The adapter created from the command runs the query when Fill is called below.
            DbDataAdapter resultDetailsDataAdapter = _dbManager.CreateDataAdapter(command);
            DataSet resultDetailsDataSet = new DataSet();

            // The table name passed here is the same name read back for the row count, and it is
            // used unchanged by all four variants. The report is bound to the whole DataSet.
            resultDetailsDataAdapter.Fill(resultDetailsDataSet, "ExamWiseResultDetails_DataTable");

            // An empty result only shows a message. No report object is created, and the viewer
            // keeps whatever it showed before.
            if (resultDetailsDataSet.Tables["ExamWiseResultDetails_DataTable"].Rows.Count == 0)
            {
                // The wording depends on whether either date was passed, so a toDate-only call
                // still mentions a date range even though no date condition was added.
                if ((fromDate != null) || (toDate != null))
                {
                    MessageBox.Show("No result found for the selected student name within the specified exam date range.");
                }
                else
                {
                    MessageBox.Show("No result found for the selected student name.");
                }
            }
            else
            {
                // chkonereport chooses between two report classes. Both receive the same DataSet
                // and the same landscape page setup, so only the report layout differs.
                if (chkonereport.Checked)
                {
                    ExamWiseResultDetailsReport1 objRpt = new ExamWiseResultDetailsReport1();
                    objRpt.SetDataSource(resultDetailsDataSet);
                    // Each report created is added to the form's reportDocuments list, so every
                    // successful run adds one entry.
                    reportDocuments.Add(objRpt);

                    // Set report paper settings and margins
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(objRpt);

                    // Show the report viewer
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    // Assigning ReportSource makes the viewer show this report in place of the
                    // previous one.
                    ExamWiseResultDetailsReportViewer.ReportSource = objRpt;
                }
                else
                {
                    ExamWiseResultDetailsReport objRpt = new ExamWiseResultDetailsReport();
                    objRpt.SetDataSource(resultDetailsDataSet);
                    reportDocuments.Add(objRpt);

                    // Set report paper settings and margins
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(objRpt);

                    // Show the report viewer
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = objRpt;
                }
            }
        }

        /// <summary>
        /// Batch variant: lists every candidate whose Candidate_Master row has the BatchId chosen
        /// in cmbBatchid1, with optional institute, organization and date conditions. Unlike the
        /// student variant, the institute value is kept as a string, and its parameter is bound
        /// only when its condition is appended.
        /// </summary>
        private void ShowBatchIdWiseReport(DateTime? fromDate, DateTime? toDate)
        {
            // A null selection stops the method before any database call.
            if (cmbBatchid1.SelectedValue == null)
            {
                MessageBox.Show("Please select a Batch ID.");
                return;
            }

            DbConnecton();
            // The batch value is kept as text and compared with CM.BatchId exactly as the combo
            // supplies it.
            string batchId = cmbBatchid1.SelectedValue.ToString(); // Store the content as a simple string
            // InstId is null when nothing is selected or the selected value's text is "0". Any
            // other value, such as "12", turns on the institute condition. The test compares text,
            // not numbers.
            string InstId = (cmbInstituteName.SelectedValue != null && cmbInstituteName.SelectedValue.ToString() != "0") ? cmbInstituteName.SelectedValue.ToString() : null;


            // Construct the SQL SELECT statement with conditional WHERE clause for date filtering
            string selectQuery = @"
        SELECT DISTINCT OSA.Exam, IM.Name, CM.FullName,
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
        AND CM.BatchId = @BatchId";
            // The base query matches the student variant except for its last condition on
            // CM.BatchId, so only rows with a non-deleted candidate record appear. The institute
            // condition comes next, then the organization condition, and the date condition
            // follows both.
            if (InstId != null)
            {
                selectQuery += " AND OSA.InstId = @InstId ";
            }

            // Check if the user is Obvitra
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                // If the user is not Obvitra, add the filter for OrgId
                selectQuery += " AND OSA.OrganizationId = @OrgId";
            }

            // Same date rules as the student report: both dates give an inclusive range, fromDate
            // alone gives a single day, and toDate alone gives no date condition.
            string dateCondition = string.Empty;

            if (fromDate != null && toDate != null)
            {
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // For SQLite database, use the appropriate condition 
                    dateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate";
                }
                else
                {
                    // For other database types, use the appropriate condition
                    dateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
            }
            else if (fromDate != null)
            {
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // For SQLite database, use the appropriate condition
                    dateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate";
                }
                else
                {
                    // For other database types, use the appropriate condition
                    dateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }
            }

            // The date condition and then the roll-number ordering are appended last, in that
            // order.
            selectQuery += dateCondition;
            selectQuery += " ORDER BY OSA.RollNo";

            // Execute the query
            DbCommand command = _dbManager.CreateCommand(selectQuery, connection);
            // @OrgId is bound here whether or not the organization condition was appended.
            AddParameter(command, "@OrgId", OrgId);
            AddParameter(command, "@BatchId", batchId);
            // Binding @InstId only when it is not null keeps the parameter in step with the
            // institute condition appended above.
            if (InstId != null)
            {
                AddParameter(command, "@InstId", InstId);
            }

            // Adjust the date format based on the database provider
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                // SQLite again gets yyyy-MM-dd strings to compare with the rebuilt Exam_Date text,
                // while other providers get DateTime values.
                if (fromDate.HasValue)
                {
                    string fromDateString = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(command, "@FromDate", fromDateString);
                }

                if (toDate.HasValue)
                {
                    string toDateString = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(command, "@ToDate", toDateString);
                }
            }
            else
            {
                if (fromDate.HasValue)
                {
                    AddParameter(command, "@FromDate", fromDate.Value);
                }

                if (toDate.HasValue)
                {
                    AddParameter(command, "@ToDate", toDate.Value);
                }
            }
            DbDataAdapter resultDetailsDataAdapter = _dbManager.CreateDataAdapter(command);
            DataSet resultDetailsDataSet = new DataSet();

            // The same table name as in the other variants, so either report class can be fed from
            // any of them.
            resultDetailsDataAdapter.Fill(resultDetailsDataSet, "ExamWiseResultDetails_DataTable");

            // Empty results only show a message, worded according to whether any date was passed.
            if (resultDetailsDataSet.Tables["ExamWiseResultDetails_DataTable"].Rows.Count == 0)
            {
                if ((fromDate != null) || (toDate != null))
                {
                    MessageBox.Show("No result found for the selected batch id within the specified exam date range.");
                }
                else
                {
                    MessageBox.Show("No result found for the selected batch id.");
                }
            }
            else
            {
                // Report choice, page setup and display are the same as in the student variant.
                if (chkonereport.Checked)
                {
                    ExamWiseResultDetailsReport1 objRpt = new ExamWiseResultDetailsReport1();
                    objRpt.SetDataSource(resultDetailsDataSet);
                    reportDocuments.Add(objRpt);

                    // Set report paper settings and margins
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(objRpt);

                    // Show the report viewer
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = objRpt;
                }
                else
                {
                    ExamWiseResultDetailsReport objRpt = new ExamWiseResultDetailsReport();
                    objRpt.SetDataSource(resultDetailsDataSet);
                    reportDocuments.Add(objRpt);

                    // Set report paper settings and margins
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(objRpt);

                    // Show the report viewer
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = objRpt;
                }
            }
        }

        /// <summary>
        /// Paper-series variant: matches OSA.Scan_Booklate against the text shown in
        /// cmbPaperSeries, with the same optional institute, organization and date conditions as
        /// the batch variant.
        /// </summary>
        private void ShowPaperSeriesWise(DateTime? fromDate, DateTime? toDate)
        {

            // Only index 0 is rejected, so the first entry of the list is never used as a series
            // value.
            if (cmbPaperSeries.SelectedIndex == 0)
            {
                MessageBox.Show("Please select a Paper Series");
                return;
            }

            // The connection is set up only after the selection check has passed.
            DbConnecton();
            // Same institute rule as the batch variant: null or "0" means no institute condition.
            string InstId = (cmbInstituteName.SelectedValue != null && cmbInstituteName.SelectedValue.ToString() != "0") ? cmbInstituteName.SelectedValue.ToString() : null;
            // Construct the SQL SELECT statement with conditional WHERE clause for date filtering
            string selectQuery = @"
        SELECT DISTINCT OSA.Exam, IM.Name, CM.FullName,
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
        AND OSA.Scan_Booklate = @Scan_Booklate";
            // The base query differs from the batch variant only in its last condition on
            // OSA.Scan_Booklate, so rows still need a matching, non-deleted candidate and exam.
            if (InstId != null)
            {
                selectQuery += " AND OSA.InstId = @InstId ";
            }
            // Check if the user is Obvitra
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                // If the user is not Obvitra, add the filter for OrgId
                selectQuery += " AND OSA.OrganizationId = @OrgId";
            }
            // Date rules match the other variants: an inclusive range, a single day, or nothing.
            string dateCondition = string.Empty;

            if (fromDate != null && toDate != null)
            {


                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // For SQLite database, use the appropriate condition 
                    dateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate";
                }
                else
                {
                    // For other database types, use the appropriate condition
                    dateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
            }
            else if (fromDate != null)
            {

                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // For SQLite database, use the appropriate condition
                    dateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate";
                }
                else
                {
                    // For other database types, use the appropriate condition
                    dateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }
            }

            selectQuery += dateCondition;
            // Results are ordered by roll number, with ORDER BY kept after every condition.
            selectQuery += " ORDER BY OSA.RollNo";
            // Execute the query
            DbCommand command = _dbManager.CreateCommand(selectQuery, connection);
            AddParameter(command, "@OrgId", OrgId);
            // The combo's displayed Text, not its SelectedValue, is bound here, so the list text
            // must equal the stored Scan_Booklate value exactly.
            AddParameter(command, "@Scan_Booklate", cmbPaperSeries.Text);
            // @InstId is bound only together with its condition.
            if (InstId != null)
            {
                AddParameter(command, "@InstId", InstId);
            }
            // Adjust the date format based on the database provider
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                // String dates for SQLite to match the rebuilt text column; DateTime values for
                // other providers.
                if (fromDate.HasValue)
                {
                    string fromDateString = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(command, "@FromDate", fromDateString);
                }

                if (toDate.HasValue)
                {
                    string toDateString = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(command, "@ToDate", toDateString);
                }
            }
            else
            {
                if (fromDate.HasValue)
                {
                    AddParameter(command, "@FromDate", fromDate.Value);
                }

                if (toDate.HasValue)
                {
                    AddParameter(command, "@ToDate", toDate.Value);
                }
            }
            DbDataAdapter resultDetailsDataAdapter = _dbManager.CreateDataAdapter(command);
            DataSet resultDetailsDataSet = new DataSet();



            resultDetailsDataAdapter.Fill(resultDetailsDataSet, "ExamWiseResultDetails_DataTable");

            // No rows gives a message naming the paper series; the date wording follows the same
            // rule as the other variants.
            if (resultDetailsDataSet.Tables["ExamWiseResultDetails_DataTable"].Rows.Count == 0)
            {
                if ((fromDate != null) || (toDate != null))
                {
                    MessageBox.Show("No result found for the selected paper series within the specified exam date range.");
                }
                else
                {
                    MessageBox.Show("No result found for the selected paper series.");
                }
            }
            else
            {
                // The chosen report class is bound to the DataSet, added to reportDocuments and
                // shown in the shared viewer.
                if (chkonereport.Checked)
                {
                    ExamWiseResultDetailsReport1 objRpt = new ExamWiseResultDetailsReport1();
                    objRpt.SetDataSource(resultDetailsDataSet);
                    reportDocuments.Add(objRpt);

                    // Set report paper settings and margins
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(objRpt);

                    // Show the report viewer
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = objRpt;
                }
                else
                {
                    ExamWiseResultDetailsReport objRpt = new ExamWiseResultDetailsReport();
                    objRpt.SetDataSource(resultDetailsDataSet);
                    reportDocuments.Add(objRpt);

                    // Set report paper settings and margins
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(objRpt);

                    // Show the report viewer
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = objRpt;
                }
            }
        }

        /// <summary>
        /// Barcode variant: looks up scanned sheets by Scan_OMR_Sheet_Barcode, using the text shown
        /// in cmbBarcode1. Because it does not join Candidate_Master, a sheet without a candidate
        /// record can still appear in the report.
        /// </summary>
        private void ShowBarcodeWise(DateTime? fromDate, DateTime? toDate)
        {

            // As with paper series, only index 0 counts as no selection.
            if (cmbBarcode1.SelectedIndex == 0)
            {
                MessageBox.Show("Please select a Barcode");
                return;
            }

            DbConnecton();
            // Same institute rule as the other variants: null or "0" means no institute condition.
            string InstId = (cmbInstituteName.SelectedValue != null && cmbInstituteName.SelectedValue.ToString() != "0") ? cmbInstituteName.SelectedValue.ToString() : null;
            // Construct the SQL SELECT statement with conditional WHERE clause for date filtering
            string selectQuery = @"
        SELECT DISTINCT
                                            OSA.Exam,
                                            OSA.RollNo,
                                            IM.Name,
											OSA.Scan_OMR_Sheet_Barcode AS FullName,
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
                                            Exam_Master EM ON EM.Eid = OSA.ExamId
                                        WHERE
                                            IM.DeleteStatus = 0
                                            AND OSA.DeleteStatus = 0
                                            AND EM.DeleteStatus = 0
											AND NOT (OSA.RollNo IS NULL AND OSA.RollNo != '' AND OSA.Scan_OMR_Sheet_Barcode IS NULL  AND OSA.Scan_OMR_Sheet_Barcode != '')
                                            AND OSA.Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode";
            // This query returns the barcode under the FullName alias, so the report shows it
            // where the other variants show the candidate's name. REPLACE removes every space from
            // Right_Answer_Array and Wrong_Answer_Array, so '1, 2, 5' becomes '1,2,5'. Only the
            // IM, OSA and EM DeleteStatus columns are tested, since there is no candidate table
            // here.
            if (InstId != null)
            {
                selectQuery += " AND OSA.InstId = @InstId ";
            }
            // Check if the user is Obvitra
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                // If the user is not Obvitra, add the filter for OrgId
                selectQuery += " AND OSA.OrganizationId = @OrgId";
            }
            // Date rules match the other variants: both dates give an inclusive range, fromDate
            // alone a single day, and toDate alone no condition.
            string dateCondition = string.Empty;

            if (fromDate != null && toDate != null)
            {


                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // For SQLite database, use the appropriate condition 
                    dateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate";
                }
                else
                {
                    // For other database types, use the appropriate condition
                    dateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
            }
            else if (fromDate != null)
            {

                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // For SQLite database, use the appropriate condition
                    dateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate";
                }
                else
                {
                    // For other database types, use the appropriate condition
                    dateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }
            }

            selectQuery += dateCondition;
            // This variant orders by barcode instead of roll number; the ORDER BY still comes
            // after every appended condition.
            selectQuery += " ORDER BY OSA.Scan_OMR_Sheet_Barcode";
            // Execute the query
            DbCommand command = _dbManager.CreateCommand(selectQuery, connection);
            AddParameter(command, "@OrgId", OrgId);
            // The barcode's displayed text is bound, so it must equal the stored
            // Scan_OMR_Sheet_Barcode exactly for any row to match.
            AddParameter(command, "@Scan_OMR_Sheet_Barcode", cmbBarcode1.Text);
            if (InstId != null)
            {
                AddParameter(command, "@InstId", InstId);
            }
            // Adjust the date format based on the database provider
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                // SQLite receives yyyy-MM-dd strings to compare with the rebuilt Exam_Date text.
                if (fromDate.HasValue)
                {
                    string fromDateString = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(command, "@FromDate", fromDateString);
                }

                if (toDate.HasValue)
                {
                    string toDateString = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(command, "@ToDate", toDateString);
                }
            }
            else
            {
                // Non-SQLite providers receive the DateTime values, which the SQL wraps in
                // CONVERT.
                if (fromDate.HasValue)
                {
                    AddParameter(command, "@FromDate", fromDate.Value);
                }

                if (toDate.HasValue)
                {
                    AddParameter(command, "@ToDate", toDate.Value);
                }
            }
            DbDataAdapter resultDetailsDataAdapter = _dbManager.CreateDataAdapter(command);
            DataSet resultDetailsDataSet = new DataSet();



            // Uses the same table name as the other variants, so the report classes see the same
            // table whichever selector produced it.
            resultDetailsDataAdapter.Fill(resultDetailsDataSet, "ExamWiseResultDetails_DataTable");

            // No rows gives a message naming the barcode; a date-range wording is used whenever
            // either date was passed.
            if (resultDetailsDataSet.Tables["ExamWiseResultDetails_DataTable"].Rows.Count == 0)
            {
                if ((fromDate != null) || (toDate != null))
                {
                    MessageBox.Show("No result found for the selected barcode within the specified exam date range.");
                }
                else
                {
                    MessageBox.Show("No result found for the selected barcode.");
                }
            }
            else
            {
                // The report class, page setup and viewer handling are the same as in the other
                // three variants, with the barcode shown in the name column.
                if (chkonereport.Checked)
                {
                    ExamWiseResultDetailsReport1 objRpt = new ExamWiseResultDetailsReport1();
                    objRpt.SetDataSource(resultDetailsDataSet);
                    reportDocuments.Add(objRpt);

                    // Set report paper settings and margins
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(objRpt);

                    // Show the report viewer
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = objRpt;
                }
                else
                {
                    ExamWiseResultDetailsReport objRpt = new ExamWiseResultDetailsReport();
                    objRpt.SetDataSource(resultDetailsDataSet);
                    reportDocuments.Add(objRpt);

                    // Set report paper settings and margins
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(objRpt);

                    // Show the report viewer
                    ExamWiseResultDetailsReportViewer.Visible = true;
                    ExamWiseResultDetailsReportViewer.ReportSource = objRpt;
                }
            }
        }
    }
}
