/*
 * Builds and runs a per-question result query for one selected batch, optionally narrowed by
 * institute, organization and exam date, and shows the rows in a Crystal report viewer. The method
 * first checks the batch selection, then builds a provider-specific SQL string. That string is a
 * common table expression: the filters are appended inside it, and the closing outer select is
 * added after them. Parameters are bound to the command and a DataSet is filled. An empty result
 * ends with a message; otherwise the report is created, bound and shown. Any exception is passed
 * to the form's error logging.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;
using Newtonsoft.Json.Linq;
using Microsoft.VisualBasic;
using AForge.Imaging.Filters;
using Point = System.Drawing.Point;
using System.Runtime.Remoting.Messaging;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

using ListBox = System.Windows.Forms.ListBox;
using DataTable = System.Data.DataTable;
using TextBox = System.Windows.Forms.TextBox;
using Label = System.Windows.Forms.Label;
using CheckBox = System.Windows.Forms.CheckBox;
using Keys = System.Windows.Forms.Keys;
using Button = System.Windows.Forms.Button;
using Timer = System.Windows.Forms.Timer;
using RadioButton = System.Windows.Forms.RadioButton;
using MsgBox = System.Windows.MessageBox;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        private void ShowBatchIdWiseReport(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // Returns before any database work when no batch is chosen, so no connection or
                // query is attempted.
                if (cmbBatchid1.SelectedValue == null)
                {
                    MessageBox.Show("Please select a Batch ID.");
                    return;
                }

                // Called before the command is built below, because that command is created on the
                // form's connection field.
                DbConnecton();
                string batchId = cmbBatchid1.SelectedValue.ToString();
                // An institute value of "0", or no selection, leaves instituteId null, and null
                // means the query gets no institute filter.
                string instituteId = cmbInstituteName.SelectedValue != null && cmbInstituteName.SelectedValue.ToString() != "0" ? cmbInstituteName.SelectedValue.ToString() : null;

                string query = "";

                // The exact dbSourceName string picks the SQL dialect; the two branches return the
                // same columns but use different string functions.
                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // Each question row takes one candidate's answer out of a packed string. It
                    // finds "QueNo[" and keeps the text up to the next ']', then strips braces.
                    // For "1[A]2[{B}]" and QueNo 2, the match is at 5, the start is 7 and the
                    // length is 6-2-2... = 4, giving "{B}]". Removing braces gives "B]", and TRIM
                    // with ']' leaves "B". A null value, a single space or no match gives 'N/A'.
                    // Since the WHERE clause requires DeleteStatus = 0 on every joined table, rows
                    // with no match in any of them are dropped. The trailing space lets the
                    // appended filters follow.
                    query = @"WITH AnswerList AS (
    SELECT DISTINCT
        IM.Name AS institute_Name,
        OSA.Exam,
        EM.Exam_Date,
        OSA.RollNo,
        CM.FullName,
        GE.QueNo,
        CASE 
            WHEN OSA.All_Attempt_Answer IS NULL OR OSA.All_Attempt_Answer = ' ' THEN 'N/A'
            ELSE 
                CASE 
                    WHEN INSTR(OSA.All_Attempt_Answer, GE.QueNo || '[') > 0 THEN
                        TRIM(
                            REPLACE(
                                REPLACE(
                                    SUBSTR(
                                        OSA.All_Attempt_Answer,
                                        INSTR(OSA.All_Attempt_Answer, GE.QueNo || '[') + LENGTH(GE.QueNo) + 1,
                                        INSTR(SUBSTR(OSA.All_Attempt_Answer, INSTR(OSA.All_Attempt_Answer, GE.QueNo || '[')), ']') - LENGTH(GE.QueNo) - 1
                                    ),
                                    '{', ''
                                ),
                                '}', ''
                            ),
                            ']'
                        )
                    ELSE 'N/A'
                END
        END AS All_Attempt_Answer,
        CASE 
            WHEN OSA.Answer_Key_WithoutDigit IS NULL OR OSA.Answer_Key_WithoutDigit = ' ' THEN 'N/A'
            ELSE 
                CASE 
                    WHEN INSTR(OSA.Answer_Key_WithoutDigit, GE.QueNo || '[') > 0 THEN
                        TRIM(
                            REPLACE(
                                REPLACE(
                                    SUBSTR(
                                        OSA.Answer_Key_WithoutDigit,
                                        INSTR(OSA.Answer_Key_WithoutDigit, GE.QueNo || '[') + LENGTH(GE.QueNo) + 1,
                                        INSTR(SUBSTR(OSA.Answer_Key_WithoutDigit, INSTR(OSA.Answer_Key_WithoutDigit, GE.QueNo || '[')), ']') - LENGTH(GE.QueNo) - 1
                                    ),
                                    '{', ''
                                ),
                                '}', ''
                            ),
                            ']'
                        )
                    ELSE 'N/A'
                END
        END AS Answer_Key_WithoutDigit,
        OSA.Positive_Marks,
        OSA.Negative_Marks,
		SE.Name AS Name,
		OSA.Scanned_Total_Positive_Marks,
		OSA.Scanned_Total_Negative_Marks,
        OSA.Multi_Attempt_Question_Marks,
		CASE 
			WHEN OSA.Total_Marks IS NULL OR OSA.Total_Marks = '' THEN 0 
			ELSE CAST(OSA.Total_Marks AS REAL) 
		END AS Total_Marks,
		OSA.No_Of_Questions,
		CASE 
			WHEN EM.TotalMarks IS NULL OR EM.TotalMarks = '' THEN 0 
			ELSE EM.TotalMarks 
		END AS Exam_Master_Total_Marks
    FROM
        OMR_Scanned_Answer OSA
    LEFT JOIN
        Candidate_Master CM ON CM.InstituteId = OSA.InstId
                            AND CM.OrganizationId = OSA.OrganizationId
                            AND CM.RollNo = OSA.RollNo
    LEFT JOIN
        Institute_Master IM ON IM.Inid = CM.InstituteId
                            AND IM.OrganizationId = CM.OrganizationId
    LEFT JOIN
        Generate_Exam GE ON GE.ExamId = OSA.ExamId
                         AND GE.InstId = OSA.InstId
                         AND GE.OrganizationId = OSA.OrganizationId
    LEFT JOIN
        Section_Master SE ON SE.Sid = GE.SectionId
                        AND SE.ExamId = GE.ExamId
                        AND SE.InstituteId = GE.InstId
                        AND SE.OrganizationId = GE.OrganizationId
    LEFT JOIN
        Exam_Master EM ON EM.Eid = OSA.ExamId
    WHERE
        IM.DeleteStatus = 0
        AND OSA.DeleteStatus = 0
        AND SE.DeleteStatus = 0
        AND CM.DeleteStatus = 0
        AND GE.DeleteStatus = 0
        AND EM.DeleteStatus = 0
        AND CM.BatchId = @BatchId ";
                }
                else if (_dbManager.dbSourceName == "SQL Server Database")
                {
                    // CHARINDEX is given a start position here, so it finds the ']' after the
                    // match. The length then stops just before it: for "1[A]2[{B}]" and QueNo 2,
                    // the match is 5 and ']' is 10, so the length is 10-5-1-1 = 3. That gives
                    // "{B}" and then "B", so no ']' trim is needed. The number is cast to VARCHAR
                    // so it can be joined to '['.
                    query = @"WITH AnswerList AS (
    SELECT DISTINCT
        IM.Name AS institute_Name,
        OSA.Exam,
        EM.Exam_Date,
        OSA.RollNo,
        CM.FullName,
        GE.QueNo,
        CASE 
            WHEN OSA.All_Attempt_Answer IS NULL OR OSA.All_Attempt_Answer = ' ' THEN 'N/A'
            ELSE 
                CASE 
                    WHEN CHARINDEX(CAST(GE.QueNo AS VARCHAR) + '[', OSA.All_Attempt_Answer) > 0 THEN
                        LTRIM(RTRIM(
                            REPLACE(
                                REPLACE(
                                    SUBSTRING(
                                        OSA.All_Attempt_Answer,
                                        CHARINDEX(CAST(GE.QueNo AS VARCHAR) + '[', OSA.All_Attempt_Answer) + LEN(CAST(GE.QueNo AS VARCHAR)) + 1,
                                        CHARINDEX(']', OSA.All_Attempt_Answer, CHARINDEX(CAST(GE.QueNo AS VARCHAR) + '[', OSA.All_Attempt_Answer)) - CHARINDEX(CAST(GE.QueNo AS VARCHAR) + '[', OSA.All_Attempt_Answer) - LEN(CAST(GE.QueNo AS VARCHAR)) - 1
                                    ),
                                    '{', ''
                                ),
                                '}', ''
                            )
                        ))
                    ELSE 'N/A'
                END
        END AS All_Attempt_Answer,
        CASE 
            WHEN OSA.Answer_Key_WithoutDigit IS NULL OR OSA.Answer_Key_WithoutDigit = ' ' THEN 'N/A'
            ELSE 
                CASE 
                    WHEN CHARINDEX(CAST(GE.QueNo AS VARCHAR) + '[', OSA.Answer_Key_WithoutDigit) > 0 THEN
                        LTRIM(RTRIM(
                            REPLACE(
                                REPLACE(
                                    SUBSTRING(
                                        OSA.Answer_Key_WithoutDigit,
                                        CHARINDEX(CAST(GE.QueNo AS VARCHAR) + '[', OSA.Answer_Key_WithoutDigit) + LEN(CAST(GE.QueNo AS VARCHAR)) + 1,
                                        CHARINDEX(']', OSA.Answer_Key_WithoutDigit, CHARINDEX(CAST(GE.QueNo AS VARCHAR) + '[', OSA.Answer_Key_WithoutDigit)) - CHARINDEX(CAST(GE.QueNo AS VARCHAR) + '[', OSA.Answer_Key_WithoutDigit) - LEN(CAST(GE.QueNo AS VARCHAR)) - 1
                                    ),
                                    '{', ''
                                ),
                                '}', ''
                            )
                        ))
                    ELSE 'N/A'
                END
        END AS Answer_Key_WithoutDigit,
        OSA.Positive_Marks,
        OSA.Negative_Marks,
        SE.Name AS Name,
                    OSA.Scanned_Total_Positive_Marks,
                    OSA.Scanned_Total_Negative_Marks,
                    OSA.Multi_Attempt_Question_Marks,
                    CASE 
                        WHEN OSA.Total_Marks IS NULL OR OSA.Total_Marks = '' THEN 0 
                        ELSE CAST(OSA.Total_Marks AS REAL) 
                    END AS Total_Marks,
                    OSA.No_Of_Questions,
                    CASE 
                        WHEN EM.TotalMarks IS NULL OR EM.TotalMarks = '' THEN 0 
                        ELSE EM.TotalMarks 
                    END AS Exam_Master_Total_Marks
    FROM
        OMR_Scanned_Answer OSA
    LEFT JOIN
        Candidate_Master CM ON CM.InstituteId = OSA.InstId
                            AND CM.OrganizationId = OSA.OrganizationId
                            AND CM.RollNo = OSA.RollNo
    LEFT JOIN
        Institute_Master IM ON IM.Inid = CM.InstituteId
                            AND IM.OrganizationId = CM.OrganizationId
    LEFT JOIN
        Generate_Exam GE ON GE.ExamId = OSA.ExamId
                         AND GE.InstId = OSA.InstId
                         AND GE.OrganizationId = OSA.OrganizationId
    LEFT JOIN
        Section_Master SE ON SE.Sid = GE.SectionId
                        AND SE.ExamId = GE.ExamId
                        AND SE.InstituteId = GE.InstId
                        AND SE.OrganizationId = GE.OrganizationId
    LEFT JOIN
        Exam_Master EM ON EM.Eid = OSA.ExamId
    WHERE
        IM.DeleteStatus = 0
        AND OSA.DeleteStatus = 0
        AND SE.DeleteStatus = 0
        AND CM.DeleteStatus = 0
        AND GE.DeleteStatus = 0
        AND EM.DeleteStatus = 0
        AND CM.BatchId = @BatchId ";
                }

                // The institute filter goes inside the still-open AnswerList expression, after the
                // batch condition; its trailing space keeps the next clause apart.
                if (instituteId != null)
                {
                    query += "AND OSA.InstId = @InstId ";
                }

                // The organization filter is skipped for the "Obvitra" login and when OrgId is 0,
                // so those cases see rows from every organization.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // @OrgId is bound below even when this clause is left out, so the command
                    // always carries that parameter.
                    query += " AND OSA.OrganizationId = @OrgId";
                }


                // Empty when no fromDate is given, so appending it below changes nothing.
                string dateCondition = string.Empty;
                // Chosen by providerName rather than dbSourceName, so the date syntax follows the
                // ADO.NET provider in use.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // For SQLite, Exam_Date is read as day-month-year text and rebuilt as
                    // yyyy-MM-dd so that it compares as a string with the parameters; for example,
                    // "05-03-2024" becomes "2024-03-05". On SQL Server, CONVERT style 105 parses
                    // dd-mm-yyyy text, and BETWEEN includes both ends.
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only a start date, rows must fall on exactly that day rather than on or
                    // after it.
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }
                // Appended before the closing parenthesis added next, so the date test filters the
                // inner rows.
                query += dateCondition;

                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // Closes AnswerList and selects from it. Empty or single-space answers become
                    // 'N/A'. Each question's positive and negative marks are extracted with the
                    // same "QueNo[...]" scan, and '0' is used when the question is not listed.
                    // Rows are ordered by RollNo.
                    query += @")
SELECT 
    institute_Name,
    Exam,
    Exam_Date,
    RollNo,
    FullName,
    QueNo,
    CASE 
        WHEN All_Attempt_Answer = ' ' OR All_Attempt_Answer = '' THEN 'N/A' 
        ELSE All_Attempt_Answer 
    END AS All_Attempt_Answer,
    CASE 
        WHEN Answer_Key_WithoutDigit = '' OR Answer_Key_WithoutDigit = ' ' THEN 'N/A' 
        ELSE Answer_Key_WithoutDigit 
    END AS Answer_Key_WithoutDigit,
    CASE 
        WHEN INSTR(Positive_Marks, QueNo || '[') > 0 THEN
            TRIM(
                REPLACE(
                    REPLACE(
                        SUBSTR(
                            Positive_Marks,
                            INSTR(Positive_Marks, QueNo || '[') + LENGTH(QueNo) + 1,
                            INSTR(SUBSTR(Positive_Marks, INSTR(Positive_Marks, QueNo || '[')), ']') - LENGTH(QueNo) - 1
                        ),
                        '{', ''
                    ),
                    '}', ''
                ),
                ']'
            )
        ELSE '0'
    END AS Positive_Marks,
    CASE 
        WHEN INSTR(Negative_Marks, QueNo || '[') > 0 THEN
            TRIM(
                REPLACE(
                    REPLACE(
                        SUBSTR(
                            Negative_Marks,
                            INSTR(Negative_Marks, QueNo || '[') + LENGTH(QueNo) + 1,
                            INSTR(SUBSTR(Negative_Marks, INSTR(Negative_Marks, QueNo || '[')), ']') - LENGTH(QueNo) - 1
                        ),
                        '{', ''
                    ),
                    '}', ''
                ),
                ']'
            )
        ELSE '0'
    END AS Negative_Marks,
	Name,
	Scanned_Total_Positive_Marks,
	Scanned_Total_Negative_Marks,
    Multi_Attempt_Question_Marks,
	Total_Marks,
	No_Of_Questions,
	Exam_Master_Total_Marks
FROM AnswerList
ORDER BY RollNo";
                }
                else if (_dbManager.dbSourceName == "SQL Server Database")
                {
                    // Only a single space is tested for N/A. SQL Server ignores trailing spaces
                    // when comparing strings, so an empty string also matches. The marks
                    // extraction follows the start-position CHARINDEX pattern of the inner query.
                    query += @")
SELECT 
    institute_Name,
    Exam,
    Exam_Date,
    RollNo,
    FullName,
    QueNo,
    CASE 
        WHEN All_Attempt_Answer = ' ' THEN 'N/A' 
        ELSE All_Attempt_Answer 
    END AS All_Attempt_Answer,
    CASE 
        WHEN Answer_Key_WithoutDigit = ' ' THEN 'N/A' 
        ELSE Answer_Key_WithoutDigit 
    END AS Answer_Key_WithoutDigit,
    CASE 
        WHEN CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Positive_Marks) > 0 THEN
            LTRIM(RTRIM(
                REPLACE(
                    REPLACE(
                        SUBSTRING(
                            Positive_Marks,
                            CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Positive_Marks) + LEN(CAST(QueNo AS VARCHAR)) + 1,
                            CHARINDEX(']', Positive_Marks, CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Positive_Marks)) - CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Positive_Marks) - LEN(CAST(QueNo AS VARCHAR)) - 1
                        ),
                        '{', ''
                    ),
                    '}', ''
                )
            ))
        ELSE '0'
    END AS Positive_Marks,
    CASE 
        WHEN CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Negative_Marks) > 0 THEN
            LTRIM(RTRIM(
                REPLACE(
                    REPLACE(
                        SUBSTRING(
                            Negative_Marks,
                            CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Negative_Marks) + LEN(CAST(QueNo AS VARCHAR)) + 1,
                            CHARINDEX(']', Negative_Marks, CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Negative_Marks)) - CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Negative_Marks) - LEN(CAST(QueNo AS VARCHAR)) - 1
                        ),
                        '{', ''
                    ),
                    '}', ''
                )
            ))
        ELSE '0'
    END AS Negative_Marks,
	Name,
	Scanned_Total_Positive_Marks,
	Scanned_Total_Negative_Marks,
    Multi_Attempt_Question_Marks,
	Total_Marks,
	No_Of_Questions,
	Exam_Master_Total_Marks
FROM AnswerList
ORDER BY RollNo";
                }

                // The query text is complete at this point; every value the user chose goes in as
                // a parameter, never as part of the string.
                DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                // The batch id is bound as the combo box's value text.
                AddParameter(cmd, "@BatchId", batchId);

                if (instituteId != null)
                {
                    // Bound only when the institute clause was appended, matching the test used
                    // above.
                    AddParameter(cmd, "@InstId", instituteId);
                }

                // SQLite compares dates as text, so the parameters are formatted yyyy-MM-dd to
                // match the rebuilt Exam_Date strings; other providers receive DateTime values.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string formattedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", formattedFromDate);
                    }
                    // Bound whenever toDate has a value, even when only the start-date condition
                    // or no date condition is in the query.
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

                var adapter = _dbManager.CreateDataAdapter(cmd);
                var dataSet = new DataSet();
                // The table name given here is the one read back on the next check, so the two
                // must stay the same.
                adapter.Fill(dataSet, "IndividualStudentWise_DataTable");

                // With no rows, a message is shown and the method returns before any report object
                // is created or the viewer is touched.
                if (dataSet.Tables["IndividualStudentWise_DataTable"].Rows.Count == 0)
                {
                    // The message names the date range whenever either date was supplied,
                    // including the toDate-only case, where no date condition was applied.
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

                // The report object is bound to the whole DataSet, so its table is matched by the
                // name used when filling.
                var IndivisualStudentWiseReport = new IndivisualStudentWiseReport();
                IndivisualStudentWiseReport.SetDataSource(dataSet);
                // The report is added to the form's reportDocuments collection before it is shown.
                reportDocuments.Add(IndivisualStudentWiseReport);

                // Portrait page settings are applied before the report is assigned to the viewer.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(IndivisualStudentWiseReport);

                // The viewer is made visible and then given this report as its source.
                IndivisualStudentWiseReportViewer.Visible = true;
                IndivisualStudentWiseReportViewer.ReportSource = IndivisualStudentWiseReport;
            }
            catch (Exception ex)
            {
                // Failures are logged with the method name, the line number from
                // GetCurrentLineNumber and FormName. This path shows no message box, so an error
                // leaves the viewer as it was.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
    }
}
