/*
 * Builds a per-section result report for the candidates of the batch chosen in cmbBatchid2 and
 * shows it in FinalReportViewer. _dbManager.providerName selects one of two SQL texts. SQLite gets
 * one that splits the stored comma lists with recursive CTEs; every other provider gets one that
 * uses STRING_SPLIT, TRY_CAST and CHARINDEX. Both return the same sixteen column names, in
 * different orders. Institute, organization, exam-date and ORDER BY clauses are then appended as
 * text, and parameters are bound to match them. The filled DataSet feeds a new FinalResultReport;
 * an empty result shows a message instead, and any exception is logged, not rethrown.
 */
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Printing;
using Microsoft.VisualBasic;
using MetroFramework.Controls;
using CrystalDecisions.CrystalReports.Engine;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// Batch-wise section result report
        /// </summary>
        private void ShowBatchIdWiseReport2(DateTime? fromDate, DateTime? toDate)
        {
            // Selection checks, query building, filling and report binding all run inside this
            // try. Any exception goes to the catch at the bottom, which only logs it. The user
            // sees no error message, and the viewer stays as it was when the failure happened.
            try
            {
                // A batch must be selected because both query texts end with CM.BatchId =
                // @BatchId. Without a selection, the method warns and returns before connecting,
                // building SQL or touching the viewer.
                if (cmbBatchid2.SelectedValue == null)
                {
                    // The prompt ends the request here; the institute selection and the date
                    // arguments are never examined on this path.
                    MessageBox.Show("Please select a Batch ID.");
                    return;
                }

                // This is called only after the batch check passes, so an empty selection never
                // reaches the database. The command created below is built on the form's
                // connection field.
                DbConnecton();
                // SelectedValue is known to be non-null at this point, so ToString cannot throw.
                // The batch id is later bound as text through @BatchId rather than spliced into
                // the SQL string.
                string BatchId = cmbBatchid2.SelectedValue.ToString();
                // The institute filter is used only when a value is selected and that value is not
                // the string "0". Both other cases leave InstId null. That later skips the
                // OSA.InstId clause and the @InstId parameter, so rows from every institute in the
                // batch are returned.
                string InstId = cmbInstituteName2.SelectedValue != null && cmbInstituteName2.SelectedValue.ToString() != "0" ? cmbInstituteName2.SelectedValue.ToString() : null;
                
                // SQL query: overall total right and wrong questions per section
                string sqlQuery;
                
                // SQLite gets the recursive-CTE text and every other provider gets the
                // STRING_SPLIT text. Both yield the same sixteen column names, so
                // FinalResultReport can bind either; this providerName test recurs for the date
                // clause and the date parameter format. In the SQLite text, the marks lists are
                // stripped of braces and read as Q[mark] items: the question is before '[', the
                // mark is inside the brackets, and the rest starts two characters after ']'. For
                // example, '4[1.5],9[2]' yields 4 with 1.5, then 9 with 2. SectionTotalMarks is
                // the positive sum minus the negative sum, rounded to 2 places: 3.5 - 0.25 = 3.25.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Each Split* CTE walks a comma list recursively. The anchor takes the text
                    // before the first comma, with ',' appended so the last item is found, and the
                    // recursion repeats on Remaining until it is empty. For '3,7,12' this gives 3,
                    // then 7, then 12 with an empty Remaining, which stops it. SQLite's CAST to
                    // INTEGER keeps a leading number, so an item like 5(B) becomes question 5.
                    // RightWrongCounts joins all four lists for a scan at once, which multiplies
                    // rows, so each count is a COUNT(DISTINCT) of question numbers within
                    // FromQuestion..ToQuestion.
                    sqlQuery = @"WITH RECURSIVE SplitRightAnswers AS ( 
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
                                                        AND CM.BatchId = @BatchId ";
                }
                else
                {
                    // Each section row of a scan is built from correlated subqueries over
                    // STRING_SPLIT of the brace-stripped columns. TRY_CAST turns any item that is
                    // not a number into NULL, which drops it from both the range test and the SUM.
                    // Right and wrong items count only when they contain '(' and the number before
                    // '(' falls in the section's range. Multi-attempt items use the number before
                    // ':' as the question and the text after it as the mark. TotalNAMarks sums
                    // every item with no range filter, so every section row of a scan carries the
                    // same value. Missing sums are COALESCEd to 0 before subtracting.
                    sqlQuery = @"WITH Name1 AS (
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
                                                AND CM.BatchId = @BatchId ";
                }

                // InstId check applies to both SQLite and non-SQLite
                if (InstId != null)
                {
                    // Each appended clause begins with AND and extends the WHERE of the final
                    // SELECT that ends both query texts. OSA is that SELECT's alias in both
                    // dialects, so these filters must be appended before ORDER BY.
                    sqlQuery += " AND OSA.InstId = @InstId";
                }

                // The organization filter applies unless the logged-in user id equals the fixed
                // literal or OrgId is 0. In either of those cases no organization clause is added,
                // and the batch's rows from every organization can appear.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // This restricts the scanned-answer rows themselves. In the final SELECT,
                    // Institute_Master and Candidate_Master, and in the SQLite text also
                    // Exam_Master, are already joined on OrganizationId.
                    sqlQuery += " AND OSA.OrganizationId = @OrgId";
                }

                // Append date range condition based on parameters
                string dateCondition = string.Empty;
                // There are three cases. Both dates give an inclusive BETWEEN range. Only fromDate
                // gives a single-day match. toDate alone appends no date condition, although
                // @ToDate is still added as a parameter below.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // Exam_Date is compared as text here. Characters 7-10 are taken as the year,
                    // 4-5 as the month and 1-2 as the day, joined with '-', which turns a
                    // day-month-year string into yyyy-MM-dd. Plain string comparison against the
                    // yyyy-MM-dd parameters then follows calendar order. The other dialect reads
                    // the same column with CONVERT style 105, which is dd-mm-yyyy.
                    if (_dbManager.providerName == "System.Data.SQLite")
                        dateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate";
                    else
                        dateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // A single fromDate matches exactly one exam day. On SQLite both sides are
                    // yyyy-MM-dd strings. On the other provider both sides are converted to
                    // DATETIME and compared for equality.
                    if (_dbManager.providerName == "System.Data.SQLite")
                        dateCondition = " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate";
                    else
                        dateCondition = " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }
                // When neither date branch ran, dateCondition is still empty and the query is left
                // unchanged.
                sqlQuery += dateCondition;

                // ORDER BY must be the last text appended. If any AND filter were added after it,
                // the statement would not parse. The result comes out sorted by roll number, with
                // one row for each section of each scan.
                sqlQuery += " ORDER BY CM.RollNo";

                // The SQL text is final at this point, so every parameter it names must be bound
                // before Fill. _dbManager supplies both this provider-specific command and the
                // matching adapter.
                var cmd = _dbManager.CreateCommand(sqlQuery, connection);

                // @OrgId and @BatchId are bound on every call, including when the organization
                // clause was skipped and the text never mentions @OrgId.
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@BatchId", BatchId);
                // @InstId is bound only under the same condition that appended the OSA.InstId
                // clause, which keeps the parameter list in step with the text.
                if (InstId != null)
                {
                    AddParameter(cmd, "@InstId", InstId);
                }

                // Pass date parameters as yyyy-MM-dd for SQLite or as DateTime for SQL Server
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    if (fromDate.HasValue)
                    {
                        // The pattern must match the strftime('%Y-%m-%d', ...) output in the
                        // SQLite date clause, because that comparison is between strings. Any
                        // other layout would order text out of calendar order and break BETWEEN.
                        string sqliteFromDate = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", sqliteFromDate);
                    }
                    // @ToDate is added whenever toDate has a value, even when fromDate is null and
                    // the date clause was not appended.
                    if (toDate.HasValue)
                    {
                        string sqliteToDate = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", sqliteToDate);
                    }
                }
                else
                {
                    // The other provider receives the DateTime values themselves. The clause wraps
                    // them in CONVERT(DATETIME, ..., 105), and converting a datetime to a datetime
                    // leaves the value unchanged.
                    if (fromDate.HasValue)
                    {
                        AddParameter(cmd, "@FromDate", fromDate.Value);
                    }
                    if (toDate.HasValue)
                    {
                        AddParameter(cmd, "@ToDate", toDate.Value);
                    }
                }

                // Fill runs the query and loads every row into a table named
                // FinalResult_DataTable. The empty-result check reads that table back by the same
                // name, so the two strings must match.
                var adapter = _dbManager.CreateDataAdapter(cmd);
                var dataSet = new DataSet();
                adapter.Fill(dataSet, "FinalResult_DataTable");

                // Zero rows means the batch, institute, organization and date filters left
                // nothing. The method returns without building a report, so the viewer keeps
                // whatever it showed before.
                if (dataSet.Tables["FinalResult_DataTable"].Rows.Count == 0)
                {
                    // The date-range wording is used whenever either date was supplied, including
                    // the toDate-only case that added no date condition.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected Batch ID within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected Batch ID.");
                    }
                    return;
                }

                // A new report object is created on every successful run and bound to the whole
                // DataSet. Its one table carries the columns named by the query's aliases.
                FinalResultReport crystalReport = new FinalResultReport();
                crystalReport.SetDataSource(dataSet);
                // The report is also kept in the form's reportDocuments collection, so each
                // successful run adds one more entry there.
                reportDocuments.Add(crystalReport);
                // Portrait page settings are applied after the data source is set and before the
                // viewer receives the report.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(crystalReport);
                // The viewer is made visible only on this success path; the empty-result and error
                // paths never reach this point.
                FinalReportViewer.Visible = true;
                // ReportSource is assigned last, so the viewer receives a report that already has
                // its data and page settings.
                FinalReportViewer.ReportSource = crystalReport;
            }
            catch (Exception ex)
            {
                // The method's own name is taken through reflection. It is passed to LogError
                // together with FormName and the value from GetCurrentLineNumber.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Only ex.Message is logged, so the stack trace and any inner exception are not
                // recorded. Nothing is rethrown, so the caller cannot tell that the report failed.
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
    }
}
