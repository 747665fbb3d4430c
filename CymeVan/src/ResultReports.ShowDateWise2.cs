/*
 * Builds and shows a section-wise result report for OMR_Scanned_Answer rows, with an optional
 * filter on exam date. ShowDateWise2 picks one of two SQL texts by _dbManager.providerName, one
 * for SQLite and one for any other provider. Each text turns a sheet's stored question lists and
 * mark lists into one row per candidate and section, holding answer counts and marks. The method
 * then appends an organisation condition, an optional date condition and an ORDER BY, binds the
 * parameters and fills a DataSet. A non-empty result is bound to a new FinalResultReport shown in
 * FinalReportViewer; an empty one only shows a message. Any exception is handed to LogError.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// fromDate and toDate are both optional. With both set, the exam date must fall in an
        /// inclusive range. With only fromDate set, it must equal that one day. With toDate alone,
        /// or with neither, no date condition is added, so every sheet passing the other filters is
        /// reported. The method returns nothing: its result is either the report placed in
        /// FinalReportViewer or a message box when no rows come back. Besides its arguments it
        /// reads _dbManager, connection, OrgId and LogUserId, and it changes reportDocuments and
        /// FinalReportViewer.
        /// </summary>
        private void ShowDateWise2(DateTime? fromDate, DateTime? toDate)
        {
            // Every step from opening the connection to binding the report sits in this one try,
            // so a failure at any step skips the rest and goes to the catch. Whichever branch
            // builds the query, the outer SELECT returns the same sixteen column names, only in a
            // different order, so the same report can be fed by either provider.
            // Not_Attempt_Question_Marks comes from different sources. The SQLite text passes the
            // stored column through. The SQL Server text sums every item of that list with no
            // section range, so each section row of one sheet carries the same total.
            try
            {
                // DbConnecton is called before the query is built and before CreateCommand uses
                // the connection field. If it throws, the catch logs the failure and no other step
                // runs.
                DbConnecton();
                // query gets its text in exactly one of the two branches below; any provider name
                // other than "System.Data.SQLite" gets the SQL Server text. That text strips
                // braces, splits each list with STRING_SPLIT on commas, and uses TRY_CAST, which
                // yields NULL for an item that will not parse, so that item fails BETWEEN and is
                // not counted. In a marks item such as "5[2]", '[' is at 2 and ']' at 4, so the
                // question is 5 and the mark is SUBSTRING(value, 3, 1) = 2. Multi-attempt items
                // split at ':' instead. Right and wrong answers are counted only for items
                // containing '('.
                string query;

                // In the SQLite query, every list is split one item per recursion step. For
                // example, Right_Answer_Array "3,7,12" becomes the questions 3, 7 and 12.
                // Appending a comma lets instr find the end of the last item. Recursion stops when
                // Remaining is empty. Section counts use COUNT(DISTINCT), because the four split
                // CTEs are LEFT JOINed together and multiply the rows. Positive and negative marks
                // look like "{5[2],9[1]}": the braces are stripped, the number before '[' is the
                // question, and the bracketed value is the mark as stored. Each next item starts
                // two characters after ']', skipping the comma. Section marks are summed by
                // correlated subqueries, once per sheet and section. The
                // multi-attempt mark lists use "question:mark" items. Filtering on
                // SM.DeleteStatus in WHERE removes the rows where the Section_Master LEFT JOIN
                // found nothing.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // ================== SQLite ==================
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
																	  AND EM.DeleteStatus = 0";
                }
                else
                {
                    // ================== SQL Server ==================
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
                                                AND EM.DeleteStatus = 0
                                                AND CM.DeleteStatus = 0";
                }

                // Organization filter only
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // OrgId is always bound further down, but it is only referenced here. The
                    // "Obvitra" login, or an OrgId of 0, sees every organisation.
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // ✅ DATE FILTER
                string dateFilterClause = string.Empty;

                // Both ends given: BETWEEN includes both days, so a range whose start and end are
                // the same day returns that day's exams. dateFilterClause starts empty, so
                // appending it below changes nothing when no date condition is chosen.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // The SQLite text builds a yyyy-MM-dd string from Exam_Date by position.
                    // Characters 7 to 10 become the year, 4 to 5 the month and 1 to 2 the day,
                    // which fits a dd-MM-yyyy layout, the same layout SQL Server style 105 reads.
                    // strftime returns NULL for text it cannot read as a date, and NULL fails
                    // BETWEEN, so such rows drop out. The alias is written em here but EM in the
                    // query; SQLite matches identifiers without regard to case, and the clause
                    // lands in the outer WHERE, where EM is the Exam_Master join.
                    dateFilterClause = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only fromDate set, the exam date must equal that one day. In SQLite
                    // this compares two yyyy-MM-dd strings; in SQL Server it compares two CONVERT
                    // results. When only toDate is set, neither branch of this if runs,
                    // dateFilterClause stays empty, and no date condition reaches the query.
                    dateFilterClause = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // The date clause starts with AND, so it depends on the query text ending inside
                // the outer WHERE of either branch, after the optional organisation condition. It
                // has to be appended before ORDER BY, because a condition placed after ORDER BY
                // would not be valid SQL.
                query += dateFilterClause;
                // ORDER BY sorts only by CM.RollNo, so the query sets no order among the section
                // rows of one candidate. SELECT DISTINCT in both branches removes rows that are
                // equal in every column; the joins to Section_Master and the per-section CTEs can
                // produce such rows.
                query += " ORDER BY CM.RollNo";

                // CreateCommand receives the finished text and the connection field. The dates and
                // OrgId go in as parameters rather than being written into the text, so each name
                // added below must match an @ name used in the appended clauses.
                var command = _dbManager.CreateCommand(query, connection);

                // The name is written exactly as in the organisation clause, "@OrgId", so that
                // clause receives OrgId whenever it was appended.
                AddParameter(command, "@OrgId", OrgId);

                // This repeats the provider test used to choose the query text, and the two must
                // agree: the SQLite clauses compare strings, while the SQL Server clauses pass the
                // values through CONVERT.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // fromDate is bound whenever it has a value, which covers both the range
                    // clause and the single-day clause, since both use @FromDate.
                    if (fromDate.HasValue)
                    {
                        // Formatting as yyyy-MM-dd drops any time of day and gives the same layout
                        // the query builds from Exam_Date. Because the fields are zero-padded and
                        // ordered from year to day, for example month 3 and day 5 written as
                        // -03-05, string order equals date order. That is why BETWEEN and = give
                        // the right result on plain strings.
                        string f = fromDate.Value.ToString("yyyy-MM-dd");
                        // The formatted string, not the DateTime, is bound, so the value compared
                        // in SQLite is exactly the text built above.
                        AddParameter(command, "@FromDate", f);
                    }

                    // toDate is bound whenever it has a value, even when fromDate is null. In that
                    // case no appended clause names @ToDate.
                    if (toDate.HasValue)
                    {
                        // Same yyyy-MM-dd layout as the start date, so both ends of BETWEEN are
                        // strings of one format and compare in date order.
                        string t = toDate.Value.ToString("yyyy-MM-dd");
                        // Bound under the name the range clause uses, @ToDate.
                        AddParameter(command, "@ToDate", t);
                    }
                }
                else
                {
                    // SQL Server receives the DateTime values themselves. The query wraps each in
                    // CONVERT(DATETIME, ..., 105) before comparing it with the converted
                    // Exam_Date.
                    if (fromDate.HasValue)
                    {
                        // Used by both the range clause and the single-day clause.
                        AddParameter(command, "@FromDate", fromDate.Value);
                    }

                    // As with SQLite, this is bound whenever toDate has a value, whether or not a
                    // clause refers to it.
                    if (toDate.HasValue)
                    {
                        // Bound as a DateTime under the name the range clause uses.
                        AddParameter(command, "@ToDate", toDate.Value);
                    }
                }

                // The adapter runs the command as it stands, with all its parameters, so every
                // AddParameter call has to come before this line.
                var dataAdapter = _dbManager.CreateDataAdapter(command);
                // A new DataSet on each call, so rows from an earlier run are not mixed into this
                // report.
                DataSet dataSet = new DataSet();
                // Fill runs the query and creates the FinalResult_DataTable table in the DataSet;
                // the row check below reads it by that name. Each row is one sheet and one
                // section. For example, take positive marks {5[2],9[1]}, negative marks {4[0.5]}
                // and a section covering questions 1 to 5. That section's row gets
                // Scanned_Total_Positive_Marks 2, since question 9 lies outside the range,
                // Scanned_Total_Negative_Marks 0.5 and SectionTotalMarks 1.5, all rounded to two
                // places.
                dataAdapter.Fill(dataSet, "FinalResult_DataTable");

                // Zero rows can come from the date or organisation filter, and also from the outer
                // WHERE. It tests DeleteStatus = 0 on the institute, candidate and exam joins, so
                // a sheet with no matching row in any of them is dropped, just as with an inner
                // join.
                if (dataSet.Tables["FinalResult_DataTable"].Rows.Count == 0)
                {
                    // The message is the only feedback for an empty result; nothing is logged.
                    MessageBox.Show("No result found for the selected Date Wise.");
                    // Returning here leaves FinalReportViewer and reportDocuments as they were
                    // before the call, so whatever the viewer showed earlier stays as it was.
                    return;
                }

                // A new report object on each successful call, so each run binds its own data.
                FinalResultReport finalReport = new FinalResultReport();
                // SetDataSource receives the whole DataSet, including the FinalResult_DataTable
                // table filled above.
                finalReport.SetDataSource(dataSet);

                // reportDocuments keeps a reference to each report this method shows; every
                // successful call adds one more entry.
                reportDocuments.Add(finalReport);
                // The page settings are applied before the viewer is given the report.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(finalReport);

                // The viewer is made visible here, so it appears only once a result exists.
                FinalReportViewer.Visible = true;
                // Setting ReportSource hands the bound report to the viewer in place of anything
                // it showed before.
                FinalReportViewer.ReportSource = finalReport;              
            }
            catch (Exception ex)
            {
                // Reflection gives the name of the running method, ShowDateWise2, for the log
                // entry.
                string methodName = MethodBase.GetCurrentMethod().Name;
                // GetCurrentLineNumber supplies the line value recorded with the error.
                int lineNumber = GetCurrentLineNumber();
                // LogError receives the message, method name, FormName and line. The exception is
                // not rethrown, so the caller sees a normal return and the viewer keeps its
                // earlier state.
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
    }
}
