/*
 * Builds and shows a per-question result report for one student. ShowStudentWiseReport reads the
 * student, exam and institute selections from the form's combo boxes. It picks one of two SQL
 * dialects by the database manager's source name. It then appends optional organization,
 * exam-date, institute and exam filters inside a common table expression and closes it with an
 * outer SELECT. The bound parameters fill a DataSet table, and if rows come back that table feeds
 * a Crystal Reports document shown in the form's viewer. Bad selections and empty results end with
 * a message box; any other exception is logged.
 */
using CsvHelper;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MetroFramework.Controls;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.VisualBasic;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;
using static System.Net.WebRequestMethods;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ListView;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// Both dates are optional. With both set, exams are filtered to the inclusive range; with
        /// only fromDate, to that single day; with only toDate, or neither, no date filter is
        /// applied.
        /// </summary>
        private void ShowStudentWiseReport(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // A null SelectedValue means no student is chosen, and the student id is the one
                // filter the query always needs. The check runs before any connection work.
                if (CmbStudName.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Student Name.");
                    return;
                }
                // Runs once before any query text is built; the command created near the end uses
                // the form's connection.
                DbConnecton();

                int studId;
                try
                {
                    // Only InvalidCastException is caught here. A non-numeric value raises
                    // FormatException instead, which reaches the outer handler and is logged
                    // rather than shown.
                    studId = Convert.ToInt32(CmbStudName.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Student ID is not valid.");
                    return;
                }

                int examId;
                try
                {
                    // Convert.ToInt32 turns a null SelectedValue into 0. Zero later means no exam
                    // filter, so an unselected exam reports across all exams.
                    examId = Convert.ToInt32(cmbExam.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                int instId;
                try
                {
                    // As with the exam, an unselected institute becomes 0 and skips the institute
                    // filter.
                    instId = Convert.ToInt32(cmbInstituteName.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected institute ID is not valid.");
                    return;
                }

                string query = "";

                // SQLite dialect. Each answer string holds entries shaped like QueNo[...]. For
                // question 3 in "1[A]2[B]3[{C}]", INSTR finds "3[" at 9 and the start is 9+1+1=11.
                // The searched tail "3[{C}]" has "]" at 6, giving length 6-1-1=4. SUBSTR yields
                // "{C}]", brace removal gives "C]", and TRIM with "]" leaves "C". Rows with a
                // missing joined record fail the DeleteStatus = 0 tests, because NULL never equals
                // 0.
                if (_dbManager.dbSourceName == "SQLite Database")
                {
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
        AND CM.id = @StudId";
                }
                else if (_dbManager.dbSourceName == "SQL Server Database")
                {
                    // SQL Server dialect of the same extraction. CHARINDEX with a start position
                    // finds the closing bracket directly. For the same "3[{C}]" example, "]" is at
                    // 14, so the length is 14-9-1-1=3 and the slice is "{C}" without the bracket.
                    // That is why only LTRIM/RTRIM are needed after the braces are removed. QueNo
                    // is cast to VARCHAR so it can be concatenated with "[".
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
        AND CM.id = @StudId";
                }
                // The organization filter is skipped for the user id compared here, or when OrgId
                // is 0, which lets those cases see every organization's rows.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }
                // Every filter appended from here up to the closing parenthesis lands inside the
                // CTE's WHERE clause, so the order of these appends matters.
                string dateFilter = string.Empty;
                if (fromDate.HasValue && toDate.HasValue)
                {
                    if (_dbManager.providerName == "System.Data.SQLite")
                    {
                        // Exam_Date is stored as day, month, year text at character positions 1-2,
                        // 4-5 and 7-10. It is rebuilt as yyyy-mm-dd so that string comparison with
                        // BETWEEN matches chronological order against the yyyy-MM-dd parameters
                        // bound later.
                        dateFilter = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate";
                    }
                    else
                    {
                        // Style 105 reads dd-mm-yyyy text, so the stored date and both parameters
                        // are converted to DATETIME before the inclusive range test.
                        dateFilter = " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                    }
                }
                else if (fromDate.HasValue)
                {
                    // Only a start date was given, so the report is limited to exams on exactly
                    // that day.
                    if (_dbManager.providerName == "System.Data.SQLite")
                    {
                        // Uses the same reassembly as the range filter, but with an equality test.
                        dateFilter = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate";
                    }
                    else
                    {
                        // Equality on converted DATETIME values, which compares the time parts
                        // too.
                        dateFilter = " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                    }
                }
                // Empty when no fromDate was given, which leaves the query without a date filter.
                query += dateFilter;
                // Zero stands for "all institutes", matching the null-to-0 conversion above.
                if (instId != 0)
                {
                    query += " AND OSA.InstId = @InstId";
                }
                // Zero stands for "all exams".
                if (examId != 0)
                {
                    query += " AND OSA.ExamId = @ExamId";
                }

                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // The leading ")" closes the CTE opened in the first part of the query. The
                    // outer SELECT maps blank answers to N/A and pulls this question's positive
                    // and negative marks with the same QueNo[...] extraction. It falls back to '0'
                    // when the question has no entry, and sorts by roll number.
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
                    // SQL Server version of the outer SELECT. It treats a single-space answer as
                    // N/A and extracts per-question marks with CHARINDEX and SUBSTRING, defaulting
                    // to '0'. The same ")" must close the CTE first.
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

                // The command is created against the finished query, after all dialect text and
                // filters have been appended.
                DbCommand cmd = _dbManager.CreateCommand(query, connection);
                // The four id parameters are added whether or not their matching clause was
                // appended. OrgId, studId, examId and instId are all bound as integers.
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@StudId", studId);
                AddParameter(cmd, "@ExamId", examId);
                AddParameter(cmd, "@InstId", instId);

                // The date parameter type depends on the provider. SQLite gets yyyy-MM-dd text to
                // compare with the rebuilt date string; the other provider gets DateTime values
                // for CONVERT to handle.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string fromDateStr = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", fromDateStr);
                    }
                    // ToDate is bound whenever it is set, even when fromDate is missing and no
                    // clause refers to it.
                    if (toDate.HasValue)
                    {
                        string toDateStr = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", toDateStr);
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

                // The adapter runs the command built above; the table name passed to Fill is the
                // same name used for the row-count check below.
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "IndividualStudentWise_DataTable");

                // An empty result stops before any report object is made. The message says whether
                // the date range took part in the search.
                if (ds.Tables["IndividualStudentWise_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected Student Name within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected Student Name.");
                    }
                    return;
                }

                // The report is only built once the table has at least one row.
                IndivisualStudentWiseReport rpt = new IndivisualStudentWiseReport();

                // The whole DataSet, including the named table, becomes the report's data source.
                rpt.SetDataSource(ds);

                // Each generated report is kept in the form's reportDocuments collection.
                reportDocuments.Add(rpt);
                // Portrait page settings are applied before the report is assigned to the viewer.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(rpt);

                // The viewer is made visible and given the report as its source, which displays
                // the filled data.
                IndivisualStudentWiseReportViewer.Visible = true;
                IndivisualStudentWiseReportViewer.ReportSource = rpt;
            }
            catch (Exception ex)
            {
                // Errors are not shown to the user. The message is logged with this method's name,
                // the form name and a line number from GetCurrentLineNumber.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNoInSource = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNoInSource);
            }
        }
    }
}
