/*
 * Builds a per-section result report for scanned OMR answer sheets and shows it in the form's
 * report viewer. ShowAllDetailReport2 picks one of two SQL texts by database provider: one for
 * SQLite, and one that uses SQL Server functions. Each returns rows per candidate sheet and
 * section with answer counts and mark totals. It then appends an optional organization filter and
 * an ORDER BY, fills a DataSet through the _dbManager factory methods, and binds the DataSet to a
 * FinalResultReport. An empty result shows a message and leaves the viewer untouched, and any
 * exception is logged through LogError instead of being shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using System.Data.SqlClient;
using System.Data.Common;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing, working only through form state: _dbManager,
        /// connection, LogUserId, OrgId, reportDocuments, FinalReportViewer and FormName. Its
        /// visible outcomes are a report in the viewer, a new entry in reportDocuments, a message
        /// box for an empty result, or a log entry on failure. Each call runs the full query again
        /// and builds a new report object, so calling it twice adds two report instances to
        /// reportDocuments.
        /// </summary>
        private void ShowAllDetailReport2()
        {
            // Connecting, building the SQL, filling and displaying all run under this one try. A
            // failure at any step jumps to the catch, and the steps after it do not run.
            try
            {
                // Runs before the query text is built. Keep it ahead of CreateCommand, which
                // builds the command on the form's connection field.
                DbConnecton();
                
                // Both branches assign query, and both texts return the same 16 column names in a
                // different order: Name, RollNo, FullName, Exam, Exam_Date, Name1 for the section
                // name, the four answer counts, the positive, negative, not-attempted and
                // multi-attempt marks, SectionTotalMarks and Total_Marks.
                // Not_Attempt_Question_Marks is a whole-sheet value in both texts and is repeated
                // on every section row of that sheet.
                string query;

                // Only the exact provider name "System.Data.SQLite" selects the SQLite text, and
                // every other provider gets the second text, which relies on STRING_SPLIT,
                // TRY_CAST and CHARINDEX. SQLite has no built-in split function, so its text
                // splits each comma list with recursive CTEs. For "3,7,12" the anchor takes "3"
                // and leaves "7,12", the next step takes "7" and leaves "12", and the last step
                // takes "12" and leaves an empty Remaining, which stops the recursion. A NULL list
                // yields one NULL question, which COUNT(DISTINCT) skips.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Mark lists have their braces stripped and hold number[mark] items.
                    // "5[2],6[1.5]" yields (5, 2.0) and then (6, 1.5), because the remainder
                    // starts two characters past ']', skipping the separator. Right_MA_Marks and
                    // Wrong_MA_Marks hold number:mark items, so "4:1.5,9:-0.5" yields (4, 1.5) and
                    // (9, -0.5). Counts use COUNT(DISTINCT) because the four LEFT JOINs multiply
                    // rows per sheet. Marks are summed only where Question lies in
                    // FromQuestion..ToQuestion, so positives 2 + 1.5 minus negatives 0.25 give a
                    // SectionTotalMarks of 3.25.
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
                    // Name1 lists each sheet's non-deleted sections, and SectionWiseMarks is
                    // joined to it on SectionName. STRING_SPLIT breaks each brace-stripped list on
                    // commas, and TRY_CAST returns NULL for any piece that does not parse, so that
                    // piece fails BETWEEN and adds nothing to a SUM. Right and wrong answers count
                    // only items containing '(' whose prefix is an integer in the section range.
                    // Multi-attempt items split on ':' in the same way. When no piece matches, SUM
                    // is NULL, so Scanned_Total_* can be NULL while the COALESCE totals become 0.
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

                // Both query texts end inside a WHERE clause, so appending " AND ..." extends that
                // condition. Any ORDER BY must be added only after this. The organization filter
                // is skipped when LogUserId is "Obvitra" or when OrgId is 0, and then rows from
                // all organizations are returned.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // The value arrives through the @OrgId parameter bound below, so the
                    // organization id never becomes part of the SQL text. OSA is the
                    // OMR_Scanned_Answer alias of the outer SELECT in both texts. The condition
                    // therefore limits the outer rows only, and the CTE rows they join to are
                    // matched by RollNo, ExamId and InstId.
                    query += " AND OSA.OrganizationId = @OrgId"; // Use named parameter
                }
                // Ordering is appended after the organization filter because ORDER BY must follow
                // the complete WHERE clause. This repeats the provider test at the top, and the
                // two must pick the same branch. SN exists only in the SQL Server text, so the
                // SQLite text cannot sort by SN.SectionName.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // SQLite rows are sorted by roll number only. Within one roll number, the
                    // order of the section rows is left to the database and can differ between
                    // runs.
                    query += " ORDER BY CM.RollNo";
                }
                else
                {
                    // With SELECT DISTINCT, SQL Server requires every ORDER BY term to appear in
                    // the select list. CM.RollNo does, and SN.SectionName does as Name1, so any
                    // new sort key must be selected too. Roll 101 with sections B and A is listed
                    // as 101/A and then 101/B.
                    query += " ORDER BY CM.RollNo,SN.SectionName";
                }


                // _dbManager builds the command for its current provider, so the same code serves
                // SQLite and SQL Server. The command runs on the form's connection field, which
                // DbConnecton was called to set up at the start.
                DbCommand cmd = _dbManager.CreateCommand(query, connection);
                // Supplies the value for the @OrgId placeholder appended above. It is added on
                // every call, including when LogUserId is "Obvitra" or OrgId is 0, in which case
                // the query text has no @OrgId for it to match.
                AddParameter(cmd, "@OrgId", OrgId);

                // The adapter only wraps the command. The SQL runs when Fill is called below, so
                // errors in either query text surface there and are caught by the catch block.
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                // A new DataSet is created on each call, so rows from an earlier report never mix
                // into this one. The whole DataSet is later handed to the report.
                DataSet ds = new DataSet();
                // Fill executes the query and loads the rows into a table named
                // FinalResult_DataTable. The row-count check below looks that table up by the same
                // name, so both names must change together. Column names come from the query
                // aliases, which is why both SQL texts keep identical aliases.
                adapter.Fill(ds, "FinalResult_DataTable");

                // Check if any data was returned
                if (ds.Tables["FinalResult_DataTable"].Rows.Count == 0)
                {
                    // Reached when nothing survives the WHERE clause and the optional organization
                    // filter. Sheets whose institute, candidate or exam row is missing or deleted
                    // are dropped, because a NULL DeleteStatus fails the "= 0" test.
                    MessageBox.Show("No result found for the specified Institute.");
                    // Returning here skips report creation. FinalReportViewer keeps what it showed
                    // before, and nothing is added to reportDocuments.
                    return;
                }

                // Create the report instance
                FinalResultReport cryRpt = new FinalResultReport();
                // The report receives the whole DataSet, whose only table is
                // FinalResult_DataTable. The columns it reads are the query aliases, so renaming
                // an alias in either SQL text must be matched in the report's fields.
                cryRpt.SetDataSource(ds);
                // The new report instance is recorded in the form's reportDocuments collection.
                // This happens before the page settings and display, so it is kept even if a later
                // step throws.
                reportDocuments.Add(cryRpt);

                // The page settings from ReportPageDesignSettings are applied to the report object
                // here, before it is assigned to the viewer at the end of the method.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(cryRpt);

                // Display the report
                FinalReportViewer.Visible = true;
                // Assigning ReportSource is the last step. If it throws, the viewer has already
                // been made visible above and keeps its previous source, and the catch logs the
                // error.
                FinalReportViewer.ReportSource = cryRpt;
            }
            catch (Exception ex)
            {
                // MethodBase.GetCurrentMethod returns the running method, so methodName is
                // "ShowAllDetailReport2" without a literal that would need updating on a rename.
                string methodName = MethodBase.GetCurrentMethod().Name;
                // The value from GetCurrentLineNumber is passed to the log along with the method
                // name, so the entry can be traced back to this method.
                int lineNumber = GetCurrentLineNumber();
                // The exception is logged with its message, the method name, FormName and the line
                // value, then swallowed. No message box appears and the method returns normally,
                // so a caller sees the same return as on success.
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

    }
}
