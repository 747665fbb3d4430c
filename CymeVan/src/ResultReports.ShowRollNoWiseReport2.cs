/*
 * Builds a per-section result report for the roll number chosen in cmbRollNo2 and shows it in the
 * form's Crystal Reports viewer, optionally limited to exams on one date or within a date range.
 * The method checks the selection, calls DbConnecton, and picks a SQLite or SQL Server query text
 * by provider name. It then appends an organization filter, a date filter and the ORDER BY, in
 * that order. Next it binds the roll number, organization and date parameters and fills one
 * DataSet table. With no rows it shows a message; otherwise it hands the DataSet to the report.
 * Any exception is logged through the form's error logger, not shown to the user.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// fromDate and toDate are nullable. With both set, the exam date must fall inclusively
        /// between them; with only fromDate set, it must equal that day. Nothing is returned: the
        /// outcome is either a report placed in FinalReportViewer or a message box. The roll number
        /// is read from cmbRollNo2, not passed in.
        /// </summary>
        private void ShowRollNoWiseReport2(DateTime? fromDate, DateTime? toDate)
        {
            // Covers every step from validation to display, so a failing query, fill or report
            // call ends in the catch block's logging instead of propagating to the caller.
            try
            {
                // Checked before DbConnecton, so no connection work is done when nothing is
                // selected, and SelectedValue can be safely converted with ToString below.
                if (cmbRollNo2.SelectedValue == null)
                {
                    // The method stops right after this message, without touching the viewer.
                    MessageBox.Show("Please select an Roll Number.");
                    // Returning here leaves any report already shown in FinalReportViewer in
                    // place.
                    return;
                }

                // Must run before _dbManager.CreateCommand below, which builds the command on the
                // form's connection field.
                DbConnecton();//Database Connection

                // Kept as text and bound as @Rollno, so the roll number is never pasted into the
                // SQL. Both query texts compare it with CM.RollNo.
                string Rollno = cmbRollNo2.SelectedValue.ToString();

                // 1. Separate CTE for splitting Right_Answer_Array
                string query;
                // The provider name picks one of two SQL texts. They return the same sixteen
                // column names, in a different order, so the report binds the same way on either
                // database. The SQLite text has no string-split function and parses the stored
                // lists with recursive CTEs. The SQL Server text uses STRING_SPLIT and TRY_CAST in
                // correlated subqueries. Both limit each count and mark sum to a section by
                // testing the question number against that section's FromQuestion to ToQuestion
                // range. In the SQLite text, RightWrongCounts LEFT JOINs all four split lists to
                // each sheet, which multiplies rows, so COUNT(DISTINCT ...) counts each question
                // only once.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Each Split CTE takes one entry per recursion step. For a comma list such as
                    // '3,7,12', appending ',' lets instr find an end even for the last entry. The
                    // steps yield question 3 with Remaining '7,12', then 7 with '12', then 12 with
                    // '', which stops the recursion. Mark lists first drop the braces and read
                    // question[mark] pairs: '5[2.5],8[1]' gives 5 and 2.5, and the +2 skips ']'
                    // plus the separator, leaving '8[1]'. The MA mark lists read question:mark
                    // pairs split on ':' and ','. The WHERE on SM.DeleteStatus drops sheets that
                    // have no live section.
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
                                                        AND CM.RollNo = @Rollno";

                }
                else
                {
                    // Each section's figures come from correlated subqueries over STRING_SPLIT.
                    // TRY_CAST gives NULL for an entry that doesn't parse, and a NULL question
                    // number fails BETWEEN, so such entries are neither counted nor summed. Answer
                    // entries are keyed by the number before '(' and MA entries by the number
                    // before ':'. For example, '4:0.5' gives question 4, and SUBSTRING from
                    // position 3 with length 5 minus 2 gives mark '0.5'.
                    // Not_Attempt_Question_Marks is summed over the whole list with no section
                    // test, whereas the SQLite text passes the stored column straight through.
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
                                                AND CM.RollNo = @Rollno";
                }

                // Add Organization Filter if needed
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // This is appended directly after "CM.RollNo = @Rollno", so the leading AND
                    // extends the same WHERE clause. It must come before the ORDER BY added below.
                    // This clause is skipped for the "Obvitra" login and when OrgId is 0.
                    query += " AND OSA.OrganizationId = @OrgId";
                }

                // Handle dual date filter based on database type
                string dateFilter = string.Empty;
                // With both bounds set, the range is inclusive at each end. The SQLite text
                // rebuilds the date from its character positions: positions 7 to 10 give the year,
                // 4 to 5 the month, and 1 to 2 the day. A 'yyyy-MM-dd' string sorts as text in the
                // same order as the dates, so BETWEEN can compare it with the 'yyyy-MM-dd'
                // parameter strings bound further down. strftime returns NULL for a string that is
                // not a valid date, and that row then fails the filter. The alias em matches EM
                // because SQLite identifiers are case-insensitive.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // Exam Date Range Filter
                    if (_dbManager.providerName == "System.Data.SQLite")
                    {
                        // Extract date part from Exam_Date column
                        // Exam_Date starts with "dd-MM-yyyy"
                        // Need to convert to "yyyy-MM-dd" for proper comparison
                        dateFilter = @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate";
                    }
                    else
                    {
                        // For SQL Server, convert and compare
                        // CONVERT(DATETIME, ..., 105) expects format 'dd-mm-yyyy'
                        dateFilter = @" AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                    }
                }
                else if (fromDate.HasValue)
                {
                    // Single date filter
                    if (_dbManager.providerName == "System.Data.SQLite")
                    {
                        // Only fromDate is set here, so the exam must fall on exactly that day.
                        // The comparison is a string equality between two 'yyyy-MM-dd' texts.
                        dateFilter = @" AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate";
                    }
                    else
                    {
                        // Style 105 parses Exam_Date as day-month-year, so the stored text becomes
                        // a DATETIME at midnight. That value must equal the bound fromDate for the
                        // row to stay.
                        dateFilter = @" AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                    }
                }

                // The chosen query text ends with "CM.RollNo = @Rollno" and nothing after it, so
                // each appended " AND ..." clause joins that same outer WHERE. An empty dateFilter
                // adds nothing.
                query += dateFilter;
                // Added last, because ORDER BY may only follow the WHERE clause. All rows share
                // the one selected roll number, so the section rows have no set order among
                // themselves.
                query += " ORDER BY CM.RollNo";

                // CreateCommand returns a provider-neutral DbCommand, which lets the parameter and
                // adapter code below work the same way for both databases.
                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                // Bound on every call, whether or not the organization clause was appended. The
                // statement text alone decides whether OrgId takes part in filtering.
                AddParameter(cmd, "@OrgId", OrgId);
                // In both texts the outer WHERE also requires CM.DeleteStatus = 0. A sheet whose
                // roll number has no live Candidate_Master row for that institute and organization
                // therefore returns no rows.
                AddParameter(cmd, "@Rollno", Rollno);

                // Add date parameters based on database type
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // For SQLite, pass date strings in "yyyy-MM-dd" format
                    if (fromDate.HasValue)
                    {
                        // Formatting as "yyyy-MM-dd" matches the text the SQLite filter builds
                        // from Exam_Date, so equality and BETWEEN compare strings in the same
                        // layout. Any time part of fromDate is dropped.
                        string fromDateStr = fromDate.Value.ToString("yyyy-MM-dd");
                        // Bound whenever fromDate has a value, which covers both the single-date
                        // and the range filter.
                        AddParameter(cmd, "@FromDate", fromDateStr);
                    }
                    // toDate is bound separately; the range filter can only refer to @ToDate when
                    // fromDate is also set.
                    if (toDate.HasValue)
                    {
                        // Same layout as fromDateStr, so the upper bound compares consistently.
                        // Being inclusive, it admits exams on that day.
                        string toDateStr = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", toDateStr);
                    }
                }
                else
                {
                    // For SQL Server, pass DateTime objects
                    if (fromDate.HasValue)
                    {
                        // SQL Server receives the DateTime value itself, time part included. The
                        // filter text compares it with Exam_Date parsed by CONVERT with style 105.
                        AddParameter(cmd, "@FromDate", fromDate.Value);
                    }
                    if (toDate.HasValue)
                    {
                        // Bound as a DateTime, like @FromDate, and used as the upper end of the
                        // inclusive range.
                        AddParameter(cmd, "@ToDate", toDate.Value);
                    }
                }

                // The adapter runs the command built above. It is created through _dbManager so
                // the provider-specific adapter type matches the command.
                DbDataAdapter Adapter = _dbManager.CreateDataAdapter(cmd);
                // A fresh DataSet on each run, so rows from an earlier report are never mixed into
                // this one.
                DataSet ds = new DataSet();
                // Fill creates the table named FinalResult_DataTable and loads every returned row
                // into it. The empty-result check below looks up the same name, so the two must
                // match.
                Adapter.Fill(ds, "FinalResult_DataTable");

                // Check if any data was returned
                if (ds.Tables["FinalResult_DataTable"].Rows.Count == 0)
                {
                    // The message depends on whether a date was supplied. A user who filtered by
                    // date learns that the date condition, not only the roll number, may explain
                    // the empty result.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        // Shown when either date is set, even though a single fromDate is an
                        // exact-day filter, not a range.
                        MessageBox.Show("No result found for the selected Roll Number within the specified exam date range.");
                    }
                    else
                    {
                        // Shown only when no date filter took part, so the roll number and the
                        // organization filter are the only conditions.
                        MessageBox.Show("No result found for the selected Roll Number.");
                    }
                    // Returning before the report is created leaves FinalReportViewer as it was,
                    // so an earlier report can stay visible.
                    return;
                }

                // A new report object is created for each successful run. It is built only after
                // rows are known to exist.
                FinalResultReport cr = new FinalResultReport();
                // The whole DataSet is passed, so the report reads the FinalResult_DataTable
                // table, with columns named by the aliases in the chosen query.
                cr.SetDataSource(ds);
                // The form keeps each report it creates in reportDocuments, so the form holds a
                // reference to this one after the method returns.
                reportDocuments.Add(cr);
                // Portrait page settings are applied before the report is assigned to the viewer,
                // so the first render uses them.
                ReportPageDesignSettings.SetReportPageSettingsPortrait(cr);
                // The viewer is made visible only on this success path; the empty-result and error
                // paths never change its visibility.
                FinalReportViewer.Visible = true;
                // Assigning ReportSource makes the viewer display the report built above,
                // replacing any earlier source.
                FinalReportViewer.ReportSource = cr;
            }
            catch (Exception ex)
            {
                // GetCurrentMethod inside this catch names this method, so the log entry
                // identifies which report failed.
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // Passed to LogError together with the method and form names, so the entry can be
                // traced back to this code.
                int Line = GetCurrentLineNumber();
                // Only the exception message is logged. No message box appears on this path, so
                // the user sees no sign of the failure apart from the missing report.
                LogError(ex.Message, MethodName, FormName, Line);
            }
        }
    }
}
