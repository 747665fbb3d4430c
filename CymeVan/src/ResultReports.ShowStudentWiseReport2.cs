/*
 * Builds and shows a per-section result report for one selected student, using the answer lists
 * and mark lists stored on each scanned answer row. The provider name picks one of two queries: a
 * SQLite query or a SQL Server one. Both queries take comma-separated lists and sort each entry
 * into a section by testing its question number against that section's FromQuestion to ToQuestion
 * range. The C# code then appends an organization filter, an exam-date filter and an ORDER BY,
 * binds the parameters, fills a DataSet and hands it to a Crystal report shown in
 * FinalReportViewer. The method depends on shared form state: _dbManager, the connection set up by
 * DbConnecton, OrgId, LogUserId, FormName and the reportDocuments list. Errors are caught and
 * passed to LogError instead of reaching the caller.
 */
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SQLite;
namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// Shows the report for the student selected in CmbStudName2, optionally limited by exam
        /// date. With both dates, exams whose date falls inside the inclusive range are kept. With
        /// only fromDate, only exams on that exact day are kept. With only toDate, or with neither
        /// date, no date condition is added. Every exit ends in one of three ways: a message box, a
        /// LogError call, or a new report source on the viewer.
        /// </summary>
        private void ShowStudentWiseReport2(DateTime? fromDate, DateTime? toDate)
        {
            // One outer try covers every step, so a failure while connecting, building the
            // command, filling the adapter or loading the report ends in the catch at the bottom
            // instead of propagating.
            try
            {
                // A null SelectedValue means there is no id to bind to @StudId, so the method
                // stops here before any connection or SQL work happens.
                if (CmbStudName2.SelectedValue == null)
                {
                    // This is a plain notice with no logging, because nothing has failed yet; the
                    // user only needs to pick a student.
                    MessageBox.Show("Please select an Student Name.");
                    // An early return here leaves the viewer showing whatever report it had
                    // before.
                    return;
                }

                // This call runs before the command is created because CreateCommand below is
                // given the form's connection field.
                DbConnecton();// Ensure connection is established

                // Prepare studId
                int studId;
                // The inner try turns only an InvalidCastException from the conversion into a user
                // message. A FormatException from a non-numeric string or an OverflowException
                // from an out-of-range value passes to the outer catch and is logged instead.
                try
                {
                    // Convert.ToInt32 accepts a boxed integer or a numeric string from the combo
                    // box. For example, a SelectedValue of "42" gives studId 42, which is later
                    // bound to @StudId and compared with CM.id.
                    studId = Convert.ToInt32(CmbStudName2.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    // This message appears only for the cast failure caught here; the student
                    // selection itself is left unchanged.
                    MessageBox.Show("Selected Student ID is not valid.");
                    // Returning here means no SQL has been built and no parameters have been
                    // bound.
                    return;
                }
                // The variable is declared without a value; both provider branches assign the full
                // query, and every later step only appends to it.
                string sqlStudReport;

                // The same provider-name literal is tested here, in the date condition and in the
                // parameter binding. All three tests must agree, because the SQLite branch
                // compares dates as yyyy-MM-dd text while the other branch uses CONVERT and typed
                // DateTime values.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Each recursive CTE peels one comma-separated entry per step. For a
                    // Right_Answer_Array of "3,7,12", the anchor yields 3 with Remaining "7,12",
                    // then 7 with "12", then 12 with '', which ends the recursion. Mark lists hold
                    // Q[mark] entries: once braces are stripped, "5[2],9[1.5]" yields question 5
                    // with mark 2, and the +2 skips "]," to leave "9[1.5]". Right_MA_Marks and
                    // Wrong_MA_Marks hold Q:mark entries instead. COUNT(DISTINCT) keeps the four
                    // joined splits, which multiply rows per scan, from counting a question twice.
                    // The SM.DeleteStatus filter drops scans that have no live section.
                    sqlStudReport = @"WITH RECURSIVE SplitRightAnswers AS ( 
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
                                                            ROUND(COALESCE((SELECT SUM(P.Mark) FROM SplitPositiveMarks P WHERE P.RollNo = OSA.RollNo AND P.ExamId = OSA.ExamId AND P.InstId = OSA.InstId AND P.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS TotalPositiveMarks,
                                                            ROUND(COALESCE((SELECT SUM(N.Mark) FROM SplitNegativeMarks N WHERE N.RollNo = OSA.RollNo AND N.ExamId = OSA.ExamId AND N.InstId = OSA.InstId AND N.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS TotalNegativeMarks,
                                                            ROUND(COALESCE((SELECT SUM(P.Mark) FROM SplitPositiveMarks P WHERE P.RollNo = OSA.RollNo AND P.ExamId = OSA.ExamId AND P.InstId = OSA.InstId AND P.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0) 
                                                                  - COALESCE((SELECT SUM(N.Mark) FROM SplitNegativeMarks N WHERE N.RollNo = OSA.RollNo AND N.ExamId = OSA.ExamId AND N.InstId = OSA.InstId AND N.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS SectionTotalMarks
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
		                                                    ROUND(COALESCE((SELECT SUM(R.Mark) FROM SplitRightMAMarks R WHERE R.RollNo = OSA.RollNo AND R.ExamId = OSA.ExamId AND R.InstId = OSA.InstId AND R.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0)
                                                                 - COALESCE((SELECT SUM(W.Mark) FROM SplitWrongMAMarks W WHERE W.RollNo = OSA.RollNo AND W.ExamId = OSA.ExamId AND W.InstId = OSA.InstId AND W.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS SectionTotalMAMarks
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
                                                        AND CM.id = @StudId";
                }
                else
                {
                    // STRING_SPLIT breaks each brace-stripped list at commas. TRY_CAST yields NULL
                    // for an entry that does not parse, so that entry is left out of SUM and fails
                    // BETWEEN. Right and wrong entries count only if they contain "(", and the
                    // text before it is the question, so "12(B)" counts for a section covering 12.
                    // Multi-attempt entries use the text before ":", and mark entries the text
                    // between "[" and "]". TotalNAMarks sums every entry without a section test,
                    // so each section row of a scan carries the same value. Sections are matched
                    // by name through Name1.
                    sqlStudReport = @"WITH Name1 AS (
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
                                                AND CM.id = @StudId";
                }
                // The organization filter is skipped when OrgId is 0 or when LogUserId equals the
                // fixed literal. Those sessions get rows from every organization; any other
                // session gets only scans whose OrganizationId equals OrgId.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // The leading space and AND are needed because both queries end inside the
                    // outer WHERE clause with "@StudId" and no trailing whitespace. That is also
                    // why this clause filters the final SELECT and not any CTE.
                    sqlStudReport += " AND OSA.OrganizationId = @OrgId";
                }
                // The condition starts empty, so when no date is given, appending it below leaves
                // the query text unchanged.
                string dateCondition2 = string.Empty;
                // Both bounds present gives an inclusive range, since BETWEEN includes its end
                // points; an exam dated exactly on toDate is kept.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // The SQLite branch reads Exam_Date by position as dd-MM-yyyy text: characters
                    // 7 to 10 are the year, 4 to 5 the month and 1 to 2 the day. It rebuilds them
                    // as yyyy-MM-dd, which compares correctly as text against the bound yyyy-MM-dd
                    // strings because the year comes first. A value not in that shape gives NULL
                    // from strftime, so the row is excluded. The lowercase em alias still resolves
                    // to EM, since SQLite names are not case-sensitive. The other branch converts
                    // the text column with style 105, the dd-mm-yyyy format.
                    dateCondition2 = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only fromDate, the test is equality, so only exams held on that single
                    // day remain. When toDate is given alone, neither branch here runs and no date
                    // condition is appended.
                    dateCondition2 = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // The date condition must come after the organization filter and before ORDER BY,
                // because both extend the final WHERE clause and a condition placed after ORDER BY
                // would not be valid SQL.
                sqlStudReport += dateCondition2;
                // All rows belong to the candidate whose CM.id is @StudId, so this clause does not
                // fix the order of that student's exam and section rows among themselves. With
                // DISTINCT in the query, each remaining row is one section of one scanned exam.
                sqlStudReport += " ORDER BY CM.RollNo";

                // Create command
                DbCommand cmd = _dbManager.CreateCommand(sqlStudReport, connection);
                
                // Add parameters
                AddParameter(cmd, "@OrgId", OrgId);
                // The converted id is bound by name to the @StudId placeholder that ends both
                // queries. @OrgId is bound just above whether or not its clause was appended.
                AddParameter(cmd, "@StudId", studId);
                
                // SQLite receives the dates as yyyy-MM-dd strings to match the text rebuilt from
                // Exam_Date. The other provider receives DateTime values that its CONVERT calls
                // take directly.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // A date parameter is bound only when its value exists; without a fromDate no
                    // condition refers to @FromDate.
                    if (fromDate.HasValue)
                    {
                        // Formatting as yyyy-MM-dd drops any time of day, so a fromDate carrying a
                        // time still matches the whole day in the text comparison.
                        string fromDateParam = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", fromDateParam);
                    }
                    // toDate is bound even when fromDate is null; in that case no appended
                    // condition refers to @ToDate, so the value has no effect on the rows.
                    if (toDate.HasValue)
                    {
                        // This uses the same format as the lower bound, so the inclusive BETWEEN
                        // keeps exams dated on the toDate day itself.
                        string toDateParam = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", toDateParam);
                    }
                }
                else
                {
                    // This path passes the nullable values as DateTime. CONVERT with style 105
                    // applies the dd-mm-yyyy pattern only to text input, so a typed DateTime
                    // parameter keeps its own value.
                    if (fromDate.HasValue)
                    {
                        // fromDate.Value is safe to read here because HasValue was checked just
                        // above.
                        AddParameter(cmd, "@FromDate", fromDate.Value);
                    }
                    // This mirrors the fromDate check, so each parameter appears at most once on
                    // the command.
                    if (toDate.HasValue)
                    {
                        // toDate.Value is read only after HasValue has been confirmed, so no
                        // InvalidOperationException can come from the nullable.
                        AddParameter(cmd, "@ToDate", toDate.Value);
                    }
                }
                
                // Create adapter and dataset
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                // A new DataSet is made on each call, so rows from an earlier report never mix
                // into this one.
                DataSet ds = new DataSet();
                // Fill opens the connection if it is closed and restores its state afterwards. The
                // table name given here is the name the empty-result check below uses to look the
                // table up, so both strings must change together.
                adapter.Fill(ds, "FinalResult_DataTable");
                
                // Check if there are any records
                if (ds.Tables["FinalResult_DataTable"].Rows.Count == 0)
                {
                    // The wording depends only on whether any date was supplied. A lone toDate,
                    // which adds no filter, therefore still gets the date-range message.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        // At least one date was given, so the user is told the empty result may
                        // come from the date filter and not only from the student.
                        MessageBox.Show("No result found for the selected Student within the specified exam date range.");
                    }
                    else
                    {
                        // With no dates, an empty result means the student has no rows that pass
                        // the delete-status and organization filters.
                        MessageBox.Show("No result found for the selected Student.");
                    }
                    // Returning here leaves the viewer's current report and visibility unchanged,
                    // and no new report is added to reportDocuments.
                    return;
                }
                
                // Create and configure the report
                FinalResultReport rptFinalResultReport = new FinalResultReport();
                // The whole DataSet is passed to the report. Both SQL branches return the same
                // column aliases, such as Name1, Scanned_Total_Positive_Marks,
                // Multi_Attempt_Question_Marks and SectionTotalMarks, so either result fills the
                // same report fields.
                rptFinalResultReport.SetDataSource(ds);
                // Every successful call adds a new report object to the form's reportDocuments
                // list, so the list grows by one for each report shown.
                reportDocuments.Add(rptFinalResultReport);
                // The portrait page settings are applied before the report is handed to the
                // viewer, so the first rendering already uses them.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(rptFinalResultReport);
                // The viewer is made visible before its source is set, so a viewer hidden by
                // earlier code appears for this report.
                FinalReportViewer.Visible = true;
                // Assigning ReportSource replaces any report the viewer showed before with this
                // student's result.
                FinalReportViewer.ReportSource = rptFinalResultReport;
            }
            catch (Exception ex)
            {
                // Reflection supplies this method's name for the log entry, so the logged name
                // stays correct if the method is renamed.
                string Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // GetCurrentLineNumber supplies the line number passed to LogError together with
                // the method name.
                int LineNo = GetCurrentLineNumber();
                // The exception is logged with the message, method name, FormName and line number,
                // and it is not rethrown. Apart from whatever LogError itself does, this path
                // shows the user nothing.
                LogError(ex.Message, Method, FormName, LineNo);
            }
        }
    }   
}
