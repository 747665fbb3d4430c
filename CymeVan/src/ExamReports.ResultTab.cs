/*
 * Builds exam result reports on this form from OMR scan records joined to institute, candidate and
 * exam rows. The button handler reads the two date pickers and the filter combo boxes, then calls
 * one or more report methods based on which filters hold a real choice. Each report method opens
 * the connection, appends optional organisation and exam-date conditions to its SQL, binds
 * parameters in the form the active provider expects, fills a DataSet and binds a report to a
 * viewer. Every report object created is added to reportDocuments. Errors in the handler and the
 * two methods with a try block go to LogError.
 */
using CymeVan;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ExamReports : Form
    {
        /// <summary>
        /// Lists per-candidate answer detail (right, wrong and multi-attempt answer arrays, marks,
        /// answer key) for exams matching the date filter, in one of two landscape layouts chosen
        /// by chkonereport. There is no try block here, so any database or report exception goes to
        /// the caller.
        /// </summary>
        private void ShowDateWise(DateTime? fromDate, DateTime? toDate)
        {
            // Runs before the command is built, because CreateCommand below is handed the
            // connection field.
            DbConnecton();

            // The CASE expressions turn a NULL or empty mark into 0 so the report always gets a
            // number. REPLACE strips every space from the answer arrays, so "1, 2, 3" becomes
            // "1,2,3". The DeleteStatus tests sit on the left-joined tables, so a scan with no
            // matching institute, candidate or exam row has NULL there and is dropped; in effect
            // the joins behave as inner joins.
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
            // For the "Obvitra" login, or when OrgId is 0, rows from every organisation are
            // returned.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                // Only the condition is conditional. @OrgId is bound further down in every case,
                // and when the condition is skipped the parameter is simply not referenced.
                query += " AND OSA.OrganizationId = @OrgId";
            }
            // Stays empty when no start date is given. A toDate on its own adds no date condition,
            // even though @ToDate is still bound below.
            string dateCondition = string.Empty;

            if (fromDate.HasValue && toDate.HasValue)
            {
                // On SQLite, Exam_Date is read as text in DD-MM-YYYY order: substr 7,4 gives the
                // year, 4,2 the month and 1,2 the day. These are rejoined as YYYY-MM-DD so that a
                // plain text BETWEEN compares correctly against parameters in the same format. On
                // other providers, CONVERT style 105 parses the same day-month-year layout into a
                // DATETIME.
                dateCondition = _dbManager.providerName == "System.Data.SQLite"
                   ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                   : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
            }
            else if (fromDate.HasValue)
            {
                // With only a start date, the filter matches exams on that exact day rather than
                // an open-ended range.
                dateCondition = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
            }
            // The date condition has to be appended before ORDER BY, since ORDER BY must end the
            // statement.
            query += dateCondition;
            // Orders by OSA.RollNo so each candidate's rows appear in roll-number order in the
            // report.
            query += " ORDER BY OSA.RollNo";

            DbCommand cmd = _dbManager.CreateCommand(query, connection);
            // Bound even when the query has no @OrgId condition, which is the case for "Obvitra"
            // or OrgId 0.
            AddParameter(cmd, "@OrgId", OrgId);

            // The parameter type follows the provider. SQLite gets yyyy-MM-dd strings to match the
            // rebuilt text date, while other providers get DateTime values, which the CONVERT
            // calls in the query then handle.
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                if (fromDate.HasValue)
                {
                    // Must match the YYYY-MM-DD shape built from Exam_Date, or the text comparison
                    // would misorder dates.
                    string formattedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@FromDate", formattedFromDate);
                }
                if (toDate.HasValue)
                {
                    string formattedToDate = toDate.Value.ToString("yyyy-MM-dd");
                    AddParameter(cmd, "@ToDate", formattedToDate);
                }
            }
            else
            {
                if (fromDate.HasValue)
                {
                    // Passed as a DateTime; the query wraps it in CONVERT(DATETIME, ..., 105).
                    AddParameter(cmd, "@FromDate", fromDate.Value);
                }
                if (toDate.HasValue)
                {
                    AddParameter(cmd, "@ToDate", toDate.Value);
                }
            }

            DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);

            DataSet ds = new DataSet();

            // Fill creates the table under this name, and the row-count check below reads it back
            // by the same name.
            adapter.Fill(ds, "ExamWiseResultDetails_DataTable");

            // With no rows, only a message is shown; the viewer's visibility and report source are
            // left as they were.
            if (ds.Tables["ExamWiseResultDetails_DataTable"].Rows.Count == 0)
            {
                MessageBox.Show("No result found for the selected Date Wise.");
            }
            else
            {
                // Both branches bind the same DataSet with the same landscape settings to the same
                // viewer. The checkbox only picks between the two report classes.
                if (chkonereport.Checked)
                {
                    ExamWiseResultDetailsReport1 rpt = new ExamWiseResultDetailsReport1();
                    rpt.SetDataSource(ds);
                    // Each report object is kept in reportDocuments; nothing here releases the
                    // report previously bound to the viewer.
                    reportDocuments.Add(rpt);
                    // Page settings are applied after the data source is set and before the report
                    // is handed to the viewer.
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(rpt);
                    this.ExamWiseResultDetailsReportViewer.Visible = true;
                    this.ExamWiseResultDetailsReportViewer.ReportSource = rpt;
                }
                else
                {
                    ExamWiseResultDetailsReport rpt = new ExamWiseResultDetailsReport();
                    rpt.SetDataSource(ds);
                    reportDocuments.Add(rpt);
                    ReportPageDesignSettings.SetReportPageSettingsLandscape(rpt);
                    this.ExamWiseResultDetailsReportViewer.Visible = true;
                    this.ExamWiseResultDetailsReportViewer.ReportSource = rpt;
                }
            }
        }

        /// <summary>
        /// Turns the filter controls into report calls. A combo counts as unselected when its
        /// SelectedValue text is "--Select--" or "0"; paper series and barcode are judged by
        /// SelectedIndex 0 or the "--Select--" text instead. CheckAppliedRights runs outside the
        /// try block.
        /// </summary>
        private void btnShowReport2_Click(object sender, EventArgs e)
        {
            CheckAppliedRights();
            try
            {
                // A date counts only when its picker is checked; .Date drops the time part so
                // whole days are compared.
                DateTime? fromDate = dtpFromExam2.Checked ? (DateTime?)dtpFromExam2.Value.Date : null;
                DateTime? toDate = dtpToExam2.Checked ? (DateTime?)dtpToExam2.Value.Date : null;

                // Validate that FromDate is not greater than ToDate
                if (!DateFilterValidation(fromDate, toDate))
                {
                    // This return leaves the method completely, so the activity log call at the
                    // end is skipped for a rejected date range.
                    return;
                }

                // A null SelectedValue on any of these combos makes ToString throw, and that
                // exception lands in the catch block below.
                if ((cmbInstituteName2.SelectedValue.ToString() == "--Select--" || cmbInstituteName2.SelectedValue.ToString() == "0") &&
                    (cmbExam2.SelectedValue.ToString() == "--Select--" || cmbExam2.SelectedValue.ToString() == "0") &&
                    (cmbRollNo2.SelectedValue.ToString() == "--Select--" || cmbRollNo2.SelectedValue.ToString() == "0") &&
                    (CmbStudName2.SelectedValue.ToString() == "--Select--" || CmbStudName2.SelectedValue.ToString() == "0") &&
                    (cmbBatchid2.SelectedValue.ToString() == "--Select--" || cmbBatchid2.SelectedValue.ToString() == "0") &&
                    (cmbPaperSeries2.SelectedIndex == 0 || cmbPaperSeries2.Text == "--Select--") &&
                    (cmbBarcode2.SelectedValue.ToString() == "--Select--" || cmbBarcode2.SelectedValue.ToString() == "0") &&
                    fromDate == null && toDate == null)
                {
                    // With no filter and no date chosen, the unfiltered list of all results is
                    // shown.
                    ShowAllDetailReport2();
                }
                else
                {
                    // In the else-if chain that starts here, only the first matching branch runs.
                    // The paper-series, barcode and date-only checks after the chain run
                    // independently, so a single click can produce more than one report.
                    if (cmbInstituteName2.SelectedValue.ToString() != "--Select--" &&
                        cmbInstituteName2.SelectedValue.ToString() != "0" &&
                        (cmbExam2.SelectedValue.ToString() == "--Select--" || cmbExam2.SelectedValue.ToString() == "0") &&
                        (cmbRollNo2.SelectedValue.ToString() == "--Select--" || cmbRollNo2.SelectedValue.ToString() == "0") &&
                        (CmbStudName2.SelectedValue.ToString() == "--Select--" || CmbStudName2.SelectedValue.ToString() == "0") &&
                        (cmbBatchid2.SelectedValue.ToString() == "--Select--" || cmbBatchid2.SelectedValue.ToString() == "0") &&
                        (cmbPaperSeries2.SelectedIndex == 0 || cmbPaperSeries2.Text == "--Select--") &&
                        (cmbBarcode2.SelectedValue.ToString() == "--Select--" || cmbBarcode2.SelectedValue.ToString() == "0"))
                    {
                        // Institute chosen and every other combo filter empty. Any dates are
                        // passed through as well.
                        ShowInstituteWiseReport2(fromDate, toDate);
                    }
                    else if (cmbExam2.SelectedValue.ToString() != "--Select--" &&
                             cmbExam2.SelectedValue.ToString() != "0" &&
                             (cmbRollNo2.SelectedValue.ToString() == "--Select--" || cmbRollNo2.SelectedValue.ToString() == "0") &&
                             (CmbStudName2.SelectedValue.ToString() == "--Select--" || CmbStudName2.SelectedValue.ToString() == "0") &&
                             (cmbBatchid2.SelectedValue.ToString() == "--Select--" || cmbBatchid2.SelectedValue.ToString() == "0") &&
                             (cmbPaperSeries2.SelectedIndex == 0 || cmbPaperSeries2.Text == "--Select--") &&
                             (cmbBarcode2.SelectedValue.ToString() == "--Select--" || cmbBarcode2.SelectedValue.ToString() == "0"))
                    {
                        // Exam chosen with roll number, name, batch, paper series and barcode all
                        // empty. The institute may be set or empty.
                        ShowExamWiseReport2(fromDate, toDate);
                    }
                    else if (cmbRollNo2.Items.Count >= 0 &&
                             CmbStudName2.Items.Count == 2 &&
                             (cmbInstituteName2.SelectedValue.ToString() == "--Select--" || cmbInstituteName2.SelectedValue.ToString() == "0") &&
                             (cmbExam2.SelectedValue.ToString() == "--Select--" || cmbExam2.SelectedValue.ToString() == "0"))
                    {
                        // When this branch is entered but no roll number is chosen, the chain
                        // still ends here. Later branches, such as the batch ones, are not tried.
                        if (cmbRollNo2.SelectedValue.ToString() != "--Select--" && cmbRollNo2.SelectedValue.ToString() != "0")
                        {
                            ShowRollNoWiseReport2(fromDate, toDate);
                        }
                    }
                    else if (CmbStudName2.Items.Count >= 0 &&
                             cmbRollNo2.Items.Count == 2 &&
                             (cmbInstituteName2.SelectedValue.ToString() == "--Select--" || cmbInstituteName2.SelectedValue.ToString() == "0") &&
                             (cmbExam2.SelectedValue.ToString() == "--Select--" || cmbExam2.SelectedValue.ToString() == "0"))
                    {
                        if (CmbStudName2.SelectedValue.ToString() != "--Select--" && CmbStudName2.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport2(fromDate, toDate);
                        }
                    }
                    else if (cmbInstituteName2.SelectedValue.ToString() != "--Select--" &&
                             cmbInstituteName2.SelectedValue.ToString() != "0" &&
                             cmbRollNo2.Items.Count >= 0 &&
                             CmbStudName2.Items.Count == 2 &&
                             cmbRollNo2.SelectedValue.ToString() != "--Select--" &&
                             cmbRollNo2.SelectedIndex != 0 &&
                             (cmbExam2.SelectedValue.ToString() == "--Select--" || cmbExam2.SelectedValue.ToString() == "0"))
                    {
                        if (cmbRollNo2.SelectedValue.ToString() != "--Select--" && cmbRollNo2.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport2(fromDate, toDate);
                        }
                    }
                    else if (cmbInstituteName2.SelectedValue.ToString() != "--Select--" &&
                             cmbInstituteName2.SelectedValue.ToString() != "0" &&
                             CmbStudName2.Items.Count >= 0 &&
                             cmbRollNo2.Items.Count == 2 &&
                             CmbStudName2.SelectedValue.ToString() != "--Select--" &&
                             CmbStudName2.SelectedIndex != 0 &&
                             (cmbExam2.SelectedValue.ToString() == "--Select--" || cmbExam2.SelectedValue.ToString() == "0"))
                    {
                        if (CmbStudName2.SelectedValue.ToString() != "--Select--" && CmbStudName2.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport2(fromDate, toDate);
                        }
                    }
                    else if ((cmbInstituteName2.SelectedValue.ToString() == "--Select--" ||
                             cmbInstituteName2.SelectedValue.ToString() == "0") &&
                             cmbRollNo2.Items.Count >= 0 &&
                             CmbStudName2.Items.Count == 2 &&
                             cmbRollNo2.SelectedValue.ToString() != "--Select--" &&
                             cmbRollNo2.SelectedIndex != 0 &&
                             (cmbExam2.SelectedValue.ToString() != "--Select--" && cmbExam2.SelectedValue.ToString() != "0"))
                    {
                        if (cmbRollNo2.SelectedValue.ToString() != "--Select--" && cmbRollNo2.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport2(fromDate, toDate);
                        }
                    }
                    else if ((cmbInstituteName2.SelectedValue.ToString() == "--Select--" ||
                             cmbInstituteName2.SelectedValue.ToString() == "0") &&
                             CmbStudName2.Items.Count >= 0 &&
                             cmbRollNo2.Items.Count == 2 &&
                             CmbStudName2.SelectedValue.ToString() != "--Select--" &&
                             CmbStudName2.SelectedIndex != 0 &&
                             (cmbExam2.SelectedValue.ToString() != "--Select--" && cmbExam2.SelectedValue.ToString() != "0"))
                    {
                        if (CmbStudName2.SelectedValue.ToString() != "--Select--" && CmbStudName2.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport2(fromDate, toDate);
                        }
                    }
                    else if (cmbInstituteName2.SelectedValue.ToString() != "--Select--" &&
                             cmbInstituteName2.SelectedValue.ToString() != "0" &&
                             cmbRollNo2.Items.Count >= 0 &&
                             CmbStudName2.Items.Count == 2 &&
                             cmbRollNo2.SelectedValue.ToString() != "--Select--" &&
                             cmbRollNo2.SelectedIndex != 0 &&
                             (cmbExam2.SelectedValue.ToString() != "--Select--" && cmbExam2.SelectedValue.ToString() != "0"))
                    {
                        if (cmbRollNo2.SelectedValue.ToString() != "--Select--" && cmbRollNo2.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport2(fromDate, toDate);
                        }
                    }
                    else if (cmbInstituteName2.SelectedValue.ToString() != "--Select--" &&
                             cmbInstituteName2.SelectedValue.ToString() != "0" &&
                             CmbStudName2.Items.Count >= 0 &&
                             cmbRollNo2.Items.Count == 2 &&
                             CmbStudName2.SelectedValue.ToString() != "--Select--" &&
                             CmbStudName2.SelectedIndex != 0 &&
                             (cmbExam2.SelectedValue.ToString() != "--Select--" && cmbExam2.SelectedValue.ToString() != "0"))
                    {
                        if (CmbStudName2.SelectedValue.ToString() != "--Select--" && CmbStudName2.SelectedValue.ToString() != "0")
                        {
                            ShowStudentWiseReport2(fromDate, toDate);
                        }
                    }
                    else if (cmbBatchid2.Items.Count >= 0 &&
                             (cmbInstituteName2.SelectedValue.ToString() == "--Select--" || cmbInstituteName2.SelectedValue.ToString() == "0"))
                    {
                        if (cmbBatchid2.SelectedValue.ToString() != "--Select--" && cmbBatchid2.SelectedValue.ToString() != "0")
                        {
                            ShowBatchIdWiseReport2(fromDate, toDate);
                        }
                    }
                    else if (cmbBatchid2.SelectedValue.ToString() != "--Select--" &&
                             cmbInstituteName2.SelectedValue.ToString() != "0")
                    {
                        if (cmbBatchid2.SelectedValue.ToString() != "--Select--" && cmbBatchid2.SelectedValue.ToString() != "0")
                        {
                            ShowBatchIdWiseReport2(fromDate, toDate);
                        }
                    }

                    // Dates only, with every combo empty. For this state none of the chain's
                    // branches above makes a report call, so only the date-wise report is shown.
                    if (((cmbInstituteName2.SelectedValue.ToString() == "--Select--" || cmbInstituteName2.SelectedValue.ToString() == "0") &&
                        (cmbExam2.SelectedValue.ToString() == "--Select--" || cmbExam2.SelectedValue.ToString() == "0") &&
                        (cmbRollNo2.SelectedValue.ToString() == "--Select--" || cmbRollNo2.SelectedValue.ToString() == "0") &&
                        (CmbStudName2.SelectedValue.ToString() == "--Select--" || CmbStudName2.SelectedValue.ToString() == "0") &&
                        (cmbBatchid2.SelectedValue.ToString() == "--Select--" || cmbBatchid2.SelectedValue.ToString() == "0") &&
                        (cmbPaperSeries2.SelectedIndex == 0 || cmbPaperSeries2.Text == "--Select--") &&
                        (cmbBarcode2.SelectedValue.ToString() == "--Select--" || cmbBarcode2.SelectedValue.ToString() == "0") &&
                        (fromDate != null || toDate != null)))
                    {
                        ShowDateWise2(fromDate, toDate);
                    }
                    // Runs in addition to whatever the chain produced whenever a paper series is
                    // chosen.
                    if (cmbPaperSeries2.SelectedIndex != 0 && cmbPaperSeries2.Text != "--Select--")
                    {
                        ShowPaperSeriesWise2(fromDate, toDate);
                    }
                    // The barcode test uses SelectedIndex and Text here, whereas the chain used
                    // SelectedValue for it.
                    if (cmbBarcode2.SelectedIndex != 0 && cmbBarcode2.Text != "--Select--")
                    {
                        ShowBarcodeWise2(fromDate, toDate);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reflection yields this handler's name, and it is logged together with the
                // message, FormName and the value from GetCurrentLineNumber.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
            // This sits outside the try block, so it also runs after a caught error. Nothing in
            // this handler sets Visible back to false, so a viewer left visible by an earlier
            // click also triggers the log entry.
            if (ExamWiseResultReportViewer.Visible)
            {
                _activityLogger.LogActivity("View Exam Wise Result Reports", "Exams - Exam Wise Result", LogUserId);
            }
        }

        /// <summary>
        /// Shows every non-deleted result with no institute, exam or date filter, in the portrait
        /// ExamWiseResult layout. It runs only when the handler finds every filter empty.
        /// </summary>
        private void ShowAllDetailReport2()
        {
            try
            {
                // Inside the try block, so connection failures are logged rather than thrown to
                // the handler.
                DbConnecton();

                // Query conditionally includes the OrganizationId filter
                string query = @"SELECT DISTINCT OSA.Exam,EM.Exam_Date,CM.RollNo,IM.Name,CM.FullName,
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
                                                    END AS Exam_Master_Total_Marks
                                            FROM OMR_Scanned_Answer OSA
                                            LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId
                                                AND IM.OrganizationId = OSA.OrganizationId
                                            LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo
	                                            AND CM.InstituteId = OSA.InstId
	                                            AND CM.OrganizationId = OSA.OrganizationId
											LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                            WHERE OSA.DeleteStatus = 0
                                            AND IM.DeleteStatus = 0
                                            AND CM.DeleteStatus = 0
											AND EM.DeleteStatus=0";

                // Same organisation rule as the other reports: no filter for "Obvitra" or when
                // OrgId is 0.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // Same rule as in the other reports; @OrgId is still bound below even when
                    // this condition is absent.
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // CM.RollNo equals OSA.RollNo for every kept row because of the join condition, so
                // ordering by either gives the same result.
                query += " ORDER BY CM.RollNo";

                // Use the generic DbCommand
                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                // Add parameters
                AddParameter(cmd, "@OrgId", OrgId);

                // Use the generic DbDataAdapter
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);

                // Fill the dataset
                DataSet ds = new DataSet();
                // The table name must match the one read by the row-count check and used for the
                // report's data source.
                adapter.Fill(ds, "ExamWiseResult_DataTable");

                if (ds.Tables["ExamWiseResult_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No result found for the specified Exam.");
                    // Returning here leaves the viewer as it was, so a report shown earlier stays
                    // on screen.
                    return;
                }

                // Populate the CrystalReportViewer
                ExamWiseResult rpt = new ExamWiseResult();
                rpt.SetDataSource(ds);
                reportDocuments.Add(rpt);
                // Uses portrait settings, unlike the landscape detail report in ShowDateWise.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(rpt);
                this.ExamWiseResultReportViewer.Visible = true;
                // The same viewer is shared by the institute-wise report below and is checked by
                // the handler's activity logging.
                this.ExamWiseResultReportViewer.ReportSource = rpt;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Lists results for one institute, with the same optional exam-date rule as the date-wise
        /// detail report, in the portrait ExamWiseResult layout.
        /// </summary>
        private void ShowInstituteWiseReport2(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // The check runs before DbConnecton, so a missing selection never opens the
                // connection.
                if (cmbInstituteName2.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Insttitute Name.");
                    return;
                }
                DbConnecton();

                int instId;
                try
                {
                    // Only InvalidCastException is turned into a message here. Other conversion
                    // failures, such as FormatException from a non-numeric value, fall through to
                    // the outer catch and are logged without a message box.
                    instId = Convert.ToInt32(cmbInstituteName2.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Institute ID is not valid.");
                    return;
                }

                // Query conditionally includes the OrganizationId filter
                string query = @"SELECT DISTINCT OSA.Exam,EM.Exam_Date,CM.RollNo,IM.Name,CM.FullName,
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
                                                    END AS Exam_Master_Total_Marks
                                            FROM OMR_Scanned_Answer OSA
                                            LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId
                                                AND IM.OrganizationId = OSA.OrganizationId
                                            LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo
	                                            AND CM.InstituteId = OSA.InstId
	                                            AND CM.OrganizationId = OSA.OrganizationId
                                            LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                            WHERE OSA.DeleteStatus = 0
                                            AND IM.DeleteStatus = 0
                                            AND CM.DeleteStatus = 0 AND EM.DeleteStatus=0 
                                            AND OSA.InstId = @InstId";

                // Organisation filter skipped for "Obvitra" or when OrgId is 0, as in the other
                // reports.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }
                // A toDate without a fromDate adds no condition, so only an institute filter
                // applies in that case.
                string dateCondition = string.Empty;

                if (fromDate.HasValue && toDate.HasValue)
                {
                    // Same DD-MM-YYYY text rebuild on SQLite and CONVERT style 105 elsewhere as in
                    // ShowDateWise. The alias must be em here as well, since SQLite matches
                    // identifiers without regard to case.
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
                // Appended after the organisation filter and before ORDER BY, which must stay
                // last.
                query += dateCondition;
                query += " ORDER BY CM.RollNo";

                // Use the generic DbCommand
                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                // Add parameters
                AddParameter(cmd, "@OrgId", OrgId);
                // Bound as the int produced by Convert.ToInt32 above.
                AddParameter(cmd, "@InstId", instId);

                // SQLite gets yyyy-MM-dd strings to compare against the rebuilt text date; other
                // providers get DateTime values.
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

                // Use the generic DbDataAdapter
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);

                // Fill the dataset
                DataSet ds = new DataSet();
                // Filling runs the query on the connection opened by DbConnecton above.
                adapter.Fill(ds, "ExamWiseResult_DataTable");

                // The empty-result message names the date range only when some date was supplied,
                // even though a lone toDate did not filter anything.
                if (ds.Tables["ExamWiseResult_DataTable"].Rows.Count == 0)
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

                // Populate the CrystalReportViewer
                ExamWiseResult rpt = new ExamWiseResult();
                // The data source is set before page settings are applied and before the viewer
                // receives the report, matching the order used in the other report methods.
                rpt.SetDataSource(ds);
                reportDocuments.Add(rpt);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(rpt);
                this.ExamWiseResultReportViewer.Visible = true;
                // Assigning ReportSource puts the report on screen. The report object also remains
                // in reportDocuments.
                this.ExamWiseResultReportViewer.ReportSource = rpt;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
    }
}
