/*
 * Builds and shows a per-question answer report for one paper series, matched against
 * OMR_Scanned_Answer.Scan_Booklate, in a Crystal Reports viewer. ShowPaperSeriesWise first checks
 * the paper-series combo, then writes a query in the SQL dialect named by _dbManager.dbSourceName.
 * Optional institute, organisation and exam-date filters go inside a CTE, and a closing SELECT
 * then pulls out each question's marks. The text has to be put together in that order: base CTE,
 * then filters, then the closing part. Parameters are bound to a command from _dbManager and the
 * rows fill a DataSet; an empty result stops with a message before any report is built, and
 * exceptions are logged rather than shown.
 */
using System;
using System.Windows.Forms;
using global::System.Data;
using global::System.Data.SqlClient;
using global::System.Data.SQLite;
using global::System.Data.Common;
using global::CrystalDecisions.CrystalReports.Engine;
using global::CrystalDecisions.Shared;




using global::CrystalDecisions.Windows.Forms;



namespace CymeVan
{
	public partial class ResultReports : System.Windows.Forms.Form
	{
		#region "Find Result - Individual Student Wise Code"
        /// <summary>
        /// Reads the paper-series and institute combos from the form and takes optional exam-date
        /// bounds. Its only effects are a report placed in the viewer or a message box. If both
        /// dates are null, no date filter is applied.
        /// </summary>
        private void ShowPaperSeriesWise(DateTime? fromDate, DateTime? toDate)
        {
            // Every failure from here on, including query errors, goes to the catch block at the
            // end and is logged there.
            try
            {
				// Basic Validation
				if (cmbPaperSeries.SelectedIndex == 0)
				{
					// Index 0 counts as "nothing selected", so the first combo entry never runs a
					// query.
					MessageBox.Show("Please select a Paper Series");
					return;
				}

				// Get db Connection
				DbConnecton();

                // Determine selected institute
                string selectedInstituteId = (this.cmbInstituteName.SelectedValue != null && this.cmbInstituteName.SelectedValue.ToString() != "0")
                                              ? this.cmbInstituteName.SelectedValue.ToString()
                                              : null;


                // Base query 
                string query = "";

                // Condition to choose the correct query
                if (this._dbManager.dbSourceName == "SQLite Database")
                {
                    // SQLite text. Answers and keys are stored as one string of QueNo[...]
                    // segments, and each row cuts out the segment for its own GE.QueNo. Trace for
                    // QueNo 12 in "11[{A}]12[{B}]": INSTR finds "12[" at 8, so the start is
                    // 8+2+1=11. The ']' sits at position 7 of the substring, so the length is
                    // 7-2-1=4, giving "{B}]". Removing the braces gives "B]", and TRIM of ']'
                    // gives "B". A null value, a single-space value or a missing segment gives
                    // 'N/A'.
                    query = @"WITH AnswerList AS (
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
        AND OSA.Scan_Booklate = @Scan_Booklate ";
                }
                else if (this._dbManager.dbSourceName == "SQL Server Database")
                {
                    // SQL Server text with the same columns and joins. CHARINDEX starts its search
                    // for ']' at the segment itself, so the length leaves the bracket out. In the
                    // same trace, ']' is at 14, 14-8-2-1=3, so SUBSTRING gives "{B}" and then "B".
                    // The WHERE clause tests DeleteStatus = 0 on every joined table. A row whose
                    // LEFT JOIN found no match has NULL there and is dropped, so in effect the
                    // joins act as inner joins.
                    query = @"WITH AnswerList AS (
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
        AND OSA.Scan_Booklate = @Scan_Booklate ";
                }

                // Add InstId condition only if it's not null
                if (selectedInstituteId != null)
                {
                    // The base query ends with a space after @Scan_Booklate, so this piece can
                    // begin straight with AND. Every filter added here still lands inside the open
                    // AnswerList CTE.
                    query += "AND OSA.InstId = @InstId ";
                }

                // The organisation filter is skipped for the "Obvitra" login or when OrgId is 0,
                // so those users see scanned sheets from every organisation.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
					query += " AND OSA.OrganizationId = @OrgId";
				}


	            // This stays empty when both dates are null or only toDate is given. In those
	            // cases no date condition is added.
	            string dateCondition = string.Empty;

				if (fromDate != null && toDate != null)
				{
					// Exam_Date is text with the day first. SQLite takes characters 7-10, 4-5 and
					// 1-2 to rebuild it as YYYY-MM-DD, and then compares it as a string with the
					// yyyy-MM-dd parameters bound below. The other branch converts both sides with
					// style 105, which reads day-month-year.
					dateCondition = _dbManager.providerName == "System.Data.SQLite"
						? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) BETWEEN @FromDate AND @ToDate"
						: " AND CONVERT(DATETIME, EM.Exam_Date, 105) BETWEEN CONVERT(DATETIME, @FromDate, 105) AND CONVERT(DATETIME, @ToDate, 105)";
				}
				else if (fromDate != null)
				{
					// With only a start date, this matches exams on exactly that day, not from
					// that day onward.
					dateCondition = _dbManager.providerName == "System.Data.SQLite"
						? " AND strftime('%Y-%m-%d', substr(em.Exam_Date, 7, 4) || '-' || substr(em.Exam_Date, 4, 2) || '-' || substr(em.Exam_Date, 1, 2)) = @FromDate"
						: " AND CONVERT(DATETIME, EM.Exam_Date, 105) = CONVERT(DATETIME, @FromDate, 105)";
				}

				// This has to be added before the closing parenthesis below, because the condition
				// uses the EM alias, which only exists inside the CTE.
				query += dateCondition;

				// Close the CTE and add the final SELECT ordered by RollNo for both SQLite and SQL Server
				if (this._dbManager.dbSourceName == "SQLite Database")
				{
					// The leading ')' closes AnswerList. Positive_Marks and Negative_Marks use the
					// same QueNo[...] layout as the answers and are cut out the same way; a
					// missing segment gives the text '0'. An answer that comes out blank or as a
					// single space is shown as 'N/A'. ORDER BY RollNo keeps each candidate's
					// question rows together.
					query += @")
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
				else if (this._dbManager.dbSourceName == "SQL Server Database")
				{
					// SQL Server closing SELECT. It matches the SQLite one except that only a
					// single space counts as a blank answer here. The mark segments come out
					// without a trailing ']', as in the CTE.
					query += @")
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

				// The command text is final at this point. It runs on the connection field, after
				// the DbConnecton call made earlier in this method.
				DbCommand cmd = _dbManager.CreateCommand(query, connection);
				AddParameter(cmd, "@OrgId", OrgId);
				// The paper series is matched by the combo's display text, not by SelectedValue.
				AddParameter(cmd, "@Scan_Booklate", cmbPaperSeries.Text);
				// Add parameter for Institute ID only if it's not null
				if (selectedInstituteId != null)
				{
					// This is bound only when the InstId clause was added, so the parameters stay
					// in step with the query text.
					AddParameter(cmd, "@InstId", selectedInstituteId);
				}

				// This branch tests providerName, while the query text above was chosen by
				// dbSourceName. For SQLite, dates are sent as yyyy-MM-dd strings, the same shape
				// as the strftime output, where text order and calendar order agree.
				if (_dbManager.providerName == "System.Data.SQLite")
				{
					if (fromDate != null)
					{
						// For example, a bound at any time of day becomes only its date part, so
						// the time is ignored in the comparison.
						string fromDateStr = fromDate.Value.ToString("yyyy-MM-dd");
						AddParameter(cmd, "@FromDate", fromDateStr);
					}
					if (toDate != null)
					{
						string toDateStr = toDate.Value.ToString("yyyy-MM-dd");
						AddParameter(cmd, "@ToDate", toDateStr);
					}
				}
				else
				{
					// Other providers get the DateTime values as they are, and the CONVERT
					// conditions in the query use them.
					if (fromDate != null)
						AddParameter(cmd, "@FromDate", fromDate.Value);
					if (toDate != null)
						AddParameter(cmd, "@ToDate", toDate.Value);
				}

				DbDataAdapter ad = _dbManager.CreateDataAdapter(cmd);
				var ds = new DataSet();
				// The table name given here is the one the empty-result check reads next. The
				// whole DataSet then becomes the report's data source.
				ad.Fill(ds, "IndividualStudentWise_DataTable");

				// Validation before opening report
				if (ds.Tables["IndividualStudentWise_DataTable"].Rows.Count == 0)
				{
					// The wording depends on whether any date bound was passed in. This is the
					// case even when only toDate was given and no date filter was applied.
					if (fromDate != null || toDate != null)
					{
						MessageBox.Show("No result found for the selected Paper Series within the specified exam date range.");
					}
					else {
						MessageBox.Show("No result found for the selected Paper Series.");
					}
					// Returning here means no report object is created or added to
					// reportDocuments, and the viewer is not changed.
					return;
				}

				// A new report instance is made on every successful run.
				var IndivisualStudentWiseReportObj = new IndivisualStudentWiseReport();
				// The data source is set from the DataSet filled above.
				IndivisualStudentWiseReportObj.SetDataSource(ds);
				// The report is kept in the form's reportDocuments collection along with any
				// earlier ones.
				reportDocuments.Add(IndivisualStudentWiseReportObj);
				// Portrait page settings are applied before the viewer receives the report.
				ReportPageDesignSettings.SetReportPageSettingsPortrait(IndivisualStudentWiseReportObj);
				IndivisualStudentWiseReportViewer.Visible = true;
				// Setting ReportSource shows the new report in place of whatever the viewer held
				// before.
				IndivisualStudentWiseReportViewer.ReportSource = IndivisualStudentWiseReportObj;
            }
            catch (Exception ex)
            {
				// The error is not shown to the user. The method name, FormName and a line number
				// are passed to LogError with the exception message, and the method then returns
				// with nothing displayed.
				var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				int lineNumber = GetCurrentLineNumber();
				LogError(ex.Message, methodName, FormName, lineNumber);
			}
        }
		#endregion

	}
}
