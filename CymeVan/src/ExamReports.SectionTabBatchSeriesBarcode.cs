using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace CymeVan;

public partial class ExamReports : Form
{
    private void ShowBatchIdWiseReport3(DateTime? fromDate, DateTime? toDate)
    {
        if (cmbBatchid3.SelectedValue == null)
        {
            MessageBox.Show("Please select a Batch ID.");
            return;
        }
        DbConnecton();
        string text = cmbBatchid3.SelectedValue!.ToString();
        string text2 = ((cmbInstituteName3.SelectedValue != null) && (Operators.CompareString(cmbInstituteName3.SelectedValue!.ToString(), "0", TextCompare: false) != 0)) ? cmbInstituteName3.SelectedValue!.ToString() : null;
        string text3 ;
        if (Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) == 0)
        {
            text3 = "WITH Name1 AS (SELECT\r\n                                                            OSA.RollNo,\r\n\t\t                                                    OSA.ExamId,\r\n\t\t                                                    OSA.InstId,\r\n\t\t                                                    GROUP_CONCAT(SM.Name, ', ') AS Name1\r\n                                                        FROM OMR_Scanned_Answer OSA\r\n                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId\r\n                                                            AND SM.InstituteId = OSA.InstId\r\n                                                            AND SM.OrganizationId = OSA.OrganizationId\r\n                                                        WHERE OSA.DeleteStatus = 0\r\n                                                          AND SM.DeleteStatus = 0\r\n                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)\r\n                                                    SELECT DISTINCT \r\n                                                        IM.Name,\r\n                                                        SN.Name1,\r\n                                                        CM.FullName,\r\n                                                        CM.RollNo,\r\n                                                        OSA.Exam,\r\n                                                        EM.Exam_Date,\r\n                                                        OSA.Total_Marks,\r\n                                                        EM.TotalMarks,\r\n                                                        OSA.Total_Attempt_Questions,\r\n                                                        OSA.Total_Right_Answers,\r\n                                                        OSA.Total_Wrong_Answers,\r\n                                                        OSA.Scanned_Total_Positive_Marks,\r\n                                                        OSA.Scanned_Total_Negative_Marks,\r\n                                                        OSA.Total_Multi_Attempt_Questions,\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tOSA.Multi_Attempt_Question_Marks\r\n                                                    FROM OMR_Scanned_Answer OSA\r\n                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId\r\n                                                        AND IM.OrganizationId = OSA.OrganizationId\r\n                                                    LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo \r\n                                                        AND CM.InstituteId = OSA.InstId\r\n                                                        AND CM.OrganizationId = OSA.OrganizationId\r\n                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo\r\n\t\t                                                    AND SN.ExamId = OSA.ExamId\r\n\t\t                                                    AND SN.InstId = OSA.InstId\r\n                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId\r\n                                                    WHERE OSA.DeleteStatus = 0\r\n                                                      AND IM.DeleteStatus = 0\r\n                                                      AND CM.DeleteStatus = 0\r\n                                                      AND EM.DeleteStatus = 0\r\n                                                      AND CM.BatchId = @BatchId";
        }
        else
        {
            text3 = "WITH Name1 AS (SELECT\r\n                                                            OSA.RollNo,\r\n\t\t                                                    OSA.ExamId,\r\n\t\t                                                    OSA.InstId,\r\n\t\t                                                    STRING_AGG(SM.Name, ', ') AS Name1\r\n                                                        FROM OMR_Scanned_Answer OSA\r\n                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId\r\n                                                            AND SM.InstituteId = OSA.InstId\r\n                                                            AND SM.OrganizationId = OSA.OrganizationId\r\n                                                        WHERE OSA.DeleteStatus = 0\r\n                                                          AND SM.DeleteStatus = 0\r\n                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)\r\n                                                    SELECT DISTINCT \r\n                                                        IM.Name,\r\n                                                        SN.Name1,\r\n                                                        CM.FullName,\r\n                                                        CM.RollNo,\r\n                                                        OSA.Exam,\r\n                                                        EM.Exam_Date,\r\n                                                        OSA.Total_Marks,\r\n                                                        EM.TotalMarks,\r\n                                                        OSA.Total_Attempt_Questions,\r\n                                                        OSA.Total_Right_Answers,\r\n                                                        OSA.Total_Wrong_Answers,\r\n                                                        OSA.Scanned_Total_Positive_Marks,\r\n                                                        OSA.Scanned_Total_Negative_Marks,\r\n                                                        OSA.Total_Multi_Attempt_Questions,\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tOSA.Multi_Attempt_Question_Marks\r\n                                                    FROM OMR_Scanned_Answer OSA\r\n                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId\r\n                                                        AND IM.OrganizationId = OSA.OrganizationId\r\n                                                    LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo \r\n                                                        AND CM.InstituteId = OSA.InstId\r\n                                                        AND CM.OrganizationId = OSA.OrganizationId\r\n                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo\r\n\t\t                                                    AND SN.ExamId = OSA.ExamId\r\n\t\t                                                    AND SN.InstId = OSA.InstId\r\n                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId\r\n                                                    WHERE OSA.DeleteStatus = 0\r\n                                                      AND IM.DeleteStatus = 0\r\n                                                      AND CM.DeleteStatus = 0\r\n                                                      AND EM.DeleteStatus = 0\r\n                                                      AND CM.BatchId = @BatchId";
        }
        if (Operators.CompareString(LogUserId, "Obvitra", TextCompare: false) != 0 && OrgId != 0)
        {
            text3 += " AND OSA.OrganizationId = @OrgId";
        }
        if (text2 != null)
        {
            text3 += " AND OSA.InstId = @InstId";
        }
        string text4 = string.Empty;
        if (fromDate.HasValue && toDate.HasValue)
        {
            text4 = ((Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) != 0) ? " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)" : " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate");
        }
        else if (fromDate.HasValue)
        {
            text4 = ((Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) != 0) ? " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)" : " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate");
        }
        text3 += text4;
        text3 += " ORDER BY CM.RollNo";
        System.Data.Common.DbCommand dbCommand = _dbManager.CreateCommand(text3, connection);
        AddParameter(dbCommand, "@OrgId", OrgId);
        AddParameter(dbCommand, "@BatchId", text);
        if (text2 != null)
        {
            AddParameter(dbCommand, "@InstId", text2);
        }
        if (Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) == 0)
        {
            if (fromDate.HasValue)
            {
                string value = fromDate.Value.ToString("yyyy-MM-dd");
                AddParameter(dbCommand, "@FromDate", value);
            }
            if (toDate.HasValue)
            {
                string value2 = toDate.Value.ToString("yyyy-MM-dd");
                AddParameter(dbCommand, "@ToDate", value2);
            }
        }
        else
        {
            if (fromDate.HasValue)
            {
                AddParameter(dbCommand, "@FromDate", fromDate.Value);
            }
            if (toDate.HasValue)
            {
                AddParameter(dbCommand, "@ToDate", toDate.Value);
            }
        }
        System.Data.Common.DbDataAdapter dbDataAdapter = _dbManager.CreateDataAdapter(dbCommand);
        DataSet dataSet = new DataSet();
        dbDataAdapter.Fill(dataSet, "ExamWiseResultWithSection_DataTable");
        if (dataSet.Tables["ExamWiseResultWithSection_DataTable"].Rows.Count == 0)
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
        ExamWiseResultWithSectionReport examWiseResultWithSectionReport = new ExamWiseResultWithSectionReport();
        examWiseResultWithSectionReport.SetDataSource(dataSet);
        reportDocuments.Add(examWiseResultWithSectionReport);
        ReportPageDesignSettings.SetReportPageSettingsPortrait(examWiseResultWithSectionReport);
        ExamWiseResultWithSectionReportViewer.Visible = true;
        ExamWiseResultWithSectionReportViewer.ReportSource = examWiseResultWithSectionReport;
    }

    //Paper Series
    private void ShowPaperSeriesWise3(DateTime? fromDate, DateTime? toDate)
    {
        if (cmbPaperSeries3.SelectedIndex == 0)
        {
            MessageBox.Show("Please select a Paper Series");
            return;
        }
        DbConnecton();
        string text = ((cmbInstituteName3.SelectedValue != null) && (Operators.CompareString(cmbInstituteName3.SelectedValue!.ToString(), "0", TextCompare: false) != 0)) ? cmbInstituteName3.SelectedValue!.ToString() : null;
        string text2;
        if (Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) == 0)
        {
            text2 = "WITH Name1 AS (SELECT\r\n                                                            OSA.RollNo,\r\n\t\t                                                    OSA.ExamId,\r\n\t\t                                                    OSA.InstId,\r\n\t\t                                                    GROUP_CONCAT(SM.Name, ', ') AS Name1\r\n                                                        FROM OMR_Scanned_Answer OSA\r\n                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId\r\n                                                            AND SM.InstituteId = OSA.InstId\r\n                                                            AND SM.OrganizationId = OSA.OrganizationId\r\n                                                        WHERE OSA.DeleteStatus = 0\r\n                                                          AND SM.DeleteStatus = 0\r\n                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)\r\n                                                    SELECT DISTINCT \r\n                                                        IM.Name,\r\n                                                        SN.Name1,\r\n                                                        CM.FullName,\r\n                                                        CM.RollNo,\r\n                                                        OSA.Exam,\r\n                                                        EM.Exam_Date,\r\n                                                        OSA.Total_Marks,\r\n                                                        EM.TotalMarks,\r\n                                                        OSA.Total_Attempt_Questions,\r\n                                                        OSA.Total_Right_Answers,\r\n                                                        OSA.Total_Wrong_Answers,\r\n                                                        OSA.Scanned_Total_Positive_Marks,\r\n                                                        OSA.Scanned_Total_Negative_Marks,\r\n                                                        OSA.Total_Multi_Attempt_Questions,\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tOSA.Multi_Attempt_Question_Marks\r\n                                                    FROM OMR_Scanned_Answer OSA\r\n                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId\r\n                                                        AND IM.OrganizationId = OSA.OrganizationId\r\n                                                    LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo \r\n                                                        AND CM.InstituteId = OSA.InstId\r\n                                                        AND CM.OrganizationId = OSA.OrganizationId\r\n                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo\r\n\t\t                                                    AND SN.ExamId = OSA.ExamId\r\n\t\t                                                    AND SN.InstId = OSA.InstId\r\n                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId\r\n                                                    WHERE OSA.DeleteStatus = 0\r\n                                                      AND IM.DeleteStatus = 0\r\n                                                      AND CM.DeleteStatus = 0\r\n                                                      AND EM.DeleteStatus = 0\r\n                                                      AND OSA.Scan_Booklate = @Scan_Booklate";
        }
        else
        {
            text2 = "WITH Name1 AS (SELECT\r\n                                                            OSA.RollNo,\r\n\t\t                                                    OSA.ExamId,\r\n\t\t                                                    OSA.InstId,\r\n\t\t                                                    STRING_AGG(SM.Name, ', ') AS Name1\r\n                                                        FROM OMR_Scanned_Answer OSA\r\n                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId\r\n                                                            AND SM.InstituteId = OSA.InstId\r\n                                                            AND SM.OrganizationId = OSA.OrganizationId\r\n                                                        WHERE OSA.DeleteStatus = 0\r\n                                                          AND SM.DeleteStatus = 0\r\n                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)\r\n                                                    SELECT DISTINCT \r\n                                                        IM.Name,\r\n                                                        SN.Name1,\r\n                                                        CM.FullName,\r\n                                                        CM.RollNo,\r\n                                                        OSA.Exam,\r\n                                                        EM.Exam_Date,\r\n                                                        OSA.Total_Marks,\r\n                                                        EM.TotalMarks,\r\n                                                        OSA.Total_Attempt_Questions,\r\n                                                        OSA.Total_Right_Answers,\r\n                                                        OSA.Total_Wrong_Answers,\r\n                                                        OSA.Scanned_Total_Positive_Marks,\r\n                                                        OSA.Scanned_Total_Negative_Marks,\r\n                                                        OSA.Total_Multi_Attempt_Questions,\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tOSA.Multi_Attempt_Question_Marks\r\n                                                    FROM OMR_Scanned_Answer OSA\r\n                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId\r\n                                                        AND IM.OrganizationId = OSA.OrganizationId\r\n                                                    LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo \r\n                                                        AND CM.InstituteId = OSA.InstId\r\n                                                        AND CM.OrganizationId = OSA.OrganizationId\r\n                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo\r\n\t\t                                                    AND SN.ExamId = OSA.ExamId\r\n\t\t                                                    AND SN.InstId = OSA.InstId\r\n                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId\r\n                                                    WHERE OSA.DeleteStatus = 0\r\n                                                      AND IM.DeleteStatus = 0\r\n                                                      AND CM.DeleteStatus = 0\r\n                                                      AND EM.DeleteStatus = 0\r\n                                                      AND OSA.Scan_Booklate = @Scan_Booklate";
        }
        if (Operators.CompareString(LogUserId, "Obvitra", TextCompare: false) != 0 && OrgId != 0)
        {
            text2 += " AND OSA.OrganizationId = @OrgId";
        }
        if (text != null)
        {
            text2 += " AND OSA.InstId = @InstId";
        }
        string text3 = string.Empty;
        if (fromDate.HasValue && toDate.HasValue)
        {
            text3 = ((Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) != 0) ? " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)" : " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate");
        }
        else if (fromDate.HasValue)
        {
            text3 = ((Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) != 0) ? " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)" : " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate");
        }
        text2 += text3;
        text2 += " ORDER BY CM.RollNo";
        System.Data.Common.DbCommand dbCommand = _dbManager.CreateCommand(text2, connection);
        AddParameter(dbCommand, "@OrgId", OrgId);
        AddParameter(dbCommand, "@Scan_Booklate", cmbPaperSeries3.Text);
        if (text != null)
        {
            AddParameter(dbCommand, "@InstId", text);
        }
        if (Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) == 0)
        {
            if (fromDate.HasValue)
            {
                string value = fromDate.Value.ToString("yyyy-MM-dd");
                AddParameter(dbCommand, "@FromDate", value);
            }
            if (toDate.HasValue)
            {
                string value2 = toDate.Value.ToString("yyyy-MM-dd");
                AddParameter(dbCommand, "@ToDate", value2);
            }
        }
        else
        {
            if (fromDate.HasValue)
            {
                AddParameter(dbCommand, "@FromDate", fromDate.Value);
            }
            if (toDate.HasValue)
            {
                AddParameter(dbCommand, "@ToDate", toDate.Value);
            }
        }
        System.Data.Common.DbDataAdapter dbDataAdapter = _dbManager.CreateDataAdapter(dbCommand);
        DataSet dataSet = new DataSet();
        dbDataAdapter.Fill(dataSet, "ExamWiseResultWithSection_DataTable");
        if (dataSet.Tables["ExamWiseResultWithSection_DataTable"].Rows.Count == 0)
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
        ExamWiseResultWithSectionReport examWiseResultWithSectionReport = new ExamWiseResultWithSectionReport();
        examWiseResultWithSectionReport.SetDataSource(dataSet);
        reportDocuments.Add(examWiseResultWithSectionReport);
        ReportPageDesignSettings.SetReportPageSettingsPortrait(examWiseResultWithSectionReport);
        ExamWiseResultWithSectionReportViewer.Visible = true;
        ExamWiseResultWithSectionReportViewer.ReportSource = examWiseResultWithSectionReport;
    }

    private void ShowBarcodeWise3(DateTime? fromDate, DateTime? toDate)
    {
        if (cmbBarcode3.SelectedIndex == 0)
        {
            MessageBox.Show("Please select a Barcode");
            return;
        }
        DbConnecton();
        string text = ((cmbInstituteName3.SelectedValue != null) && (Operators.CompareString(cmbInstituteName3.SelectedValue!.ToString(), "0", TextCompare: false) != 0)) ? cmbInstituteName3.SelectedValue!.ToString() : null;
        string text2 ;
        if (Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) == 0)
        {
            text2 = "WITH Name1 AS (SELECT\r\n                                                            OSA.RollNo,\r\n\t\t                                                    OSA.ExamId,\r\n\t\t                                                    OSA.InstId,\r\n\t\t                                                    GROUP_CONCAT(SM.Name, ', ') AS Name1\r\n                                                        FROM OMR_Scanned_Answer OSA\r\n                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId\r\n                                                            AND SM.InstituteId = OSA.InstId\r\n                                                            AND SM.OrganizationId = OSA.OrganizationId\r\n                                                        WHERE OSA.DeleteStatus = 0\r\n                                                          AND SM.DeleteStatus = 0\r\n                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)\r\n                                                    SELECT DISTINCT \r\n                                                        IM.Name,\r\n                                                        SN.Name1,\r\n                                                        OSA.Scan_OMR_Sheet_Barcode as FullName,\r\n                                                        OSA.RollNo,\r\n                                                        OSA.Exam,\r\n                                                        EM.Exam_Date,\r\n                                                        OSA.Total_Marks,\r\n                                                        EM.TotalMarks,\r\n                                                        OSA.Total_Attempt_Questions,\r\n                                                        OSA.Total_Right_Answers,\r\n                                                        OSA.Total_Wrong_Answers,\r\n                                                        OSA.Scanned_Total_Positive_Marks,\r\n                                                        OSA.Scanned_Total_Negative_Marks,\r\n                                                        OSA.Total_Multi_Attempt_Questions,\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tOSA.Multi_Attempt_Question_Marks\r\n                                                    FROM OMR_Scanned_Answer OSA\r\n                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId\r\n                                                        AND IM.OrganizationId = OSA.OrganizationId\r\n                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo\r\n\t\t                                                    AND SN.ExamId = OSA.ExamId\r\n\t\t                                                    AND SN.InstId = OSA.InstId\r\n                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId\r\n                                                    WHERE OSA.DeleteStatus = 0\r\n                                                      AND IM.DeleteStatus = 0\r\n                                                      AND OSA.Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode";
        }
        else
        {
            text2 = "WITH Name1 AS (SELECT\r\n                                                            OSA.RollNo,\r\n\t\t                                                    OSA.ExamId,\r\n\t\t                                                    OSA.InstId,\r\n\t\t                                                    STRING_AGG(SM.Name, ', ') AS Name1\r\n                                                        FROM OMR_Scanned_Answer OSA\r\n                                                        LEFT JOIN Section_Master SM ON SM.ExamId = OSA.ExamId\r\n                                                            AND SM.InstituteId = OSA.InstId\r\n                                                            AND SM.OrganizationId = OSA.OrganizationId\r\n                                                        WHERE OSA.DeleteStatus = 0\r\n                                                          AND SM.DeleteStatus = 0\r\n                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId)\r\n                                                    SELECT DISTINCT \r\n                                                        IM.Name,\r\n                                                        SN.Name1,\r\n                                                        OSA.Scan_OMR_Sheet_Barcode as FullName,\r\n                                                        OSA.RollNo,\r\n                                                        OSA.Exam,\r\n                                                        EM.Exam_Date,\r\n                                                        OSA.Total_Marks,\r\n                                                        EM.TotalMarks,\r\n                                                        OSA.Total_Attempt_Questions,\r\n                                                        OSA.Total_Right_Answers,\r\n                                                        OSA.Total_Wrong_Answers,\r\n                                                        OSA.Scanned_Total_Positive_Marks,\r\n                                                        OSA.Scanned_Total_Negative_Marks,\r\n                                                        OSA.Total_Multi_Attempt_Questions,\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tOSA.Multi_Attempt_Question_Marks\r\n                                                    FROM OMR_Scanned_Answer OSA\r\n                                                    LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId\r\n                                                        AND IM.OrganizationId = OSA.OrganizationId\r\n                                                    LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo\r\n\t\t                                                    AND SN.ExamId = OSA.ExamId\r\n\t\t                                                    AND SN.InstId = OSA.InstId\r\n                                                    LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId\r\n                                                    WHERE OSA.DeleteStatus = 0\r\n                                                      AND IM.DeleteStatus = 0\r\n                                                      AND OSA.Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode";
        }
        if (Operators.CompareString(LogUserId, "Obvitra", TextCompare: false) != 0 && OrgId != 0)
        {
            text2 += " AND OSA.OrganizationId = @OrgId";
        }
        if (text != null)
        {
            text2 += " AND OSA.InstId = @InstId";
        }
        string text3 = string.Empty;
        if (fromDate.HasValue && toDate.HasValue)
        {
            text3 = ((Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) != 0) ? " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)" : " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate");
        }
        else if (fromDate.HasValue)
        {
            text3 = ((Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) != 0) ? " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)" : " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate");
        }
        text2 += text3;
        System.Data.Common.DbCommand dbCommand = _dbManager.CreateCommand(text2, connection);
        AddParameter(dbCommand, "@OrgId", OrgId);
        AddParameter(dbCommand, "@Scan_OMR_Sheet_Barcode", cmbBarcode3.Text);
        if (text != null)
        {
            AddParameter(dbCommand, "@InstId", text);
        }
        if (Operators.CompareString(_dbManager.providerName, "System.Data.SQLite", TextCompare: false) == 0)
        {
            if (fromDate.HasValue)
            {
                string value = fromDate.Value.ToString("yyyy-MM-dd");
                AddParameter(dbCommand, "@FromDate", value);
            }
            if (toDate.HasValue)
            {
                string value2 = toDate.Value.ToString("yyyy-MM-dd");
                AddParameter(dbCommand, "@ToDate", value2);
            }
        }
        else
        {
            if (fromDate.HasValue)
            {
                AddParameter(dbCommand, "@FromDate", fromDate.Value);
            }
            if (toDate.HasValue)
            {
                AddParameter(dbCommand, "@ToDate", toDate.Value);
            }
        }
        System.Data.Common.DbDataAdapter dbDataAdapter = _dbManager.CreateDataAdapter(dbCommand);
        DataSet dataSet = new DataSet();
        dbDataAdapter.Fill(dataSet, "ExamWiseResultWithSection_DataTable");
        if (dataSet.Tables["ExamWiseResultWithSection_DataTable"].Rows.Count == 0)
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
        ExamWiseResultWithSectionReport examWiseResultWithSectionReport = new ExamWiseResultWithSectionReport();
        examWiseResultWithSectionReport.SetDataSource(dataSet);
        reportDocuments.Add(examWiseResultWithSectionReport);
        ReportPageDesignSettings.SetReportPageSettingsPortrait(examWiseResultWithSectionReport);
        ExamWiseResultWithSectionReportViewer.Visible = true;
        ExamWiseResultWithSectionReportViewer.ReportSource = examWiseResultWithSectionReport;
    }
}
