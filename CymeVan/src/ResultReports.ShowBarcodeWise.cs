/*
 * Builds and shows a per-question result report for the one scanned OMR sheet barcode chosen in
 * cmbBarcode1. The results can be narrowed by institute, organization and exam date.
 * ShowBarcodeWise assembles provider-specific SQL in pieces: a common table expression that splits
 * each sheet's packed answer strings into one row per question, then the optional filters appended
 * inside that expression, then an outer SELECT that splits the packed mark strings the same way.
 * It binds parameters through _dbManager, fills a DataSet and hands it to a Crystal report shown
 * in IndivisualStudentWiseReportViewer, logging any error through LogError.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        //Barcode Wise
        private void ShowBarcodeWise(DateTime? fromDate, DateTime? toDate)
        {
            // The try block covers every step, including the early returns for no selection and no
            // rows.
            try
            {

                // Index 0 is treated as the no-selection entry, so the method stops before any
                // database work until a real barcode is picked.
                if (cmbBarcode1.SelectedIndex == 0)
                {
                    MessageBox.Show("Please select a Barcode");
                    return;
                }

                DbConnecton();

                // A missing selection and the value "0" both mean no institute filter. A null
                // instId later decides whether the InstId clause and its parameter are added.
                string instId = cmbInstituteName.SelectedValue != null && cmbInstituteName.SelectedValue.ToString() != "0"
                    ? cmbInstituteName.SelectedValue.ToString()
                    : null;

                string query = "";


                // The SQL dialect is chosen by _dbManager.dbSourceName, and both texts return the
                // same columns in the same order. An empty Total_Marks or exam TotalMarks becomes
                // 0. The text is left open inside the CTE's WHERE clause, with no closing
                // parenthesis, so the filters appended below still belong to AnswerList.
                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // Each packed answer string holds entries shaped QueNo[...], and the inner
                    // CASE cuts out the one for GE.QueNo. For QueNo 3 and the string 3[{A}], INSTR
                    // finds 3[ at 1, so the cut starts at 1 + 1 + 1 = 3. Its length is 6 - 1 - 1 =
                    // 4, since ] is sixth in the tail, giving {A}]. REPLACE drops the braces to
                    // A], and TRIM with ']' strips the bracket, leaving A. A null or single-space
                    // string, or no entry, gives 'N/A'. Because WHERE tests DeleteStatus on every
                    // joined table, rows lacking any match are dropped despite the LEFT JOINs.
                    query = @"WITH AnswerList AS (
    SELECT DISTINCT
        IM.Name AS institute_Name,
        OSA.Exam,
        EM.Exam_Date,
        OSA.RollNo,
       OSA.Scan_OMR_Sheet_Barcode AS FullName,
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
        Institute_Master IM ON IM.Inid = OSA.InstId
                            AND IM.OrganizationId = OSA.OrganizationId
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
        AND GE.DeleteStatus = 0
        AND EM.DeleteStatus = 0
		AND NOT (OSA.RollNo IS NULL AND OSA.RollNo != '' AND OSA.Scan_OMR_Sheet_Barcode IS NULL  AND OSA.Scan_OMR_Sheet_Barcode != '')
        AND OSA.Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode ";
                }
                else if (_dbManager.dbSourceName == "SQL Server Database")
                {
                    // This is the same extraction for SQL Server, but the length is measured from
                    // the ] that CHARINDEX finds starting at the entry. For 3[{A}] that gives 6 -
                    // 1 - 1 - 1 = 3 and the cut {A}, with no bracket, so only LTRIM and RTRIM
                    // follow the brace removal. QueNo is cast to VARCHAR so it can be joined with
                    // '['.
                    query = @"WITH AnswerList AS (
    SELECT DISTINCT
        IM.Name AS institute_Name,
        OSA.Exam,
        EM.Exam_Date,
        OSA.RollNo,
        OSA.Scan_OMR_Sheet_Barcode AS FullName,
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
        Institute_Master IM ON IM.Inid = OSA.InstId
                            AND IM.OrganizationId = OSA.OrganizationId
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
        AND GE.DeleteStatus = 0
        AND EM.DeleteStatus = 0
		AND NOT (OSA.RollNo IS NULL AND OSA.RollNo != '' AND OSA.Scan_OMR_Sheet_Barcode IS NULL  AND OSA.Scan_OMR_Sheet_Barcode != '')
        AND OSA.Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode ";
                }


                // This clause is appended before the CTE is closed, so it and the clauses after it
                // filter the rows of AnswerList itself.
                if (instId != null)
                {
                    query += "AND OSA.InstId = @InstId ";
                }
                // The organization clause is skipped for the user id "Obvitra" and when OrgId is
                // 0, so those cases see every organization. @OrgId is still bound below either
                // way.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // Apply date filtering based on the provider
                string exammasterDate = string.Empty;
                // Both bounds give an inclusive BETWEEN range, and a lone fromDate matches that
                // single day. A toDate with no fromDate adds no date condition.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // The date dialect is keyed on _dbManager.providerName, not dbSourceName. For
                    // SQLite, Exam_Date is read as dd-MM-yyyy text: characters 7-10 are the year,
                    // 4-5 the month and 1-2 the day. These are rebuilt as yyyy-MM-dd so that a
                    // plain text comparison orders correctly. SQL Server style 105 parses the same
                    // dd-mm-yyyy layout.
                    exammasterDate = _dbManager.providerName == "System.Data.SQLite"
                      ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                      : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    exammasterDate = _dbManager.providerName == "System.Data.SQLite"
                      ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                      : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // exammasterDate is still empty here when no fromDate was given.
                query += exammasterDate;

                // The closing parenthesis ends AnswerList. The outer SELECT then splits the mark
                // strings per question and sorts the rows by RollNo.
                if (_dbManager.dbSourceName == "SQLite Database")
                {

                    // Answers that came out empty or as a single space become 'N/A'.
                    // Positive_Marks and Negative_Marks use the same QueNo[...] cut and TRIM as
                    // the answers, so an entry 3[{2}] yields 2 for question 3. A question with no
                    // entry gets '0' rather than 'N/A'.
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
                    // SQL Server ignores trailing spaces when comparing strings, so the
                    // single-space test also catches empty answers. Mark entries are cut with the
                    // CHARINDEX arithmetic used in the CTE, so no bracket trim is needed.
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
                // Use DatabaseConnectionManager to create the command and parameters
                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                // Both branches bind @OrgId and the barcode, while @InstId is bound only when its
                // clause was appended. The barcode value is the combo box text, not its selected
                // value.
                if (instId != null)
                {
                    AddParameter(cmd, "@OrgId", OrgId);
                    AddParameter(cmd, "@Scan_OMR_Sheet_Barcode", cmbBarcode1.Text);
                    AddParameter(cmd, "@InstId", instId);
                }
                else
                {
                    AddParameter(cmd, "@OrgId", OrgId);
                    AddParameter(cmd, "@Scan_OMR_Sheet_Barcode", cmbBarcode1.Text);
                }



                // SQLite receives the bounds as strings so they compare as text against the
                // rebuilt strftime value. Other providers get DateTime values, which the CONVERT
                // calls wrap.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        string fromDateStr = fromDate.Value.ToString("yyyy-MM-dd"); // Correct format for SQLite
                        AddParameter(cmd, "@FromDate", fromDateStr); // Use string format for SQLite
                    }
                    if (toDate.HasValue)
                    {
                        string toDateStr = toDate.Value.ToString("yyyy-MM-dd"); // Correct format for SQLite
                        AddParameter(cmd, "@ToDate", toDateStr); // Use string format for SQLite
                    }
                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        AddParameter(cmd, "@FromDate", fromDate.Value); // Directly pass DateTime for non-SQLite databases
                    }
                    if (toDate.HasValue)
                    {
                        AddParameter(cmd, "@ToDate", toDate.Value); // Directly pass DateTime for non-SQLite databases
                    }
                }

                // The adapter comes from _dbManager, so it matches the provider that created cmd.
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet ds1 = new DataSet();
                // The filled table is named IndividualStudentWise_DataTable and is looked up by
                // that name just below.
                adapter.Fill(ds1, "IndividualStudentWise_DataTable");

                // An empty result shows a message and returns, leaving the viewer as it was.
                if (ds1.Tables["IndividualStudentWise_DataTable"].Rows.Count == 0)
                {
                    // The date-range wording appears whenever either bound is set, including a
                    // toDate alone, which added no condition.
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

                // Load the barcode STUDENT wise report
                IndivisualStudentWiseReport report = new IndivisualStudentWiseReport();
                // The report takes the whole DataSet, which holds just the one filled table.
                report.SetDataSource(ds1);
                // Each report shown is added to the form's reportDocuments collection.
                reportDocuments.Add(report);
                // Portrait page settings are applied to the report before it is assigned to the
                // viewer.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(report);
                IndivisualStudentWiseReportViewer.Visible = true;
                IndivisualStudentWiseReportViewer.ReportSource = report;
            }
            catch (Exception ex)
            {
                // Failures are only logged, with the method name, FormName and line number. The
                // user sees no message, and nothing is rethrown.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNo = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNo);
            }
        }
    }
}
