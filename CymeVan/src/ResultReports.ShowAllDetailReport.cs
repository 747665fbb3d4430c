/*
 * Builds a per-candidate, per-question detail report from scanned OMR answers and shows it in a
 * Crystal Reports viewer on the form. ShowAllDetailReport composes one SQL statement in three
 * pieces. First comes a dialect-specific CTE that joins scanned answers to candidates, institutes,
 * generated exam questions, sections and exams. Next is an optional organisation filter that has
 * to land inside that CTE, and last a dialect-specific outer SELECT ordered by roll number. The
 * finished text runs through the form's database manager into a DataSet, which becomes the data
 * source of an IndivisualStudentWiseReport. An empty result shows a message instead, and
 * exceptions are logged, not thrown.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing.Printing;
using CrystalDecisions.Shared;
using MetroFramework;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Drawing.Drawing2D;
using System.Data.Common;
namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// Yields one row per candidate and question. The answer, answer-key and marks columns each
        /// hold every question packed into one string as number[value] segments. The SQL slices out
        /// the segment whose number matches QueNo, giving 'N/A' for a missing answer or key and '0'
        /// for missing marks.
        /// </summary>
        private void ShowAllDetailReport()
        {
            // Failures in the connection, the query, the fill or the report load all end in the
            // catch below.
            try
            {

                // Called before any command is created; the command further down is built on the
                // form's connection field.
                DbConnecton();

                // SQL queries for SQLite and SQL Server
                string commandText = "";

                // The dialect is picked by exact match on the manager's source name. The same test
                // later picks the closing SELECT, so the CTE and the outer query come from the
                // same dialect.
                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // SQLite slicing, worked for '1[A]2[{B,C}]' and QueNo 2: INSTR finds '2[' at
                    // 5, so SUBSTR starts at 5+1+1=7. In the tail starting at 5, ']' is the 8th
                    // character, so the length is 8-1-1=6 and the slice is '{B,C}]'. Removing the
                    // braces leaves 'B,C]', and TRIM with ']' strips the bracket the length still
                    // includes, giving 'B,C'. Every joined table's DeleteStatus must equal 0, so a
                    // row with no match in any LEFT JOINed table is filtered out, because NULL = 0
                    // is not true. DISTINCT collapses duplicate joined rows.
                    commandText = @"WITH AnswerList AS (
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
        AND EM.DeleteStatus = 0";
                }
                else if (_dbManager.dbSourceName == "SQL Server Database")
                {
                    // SQL Server form of the same CTE. QueNo is cast to VARCHAR so that '+'
                    // concatenates text instead of adding numbers, and CHARINDEX takes the search
                    // text first. Here the length comes from the ']' that a CHARINDEX finds when
                    // starting at the segment itself. With '1[A]2[{B,C}]' and QueNo 2, that ']'
                    // sits at 12, so the length is 12-5-1-1=5 and the slice is '{B,C}' with no
                    // bracket. That is why only LTRIM/RTRIM follow the brace removal. Blank
                    // Total_Marks becomes 0; other values are cast to REAL.
                    commandText = @"WITH AnswerList AS (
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
        AND EM.DeleteStatus = 0";
                }

                // Add filtering by OrgId if necessary
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // This clause is appended while the text still ends inside the CTE's WHERE. It
                    // must come before the closing ")" and the outer SELECT that are added below,
                    // or it would land after ORDER BY. Users whose LogUserId is "Obvitra", and
                    // any OrgId of 0, see every organisation.
                    commandText += " AND OSA.OrganizationId = @OrgId";
                }

                // Complete the SQL query with ordering
                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // Closes the CTE and adds the SQLite outer SELECT. Answer and key values that
                    // are still blank after extraction are shown as 'N/A', checking both '' and '
                    // '. Marks are cut from Positive_Marks and Negative_Marks by the same
                    // SUBSTR/INSTR/TRIM slicing as the CTE. If there is no segment for the
                    // question, or the marks string is NULL (INSTR then returns NULL), the value
                    // falls to '0'. Sorting by RollNo keeps each candidate's rows together.
                    commandText += @")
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
                    // SQL Server outer SELECT. Only ' ' is tested for blanks, because SQL Server
                    // ignores trailing spaces when comparing strings with =, so an empty string
                    // matches too. Marks use the same CHARINDEX slicing as the CTE, returning '0'
                    // when the question has no segment in the marks string.
                    commandText += @")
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


                // Create a command object
                DbCommand command = _dbManager.CreateCommand(commandText, connection);
                // @OrgId is bound on every path, whether or not the organisation clause was
                // appended to the text above.
                AddParameter(command, "@OrgId", OrgId);
                // Create a data adapter
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);

                // Create a DataSet to hold the data
                DataSet ds = new DataSet();
                // Runs the composed query and stores its rows under this table name. The emptiness
                // check below reads the table back by that same name, and the whole DataSet is
                // passed to the report.
                adapter.Fill(ds, "IndividualStudentWise_DataTable");

                // An exam with no matching scanned rows, or rows removed by the DeleteStatus and
                // organisation filters, ends up here.
                if (ds.Tables["IndividualStudentWise_DataTable"].Rows.Count == 0)
                {
                    // No report is built in this case, and the viewer keeps whatever it was
                    // showing before.
                    MessageBox.Show("No result found for the specified Exam.");
                    return;
                }
                else
                {
                    // A fresh report instance is created on each successful call and then added to
                    // the form's reportDocuments collection.
                    IndivisualStudentWiseReport individualReport = new IndivisualStudentWiseReport();
                    individualReport.SetDataSource(ds);
                    reportDocuments.Add(individualReport);
                    // Applies the portrait page layout through the shared ReportPageDesignSettings
                    // helper before the viewer is given the report.
                    ReportPageDesignSettings.SetReportPageSettingsPortrait(individualReport);
                    IndivisualStudentWiseReportViewer.Visible = true;
                    // Assigning ReportSource is what makes the viewer display the newly loaded
                    // report.
                    IndivisualStudentWiseReportViewer.ReportSource = individualReport;

                }
            }
            catch (Exception ex)
            {
                // Handle exceptions appropriately
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // The error is logged with the method name, FormName and a line number and is not
                // rethrown. The caller carries on normally, and the viewer is left in its earlier
                // state.
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
    }
}
