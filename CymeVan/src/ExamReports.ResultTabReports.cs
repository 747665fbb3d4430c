using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using CrystalDecisions.Windows.Forms;
using MetroFramework;
using CrystalDecisions.Shared;
using System.Data.SQLite;
using System.Reflection;
using System.Data.Common;
using System.Collections.Concurrent;

namespace CymeVan
{
    partial class ExamReports
    {


        //Admin and Organization Type

        private void ShowExamWiseReport2(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                if (cmbExam2.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Exam Name.");
                    return;
                }

                DbConnecton();

                int ExamId;
                try
                {
                    ExamId = Convert.ToInt32(cmbExam2.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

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
                                            AND OSA.ExamId = @ExamId";

                // Executing other than Obvitra
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }
                string dateFilter = string.Empty;
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                query += dateFilter;
                query += " ORDER BY CM.RollNo";

                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@ExamId", ExamId);
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Convert DateTime to string explicitly for consistent comparison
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
                    // SQL Server can handle DateTime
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

                DataSet reportDataSet = new DataSet();

                adapter.Fill(reportDataSet, "ExamWiseResult_DataTable");

                if (reportDataSet.Tables["ExamWiseResult_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected exam within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected exam.");
                    }
                    return;
                }

                ExamWiseResult report = new ExamWiseResult();
                report.SetDataSource(reportDataSet);
                reportDocuments.Add(report);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(report);
                ExamWiseResultReportViewer.Visible = true;
                ExamWiseResultReportViewer.ReportSource = report;
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        private void ShowRollNoWiseReport2(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                if (cmbRollNo2.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Roll Number.");
                    return;
                }

                DbConnecton();

                string Rollno = cmbRollNo2.SelectedValue.ToString();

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
                                            AND OSA.RollNo = @Rollno";

                // Executing other than Obvitra
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }
                string dateFilter = string.Empty;
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                query += dateFilter;
                query += " ORDER BY CM.RollNo";

                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@Rollno", Rollno);
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Convert DateTime to string explicitly for consistent comparison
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
                    // SQL Server can handle DateTime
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

                DataSet reportDataSet = new DataSet();

                adapter.Fill(reportDataSet, "ExamWiseResult_DataTable");

                if (reportDataSet.Tables["ExamWiseResult_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected roll number within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected roll number.");
                    }
                    return;
                }

                ExamWiseResult report = new ExamWiseResult();
                report.SetDataSource(reportDataSet);
                reportDocuments.Add(report);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(report);
                ExamWiseResultReportViewer.Visible = true;
                ExamWiseResultReportViewer.ReportSource = report;

            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        private void ShowStudentWiseReport2(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                if (CmbStudName2.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Student Name.");
                    return;
                }

                DbConnecton();

                int StudId;
                try
                {
                    StudId = Convert.ToInt32(CmbStudName2.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Student ID is not valid.");
                    return;
                }

                int ExamId;
                try
                {
                    ExamId = Convert.ToInt32(cmbExam2.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                int InstId;
                try
                {
                    InstId = Convert.ToInt32(cmbInstituteName2.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected institute ID is not valid.");
                    return;
                }
                string Rollno = cmbRollNo2.SelectedValue.ToString();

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
                                            AND EM.DeleteStatus=0
                                            AND CM.id = @StudId";

                // Executing other than Obvitra
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // Add the condition for ExamId only if it's not equal to 0
                if (ExamId != 0)
                {
                    query += " AND OSA.ExamId = @ExamId";
                }

                // Add the condition for InstId only if it's not equal to 0
                if (InstId != 0)
                {
                    query += " AND OSA.InstId = @InstId";
                }
                string dateFilter = string.Empty;
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                query += dateFilter;
                query += " ORDER BY CM.RollNo";

                DbCommand command = _dbManager.CreateCommand(query, connection);

                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@StudId", StudId);
                AddParameter(command, "@ExamId", ExamId);
                AddParameter(command, "@InstId", InstId);

                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Convert DateTime to string explicitly for consistent comparison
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
                    // SQL Server can handle DateTime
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

                DataSet reportDataSet = new DataSet();

                adapter.Fill(reportDataSet, "ExamWiseResult_DataTable");

                if (reportDataSet.Tables["ExamWiseResult_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected student within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected student.");
                    }
                    return;
                }

                ExamWiseResult report = new ExamWiseResult();
                report.SetDataSource(reportDataSet);
                reportDocuments.Add(report);
                ReportPageDesignSettings.SetReportPageSettingsPortrait(report);
                ExamWiseResultReportViewer.Visible = true;
                ExamWiseResultReportViewer.ReportSource = report;
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        private void ShowBatchIdWiseReport2(DateTime? fromDate, DateTime? toDate)
        {
            if (cmbBatchid2.SelectedValue == null)
            {
                MessageBox.Show("Please select a Batch ID.");
            }
            else
            {
                DbConnecton();

                string selectedBatchId = cmbBatchid2.SelectedValue.ToString();
                string selectedInstitute = (cmbInstituteName2.SelectedValue != null && cmbInstituteName2.SelectedValue.ToString() != "0") ? cmbInstituteName2.SelectedValue.ToString() : null;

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
                                            AND EM.DeleteStatus=0
                                            AND CM.BatchId = @BatchId";

                // Executing other than Obvitra
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // Add the condition for InstId only if it's not equal to 0
                if (selectedInstitute != null)
                {
                    query += " AND OSA.InstId = @InstId";
                }
                string dateFilter = string.Empty;
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                query += dateFilter;
                query += " ORDER BY CM.RollNo";

                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@BatchId", selectedBatchId);

                if (selectedInstitute != null)
                {
                    AddParameter(command, "@InstId", selectedInstitute);
                }

                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Convert DateTime to string explicitly for consistent comparison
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
                    // SQL Server can handle DateTime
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

                DataSet reportDataSet = new DataSet();

                adapter.Fill(reportDataSet, "ExamWiseResult_DataTable");

                if (reportDataSet.Tables["ExamWiseResult_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected Batch ID within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected Batch ID.");
                    }
                }
                else
                {
                    ExamWiseResult report = new ExamWiseResult();
                    report.SetDataSource(reportDataSet);
                    reportDocuments.Add(report);
                    ReportPageDesignSettings.SetReportPageSettingsPortrait(report);
                    ExamWiseResultReportViewer.Visible = true;
                    ExamWiseResultReportViewer.ReportSource = report;
                }
            }
        }

        private void ShowPaperSeriesWise2(DateTime? fromDate, DateTime? toDate)
        {
            if (cmbPaperSeries2.SelectedIndex == 0)
            {
                MessageBox.Show("Please select a Paper Series");
            }
            else
            {
                DbConnecton();

                string selectedInstitute = (cmbInstituteName2.SelectedValue != null && cmbInstituteName2.SelectedValue.ToString() != "0") ? cmbInstituteName2.SelectedValue.ToString() : null;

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
                                            AND EM.DeleteStatus=0
                                            AND OSA.Scan_Booklate = @Scan_Booklate";

                // Executing other than Obvitra
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // Add the condition for InstId only if it's not equal to 0
                if (selectedInstitute != null)
                {
                    query += " AND OSA.InstId = @InstId";
                }
                string dateFilter = string.Empty;
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                                ? @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                query += dateFilter;
                query += " ORDER BY CM.RollNo";

                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@Scan_Booklate", cmbPaperSeries2.Text);

                if (selectedInstitute != null)
                {
                    AddParameter(command, "@InstId", selectedInstitute);
                }

                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Convert DateTime to string explicitly for consistent comparison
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
                    // SQL Server can handle DateTime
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

                DataSet reportDataSet = new DataSet();

                adapter.Fill(reportDataSet, "ExamWiseResult_DataTable");

                if (reportDataSet.Tables["ExamWiseResult_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected PaperSeries within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected PaperSeries.");
                    }
                }
                else
                {
                    ExamWiseResult report = new ExamWiseResult();
                    report.SetDataSource(reportDataSet);
                    reportDocuments.Add(report);
                    ReportPageDesignSettings.SetReportPageSettingsPortrait(report);
                    ExamWiseResultReportViewer.Visible = true;
                    ExamWiseResultReportViewer.ReportSource = report;
                }
            }
        }
    }
}
