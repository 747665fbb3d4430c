/*
 * Builds a per-section result report for one institute's scanned answer sheets and shows it in a
 * Crystal Reports viewer. The method reads the institute from cmbInstituteName2 and picks one of
 * two SQL queries by the database provider name. It then extends the query's WHERE clause with an
 * optional organization filter and an optional exam-date filter, and adds a roll-number sort. Each
 * sheet stores its answers and marks as delimited text lists, and both queries split these lists
 * and count or sum the items whose question number falls in a section's FromQuestion to ToQuestion
 * range. The filled DataSet is bound to a new FinalResultReport, which is kept in reportDocuments
 * and set as the viewer's source, and any exception is passed to LogError.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CsvHelper;
using CsvHelper.Configuration;
using CymeVan.Properties;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        #region CommanMethod
        private void ShowInstituteWiseReport2(DateTime? fromDate, DateTime? toDate)
        {
            // Every step from the selection check to binding the viewer runs inside this block. A
            // failure at any step, whether connecting, binding parameters, running the query or
            // loading the report, skips the remaining steps and goes to the catch at the end.
            try
            {
                // SelectedValue is null when no item is selected, so the method stops here before
                // the connection call and before any query is built.
                if (cmbInstituteName2.SelectedValue == null)
                {
                    MessageBox.Show("Please select an institute.");
                    return;
                }

                // Runs after the null check and before CreateCommand below, which is given the
                // connection field.
                DbConnecton();

                int instId;
                // Convert.ToInt32 accepts any IConvertible value, so a selected value of 12 and
                // one of "12" both give 12. Only InvalidCastException, thrown for a value that is
                // not IConvertible, is handled here. A non-numeric string raises FormatException
                // and an out-of-range number raises OverflowException; both reach the outer catch
                // and are logged rather than shown in a message box.
                try
                {
                    instId = Convert.ToInt32(cmbInstituteName2.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected institute ID is not valid.");
                    return;
                }

                // Both branches fill this with a query that returns the same column names, in a
                // different order: Name, RollNo, FullName, Exam, Exam_Date, Name1 as the section
                // name, four per-section counts, positive, negative, not-attempt and multi-attempt
                // marks, SectionTotalMarks and Total_Marks. There is one row per sheet and live
                // section, and SELECT DISTINCT folds identical rows. Each query ends inside its
                // outer WHERE on OSA.InstId = @InstId, so the filters below can be appended as AND
                // terms. The CTEs themselves run over every non-deleted sheet of all institutes.
                string query;
                
                // Only the exact provider name System.Data.SQLite selects the first query; every
                // other name gets the second, which uses T-SQL functions. In the SQLite query, the
                // mark-splitting CTEs join Exam_Master, so a sheet whose ExamId has no Exam_Master
                // row contributes no positive or negative marks. That query also returns
                // Not_Attempt_Question_Marks as stored, while the T-SQL query sums its
                // comma-separated items. In the T-SQL query a malformed item makes TRY_CAST yield
                // NULL, so it drops out of BETWEEN and SUM. For a multi-attempt item '7:0.5',
                // CHARINDEX gives 2 and LEN gives 5, so SUBSTRING(value, 3, 3) reads 0.5.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Each Split CTE takes one value per recursion step. It reads up to the next
                    // comma, and appending ',' to the string lets the last value be found too. For
                    // "3,7,9" it yields 3, 7, 9 and stops once Remaining is ''. A NULL list gives
                    // a NULL Question, which the section counts ignore. The mark CTEs read "q[m]"
                    // pairs, skip the closing bracket and the comma after it (the +2), and keep
                    // m as it is stored.
                    // The per-section counts use COUNT DISTINCT because joining four split lists
                    // per sheet multiplies the rows. For the same reason, the mark sums in
                    // RightWrongCountsMarks and RightWrongMAMarks are taken by correlated
                    // subqueries rather than over those multiplied rows.
                    // Putting SM.DeleteStatus = 0 in WHERE turns the Section_Master LEFT JOIN into
                    // an inner join, so sheets whose exam has no live section produce no rows.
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
                                                            ROUND(COALESCE((SELECT SUM(PM.Mark) FROM SplitPositiveMarks PM WHERE PM.RollNo = OSA.RollNo AND PM.ExamId = OSA.ExamId AND PM.InstId = OSA.InstId AND PM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS TotalPositiveMarks,
                                                            ROUND(COALESCE((SELECT SUM(NM.Mark) FROM SplitNegativeMarks NM WHERE NM.RollNo = OSA.RollNo AND NM.ExamId = OSA.ExamId AND NM.InstId = OSA.InstId AND NM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS TotalNegativeMarks,
                                                            ROUND(COALESCE((SELECT SUM(PM.Mark) FROM SplitPositiveMarks PM WHERE PM.RollNo = OSA.RollNo AND PM.ExamId = OSA.ExamId AND PM.InstId = OSA.InstId AND PM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0)
                                                                  - COALESCE((SELECT SUM(NM.Mark) FROM SplitNegativeMarks NM WHERE NM.RollNo = OSA.RollNo AND NM.ExamId = OSA.ExamId AND NM.InstId = OSA.InstId AND NM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS SectionTotalMarks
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
							                                ROUND(COALESCE((SELECT SUM(RM.Mark) FROM SplitRightMAMarks RM WHERE RM.RollNo = OSA.RollNo AND RM.ExamId = OSA.ExamId AND RM.InstId = OSA.InstId AND RM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0)
                                                                 - COALESCE((SELECT SUM(WM.Mark) FROM SplitWrongMAMarks WM WHERE WM.RollNo = OSA.RollNo AND WM.ExamId = OSA.ExamId AND WM.InstId = OSA.InstId AND WM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS SectionTotalMAMarks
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
                                                        AND OSA.InstId = @InstId";
                }
                else
                {
                    // This version works per section with correlated subqueries over STRING_SPLIT,
                    // so it needs no row-multiplying joins and uses plain COUNT and SUM. Right and
                    // wrong entries are counted only when they carry a "q(" prefix, and
                    // multi-attempt entries only when they carry "q:". Not-attempt marks are
                    // summed over the whole sheet, with no section filter. Positive and negative
                    // marks are not divided by TotalMarks here, as in the SQLite version.
                    // SectionTotalMarks and the multi-attempt marks use COALESCE, so a missing
                    // sum counts as 0.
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
                                                AND OSA.InstId = @InstId";
                }


                // The organization filter is added for every login except the one named in this
                // check, and only when OrgId is nonzero. Otherwise the institute's sheets from all
                // organizations are returned. @OrgId is bound below in every case, so when this
                // clause is not added the parameter goes unreferenced.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // This must be appended before the ORDER BY added below, since it extends the
                    // outer WHERE clause.
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // Stays empty when fromDate is null, which covers both the case of no dates and
                // the case of only toDate.
                string examDateCondition = "";
                
                // Both dates give an inclusive BETWEEN range, and fromDate alone gives an
                // exact-day match.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    if (_dbManager.providerName == "System.Data.SQLite")
                    {
                        // Exam_Date is read as day, month and year at characters 1-2, 4-5 and
                        // 7-10, so a stored 'DD-MM-YYYY' becomes 'YYYY-MM-DD'. strftime returns
                        // that text for a valid date and NULL otherwise, and a NULL comparison
                        // drops the row. The rebuilt text is compared with @FromDate and @ToDate,
                        // which are bound as yyyy-MM-dd strings, and in that format text order
                        // matches date order. The lowercase em alias still matches EM because
                        // SQLite identifiers are case-insensitive.
                        examDateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate";
                    }
                    else
                    {
                        // Style 105 parses Exam_Date as dd-mm-yyyy into a DATETIME at midnight.
                        // @FromDate and @ToDate are bound as DateTime values, for which the style
                        // argument has no effect. BETWEEN is inclusive at both ends, so a toDate
                        // at midnight still includes exams held on that day.
                        examDateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                    }
                }
                else if (fromDate.HasValue)
                {
                    if (_dbManager.providerName == "System.Data.SQLite")
                    {
                        // Builds the same yyyy-MM-dd text as the range case and compares it for
                        // equality with the formatted fromDate.
                        examDateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate";
                    }
                    else
                    {
                        // This compares for equality against a midnight DATETIME. Because the
                        // DateTime parameter keeps its time of day, a fromDate with a nonzero time
                        // matches no exam date.
                        examDateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                    }
                }

                // Appended inside the outer WHERE, where EM is the Exam_Master join; an empty
                // condition leaves the query text unchanged.
                query += examDateCondition;
                // The ORDER BY must come after every appended condition. Both queries use SELECT
                // DISTINCT, and T-SQL requires ORDER BY columns to appear in a DISTINCT select
                // list; CM.RollNo is selected, so the sort is accepted.
                query += " ORDER BY CM.RollNo";

                // The query text is final at this point, and the parameters are attached to this
                // command afterwards.
                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                // @OrgId and @InstId are bound for both providers. @InstId is always referenced by
                // the query, while @OrgId is referenced only when the organization clause was
                // appended.
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@InstId", instId);

                
                // Date parameters are bound in the form each dialect compares. SQLite gets text,
                // because its condition compares rebuilt date strings, and the other provider gets
                // DateTime values, because its condition works on DATETIME.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // Formatting to yyyy-MM-dd drops the time of day, so the SQLite branch
                        // ignores any time on fromDate, and the text has the same shape as the
                        // strftime output.
                        string formattedFrom = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", formattedFrom);
                    }

                    if (toDate.HasValue)
                    {
                        // Uses the same format as @FromDate so that BETWEEN compares like text. It
                        // is bound even when fromDate is null, in which case no condition reads
                        // it.
                        string formattedTo = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", formattedTo);
                    }
                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        // Passed as a DateTime that keeps its time of day, which matters for the
                        // exact-day equality condition.
                        AddParameter(cmd, "@FromDate", fromDate.Value);
                    }

                    if (toDate.HasValue)
                    {
                        // Bound whenever toDate is given, but only the two-date range condition
                        // refers to it.
                        AddParameter(cmd, "@ToDate", toDate.Value);
                    }
                }


                // The adapter wraps the finished command. Under ADO.NET, Fill opens a closed
                // connection for the duration of the fill and then closes it, and it leaves an
                // already open connection open.
                DbDataAdapter myCommand = _dbManager.CreateDataAdapter(cmd);

                var myData = new DataSet();
                // Rows go into a table named FinalResult_DataTable inside a fresh DataSet. The row
                // check below looks that table up by the same name, and the whole DataSet is later
                // handed to the report.
                myCommand.Fill(myData, "FinalResult_DataTable");

                // A zero count means no sheet passed the institute, organization and date filters
                // together with the deleted-status, candidate, exam and section conditions.
                if (myData.Tables["FinalResult_DataTable"].Rows.Count == 0)
                {
                    // The wording depends on whether either date was passed, so toDate alone also
                    // gets the date-range message even though no date condition was applied.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected institute within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected institute.");
                    }
                    // Returns before any report object is created, so the viewer keeps whatever it
                    // showed before.
                    return;
                }

                // A new report is built on each call and added to reportDocuments, so the form
                // holds a reference to every report it has shown.
                var crreport4 = new FinalResultReport();
                // SetDataSource receives the whole DataSet, including FinalResult_DataTable.
                crreport4.SetDataSource(myData);
                reportDocuments.Add(crreport4);
                // Portrait page settings are applied after the data source is set and before the
                // report is assigned to the viewer.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(crreport4);
                // The viewer is made visible and then given this report as its source, replacing
                // any earlier report it showed.
                FinalReportViewer.Visible = true;
                FinalReportViewer.ReportSource = crreport4;
            }
            catch (Exception ex)
            {
                // GetCurrentMethod().Name yields this method's own name for the log entry.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // The log receives only the exception message, without its type or stack trace,
                // together with the method name, FormName and the line number from
                // GetCurrentLineNumber.
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        #endregion
    }
}
