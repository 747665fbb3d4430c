/*
 * Builds and shows an exam ranking report in a Crystal Reports viewer, filtered by institute, by
 * exam or by roll number, each optionally limited by exam date. Each entry point follows the same
 * order. It checks its combo box, calls DbConnecton, then builds a query around the same ranked
 * select over scanned answer sheets. Next it adds organisation, id and date filters, binds
 * parameters in the form the active provider expects, and fills a DataSet table named
 * ExamWiseRanking_DataTable. An empty table ends in a message box, otherwise an
 * ExamWiseRankingReport is bound to ExamWiseRankingReportViewer. The methods share the form's
 * connection, _dbManager, OrgId, LogUserId, reportDocuments and the cmb*4 combo boxes.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CymeVan
{
    public partial class ExamReports : Form
    {
        #region Ranking Report View Code:



        /// <summary>
        /// Ranks every sheet of the institute chosen in cmbInstituteName4. When fromDate and toDate
        /// are both given, only exams dated between them are kept; with only fromDate, only exams
        /// on that day are kept. Ranks are computed separately for each exam name among the rows
        /// that pass these filters.
        /// </summary>
        private void ShowInstituteWiseReport4(DateTime? fromDate, DateTime? toDate)
        {
            try
            {

                // Check if an item is selected in the ComboBox
                if (cmbInstituteName4.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Institute Name.");
                    return; // Exit the method if no valid item is selected
                }

                // Runs before the command is built, because CreateCommand below is given the
                // form's connection field.
                DbConnecton();

                int instId;
                try
                {
                    // Only InvalidCastException is caught here. A value that is not numeric text
                    // makes Convert.ToInt32 throw FormatException instead, which reaches the outer
                    // catch and is only logged.
                    instId = Convert.ToInt32(cmbInstituteName4.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Institute ID is not valid.");
                    return;
                }

                // The inner select joins each scanned sheet to its institute, candidate and exam
                // records. A CASE turns a NULL or empty Total_Marks into 0 and casts any other
                // value to REAL, so text such as '45.5' ranks as a number. Because the WHERE
                // clause requires DeleteStatus = 0 on every joined table, a sheet with no matching
                // institute, candidate or exam row has NULL there and is dropped. The LEFT JOINs
                // therefore behave like inner joins.
                string query = @"SELECT DISTINCT Name,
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
                                                            AND OSA.InstId = @InstId";

                // Results are limited to the user's organisation except for the "Obvitra" login
                // or when OrgId is 0, in which case every organisation's sheets are included.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // Stays empty when no dates are given, and also when only toDate is given, so in
                // that case no date filter is applied even though @ToDate is still bound below.
                string dateCondition = string.Empty;
                // With both dates, BETWEEN is inclusive at both ends, so sheets dated exactly
                // fromDate or toDate are kept.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // Under SQLite, Exam_Date is treated as DD-MM-YYYY text. substr takes the year
                    // from position 7, the month from 4 and the day from 1, and rebuilds them as
                    // YYYY-MM-DD. That form sorts as plain text in date order, which lets BETWEEN
                    // compare it with the yyyy-MM-dd strings bound below. Other providers convert
                    // Exam_Date with style 105 (dd-mm-yyyy) to DATETIME instead.
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                                  ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                                  : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only fromDate, the filter keeps exams held on exactly that day rather
                    // than from that day onward.
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                                  ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                                  : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // Must be appended before the closing parenthesis, because the date test belongs
                // to the inner WHERE clause and refers to the EM alias, which is only in scope
                // inside the subquery.
                query += dateCondition;
                // The outer DENSE_RANK orders each exam's rows by the converted Total_Marks,
                // highest first, with ties sharing a rank and no gaps after them. For marks 90, 90
                // and 85 in one exam, the ranks are 1, 1 and 2. ORDER BY Rank then lists every
                // exam's rank 1 rows first, then the rank 2 rows, and so on. DISTINCT removes rows
                // that are identical in every selected column, rank included.
                query += ") AS Subquery ORDER BY Rank";

                DbCommand command = _dbManager.CreateCommand(query, connection);
                // @OrgId is bound whether or not the organisation clause was appended; the names
                // bound here must match the placeholders written into the query text.
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@InstId", instId);

                // SQLite receives the dates as yyyy-MM-dd strings to match the rebuilt Exam_Date
                // text. Other providers receive DateTime values, which the query passes through
                // CONVERT with style 105.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string formattedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@FromDate", formattedFromDate);
                    }
                    if (toDate.HasValue)
                    {
                        string formattedToDate = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@ToDate", formattedToDate);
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

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);

                DataSet dataSet = new DataSet();
                // The table name given to Fill is the one read back on the next line; if the two
                // differ, the lookup returns null and the outer catch logs the resulting
                // exception.
                adapter.Fill(dataSet, "ExamWiseRanking_DataTable");
                // No report is created and the viewer is left as it was. The message mentions the
                // date range whenever either date was supplied.
                if (dataSet.Tables["ExamWiseRanking_DataTable"].Rows.Count == 0)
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

                // The new report is bound to the whole DataSet, kept in the form's reportDocuments
                // collection, given portrait page settings, and only then shown in the viewer.
                ExamWiseRankingReport crystalReport = new ExamWiseRankingReport();
                crystalReport.SetDataSource(dataSet);
                reportDocuments.Add(crystalReport);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(crystalReport);

                ExamWiseRankingReportViewer.Visible = true;
                ExamWiseRankingReportViewer.ReportSource = crystalReport;
            }
            catch (Exception ex)
            {
                // Any failure after the combo check, including database errors, is logged with the
                // method name, FormName and a line number, and the user sees no message.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Ranks the sheets of the exam chosen in cmbExam4, narrowed to the institute in
        /// cmbInstituteName4 when that id is not 0, and limited by the same optional date rules as
        /// the institute report.
        /// </summary>
        private void ShowExamWiseReport4(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // Check if an item is selected in the ComboBox
                if (cmbExam4.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Exam Name.");
                    return; // Exit the method if no valid item is selected
                }

                // Called before the query is built because the command below is created on the
                // form's connection.
                DbConnecton();

                int examId;
                try
                {
                    // A null SelectedValue is caught by the check above, but non-numeric text
                    // still raises FormatException and falls to the outer catch.
                    examId = Convert.ToInt32(cmbExam4.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                int instituteId;
                try
                {
                    // cmbInstituteName4 is not checked for null here. Convert.ToInt32 returns 0
                    // for a null object, and 0 skips the institute filter below, so the exam is
                    // then ranked across all institutes the organisation rule allows.
                    instituteId = Convert.ToInt32(cmbInstituteName4.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Institute ID is not valid.");
                    return;
                }

                // Same ranked select as the institute report, except that the inner WHERE clause
                // starts from the chosen exam id instead of the institute.
                string query = @"SELECT DISTINCT Name,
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
                                                            AND OSA.ExamId = @ExamId";

                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // An id of 0 means no institute restriction, so ranks then compare candidates from
                // every institute that sat the exam.
                if (instituteId != 0)
                {
                    query += " AND OSA.InstId = @InstId";
                }

                // Same date rules as the institute report: both dates give an inclusive range,
                // fromDate alone gives a single day, and toDate alone adds nothing.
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

                // The date condition is added inside the subquery before it is closed, because it
                // refers to the EM alias.
                query += dateCondition;
                query += ") AS Subquery ORDER BY Rank";

                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@ExamId", examId);
                // @InstId is bound even when the institute clause was left out because the id was
                // 0.
                AddParameter(command, "@InstId", instituteId);

                // SQLite gets yyyy-MM-dd strings that match the rebuilt Exam_Date text, while
                // other providers get DateTime values.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string formattedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@FromDate", formattedFromDate);
                    }
                    if (toDate.HasValue)
                    {
                        string formattedToDate = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@ToDate", formattedToDate);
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

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);

                DataSet dataSet = new DataSet();
                // The fill and the row count check both use the ExamWiseRanking_DataTable name.
                adapter.Fill(dataSet, "ExamWiseRanking_DataTable");
                // An empty result shows a message naming the exam, and mentions the date range if
                // either date was set; no report is created.
                if (dataSet.Tables["ExamWiseRanking_DataTable"].Rows.Count == 0)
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

                // The same report class is used for all three filters, so the query's column names
                // and aliases must stay the same across the methods.
                ExamWiseRankingReport crystalReport = new ExamWiseRankingReport();
                crystalReport.SetDataSource(dataSet);
                reportDocuments.Add(crystalReport);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(crystalReport);

                ExamWiseRankingReportViewer.Visible = true;
                ExamWiseRankingReportViewer.ReportSource = crystalReport;
            }
            catch (Exception ex)
            {
                // Errors are only logged, with method name, FormName and line number.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Shows the ranked rows for the roll number in cmbRollNo4, narrowed by institute and exam
        /// when their ids are not 0, plus the same optional date rules. Ranks are computed after
        /// filtering, so they compare only the rows left for this roll number within each exam
        /// name.
        /// </summary>
        private void ShowRollNoWiseReport4(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // Check if an item is selected in the ComboBox
                if (cmbRollNo4.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Roll Number.");
                    return; // Exit the method if no valid item is selected
                }

                DbConnecton();

                // The roll number is read from the combo box's Text, not from SelectedValue, and
                // is bound as a string; the null check above only confirms that an item is
                // selected.
                string rollNo = cmbRollNo4.Text;

                int instituteId;
                try
                {
                    // A null institute selection converts to 0, which leaves out the institute
                    // clause; non-numeric text throws FormatException and goes to the outer catch.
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
                    // A null exam selection also converts to 0, which leaves out the exam clause.
                    examId = Convert.ToInt32(cmbExam4.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                // Same ranked select as the other two reports, except that the inner WHERE clause
                // starts from the roll number.
                string query = @"SELECT DISTINCT Name,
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
                                                            AND OSA.RollNo = @Rollno";

                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // Candidate_Master is joined on both roll number and institute, so leaving out
                // this clause lets the same roll number match sheets from several institutes.
                if (instituteId != 0)
                {
                    query += " AND OSA.InstId = @InstId";
                }

                // With examId 0, every exam the roll number sat is returned, and each exam name
                // forms its own rank partition.
                if (examId != 0)
                {
                    query += " AND OSA.ExamId = @ExamId";
                }

                // Same date rules as the other reports; with only toDate given, no date filter is
                // added.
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

                // Must come before the closing parenthesis so that the condition stays inside the
                // subquery, where EM is defined.
                query += dateCondition;
                query += ") AS Subquery ORDER BY Rank";

                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@OrgId", OrgId);
                // Bound as the raw combo text, so it must match the stored RollNo value exactly.
                AddParameter(command, "@Rollno", rollNo);
                AddParameter(command, "@InstId", instituteId);
                AddParameter(command, "@ExamId", examId);

                // Date parameters follow the provider: yyyy-MM-dd strings for SQLite, DateTime
                // values otherwise.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string formattedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@FromDate", formattedFromDate);
                    }
                    if (toDate.HasValue)
                    {
                        string formattedToDate = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@ToDate", formattedToDate);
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

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);

                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet, "ExamWiseRanking_DataTable");
                // A roll number with no matching sheets after all filters shows a message and
                // produces no report.
                if (dataSet.Tables["ExamWiseRanking_DataTable"].Rows.Count == 0)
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

                // Binds the result to the shared report class, stores it in reportDocuments,
                // applies portrait settings and shows it in the viewer.
                ExamWiseRankingReport crystalReport = new ExamWiseRankingReport();
                crystalReport.SetDataSource(dataSet);
                reportDocuments.Add(crystalReport);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(crystalReport);

                ExamWiseRankingReportViewer.Visible = true;
                ExamWiseRankingReportViewer.ReportSource = crystalReport;
            }
            catch (Exception ex)
            {
                // Failures are logged, not shown, so the viewer simply stays unchanged.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        #endregion Ranking Report View Code
    }

}
