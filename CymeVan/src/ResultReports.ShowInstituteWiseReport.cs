/*
 * Builds and shows a per-student, per-question answer report for the institute chosen in
 * cmbInstituteName, optionally limited by exam date. ShowInstituteWiseReport assembles one SQL
 * text in the dialect named by _dbManager. A common table expression joins scanned OMR answers to
 * candidates, the institute, generated questions, sections and exams, and cuts each question's
 * answer, key and marks out of packed strings; organization and date conditions are appended
 * inside that expression before its closing part is added. The filled DataSet becomes the source
 * of an IndivisualStudentWiseReport shown in IndivisualStudentWiseReportViewer and kept in
 * reportDocuments, while empty results and bad selections end with a message box.
 */
namespace CymeVan
{
    public partial class ResultReports : System.Windows.Forms.Form
    {
        // Method to display institute-wide report, optionally filtered by a date range
        private void ShowInstituteWiseReport(System.Nullable<System.DateTime> fromDate, System.Nullable<System.DateTime> toDate)
        {
            // Exceptions thrown after this point, from the query, the adapter or the report, land
            // in the final catch and are only logged, so the user sees no message for them.
            try
            {
                // Check if an institute has been selected, show a message if not
                if (cmbInstituteName.SelectedValue == null)
                {
                    // With nothing selected the method stops before DbConnecton is called or any
                    // SQL is built.
                    System.Windows.Forms.MessageBox.Show(text: "Please select an institute.");
                    return;
                }

                // Establish database connection using the database connection manager
                DbConnecton();

                // Convert SelectedValue to an integer and handle invalid cast exception
                int cmbInstituteName_SelectedValue;
                try
                {
                    // A boxed number or numeric string converts; a value that is not IConvertible
                    // raises InvalidCastException, handled just below, while a non-numeric string
                    // raises FormatException, which this catch does not take and which therefore
                    // reaches the outer catch and is only logged.
                    cmbInstituteName_SelectedValue = System.Convert.ToInt32(value: cmbInstituteName.SelectedValue);
                }
                catch (System.InvalidCastException)
                {
                    System.Windows.Forms.MessageBox.Show(text: "Selected institute ID is not valid.");
                    return;
                }

                // Slq queries
                string IndivisualStudentWiseExamSql = "";
                // The dialect is picked by exact match on dbSourceName; both texts return the same
                // columns in the same order and differ only in string functions.
                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // The expression is left open after the InstId condition: the organization and
                    // date conditions are appended to this WHERE clause, and only then is the
                    // closing parenthesis with the outer SELECT added. Packed columns hold entries
                    // like QueNo[value]; for "1[A]2[B]" and QueNo 2, INSTR finds "2[" at 5, the
                    // start is 5+1+1=7, ']' is 4 characters into "2[B]", so the length is 4-1-1=2
                    // and SUBSTR gives "B]"; braces are removed and TRIM strips the ']' to leave
                    // "B". NULL, a single space or no entry yields 'N/A'.
                    IndivisualStudentWiseExamSql = @"WITH AnswerList AS (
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
        AND OSA.InstId = @InstId";
                }
                else if (_dbManager.dbSourceName == "SQL Server Database")
                {
                    // CHARINDEX with a start position finds the ']' directly, so the length
                    // already excludes it: for "1[A]2[B]" and QueNo 2 the match is at 5, the start
                    // is 7, ']' is at 8, and 8-5-1-1=1 gives "B" with no extra trim. QueNo is cast
                    // to VARCHAR so + concatenates instead of adding numbers. In both dialects the
                    // WHERE tests DeleteStatus on every joined table, so a scanned row lacking a
                    // matching candidate, institute, question, section or exam row is dropped,
                    // since NULL = 0 is not true.
                    IndivisualStudentWiseExamSql = @"WITH AnswerList AS (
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
        AND OSA.InstId = @InstId";
                }

                // The organization filter is skipped for the "Obvitra" login and when OrgId is 0,
                // so those sessions see every organization for the institute.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // The fragment lands inside the still-open WHERE clause of the expression;
                    // @OrgId is bound further down whether or not this line runs.
                    IndivisualStudentWiseExamSql += " AND OSA.OrganizationId = @OrgId";
                }

                // Stays empty unless fromDate has a value, so a toDate given on its own adds no
                // date condition.
                string DateFilterIndivisualStudentWiseExam = string.Empty;
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // Both dates give an inclusive BETWEEN range. The SQLite form reads Exam_Date
                    // as dd?MM?yyyy text and rebuilds it by character position, so "25-03-2024"
                    // becomes "2024-03-25", compared as text with the yyyy-MM-dd parameters;
                    // strftime returns NULL for text that is not a valid date, so such rows fail
                    // the test. SQL Server parses Exam_Date with CONVERT style 105, which is
                    // dd-mm-yyyy. This choice follows providerName rather than dbSourceName.
                    DateFilterIndivisualStudentWiseExam = (_dbManager.providerName == "System.Data.SQLite")
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only fromDate the condition is an exact match, so only exams held on
                    // that single day are kept.
                    DateFilterIndivisualStudentWiseExam = (_dbManager.providerName == "System.Data.SQLite")
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // Appended before the closing parenthesis below, so the date condition filters the
                // inner query, not the outer SELECT.
                IndivisualStudentWiseExamSql += DateFilterIndivisualStudentWiseExam;

                if (_dbManager.dbSourceName == "SQLite Database")
                {
                    // Closes the expression and applies the same QueNo[value] extraction to
                    // Positive_Marks and Negative_Marks, yielding '0' when the question has no
                    // entry or the column is NULL. Answers that came out empty or as a single
                    // space are shown as 'N/A'. DISTINCT in the inner query has already removed
                    // duplicate join rows, and the result is sorted by RollNo.
                    IndivisualStudentWiseExamSql += @")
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
                    // SQL Server ignores trailing spaces when comparing strings with =, so the
                    // single ' ' test here also matches an empty string, like the two tests in the
                    // SQLite text.
                    IndivisualStudentWiseExamSql += @")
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

                // Create the database command
                var IndivisualStudentWiseCommand = _dbManager.CreateCommand(IndivisualStudentWiseExamSql, connection);

                // Add parameters
                AddParameter(IndivisualStudentWiseCommand, "@OrgId", OrgId);
                // @OrgId and @InstId are always bound; the date parameters are bound only when the
                // matching argument has a value.
                AddParameter(IndivisualStudentWiseCommand, "@InstId", cmbInstituteName_SelectedValue);

                // Date binding uses the same providerName check that chose the date condition, so
                // each parameter's type suits its SQL: text for SQLite, DateTime otherwise.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Convert to string format for SQLite
                    if (fromDate.HasValue)
                    {
                        // The yyyy-MM-dd form lines up with the rebuilt Exam_Date text, so plain
                        // string comparison orders dates correctly, e.g. "2024-03-05" sorts before
                        // "2024-03-25".
                        string FromDateLocal = fromDate.Value.ToString("yyyy-MM-dd"); // SQLite format
                        AddParameter(IndivisualStudentWiseCommand, "@FromDate", FromDateLocal);
                    }

                    if (toDate.HasValue)
                    {
                        string ToDateLocal = toDate.Value.ToString("yyyy-MM-dd"); // SQLite format
                        AddParameter(IndivisualStudentWiseCommand, "@ToDate", ToDateLocal);
                    }
                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        // Passed as a DateTime and compared with the Exam_Date value parsed by
                        // CONVERT.
                        AddParameter(IndivisualStudentWiseCommand, "@FromDate", fromDate.Value);
                    }

                    if (toDate.HasValue)
                    {
                        AddParameter(IndivisualStudentWiseCommand, "@ToDate", toDate.Value);
                    }
                }

                // Fill data
                var IndivisualStudentWiseAdapter = _dbManager.CreateDataAdapter(IndivisualStudentWiseCommand);
                System.Data.DataSet IndivisualStudentWiseDataSet = new System.Data.DataSet();
                // The table name given here is the one looked up for the row count below, so both
                // strings must stay identical.
                IndivisualStudentWiseAdapter.Fill(dataSet: IndivisualStudentWiseDataSet, srcTable: "IndividualStudentWise_DataTable");

                // Check for empty data
                if (IndivisualStudentWiseDataSet.Tables["IndividualStudentWise_DataTable"].Rows.Count == 0)
                {
                    // Either date having a value selects the date-range wording.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        System.Windows.Forms.MessageBox.Show(text: "No result found for the selected institute within the specified exam date range.");
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(text: "No result found for the selected institute.");
                    }
                    // Returning here leaves the viewer and reportDocuments unchanged.
                    return;
                }

                // Load and configure the report
                var IndivisualStudentWiseReportDocument = new IndivisualStudentWiseReport();
                // The whole DataSet, including IndividualStudentWise_DataTable, is bound to the
                // report document.
                IndivisualStudentWiseReportDocument.SetDataSource(IndivisualStudentWiseDataSet);

                // Add the report to the list
                reportDocuments.Add(IndivisualStudentWiseReportDocument);

                //For page setup Portrait
                ReportPageDesignSettings.SetReportPageSettingsPortrait(IndivisualStudentWiseReportDocument);

                // Display the report
                IndivisualStudentWiseReportViewer.Visible = true;
                // The viewer is shown and given this document, which also stays in
                // reportDocuments.
                IndivisualStudentWiseReportViewer.ReportSource = IndivisualStudentWiseReportDocument;
            }
            catch (System.Exception ex)
            {
                // The error is recorded with its message, this method's name from reflection,
                // FormName and a line number from GetCurrentLineNumber; no message box is shown on
                // this path.
                string ErrorMsg = ex.Message;
                string mn = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber(); // Use the GetCurrentLineNumber method
                LogError(ErrorMsg, mn, FormName, lineNumber);
            }
        }
    }
}
