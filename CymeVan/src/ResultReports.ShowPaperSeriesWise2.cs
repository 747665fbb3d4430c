/*
 * Builds and shows a section-wise result report for one paper series of scanned answer sheets.
 * ShowPaperSeriesWise2 checks that a series is chosen and calls DbConnecton. It then picks one of
 * two SQL texts by the provider name in _dbManager: a SQLite query that splits comma lists with
 * recursive CTEs, or a query using SQL Server functions such as STRING_SPLIT. Institute,
 * organization and exam-date conditions are appended to that text and their parameters bound. The
 * rows fill a DataSet that becomes the data source of a FinalResultReport shown in
 * FinalReportViewer. An empty result ends with a message box, and any exception goes to LogError
 * instead of the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Security.Cryptography;
using System.Transactions;
using System.Windows.Forms;
using Newtonsoft.Json;
using MetroFramework;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using System.Management.Instrumentation;
using Microsoft.VisualBasic.Devices;
using System.Net.Http;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// Each result row pairs one scanned sheet with one section of its exam. For question
        /// numbers inside that section's FromQuestion to ToQuestion range, it reports the counts of
        /// right, wrong, not-attempted and multi-attempted questions, the summed positive and
        /// negative marks and the multi-attempt marks, next to the sheet's own Total_Marks.
        /// SectionTotalMarks is the positive sum minus the negative sum, rounded to two places: 6.5
        /// and 1.25 give 5.25. The final SELECT LEFT JOINs institute, candidate and exam rows but
        /// tests their DeleteStatus in WHERE, so a sheet missing any of those matches is left out
        /// rather than shown with blanks.
        /// </summary>
        private void ShowPaperSeriesWise2(DateTime? fromDate, DateTime? toDate)
        {
            // Everything from the series check to handing the report to the viewer runs inside
            // this try. A failing query, a bad cast or a report error is therefore logged by the
            // catch below, and the method returns without rethrowing.
            try
            {
                // Index 0 of cmbPaperSeries2 is treated as the unselected entry. Returning here
                // happens before DbConnecton, so no database work is started. A SelectedIndex of
                // -1, where no item is chosen, does not match this test and goes on to the query
                // with whatever Text the combo box holds.
                if (cmbPaperSeries2.SelectedIndex == 0)
                {
                    // The message box is the only feedback on this path. FinalReportViewer is not
                    // touched, so a report shown by an earlier call stays visible.
                    MessageBox.Show("Please select a Paper Series");
                    return;
                }
                // DbConnecton is called before _dbManager.CreateCommand receives the connection
                // field below, and nothing else in this method assigns that field, so the call has
                // to stay ahead of the command creation.
                DbConnecton();

                // A null SelectedValue and the string "0" both mean all institutes and give null
                // here. Any other value is kept as its string form and later bound to @InstId. The
                // same null test guards both the SQL clause and the parameter below, so the
                // condition and its value are added together or not at all; changing one test
                // without the other leaves @InstId unused or unbound.
                string instituteName = cmbInstituteName2.SelectedValue != null && cmbInstituteName2.SelectedValue.ToString() != "0"
                       ? cmbInstituteName2.SelectedValue.ToString() : null;
                // sql receives one complete base query. Both versions end in an open WHERE whose
                // last condition is the Scan_Booklate test followed by a space. The institute,
                // organization and date conditions are then appended as " AND ..." text, and ORDER
                // BY CM.RollNo is appended last. Any new condition must be appended before that
                // ORDER BY, or the statement becomes invalid.
                string sql;

                // An exact match on the provider name picks the SQLite text; any other provider
                // gets the second query, written with SQL Server functions such as STRING_SPLIT,
                // TRY_CAST and CHARINDEX. Both return the same sixteen column names, in different
                // orders. In the SQLite text, RightWrongCounts joins all four split lists of a
                // sheet at once, so rows multiply: 3 right and 2 wrong items already give 6 joined
                // rows, yet COUNT(DISTINCT ...) still reports 3 and 2 for a section covering them.
                // The mark totals use correlated SUM subqueries per section instead, so the
                // multiplication does not reach them.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Each Split CTE takes one item per recursion step. For Right_Answer_Array
                    // '3,7,12' the anchor yields 3 with Remaining '7,12', then 7, then 12 with
                    // Remaining '', which stops the recursion; appending ',' inside instr lets the
                    // last item be found. An empty list gives one row whose Question is 0, from
                    // casting ''. The mark CTEs strip braces and read 'q[m]' items, skipping ']'
                    // plus one separator: '4[1.5],9[2]' gives (4, 1.5) then (9, 2). Those anchors
                    // also join Exam_Master, so sheets with no matching exam yield no mark rows.
                    // The MA mark CTEs read comma-separated 'q:m' items.
                    sql = @"WITH RECURSIVE SplitRightAnswers AS ( 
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
                                                        AND OSA.Scan_Booklate = @Scan_Booklate ";
                }
                else
                {
                    // This version splits each list in place with STRING_SPLIT on ',' after
                    // removing braces, and TRY_CAST turns pieces it cannot parse into NULL, which
                    // drops them from BETWEEN and SUM. Right and wrong answers count only items
                    // holding '(', using the number before it. MA items use the number before ':',
                    // and mark items the number before '[' with the value inside the brackets.
                    // Not_Attempt_Question_Marks is summed over the whole sheet, not per section.
                    // Sections also match on OrganizationId, while Exam_Master joins on Eid alone.
                    // A section with no mark items shows NULL rather than 0 for the two scanned
                    // totals.
                    sql = @"WITH Name1 AS (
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
                                                AND OSA.Scan_Booklate = @Scan_Booklate ";
                }



                // Keeps only sheets of the chosen institute. OSA.InstId is compared with the
                // string taken from SelectedValue.
                if (instituteName != null)
                {
                    // The leading space keeps this clause apart from the trailing text of the base
                    // query.
                    sql += @" AND OSA.InstId = @InstId";
                }
                // When LogUserId is "Obvitra" or OrgId is 0, the organization filter is left off
                // and all organizations are listed. @OrgId is still added to the command in that
                // case, even though the SQL does not use it.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // Narrows the sheets to one organization. Institute_Master and
                    // Candidate_Master are joined on OrganizationId as well, so their rows follow
                    // the same organization.
                    sql += @" AND OSA.OrganizationId = @OrgId";
                }

                // filter stays empty when fromDate is null, including when only toDate is given.
                // In that case no date condition is added, although @ToDate is still bound further
                // down.
                string filter = string.Empty;
                // With both bounds set, BETWEEN includes each end, so exams on the first and the
                // last day both appear.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // Exam_Date is text in the SQLite branch. substr takes characters 7 to 10, 4
                    // to 5 and 1 to 2 as year, month and day, so a DD-MM-YYYY value becomes
                    // YYYY-MM-DD, the same layout the parameters get from ToString below; text
                    // comparison then follows date order. strftime returns NULL for text it cannot
                    // parse, and such rows fail BETWEEN and drop out. The other branch reads
                    // Exam_Date with CONVERT style 105, which is dd-mm-yyyy.
                    filter = _dbManager.providerName == "System.Data.SQLite" ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate" : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With fromDate alone, the condition matches that single day. In SQLite both
                    // sides are 'yyyy-MM-dd' text, so the formatting below drops any time of day
                    // in fromDate. In the CONVERT version both sides are full datetime values and
                    // are compared as such, with Exam_Date read at midnight.
                    filter = _dbManager.providerName == "System.Data.SQLite" ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate" : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // The date condition follows the institute and organization clauses. Since all of
                // them are joined by AND, their order does not change which rows come back.
                sql += filter;
                // A candidate appears once per section, so sorting by roll number keeps one
                // candidate's section rows next to each other. The order of sections within a
                // candidate is left to the database.
                sql += " ORDER BY CM.RollNo";

                // At this point the SQL text is final. _dbManager builds the command for its own
                // provider on the connection field set up before.
                DbCommand cmd = _dbManager.CreateCommand(sql, connection);
                // @OrgId is bound on every call, even when the organization clause was left out
                // above.
                AddParameter(cmd, "@OrgId", OrgId);
                // The series is matched against OSA.Scan_Booklate by the combo box's displayed
                // Text, not by its SelectedValue.
                AddParameter(cmd, "@Scan_Booklate", cmbPaperSeries2.Text.ToString());

                // Uses the same null test as the SQL clause above, so @InstId is bound exactly
                // when the clause was appended.
                if (instituteName != null)
                {
                    AddParameter(cmd, "@InstId", instituteName);
                }

                // Date parameters differ by provider. SQLite compares the rearranged Exam_Date
                // text, so the values are sent as formatted strings; the other provider receives
                // DateTime values for CONVERT.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // The 'yyyy-MM-dd' format matches the layout rebuilt from Exam_Date in the
                        // filter and drops the time of day; for example, any time on a given day
                        // becomes the same ten-character string.
                        string fromDate1 = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", fromDate1);
                    }

                    // toDate is bound whenever it has a value, even when fromDate is null and the
                    // SQL has no @ToDate in it.
                    if (toDate.HasValue)
                    {
                        // Same 'yyyy-MM-dd' layout as fromDate1, so BETWEEN compares text of equal
                        // shape on both ends.
                        string todate1 = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", todate1);
                    }
                }
                else
                {
                    // Here the DateTime is passed as it is, keeping any time of day it carries.
                    if (fromDate.HasValue)
                    {
                        AddParameter(cmd, "@FromDate", fromDate.Value);
                    }

                    // As in the SQLite branch, toDate is bound even when no filter was appended
                    // for it.
                    if (toDate.HasValue)
                    {
                        AddParameter(cmd, "@ToDate", toDate.Value);
                    }
                }

                // The adapter comes from _dbManager for the same provider as the command, so
                // filling it runs the query just built with all its parameters.
                DbDataAdapter adp = _dbManager.CreateDataAdapter(cmd);
                // A new DataSet on each call, so rows from an earlier run never mix into this
                // report.
                DataSet ds = new DataSet();
                // Fill runs the query and loads its rows into a table named FinalResult_DataTable.
                // DbDataAdapter.Fill opens a closed connection and closes it again afterward, and
                // it leaves an open connection open.
                adp.Fill(ds, "FinalResult_DataTable");

                // Reads the table back by the same name given to Fill. Zero rows means nothing
                // matched the series together with the institute, organization and date
                // conditions.
                if (ds.Tables["FinalResult_DataTable"].Rows.Count == 0)
                {
                    // Either date having a value picks the date-range wording, even when only
                    // toDate was set and no date condition was actually applied.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected Paper Series within the specified exam date range.");
                    }
                    else
                    {
                        // Shown when no dates were given, so the series, institute and
                        // organization conditions alone found nothing.
                        MessageBox.Show("No result found for the selected Paper Series.");
                    }
                    // Returns before FinalReportViewer is touched, so a report shown earlier stays
                    // on screen.
                    return;
                }

                // A new FinalResultReport is created on every successful run; earlier instances
                // are not reused.
                FinalResultReport FinalReport = new FinalResultReport();
                // The whole DataSet is handed to the report, with FinalResult_DataTable as its
                // only table.
                FinalReport.SetDataSource(ds);
                // reportDocuments keeps a reference to each report created here; this method adds
                // to it but never removes entries.
                reportDocuments.Add(FinalReport);
                // Page settings are applied to the report object after its data source is set and
                // before the viewer receives it.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(FinalReport);

                // The viewer is made visible before it is given the report, so the new report is
                // what it shows.
                FinalReportViewer.Visible = true;
                // Assigning ReportSource replaces any report the viewer showed before with this
                // one.
                FinalReportViewer.ReportSource = FinalReport;
            }
            catch (Exception ex)
            {
                // Reflection gives the running method's name, ShowPaperSeriesWise2, for the log
                // entry.
                string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int line = GetCurrentLineNumber();
                // Only ex.Message is logged, together with the method name, FormName and the line
                // from GetCurrentLineNumber. Nothing is rethrown and the method returns void, so
                // callers cannot tell that the report failed.
                LogError(ex.Message, method, FormName, line);
            }
        }
    }
}
