/*
 * Builds the ranking and exam-result reports for the exam reports form. Each report method runs a
 * provider-specific SQL query (SQLite or a T-SQL dialect, chosen from _dbManager.providerName),
 * fills a DataSet, and binds a new Crystal Reports document to a viewer. The button handler reads
 * the date pickers and filter combo boxes and validates the dates. It then picks report methods
 * through a long else-if chain, followed by independent checks for date, paper series and barcode.
 * Query methods call DbConnecton before building a command on the shared connection, and they read
 * the shared OrgId and LogUserId to decide whether to filter by organization.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;

namespace CymeVan
{
    public partial class ExamReports : Form
    {
        /// <summary>
        /// Lists each candidate's exam result together with the section names of that exam,
        /// filtered by organization and exam date, and shows it in
        /// ExamWiseResultWithSectionReportViewer. If the query returns no rows, it shows a message
        /// instead. It has no try block, so database or parameter errors go to the caller.
        /// </summary>
        private void ShowDateWise3(DateTime? fromDate, DateTime? toDate)
        {
            // Sets up the shared connection that the command at 128 is bound to, so it must run
            // before the command is created.
            DbConnecton();
            string query;
            // This is an exact string comparison. Any provider name other than the SQLite one gets
            // the T-SQL query and date syntax.
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                // The Name1 CTE joins all section names of an exam into one comma-separated string
                // per roll number, exam and institute. Because its WHERE tests SM.DeleteStatus,
                // answer rows with no live section drop out of the CTE, and those candidates get a
                // null Name1 through the outer LEFT JOIN. The string has no ORDER BY, so the org
                // and date clauses can still be appended.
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
                                                      AND CM.DeleteStatus = 0 AND EM.DeleteStatus = 0 ";
            }
            else
            {
                // This is the same query as the SQLite branch, with STRING_AGG in place of
                // GROUP_CONCAT. Column lists and joins must be kept identical in both strings,
                // because both fill the same report table.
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
                                                      AND CM.DeleteStatus = 0 AND EM.DeleteStatus = 0";
            }

            // The organization filter is added only when the logged-in user id differs from this
            // literal and OrgId is nonzero. In every other case rows from all organizations are
            // returned.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                query += " AND OSA.OrganizationId = @OrgId";
            }

            // This stays empty when no date filter applies. That covers the case where only toDate
            // has a value, since neither branch below handles it.
            string fromToDateStatus = string.Empty;
            if (fromDate.HasValue && toDate.HasValue)
            {
                // For SQLite, Exam_Date is treated as dd-MM-yyyy text: characters 7–10 give the
                // year, 4–5 the month and 1–2 the day. These are rebuilt as yyyy-MM-dd so a plain
                // text comparison with the parameters formatted at 135 and 140 sorts correctly. In
                // T-SQL, CONVERT style 105 parses the same dd-mm-yyyy layout.
                fromToDateStatus= _dbManager.providerName == "System.Data.SQLite"
                ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
            }
            else if (fromDate.HasValue)
            {
                // With only a start date, the filter becomes an exact match on that single exam
                // day instead of a range.
                fromToDateStatus= _dbManager.providerName == "System.Data.SQLite"
                ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
            }

            // The date clause is appended after the optional organization clause, and ORDER BY
            // must come last. Both clauses start with a space so the concatenation stays valid
            // SQL.
            query += fromToDateStatus;
            query += " ORDER BY CM.RollNo";

            var cmd = _dbManager.CreateCommand(query, connection);
            // @OrgId is always added, even when the organization clause was not appended.
            AddParameter(cmd, "@OrgId", OrgId);

            // SQLite gets the dates as yyyy-MM-dd strings to match the text produced by strftime.
            // In this custom format the hyphens are literal characters, not culture separators.
            if ( _dbManager.providerName == "System.Data.SQLite")
            {
                if (fromDate.HasValue)
                {
                    string fromDateStr = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@FromDate", fromDateStr);
                }
                if (toDate.HasValue)
                {
                    string toDateStr = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@ToDate", toDateStr);
                }                
            }
            else
            {
                // For the other provider, the dates are passed as DateTime values and compared
                // through CONVERT on the server side.
                if (fromDate.HasValue)
                {
                    AddParameter(cmd, "@FromDate", fromDate.Value);
                }
                if (toDate.HasValue)
                {
                    AddParameter(cmd, "@ToDate", toDate.Value);
                }
            }

            var dataAdapter = _dbManager.CreateDataAdapter(cmd);
            DataSet datasetExamWiseResultWithSection = new DataSet();
            // The table name passed to Fill is the one looked up at 160. The report document reads
            // its data from this DataSet.
            dataAdapter.Fill(datasetExamWiseResultWithSection, "ExamWiseResultWithSection_DataTable");

            if (datasetExamWiseResultWithSection.Tables["ExamWiseResultWithSection_DataTable"].Rows.Count == 0)
            {
                // When there are no rows, no report is created and the viewer is left unchanged.
                MessageBox.Show("No result found for the selected Date Wise.");
            }
            else
            {
                // A new report document is created on every call and added to reportDocuments with
                // the other reports this form creates. Page settings are applied before the
                // document is handed to the viewer.
                var reportExamWiseResultWithSectionReport = new ExamWiseResultWithSectionReport();
                reportExamWiseResultWithSectionReport.SetDataSource(datasetExamWiseResultWithSection);
                reportDocuments.Add(reportExamWiseResultWithSectionReport);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(reportExamWiseResultWithSectionReport);
                ExamWiseResultWithSectionReportViewer.Visible = true;
                ExamWiseResultWithSectionReportViewer.ReportSource = reportExamWiseResultWithSectionReport;
            }
        }

        /// <summary>
        /// Handles the ranking report button. It turns the date pickers into optional dates,
        /// validates them, and then chooses report methods from which combo boxes are set. A combo
        /// counts as unset when its SelectedValue is "--Select--" or "0". Paper series and barcode
        /// count as unset when index 0 or the placeholder text is selected. If any SelectedValue is
        /// null, ToString throws, and the exception is logged by the catch at 375.
        /// </summary>
        private void btnShowReport4_Click(object sender, EventArgs e)
        {
            // The rights check runs before the try block, so an exception from it is not logged
            // here.
            CheckAppliedRights();
            try
            {
                // An unchecked picker gives null. Date drops the time part, so a filter compares
                // whole days.
                DateTime? fromDate = dtpFromExam4.Checked ? dtpFromExam4.Value.Date : (DateTime?)null;
                DateTime? toDate = dtpToExam4.Checked ? dtpToExam4.Value.Date : (DateTime?)null;


                // When validation fails, no report method runs. The activity check at 382 is also
                // skipped, because return leaves the method.
                if (!DateFilterValidation(fromDate, toDate))
                {
                    return;
                }

                // When every filter is unset and neither date is given, the full ranking across
                // all exams is shown. This is the only path in this method that calls
                // ShowAllDetailReport4.
                if ((cmbInstituteName4.SelectedValue.ToString() == "--Select--" || cmbInstituteName4.SelectedValue.ToString() == "0") &&
                        (cmbExam4.SelectedValue.ToString() == "--Select--" || cmbExam4.SelectedValue.ToString() == "0") &&
                        (cmbRollNo4.SelectedValue.ToString() == "--Select--" || cmbRollNo4.SelectedValue.ToString() == "0") &&
                        (CmbStudName4.SelectedValue.ToString() == "--Select--" || CmbStudName4.SelectedValue.ToString() == "0") &&
                        (cmbBatchid4.SelectedValue.ToString() == "--Select--" || cmbBatchid4.SelectedValue.ToString() == "0") &&
                        (cmbPaperSeries4.SelectedIndex == 0 || cmbPaperSeries4.Text == "--Select--") &&
                        (cmbBarcode4.SelectedIndex == 0 || cmbBarcode4.Text == "--Select--") && !fromDate.HasValue && !toDate.HasValue)
                {
                    // all combo box selected None then show All
                    // ranking reports
                    ShowAllDetailReport4();
                }
                else
                {
                    // Institute wise
                    if (cmbInstituteName4.SelectedValue.ToString() != "--Select--" && cmbInstituteName4.SelectedValue.ToString() != "0"
                        && (cmbExam4.SelectedValue.ToString() == "--Select--" || cmbExam4.SelectedValue.ToString() == "0")
                        && (cmbRollNo4.SelectedValue.ToString() == "--Select--" || cmbRollNo4.SelectedValue.ToString() == "0")
                        && (CmbStudName4.SelectedValue.ToString() == "--Select--" || CmbStudName4.SelectedValue.ToString() == "0")
                        && (cmbBatchid4.SelectedValue.ToString() == "--Select--" || cmbBatchid4.SelectedValue.ToString() == "0")
                        && (cmbPaperSeries4.SelectedIndex == 0 || cmbPaperSeries4.Text == "--Select--")
                        && (cmbBarcode4.SelectedIndex == 0 || cmbBarcode4.Text == "--Select--"))
                    {
                        // Only the institute is set, so the institute report runs with the date
                        // range.
                        ShowInstituteWiseReport4(fromDate, toDate);
                    }
                    // Exam wise (when Institute is "Select All")
                    else if (cmbExam4.SelectedValue.ToString() != "--Select--" && cmbExam4.SelectedValue.ToString() != "0"
                        && (cmbInstituteName4.SelectedValue.ToString() == "--Select--" || cmbInstituteName4.SelectedValue.ToString() == "0")
                        && (cmbRollNo4.SelectedValue.ToString() == "--Select--" || cmbRollNo4.SelectedValue.ToString() == "0")
                        && (CmbStudName4.SelectedValue.ToString() == "--Select--" || CmbStudName4.SelectedValue.ToString() == "0")
                        && (cmbBatchid4.SelectedValue.ToString() == "--Select--" || cmbBatchid4.SelectedValue.ToString() == "0")
                        && (cmbPaperSeries4.SelectedIndex == 0 || cmbPaperSeries4.Text == "--Select--")
                        && (cmbBarcode4.SelectedIndex == 0 || cmbBarcode4.Text == "--Select--"))
                    {
                        // Only the exam is set. The next branch also calls this method when both
                        // institute and exam are set.
                        ShowExamWiseReport4(fromDate, toDate);
                    }
                    // Exam wise (when Institute and Exam are both selected)
                    else if (cmbExam4.SelectedValue.ToString() != "--Select--" && cmbExam4.SelectedValue.ToString() != "0"
                        && cmbInstituteName4.SelectedValue.ToString() != "--Select--" && cmbInstituteName4.SelectedValue.ToString() != "0"
                        && (cmbRollNo4.SelectedValue.ToString() == "--Select--" || cmbRollNo4.SelectedValue.ToString() == "0")
                        && (CmbStudName4.SelectedValue.ToString() == "--Select--" || CmbStudName4.SelectedValue.ToString() == "0")
                        && (cmbBatchid4.SelectedValue.ToString() == "--Select--" || cmbBatchid4.SelectedValue.ToString() == "0")
                        && (cmbPaperSeries4.SelectedIndex == 0 || cmbPaperSeries4.Text == "--Select--")
                        && (cmbBarcode4.SelectedIndex == 0 || cmbBarcode4.Text == "--Select--"))
                    {
                        ShowExamWiseReport4(fromDate, toDate);
                    }
                    // RollNo wise 
                    else if (cmbRollNo4.Items.Count >= 0
                        && CmbStudName4.Items.Count == 2
                        && (cmbInstituteName4.SelectedValue.ToString() == "--Select--" || cmbInstituteName4.SelectedValue.ToString() == "0")
                        && (cmbExam4.SelectedValue.ToString() == "--Select--" || cmbExam4.SelectedValue.ToString() == "0"))
                    {
                        // The branch above is entered when the student-name combo holds exactly
                        // two items and neither institute nor exam is set. If no roll number is
                        // chosen here, nothing runs, and no later else-if branch in the chain is
                        // tried.
                        if (cmbRollNo4.SelectedValue.ToString() != "--Select--" && cmbRollNo4.SelectedValue.ToString() != "0")
                        {
                            ShowRollNoWiseReport4(fromDate, toDate);
                        }
                    }

                    // Name wise 
                    else if (CmbStudName4.Items.Count >= 0
                        && cmbRollNo4.Items.Count == 2
                        && (cmbInstituteName4.SelectedValue.ToString() == "--Select--" || cmbInstituteName4.SelectedValue.ToString() == "0")
                        && (cmbExam4.SelectedValue.ToString() == "--Select--" || cmbExam4.SelectedValue.ToString() == "0"))
                    {
                        // This mirrors the roll-number branch. It is entered when the roll-number
                        // combo holds exactly two items, and the student report runs only if a
                        // student is chosen.
                        if (CmbStudName4.SelectedValue.ToString() != "--Select--" && CmbStudName4.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport4(fromDate, toDate);
                        }
                    }

                    // Institute and RollNo combination
                    else if (cmbInstituteName4.SelectedValue.ToString() != "--Select--" && cmbInstituteName4.SelectedValue.ToString() != "0"
                        && cmbRollNo4.Items.Count >= 0
                        && CmbStudName4.Items.Count == 2
                        && (cmbRollNo4.SelectedValue.ToString() != "--Select--" && cmbRollNo4.SelectedIndex != 0)
                        && (cmbExam4.SelectedValue.ToString() == "--Select--" || cmbExam4.SelectedValue.ToString() == "0"))
                    {
                        // This branch needs institute and roll number set, exam unset, and exactly
                        // two student-name items. It is reached only because the plain roll-number
                        // branch requires the institute to be unset. It calls the student report,
                        // not the roll-number report.
                        if (cmbRollNo4.SelectedValue.ToString() != "--Select--" && cmbRollNo4.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport4(fromDate, toDate);
                        }
                    }

                    // Institute and Name combination
                    else if (cmbInstituteName4.SelectedValue.ToString() != "--Select--" && cmbInstituteName4.SelectedValue.ToString() != "0"
                        && CmbStudName4.Items.Count >= 0
                        && cmbRollNo4.Items.Count == 2
                        && (CmbStudName4.SelectedValue.ToString() != "--Select--" && CmbStudName4.SelectedIndex != 0)
                        && (cmbExam4.SelectedValue.ToString() == "--Select--" || cmbExam4.SelectedValue.ToString() == "0"))
                    {
                        // Institute and student name are set with the exam unset. The student
                        // report runs when the chosen name's value is not a placeholder.
                        if (CmbStudName4.SelectedValue.ToString() != "--Select--" && CmbStudName4.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport4(fromDate, toDate);
                        }
                    }

                    // RollNo with Exam combination (Exam should be selected)
                    else if (cmbRollNo4.Items.Count >= 0
                        && CmbStudName4.Items.Count == 2
                        && (cmbInstituteName4.SelectedValue.ToString() == "--Select--" || cmbInstituteName4.SelectedValue.ToString() == "0")
                        && (cmbExam4.SelectedValue.ToString() != "--Select--" && cmbExam4.SelectedValue.ToString() != "0"))
                    {
                        // Roll number with an exam and no institute leads to the roll-number
                        // report. The exam filter is applied inside that method, not here.
                        if (cmbRollNo4.SelectedValue.ToString() != "--Select--" && cmbRollNo4.SelectedValue.ToString() != "0")
                        {
                            ShowRollNoWiseReport4(fromDate, toDate);
                        }
                    }

                    // Name with Exam combination (Exam should be selected)
                    else if (CmbStudName4.Items.Count >= 0
                        && cmbRollNo4.Items.Count == 2
                        && (cmbInstituteName4.SelectedValue.ToString() == "--Select--" || cmbInstituteName4.SelectedValue.ToString() == "0")
                        && (cmbExam4.SelectedValue.ToString() != "--Select--" && cmbExam4.SelectedValue.ToString() != "0"))
                    {
                        // Student name with an exam and no institute leads to the student report.
                        if (CmbStudName4.SelectedValue.ToString() != "--Select--" && CmbStudName4.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport4(fromDate, toDate);
                        }
                    }

                    else if (cmbRollNo4.Items.Count >= 0
                        && CmbStudName4.Items.Count == 2
                        && cmbInstituteName4.SelectedValue.ToString() != "--Select--" && cmbInstituteName4.SelectedValue.ToString() != "0"
                        && (cmbExam4.SelectedValue.ToString() != "--Select--" && cmbExam4.SelectedValue.ToString() != "0"))
                    {
                        // Institute, exam and roll number are all set, and the roll-number report
                        // handles the combination.
                        if (cmbRollNo4.SelectedValue.ToString() != "--Select--" && cmbRollNo4.SelectedValue.ToString() != "0")
                        {
                            ShowRollNoWiseReport4(fromDate, toDate);
                        }
                    }

                    else if (CmbStudName4.Items.Count >= 0
                        && cmbRollNo4.Items.Count == 2
                        && cmbInstituteName4.SelectedValue.ToString() != "--Select--" && cmbInstituteName4.SelectedValue.ToString() != "0"
                        && (cmbExam4.SelectedValue.ToString() != "--Select--" && cmbExam4.SelectedValue.ToString() != "0"))
                    {
                        // Institute, exam and student name are all set, and the student report
                        // handles the combination.
                        if (CmbStudName4.SelectedValue.ToString() != "--Select--" && CmbStudName4.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport4(fromDate, toDate);
                        }
                    }
                    else if (cmbBatchid4.Items.Count >= 0)
                    {
                        // Batch is selected show only
                        if (cmbInstituteName4.SelectedValue.ToString() == "--Select--" || cmbInstituteName4.SelectedValue.ToString() == "0")
                        {
                            // This is reached only when none of the branches above matched. With
                            // no institute set, the batch report runs whenever a batch is chosen.
                            if (cmbBatchid4.SelectedValue.ToString() != "--Select--" && cmbBatchid4.SelectedValue.ToString() != "0")
                            {
                                ShowBatchIdWiseReport4(fromDate, toDate);
                            }
                        }
                        else if (cmbBatchid4.SelectedValue.ToString() != "--Select--" && cmbInstituteName4.SelectedValue.ToString() != "0")
                        {
                            // With an institute set, the batch report runs under the same batch
                            // condition. Whether the institute is applied as well is up to that
                            // method.
                            if (cmbBatchid4.SelectedValue.ToString() != "--Select--" && cmbBatchid4.SelectedValue.ToString() != "0")
                            {
                                ShowBatchIdWiseReport4(fromDate, toDate);
                            }
                        }
                    }

                    // This check is independent of the chain above. It runs the date-wise report
                    // only when every filter is unset and at least one date is given. For example,
                    // with only dates set, the batch branch is entered but runs nothing because no
                    // batch is chosen, so this is the only report shown.
                    if ((cmbInstituteName4.SelectedValue.ToString() == "--Select--" || cmbInstituteName4.SelectedValue.ToString() == "0") &&
                        (cmbExam4.SelectedValue.ToString() == "--Select--" || cmbExam4.SelectedValue.ToString() == "0") &&
                        (cmbRollNo4.SelectedValue.ToString() == "--Select--" || cmbRollNo4.SelectedValue.ToString() == "0") &&
                        (CmbStudName4.SelectedValue.ToString() == "--Select--" || CmbStudName4.SelectedValue.ToString() == "0") &&
                        (cmbBatchid4.SelectedValue.ToString() == "--Select--" || cmbBatchid4.SelectedValue.ToString() == "0") &&
                        (cmbPaperSeries4.SelectedIndex == 0 || cmbPaperSeries4.Text == "--Select--") &&
                        (cmbBarcode4.SelectedIndex == 0 || cmbBarcode4.Text == "--Select--") && (fromDate.HasValue || toDate.HasValue))
                    {
                        ShowDateWise4(fromDate, toDate);
                    }

                    // Paper Series wise 
                    if (cmbPaperSeries4.SelectedIndex != 0
                        && cmbPaperSeries4.Text != "--Select--")
                    {
                        // This runs in addition to whatever the chain above ran, whenever a real
                        // paper series is selected.
                        ShowPaperSeriesWise4(fromDate, toDate);
                    }

                    // Bar code wise 
                    if (cmbBarcode4.SelectedIndex != 0 && cmbBarcode4.Text != "--Select--")
                    {
                        // Like the paper series check, this runs independently whenever a real
                        // barcode is selected.
                        ShowBarcodeWise4(fromDate, toDate);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is logged with this method's name and the form name, and
                // the handler then continues to the activity check.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }

            // Activity is logged whenever the ranking viewer is visible, including after a caught
            // exception. This method never hides the viewer, so an earlier click that showed it
            // also counts.
            if(ExamWiseRankingReportViewer.Visible == true)
            {
                _activityLogger.LogActivity($"View Ranking Reports", $"Exams - Ranking Report", LogUserId);
            }
        }


        /// <summary>
        /// Ranks candidates within each exam by total marks. DENSE_RANK gives equal marks the same
        /// rank and leaves no gaps, so marks 90, 90, 85 rank as 1, 1, 2. The results are bound to
        /// ExamWiseRankingReportViewer. Errors are caught and logged here, so the caller does not
        /// see them.
        /// </summary>
        private void ShowAllDetailReport4()
        {
            try
            {
                DbConnecton();
                string query;

                // The specific user id with OrgId 0 sees every organization's rows. Any other
                // combination uses the query that restricts all three tables to @OrgId.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // The inner query maps null or empty Total_Marks to 0 and casts the rest to
                    // REAL, so ranking is numeric. As text, "9" would sort above "85". The outer
                    // rank partitions by the exam's name text, so exams with the same name share
                    // one ranking. DISTINCT is evaluated after the window function, but duplicate
                    // rows carry equal marks and so do not shift any dense rank.
                    query = @"SELECT DISTINCT Name,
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
                                                    ) AS Subquery
                                                    ORDER BY Rank";
                }
                else
                {
                    // This matches the query above plus three @OrgId conditions. The DeleteStatus
                    // tests in WHERE also drop rows whose LEFT JOINs found no institute, candidate
                    // or exam.
                    query = @"SELECT DISTINCT Name,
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
                                                            AND IM.OrganizationId=@OrgId
                                                            AND OSA.OrganizationId=@OrgId
                                                            AND CM.OrganizationId=@OrgId
                                                    ) AS Subquery
                                                    ORDER BY Rank";
                }



                var cmd = _dbManager.CreateCommand(query, connection);
                // @OrgId is added in both branches, even though the unrestricted query does not
                // reference it.
                AddParameter(cmd, "@OrgId", OrgId);
                var dataAdapter = _dbManager.CreateDataAdapter(cmd);
                DataSet datasetExamWiseRanking = new DataSet();
                dataAdapter.Fill(datasetExamWiseRanking, "ExamWiseRanking_DataTable");


                // With no rows, the method returns before any report document is created, and the
                // viewer keeps its previous content.
                if (datasetExamWiseRanking.Tables["ExamWiseRanking_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No result found for the specified Exam.");
                    return;
                }

                // A new document is kept in reportDocuments, set to portrait, and only then
                // assigned to the viewer. Making the viewer visible is what triggers the activity
                // log at 382.
                var reportExamWiseRanking = new ExamWiseRankingReport();
                reportExamWiseRanking.SetDataSource(datasetExamWiseRanking);
                reportDocuments.Add(reportExamWiseRanking);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(reportExamWiseRanking);

                ExamWiseRankingReportViewer.Visible = true;
                ExamWiseRankingReportViewer.ReportSource = reportExamWiseRanking;
            }
            catch (Exception ex)
            {
                // Failures in the connection, query or report binding are all logged here with
                // this method's name.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }


    }
}
