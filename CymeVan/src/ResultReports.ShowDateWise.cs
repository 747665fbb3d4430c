/*
 * Builds a per-question, per-candidate result report from scanned answer sheets, filtered by exam
 * date, and routes the form's second report button to the right report builder. ShowDateWise picks
 * SQL text for SQLite or SQL Server and appends an organization filter and a date condition inside
 * a common table expression. It then closes that expression with an outer select, binds parameters
 * in the form each dialect compares against, and fills a DataSet that feeds a Crystal Reports
 * document shown in a viewer. btnShowReport2_Click reads the filter combos and date pickers,
 * validates the dates, and calls one or more report methods depending on which filters are chosen.
 * Errors in both methods go to LogError with the method name, form name and a line number rather
 * than being shown.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// ShowDateWise appends every report it builds here, so the form keeps each one referenced;
        /// nothing in this method removes entries.
        /// </summary>
        private List<ReportDocument> reportDocuments = new List<ReportDocument>();

        /// <summary>
        /// Null dates mean no bound on that side. Both set gives an inclusive BETWEEN range, and
        /// only fromDate gives an exact-day match. Only toDate, or neither, adds no date condition,
        /// so every date is returned.
        /// </summary>
        private void ShowDateWise(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                // Called before the command is built, since CreateCommand below takes the shared
                // connection field.
                DbConnecton();
                // Holds the SQL text built in pieces below; if dbSourceName matches neither
                // database name, the CTE text is never set.
                string query = "";

                // Each scanned answer row is joined to its candidate, institute, the exam's
                // question rows and sections, and the exam itself, giving one row per question.
                // The WHERE demands DeleteStatus = 0 on every joined table. A row with no match in
                // any LEFT JOIN has NULL there, the comparison is not true, and the row is
                // dropped. Total_Marks and the exam's TotalMarks become 0 when null or empty.
                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // Answer strings hold segments of the form QueNo[...], and the CASE pulls out
                    // the one for GE.QueNo. With All_Attempt_Answer '1[{A}]2[{B}]' and QueNo 2,
                    // INSTR finds '2[' at 7, so the start is 7+1+1 = 9. The length is the position
                    // of ']' within the tail '2[{B}]' (6) minus 1 minus 1 = 4, so SUBSTR gives
                    // '{B}]'. Removing braces leaves 'B]', and TRIM with ']' strips the bracket,
                    // giving 'B'. A missing segment, or a null or single-space column, gives
                    // 'N/A'.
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
        AND EM.DeleteStatus = 0";
                }
                else if (_dbManager.dbSourceName == "SQL Server Database")
                {
                    // Same extraction in T-SQL, but the length is measured between the two
                    // positions, so the ']' is excluded and no bracket trim is needed. With
                    // '1[{A}]2[{B}]' and QueNo 2, CHARINDEX finds '2[' at 7 and the start is 9.
                    // CHARINDEX of ']' from 7 is 12, and 12-7-1-1 = 3, so SUBSTRING gives '{B}'.
                    // After brace removal and LTRIM/RTRIM the result is 'B'. CAST makes QueNo text
                    // so + joins it to '['.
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
        AND EM.DeleteStatus = 0";
                }

                // The "Obvitra" user, or an OrgId of 0, sees rows from all organizations.
                // Everyone else sees only their own OrgId. @OrgId is still bound at line 266 even
                // when this text is not appended.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // Stays empty when no fromDate is given, which leaves the query with no date
                // condition.
                string dateWhereClause = string.Empty;

                if (fromDate.HasValue && toDate.HasValue)
                {
                    // For SQLite, Exam_Date is read as text with the day at characters 1–2, month
                    // at 4–5 and year at 7–10, then rebuilt as yyyy-MM-dd. That text is compared
                    // against parameters in the same format, which orders correctly because year,
                    // month and day run from most to least significant. Text that does not form a
                    // valid date makes strftime return NULL, so the row falls out. For SQL Server,
                    // style 105 in CONVERT reads dd-mm-yyyy text.
                    dateWhereClause = _dbManager.providerName == "System.Data.SQLite" ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate" : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only a start date, the exam date must equal it exactly, so a single day
                    // is reported.
                    dateWhereClause = _dbManager.providerName == "System.Data.SQLite" ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate" : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // Appended before the closing parenthesis added next, so the organization and date
                // conditions both land in the CTE's WHERE, not the outer select.
                query += dateWhereClause;
                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // Closes the CTE and selects from it ordered by RollNo. Answers that came out
                    // empty become 'N/A': with '3[]' and QueNo 3, the extraction yields ']', which
                    // TRIM turns into '', which this CASE turns into 'N/A'. Positive_Marks and
                    // Negative_Marks are pulled per question with the same segment logic as the
                    // answers. A missing segment or a NULL column leaves INSTR not positive, so
                    // the mark becomes '0'.
                    query += ")\r\nSELECT \r\n    institute_Name,\r\n    Exam,\r\n    Exam_Date,\r\n    RollNo,\r\n    FullName,\r\n    QueNo,\r\n    CASE \r\n        WHEN All_Attempt_Answer = ' ' OR All_Attempt_Answer = '' THEN 'N/A' \r\n        ELSE All_Attempt_Answer \r\n    END AS All_Attempt_Answer,\r\n    CASE \r\n        WHEN Answer_Key_WithoutDigit = '' OR Answer_Key_WithoutDigit = ' ' THEN 'N/A' \r\n        ELSE Answer_Key_WithoutDigit \r\n    END AS Answer_Key_WithoutDigit,\r\n    CASE \r\n        WHEN INSTR(Positive_Marks, QueNo || '[') > 0 THEN\r\n            TRIM(\r\n                REPLACE(\r\n                    REPLACE(\r\n                        SUBSTR(\r\n                            Positive_Marks,\r\n                            INSTR(Positive_Marks, QueNo || '[') + LENGTH(QueNo) + 1,\r\n                            INSTR(SUBSTR(Positive_Marks, INSTR(Positive_Marks, QueNo || '[')), ']') - LENGTH(QueNo) - 1\r\n                        ),\r\n                        '{', ''\r\n                    ),\r\n                    '}', ''\r\n                ),\r\n                ']'\r\n            )\r\n        ELSE '0'\r\n    END AS Positive_Marks,\r\n    CASE \r\n        WHEN INSTR(Negative_Marks, QueNo || '[') > 0 THEN\r\n            TRIM(\r\n                REPLACE(\r\n                    REPLACE(\r\n                        SUBSTR(\r\n                            Negative_Marks,\r\n                            INSTR(Negative_Marks, QueNo || '[') + LENGTH(QueNo) + 1,\r\n                            INSTR(SUBSTR(Negative_Marks, INSTR(Negative_Marks, QueNo || '[')), ']') - LENGTH(QueNo) - 1\r\n                        ),\r\n                        '{', ''\r\n                    ),\r\n                    '}', ''\r\n                ),\r\n                ']'\r\n            )\r\n        ELSE '0'\r\n    END AS Negative_Marks,\r\n\tName,\r\n\tScanned_Total_Positive_Marks,\r\n\tScanned_Total_Negative_Marks,\r\n    Multi_Attempt_Question_Marks,\r\n\tTotal_Marks,\r\n\tNo_Of_Questions,\r\n\tExam_Master_Total_Marks\r\nFROM AnswerList\r\nORDER BY RollNo";
                }
                else if (_dbManager.dbSourceName == "SQL Server Database")
                {
                    // T-SQL form of the outer select. Only ' ' is tested, but SQL Server ignores
                    // trailing spaces when comparing strings, so an empty extraction also equals '
                    // ' and becomes 'N/A'. This column list has no Exam_Date, unlike the SQLite
                    // one.
                    query += ")\r\nSELECT \r\n    institute_Name,\r\n    Exam,\r\n    RollNo,\r\n    FullName,\r\n    QueNo,\r\n    CASE \r\n        WHEN All_Attempt_Answer = ' ' THEN 'N/A' \r\n        ELSE All_Attempt_Answer \r\n    END AS All_Attempt_Answer,\r\n    CASE \r\n        WHEN Answer_Key_WithoutDigit = ' ' THEN 'N/A' \r\n        ELSE Answer_Key_WithoutDigit \r\n    END AS Answer_Key_WithoutDigit,\r\n    CASE \r\n        WHEN CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Positive_Marks) > 0 THEN\r\n            LTRIM(RTRIM(\r\n                REPLACE(\r\n                    REPLACE(\r\n                        SUBSTRING(\r\n                            Positive_Marks,\r\n                            CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Positive_Marks) + LEN(CAST(QueNo AS VARCHAR)) + 1,\r\n                            CHARINDEX(']', Positive_Marks, CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Positive_Marks)) - CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Positive_Marks) - LEN(CAST(QueNo AS VARCHAR)) - 1\r\n                        ),\r\n                        '{', ''\r\n                    ),\r\n                    '}', ''\r\n                )\r\n            ))\r\n        ELSE '0'\r\n    END AS Positive_Marks,\r\n    CASE \r\n        WHEN CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Negative_Marks) > 0 THEN\r\n            LTRIM(RTRIM(\r\n                REPLACE(\r\n                    REPLACE(\r\n                        SUBSTRING(\r\n                            Negative_Marks,\r\n                            CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Negative_Marks) + LEN(CAST(QueNo AS VARCHAR)) + 1,\r\n                            CHARINDEX(']', Negative_Marks, CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Negative_Marks)) - CHARINDEX(CAST(QueNo AS VARCHAR) + '[', Negative_Marks) - LEN(CAST(QueNo AS VARCHAR)) - 1\r\n                        ),\r\n                        '{', ''\r\n                    ),\r\n                    '}', ''\r\n                )\r\n            ))\r\n        ELSE '0'\r\n    END AS Negative_Marks,\r\n\tName,\r\n\tScanned_Total_Positive_Marks,\r\n\tScanned_Total_Negative_Marks,\r\n    Multi_Attempt_Question_Marks,\r\n\tTotal_Marks,\r\n\tNo_Of_Questions,\r\n\tExam_Master_Total_Marks\r\nFROM AnswerList\r\nORDER BY RollNo";
                }

                // Parameters are added only after the full text is built, so every placeholder the
                // query uses is already in it.
                DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                // SQLite gets dates as yyyy-MM-dd strings to match the text the strftime
                // expression produces; SQL Server gets DateTime values. @ToDate is bound whenever
                // toDate is set, even when only toDate is given and no condition uses it.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string sqliteFormattedFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", sqliteFormattedFromDate);
                    }
                    if (toDate.HasValue)
                    {
                        string sqliteFormattedToDate = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", sqliteFormattedToDate);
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
                // Fill runs the command and loads the rows into a table named
                // IndividualStudentWise_DataTable; the empty check below reads the table by that
                // same name.
                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "IndividualStudentWise_DataTable");
                // With no rows the user is told, and no report is created or added to the list,
                // and the viewer is left unchanged.
                if (ds.Tables["IndividualStudentWise_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No result found for the selected Date Wise.");
                    return;
                }
                IndivisualStudentWiseReport rpt = new IndivisualStudentWiseReport();
                // The whole DataSet, not only the filled table, is given to the report as its
                // source.
                rpt.SetDataSource(ds);
                reportDocuments.Add(rpt);
                // Portrait page settings are applied before the report is handed to the viewer,
                // which is then made visible and pointed at it.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(rpt);
                IndivisualStudentWiseReportViewer.Visible = true;
                IndivisualStudentWiseReportViewer.ReportSource = rpt;
            }
            catch (Exception e)
            {
                // Errors are only logged, with this method's name, the form name and a line
                // number; the user gets no message and the viewer keeps whatever it showed before.
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(e.Message, MethodName, FormName, LineNo);
            }
        }

        /// <summary>
        /// Routes the second report button by which filters are set. A combo counts as unselected
        /// when its value is '--Select--' or '0'; the paper series and barcode combos are also
        /// tested by SelectedIndex 0 and Text.
        /// </summary>
        private void btnShowReport2_Click(object sender, EventArgs e)
        {
            // Runs before the try, so an exception from it is not caught or logged here.
            CheckAppliedRights();
            try
            {
                // A date counts only when its picker is checked, and .Date drops the time so
                // comparisons cover whole days.
                DateTime? fromDate2 = dtpFromExam2.Checked ? (DateTime?)dtpFromExam2.Value.Date : (DateTime?)null;
                DateTime? toDate2 = dtpToExam2.Checked ? (DateTime?)dtpToExam2.Value.Date : (DateTime?)null;
                // Stops with no report when DateFilterValidation rejects the pair.
                if (!DateFilterValidation(fromDate2, toDate2))
                    return;
                // If any of these combos has a null SelectedValue, ToString throws and the catch
                // below logs it. With nothing selected and no dates, the all-details report is
                // shown.
                if ((cmbInstituteName2.SelectedValue.ToString() == "--Select--" || cmbInstituteName2.SelectedValue.ToString() == "0") &&
    (cmbExam2.SelectedValue.ToString() == "--Select--" || cmbExam2.SelectedValue.ToString() == "0") &&
    (cmbRollNo2.SelectedValue.ToString() == "--Select--" || cmbRollNo2.SelectedValue.ToString() == "0") &&
    (CmbStudName2.SelectedValue.ToString() == "--Select--" || CmbStudName2.SelectedValue.ToString() == "0") &&
    (cmbBatchid2.SelectedValue.ToString() == "--Select--" || cmbBatchid2.SelectedValue.ToString() == "0") &&
     (cmbPaperSeries2.SelectedIndex == 0 || cmbPaperSeries2.Text == "--Select--") &&
    (cmbBarcode2.SelectedValue.ToString() == "--Select--" || cmbBarcode2.SelectedValue.ToString() == "0") &&
    !fromDate2.HasValue && !toDate2.HasValue)
                {
                    ShowAllDetailReport2();
                }
                else
                {
                    // The checks below are separate ifs, not else-ifs, so one click can run
                    // several report methods when more than one condition holds. For example,
                    // choosing institute, batch and paper series together runs
                    // ShowBatchIdWiseReport2 and then ShowPaperSeriesWise2. This first check needs
                    // an institute and nothing else.
                    if (cmbInstituteName2.SelectedValue.ToString() != "--Select--" && cmbInstituteName2.SelectedValue.ToString() != "0" && (cmbExam2.SelectedValue.ToString() == "--Select--" || cmbExam2.SelectedValue.ToString() == "0") && (cmbRollNo2.SelectedValue.ToString() == "--Select--" || cmbRollNo2.SelectedValue.ToString() == "0") && (CmbStudName2.SelectedValue.ToString() == "--Select--" || CmbStudName2.SelectedValue.ToString() == "0") && (cmbBatchid2.SelectedValue.ToString() == "--Select--" || cmbBatchid2.SelectedValue.ToString() == "0") && (cmbPaperSeries2.SelectedIndex == 0 || cmbPaperSeries2.Text == "--Select--") && (cmbBarcode2.SelectedValue.ToString() == "--Select--" || cmbBarcode2.SelectedValue.ToString() == "0"))
                    {
                        ShowInstituteWiseReport2(fromDate2, toDate2);
                    }
                    // Exam chosen without an institute.
                    if (this.cmbExam2.SelectedValue.ToString() != "--Select--" && this.cmbExam2.SelectedValue.ToString() != "0" && (this.cmbInstituteName2.SelectedValue.ToString() == "--Select--" || this.cmbInstituteName2.SelectedValue.ToString() == "0"))
                    {
                        this.ShowExamWiseReport2(fromDate2, toDate2);
                    }
                    // Exam with an institute calls the same exam report as the case above, so the
                    // institute choice does not change which method runs.
                    if (this.cmbExam2.SelectedValue.ToString() != "--Select--" && this.cmbExam2.SelectedValue.ToString() != "0" && this.cmbInstituteName2.SelectedValue.ToString() != "--Select--" && this.cmbInstituteName2.SelectedValue.ToString() != "0")
                    {
                        this.ShowExamWiseReport2(fromDate2, toDate2);
                    }
                    // A roll number without an institute; this also needs the student combo to
                    // hold exactly two items.
                    if (this.cmbRollNo2.Items.Count >= 0 && this.CmbStudName2.Items.Count == 2 && (this.cmbInstituteName2.SelectedValue.ToString() == "--Select--" || this.cmbInstituteName2.SelectedValue.ToString() == "0") && this.cmbRollNo2.SelectedValue.ToString() != "--Select--" && this.cmbRollNo2.SelectedValue.ToString() != "0")
                    {
                        this.ShowRollNoWiseReport2(fromDate2, toDate2);
                    }
                    // The mirror case: a student name without an institute needs the roll-number
                    // combo to hold exactly two items.
                    if (this.CmbStudName2.Items.Count >= 0 && this.cmbRollNo2.Items.Count == 2 && (this.cmbInstituteName2.SelectedValue.ToString() == "--Select--" || this.cmbInstituteName2.SelectedValue.ToString() == "0") && this.CmbStudName2.SelectedValue.ToString() != "--Select--" && this.CmbStudName2.SelectedValue.ToString() != "0")
                    {
                        this.ShowStudentWiseReport2(fromDate2, toDate2);
                    }
                    // With an institute chosen, a roll-number selection goes to
                    // ShowStudentWiseReport2, not ShowRollNoWiseReport2; the next check does the
                    // same for a student-name selection.
                    if (this.cmbInstituteName2.SelectedValue.ToString() != "--Select--" && this.cmbInstituteName2.SelectedValue.ToString() != "0" && this.cmbRollNo2.Items.Count >= 0 && this.CmbStudName2.Items.Count == 2 && (this.cmbRollNo2.SelectedValue.ToString() != "--Select--" && this.cmbRollNo2.SelectedIndex != 0) && this.cmbRollNo2.SelectedValue.ToString() != "--Select--" && this.cmbRollNo2.SelectedValue.ToString() != "0")
                    {
                        this.ShowStudentWiseReport2(fromDate2, toDate2);
                    }
                    if (this.cmbInstituteName2.SelectedValue.ToString() != "--Select--" && this.cmbInstituteName2.SelectedValue.ToString() != "0" && this.CmbStudName2.Items.Count >= 0 && this.cmbRollNo2.Items.Count == 2 && (this.CmbStudName2.SelectedValue.ToString() != "--Select--" && this.CmbStudName2.SelectedIndex != 0) && this.CmbStudName2.SelectedValue.ToString() != "--Select--" && this.CmbStudName2.SelectedValue.ToString() != "0")
                    {
                        this.ShowStudentWiseReport2(fromDate2, toDate2);
                    }
                    // Batch without an institute; the following check covers batch with an
                    // institute, and both call the same method.
                    if (this.cmbBatchid2.Items.Count >= 0 && (this.cmbInstituteName2.SelectedValue.ToString() == "--Select--" || this.cmbInstituteName2.SelectedValue.ToString() == "0") && this.cmbBatchid2.SelectedValue.ToString() != "--Select--" && this.cmbBatchid2.SelectedValue.ToString() != "0")
                    {
                        this.ShowBatchIdWiseReport2(fromDate2, toDate2);
                    }
                    if (this.cmbInstituteName2.SelectedValue.ToString() != "--Select--" && cmbInstituteName2.SelectedValue.ToString() != "0" && this.cmbBatchid2.SelectedValue.ToString() != "--Select--" && this.cmbBatchid2.SelectedValue.ToString() != "0")
                    {
                        this.ShowBatchIdWiseReport2(fromDate2, toDate2);
                    }
                    // Paper series and barcode run whenever their combo is past index 0, in
                    // addition to any report already run above.
                    if (cmbPaperSeries2.SelectedIndex != 0 && this.cmbPaperSeries2.Text != "--Select--")
                    {
                        this.ShowPaperSeriesWise2(fromDate2, toDate2);
                    }
                    if (this.cmbBarcode2.SelectedIndex != 0 && this.cmbBarcode2.Text != "--Select--")
                    {
                        this.ShowBarcodeWise2(fromDate2, toDate2);
                    }

                    // Only dates set and no combo chosen is handled by ShowDateWise2. A date
                    // combined with any combo is passed to that combo's report method instead.
                    if ((cmbInstituteName2.SelectedValue.ToString() == "--Select--" || cmbInstituteName2.SelectedValue.ToString() == "0") && (cmbExam2.SelectedValue.ToString() == "--Select--" || cmbExam2.SelectedValue.ToString() == "0") && (cmbRollNo2.SelectedValue.ToString() == "--Select--" || cmbRollNo2.SelectedValue.ToString() == "0") && (CmbStudName2.SelectedValue.ToString() == "--Select--" || CmbStudName2.SelectedValue.ToString() == "0") && (cmbBatchid2.SelectedValue.ToString() == "--Select--" || cmbBatchid2.SelectedValue.ToString() == "0") && (cmbPaperSeries2.SelectedIndex == 0 || cmbPaperSeries2.Text == "--Select--") && (cmbBarcode2.SelectedValue.ToString() == "--Select--" || cmbBarcode2.SelectedValue.ToString() == "0") && (fromDate2.HasValue || toDate2.HasValue))
                    {
                        ShowDateWise2(fromDate2, toDate2);
                    }
                }
            }
            catch (Exception ex)
            {
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, LineNo);
            }
            // Runs after the try/catch, so it runs even when an error was logged. The activity is
            // recorded only when FinalReportViewer is visible, a viewer that no line in this
            // method sets.
            if (FinalReportViewer.Visible)
            {
                _activityLogger.LogActivity("View Individual Section Wise Reports", "Results - Individual Section Wise Report", LogUserId);
            }
        }

    }
}
