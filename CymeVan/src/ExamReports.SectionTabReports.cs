/*
 * Builds and shows an exam-result report with section names, for the institute, exam or student
 * picked in the form's combo boxes. Each of the three methods checks a selection and reads its ID
 * from the combo box. It then picks one of two SQL texts by provider name and appends
 * organization, ID and date conditions before ORDER BY. Finally it binds parameters, fills a
 * DataSet and either shows a no-result message or hands a new ExamWiseResultWithSectionReport to
 * the shared viewer. All three use the form's _dbManager, connection, OrgId, LogUserId and
 * reportDocuments. Each method logs its exceptions through LogError rather than rethrowing them.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;
using ZXing;


namespace CymeVan
{
    public partial class ExamReports : Form
    {
        /// <summary>
        /// Shows rows for the institute chosen in cmbInstituteName3. If fromDate alone is given,
        /// rows must fall on exactly that day. If both bounds are given, the range is inclusive. If
        /// only toDate is given, no date condition is added at all.
        /// </summary>
        private void ShowInstituteWiseReport3(DateTime? fromDate, DateTime? toDate)
        {
            // Any exception not handled by an early return below, including database and report
            // errors, reaches the final catch. There it is logged and not rethrown, so the viewer
            // keeps whatever it showed before.
            try
            {
                // Check if the selected Institute Id is valid
                if (cmbInstituteName3.SelectedValue == null)
                {
                    // Returning here keeps the method from opening or using the database when
                    // nothing is selected.
                    MessageBox.Show("Please select an Institute Name.");
                    return;
                }

                // Check Database Connection is open or not 
                DbConnecton();

                // Extract the integer value from the SelectedValue property
                int selectedInstituteID;
                // Convert.ToInt32 throws InvalidCastException only when the value does not
                // implement IConvertible, and this catch handles that case. A non-numeric string
                // raises FormatException instead, which is not caught here and goes to the outer
                // handler.
                try
                {
                    selectedInstituteID = Convert.ToInt32(cmbInstituteName3.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Institute ID is not valid.");
                    return;
                }

                // SQL query to select the exam results with their section names
                string query;

                // The two query texts are identical except for the aggregate that joins section
                // names: GROUP_CONCAT for SQLite and STRING_AGG for the other provider. Any change
                // to columns, joins or conditions has to be made in both strings.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // The Name1 CTE turns the answer rows for each roll number, exam and institute
                    // into one comma-separated list of that exam's section names within the same
                    // organization. Its WHERE tests SM.DeleteStatus, so answer rows with no
                    // matching section drop out of the CTE, and the outer LEFT JOIN then gives
                    // them a null Name1. The outer DeleteStatus tests on IM, CM and EM reject
                    // nulls, so a row survives only when all three related rows exist and are not
                    // deleted.
                    query = @"WITH Name1 AS (SELECT
                                                            OSA.RollNo,
		                                                    OSA.ExamId,
		                                                    OSA.InstId,
		                                                    GROUP_CONCAT(SM.Name, ', ') AS Name1
                                                        FROM OMR_Scanned_Answer OSA
                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId
                                                            AND SM.InstituteId = OSA.InstId
                                                            AND SM.OrganizationId = OSA.OrganizationId
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND SM.DeleteStatus = 0
                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)
                                                    SELECT DISTINCT 
                                                        IM.Name,
                                                        SN.Name1,
                                                        CM.FullName,
                                                        CM.RollNo,
                                                        OSA.Exam,
                                                        EM.Exam_Date,
                                                        OSA.Total_Marks,
                                                        EM.TotalMarks,
                                                        OSA.Total_Attempt_Questions,
                                                        OSA.Total_Right_Answers,
                                                        OSA.Total_Wrong_Answers,
                                                        OSA.Scanned_Total_Positive_Marks,
                                                        OSA.Scanned_Total_Negative_Marks,
                                                        OSA.Total_Multi_Attempt_Questions,
														OSA.Multi_Attempt_Question_Marks
                                                    FROM OMR_Scanned_Answer OSA
                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId
                                                        AND IM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo 
                                                        AND CM.InstituteId = OSA.InstId
                                                        AND CM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo
		                                                AND SN.ExamId = OSA.ExamId
		                                                AND SN.InstId = OSA.InstId
                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                    WHERE OSA.DeleteStatus = 0
                                                      AND IM.DeleteStatus = 0
                                                      AND CM.DeleteStatus = 0
                                                      AND EM.DeleteStatus = 0
                                                      AND OSA.InstId = @InstId";
                }
                else
                {
                    // The STRING_AGG(SM.Name, ', ') here produces the same joined list that
                    // GROUP_CONCAT does in the SQLite text. Neither query specifies an order for
                    // the names within the list.
                    query = @"WITH Name1 AS (SELECT
                                                            OSA.RollNo,
		                                                    OSA.ExamId,
		                                                    OSA.InstId,
		                                                    STRING_AGG(SM.Name, ', ') AS Name1
                                                        FROM OMR_Scanned_Answer OSA
                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId
                                                            AND SM.InstituteId = OSA.InstId
                                                            AND SM.OrganizationId = OSA.OrganizationId
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND SM.DeleteStatus = 0
                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)
                                                    SELECT DISTINCT 
                                                        IM.Name,
                                                        SN.Name1,
                                                        CM.FullName,
                                                        CM.RollNo,
                                                        OSA.Exam,
                                                        EM.Exam_Date,
                                                        OSA.Total_Marks,
                                                        EM.TotalMarks,
                                                        OSA.Total_Attempt_Questions,
                                                        OSA.Total_Right_Answers,
                                                        OSA.Total_Wrong_Answers,
                                                        OSA.Scanned_Total_Positive_Marks,
                                                        OSA.Scanned_Total_Negative_Marks,
                                                        OSA.Total_Multi_Attempt_Questions,
														OSA.Multi_Attempt_Question_Marks
                                                    FROM OMR_Scanned_Answer OSA
                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId
                                                        AND IM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo 
                                                        AND CM.InstituteId = OSA.InstId
                                                        AND CM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo
		                                                AND SN.ExamId = OSA.ExamId
		                                                AND SN.InstId = OSA.InstId
                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                    WHERE OSA.DeleteStatus = 0
                                                      AND IM.DeleteStatus = 0
                                                      AND CM.DeleteStatus = 0
                                                      AND EM.DeleteStatus = 0
                                                      AND OSA.InstId = @InstId";
                }

                // Append organization id filter if needed
                if (LogUserId != "Obvitra")
                {
                    // If the user is not "Obvitra," append the organization condition
                    if (OrgId != 0)
                    {
                        // The organization condition is added only when the login is not the
                        // single user name tested above and OrgId is non-zero. Otherwise the query
                        // covers every organization, although @OrgId is still bound further down.
                        query += " AND OSA.OrganizationId = @OrgId";
                    }
                }

                // Add date filtering logic
                string examDateFilter = string.Empty;
                // Which date condition is used depends on the bounds present. Both give an
                // inclusive BETWEEN, and fromDate alone gives equality with that day. toDate alone
                // leaves examDateFilter empty, so the query is not limited by date.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // For SQLite, Exam_Date is read as text with the day at characters 1-2, the
                    // month at 4-5 and the year at 7-10. A value shaped DD-MM-YYYY is rebuilt as
                    // YYYY-MM-DD, so it compares as text against the yyyy-MM-dd parameters. The
                    // lowercase em alias works because SQLite identifiers ignore case. The other
                    // provider parses the same column with CONVERT style 105, which reads
                    // dd-mm-yyyy.
                    examDateFilter = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only a start date, this is an equality test, so it keeps rows whose
                    // exam day is that date and excludes every later day.
                    examDateFilter = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }
                // An empty filter appends nothing here. Any filter text must come after every
                // other AND condition and before the ORDER BY added next, or the statement would
                // not parse.
                query += examDateFilter;

                // ORDER BY has to close the statement, so every condition is appended before this
                // line and none after it.
                query += " ORDER BY CM.RollNo";

                // Create a database command for the query with parameters to prevent SQL injection
                DbCommand command = _dbManager.CreateCommand(query, connection);
                // @OrgId is bound on every call, whether or not the organization condition was
                // appended. @InstId is always referenced by the base query.
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@InstId", selectedInstituteID);

                // SQLite receives the bounds as yyyy-MM-dd strings, so they compare character by
                // character with the rebuilt Exam_Date. That format drops any time part of the
                // DateTime values.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // The equality test for a single start date works only because this string
                        // and the rebuilt column share the exact yyyy-MM-dd layout.
                        string convertedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@FromDate", convertedFromDate);
                    }

                    if (toDate.HasValue)
                    {
                        string convertedToDate = toDate.Value.ToString("yyyy-MM-dd");
                        // In SQLite mode a lone toDate is still bound even though no condition
                        // refers to it.
                        AddParameter(command, "@ToDate", convertedToDate);
                    }
                }
                else
                {
                    // The other provider receives the DateTime values themselves. Any time part
                    // they carry takes part in the comparison with the parsed Exam_Date.
                    if (fromDate.HasValue)
                    {
                        AddParameter(command, "@FromDate", fromDate.Value);
                    }

                    if (toDate.HasValue)
                    {
                        AddParameter(command, "@ToDate", toDate.Value);
                    }
                }

                // Create a data adapter to retrieve data and fill the DataSet
                DbDataAdapter dataAdapter = _dbManager.CreateDataAdapter(command);

                // Fill the DataSet with data from the database
                DataSet dataSet = new DataSet();
                // The rows go into a table with this name, and the row-count check below reads it
                // back under the same name.
                dataAdapter.Fill(dataSet, "ExamWiseResultWithSection_DataTable");

                // Check if the DataTable has any rows
                if (dataSet.Tables["ExamWiseResultWithSection_DataTable"].Rows.Count == 0)
                {
                    // The message depends on whether any bound was passed, including a toDate that
                    // added no condition to the query.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected institute within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected institute.");
                    }
                    // When nothing matches, no report object is created and the viewer is left
                    // unchanged.
                    return;
                }

                // Create Report
                ExamWiseResultWithSectionReport objrpt = new ExamWiseResultWithSectionReport();

                // Set data source to CrystalReport
                objrpt.SetDataSource(dataSet);

                // The report joins the list before page settings and viewer assignment, so it is
                // tracked even if one of those later steps throws.
                reportDocuments.Add(objrpt); // Add report to list for later dispose()

                // Apply the Portrait Orientation.....
                ReportPageDesignSettings.SetReportPageSettingsPortrait(objrpt);

                // Reports Open in the Crystal Report Viewer
                this.ExamWiseResultWithSectionReportViewer.Visible = true;
                // Assigning ReportSource renders the report in the viewer that the line above made
                // visible.
                this.ExamWiseResultWithSectionReportViewer.ReportSource = objrpt;
            }
            catch (Exception ex)
            {
                // Get the current method and line information
                string currentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // The method name and line number go to LogError with the message. The exception
                // is logged, not rethrown, so callers carry on as if the call had returned
                // normally.
                int currentLine = GetCurrentLineNumber();

                // Log the error
                LogError(ex.Message, currentMethod, FormName, currentLine);
            }
        }
        /// <summary>
        /// Shows rows for the exam chosen in cmbExam3, using the same date rules as the institute
        /// report. It covers every institute unless the organization condition applies.
        /// </summary>
        private void ShowExamWiseReport3(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // Check if the selected Institute Id is valid
                if (cmbInstituteName3.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Institute Name.");
                    return;
                }

                // Check Database Connection is open or not 
                DbConnecton();

                // Extract the integer value from the SelectedValue property
                int selectedExamID;
                try
                {
                    // Convert.ToInt32 turns a null exam selection into 0 rather than throwing, so
                    // the query then filters on ExamId = 0. Only a value that is not IConvertible
                    // reaches the catch below.
                    selectedExamID = Convert.ToInt32(cmbExam3.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Institute ID is not valid.");
                    return;
                }

                // SQL query to select the exam results with their section names
                string query;

                // Only the last WHERE condition differs from the institute report: rows are
                // narrowed by OSA.ExamId. The text again exists in a GROUP_CONCAT version and a
                // STRING_AGG version.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Name1 is keyed on RollNo, ExamId and InstId. A roll number that sat this
                    // exam at two institutes therefore gets a separate section list for each
                    // institute.
                    query = @"WITH Name1 AS (SELECT
                                                            OSA.RollNo,
		                                                    OSA.ExamId,
		                                                    OSA.InstId,
		                                                    GROUP_CONCAT(SM.Name, ', ') AS Name1
                                                        FROM OMR_Scanned_Answer OSA
                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId
                                                            AND SM.InstituteId = OSA.InstId
                                                            AND SM.OrganizationId = OSA.OrganizationId
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND SM.DeleteStatus = 0
                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)
                                                    SELECT DISTINCT 
                                                        IM.Name,
                                                        SN.Name1,
                                                        CM.FullName,
                                                        CM.RollNo,
                                                        OSA.Exam,
                                                        EM.Exam_Date,
                                                        OSA.Total_Marks,
                                                        EM.TotalMarks,
                                                        OSA.Total_Attempt_Questions,
                                                        OSA.Total_Right_Answers,
                                                        OSA.Total_Wrong_Answers,
                                                        OSA.Scanned_Total_Positive_Marks,
                                                        OSA.Scanned_Total_Negative_Marks,
                                                        OSA.Total_Multi_Attempt_Questions,
														OSA.Multi_Attempt_Question_Marks
                                                    FROM OMR_Scanned_Answer OSA
                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId
                                                        AND IM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo 
                                                        AND CM.InstituteId = OSA.InstId
                                                        AND CM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo
		                                                AND SN.ExamId = OSA.ExamId
		                                                AND SN.InstId = OSA.InstId
                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                    WHERE OSA.DeleteStatus = 0
                                                      AND IM.DeleteStatus = 0
                                                      AND CM.DeleteStatus = 0
                                                      AND EM.DeleteStatus = 0
                                                      AND OSA.ExamId = @ExamId";
                }
                else
                {
                    // This is the STRING_AGG text for the non-SQLite provider and must stay
                    // aligned with the GROUP_CONCAT text above.
                    query = @"WITH Name1 AS (SELECT
                                                            OSA.RollNo,
		                                                    OSA.ExamId,
		                                                    OSA.InstId,
		                                                    STRING_AGG(SM.Name, ', ') AS Name1
                                                        FROM OMR_Scanned_Answer OSA
                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId
                                                            AND SM.InstituteId = OSA.InstId
                                                            AND SM.OrganizationId = OSA.OrganizationId
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND SM.DeleteStatus = 0
                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)
                                                    SELECT DISTINCT 
                                                        IM.Name,
                                                        SN.Name1,
                                                        CM.FullName,
                                                        CM.RollNo,
                                                        OSA.Exam,
                                                        EM.Exam_Date,
                                                        OSA.Total_Marks,
                                                        EM.TotalMarks,
                                                        OSA.Total_Attempt_Questions,
                                                        OSA.Total_Right_Answers,
                                                        OSA.Total_Wrong_Answers,
                                                        OSA.Scanned_Total_Positive_Marks,
                                                        OSA.Scanned_Total_Negative_Marks,
                                                        OSA.Total_Multi_Attempt_Questions,
														OSA.Multi_Attempt_Question_Marks
                                                    FROM OMR_Scanned_Answer OSA
                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId
                                                        AND IM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo 
                                                        AND CM.InstituteId = OSA.InstId
                                                        AND CM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo
		                                                AND SN.ExamId = OSA.ExamId
		                                                AND SN.InstId = OSA.InstId
                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                    WHERE OSA.DeleteStatus = 0
                                                      AND IM.DeleteStatus = 0
                                                      AND CM.DeleteStatus = 0
                                                      AND EM.DeleteStatus = 0
                                                      AND OSA.ExamId = @ExamId";
                }

                // Append organization id filter if needed
                if (LogUserId != "Obvitra")
                {
                    // If the user is not "Obvitra," append the organization condition
                    if (OrgId != 0)
                    {
                        // Same organization rule as the institute report: it applies only for a
                        // non-zero OrgId and a login other than the one tested.
                        query += " AND OSA.OrganizationId = @OrgId";
                    }
                }

                // Add date filtering logic
                string examDateFilter = string.Empty;
                // Both bounds give an inclusive range, fromDate alone gives an exact day, and
                // toDate alone adds no condition.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // The SQLite text rebuilds the DD-MM-YYYY text column as YYYY-MM-DD so it can
                    // compare with the string parameters. The other provider parses it with
                    // CONVERT style 105.
                    examDateFilter = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // An equality test on the single start date, not an open-ended lower bound.
                    examDateFilter = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }
                // The date condition must be added before the ORDER BY that follows.
                query += examDateFilter;

                // Sorting by roll number is appended last because ORDER BY has to close the
                // statement.
                query += " ORDER BY CM.RollNo";

                // Create a database command for the query with parameters to prevent SQL injection
                DbCommand command = _dbManager.CreateCommand(query, connection);
                // @OrgId and @ExamId are bound, but @InstId is not, because this query text has no
                // institute parameter.
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@ExamId", selectedExamID);

                // SQLite gets yyyy-MM-dd strings for text comparison, and the other provider gets
                // DateTime values for CONVERT.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // This format discards the time of day, so only the calendar date reaches
                        // the query.
                        string convertedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@FromDate", convertedFromDate);
                    }

                    if (toDate.HasValue)
                    {
                        string convertedToDate = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@ToDate", convertedToDate);
                    }
                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        // The DateTime is passed as is, so any time of day it carries is part of
                        // the comparison.
                        AddParameter(command, "@FromDate", fromDate.Value);
                    }

                    if (toDate.HasValue)
                    {
                        AddParameter(command, "@ToDate", toDate.Value);
                    }
                }

                // Create a data adapter to retrieve data and fill the DataSet
                DbDataAdapter dataAdapter = _dbManager.CreateDataAdapter(command);

                // Fill the DataSet with data from the database
                DataSet dataSet = new DataSet();
                // The DataSet table name matches the one read by the empty-result check.
                dataAdapter.Fill(dataSet, "ExamWiseResultWithSection_DataTable");

                // Check if the DataTable has any rows
                if (dataSet.Tables["ExamWiseResultWithSection_DataTable"].Rows.Count == 0)
                {
                    // Any bound, even a toDate that did not filter anything, switches the message
                    // to the date-range wording.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected exam within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected exam.");
                    }
                    // When nothing matches, no report is built and the viewer keeps its previous
                    // content.
                    return;
                }

                // Create Report
                ExamWiseResultWithSectionReport objrpt = new ExamWiseResultWithSectionReport();

                // Set data source to CrystalReport
                objrpt.SetDataSource(dataSet);

                // The report is tracked before the page settings are applied, so it stays in the
                // list if that step throws.
                reportDocuments.Add(objrpt); // Add report to list for later dispose()

                // Apply the Portrait Orientation.....
                ReportPageDesignSettings.SetReportPageSettingsPortrait(objrpt);

                // Reports Open in the Crystal Report Viewer
                this.ExamWiseResultWithSectionReportViewer.Visible = true;
                // The same viewer serves all three reports, so this replaces whatever report it
                // showed before.
                this.ExamWiseResultWithSectionReportViewer.ReportSource = objrpt;
            }
            catch (Exception ex)
            {
                // Get the current method and line information
                string currentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // The error is logged with this method's name and is not rethrown.
                int currentLine = GetCurrentLineNumber();

                // Log the error
                LogError(ex.Message, currentMethod, FormName, currentLine);
            }
        }
        /// <summary>
        /// Shows rows for the candidate chosen in CmbStudName3, matched by Candidate_Master id.
        /// Results are narrowed further by the institute and exam boxes when those give non-zero
        /// IDs.
        /// </summary>
        private void ShowStudentWiseReport3(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // Check if the selected Student Id is valid
                if (CmbStudName3.SelectedValue == null)
                {
                    // Only the student box is required here. The institute and exam boxes are
                    // optional.
                    MessageBox.Show("Please select an Student Name.");
                    return;
                }

                // Check Database Connection is open or not 
                DbConnecton();

                // Extract the integer value from the SelectedValue property
                int selectedStudentID;
                try
                {
                    // The null check above means this conversion never sees null, so a
                    // non-convertible value is the only case this catch handles.
                    selectedStudentID = Convert.ToInt32(CmbStudName3.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Student ID is not valid.");
                    return;
                }

                // The institute and exam IDs are optional filters. A null SelectedValue converts
                // to 0, which later skips the matching condition. For example, with no exam
                // chosen, selectedExamID is 0 and only the student, organization, institute and
                // date conditions apply.
                int selectedInstituteID;
                try
                {
                    // No null check precedes this call. A null institute selection yields 0 here,
                    // not an exception.
                    selectedInstituteID = Convert.ToInt32(cmbInstituteName3.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Institute ID is not valid.");
                    return;
                }

                int selectedExamID;
                try
                {
                    // As with the institute, a missing exam selection becomes 0 and leaves the
                    // query without an exam condition.
                    selectedExamID = Convert.ToInt32(cmbExam3.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                // SQL query to select the exam results with their section names
                string query;

                // The base text filters on CM.id, the key of the candidate row, while the roll
                // number comes back as a column. Answer rows count only if their roll number,
                // institute and organization join to that candidate row.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // The Name1 CTE and the column list are the same as in the other two reports.
                    // Only the final condition uses @StudId.
                    query = @"WITH Name1 AS (SELECT
                                                            OSA.RollNo,
		                                                    OSA.ExamId,
		                                                    OSA.InstId,
		                                                    GROUP_CONCAT(SM.Name, ', ') AS Name1
                                                        FROM OMR_Scanned_Answer OSA
                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId
                                                            AND SM.InstituteId = OSA.InstId
                                                            AND SM.OrganizationId = OSA.OrganizationId
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND SM.DeleteStatus = 0
                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)
                                                    SELECT DISTINCT 
                                                        IM.Name,
                                                        SN.Name1,
                                                        CM.FullName,
                                                        CM.RollNo,
                                                        OSA.Exam,
                                                        EM.Exam_Date,
                                                        OSA.Total_Marks,
                                                        EM.TotalMarks,
                                                        OSA.Total_Attempt_Questions,
                                                        OSA.Total_Right_Answers,
                                                        OSA.Total_Wrong_Answers,
                                                        OSA.Scanned_Total_Positive_Marks,
                                                        OSA.Scanned_Total_Negative_Marks,
                                                        OSA.Total_Multi_Attempt_Questions,
														OSA.Multi_Attempt_Question_Marks
                                                    FROM OMR_Scanned_Answer OSA
                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId
                                                        AND IM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo 
                                                        AND CM.InstituteId = OSA.InstId
                                                        AND CM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo
		                                                AND SN.ExamId = OSA.ExamId
		                                                AND SN.InstId = OSA.InstId
                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                    WHERE OSA.DeleteStatus = 0
                                                      AND IM.DeleteStatus = 0
                                                      AND CM.DeleteStatus = 0
                                                      AND EM.DeleteStatus = 0
                                                      AND CM.id = @StudId";
                }
                else
                {
                    // This is the STRING_AGG counterpart of the SQLite text above and must be kept
                    // in step with it.
                    query = @"WITH Name1 AS (SELECT
                                                            OSA.RollNo,
		                                                    OSA.ExamId,
		                                                    OSA.InstId,
		                                                    STRING_AGG(SM.Name, ', ') AS Name1
                                                        FROM OMR_Scanned_Answer OSA
                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId
                                                            AND SM.InstituteId = OSA.InstId
                                                            AND SM.OrganizationId = OSA.OrganizationId
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND SM.DeleteStatus = 0
                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)
                                                    SELECT DISTINCT 
                                                        IM.Name,
                                                        SN.Name1,
                                                        CM.FullName,
                                                        CM.RollNo,
                                                        OSA.Exam,
                                                        EM.Exam_Date,
                                                        OSA.Total_Marks,
                                                        EM.TotalMarks,
                                                        OSA.Total_Attempt_Questions,
                                                        OSA.Total_Right_Answers,
                                                        OSA.Total_Wrong_Answers,
                                                        OSA.Scanned_Total_Positive_Marks,
                                                        OSA.Scanned_Total_Negative_Marks,
                                                        OSA.Total_Multi_Attempt_Questions,
														OSA.Multi_Attempt_Question_Marks
                                                    FROM OMR_Scanned_Answer OSA
                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId
                                                        AND IM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo 
                                                        AND CM.InstituteId = OSA.InstId
                                                        AND CM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo
		                                                AND SN.ExamId = OSA.ExamId
		                                                AND SN.InstId = OSA.InstId
                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                    WHERE OSA.DeleteStatus = 0
                                                      AND IM.DeleteStatus = 0
                                                      AND CM.DeleteStatus = 0
                                                      AND EM.DeleteStatus = 0
                                                      AND CM.id = @StudId";
                }

                // Append organization id filter if needed
                if (LogUserId != "Obvitra")
                {
                    // If the user is not "Obvitra," append the organization condition
                    if (OrgId != 0)
                    {
                        // Same organization rule as the other reports: it applies only for a
                        // non-zero OrgId and a login other than the one tested.
                        query += " AND OSA.OrganizationId = @OrgId";
                    }
                }

                // Append Institute id filter if needed
                if (selectedInstituteID != 0)
                {
                    // An ID of 0 means no institute was chosen. The condition is then omitted and
                    // the candidate's results from every institute where the join succeeds are
                    // returned.
                    query += " AND OSA.InstId = @InstId";
                }

                if(selectedExamID != 0)
                {
                    // An ID of 0 means no exam was chosen, so the candidate's results from every
                    // exam remain, subject to the date filter.
                    query += " AND OSA.ExamId = @ExamId";
                }


                // Add date filtering logic
                string examDateFilter = string.Empty;
                // Both bounds give an inclusive range, fromDate alone gives an exact day, and
                // toDate alone adds nothing.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // The SQLite text rebuilds the DD-MM-YYYY text column as YYYY-MM-DD to compare
                    // with string parameters. The other provider uses CONVERT style 105.
                    examDateFilter = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only a start date, this keeps rows on exactly that day.
                    examDateFilter = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }
                // The date condition comes after the optional institute and exam conditions and
                // before sorting.
                query += examDateFilter;
                // ORDER BY must close the statement, so no condition may be appended after this
                // line.
                query += " ORDER BY CM.RollNo";

                // Create a database command for the query with parameters to prevent SQL injection
                DbCommand command = _dbManager.CreateCommand(query, connection);
                // All four ID parameters are bound on every call. @InstId and @ExamId are
                // referenced only when their conditions were appended above, and @OrgId only when
                // the organization condition was.
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@StudId", selectedStudentID);
                AddParameter(command, "@InstId", selectedInstituteID);
                AddParameter(command, "@ExamId", selectedExamID);

                // Date parameters follow the same provider split as the other reports: yyyy-MM-dd
                // strings for SQLite and DateTime values otherwise.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // The yyyy-MM-dd layout must match the rebuilt Exam_Date text exactly for
                        // the equality and BETWEEN tests to work.
                        string convertedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@FromDate", convertedFromDate);
                    }

                    if (toDate.HasValue)
                    {
                        string convertedToDate = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@ToDate", convertedToDate);
                    }
                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        // A time part in this DateTime takes part in the comparison with the
                        // parsed Exam_Date.
                        AddParameter(command, "@FromDate", fromDate.Value);
                    }

                    if (toDate.HasValue)
                    {
                        AddParameter(command, "@ToDate", toDate.Value);
                    }
                }

                // Create a data adapter to retrieve data and fill the DataSet
                DbDataAdapter dataAdapter = _dbManager.CreateDataAdapter(command);

                // Fill the DataSet with data from the database
                DataSet dataSet = new DataSet();
                // The table name must match the one used in the row-count check below.
                dataAdapter.Fill(dataSet, "ExamWiseResultWithSection_DataTable");

                // Check if the DataTable has any rows
                if (dataSet.Tables["ExamWiseResultWithSection_DataTable"].Rows.Count == 0)
                {
                    // The message depends on whether a date bound was passed, including a lone
                    // toDate that did not filter anything.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected student within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the student institute.");
                    }
                    // With no rows, no report is created and the viewer is not touched.
                    return;
                }

                // Create Report
                ExamWiseResultWithSectionReport objrpt = new ExamWiseResultWithSectionReport();

                // Set data source to CrystalReport
                objrpt.SetDataSource(dataSet);

                // The report is tracked before page settings and viewer assignment, so it is in
                // the list even if either step throws.
                reportDocuments.Add(objrpt); // Add report to list for later dispose()

                // Apply the Portrait Orientation.....
                ReportPageDesignSettings.SetReportPageSettingsPortrait(objrpt);

                // Reports Open in the Crystal Report Viewer
                this.ExamWiseResultWithSectionReportViewer.Visible = true;
                // The same viewer shows all three reports, so this replaces any report it
                // displayed earlier.
                this.ExamWiseResultWithSectionReportViewer.ReportSource = objrpt;
            }
            catch (Exception ex)
            {
                // Get the current method and line information
                string currentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // Logs the method name, form name and line with the message, and does not rethrow.
                int currentLine = GetCurrentLineNumber();

                // Log the error
                LogError(ex.Message, currentMethod, FormName, currentLine);
            }
        }
    }
}
