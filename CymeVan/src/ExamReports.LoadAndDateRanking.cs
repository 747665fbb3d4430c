/*
 * Builds the date-filtered exam ranking report and handles the form's startup, date-picker setup
 * and report cleanup. ShowDateWise4 builds one SQL query whose date clause depends on the database
 * provider, fills a DataSet and binds it to a ranking report in the ranking viewer. Each report it
 * creates goes into the shared reportDocuments list, which tab changes and Dispose walk to close
 * and release its documents. On load the form blanks its date pickers, sets up the institute
 * selectors according to the login, then checks the license in the background and exits the
 * application if the check fails.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ExamReports : Form
    {
        /// <summary>
        /// Ranks candidates within each exam by marks, optionally limited to one exam date or a
        /// date range, and shows the result in the ranking viewer. When only toDate is given, no
        /// date clause is added, so all dates are included.
        /// </summary>
        private void ShowDateWise4(DateTime? fromDate, DateTime? toDate)
        {
            DbConnecton();
            // The inner query gathers one row per scanned answer sheet; the outer query ranks
            // them. The DeleteStatus = 0 tests on the left-joined tables also drop rows with no
            // matching institute, candidate or exam, because a NULL status never equals 0.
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
															AND EM.DeleteStatus=0";

            // The user id "Obvitra" with OrgId 0 sees every organisation; any other login is
            // limited to its own OrganizationId.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                // The predicate goes inside the subquery because it refers to the OSA alias, which
                // is not visible outside it.
                query += " AND OSA.OrganizationId = @OrgId";
            }
            // Handle date filters
            string dateFilter = string.Empty;

            // Exam_Date is compared as a day-month-year string, so each provider needs its own
            // conversion before comparing.
            if (fromDate.HasValue && toDate.HasValue)
            {
                // substr reorders the stored day-month-year text into year-month-day, e.g.
                // 05-03-2024 becomes 2024-03-05. That string then compares correctly with the
                // yyyy-MM-dd parameters by plain text order.
                dateFilter = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
            }
            else if (fromDate.HasValue)
            {
                // With only a start date, the match is on that single day rather than from that
                // day onwards.
                dateFilter = _dbManager.providerName == "System.Data.SQLite"
                    ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                    : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
            }

            query += dateFilter;
            // Closes the parenthesis opened after FROM, so every filter must be appended before
            // this line. The outer DENSE_RANK works on the numeric Total_Marks, so equal marks
            // share a rank with no gaps: marks 92, 92, 85 give ranks 1, 1, 2.
            query += ") AS Subquery ORDER BY Rank";
            DbCommand command = _dbManager.CreateCommand(query, connection);

            // @OrgId is added even when the query text has no such placeholder.
            AddParameter(command, "@OrgId", OrgId);
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                if (fromDate.HasValue)
                {
                    // This format matches the strftime output in the SQLite clause, so text
                    // comparison orders dates correctly.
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
                    // On the other provider the DateTime value is passed directly and converted by
                    // CONVERT style 105 in the query.
                    AddParameter(command, "@FromDate", fromDate.Value);
                }

                if (toDate.HasValue)
                {
                    AddParameter(command, "@ToDate", toDate.Value);
                }
            }

            DbDataAdapter dataAdapter = _dbManager.CreateDataAdapter(command);

            DataSet dataSet = new DataSet();
            // The table name is the one the ranking report reads from, so renaming it would leave
            // the report without data.
            dataAdapter.Fill(dataSet, "ExamWiseRanking_DataTable");

            // An empty result shows a message and leaves the viewer as it was.
            if (dataSet.Tables["ExamWiseRanking_DataTable"].Rows.Count == 0)
            {
                _ = MessageBox.Show("No result found for the selected Date Wise.");
            }
            else
            {
                ExamWiseRankingReport ExamWiseRankingReport = new ExamWiseRankingReport();
                ExamWiseRankingReport.SetDataSource(dataSet);
                // Tracking the report here lets a tab change or form disposal close and release it
                // later.
                reportDocuments.Add(ExamWiseRankingReport);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(ExamWiseRankingReport);
                ExamWiseRankingReportViewer.Visible = true;
                ExamWiseRankingReportViewer.ReportSource = ExamWiseRankingReport;
            }
        }

        /// <summary>
        /// Hides all four result viewers and closes and disposes every tracked report. The list
        /// itself is not cleared here.
        /// </summary>
        private void tabControl1_TabIndexChanged(object sender, EventArgs e)
        {
            ExamWiseResultDetailsReportViewer.Visible = false;
            ExamWiseResultReportViewer.Visible = false;
            ExamWiseResultWithSectionReportViewer.Visible = false;
            ExamWiseRankingReportViewer.Visible = false;
            foreach (var reportDocument in reportDocuments)
            {
                reportDocument.Close();
                reportDocument.Dispose();
            }
        }

        private async void ExamReports_Load(object sender, EventArgs e)
        {
            // Each of the four tabs has its own paper-series box, date pickers and institute
            // controls, so the same setup repeats for each set.
            cmbPaperSeries.SelectedIndex = 0;
            cmbPaperSeries2.SelectedIndex = 0;
            cmbPaperSeries3.SelectedIndex = 0;
            cmbPaperSeries4.SelectedIndex = 0;
            SetDateTimePickerDefault(dtpFromExam, dtpToExam,
                dtpFromExam2, dtpToExam2,
                dtpFromExam3, dtpToExam3,
                dtpFromExam4, dtpToExam4);

            FillInstitutecmb();

            // Only the special login with OrgId 0 may choose an institute. Every other login sees
            // its institute as a fixed label.
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstituteName.Visible = true;
                cmbInstituteName2.Visible = true;
                cmbInstituteName3.Visible = true;
                cmbInstituteName4.Visible = true;
            }
            else
            {
                lblinstitute.Visible = true;
                lblinstitute2.Visible = true;
                lblinstitute3.Visible = true;
                lblinstitute4.Visible = true;
                InitializeComboBoxAndLabel(cmbInstituteName, lblinstitute, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName2, lblinstitute2, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName3, lblinstitute3, "No institute available");
                InitializeComboBoxAndLabel(cmbInstituteName4, lblinstitute4, "No institute available");
            }

            // The license check runs off the UI thread. A failed check triggers the license form's
            // deactivate button, warns the user, releases resources and ends the application.
            await Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (isValid)
                {
                    return;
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

        private void InitializeComboBoxAndLabel(ComboBox comboBox, Label label, string noInstituteText)
        {
            // Index 0 is passed over. With one item or none, the label shows the fallback text and
            // nothing is selected.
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
        /// <summary>
        /// A picker is shown blank until the user picks a value. Each call attaches the handler
        /// again, so calling this twice on the same picker runs the handler twice per change.
        /// </summary>
        private void SetDateTimePickerDefault(params DateTimePicker[] dtpControls)
        {
            foreach (var dtp in dtpControls)
            {
                dtp.Format = DateTimePickerFormat.Custom;
                // A single space as the custom format hides the date until a value is chosen.
                dtp.CustomFormat = " "; // Show nothing initially
                dtp.Checked = false; // an untouched picker means no date
                dtp.ValueChanged += DateTimePicker_ValueChanged; // Attach event
            }
        }

        // Event to switch to the normal format upon value select
        private void DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // After the first pick, switches the picker to the short date format so the chosen
            // date becomes visible, and marks it checked.
            if (sender is DateTimePicker dtp)
            {
                dtp.Format = DateTimePickerFormat.Short;
                dtp.Checked = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Releases the form's own resources and then every tracked report document, before the
            // base form tears down its controls.
            DisposeResources();

            foreach (var reportDocument in reportDocuments)
            {
                reportDocument.Close();
                reportDocument.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
