/*
 * Builds the per-question result report for one selected roll number and shows it in a Crystal
 * Reports viewer on the form. ShowRollNoWiseReport assembles one SQL statement in pieces: an
 * AnswerList CTE in the SQLite or SQL Server dialect, an optional organization filter, an optional
 * exam-date filter, and then a closing SELECT in the same dialect. The fragments must be appended
 * in that order, because the filters land inside the still-open CTE. The command is bound to
 * parameters, its rows fill a named DataTable, and that DataSet becomes the report's data source.
 * Any exception is logged rather than shown.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using WIA;
using System.Data.Common;
using System.Data.SQLite;
using System.Reflection;
using System.Management;
using CrystalDecisions.Windows.Forms;
using Newtonsoft.Json;
using CrystalDecisions.CrystalReports.Engine;
using static System.Net.Mime.MediaTypeNames;
using MetroFramework;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// The fromDate and toDate arguments are nullable. Both set gives an inclusive range, only
        /// fromDate matches that single day, and only toDate adds no date condition at all. If no
        /// row matches, the user gets a message and the viewer is left untouched.
        /// </summary>
        private void ShowRollNoWiseReport(DateTime? fromDate, DateTime? toDate)
        {
            try
            {

                // The guard runs before DbConnecton is called, so an empty roll-number combo box
                // returns without touching the database.
                if (cmbRollNo.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Roll Number.");
                    return;
                }

                // This is called before the command is built, because CreateCommand below takes
                // the form's connection.
                DbConnecton();

                string selectedRollno = cmbRollNo.SelectedValue.ToString();
                string query = string.Empty;

                // The CTE is opened here with "(" and is closed only by the text appended after
                // the filters. For each exam question GE.QueNo, the nested INSTR/SUBSTR takes the
                // text between "QueNo[" and the next "]". For example, with a value of
                // 1[{A}],2[{B}] and QueNo 2: INSTR gives 8, the start is 8+1+1=10, and the length
                // is 6-1-1=4, giving {B}]. Dropping the braces leaves B], and TRIM(...,']') yields
                // B. A missing entry gives N/A.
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
        AND OSA.RollNo = @Rollno";

                }
                else if (_dbManager.dbSourceName == "SQL Server Database")
                {
                    // This is the same CTE in T-SQL. QueNo is cast to VARCHAR so that +
                    // concatenates rather than adds. CHARINDEX with a start position returns the
                    // absolute index of "]". For 1[{A}],2[{B}] and QueNo 2 that is 13, so the
                    // length is 13-8-1-1=3 and the substring is {B}. No "]" remains to trim, so
                    // only LTRIM/RTRIM are applied. In both dialects, the DeleteStatus tests on
                    // left-joined tables sit in WHERE, so rows with no matching joined row are
                    // dropped because NULL = 0 is not true.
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
         AND OSA.RollNo = @Rollno";


                }

                // Apart from the literal user id shown, a nonzero OrgId narrows the CTE to that
                // organization. The @OrgId parameter is bound below whether or not this text is
                // added.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // The date filter is chosen by providerName, while the query dialect above is
                // chosen by dbSourceName. The two must agree for the appended SQL to parse.
                string dateCondition = string.Empty;

                // In SQLite, Exam_Date is rebuilt from characters 7–10, 4–5 and 1–2. For example,
                // 25-03-2024 becomes 2024-03-25, which is then compared as text with the
                // yyyy-MM-dd parameters. In SQL Server, style 105 reads dd-mm-yyyy, and both
                // bounds are inclusive.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) " +
                          "BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) " +
                          "BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only a start date, the filter keeps exams held on exactly that day, not
                    // from that day onward.
                    dateCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // This must be appended before the closing ")" below, so that the date test stays
                // inside AnswerList, where EM is in scope.
                query += dateCondition;

                // This closes the CTE and parses per-question marks from Positive_Marks and
                // Negative_Marks. It uses the same "QueNo[...]" extraction as the answers, but
                // yields '0' instead of N/A when a question has no entry. Both empty and
                // single-space answers become N/A. Rows are ordered by RollNo, which here is a
                // single value.
                if (_dbManager.dbSourceName == "SQLite Database")
                {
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

                    // This is the T-SQL form of the closing SELECT. It tests only ' ', but SQL
                    // Server ignores trailing spaces in equality, so an empty string also matches
                    // and becomes N/A, as it does in SQLite.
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


                // The command carries the fully assembled statement. Parameter names must match
                // the @ placeholders used in the appended fragments.
                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                // OrgId and the roll number are always bound, even when the organization filter
                // was skipped, and the roll number is passed as text.
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@Rollno", selectedRollno);

                // SQLite receives the dates as yyyy-MM-dd strings, because its filter compares
                // against strftime text. A toDate with no fromDate is still bound, although no
                // condition references it.
                if (_dbManager.providerName == "System.Data.SQLite")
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
                    // SQL Server receives DateTime values, which the CONVERT calls in the filter
                    // then handle with style 105.
                    if (fromDate.HasValue)
                    {
                        AddParameter(cmd, "@FromDate", fromDate.Value);
                    }

                    if (toDate.HasValue)
                    {
                        AddParameter(cmd, "@ToDate", toDate.Value);
                    }
                }

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet dataset = new DataSet();
                // The DataTable is named, and the empty check below looks it up by that same name.
                // The report's data source is the whole DataSet, not this one table.
                adapter.Fill(dataset, "IndividualStudentWise_DataTable");

                // The message depends on whether any date was passed, even though a lone toDate
                // does not filter the query.
                if (dataset.Tables["IndividualStudentWise_DataTable"].Rows.Count == 0)
                {
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected Roll Number within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected Roll Number.");
                    }
                    return;
                }

                // The new report document is added to reportDocuments on the form, so it stays
                // referenced after this method returns.
                IndivisualStudentWiseReport crystalReportResult = new IndivisualStudentWiseReport();
                crystalReportResult.SetDataSource(dataset);
                reportDocuments.Add(crystalReportResult);

                // Portrait page settings are applied before the document is handed to the viewer.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(crystalReportResult);

                // The viewer is made visible only on this success path. Earlier returns and
                // exceptions leave it as it was.
                IndivisualStudentWiseReportViewer.Visible = true;
                IndivisualStudentWiseReportViewer.ReportSource = crystalReportResult;
            }
            catch (Exception ex)
            {
                // Failures are only logged with this method's name, a line number and FormName.
                // The user sees no message, and nothing is displayed.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

    }
}
