/*
 * Builds a per-section result for one scanned OMR sheet, picked by its barcode, and shows it in a
 * Crystal Reports viewer on this form. The provider name of _dbManager selects one of two SQL
 * texts, one for SQLite and one for SQL Server. Optional institute, organisation and exam-date
 * conditions are then appended to that text's final WHERE clause before ORDER BY, and the matching
 * parameters are bound. The data adapter fills a DataSet that becomes the data of a
 * FinalResultReport. Both SQL texts return the same sixteen column aliases, so the report gets the
 * same shape from either provider. An unselected barcode or an empty result is reported in a
 * message box, while exceptions are only logged.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Security.Policy;
using System.Timers;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        /// <summary>
        /// Takes optional exam-date bounds. With both set, the exam date must fall in the inclusive
        /// range; with only fromDate it must equal that day; with only toDate, or with neither, no
        /// date condition is added. The barcode and optional institute are read from cmbBarcode2
        /// and cmbInstituteName2, and the SQL dialect comes from _dbManager.providerName, so those
        /// must be ready before this runs.
        /// </summary>
        private void ShowBarcodeWise2(DateTime? fromDate, DateTime? toDate)
        {
            // Every step, including DbConnecton and the adapter fill, runs inside this try. An
            // exception thrown before the last two lines goes to LogError and leaves
            // FinalReportViewer exactly as it was.
            try
            {
                // Check if a barcode is selected
                if (cmbBarcode2.SelectedIndex == 0)
                {
                    // Index 0 counts as no barcode chosen, whatever its text, because the query
                    // matches Scan_OMR_Sheet_Barcode exactly and needs a real value.
                    MessageBox.Show("Please select a Barcode");
                    // Returning here skips DbConnecton, so nothing is queried for an empty choice.
                    return;
                }

                // Establish the database connection
                DbConnecton();

                // Retrieve selected institute from ComboBox
                string selectedInstitute = cmbInstituteName2.SelectedValue != null && cmbInstituteName2.SelectedValue.ToString() != "0"
                                          ? cmbInstituteName2.SelectedValue.ToString()
                                          : null;

                // Base SQL Query
                string sql;
                // SQLite has no string-splitting function, so this branch parses the stored lists
                // with recursive CTEs. Mark lists have their braces removed and are read as
                // Question[Mark] items. For example, '2[1.5],7[1]' gives (2, 1.5) with Remaining
                // '7[1]', then (7, 1) with Remaining '', because +2 steps over ']' and one
                // separator. The MA mark lists are read as Question:Mark items split on commas.
                // Correlated subqueries sum the marks per section, so no join can multiply them.
                // SectionTotalMarks is positive minus negative, each defaulting to 0, so 6.5 and
                // 1.25 give 5.25.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Each Split CTE peels off one comma-separated item per recursion step, and
                    // appending ',' inside instr lets the last item be found. For '4,9,12' the
                    // rows are (4, '9,12'), (9, '12') and (12, ''), and the empty Remaining stops
                    // the recursion. An empty list yields a single Question 0 row.
                    // RightWrongCounts left-joins all four splits at once, which multiplies rows
                    // (3 right and 2 wrong give 6). COUNT(DISTINCT) within each section's
                    // inclusive FromQuestion to ToQuestion range therefore counts each question
                    // once.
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
                                    ROUND(COALESCE((SELECT SUM(SPM.Mark) FROM SplitPositiveMarks SPM
                                          WHERE SPM.RollNo = OSA.RollNo AND SPM.ExamId = OSA.ExamId AND SPM.InstId = OSA.InstId
                                            AND SPM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS TotalPositiveMarks,
                                    ROUND(COALESCE((SELECT SUM(SNM.Mark) FROM SplitNegativeMarks SNM
                                          WHERE SNM.RollNo = OSA.RollNo AND SNM.ExamId = OSA.ExamId AND SNM.InstId = OSA.InstId
                                            AND SNM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS TotalNegativeMarks,
                                    ROUND(COALESCE((SELECT SUM(SPM.Mark) FROM SplitPositiveMarks SPM
                                          WHERE SPM.RollNo = OSA.RollNo AND SPM.ExamId = OSA.ExamId AND SPM.InstId = OSA.InstId
                                            AND SPM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0)
                                          - COALESCE((SELECT SUM(SNM.Mark) FROM SplitNegativeMarks SNM
                                          WHERE SNM.RollNo = OSA.RollNo AND SNM.ExamId = OSA.ExamId AND SNM.InstId = OSA.InstId
                                            AND SNM.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS SectionTotalMarks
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
		                            ROUND(COALESCE((SELECT SUM(RMA.Mark) FROM SplitRightMAMarks RMA
                                         WHERE RMA.RollNo = OSA.RollNo AND RMA.ExamId = OSA.ExamId AND RMA.InstId = OSA.InstId
                                           AND RMA.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0)
                                         - COALESCE((SELECT SUM(WMA.Mark) FROM SplitWrongMAMarks WMA
                                         WHERE WMA.RollNo = OSA.RollNo AND WMA.ExamId = OSA.ExamId AND WMA.InstId = OSA.InstId
                                           AND WMA.Question BETWEEN SM.FromQuestion AND SM.ToQuestion), 0), 2) AS SectionTotalMAMarks
                                FROM OMR_Scanned_Answer OSA
                                LEFT JOIN Section_Master SM 
                                    ON SM.ExamId = OSA.ExamId AND SM.InstituteId = OSA.InstId
                                WHERE OSA.DeleteStatus = 0
                                  AND SM.DeleteStatus = 0
                                GROUP BY OSA.RollNo, OSA.ExamId, OSA.InstId, SM.Name
                            )
                            SELECT DISTINCT 
                                IM.Name,
                                OSA.RollNo,
								OSA.Scan_OMR_Sheet_Barcode AS FullName,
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
			                AND EM.DeleteStatus = 0
                              AND OSA.Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode ";
                }
                else
                {

                    // SQL Server splits the brace-stripped lists with STRING_SPLIT and filters the
                    // items with TRY_CAST. TRY_CAST yields NULL for text it cannot convert, so
                    // such items fail the BETWEEN test and are neither counted nor summed. The
                    // question number is read before '[' in mark lists, before '(' in right and
                    // wrong answer lists and before ':' in multi-attempt lists; not-attempted
                    // items are whole numbers. Not_Attempt_Question_Marks is summed over every
                    // item, not per section. Name1 gives one row per sheet and active section, and
                    // SectionWiseMarks is joined to it by section name.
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
                                OSA.RollNo,
                                OSA.Exam,
                                EM.Exam_Date,
								OSA.Scan_OMR_Sheet_Barcode AS FullName,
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
                                AND OSA.Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode ";
                }
                // Apply institute filter if selected
                if (selectedInstitute != null)
                {
                    // Each appended fragment starts with " AND" because both SQL texts end inside
                    // their final WHERE clause, right after the barcode test and a trailing space.
                    // selectedInstitute is null when nothing is selected or when the value is "0",
                    // and in that case the query spans every institute.
                    sql += " AND OSA.InstId = @InstId";
                }

                // Append OrgId filter only for organization-bound users
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    // This OrgId condition does not apply to the "Obvitra" login or to OrgId 0.
                    // @OrgId is still bound further down even when this clause is absent.
                    sql += " AND OSA.OrganizationId = @OrgId";
                }

                // **Date Filtering**
                string dateFilter = string.Empty;

                // The date cases are chosen here. Both bounds give an inclusive BETWEEN range, and
                // fromDate alone gives an exact-day match. toDate alone adds no clause, although
                // @ToDate is still bound below. In the SQLite text the lower-case em still refers
                // to the EM alias, because SQLite compares identifiers without regard to case.
                if (fromDate.HasValue && toDate.HasValue)
                {
                    // SQLite holds Exam_Date as DD-MM-YYYY text. substr 7,4 takes the year, 4,2
                    // the month and 1,2 the day, and these are rebuilt as YYYY-MM-DD. Plain text
                    // comparison with the yyyy-MM-dd parameters then orders by date. If strftime
                    // cannot read the rebuilt value it returns NULL, and that row drops out. On
                    // SQL Server, CONVERT with style 105 reads the same DD-MM-YYYY text as a
                    // datetime.
                    dateFilter =_dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
                }
                else if (fromDate.HasValue)
                {
                    // With only fromDate, the converted exam date must equal that single day.
                    // Exam_Date is rebuilt exactly as in the range case, so the two clauses have
                    // to be changed together.
                    dateFilter = _dbManager.providerName == "System.Data.SQLite"
                        ? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
                        : " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
                }

                // The date clause comes after the institute and organisation conditions, as one
                // more AND on the same WHERE. When no date case applies, dateFilter stays empty
                // and nothing is added.
                sql += dateFilter; // Append Date Filtering to the SQL Query

                // Both texts use SELECT DISTINCT, which folds the repeated rows that come from
                // joining sections at more than one level. ORDER BY must stay the last fragment,
                // because a condition appended after it would no longer belong to the WHERE
                // clause.
                sql += " ORDER BY OSA.RollNo";

                // Create Command (Supports SQLite & SQL Server)
                DbCommand cmd = _dbManager.CreateCommand(sql, connection);

                // Bind Parameters
                AddParameter(cmd, "@OrgId", OrgId);
                // The barcode comes from the combo box's displayed Text, not from SelectedValue.
                // That text must equal the stored Scan_OMR_Sheet_Barcode exactly for any row to
                // match.
                AddParameter(cmd, "@Scan_OMR_Sheet_Barcode", cmbBarcode2.Text);
                // @InstId is bound under the same test that appended its condition, so the
                // placeholder and its value are always present together.
                if (selectedInstitute != null)
                {
                    // The institute id goes in as the SelectedValue string; it is not converted to
                    // a number first.
                    AddParameter(cmd, "@InstId", selectedInstitute);
                }
                // Date parameters are shaped for the active provider's date clause: text for
                // SQLite and the DateTime values themselves otherwise.
                if (_dbManager.providerName == "System.Data.SQLite")
                {
                    // Only the bounds actually given are bound. In the exact-day case only
                    // @FromDate appears in the SQL.
                    if (fromDate.HasValue)
                    {
                        // yyyy-MM-dd matches the text that the strftime expression builds from
                        // Exam_Date. Because the time of day is dropped, any time on fromDate
                        // still matches its whole day.
                        string fromdate1 = fromDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@FromDate", fromdate1);
                    }
                    // toDate is bound whenever it is present, including the toDate-only case,
                    // where the SQL text never refers to @ToDate.
                    if (toDate.HasValue)
                    {
                        // The same format as fromdate1, so the BETWEEN compares equal-length date
                        // strings and includes the whole toDate day.
                        string todate1 = toDate.Value.ToString("yyyy-MM-dd");
                        AddParameter(cmd, "@ToDate", todate1);
                    }
                }
                else
                {
                    if (fromDate.HasValue)
                    {
                        // On SQL Server the DateTime values are passed as they are, and the date
                        // clause wraps them in CONVERT with style 105 before comparing.
                        AddParameter(cmd, "@FromDate", fromDate.Value);
                    }
                    if (toDate.HasValue)
                    {
                        AddParameter(cmd, "@ToDate", toDate.Value);
                    }
                }

                // Execute Query & Fill Dataset
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                // The table is named FinalResult_DataTable here and looked up under that name just
                // below. If the two names differ, the row check throws and control lands in the
                // catch.
                DataSet ds = new DataSet();
                // Mark nulls differ by provider. On SQL Server, Scanned_Total_Positive_Marks and
                // Scanned_Total_Negative_Marks come back NULL for a section with no matching
                // items, while SectionTotalMarks and Multi_Attempt_Question_Marks are coalesced to
                // 0 first. On SQLite, every section mark sum defaults to 0 inside the CTEs, and
                // Not_Attempt_Question_Marks is the sheet's stored value as it stands.
                adapter.Fill(ds, "FinalResult_DataTable");

                // **Check if Data is Available**
                if (ds.Tables["FinalResult_DataTable"].Rows.Count == 0)
                {
                    // Either bound being set selects the date-range wording, including the case
                    // where only toDate was given.
                    if (fromDate.HasValue || toDate.HasValue)
                    {
                        MessageBox.Show("No result found for the selected Barcode within the specified exam date range.");
                    }
                    else
                    {
                        MessageBox.Show("No result found for the selected Barcode.");
                    }
                    // Returning here leaves in place whatever report the viewer already shows.
                    return;
                }

                // Load and display the report
                FinalResultReport report = new FinalResultReport();
                // The whole DataSet, holding the single FinalResult_DataTable, becomes the
                // report's data.
                report.SetDataSource(ds);
                // The report is also added to reportDocuments, so the form keeps a reference to
                // every report shown through this method.
                reportDocuments.Add(report);

                // Apply portrait page settings
                ReportPageDesignSettings.SetReportPageSettingsPortrait(report);

                // The viewer is made visible and then handed the report. On the empty-result and
                // error paths it is never touched.
                FinalReportViewer.Visible = true;
                FinalReportViewer.ReportSource = report;
            }
            catch (Exception ex)
            {
                // The exception message is logged together with the method name from reflection, a
                // line number and FormName, so the failing report path can be traced. No message
                // box is shown for a failure here.
                string functionName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, functionName, FormName, lineNumber);
            }
        }
    }
}
