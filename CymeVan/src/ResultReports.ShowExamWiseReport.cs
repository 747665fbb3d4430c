/*
 * Builds and shows a per-question, per-candidate answer report for one exam. ShowExamWiseReport
 * reads the exam and institute choices from the form's combo boxes and assembles one SQL text in
 * stages. It starts with a CTE head chosen by _dbManager.dbSourceName, then appends optional
 * organisation, institute and date filters into that CTE's WHERE clause. A closing SELECT, again
 * chosen by source name, completes the text. A DbDataAdapter fills table
 * "IndividualStudentWise_DataTable". A non-empty result is bound to an
 * IndivisualStudentWiseReport, added to reportDocuments and shown in
 * IndivisualStudentWiseReportViewer. The filters must be appended before the closing text, because
 * that text begins with the ")" that ends the CTE.
 */
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using CheckBox = System.Windows.Forms.CheckBox;
using CursorType = System.Windows.Forms.Cursor;
using DataTable = System.Data.DataTable;


namespace CymeVan
{
    public partial class ResultReports : Form
    {
        private void ShowExamWiseReport(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // SelectedValue is null when no exam is chosen, so the method stops before opening
                // a connection or building SQL.
                if (cmbExam.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Exam.");
                    return;
                }

                // Runs before any command is built; the command created further down uses the
                // form's connection field.
                DbConnecton();

                int examId;
                try
                {
                    // Convert.ToInt32 raises InvalidCastException for values that are not
                    // IConvertible. A non-numeric string raises FormatException instead, which
                    // falls through to the outer catch and is only logged.
                    examId = Convert.ToInt32(cmbExam.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                int selectedInstituteId;
                try
                {
                    // Convert.ToInt32(null) returns 0, so an empty institute selection becomes 0
                    // and the institute filter below is skipped.
                    selectedInstituteId = Convert.ToInt32(cmbInstituteName.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected institute ID is not valid.");
                    return;
                }

                string selectQuery = "";
                // The head is set only for these two exact source names; the two dialects differ
                // only in their string functions.
                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // Each answer column holds segments of the form QueNo[...]. For a row's QueNo,
                    // INSTR finds "QueNo[" at p. The substring starts just past the '[' at
                    // p+LENGTH(QueNo)+1. Its length is the offset of the first ']' after p minus
                    // LENGTH(QueNo)+1. The braces are then removed and a trailing ']' is trimmed.
                    // For example, with "3[{B}]4[{C}]" and QueNo 4, p is 7, the start is 9 and the
                    // length is 6-1-1=4. That gives "{C}]", which becomes "C]" and then "C". NULL,
                    // a single space, or no segment for the question yields 'N/A'.
                    selectQuery = @"WITH AnswerList AS (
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
        AND OSA.ExamId = @ExamId";
                }
                else if (_dbManager.dbSourceName == "SQL Server Database")
                {
                    // Same extraction as the SQLite head, using CHARINDEX(needle, haystack) and
                    // QueNo cast to VARCHAR for concatenation. The ']' is searched from the match
                    // position p. Its absolute position minus p minus LEN(QueNo)+1 excludes the
                    // ']' itself, so only spaces need trimming. With "3[{B}]4[{C}]" and QueNo 4, p
                    // is 7 and ']' is at 12. That gives length 3, then "{C}", then "C". SQL Server
                    // ignores trailing spaces in '=', so the ' ' test also matches an empty
                    // string.
                    selectQuery = @"WITH AnswerList AS (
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
        AND OSA.ExamId = @ExamId";
                }

                // Skipping this filter lets the "Obvitra" login, or an OrgId of 0, see every
                // organisation. @OrgId is still bound below even when the text does not use it.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    selectQuery += " AND OSA.OrganizationId = @OrgId";
                }



                // An id of 0, including an empty selection, means all institutes. The clause still
                // lands inside the CTE's WHERE because the closing text is appended later.
                if (selectedInstituteId != 0)
                {
                    selectQuery += " AND OSA.InstId = @InstId";
                }

                string reportDate = string.Empty;

                // The date branch is chosen by providerName, not dbSourceName. In SQLite,
                // Exam_Date is text read as day at positions 1–2, month at 4–5 and year at 7–10.
                // It is rebuilt as yyyy-MM-dd so fixed-width text comparison orders correctly. In
                // SQL Server, style 105 parses the same day-month-year layout.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    reportDate = _dbManager.providerName == "System.Data.SQLite"
                ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only fromDate, the filter matches exam dates equal to that single day.
                    reportDate = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // An empty reportDate leaves the text unchanged, so no date condition applies.
                selectQuery += reportDate;
                

                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // Closes the CTE and turns a blank or single-space answer into 'N/A'.
                    // Per-question positive and negative marks are pulled from the Positive_Marks
                    // and Negative_Marks strings with the same QueNo[...] extraction as the head.
                    // When no segment exists, or the column is NULL and the INSTR test yields
                    // NULL, the CASE falls to '0'. Rows come out ordered by RollNo, which the
                    // report receives unchanged.
                    selectQuery += @")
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
                    // SQL Server closing text. Only ' ' is tested for 'N/A', but
                    // trailing-space-insensitive equality also catches ''. Marks extraction
                    // follows the CHARINDEX form of the head, and an absent segment gives '0'.
                    selectQuery += @")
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

                // All three id parameters are bound unconditionally, whether or not their clauses
                // were appended.
                DbCommand selectQueryCommand = _dbManager.CreateCommand(selectQuery, connection);
                AddParameter(selectQueryCommand, "@OrgId", OrgId);
                AddParameter(selectQueryCommand, "@ExamId", examId);
                AddParameter(selectQueryCommand, "@InstId", selectedInstituteId);

                // SQLite compares dates as text, so the values are bound as yyyy-MM-dd strings to
                // match the rebuilt Exam_Date. Other providers receive DateTime values for
                // CONVERT(DATETIME, ...).
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // Must use the same yyyy-MM-dd layout as the strftime rebuild, or BETWEEN
                        // and "=" compare text of different shapes.
                        string formattedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(selectQueryCommand, "@FromDate", formattedFromDate);
                    }

                    if (toDate.HasValue)
                    {
                        string formattedToDate = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(selectQueryCommand, "@ToDate", formattedToDate);
                    }
                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        // Bound only when present; the SQL text references @FromDate only when a
                        // date clause was added.
                        AddParameter(selectQueryCommand, "@FromDate", fromDate.Value);
                    }

                    if (toDate.HasValue)
                    {
                        AddParameter(selectQueryCommand, "@ToDate", toDate.Value);
                    }
                }
                // Fill creates the named table inside dataSet, and the row check below reads it
                // back by that same name.
                DbDataAdapter dataAdapter = _dbManager.CreateDataAdapter(selectQueryCommand);
                DataSet dataSet = new DataSet();
                dataAdapter.Fill(dataSet, "IndividualStudentWise_DataTable");

                if (dataSet.Tables["IndividualStudentWise_DataTable"].Rows.Count == 0)
                {
                    // The message depends on whether either date was supplied, even though toDate
                    // alone does not narrow the query.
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

                // The report is bound to the whole DataSet and added to the form's reportDocuments
                // list before being shown.
                IndivisualStudentWiseReport IndvRpt = new IndivisualStudentWiseReport();
                IndvRpt.SetDataSource(dataSet);
                reportDocuments.Add(IndvRpt);

                // Portrait page settings are applied before the report is handed to the viewer.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(IndvRpt);


                // The viewer is made visible first, then given this report as its source,
                // replacing any report it showed before.
                IndivisualStudentWiseReportViewer.Visible = true;
                IndivisualStudentWiseReportViewer.ReportSource = IndvRpt;
            }
            catch (Exception ex)
            {
                // Any exception, including FormatException from the id conversions and database
                // errors, is logged with the method name, FormName and line. No message box is
                // shown, so the viewer keeps its previous state.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }

        }
    }
}
