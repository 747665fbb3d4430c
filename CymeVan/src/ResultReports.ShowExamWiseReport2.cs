/*
 * Builds and shows a per-candidate, per-section result report for one exam. The method checks the
 * exam and institute selections, runs DbConnecton, and picks one of two SQL texts by provider
 * name: one for SQLite, and one for any other provider, written with SQL Server functions such as
 * CHARINDEX, STRING_SPLIT, TRY_CAST and CONVERT. Both texts unpack the delimited answer and mark
 * lists stored on each scanned sheet and total them within each section's question range. The code
 * then appends organisation, institute and date conditions, binds matching parameters, fills a
 * DataSet and hands it to a portrait report in the form's viewer. Any exception is logged, not
 * rethrown.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// fromDate and toDate are both optional. With both set, the exam date must fall inside
        /// that inclusive range. With only fromDate set, it must equal that day. In every other
        /// case no date condition is added. The method returns early, after a message box, when no
        /// exam is chosen, when the exam value fails as an InvalidCastException, or when the query
        /// returns no rows.
        /// </summary>
        private void ShowExamWiseReport2(DateTime? fromDate, DateTime? toDate)
        {
            // Everything from validation to showing the report sits in this try. A failure at any
            // step, including SQL errors and a non-numeric exam value, therefore ends in the
            // logging catch at the bottom instead of reaching the caller.
            try
            {
                // A null SelectedValue means no exam is chosen. Checking it first avoids running
                // DbConnecton and building a query that could not be filtered by exam.
                if (cmbExam2.SelectedValue == null)
                {
                    // The message is shown and the method returns before any query text, command
                    // or report is created, so the viewer keeps whatever it showed before.
                    MessageBox.Show("Please select an exam.");
                    return;
                }

                // This runs before any query text is built. The command created further down
                // passes the form's connection field, so this step must come before that point.
                DbConnecton();

                // Declared outside the inner try so it can be used after it. The compiler accepts
                // the later uses because the only catch path returns, which leaves examId
                // definitely assigned whenever execution continues.
                int examId;
                // The inner try covers only the conversion, so this one kind of bad value gets its
                // own message instead of the generic logging path.
                try
                {
                    // Convert.ToInt32 accepts a boxed integer or a numeric string, for example "7"
                    // becomes 7. A value with no conversion at all raises InvalidCastException and
                    // is reported just below. A non-numeric string raises FormatException instead;
                    // this inner catch does not take it, so it goes to the outer catch and is only
                    // logged.
                    examId = Convert.ToInt32(cmbExam2.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }
                // Both null and the text "0" mean "all institutes". In those cases instituteId
                // stays null, the SQL gets no InstId condition and no @InstId parameter is bound.
                // Any other value is kept as its string form, for example 12 becomes "12", and is
                // later compared with OSA.InstId.
                string instituteId = (cmbInstituteName2.SelectedValue != null && cmbInstituteName2.SelectedValue.ToString() != "0") ?
                                      cmbInstituteName2.SelectedValue.ToString() : null;

                // Each SQL text ends inside its WHERE clause with "AND OSA.ExamId = @ExamId", and
                // the code below appends " AND ..." conditions and finally ORDER BY. Both texts
                // return the same column aliases (Name, RollNo, FullName, Exam, Exam_Date, Name1,
                // the Total_* counts, the mark columns and Total_Marks). In both, the final WHERE
                // requires IM, CM and EM DeleteStatus = 0. Sheets without a matching institute,
                // candidate or exam row are therefore left out, even though those tables are
                // joined with LEFT JOIN.
                string query;
                // Only the exact name "System.Data.SQLite" selects the first text. The same test
                // recurs for the date filter and the parameter types, so all three stay in step.
                // In this text, RightWrongCounts joins all four split lists to each sheet and
                // section at once, which multiplies rows: 3 right by 2 wrong gives 6 rows.
                // COUNT(DISTINCT ...) within FromQuestion..ToQuestion keeps each count exact
                // despite that. The WHERE on SM.DeleteStatus drops sheets with no section, because
                // a missing section leaves that column NULL.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // SQLite has no split function, so each comma list is unpacked by a recursive
                    // CTE. The anchor takes the text before the first comma as Question and keeps
                    // the rest as Remaining. Each step repeats until Remaining is empty, and
                    // appending ',' inside instr lets the last item be found, so '5,8,12' yields
                    // 5, 8 and 12. Mark lists hold 'question[mark]' pairs once braces are removed:
                    // '3[1.5],7[2]' gives (3, 1.5) then (7, 2), with the +2 skipping the ']' and
                    // the comma. MA lists hold 'question:mark', so '4:0.5,9:1' gives (4, 0.5) and
                    // (9, 1).
                    query = @"WITH RECURSIVE SplitRightAnswers AS ( 
                                                          SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(substr(Right_Answer_Array, 1, instr(Right_Answer_Array || ',', ',') - 1) AS INTEGER) AS Question,
                                                            substr(Right_Answer_Array, instr(Right_Answer_Array || ',', ',') + 1) AS Remaining
                                                        FROM OMR_Scanned_Answer
                                                        WHERE DeleteStatus = 0

                                                        UNION ALL

                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(substr(Remaining, 1, instr(Remaining || ',', ',') - 1) AS INTEGER),
                                                            substr(Remaining, instr(Remaining || ',', ',') + 1)
                                                        FROM SplitRightAnswers
                                                        WHERE Remaining <> ''
                                                    ),
                                                    SplitWrongAnswers AS (
                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(substr(Wrong_Answer_Array, 1, instr(Wrong_Answer_Array || ',', ',') - 1) AS INTEGER) AS Question,
                                                            substr(Wrong_Answer_Array, instr(Wrong_Answer_Array || ',', ',') + 1) AS Remaining
                                                        FROM OMR_Scanned_Answer
                                                        WHERE DeleteStatus = 0

                                                        UNION ALL

                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(substr(Remaining, 1, instr(Remaining || ',', ',') - 1) AS INTEGER),
                                                            substr(Remaining, instr(Remaining || ',', ',') + 1)
                                                        FROM SplitWrongAnswers
                                                        WHERE Remaining <> ''
                                                    ),
                                                    SplitNAAnswers AS (
                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(substr(Not_Attempt_Questions, 1, instr(Not_Attempt_Questions || ',', ',') - 1) AS INTEGER) AS Question,
                                                            substr(Not_Attempt_Questions, instr(Not_Attempt_Questions || ',', ',') + 1) AS Remaining
                                                        FROM OMR_Scanned_Answer
                                                        WHERE DeleteStatus = 0

                                                        UNION ALL

                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(substr(Remaining, 1, instr(Remaining || ',', ',') - 1) AS INTEGER),
                                                            substr(Remaining, instr(Remaining || ',', ',') + 1)
                                                        FROM SplitNAAnswers
                                                        WHERE Remaining <> ''
                                                    ),
                                                    SplitMAAnswers AS (
                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(substr(Multi_Attempt_Questions, 1, instr(Multi_Attempt_Questions || ',', ',') - 1) AS INTEGER) AS Question,
                                                            substr(Multi_Attempt_Questions, instr(Multi_Attempt_Questions || ',', ',') + 1) AS Remaining
                                                        FROM OMR_Scanned_Answer
                                                        WHERE DeleteStatus = 0

                                                        UNION ALL

                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(substr(Remaining, 1, instr(Remaining || ',', ',') - 1) AS INTEGER),
                                                            substr(Remaining, instr(Remaining || ',', ',') + 1)
                                                        FROM SplitMAAnswers
                                                        WHERE Remaining <> ''
                                                    ),
                                                    RightWrongCounts AS (
                                                        SELECT
                                                            SM.Name AS SectionName,
                                                            OSA.RollNo,
                                                            OSA.ExamId,
                                                            OSA.InstId,
                                                            COUNT(DISTINCT CASE WHEN SRA.Question BETWEEN SM.FromQuestion AND SM.ToQuestion THEN SRA.Question END) AS TotalRightQues,
                                                            COUNT(DISTINCT CASE WHEN SWA.Question BETWEEN SM.FromQuestion AND SM.ToQuestion THEN SWA.Question END) AS TotalWrongQues,
                                                            COUNT(DISTINCT CASE WHEN SNAA.Question BETWEEN SM.FromQuestion AND SM.ToQuestion THEN SNAA.Question END) AS TotalNAQuestions,
                                                            COUNT(DISTINCT CASE WHEN SMAA.Question BETWEEN SM.FromQuestion AND SM.ToQuestion THEN SMAA.Question END) AS TotalMAQuestions
                                                        FROM OMR_Scanned_Answer OSA
                                                        LEFT JOIN SplitRightAnswers SRA 
                                                            ON SRA.RollNo = OSA.RollNo AND SRA.ExamId = OSA.ExamId AND SRA.InstId = OSA.InstId
                                                        LEFT JOIN SplitWrongAnswers SWA 
                                                            ON SWA.RollNo = OSA.RollNo AND SWA.ExamId = OSA.ExamId AND SWA.InstId = OSA.InstId
                                                        LEFT JOIN SplitNAAnswers SNAA 
                                                            ON SNAA.RollNo = OSA.RollNo AND SNAA.ExamId = OSA.ExamId AND SNAA.InstId = OSA.InstId
                                                        LEFT JOIN SplitMAAnswers SMAA 
                                                            ON SMAA.RollNo = OSA.RollNo AND SMAA.ExamId = OSA.ExamId AND SMAA.InstId = OSA.InstId
                                                        LEFT JOIN Section_Master SM 
                                                            ON SM.ExamId = OSA.ExamId AND SM.InstituteId = OSA.InstId
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND SM.DeleteStatus = 0
                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId, SM.Name
                                                    ),
                                                    SplitPositiveMarks AS (
                                                        SELECT 
                                                            OSA.RollNo,
                                                            OSA.ExamId,
                                                            OSA.InstId,
                                                            CAST(substr(Positive_Marks, 1, instr(Positive_Marks, '[') - 1) AS INTEGER) AS Question,
                                                            CAST(substr(Positive_Marks, instr(Positive_Marks, '[') + 1, instr(Positive_Marks, ']') - instr(Positive_Marks, '[') - 1) AS FLOAT) AS Mark,
                                                            substr(Positive_Marks, instr(Positive_Marks, ']') + 2) AS Remaining
                                                        FROM (
                                                            SELECT 
                                                                RollNo, 
                                                                ExamId, 
                                                                InstId,
                                                                REPLACE(REPLACE(Positive_Marks, '{', ''), '}', '') AS Positive_Marks
                                                            FROM OMR_Scanned_Answer
                                                            WHERE DeleteStatus = 0
                                                        ) OSA
                                                        JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                        WHERE Positive_Marks != ''

                                                        UNION ALL

                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(substr(Remaining, 1, instr(Remaining, '[') - 1) AS INTEGER),
                                                            CAST(substr(Remaining, instr(Remaining, '[') + 1, instr(Remaining, ']') - instr(Remaining, '[') - 1) AS FLOAT),
                                                            substr(Remaining, instr(Remaining, ']') + 2)
                                                        FROM SplitPositiveMarks
                                                        JOIN Exam_Master EM ON EM.Eid = SplitPositiveMarks.ExamId
                                                        WHERE Remaining != ''
                                                    ),
                                                    SplitNegativeMarks AS (
                                                        SELECT 
                                                            OSA.RollNo,
                                                            OSA.ExamId,
                                                            OSA.InstId,
                                                            CAST(substr(Negative_Marks, 1, instr(Negative_Marks, '[') - 1) AS INTEGER) AS Question,
                                                            CAST(substr(Negative_Marks, instr(Negative_Marks, '[') + 1, instr(Negative_Marks, ']') - instr(Negative_Marks, '[') - 1) AS FLOAT) AS Mark,
                                                            substr(Negative_Marks, instr(Negative_Marks, ']') + 2) AS Remaining
                                                        FROM (
                                                            SELECT 
                                                                RollNo, 
                                                                ExamId, 
                                                                InstId,
                                                                REPLACE(REPLACE(Negative_Marks, '{', ''), '}', '') AS Negative_Marks
                                                            FROM OMR_Scanned_Answer
                                                            WHERE DeleteStatus = 0
                                                        ) OSA
                                                        JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                                        WHERE Negative_Marks != ''

                                                        UNION ALL

                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(substr(Remaining, 1, instr(Remaining, '[') - 1) AS INTEGER),
                                                            CAST(substr(Remaining, instr(Remaining, '[') + 1, instr(Remaining, ']') - instr(Remaining, '[') - 1) AS FLOAT),
                                                            substr(Remaining, instr(Remaining, ']') + 2)
                                                        FROM SplitNegativeMarks
                                                        JOIN Exam_Master EM ON EM.Eid = SplitNegativeMarks.ExamId
                                                        WHERE Remaining != ''
                                                    ),
                                                    RightWrongCountsMarks AS (
                                                        SELECT
                                                            SM.Name AS SectionName,
                                                            OSA.RollNo,
                                                            OSA.ExamId,
                                                            OSA.InstId,
                                                            ROUND(COALESCE((SELECT SUM(SPM.Mark) FROM SplitPositiveMarks SPM WHERE SPM.RollNo = OSA.RollNo AND SPM.ExamId = OSA.ExamId AND SPM.InstId = OSA.InstId AND SPM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS TotalPositiveMarks,
                                                            ROUND(COALESCE((SELECT SUM(SNM.Mark) FROM SplitNegativeMarks SNM WHERE SNM.RollNo = OSA.RollNo AND SNM.ExamId = OSA.ExamId AND SNM.InstId = OSA.InstId AND SNM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS TotalNegativeMarks,
                                                            ROUND(COALESCE((SELECT SUM(SPM.Mark) FROM SplitPositiveMarks SPM WHERE SPM.RollNo = OSA.RollNo AND SPM.ExamId = OSA.ExamId AND SPM.InstId = OSA.InstId AND SPM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0) 
                                                                  - COALESCE((SELECT SUM(SNM.Mark) FROM SplitNegativeMarks SNM WHERE SNM.RollNo = OSA.RollNo AND SNM.ExamId = OSA.ExamId AND SNM.InstId = OSA.InstId AND SNM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS SectionTotalMarks
                                                        FROM OMR_Scanned_Answer OSA
                                                        LEFT JOIN Section_Master SM 
                                                            ON SM.ExamId = OSA.ExamId AND SM.InstituteId = OSA.InstId
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND SM.DeleteStatus = 0
                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId, SM.Name
                                                    ),
                                                    SplitRightMAMarks AS (
                                                        SELECT 
                                                            OSA.RollNo,
                                                            OSA.ExamId,
                                                            OSA.InstId,
                                                            CAST(SUBSTR(Right_MA_Marks, 1, INSTR(Right_MA_Marks, ':') - 1) AS INTEGER) AS Question,
                                                            CAST(SUBSTR(Right_MA_Marks, INSTR(Right_MA_Marks, ':') + 1, INSTR(Right_MA_Marks || ',', ',') - INSTR(Right_MA_Marks, ':') - 1) AS FLOAT) AS Mark,
                                                            SUBSTR(Right_MA_Marks, INSTR(Right_MA_Marks || ',', ',') + 1) AS Remaining
                                                        FROM OMR_Scanned_Answer OSA
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND Right_MA_Marks != ''

                                                        UNION ALL

                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(SUBSTR(Remaining, 1, INSTR(Remaining, ':') - 1) AS INTEGER),
                                                            CAST(SUBSTR(Remaining, INSTR(Remaining, ':') + 1, INSTR(Remaining || ',', ',') - INSTR(Remaining, ':') - 1) AS FLOAT),
                                                            SUBSTR(Remaining, INSTR(Remaining || ',', ',') + 1)
                                                        FROM SplitRightMAMarks
                                                        WHERE Remaining != ''
                                                    ),
                                                    SplitWrongMAMarks AS (
                                                        SELECT 
                                                            OSA.RollNo,
                                                            OSA.ExamId,
                                                            OSA.InstId,
                                                            CAST(SUBSTR(Wrong_MA_Marks, 1, INSTR(Wrong_MA_Marks, ':') - 1) AS INTEGER) AS Question,
                                                            CAST(SUBSTR(Wrong_MA_Marks, INSTR(Wrong_MA_Marks, ':') + 1, INSTR(Wrong_MA_Marks || ',', ',') - INSTR(Wrong_MA_Marks, ':') - 1) AS FLOAT) AS Mark,
                                                            SUBSTR(Wrong_MA_Marks, INSTR(Wrong_MA_Marks || ',', ',') + 1) AS Remaining
                                                        FROM OMR_Scanned_Answer OSA
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND Wrong_MA_Marks != ''

                                                        UNION ALL

                                                        SELECT 
                                                            RollNo,
                                                            ExamId,
                                                            InstId,
                                                            CAST(SUBSTR(Remaining, 1, INSTR(Remaining, ':') - 1) AS INTEGER),
                                                            CAST(SUBSTR(Remaining, INSTR(Remaining, ':') + 1, INSTR(Remaining || ',', ',') - INSTR(Remaining, ':') - 1) AS FLOAT),
                                                            SUBSTR(Remaining, INSTR(Remaining || ',', ',') + 1)
                                                        FROM SplitWrongMAMarks
                                                        WHERE Remaining != ''
                                                    ),
                                                    RightWrongMAMarks AS (
                                                        SELECT
                                                            SM.Name AS SectionName,
                                                            OSA.RollNo,
                                                            OSA.ExamId,
                                                            OSA.InstId,
		                                                    ROUND(COALESCE((SELECT SUM(RMA.Mark) FROM SplitRightMAMarks RMA WHERE RMA.RollNo = OSA.RollNo AND RMA.ExamId = OSA.ExamId AND RMA.InstId = OSA.InstId AND RMA.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0)
                                                                 - COALESCE((SELECT SUM(WMA.Mark) FROM SplitWrongMAMarks WMA WHERE WMA.RollNo = OSA.RollNo AND WMA.ExamId = OSA.ExamId AND WMA.InstId = OSA.InstId AND WMA.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS SectionTotalMAMarks
                                                        FROM OMR_Scanned_Answer OSA
                                                        LEFT JOIN Section_Master SM 
                                                            ON SM.ExamId = OSA.ExamId AND SM.InstituteId = OSA.InstId
                                                        WHERE OSA.DeleteStatus = 0
                                                          AND SM.DeleteStatus = 0
                                                        GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId, SM.Name
                                                    )
                                                    SELECT DISTINCT 
                                                        IM.Name,
                                                        CM.RollNo,
                                                        CM.FullName,
                                                        OSA.Exam,
                                                        EM.Exam_Date,
                                                        RWC.SectionName AS Name1,
                                                        RWC.TotalRightQues AS Total_Right_Answers,
                                                        RWC.TotalWrongQues AS Total_Wrong_Answers,
                                                        RWC.TotalNAQuestions AS Total_Not_Attempt_Questions,
                                                        RWC.TotalMAQuestions AS Total_Multi_Attempt_Questions,
                                                        RWCMarks.TotalPositiveMarks AS Scanned_Total_Positive_Marks,
                                                        RWCMarks.TotalNegativeMarks AS Scanned_Total_Negative_Marks,
	                                                    OSA.Not_Attempt_Question_Marks,
	                                                    RWMAMarks.SectionTotalMAMarks AS Multi_Attempt_Question_Marks,
                                                        RWCMarks.SectionTotalMarks,
                                                        OSA.Total_Marks
                                                    FROM OMR_Scanned_Answer OSA
                                                    LEFT JOIN Institute_Master IM 
                                                        ON IM.Inid = OSA.InstId AND IM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN Section_Master SM 
                                                        ON SM.ExamId = OSA.ExamId AND SM.InstituteId = OSA.InstId AND SM.DeleteStatus = 0
                                                    LEFT JOIN Candidate_Master CM 
                                                        ON CM.RollNo = OSA.RollNo AND CM.InstituteId = OSA.InstId AND CM.OrganizationId = OSA.OrganizationId
                                                    LEFT JOIN RightWrongCounts RWC 
                                                        ON RWC.RollNo = OSA.RollNo AND RWC.ExamId = OSA.ExamId AND RWC.InstId = OSA.InstId AND RWC.SectionName = SM.Name
                                                    LEFT JOIN RightWrongCountsMarks RWCMarks
                                                        ON RWCMarks.RollNo = OSA.RollNo AND RWCMarks.ExamId = OSA.ExamId AND RWCMarks.InstId = OSA.InstId AND RWCMarks.SectionName = SM.Name
                                                    LEFT JOIN RightWrongMAMarks RWMAMarks
                                                        ON RWMAMarks.RollNo = OSA.RollNo AND RWMAMarks.ExamId = OSA.ExamId AND RWMAMarks.InstId = OSA.InstId AND RWMAMarks.SectionName = SM.Name
                                                    LEFT JOIN Exam_Master EM 
							                            ON EM.Eid = OSA.ExamId AND EM.OrganizationId = OSA.OrganizationId
                                                    WHERE OSA.DeleteStatus = 0
                                                        AND IM.DeleteStatus = 0
                                                        AND CM.DeleteStatus = 0
							                            AND EM.DeleteStatus = 0
                                                      AND OSA.ExamId = @ExamId";
                }
                else
                {
                    // This text splits the brace-stripped lists with STRING_SPLIT and converts
                    // pieces with TRY_CAST. TRY_CAST yields NULL for text it cannot convert, so
                    // such pieces fail the BETWEEN test and are skipped rather than raising an
                    // error. Right and wrong entries count only when they contain '(', with the
                    // number before it as the question ('5(x)' counts as question 5). MA entries
                    // need ':'. Counts use COUNT(*), and TotalNAMarks sums every
                    // Not_Attempt_Question_Marks entry with no section range. Sections are also
                    // matched on OrganizationId here, and Name1 supplies one row per sheet and
                    // section for joining SectionWiseMarks.
                    query = @"WITH Name1 AS (
                                                SELECT
                                                    OSA.RollNo,
                                                    OSA.ExamId,
                                                    OSA.InstId,
                                                    SM.Name AS SectionName
                                                FROM OMR_Scanned_Answer OSA
                                                LEFT JOIN Section_Master SM 
                                                    ON SM.ExamId = OSA.ExamId
                                                    AND SM.InstituteId = OSA.InstId
                                                    AND SM.OrganizationId = OSA.OrganizationId
                                                WHERE OSA.DeleteStatus = 0
                                                    AND SM.DeleteStatus = 0
                                            ),
                                            SectionWiseMarks AS (
                                                SELECT 
                                                    OSA.RollNo,
                                                    OSA.ExamId,
                                                    OSA.InstId,
                                                    SM.Name AS SectionName,
                                                    SM.FromQuestion,
                                                    SM.ToQuestion,
                                                    SM.TotalMarksPerSection,
                                                    SM.NegativeMarks,
                                                    (
                                                        SELECT 
                                                            SUM(TRY_CAST(
                                                                CASE 
                                                                    WHEN CHARINDEX('[', value) > 0 AND CHARINDEX(']', value) > CHARINDEX('[', value)
                                                                    THEN SUBSTRING(value, CHARINDEX('[', value) + 1, CHARINDEX(']', value) - CHARINDEX('[', value) - 1)
                                                                    ELSE NULL
                                                                END AS FLOAT
                                                            ))
                                                        FROM 
                                                            STRING_SPLIT(REPLACE(REPLACE(Positive_Marks, '{', ''), '}', ''), ',') 
                                                        WHERE 
                                                            TRY_CAST(
                                                                CASE 
                                                                    WHEN CHARINDEX('[', value) > 0 
                                                                    THEN SUBSTRING(value, 1, CHARINDEX('[', value) - 1)
                                                                    ELSE NULL
                                                                END AS INT
                                                            ) BETWEEN SM.FromQuestion AND SM.ToQuestion
                                                    ) AS TotalPositiveMarks,
                                                    (
                                                        SELECT 
                                                            SUM(TRY_CAST(
                                                                CASE 
                                                                    WHEN CHARINDEX('[', value) > 0 AND CHARINDEX(']', value) > CHARINDEX('[', value)
                                                                    THEN SUBSTRING(value, CHARINDEX('[', value) + 1, CHARINDEX(']', value) - CHARINDEX('[', value) - 1)
                                                                    ELSE NULL
                                                                END AS FLOAT
                                                            ))
                                                        FROM 
                                                            STRING_SPLIT(REPLACE(REPLACE(Negative_Marks, '{', ''), '}', ''), ',') 
                                                        WHERE 
                                                            TRY_CAST(
                                                                CASE 
                                                                    WHEN CHARINDEX('[', value) > 0 
                                                                    THEN SUBSTRING(value, 1, CHARINDEX('[', value) - 1)
                                                                    ELSE NULL
                                                                END AS INT
                                                            ) BETWEEN SM.FromQuestion AND SM.ToQuestion
                                                    ) AS TotalNegativeMarks,
                                                    (
                                                        SELECT 
                                                            COUNT(*)
                                                        FROM 
                                                            STRING_SPLIT(REPLACE(REPLACE(Not_Attempt_Questions, '{', ''), '}', ''), ',') 
                                                        WHERE 
                                                            TRY_CAST(value AS INT) BETWEEN SM.FromQuestion AND SM.ToQuestion
                                                    ) AS TotalNAQuestions,
                                                    (
                                                        SELECT 
                                                            SUM(TRY_CAST(value AS FLOAT))
                                                        FROM 
                                                            STRING_SPLIT(REPLACE(REPLACE(Not_Attempt_Question_Marks, '{', ''), '}', ''), ',')
                                                    ) AS TotalNAMarks,
                                                    (
                                                        SELECT 
                                                            COUNT(*)
                                                        FROM 
                                                            STRING_SPLIT(REPLACE(REPLACE(Right_Answer_Array, '{', ''), '}', ''), ',') 
                                                        WHERE 
                                                            TRY_CAST(
                                                                CASE 
                                                                    WHEN CHARINDEX('(', value) > 0 
                                                                    THEN SUBSTRING(value, 1, CHARINDEX('(', value) - 1)
                                                                    ELSE NULL
                                                                END AS INT
                                                            ) BETWEEN SM.FromQuestion AND SM.ToQuestion
                                                    ) AS TotalRightQuestions,
                                                    (
                                                        SELECT 
                                                            COUNT(*)
                                                        FROM 
                                                            STRING_SPLIT(REPLACE(REPLACE(Wrong_Answer_Array, '{', ''), '}', ''), ',') 
                                                        WHERE 
                                                            TRY_CAST(
                                                                CASE 
                                                                    WHEN CHARINDEX('(', value) > 0 
                                                                    THEN SUBSTRING(value, 1, CHARINDEX('(', value) - 1)
                                                                    ELSE NULL
                                                                END AS INT
                                                            ) BETWEEN SM.FromQuestion AND SM.ToQuestion
                                                    ) AS TotalWrongQuestions,
							                        (
								                        SELECT 
									                        COUNT(*)
								                        FROM 
									                        STRING_SPLIT(REPLACE(REPLACE(Multi_Attempt_Questions, '{', ''), '}', ''), ',') 
								                        WHERE 
									                        TRY_CAST(
										                        CASE 
											                        WHEN CHARINDEX(':', value) > 0 
											                        THEN SUBSTRING(value, 1, CHARINDEX(':', value) - 1)
											                        ELSE NULL
										                        END AS INT
									                        ) BETWEEN SM.FromQuestion AND SM.ToQuestion
							                        ) AS TotalMAQuestions,
                                                    (
							                            SELECT 
								                            SUM(TRY_CAST(
									                            CASE 
										                            WHEN CHARINDEX(':', value) > 0 
										                            THEN SUBSTRING(value, CHARINDEX(':', value) + 1, LEN(value) - CHARINDEX(':', value))
										                            ELSE NULL
									                            END AS FLOAT
								                            ))
							                            FROM 
								                            STRING_SPLIT(REPLACE(REPLACE(Right_MA_Marks, '{', ''), '}', ''), ',') 
							                            WHERE 
								                            TRY_CAST(
									                            CASE 
										                            WHEN CHARINDEX(':', value) > 0 
										                            THEN SUBSTRING(value, 1, CHARINDEX(':', value) - 1)
										                            ELSE NULL
									                            END AS INT
								                            ) BETWEEN SM.FromQuestion AND SM.ToQuestion
						                            ) AS TotalRightMA_Marks,
						                            (
							                            SELECT 
								                            SUM(TRY_CAST(
									                            CASE 
										                            WHEN CHARINDEX(':', value) > 0 
										                            THEN SUBSTRING(value, CHARINDEX(':', value) + 1, LEN(value) - CHARINDEX(':', value))
										                            ELSE NULL
									                            END AS FLOAT
								                            ))
							                            FROM 
								                            STRING_SPLIT(REPLACE(REPLACE(Wrong_MA_MArks, '{', ''), '}', ''), ',') 
							                            WHERE 
								                            TRY_CAST(
									                            CASE 
										                            WHEN CHARINDEX(':', value) > 0 
										                            THEN SUBSTRING(value, 1, CHARINDEX(':', value) - 1)
										                            ELSE NULL
									                            END AS INT
								                            ) BETWEEN SM.FromQuestion AND SM.ToQuestion
						                            ) AS TotalWrongMA_Marks

                                                FROM 
                                                    OMR_Scanned_Answer OSA
                                                LEFT JOIN 
                                                    Section_Master SM 
                                                    ON SM.ExamId = OSA.ExamId
                                                    AND SM.InstituteId = OSA.InstId
                                                    AND SM.OrganizationId = OSA.OrganizationId
                                                WHERE 
                                                    OSA.DeleteStatus = 0 
                                                    AND SM.DeleteStatus = 0
                                            )
                                            SELECT DISTINCT 
                                                IM.Name,
                                                CM.RollNo,
                                                CM.FullName,
                                                OSA.Exam,
                                                EM.Exam_Date,
                                                SN.SectionName AS Name1,
                                                ROUND(SWM.TotalPositiveMarks,2) AS Scanned_Total_Positive_Marks,
                                                ROUND(SWM.TotalNegativeMarks,2) AS Scanned_Total_Negative_Marks,
                                                SWM.TotalRightQuestions AS Total_Right_Answers,
                                                SWM.TotalWrongQuestions AS Total_Wrong_Answers,
                                                SWM.TotalNAQuestions AS Total_Not_Attempt_Questions,
                                                SWM.TotalNAMarks AS Not_Attempt_Question_Marks,
                                                SWM.TotalMAQuestions AS Total_Multi_Attempt_Questions,
							                            ROUND(COALESCE(SWM.TotalRightMA_Marks, 0) - COALESCE(SWM.TotalWrongMA_Marks, 0), 2) AS Multi_Attempt_Question_Marks,
							                            ROUND(COALESCE(SWM.TotalPositiveMarks, 0) - COALESCE(SWM.TotalNegativeMarks, 0), 2) AS SectionTotalMarks,
                                                OSA.Total_Marks
                                            FROM OMR_Scanned_Answer OSA
                                            LEFT JOIN Institute_Master IM ON IM.Inid = OSA.InstId
                                                AND IM.OrganizationId = OSA.OrganizationId
                                            LEFT JOIN Candidate_Master CM ON CM.RollNo = OSA.RollNo 
                                                AND CM.InstituteId = OSA.InstId
                                                AND CM.OrganizationId = OSA.OrganizationId
                                            LEFT JOIN Name1 SN ON SN.RollNo = OSA.RollNo
                                                AND SN.ExamId = OSA.ExamId
                                                AND SN.InstId = OSA.InstId
                                            LEFT JOIN Exam_Master EM ON EM.Eid = OSA.ExamId
                                            LEFT JOIN SectionWiseMarks SWM ON SWM.RollNo = OSA.RollNo
                                                AND SWM.ExamId = OSA.ExamId
                                                AND SWM.InstId = OSA.InstId
                                                AND SWM.SectionName = SN.SectionName
                                            WHERE OSA.DeleteStatus = 0
                                                AND IM.DeleteStatus = 0
                                                AND CM.DeleteStatus = 0
                                                AND EM.DeleteStatus = 0
                                                AND OSA.ExamId = @ExamId";
                }
                // The organisation filter is skipped for the "Obvitra" login and whenever OrgId
                // is 0, which makes the report cover every organisation. @OrgId is still bound in
                // every case below, and providers accept a parameter that the SQL never uses.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // The condition is appended to the WHERE clause, which works because both
                    // texts end inside that clause. OSA is the answer-sheet alias in both texts.
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // The condition here and the @InstId parameter bound later depend on the same null
                // test, so the SQL and the parameter list always match.
                if (instituteId != null)
                {
                    query += " AND OSA.InstId = @InstId";
                }
                // The filter stays empty unless fromDate has a value, so nothing is appended for
                // the date. That includes a call with only toDate. Its @ToDate parameter is still
                // bound below but does not appear in the SQL.
                string dateFilterCondition = string.Empty;

                // When both bounds are present the filter is a range, and BETWEEN includes both
                // ends. The SQLite form writes the alias as em while the join names it EM. SQLite
                // identifiers are case-insensitive, so both refer to the same Exam_Master row.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // The substr positions read Exam_Date as text with the day in characters 1–2,
                    // the month in 4–5 and the year in 7–10. They rebuild it as yyyy-MM-dd, the
                    // same layout the SQLite parameters are formatted in further down, so a plain
                    // text comparison orders the dates correctly. The other form converts both
                    // sides with CONVERT style 105, which reads dd-mm-yyyy.
                    dateFilterCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only fromDate, the exam date must equal that day exactly; a later exam
                    // date does not match.
                    dateFilterCondition = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // The date condition goes after the organisation and institute conditions and
                // before ORDER BY. ORDER BY has to close the statement, and a condition appended
                // after it would make the SQL invalid.
                query += dateFilterCondition;
                // Rows are sorted by candidate roll number only. The order of one candidate's
                // section rows is whatever the database returns.
                query += " ORDER BY CM.RollNo";

                // The command takes the form's connection field. DbConnecton has already run by
                // this point in the method.
                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@OrgId", OrgId);
                // @ExamId is always needed because both SQL texts end with it. The int taken from
                // the combo box is bound directly.
                AddParameter(command, "@ExamId", examId);
                // This mirrors the condition added to the SQL: @InstId is bound exactly when the
                // query text contains it.
                if (instituteId != null)
                {
                    AddParameter(command, "@InstId", instituteId);
                }
                // Date parameter types depend on the provider. SQLite compares text, so dates are
                // sent as yyyy-MM-dd strings that line up with the rebuilt Exam_Date. The other
                // provider receives DateTime values, which the SQL passes through CONVERT.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // Only the date part is kept, so a time of day on fromDate has no effect
                        // and the comparison works in whole days.
                        string fromDateString = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@FromDate", fromDateString);
                    }

                    if (toDate.HasValue)
                    {
                        // This uses the same layout as @FromDate. Since both sides are date-only
                        // strings, the toDate day itself is included in the range.
                        string toDateString = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(command, "@ToDate", toDateString);
                    }
                }
                else
                {
                    // Here the DateTime values are bound without formatting, and the SQL applies
                    // CONVERT with style 105 to them and to Exam_Date.
                    if (fromDate.HasValue)
                    {
                        AddParameter(command, "@FromDate", fromDate.Value);
                    }

                    if (toDate.HasValue)
                    {
                        AddParameter(command, "@ToDate", toDate.Value);
                    }
                }
                // The adapter is created through _dbManager, like the command it wraps.
                System.Data.Common.DbDataAdapter dataAdapter = _dbManager.CreateDataAdapter(command);
                DataSet dataSet = new DataSet();
                // Fill runs the query and puts the rows in a table named FinalResult_DataTable.
                // The row check right after looks the table up by that same name.
                dataAdapter.Fill(dataSet, "FinalResult_DataTable");
                // An empty result returns before a report is created, so any report already in the
                // viewer stays on screen unchanged.
                if (dataSet.Tables["FinalResult_DataTable"].Rows.Count == 0)
                {
                    // The message depends only on whether either date was passed. A call with only
                    // toDate therefore also mentions the date range, even though no date condition
                    // was applied.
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
                // A new report instance is made on every run that returns rows.
                FinalResultReport finalResultReport = new FinalResultReport();
                // The whole DataSet is passed, and its one table holds the query rows.
                finalResultReport.SetDataSource(dataSet);
                // The form's reportDocuments list also keeps the report, so the form holds a
                // reference to it beyond this method.
                reportDocuments.Add(finalResultReport);
                // Portrait page settings are applied after the data source is set and before the
                // viewer receives the report.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(finalResultReport);
                // The viewer is shown only on this success path. Earlier returns and the catch
                // never change its visibility.
                FinalReportViewer.Visible = true;
                // Assigning ReportSource replaces whatever report the viewer showed before with
                // the new one.
                FinalReportViewer.ReportSource = finalResultReport;
            }
            catch (Exception ex)
            {
                // GetCurrentMethod returns the running method, so the name logged is
                // ShowExamWiseReport2.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // The value from GetCurrentLineNumber is passed to LogError together with FormName
                // and the method name.
                int LineNum = GetCurrentLineNumber();
                // Only ex.Message reaches LogError, not the exception object itself. This method
                // shows no message box of its own on failure.
                LogError(ex.Message, methodName, FormName, LineNum);
            }
        }
    }
}
