/*
 * Produces exam result reports by turning the user's filter choices into parameterised SQL that
 * runs on either SQLite or SQL Server. Each Show method prepares the shared connection through
 * DbConnecton, builds a base query, and appends organisation, institute and exam-date clauses as
 * needed. It then binds values through AddParameter, fills a DataSet through the _dbManager
 * adapter, and gives that DataSet to a report object shown in a viewer. The provider name in
 * _dbManager sets both the SQL dialect of the date and aggregate expressions and the way dates are
 * bound. btnShowReport3_Click reads the tab's combo boxes and date pickers to choose which Show
 * method runs, and errors there and in ShowAllDetailReport3 are logged through LogError rather
 * than thrown.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Management;
using System.Data;
using System.Reflection;

namespace CymeVan
{
    public partial class ExamReports : Form
    {
        /// <summary>
        /// Shows the result of one scanned OMR sheet, chosen in cmbBarcode2, in
        /// ExamWiseResultReportViewer, optionally narrowed by institute and exam date. Index 0 of
        /// the barcode list is the placeholder, so nothing is queried until a real entry is picked.
        /// Exceptions from the database calls are not caught here and go to the caller.
        /// </summary>
        private void ShowBarcodeWise2(DateTime? fromDate, DateTime? toDate)
        {
            if (cmbBarcode2.SelectedIndex == 0)
            {
                MessageBox.Show("Please select a Barcode");
                return;
            }

            // Must run before CreateCommand below, which is given the form's connection field.
            DbConnecton();

            // The institute filter applies only when the combo holds a value other than "0". A
            // null SelectedValue or "0" leaves inID null, and then neither the InstId clause nor
            // its parameter is added.
            string inID = (cmbInstituteName2.SelectedValue != null && cmbInstituteName2.SelectedValue.ToString() != "0") ? cmbInstituteName2.SelectedValue.ToString() : null;

            // Base query with database-specific date filter
            string query = @"SELECT DISTINCT OSA.Exam,EM.Exam_Date,OSA.RollNo,IM.Name,OSA.Scan_OMR_Sheet_Barcode as FullName,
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
                                            LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                            WHERE OSA.DeleteStatus = 0
                                            AND IM.DeleteStatus = 0
                                            AND EM.DeleteStatus=0
                                            AND OSA.Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode";

            // The user id "Obvitra", or an OrgId of 0, sees every organisation. Every other user
            // is limited to rows of their own organisation.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                // Each appended clause starts with a space and AND, so it chains onto the base
                // WHERE. The base WHERE tests IM.DeleteStatus and EM.DeleteStatus, so a sheet with
                // no matching institute or exam compares NULL there and is dropped. Total_Marks is
                // held as text, and a NULL or empty value becomes 0, so the report always gets a
                // number.
                query += " AND OSA.OrganizationId = @OrgId";
            }
            if (inID != null)
            {
                query += " AND OSA.InstId = @InstId";
            }

            // An empty filter means no date restriction. Only two cases add a date clause: both
            // dates (a range) or the from-date alone (one day). A to-date on its own leaves the
            // filter empty, so it does not narrow the result.
            string dateFilter = string.Empty;
            // Apply date filters if both from and to dates are provided
            if (fromDate.HasValue && toDate.HasValue)
            {
                // Exam_Date is held as dd-MM-yyyy text, so the SQLite branch rebuilds it as
                // yyyy-MM-dd from substrings. For "25-12-2024", substr 7,4 gives "2024", substr
                // 4,2 gives "12" and substr 1,2 gives "25", which yields "2024-12-25". Text in
                // that form orders the same as the dates, so BETWEEN works on the bound yyyy-MM-dd
                // strings. SQL Server instead parses the text with CONVERT style 105, which is the
                // dd-mm-yyyy format.
                dateFilter = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
            }
            // If only from date is provided, use it as a filter
            else if (fromDate.HasValue)
            {
                // With the from-date alone the test is equality, so only exams held on exactly
                // that day are kept, not every exam from that day onward.
                dateFilter = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
            }

            query += dateFilter; // Append date filter if there are any from/to dates

            // Create command for data adapter
            var command = _dbManager.CreateCommand(query, connection);

            // @OrgId is bound on every call, even when the organisation clause was not appended to
            // the query text.
            AddParameter(command, "@OrgId", OrgId);
            // The barcode comes from the combo's Text, so the displayed string is what must equal
            // Scan_OMR_Sheet_Barcode.
            AddParameter(command, "@Scan_OMR_Sheet_Barcode", cmbBarcode2.Text);
            if (inID != null) { AddParameter(command, "@InstId", inID); }
            // Only add date parameters if filtering is required
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                // SQLite compares the rebuilt date text, so the dates are bound as yyyy-MM-dd
                // strings, and the format drops any time part.
                if (fromDate.HasValue)
                {
                    string formattedFromDateSQ = fromDate.Value.ToString("yyyy-MM-dd"); // Format for SQLite
                    AddParameter(command, "@FromDate", formattedFromDateSQ);
                }
                if (toDate.HasValue)
                {
                    string formattedToDateSQ = toDate.Value.ToString("yyyy-MM-dd"); // Format for SQLite
                    AddParameter(command, "@ToDate", formattedToDateSQ);
                }
            }
            else
            {
                // For SQL Server the dates are bound as DateTime values, which the CONVERT calls
                // in the filter wrap.
                if (fromDate.HasValue)
                {
                    AddParameter(command, "@FromDate", fromDate.Value);
                }
                if (toDate.HasValue)
                {
                    AddParameter(command, "@ToDate", toDate.Value);
                }
            }

            // The table name given to Fill is the one read back for the empty check, and the whole
            // DataSet then becomes the report's data source.
            var dataAdapter = _dbManager.CreateDataAdapter(command);
            DataSet ds = new DataSet();
            dataAdapter.Fill(ds, "ExamWiseResult_DataTable");

            // An empty result shows a message and returns before any report is created, so the
            // viewer keeps whatever it showed before. The wording depends only on whether either
            // date was given.
            if (ds.Tables["ExamWiseResult_DataTable"].Rows.Count == 0)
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

            // The report is also kept in the form's reportDocuments collection, and portrait page
            // settings are set on it before the viewer receives it.
            var rpt = new ExamWiseResult();
            rpt.SetDataSource(ds);
            reportDocuments.Add(rpt);
            ReportPageDesignSettings.SetReportPageSettingsPortrait(rpt);
            // The viewer is made visible and then given this report, replacing any report it held.
            ExamWiseResultReportViewer.Visible = true;
            ExamWiseResultReportViewer.ReportSource = rpt;
        }

        /// <summary>
        /// Lists the results of every scanned sheet, across all institutes, limited by organisation
        /// and optionally by exam date, sorted by roll number. Unlike the barcode report, it takes
        /// RollNo and FullName from Candidate_Master. Its WHERE test on CM.DeleteStatus keeps only
        /// sheets whose roll number, institute and organisation match a live candidate. With no
        /// dates and an unrestricted user, every live sheet is returned. Exceptions are not caught
        /// here.
        /// </summary>
        private void ShowDateWise2(DateTime? fromDate, DateTime? toDate)
        {
            DbConnecton();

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

            // Follows the same organisation rule as the barcode report: the privileged user id, or
            // an OrgId of 0, skips this clause and sees every organisation.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                query += " AND OSA.OrganizationId = @OrgId";
            }

            // With neither date set, the filter stays empty and the report covers every exam date.
            // As in the barcode report, a to-date alone adds no clause.
            string dateFilter = string.Empty;

            // Apply date filters if both from and to dates are provided
            if (fromDate.HasValue && toDate.HasValue)
            {
                // Uses the same dd-MM-yyyy to yyyy-MM-dd rebuild as ShowBarcodeWise2. The
                // lower-case em in the SQLite text still matches the EM alias, because SQLite
                // identifiers are not case-sensitive.
                dateFilter = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
            }
            // If only from date is provided, use it as a filter
            else if (fromDate.HasValue)
            {
                dateFilter = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
            }

            // The date filter has to be appended before ORDER BY, because ORDER BY must close the
            // statement.
            query += dateFilter; // Append date filter if there are any from/to dates

            // Order By RollNO
            query += $" ORDER BY CM.RollNo";

            // Create command for data adapter
            var command = _dbManager.CreateCommand(query, connection);

            // Bound on every call, as in the barcode report, whether or not the organisation
            // clause is present.
            AddParameter(command, "@OrgId", OrgId);

            // Only add date parameters if filtering is required
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                // Dates are bound as yyyy-MM-dd strings here so they compare with the rebuilt
                // Exam_Date text.
                if (fromDate.HasValue)
                {
                    string formattedFromDateSQ = fromDate.Value.ToString("yyyy-MM-dd"); // Format for SQLite
                    AddParameter(command, "@FromDate", formattedFromDateSQ);
                }
                if (toDate.HasValue)
                {
                    string formattedToDateSQ = toDate.Value.ToString("yyyy-MM-dd"); // Format for SQLite
                    AddParameter(command, "@ToDate", formattedToDateSQ);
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

            // Fills the same table name the ExamWiseResult report is given in the barcode method.
            var dataAdapter = _dbManager.CreateDataAdapter(command);
            DataSet ds = new DataSet();
            dataAdapter.Fill(ds, "ExamWiseResult_DataTable");

            // The message is the same whether or not dates were given, and returning here leaves
            // the viewer as it was.
            if (ds.Tables["ExamWiseResult_DataTable"].Rows.Count == 0)
            {
                MessageBox.Show("No result found for the selected Exam Date Wise.");
                return;
            }

            // Uses the same ExamWiseResult report and viewer as the barcode report, so running
            // either one replaces what the other showed.
            var rpt = new ExamWiseResult();
            rpt.SetDataSource(ds);
            reportDocuments.Add(rpt);
            ReportPageDesignSettings.SetReportPageSettingsPortrait(rpt);
            ExamWiseResultReportViewer.Visible = true;
            ExamWiseResultReportViewer.ReportSource = rpt;
        }

        /// <summary>
        /// Handles the result-with-section tab. It checks rights, reads the optional dates,
        /// validates them, and then maps the set of chosen filters to a Show...3 method. A combo
        /// counts as unset when its value is "--Select--" or "0". Paper series and barcode count as
        /// unset at index 0 or with the text "--Select--". The if-else chain picks at most one
        /// report, and the three separate ifs after it can run as well.
        /// </summary>
        private void btnShowReport3_Click(object sender, EventArgs e)
        {
            // This call sits outside the try, so an exception from the rights check is not caught
            // by the handler's catch.
            CheckAppliedRights();
            try
            {
                // Filter by date.
                DateTime? fromDate = dtpFromExam3.Checked ? (DateTime?)dtpFromExam3.Value.Date : null;
                // An unchecked picker gives null. A checked picker gives its date with the time
                // cleared, so both dates compare by whole days.
                DateTime? toDate = dtpToExam3.Checked ? (DateTime?)dtpToExam3.Value.Date : null;

                // If DateFilterValidation rejects the pair, the handler stops here and no report
                // is built.
                if (!DateFilterValidation(fromDate, toDate))
                {
                    return;
                }

                // When nothing is chosen, dates included, the full report of every scanned sheet
                // is shown. This is the only path to ShowAllDetailReport3, which takes no dates.
                if ((cmbInstituteName3.SelectedValue.ToString() == "--Select--" || cmbInstituteName3.SelectedValue.ToString() == "0") && (cmbExam3.SelectedValue.ToString() == "--Select--"
                    || cmbExam3.SelectedValue.ToString() == "0") && (CmbStudName3.SelectedValue.ToString() == "--Select--"
                    || CmbStudName3.SelectedValue.ToString() == "0") && (cmbBatchid3.SelectedValue.ToString() == "--Select--"
                    || cmbBatchid3.SelectedValue.ToString() == "0") && (cmbPaperSeries3.SelectedIndex == 0 || cmbPaperSeries3.Text == "--Select--") && (cmbBarcode3.SelectedIndex == 0
                    || cmbBarcode3.Text == "--Select--") && fromDate == null && toDate == null)
                {
                    ShowAllDetailReport3();
                }
                else
                {
                    // The branches are tried in order and the first match wins, so each later
                    // branch sees only the combinations the earlier ones rejected. This branch
                    // needs the institute alone, with exam, student, batch, paper series and
                    // barcode unset. Dates may be set and are passed on.
                    if (cmbInstituteName3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0" && (cmbExam3.SelectedValue.ToString() == "--Select--"
                        || cmbExam3.SelectedValue.ToString() == "0") && (CmbStudName3.SelectedValue.ToString() == "--Select--"
                        || CmbStudName3.SelectedValue.ToString() == "0") && (cmbBatchid3.SelectedValue.ToString() == "--Select--"
                        || cmbBatchid3.SelectedValue.ToString() == "0") && (cmbPaperSeries3.SelectedIndex == 0 || cmbPaperSeries3.Text == "--Select--") && (cmbBarcode3.SelectedIndex == 0
                        || cmbBarcode3.Text == "--Select--"))
                    {
                        // Show Institutewise
                        ShowInstituteWiseReport3(fromDate, toDate);
                    }
                    else if (cmbExam3.SelectedValue.ToString() != "--Select--" && cmbExam3.SelectedValue.ToString() != "0" && (CmbStudName3.SelectedValue.ToString() == "--Select--"
                        || CmbStudName3.SelectedValue.ToString() == "0") && (cmbBatchid3.SelectedValue.ToString() == "--Select--"
                        || cmbBatchid3.SelectedValue.ToString() == "0") && (cmbPaperSeries3.SelectedIndex == 0 || cmbPaperSeries3.Text == "--Select--") && (cmbBarcode3.SelectedIndex == 0
                        || cmbBarcode3.Text == "--Select--"))
                    {
                        // Show Examwise
                        ShowExamWiseReport3(fromDate, toDate);
                    }
                    else if (CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedValue.ToString() != "0" && (cmbInstituteName3.SelectedValue.ToString() == "--Select--"
                        || cmbInstituteName3.SelectedValue.ToString() == "0") && (cmbExam3.SelectedValue.ToString() == "--Select--"
                        || cmbExam3.SelectedValue.ToString() == "0"))
                    {
                        // Show Studentname without Institute And Exam
                        ShowStudentWiseReport3(fromDate, toDate);
                    }
                    else if (CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedValue.ToString() != "0" && cmbExam3.SelectedValue.ToString() != "--Select--"
                        && cmbExam3.SelectedValue.ToString() != "0" && (cmbInstituteName3.SelectedValue.ToString() == "--Select--" || cmbInstituteName3.SelectedValue.ToString() == "0"))
                    {
                        // Show Institutewise Studentwise Report
                        ShowStudentWiseReport3(fromDate, toDate);
                    }
                    else if (CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedValue.ToString() != "0" && cmbExam3.SelectedValue.ToString() != "--Select--"
                        && cmbExam3.SelectedValue.ToString() != "0" && cmbInstituteName3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0")
                    {
                        // Show Instiittewise Examwise Studentwise Report 
                        ShowStudentWiseReport3(fromDate, toDate);
                    }
                    else if (cmbInstituteName3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0"
                        && CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedValue.ToString() != "0" && CmbStudName3.SelectedIndex != 0)
                    {
                        //Show Institute and Candidatewise Examwise Report
                        if (CmbStudName3.SelectedValue.ToString() != "--Select--" && CmbStudName3.SelectedValue.ToString() != "0")
                        {
                            // Reached when institute and student are set but exam is not, because
                            // every combination with both exam and student set was taken by the
                            // branches above. The inner test repeats the outer one.
                            ShowStudentWiseReport3(fromDate, toDate);
                        }
                    }
                    else if (cmbBatchid3.Items.Count >= 0 && (cmbInstituteName3.SelectedValue.ToString() == "--Select--" || cmbInstituteName3.SelectedValue.ToString() == "0"))
                    {
                        //Show BatchId Examwise Report without Institute
                        if (cmbBatchid3.SelectedValue.ToString() != "--Select--" && cmbBatchid3.SelectedValue.ToString() != "0")
                        {
                            // Items.Count is never negative, so this branch is taken whenever no
                            // institute is picked and no earlier branch matched. A report follows
                            // only if a batch is selected; otherwise the chain shows nothing.
                            // Example: with exam and paper series set and all else unset, the exam
                            // branch fails because a paper series is set. This branch then
                            // matches, the batch test fails, and the paper series report below is
                            // the one shown.
                            ShowBatchIdWiseReport3(fromDate, toDate);
                        }
                    }
                    else if (cmbBatchid3.SelectedValue.ToString() != "--Select--" && cmbInstituteName3.SelectedValue.ToString() != "0")
                    {
                        // Show Institute and BatchIdWise Report
                        if (cmbBatchid3.SelectedValue.ToString() != "--Select--" && cmbBatchid3.SelectedValue.ToString() != "0")
                        {
                            // Entered when the batch value is not "--Select--" and the institute
                            // value is not "0". A batch value of "0" still enters here but
                            // produces no report.
                            ShowBatchIdWiseReport3(fromDate, toDate);
                        }
                    }

                    // Show Exam Date Wise
                    if ((cmbInstituteName3.SelectedValue.ToString() == "--Select--" || cmbInstituteName3.SelectedValue.ToString() == "0") && (cmbExam3.SelectedValue.ToString() == "--Select--" || cmbExam3.SelectedValue.ToString() == "0")
                        && (CmbStudName3.SelectedValue.ToString() == "--Select--" || CmbStudName3.SelectedValue.ToString() == "0") && (cmbBatchid3.SelectedValue.ToString() == "--Select--" || cmbBatchid3.SelectedValue.ToString() == "0")
                        && (cmbPaperSeries3.SelectedIndex == 0 || cmbPaperSeries3.Text == "--Select--") && (cmbBarcode3.SelectedIndex == 0 || cmbBarcode3.Text == "--Select--") && (fromDate != null || toDate != null))
                    {
                        // Runs only when every combo is unset and at least one date is given. In
                        // that case the chain above ended in the batch branch without a report, so
                        // this is the report that appears.
                        ShowDateWise3(fromDate, toDate);
                    }
                    // Show PaperSeries Wise
                    if (cmbPaperSeries3.SelectedIndex != 0 && cmbPaperSeries3.Text != "--Select--")
                    {
                        // Independent of the chain above, so with a paper series chosen, this
                        // report runs after any report the chain already produced.
                        ShowPaperSeriesWise3(fromDate, toDate);
                    }
                    // Show Barcode Wise
                    if (cmbBarcode3.SelectedIndex != 0 && cmbBarcode3.Text != "--Select--")
                    {
                        // Also independent, so with both a paper series and a barcode chosen, both
                        // reports run and the barcode one runs last.
                        ShowBarcodeWise3(fromDate, toDate);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try, such as one from a combo whose SelectedValue is null,
                // ends the selection. It is then logged with the method name, the form name and
                // the value from GetCurrentLineNumber instead of being shown.
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, lineNumber);
            }
            // The activity is logged only when the section report viewer is visible, and this
            // check also runs after a caught exception.
            if (ExamWiseResultWithSectionReportViewer.Visible)
            {
                _activityLogger.LogActivity("View Result With Section Reports", "Exams - Result With Section Report", LogUserId);
            }
        }
        /// <summary>
        /// Shows every scanned sheet of the organisation in ExamWiseResultWithSectionReportViewer,
        /// together with the names of the sections defined for its exam and institute. The two
        /// query texts differ only in the aggregate used for section names and a trailing space.
        /// Both end inside the WHERE clause, so the organisation filter and ORDER BY can be
        /// appended. Errors are caught and logged here, so the caller does not see them.
        /// </summary>
        private void ShowAllDetailReport3()
        {
            try
            {
                DbConnecton();

                string query;
                // The provider decides the aggregate: SQLite uses GROUP_CONCAT and SQL Server uses
                // STRING_AGG, and both join section names with ", ".
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // The Name1 CTE gives one row per roll number, exam and institute, with its
                    // section names joined. For sections Physics and Chemistry it yields "Physics,
                    // Chemistry", though the query sets no order for them. Its WHERE on
                    // SM.DeleteStatus drops sheets with no live section, so those sheets get a
                    // NULL Name1 from the outer LEFT JOIN. The CTE itself has no organisation
                    // filter.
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
                    // Same text as the SQLite query, with STRING_AGG in place of GROUP_CONCAT.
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

                // Applies the same organisation rule as the other report methods.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }
                // Appended after the organisation clause, because ORDER BY must close the
                // statement.
                query += " ORDER BY CM.RollNo";

                // Command and data adapter setup using provider-agnostic methods
                var command = _dbManager.CreateCommand(query, connection);

                // Bound on every call, even when the organisation clause is absent.
                AddParameter(command, "@OrgId", OrgId);

                var dataAdapter = _dbManager.CreateDataAdapter(command);
                DataSet exam = new DataSet();
                // The table name given here is the one read back for the empty check below.
                dataAdapter.Fill(exam, "ExamWiseResultWithSection_DataTable");

                // An empty result shows a message and leaves the viewer unchanged.
                if (exam.Tables["ExamWiseResultWithSection_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No result found for the specified Exam.");
                    return;
                }
                // Uses the section report class with its own viewer. The click handler checks that
                // viewer's Visible flag to decide whether to log the activity.
                ExamWiseResultWithSectionReport rpt = new ExamWiseResultWithSectionReport();
                rpt.SetDataSource(exam);
                reportDocuments.Add(rpt);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(rpt);

                // The viewer is made visible first, and then it receives the report, replacing any
                // report it held.
                ExamWiseResultWithSectionReportViewer.Visible = true;
                // Assign the report source to the CrystalReportViewer control
                ExamWiseResultWithSectionReportViewer.ReportSource = rpt;
            }
            catch (Exception ex)
            {
                // Logs and swallows the error, so the click handler still goes on to its activity
                // check afterwards.
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, lineNumber);
            }
        }
    }
}
